/*
 * Keeps an LCD overdrive setting (the driver's LRTC video item) in step between a feature object,
 * a set of Secured value holders and a driver settings interface. Parse reads range, step,
 * current, default and enable bits from the driver into the holders and works out the feature's
 * usability. Apply, ApplyTempSettings and SubmitCurrentValue compute a calibration value and write
 * it through SetLcdoInfoToDriver, while Reset, Factory and Put only rewrite Requested values on
 * feature objects. _applyMode, set by each writing entry point, decides whether Current or
 * Requested values are read, and _prevLcdoValue holds the last computed value. Every driver write
 * first blocks the MMVideo aspect's GDQueryVideoValues event, and a one-shot timer lifts the
 * block.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.Graphics.Library;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using System;
using System.IO;
using System.Timers;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime
{
    public sealed class DevicePropertyLcdOverdriveController
    {
        #region Declerations
        /// <summary>
        /// Shared by all instances. The constructor increments it and copies the result into
        /// _instanceIndex, so the first instance gets 1 and the second gets 2.
        /// </summary>
        static int _numberOfInstances = 0;

        int _instanceIndex;
        /// <summary>
        /// Last calibration value computed by ApplyLcdo or written by SubmitCurrentValue. It starts
        /// at 0, so a first ApplyLcdo that also yields 0 reports no change.
        /// </summary>
        int _prevLcdoValue;

        static readonly String RUNTIME = "Runtime";

        /// <summary>
        /// Apply and SubmitCurrentValue set this to ApplyCurrent, and ApplyTempSettings sets it to
        /// ApplyTemporary. ApplyLcdo and SetLcdoInfoToDriver read it, so it must be set before
        /// either helper runs.
        /// </summary>
        ApplyMode _applyMode;
        const int _SUCCESS = 0;
        /// <summary>
        /// When true, every driver call is skipped. GetLcdoInfoFromDriver then keeps status -1 and
        /// fails, and SetLcdoInfoToDriver returns -1.
        /// </summary>
        bool NullDriver;

        /// <summary>
        /// Bits of MMVideoDataStruct.Enable. Bit 0 marks the default as enabled and bit 1 marks the
        /// current state as enabled, so Enable = 3 sets both and Enable = 2 sets only current.
        /// </summary>
        enum VIDEOITEMS_MASK
        {
            ENABLE_DEFAULT_MASK = 0x01,
            ENABLE_CURRENT_MASK = 0x02
        }

        readonly Secured<Boolean, Value_bool> _LcdoEnabled_Current;
        readonly Secured<Boolean, Value_bool> _LcdoEnabled_Default;
        readonly Secured<int, Value_int> _LcdoCalibration_Current;
        readonly Secured<int, Value_int> _LcdoCalibration_Default;
        readonly Secured<int, Value_int> _LcdoCalibration_MaxValue;
        readonly Secured<int, Value_int> _LcdoCalibration_MinValue;
        readonly Secured<int, Value_int> _LcdoCalibration_Step;
        readonly Secured<Usability, Value_Usability> _LcdOverdriveUsability;
        IGraphicsAdapter _iGraphicsAdapter;
        IMMVideo _immVideo;

        //Will be used for blocking GDQueryVideoValues event re-call by ForceRetrieve in 
        //case of continuous SetMMVideoAdjust calls
        const int DEFAULT_TIMER_INTERVAL = 1000;
        /// <summary>
        /// One-shot timer (AutoReset false) whose expiry lifts the event block. It runs for 1000 ms
        /// unless GetUserSelection reads another duration.
        /// </summary>
        Timer BlockEventTimer;
        /// <summary>
        /// Guards the timer's start and stop and _immVideo. This matters because the Elapsed
        /// handler of System.Timers.Timer runs on a thread-pool thread, not on the thread that
        /// writes to the driver.
        /// </summary>
        object BlockEventTimerLock;

        IDEMMMVideoSettings_0804 _iDEMDeviceLCDRtcSettings;

        /// <summary>
        /// One-element buffer that is reused across Parse calls. GetLcdoInfoFromDriver copies the
        /// LRTC item into element 0.
        /// </summary>
        MMVideoDataStruct[] videoDataItemOut = new MMVideoDataStruct[1];
        /// <summary>
        /// Index of the LRTC item among the driver's video items. It selects the item when reading
        /// and addresses it when writing.
        /// </summary>
        readonly Int32 VIDEOITEM_PROPERTY_LRTC = (int)VIDEOITEMS.CONTROLLER_VIDEO_LRTC;

        #endregion Declerations

        /// <summary>
        /// Stores the supplied references and numbers the instance. It then builds the timer
        /// through InitializeTimer, which also reads any configured block duration, so a settings
        /// failure there surfaces during construction.
        /// </summary>
        public DevicePropertyLcdOverdriveController(IGraphicsAdapter iGraphicsAdapter_, IDEMMMVideoSettings_0804 iDEMDeviceLCDRtcSettings_, Secured<Boolean, Value_bool> lcdoEnabledCurrentValue_, Secured<Boolean, Value_bool> lcdoEnabledDefaultValue_, Secured<int, Value_int> lcdoCalibrationCurrentValue_, Secured<int, Value_int> lcdoCalibrationDefaultValue_, Secured<int, Value_int> lcdoCalibrationMaxValue_, Secured<int, Value_int> lcdoCalibrationMinValue_, Secured<int, Value_int> lcdoCalibrationStep_, Secured<Usability, Value_Usability> lcdOverdriveUsability_, Boolean nullDriver)
        {
            _numberOfInstances++;
            _instanceIndex = _numberOfInstances;

            NullDriver = nullDriver;

            _iGraphicsAdapter = iGraphicsAdapter_;

            _iDEMDeviceLCDRtcSettings = iDEMDeviceLCDRtcSettings_;

            _LcdoEnabled_Current = lcdoEnabledCurrentValue_;
            _LcdoEnabled_Default = lcdoEnabledDefaultValue_;
            _LcdoCalibration_Current = lcdoCalibrationCurrentValue_;
            _LcdoCalibration_Default = lcdoCalibrationDefaultValue_;
            _LcdoCalibration_MaxValue = lcdoCalibrationMaxValue_;
            _LcdoCalibration_MinValue = lcdoCalibrationMinValue_;
            _LcdoCalibration_Step = lcdoCalibrationStep_;
            _LcdOverdriveUsability = lcdOverdriveUsability_;

            InitializeTimer();
        }

        /// <summary>
        /// Builds a placeholder FeatureSetting with a single read-only property named after the
        /// feature instance with "_NA" appended. For example, instance "LCDO1" gives property
        /// "LCDO1_NA". No values are read from the driver.
        /// </summary>
        public FeatureSetting Make(ISLcdOverdrive iLcdOverdrive_)
        {
            // A null argument is reported through LogMessages before anything is dereferenced.
            if (iLcdOverdrive_ == null) LogMessages.ReportNullArgumentAndThrowException("iLcdOverdrive_");

            LcdOverdrive_Feature LcdOverdrive_ = iLcdOverdrive_.GetLcdOverdrive;
            FeatureSetting FS = new FeatureSetting();
            FS.PropertyList = new PropertySetting[1];

            FS.PropertyList[0].ReadOnly.PropertyName = LcdOverdrive_.InstanceName + "_NA";
            FS.Name = LcdOverdrive_.InstanceName;

            return FS;
        }

        /// <summary>
        /// Fills the Secured holders and the usability from the adapter and the driver. Any
        /// exception is logged and swallowed, so the stored usability is left as it was, although
        /// holders set before the failure keep their new values.
        /// </summary>
        public void Parse(ISLcdOverdrive iLcdOverdrive_)
        {
            if (iLcdOverdrive_ == null) LogMessages.ReportNullArgumentAndThrowException("iLcdOverdrive_");

            try
            {
                // Fallback defaults (disabled, calibration 100) that stand whenever the driver
                // cannot be read.
                _LcdoEnabled_Default.SetValue(false);
                _LcdoCalibration_Default.SetValue(Convert.ToInt32(100));

                Usability usability = this._LcdOverdriveUsability.Value.Value;
                // When the adapter supports the feature, Supported and Available are cleared at
                // once and set back to true only after a successful driver read. A disabled
                // display, a missing settings interface or a failed read therefore leaves both
                // false.
                usability.Supported = this._iGraphicsAdapter.Supported(LcdOverdrive_Feature.MyName);

                if (usability.Supported.Equals(true))
                {
                    usability.Supported = false;
                    usability.Available = false;

                    DeviceInfo iCurrentDeviceInfo = iLcdOverdrive_.GetDeviceInfo;
                    LcdOverdrive_Feature iLcdOverdrive = iLcdOverdrive_.GetLcdOverdrive;

                    if (DevicePropertyState.Enabled == iCurrentDeviceInfo.DisplayState)
                    {
                        if (this._iDEMDeviceLCDRtcSettings != null)
                        {
                            // On success, element 0 of videoDataItemOut holds the LRTC item with
                            // MinValue below MaxValue.
                            if (GetLcdoInfoFromDriver(iCurrentDeviceInfo, ref videoDataItemOut))
                            {
                                _LcdoCalibration_MinValue.SetValue((Int32)videoDataItemOut[0].MinValue);
                                _LcdoCalibration_MaxValue.SetValue((Int32)videoDataItemOut[0].MaxValue);
                                _LcdoCalibration_Step.SetValue((Int32)videoDataItemOut[0].Step);

                                _LcdoCalibration_Current.SetValue((Int32)videoDataItemOut[0].CurrentValue);
                                _LcdoCalibration_Default.SetValue((Int32)videoDataItemOut[0].DefaultValue);

                                if ((videoDataItemOut[0].Enable & (uint)VIDEOITEMS_MASK.ENABLE_DEFAULT_MASK) != 0)
                                {
                                    _LcdoEnabled_Default.SetValue(true);
                                }
                                // Example: Enable = 1 gives default enabled and current disabled,
                                // so the current enabled state then comes from the feature's
                                // Requested value.
                                if ((videoDataItemOut[0].Enable & (uint)VIDEOITEMS_MASK.ENABLE_CURRENT_MASK) != 0)
                                {
                                    _LcdoEnabled_Current.SetValue(true);
                                }
                                else
                                {
                                    _LcdoEnabled_Current.SetValue(iLcdOverdrive.EnabledControl.Requested);
                                }

                                // With the default disabled, the default calibration falls back to
                                // the driver minimum instead of the driver default.
                                if (!this._LcdoEnabled_Default.Value.Value)
                                {
                                    _LcdoCalibration_Default.SetValue((Int32)videoDataItemOut[0].MinValue);
                                }

                                // The current calibration ends up as the feature's Requested
                                // value, except when overdrive is disabled and Requested is 0. In
                                // that case the driver minimum is used, so with MinValue 10 and
                                // Requested 0 the current calibration becomes 10.
                                if (!this._LcdoEnabled_Current.Value.Value)
                                {
                                    if (iLcdOverdrive.CalibrationControl.Requested.Equals(0))
                                    {
                                        _LcdoCalibration_Current.SetValue((Int32)videoDataItemOut[0].MinValue);
                                    }
                                    else
                                    {
                                        _LcdoCalibration_Current.SetValue(iLcdOverdrive.CalibrationControl.Requested);
                                    }
                                }
                                else
                                {
                                    _LcdoCalibration_Current.SetValue(iLcdOverdrive.CalibrationControl.Requested);
                                }

                                usability.Supported = true;
                                usability.Available = true;
                            }
                            else
                            {
                                LogMessages.LogError("Unable to obtain Lcd Overdrive information");
                            }
                        }

                        // Accessible carries over from the usability already stored. It is
                        // adjusted only when it equals AllExceptPRIRETIA.
                        if (usability.Supported.Equals(true))
                        {
                            usability.Accessible = this._LcdOverdriveUsability.Value.Value.Accessible;

                            if (usability.Accessible.Equals(Privilege.AllExceptPRIRETIA))
                            {
                                PackageInfo gpcs_packageinfo = Settings.ReadPackage("Graphics-Previews-Common");
                                // The path is built by plain concatenation, so the package
                                // Location must already end with a directory separator.
                                String gpcs_fullpath = gpcs_packageinfo.Location + "CCCDsPreview.exe";

                                Boolean previewExecPresent = File.Exists(gpcs_fullpath);

                                // Without the preview executable, AllExceptPRIRETIA access is raised to
                                // Everyone.
                                if (previewExecPresent.Equals(false) && usability.Accessible.Equals(Privilege.AllExceptPRIRETIA)) usability.Accessible = Privilege.Everyone;
                            }
                        }

                        // This check runs whether or not the feature is supported. An extended
                        // display mapping clears Available but leaves Supported as it is.
                        SGraphicsAdapter SA = _iGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;
                        if (SA != null)
                        {
                            /*! disable control panel button if windows displays are extended*/
                            Mannerism currentMannerism = SA.DisplaysManagerInfo.Mapping.Control.Current.Manner;
                            if (Mannerism.Extended == currentMannerism)
                            {
                                usability.Available = false;
                            }
                        }
                    }
                }

                // Written back on every path that reaches here, including the unsupported case
                // where only Supported was taken from the adapter.
                this._LcdOverdriveUsability.SetValue(usability);
            }

            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Copies any Requested value that differs from Current into the Secured current holders
        /// and returns whether anything differed.
        /// </summary>
        public bool Apply(ISLcdOverdrive iLcdOverdrive_)
        {
            if (iLcdOverdrive_ == null) LogMessages.ReportNullArgumentAndThrowException("iLcdOverdrive_");

            bool propertyChanged = false;
            _applyMode = ApplyMode.ApplyCurrent;

            int lcdoValue = 0;

            DeviceInfo iDeviceInfo = iLcdOverdrive_.GetDeviceInfo;
            LcdOverdrive_Feature iLcdOverdrive = iLcdOverdrive_.GetLcdOverdrive;

            if (iLcdOverdrive.EnabledControl.Current != iLcdOverdrive.EnabledControl.Requested)
            {
                _LcdoEnabled_Current.SetValue(iLcdOverdrive.EnabledControl.Requested);
                propertyChanged = true;
            }

            if (iLcdOverdrive.CalibrationControl.Current != iLcdOverdrive.CalibrationControl.Requested)
            {
                _LcdoCalibration_Current.SetValue(iLcdOverdrive.CalibrationControl.Requested);
                propertyChanged = true;
            }

            if (propertyChanged)
            {
                // The return value of ApplyLcdo is ignored here. The driver is therefore written
                // whenever a Requested value differed, even if the computed value equals
                // _prevLcdoValue. Because _applyMode is ApplyCurrent, ApplyLcdo reads the
                // feature's Current values, not the Requested ones just copied.
                ApplyLcdo(iLcdOverdrive, ref lcdoValue);

                if (!NullDriver)
                {
                    SetLcdoInfoToDriver(iDeviceInfo, iLcdOverdrive, lcdoValue);
                }
            }

            return propertyChanged;
        }

        /// <summary>
        /// Temporary preview that uses the feature's Requested values. Unlike Apply, the driver is
        /// written only when ApplyLcdo reports that the computed value differs from the previous
        /// one, so sending the same value twice writes once. The Secured holders are not touched.
        /// </summary>
        public void ApplyTempSettings(ISLcdOverdrive iLcdOverdrive_)
        {
            if (iLcdOverdrive_ == null) LogMessages.ReportNullArgumentAndThrowException("iLcdOverdrive_");

            bool propertyChanged = false;
            _applyMode = ApplyMode.ApplyTemporary;

            int lcdoValue = 0;

            DeviceInfo iDeviceInfo = iLcdOverdrive_.GetDeviceInfo;
            LcdOverdrive_Feature iLcdOverdrive = iLcdOverdrive_.GetLcdOverdrive;

            propertyChanged = ApplyLcdo(iLcdOverdrive, ref lcdoValue);
            if (propertyChanged && (!NullDriver))
            {
                SetLcdoInfoToDriver(iDeviceInfo, iLcdOverdrive, lcdoValue);
            }
        }

        /// <summary>
        /// Writes the feature's Current state to the driver unconditionally and records the value
        /// in _prevLcdoValue, so that later ApplyLcdo calls compare against it.
        /// </summary>
        public void SubmitCurrentValue(ISLcdOverdrive iLcdOverdrive_)
        {
            if (iLcdOverdrive_ == null) LogMessages.ReportNullArgumentAndThrowException("iLcdOverdrive_");

            DeviceInfo iDeviceInfo = iLcdOverdrive_.GetDeviceInfo;
            LcdOverdrive_Feature iLcdOverdrive = iLcdOverdrive_.GetLcdOverdrive;

            _applyMode = ApplyMode.ApplyCurrent;

            // A disabled state sends Device_MIN_VALUE, whereas ApplyLcdo would compute 0. Example:
            // Current disabled with minimum 10 gives lcdoValue 10, and Current enabled at 40 gives
            // 40.
            int lcdoValue = iLcdOverdrive.EnabledControl.Current ? iLcdOverdrive.CalibrationControl.Current : iLcdOverdrive.CalibrationControl.Device_MIN_VALUE;

            _prevLcdoValue = lcdoValue;

            if (!NullDriver)
            {
                SetLcdoInfoToDriver(iDeviceInfo, iLcdOverdrive, lcdoValue);
            }
        }

        /// <summary>
        /// Discards pending changes by copying Current into Requested. It makes no driver call and
        /// returns whether either control changed.
        /// </summary>
        public bool Reset(ISLcdOverdrive iLcdOverdrive_)
        {
            if (iLcdOverdrive_ == null) LogMessages.ReportNullArgumentAndThrowException("iLcdOverdrive_");

            bool propertyReset_ = false;
            LcdOverdrive_Feature iLcdOverdrive = iLcdOverdrive_.GetLcdOverdrive;

            if (iLcdOverdrive.EnabledControl.Requested != iLcdOverdrive.EnabledControl.Current)
            {
                iLcdOverdrive.EnabledControl.Requested = iLcdOverdrive.EnabledControl.Current;
                propertyReset_ = true;
            }

            if (iLcdOverdrive.CalibrationControl.Requested != iLcdOverdrive.CalibrationControl.Current)
            {
                iLcdOverdrive.CalibrationControl.Requested = iLcdOverdrive.CalibrationControl.Current;
                propertyReset_ = true;
            }

            return propertyReset_;
        }

        /// <summary>
        /// Moves Requested to the Default values and returns whether either one changed. It does
        /// not write to the driver. If an exception occurs, it is logged and the flag is returned
        /// as it stood at that point.
        /// </summary>
        public bool Factory(ISLcdOverdrive iLcdOverdrive_)
        {
            if (iLcdOverdrive_ == null) LogMessages.ReportNullArgumentAndThrowException("iLcdOverdrive_");

            bool propertyChanged_ = false;

            try
            {
                LcdOverdrive_Feature iLcdOverdrive = iLcdOverdrive_.GetLcdOverdrive;

                // Factory defaults are skipped when the feature is accessible to Nobody.
                if (iLcdOverdrive.Usability.Accessible != Privilege.Nobody)
                {
                    if (iLcdOverdrive.EnabledControl.Requested != iLcdOverdrive.EnabledControl.Default)
                    {
                        iLcdOverdrive.EnabledControl.Requested = iLcdOverdrive.EnabledControl.Default;
                        propertyChanged_ = true;
                    }

                    if (iLcdOverdrive.CalibrationControl.Requested != iLcdOverdrive.CalibrationControl.Default)
                    {
                        iLcdOverdrive.CalibrationControl.Requested = iLcdOverdrive.CalibrationControl.Default;
                        propertyChanged_ = true;
                    }
                }

            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return propertyChanged_;
        }

        /// <summary>
        /// Copies the client's Requested values onto the server's feature and returns whether
        /// either differed. Both arguments are dereferenced directly, without the null check used
        /// by the other entry points.
        /// </summary>
        public bool Put(ISLcdOverdrive iServerLcdOverdrive_, ISLcdOverdrive iClientLcdOverdrive_)
        {
            bool propertyChanged_ = false;

            LcdOverdrive_Feature iServerLcdOverdrive = iServerLcdOverdrive_.GetLcdOverdrive;
            LcdOverdrive_Feature iClientLcdOverdrive = iClientLcdOverdrive_.GetLcdOverdrive;

            if (iServerLcdOverdrive.EnabledControl.Requested != iClientLcdOverdrive.EnabledControl.Requested)
            {
                iServerLcdOverdrive.EnabledControl.Requested = iClientLcdOverdrive.EnabledControl.Requested;
                propertyChanged_ = true;
            }

            if (iServerLcdOverdrive.CalibrationControl.Requested != iClientLcdOverdrive.CalibrationControl.Requested)
            {
                iServerLcdOverdrive.CalibrationControl.Requested = iClientLcdOverdrive.CalibrationControl.Requested;
                propertyChanged_ = true;
            }

            return propertyChanged_;
        }

        /// <summary>
        /// Computes the value to send and records it. ApplyTemporary reads Requested values, and
        /// any other mode, ApplyCurrent included, reads Current values. A disabled state yields 0.
        /// Example: with _prevLcdoValue 0 and enabled at 40, it yields 40 and returns true; a
        /// second identical call yields 40 and returns false.
        /// </summary>
        bool ApplyLcdo(LcdOverdrive_Feature LcdOverdrive_, ref Int32 calibrationValue_)
        {
            bool propertyChanged = false;

            try
            {
                bool enabled = LcdOverdrive_.EnabledControl.Current;
                int value = LcdOverdrive_.CalibrationControl.Current;

                if (ApplyMode.ApplyCurrent == _applyMode)
                {
                    enabled = LcdOverdrive_.EnabledControl.Current;
                    value = LcdOverdrive_.CalibrationControl.Current;
                }
                else if (ApplyMode.ApplyTemporary == _applyMode)
                {
                    enabled = LcdOverdrive_.EnabledControl.Requested;
                    value = LcdOverdrive_.CalibrationControl.Requested;
                }

                if (enabled)
                {
                    calibrationValue_ = value;
                }
                else
                {
                    calibrationValue_ = 0;
                }

                // _prevLcdoValue is updated only when the value changes, so it always holds the
                // last value that was reported as a change.
                if (calibrationValue_ != _prevLcdoValue)
                {
                    _prevLcdoValue = calibrationValue_;
                    propertyChanged = true;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return propertyChanged;
        }



        /// <summary>
        /// Called to update Lcd info in device properties
        /// </summary>
        Boolean GetLcdoInfoFromDriver(DeviceInfo CurrentDeviceInfo_, ref MMVideoDataStruct[] videoDataItemOut)
        {
            // Reads every video item from the driver for the display's adapter and copies the LRTC
            // item into element 0 of the buffer. It returns true only when that item exists and
            // has MinValue below MaxValue.
            Boolean bSuccess = false;
            // An empty buffer returns false before any driver call.
            if (videoDataItemOut.Length == 0)
            {
                return bSuccess;
            }

            MMVideoDataStruct[] videoDataOut_ = null;
            int iStatus = -1;
            if (!NullDriver)
            {
                bool currentSettings = false;
                iStatus = this._iDEMDeviceLCDRtcSettings.GetMMVideoAdjustInfo(CurrentDeviceInfo_.ActualAdapterIndex, out videoDataOut_, ref currentSettings);
            }

            // A nonzero status or a null item list is logged with the status and returns false.
            // Under NullDriver this branch is always taken, with status -1.
            if ((iStatus != (int)_SUCCESS) || (videoDataOut_ == null) || (videoDataItemOut.Length == 0))
            {
                LogMessages.LogError("Unable to obtain Lcd Overdrive information, dem status: " + iStatus.ToString());
                return bSuccess; // Return false for failures
            }

            // If no item matches the LRTC index, the buffer is left unchanged and the result is
            // false.
            foreach (MMVideoDataStruct item in videoDataOut_)
            {
                if (item.VideoItemIndex == VIDEOITEM_PROPERTY_LRTC)
                {
                    videoDataItemOut[0].VideoItemIndex = item.VideoItemIndex;
                    videoDataItemOut[0].MinValue = item.MinValue;
                    videoDataItemOut[0].MaxValue = item.MaxValue;
                    videoDataItemOut[0].Step = item.Step;
                    videoDataItemOut[0].VideoAdjustable = item.VideoAdjustable;
                    videoDataItemOut[0].CurrentValue = item.CurrentValue;
                    videoDataItemOut[0].DefaultValue = item.DefaultValue;
                    videoDataItemOut[0].Enable = item.Enable;

                    //Check if the values are in expected range
                    if (item.MinValue >= item.MaxValue) break;

                    bSuccess = true;
                    break;
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Returns the driver status. It returns -1 when a reference is null, under NullDriver, or
        /// when the driver call throws (the exception is logged). Its callers in this class ignore
        /// the result.
        /// </summary>
        int SetLcdoInfoToDriver(DeviceInfo CurrentDeviceInfo_, LcdOverdrive_Feature LcdOverdrive_, Int32 CalibrationValue_)
        {
            int iStatus = -1; // Assume failure unless we succeed 

            if ((this._iDEMDeviceLCDRtcSettings == null) || (CurrentDeviceInfo_ == null) || (LcdOverdrive_ == null))
            {
                return iStatus; // Early return for failures
            }

            Boolean bCurrentValues = ((int)ApplyMode.ApplyCurrent == (int)_applyMode) ? true : false;

            int calibrationValue = 0;
            Boolean eachservicebitState = false;

            MMVideoSetDataStruct[] videodataitemsin = new MMVideoSetDataStruct[1];
            videodataitemsin[0].VideoItemIndex = VIDEOITEM_PROPERTY_LRTC;

            // The value sent comes from Current values in ApplyCurrent mode and from Requested
            // values otherwise, matching the choice made in ApplyLcdo.
            if (bCurrentValues)
            {
                eachservicebitState = LcdOverdrive_.EnabledControl.Current;
                calibrationValue = LcdOverdrive_.CalibrationControl.Current;
                // It's possible that we are disabling the service and another aspect called SetLcdSettings with enable = false
                // and current value = previous value, so we need to use the current value coming from CLIM
                if (!eachservicebitState)
                {
                    // In this disabled case, the value comes from the caller: 0 from Apply, which
                    // uses ApplyLcdo, or Device_MIN_VALUE from SubmitCurrentValue.
                    calibrationValue = CalibrationValue_;
                }
            }
            else
            {
                eachservicebitState = LcdOverdrive_.EnabledControl.Requested;
                calibrationValue = LcdOverdrive_.CalibrationControl.Requested;
                // It's possible that we are disabling the service and another aspect called SetLcdSettings with enable = false
                // and current value = previous value, so we need to use the current value coming from CLIM
                if (!eachservicebitState)
                {
                    // In this disabled case, the value comes from ApplyTempSettings, where
                    // ApplyLcdo has already computed 0.
                    calibrationValue = CalibrationValue_;
                }
            }

            videodataitemsin[0].CurrentValue = calibrationValue;
            videodataitemsin[0].Enabled = eachservicebitState;

            if (!NullDriver)
            {
                try
                {
                    // The block is put in place before the write and is held until the timer
                    // expires after the last write.
                    RegisterBlockGDQueryVideoValuesEvent();
                    iStatus = this._iDEMDeviceLCDRtcSettings.SetMMVideoAdjustData(CurrentDeviceInfo_.ActualAdapterIndex, videodataitemsin, true/*queryVal_=true*/);
                }
                catch (Exception e)
                {
                    LogMessages.LogError("DevicePropertyLcdOverdriveController::SetLcdoInfoToDriver Failed:" + e.Message);
                }
            }

            return iStatus;
        }



        //----PRIVATE
        #region RelatedToBlockEventTimer

        internal void InitializeTimer()
        {
            // The lock object must exist before any call to RegisterBlockGDQueryVideoValuesEvent,
            // which is why the constructor calls this method first.
            BlockEventTimerLock = new Object();
            BlockEventTimer = new Timer();
            BlockEventTimer.Interval = DEFAULT_TIMER_INTERVAL; //in milliseconds
            BlockEventTimer.AutoReset = false;
            BlockEventTimer.Elapsed += new ElapsedEventHandler(BlockEventTimer_Elapsed);

            // Read after the default interval has been set, so a configured duration overrides the
            // 1000 ms.
            GetUserSelection();
        }
        /// <summary>
        /// The first write of a burst registers the block with the MMVideo aspect and starts the
        /// timer. Later writes while the timer runs only restart it, so the block lasts one
        /// interval past the last write. If the MMVideo aspect or its IMMVideo interface is
        /// missing, no block is registered and the timer does not start.
        /// </summary>
        internal void RegisterBlockGDQueryVideoValuesEvent()
        {
            lock (BlockEventTimerLock)
            {
                if (BlockEventTimer.Enabled)
                {
                    BlockEventTimer.Stop(); //This call will restart timer since AutoReset is false
                    BlockEventTimer.Start();
                }
                else
                {
                    SAspect sAspectMMVideo_ = _iGraphicsAdapter.GetSAspect("MMVideo");
                    if (sAspectMMVideo_ != null && sAspectMMVideo_.IAspect != null)
                    {
                        // Cached so that the Elapsed handler unregisters on the same aspect
                        // instance that registered the block.
                        _immVideo = sAspectMMVideo_.IAspect as IMMVideo;
                        if (_immVideo != null)
                        {
                            //No need to check return value since after timer's elapsed event
                            //we will parse aspect property when after any aspect calls of newer
                            //GDQueryVideoValues

                            _immVideo.RegisterBlockGDQueryVideoValuesEvent(_immVideo);
                            BlockEventTimer.Start();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs under the same lock as registration, so a write cannot restart the timer while the
        /// block is being lifted.
        /// </summary>
        void BlockEventTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (BlockEventTimerLock)
            {
                BlockEventTimer.Stop();

                if (_immVideo != null)
                {
                    _immVideo.UnregisterBlockGDQueryVideoValuesEvent(_immVideo);
                }
            }           
        }

        /// <summary>
        /// Reads BlockEvent_DurationMS under Runtime, the caste name and MMVideo, and uses it as
        /// the timer interval in milliseconds. For example, "250" gives 250 ms. An empty or
        /// unparsable value keeps 1000, and Double.TryParse follows the current culture.
        /// </summary>
        void GetUserSelection()
        {
            try
            {
                String[] location = { RUNTIME, SGraphicsCaste.CasteName, "MMVideo" };
                String dataStr = null;
                double blockEvent = 0.0; //Actual value will be for decimal value if any

                dataStr = Settings.ReadSetting(location, "BlockEvent_DurationMS");
                if (!String.IsNullOrEmpty(dataStr) && Double.TryParse(dataStr, out blockEvent))
                {
                    // Timer.Interval throws ArgumentException for a value of 0 or less. That
                    // exception is caught below and passed to ReportExceptionAndThrowException.
                    BlockEventTimer.Interval = blockEvent;
                }
            }
            catch(Exception e)
            {
                LogMessages.ReportExceptionAndThrowException(e);
            }
        }
        #endregion
    }
}
