/*
 * Builds and runs one runtime per LCD display on a graphics adapter. Check scans the adapter's
 * available displays, or with a null driver makes one fixed entry. For each display that qualifies
 * it constructs an RT_DeviceLCD, adds it to the adapter's aspect list and seeds its state with a
 * refresh and a cancel. The SDeviceLCD constructor fills each instance's Secured fields, which
 * then go to the colour correction, split display and custom resolution controllers that Parse,
 * Put, Cancel, Apply and Factory forward to. Adapter value updates trigger re-reads, and caste
 * pre-apply and post-apply hooks let split display changes commit around the caste's own apply.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Runtime
{
    /// <summary>
    /// Runtime for one display index on one adapter. Most work depends on
    /// _S.DeviceInfo.DisplayState being Supported and on NullDriver being false. With a null
    /// driver, only split display and the parse and reset of colour correction are handled.
    /// NotifyeeValueUpdated is the handler that reacts to new adapter snapshots.
    /// </summary>
    internal sealed class RT_DeviceLCD : RT_GraphicsAspect,
        IObserveValueUpdated, IDeviceCustomResolution
    {
        #region DEM related variables
        /// <summary>
        /// Settings interfaces fetched in Check and passed to the constructor; the Common2 and
        /// Common3 ones are also handed to the colour correction controller. With a null driver
        /// Check never fetches them, so they stay null, and every driver call below is guarded by
        /// NullDriver. DoDestroy sets all of them back to null after removing the event handlers.
        /// </summary>
        private IDEMDriverSettings_0601 _IDEMDriverSettings = null;
        private IDEMDeviceLCDSettings_0601 _IDEMDeviceLCDSettings = null;
        private IDEMDeviceCommon2Settings_0601 _IDEMDeviceCommon2Settings = null;
        /// <summary>
        /// This interface and the video settings one below are the only two Check lets through as
        /// null: a missing one is logged as an error instead of making the check return
        /// Unsupported.
        /// </summary>
        private IDEMDeviceCommon2Settings_0912 _IDEMDeviceCommon2Settings2 = null;
        private IDEMDeviceCommon3Settings_0601 _IDEMDeviceCommon3Settings = null;
        private IDEMDeviceCommon3Settings_0706 _IDEMDeviceCommon3Settings_0706 = null;
        private IDEMMMVideoSettings_0804 _IDEMDeviceLCDRtcSettings = null;
        #endregion

        #region non-DEM variables
        /// <summary>
        /// Status the driver settings calls return on success; any other value is logged as a
        /// failure with the status number.
        /// </summary>
        private const int SUCCESS = 0;

        private const Int32 DOWNSCALE_ID = 0xB;

        /// <summary>
        /// Check compares a new runtime's _S.Features.Length with this count. On a mismatch it logs
        /// "Expecting 4 features, but got N instead" and returns without adding that runtime to the
        /// adapter.
        /// </summary>
        private const int _NumberOfFeatures = 0x4;

        /// <summary>
        /// Compared with DisplayInfo.DisplayType in Check; displays of any other type get no
        /// runtime.
        /// </summary>
        private const int LCD_PANEL_DISPLAY_TYPE = 0x2;

        private AspectSetting[] aL;
        #endregion

        #region private constant strings
        private const string _Invalid = "Invalid DriverSettings propertyValue: ";

        /// <summary>
        /// Static, so every RT_DeviceLCD passes the same lock object to the base constructor.
        /// </summary>
        private static object _Locker = new object();

        private static string[] graphicsKey = new string[] { "Graphics", "DeviceLCD" };
        #endregion

        #region private members
        private readonly SDeviceLCD _S;
        /// <summary>
        /// Aspect-level usability. A non-cousin instance sets it in the constructor from the
        /// adapter's Supported and Accessible answers for the aspect name. Parse replaces it with
        /// Supported false while split display is on in OSD mode.
        /// </summary>
        private readonly Secured<Usability, Value_Usability>
            _UsabilityAspect;
        #endregion

        #region general members
        /// <summary>
        /// Parse rebuilds the default from the panel's maximum resolution and refresh rate, then
        /// sets the current value from the LCD info control's Default. Both are filled through the
        /// SDeviceLCD constructor's ref arguments.
        /// </summary>
        private readonly Secured<LCDInfo, Value_LCDInfo> _LCDInfo_Current;
        private readonly Secured<LCDInfo, Value_LCDInfo> _LCDInfo_Default;
        private readonly Secured<Usability, Value_Usability> _UsabilityLCDInfo;
        #endregion

        #region Hue Controls
        /// <summary>
        /// Each colour group (hue, saturation, brightness, contrast, temperature) has current,
        /// default, max, min, step and adjustable values. All are assigned in the constructor
        /// through SDeviceLCD and then passed, in the same order, to the colour correction
        /// controller.
        /// </summary>
        private readonly Secured<int, Value_int> Hue_Current;
        private readonly Secured<int, Value_int> Hue_Default;
        private readonly Secured<int, Value_int> Hue_MaxValue;
        private readonly Secured<int, Value_int> Hue_MinValue;
        private readonly Secured<int, Value_int> Hue_Step;
        private readonly Secured<bool, Value_bool> Hue_Adjustable;
        #endregion


        #region Saturation Controls
        private readonly Secured<int, Value_int> Saturation_Current;
        private readonly Secured<int, Value_int> Saturation_Default;
        private readonly Secured<int, Value_int> Saturation_MaxValue;
        private readonly Secured<int, Value_int> Saturation_MinValue;
        private readonly Secured<int, Value_int> Saturation_Step;
        private readonly Secured<bool, Value_bool> Saturation_Adjustable;
        #endregion

        #region Brightness Controls
        private readonly Secured<int, Value_int> Brightness_Current;
        private readonly Secured<int, Value_int> Brightness_Default;
        private readonly Secured<int, Value_int> Brightness_MaxValue;
        private readonly Secured<int, Value_int> Brightness_MinValue;
        private readonly Secured<int, Value_int> Brightness_Step;
        private readonly Secured<bool, Value_bool> Brightness_Adjustable;
        #endregion

        #region Contrast Controls
        private readonly Secured<int, Value_int> Contrast_Current;
        private readonly Secured<int, Value_int> Contrast_Default;
        private readonly Secured<int, Value_int> Contrast_MaxValue;
        private readonly Secured<int, Value_int> Contrast_MinValue;
        private readonly Secured<int, Value_int> Contrast_Step;
        private readonly Secured<bool, Value_bool> Contrast_Adjustable;
        #endregion
        #region Temperature controls
        private readonly Secured<int, Value_int> Temperature_Current;
        private readonly Secured<int, Value_int> Temperature_Default;
        private readonly Secured<int, Value_int> Temperature_MaxValue;
        private readonly Secured<int, Value_int> Temperature_MinValue;
        private readonly Secured<int, Value_int> Temperature_Step;
        private readonly Secured<bool, Value_bool> Temperature_Adjustable;
        private readonly Secured<ColourTemperature,
            Value_ColourTemperature> TemperatureState_Current;
        private readonly Secured<ColourTemperature,
            Value_ColourTemperature> TemperatureState_Default;

        private readonly Secured<bool, Value_bool> TemperatureSupported;
        private readonly Secured<bool, Value_bool> TemperatureEDIDSupported;
        private readonly Secured<bool, Value_bool> TemperatureUserSupported;
        #endregion

        #region Color Correction common controls
        //Handle whether hue, saturation, contrast, brightness,temperature aspects are visible
        private readonly Secured<Usability, Value_Usability>
            UsabilityColorCorrection;

        /// <summary>
        /// A non-cousin instance builds this from UsabilityColorCorrection. Supported is copied.
        /// Accessible is copied only for the two privileges tested there; for any other privilege
        /// the adapter is asked about the adjustments feature under colour correction.
        /// </summary>
        private readonly Secured<Usability, Value_Usability>
            UsabilityColorAdjustments;
        #endregion

        #region Split Display Variables
        /// <summary>
        /// Split display values, all given to the split display controller. Parse also reads
        /// SDState_Current and SDType_Current to decide whether to mark the whole aspect
        /// unsupported.
        /// </summary>
        private readonly Secured<bool, Value_bool> SDState_Current;
        private readonly Secured<bool, Value_bool> SDState_Default;
        private readonly Secured<SplitDisplayMode, Value_SplitDisplayMode> SDMode_Current;
        private readonly Secured<SplitDisplayMode, Value_SplitDisplayMode> SDMode_Default;
        private readonly Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> SDModeList_Current;
        private readonly Secured<SplitDisplayType, Value_SplitDisplayType> SDType_Current;
        private readonly Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> SDSiblingList_Current;
        private readonly Secured<Usability, Value_Usability> UsabilitySplitDisplay;
        #endregion

        #region Custom Resolution variables

        /// <summary>
        /// Custom resolution values given to the custom resolution controller. With a null driver,
        /// Parse never parses them and DoPut never merges them.
        /// </summary>
        private readonly Secured<CustomResolutionList, Value_CustomResolutionList> CustomResolutions_Current;
        private readonly Secured<CustomResolutionList, Value_CustomResolutionList> CustomResolutions_Default;
        private readonly Secured<int, Value_int> SelectedIndex_Current;
        private readonly Secured<int, Value_int> SelectedIndex_Default;
        private readonly Secured<ACTIONTYPE, Value_ActionType> ActionType_Current;
        private readonly Secured<ACTIONTYPE, Value_ActionType> ActionType_Default;

        private readonly Secured<List<int>, Value_intList> SLSMapIndexList_Current;
        private readonly Secured<Usability, Value_Usability> CustomResolutions_Usability;

        /// <summary>
        /// Not readonly, unlike the other two controllers; IsRestoreResolutionAvailable checks it
        /// for null before use.
        /// </summary>
        private DevicePropertyCustomResController CustomResolutionsController;
        #endregion

        //DeviceLCD Creation/Caste Preapply Event Delegate
        public RTCaste.RequestPreApplyValueChanges
            DeviceLCDPreApplyValueChanges = null;

        //DeviceLCD Caste Postapply Event Delegate
        public RTCaste.RequestPostApplyValueChanges
            DeviceLCDPostApplyValueChanges = null;

        /// <summary>
        /// Kept in a field so DoDestroy can remove the same delegate instance that the constructor
        /// added to IGraphicsAdapter.ValueUpdated.
        /// </summary>
        private readonly NotifyCCAA
            _DeviceLCDNotifyAdapterValueUpdated;

        /// <summary>
        /// Last adapter snapshot seen. The constructor sets it from adapter.SAdapter.
        /// NotifyeeValueUpdated replaces it only with a newer snapshot, and UpdateDeviceState reads
        /// the display list from it.
        /// </summary>
        private SAdapter OldSAdapter;

        #region Color Correction Controller
        /// <summary>
        /// FEATURE PROPERTY CONTROLLER REFERENCE
        /// </summary>
        private DevicePropertyColourCorrectionController ColorCorrectionController;
        #endregion

        #region Split Display Controller
        /// <summary>
        /// Created after _S in the constructor. Parse, Put, Reset and Factory forward to it, and
        /// the caste pre-apply and post-apply handlers use it to commit split display changes.
        /// </summary>
        private DevicePropertySplitDisplayController SplitDisplayController;
        #endregion

        /// <summary>
        /// Private, so Check is the only caller. The base name joins the aspect name and the
        /// display index: display index 4 gives AspectName + ".4", so each display on an adapter
        /// gets its own name. cousinAspect reports whether GetCousinAspect found an existing
        /// RT_DeviceLCD.
        /// </summary>
        private RT_DeviceLCD(HAdapter adapter,
            IGraphicsAdapter iGraphicsAdapter,
            IGraphicsCaste iGraphicsCaste,
            IDEMDriverSettings_0601 iDEMDriverSettings,
            IDEMDeviceLCDSettings_0601 iDEMDeviceLCDSettings,
            IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings,
            IDEMDeviceCommon2Settings_0912 iDEMDeviceCommon2Settings2,
            IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings,
            IDEMDeviceCommon3Settings_0706 iDEMDeviceCommon3Settings_0706,
            IDEMMMVideoSettings_0804 iDEMDeviceLCDRtcSettings,
            bool nd, DeviceInfo info, out bool cousinAspect)
            : base(SDeviceLCD.AspectName + "." + info.DisplayIndex.ToString(),
            adapter, _Locker,
            SGraphicsCaste.CasteName, iGraphicsCaste,
            iGraphicsAdapter, true, true)
        {
            if (info == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("info");
            }

            // Gives the out parameter a value up front, as C# requires before the constructor
            // completes; it becomes true only in the cousin branch below.
            cousinAspect = false;

            _IDEMDriverSettings = iDEMDriverSettings;
            _IDEMDeviceLCDSettings = iDEMDeviceLCDSettings;
            _IDEMDeviceCommon2Settings = iDEMDeviceCommon2Settings;
            _IDEMDeviceCommon2Settings2 = iDEMDeviceCommon2Settings2;
            _IDEMDeviceCommon3Settings = iDEMDeviceCommon3Settings;
            _IDEMDeviceCommon3Settings_0706 = iDEMDeviceCommon3Settings_0706;

            _IDEMDeviceLCDRtcSettings = iDEMDeviceLCDRtcSettings;

            // Both are set before the controllers are built, because NullDriver is passed to all
            // three and OldSAdapter is the snapshot the first update is compared against.
            NullDriver = nd;
            OldSAdapter = adapter.SAdapter;

            // Subscribes to adapter updates for the life of the instance. The delegate is stored
            // so DoDestroy can unsubscribe the exact same instance.
            _DeviceLCDNotifyAdapterValueUpdated = NotifyeeValueUpdated;
            IGraphicsAdapter.ValueUpdated +=
                _DeviceLCDNotifyAdapterValueUpdated;

            // The pre-apply handler stays subscribed until DoDestroy. The post-apply delegate is
            // only stored here: DoApply subscribes it when split display is visible, and
            // RTCastesPostApplyValueChanges removes it again when it runs.
            DeviceLCDPreApplyValueChanges = RTCastesPreApplyValueChanges;
            ((RTCaste)Adapter.Caste).PreApplyValueChanges +=
                DeviceLCDPreApplyValueChanges;
            DeviceLCDPostApplyValueChanges = RTCastesPostApplyValueChanges;

            // Holds LockCCAA across the cousin lookup, the construction of _S and the initial
            // usability values, so these steps happen as one unit for any code that takes the same
            // lock.
            lock (LockCCAA)
            {
                RT_DeviceLCD cousinRuntime =
                GetCousinAspect() as RT_DeviceLCD;

                // Set before either SDeviceLCD constructor call, because both branches pass its
                // value in.
                ProfileControlling_ =
                ProfileControllingOptions.ColourCorrection;

                // A cousin runtime exists. _S is built from the cousin's _S instead of from nd and
                // info, and the adapter usability values below are not set here.
                if (cousinRuntime != null)
                {
                    cousinAspect = true;
                    _S = new SDeviceLCD(this,
                        ref _UsabilityAspect,
                        ref _LCDInfo_Current,
                        ref _LCDInfo_Default,
                        ref _UsabilityLCDInfo,
                        ref Hue_Current,
                        ref Hue_Default,
                        ref Hue_MaxValue,
                        ref Hue_MinValue,
                        ref Hue_Step,
                        ref Hue_Adjustable,
                        ref Saturation_Current,
                        ref Saturation_Default,
                        ref Saturation_MaxValue,
                        ref Saturation_MinValue,
                        ref Saturation_Step,
                        ref Saturation_Adjustable,
                        ref Brightness_Current,
                        ref Brightness_Default,
                        ref Brightness_MaxValue,
                        ref Brightness_MinValue,
                        ref Brightness_Step,
                        ref Brightness_Adjustable,
                        ref Contrast_Current,
                        ref Contrast_Default,
                        ref Contrast_MaxValue,
                        ref Contrast_MinValue,
                        ref Contrast_Step,
                        ref Contrast_Adjustable,
                        ref Temperature_Current,
                        ref Temperature_Default,
                        ref Temperature_MaxValue,
                        ref Temperature_MinValue,
                        ref Temperature_Step,
                        ref Temperature_Adjustable,
                        ref TemperatureState_Current,
                        ref TemperatureState_Default,
                        ref TemperatureSupported,
                        ref TemperatureEDIDSupported,
                        ref TemperatureUserSupported,
                        ref UsabilityColorCorrection,
                        ref UsabilityColorAdjustments,
                        ref SDState_Current,
                        ref SDState_Default,
                        ref SDMode_Current,
                        ref SDMode_Default,
                        ref SDModeList_Current,
                        ref SDType_Current,
                        ref SDSiblingList_Current,
                        ref UsabilitySplitDisplay,
                        ref CustomResolutions_Current,
                        ref CustomResolutions_Default,
                        ref SelectedIndex_Current,
                        ref SelectedIndex_Default,
                        ref ActionType_Current,
                        ref ActionType_Default,
                        ref SLSMapIndexList_Current,
                        ref CustomResolutions_Usability,
                        ref HasChanges,
                        ref HasUpdated,
                        ProfileControlling_,
                        cousinRuntime._S);
                }
                else
                {
                    cousinAspect = false;

                    // No cousin. _S is built from the null-driver flag and the DeviceInfo Check
                    // prepared, and the usability for the aspect and for LCD info is then taken
                    // from the adapter.
                    _S = new SDeviceLCD(this,
                        ref _UsabilityAspect,
                        ref _LCDInfo_Current,
                        ref _LCDInfo_Default,
                        ref _UsabilityLCDInfo,
                        ref Hue_Current,
                        ref Hue_Default,
                        ref Hue_MaxValue,
                        ref Hue_MinValue,
                        ref Hue_Step,
                        ref Hue_Adjustable,
                        ref Saturation_Current,
                        ref Saturation_Default,
                        ref Saturation_MaxValue,
                        ref Saturation_MinValue,
                        ref Saturation_Step,
                        ref Saturation_Adjustable,
                        ref Brightness_Current,
                        ref Brightness_Default,
                        ref Brightness_MaxValue,
                        ref Brightness_MinValue,
                        ref Brightness_Step,
                        ref Brightness_Adjustable,
                        ref Contrast_Current,
                        ref Contrast_Default,
                        ref Contrast_MaxValue,
                        ref Contrast_MinValue,
                        ref Contrast_Step,
                        ref Contrast_Adjustable,
                        ref Temperature_Current,
                        ref Temperature_Default,
                        ref Temperature_MaxValue,
                        ref Temperature_MinValue,
                        ref Temperature_Step,
                        ref Temperature_Adjustable,
                        ref TemperatureState_Current,
                        ref TemperatureState_Default,
                        ref TemperatureSupported,
                        ref TemperatureEDIDSupported,
                        ref TemperatureUserSupported,
                        ref UsabilityColorCorrection,
                        ref UsabilityColorAdjustments,
                        ref SDState_Current,
                        ref SDState_Default,
                        ref SDMode_Current,
                        ref SDMode_Default,
                        ref SDModeList_Current,
                        ref SDType_Current,
                        ref SDSiblingList_Current,
                        ref UsabilitySplitDisplay,
                        ref CustomResolutions_Current,
                        ref CustomResolutions_Default,
                        ref SelectedIndex_Current,
                        ref SelectedIndex_Default,
                        ref ActionType_Current,
                        ref ActionType_Default,
                        ref SLSMapIndexList_Current,
                        ref CustomResolutions_Usability,
                        ref HasChanges,
                        ref HasUpdated,
                        ProfileControlling_,
                        nd, info);

                    // One Usability object is filled for the whole aspect and stored. Its
                    // Supported and Accessible are then overwritten for the LCD info feature and
                    // it is stored again in _UsabilityLCDInfo.
                    Usability una = new Usability(true)
                    {
                        Supported =
                            IGraphicsAdapter.Supported(SDeviceLCD.AspectName),
                        Accessible =
                            IGraphicsAdapter.Accessible(SDeviceLCD.AspectName)
                    };

                    _UsabilityAspect.SetValue(una);

                    una.Supported =
                    IGraphicsAdapter.Supported(LCDInfo_Feature.MyName);
                    una.Accessible = IGraphicsAdapter.Accessible(SDeviceLCD.AspectName,
                        LCDInfo_Feature.MyName);
                    _UsabilityLCDInfo.SetValue(una);
                }
            }

            // The controllers are built only after _S, because the readonly Secured fields they
            // receive are assigned by the SDeviceLCD constructor through the ref arguments above.
            ColorCorrectionController = new DevicePropertyColourCorrectionController(
                iDEMDeviceCommon2Settings,
                iDEMDeviceCommon2Settings2,
                iDEMDeviceCommon3Settings,
                iDEMDeviceCommon3Settings_0706,
                Hue_Current,
                Hue_Default,
                Hue_MaxValue,
                Hue_MinValue,
                Hue_Step,
                Hue_Adjustable,
                Saturation_Current,
                Saturation_Default,
                Saturation_MaxValue,
                Saturation_MinValue,
                Saturation_Step,
                Saturation_Adjustable,
                Brightness_Current,
                Brightness_Default,
                Brightness_MaxValue,
                Brightness_MinValue,
                Brightness_Step,
                Brightness_Adjustable,
                Contrast_Current,
                Contrast_Default,
                Contrast_MaxValue,
                Contrast_MinValue,
                Contrast_Step,
                Contrast_Adjustable,
                Temperature_Current,
                Temperature_Default,
                Temperature_MaxValue,
                Temperature_MinValue,
                Temperature_Step,
                Temperature_Adjustable,
                TemperatureState_Current,
                TemperatureState_Default,
                TemperatureSupported,
                TemperatureEDIDSupported,
                TemperatureUserSupported,
                UsabilityColorCorrection,
                UsabilityColorAdjustments,
                NullDriver);

            // IGraphicsAdapter is cast with as, so the controller receives null if the adapter
            // does not implement IRTGraphicsAdapter.
            SplitDisplayController = new DevicePropertySplitDisplayController(
                IGraphicsAdapter as IRTGraphicsAdapter,
                SDState_Current,
                SDState_Default,
                SDMode_Current,
                SDMode_Default,
                SDModeList_Current,
                SDType_Current,
                SDSiblingList_Current,
                UsabilitySplitDisplay,
                NullDriver);

            // Unlike the split display controller, this one receives the iGraphicsAdapter
            // parameter directly, without a cast.
            CustomResolutionsController = new DevicePropertyCustomResController(
               iGraphicsAdapter,
               CustomResolutions_Current,
               CustomResolutions_Default,
                SelectedIndex_Current,
                SelectedIndex_Default,
                ActionType_Current,
                ActionType_Default,
                SLSMapIndexList_Current,
                CustomResolutions_Usability,
                NullDriver);

            // Only a non-cousin instance derives the colour adjustment, split display and custom
            // resolution usability. A cousin instance keeps whatever the SDeviceLCD constructor
            // gave these fields from the cousin's _S.
            if (!cousinAspect)
            {

                Usability una =
                    new Usability(true)
                    {
                        Supported = UsabilityColorCorrection.Value.Value.Supported
                    };

                // Copies Accessible only when colour correction is visible to one of these two
                // audiences. Any other privilege falls back to asking the adapter about the
                // adjustments feature under colour correction.
                if (Privilege.VisibleToCatalystAndDriver ==
                    UsabilityColorCorrection.Value.Value.Accessible ||
                    Privilege.VisibleToAll ==
                    UsabilityColorCorrection.Value.Value.Accessible)
                {
                    una.Accessible =
                        UsabilityColorCorrection.Value.Value.Accessible;
                }
                else
                {
                    una.Accessible = IGraphicsAdapter.Accessible(
                    ColourCorrection_Feature.ColorName,
                    ColourCorrection_Feature.AdjustmentsName);
                }

                UsabilityColorAdjustments.SetValue(una);

                // Split display and custom resolution usability are both read from the adapter,
                // with the aspect name as the parent for the Accessible query.
                Usability sUsability =
                    new Usability(true)
                    {
                        Supported =
                            IGraphicsAdapter.Supported(SplitDisplayFeature.MyName),
                        Accessible =
                            IGraphicsAdapter.Accessible(SDeviceLCD.AspectName,
                            SplitDisplayFeature.MyName)
                    };

                UsabilitySplitDisplay.SetValue(sUsability);

                Usability CR =
                       new Usability(true)
                       {
                           Supported =
                               IGraphicsAdapter.Supported(CustomResolutionsFeature.MyName),
                           Accessible =
                               IGraphicsAdapter.Accessible(SDeviceLCD.AspectName,
                              CustomResolutionsFeature.MyName)
                       };
                CustomResolutions_Usability.SetValue(CR);
            }
        }

        #region private methods
        /// <summary>
        /// Check to see if any graphics device is connected for invoking this
        /// Aspect
        /// Perform initialization related activities for the runtime member
        /// variables and set default values, etc
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="aspectFilter"></param>
        /// <param name="hAspectCreateList"></param>
        /// <param name="hAspectDestroyList"></param>
        /// <returns></returns>
        /// 
        public static CheckType Check(HAdapter adapter,
            string aspectFilter,
            List<HAspect> hAspectCreateList,
            List<HAspect> hAspectDestroyList)
        {
            // Starts as Unsupported and becomes IndicatorsAccounted once a runtime is added to the
            // adapter. Every early return before that point reports Unsupported. An exception
            // inside the try is logged, and the method returns whatever r held at that moment.
            CheckType r = CheckType.Unsupported;
            IGraphicsAdapter IGA;
            IGraphicsCaste IGC;

            IDEMDriverSettings_0601 _iDEMDriverSettings = null;

            IDEMDeviceLCDSettings_0601 _iDEMDeviceLCDSettings = null;

            IDEMDeviceCommon2Settings_0601
                _iDEMDeviceCommon2Settings = null;
            IDEMDeviceCommon2Settings_0912 _iDEMDeviceCommon2Settings2 = null;

            IDEMDeviceCommon3Settings_0601
                _iDEMDeviceCommon3Settings = null;

            IDEMDeviceCommon3Settings_0706
                _iDEMDeviceCommon3Settings_0706 = null;

            IDEMMMVideoSettings_0804 _iDEMDeviceLCDRtcSettings = null;


            try
            {
                // Each guard returns Unsupported when the adapter, its caste, or their graphics
                // interfaces are missing.
                if (null == adapter)
                {
                    return r;
                }
                IGA = adapter as IGraphicsAdapter;
                if (null == IGA)
                {
                    return r;
                }
                if (null == adapter.Caste)
                {
                    return r;
                }
                IGC = adapter.Caste as IGraphicsCaste;
                if (null == IGC)
                {
                    return r;
                }

                // With a null driver no settings interface is fetched, so all of them stay null.
                // The runtimes then rely on their NullDriver flag to skip driver calls.
                bool nullDriver = CheckForNullDriver(adapter, SDeviceLCD.AspectName);

                if (false == nullDriver)
                {

                    // Each interface is looked up by its type name and cast with as. A missing
                    // required one makes the whole check return Unsupported before any runtime is
                    // built.
                    _iDEMDriverSettings =
                        G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString())
                        as IDEMDriverSettings_0601;

                    if (null == _iDEMDriverSettings)
                    {
                        return r;
                    }

                    _iDEMDeviceLCDSettings =
                    G.GetIDEMI(typeof(IDEMDeviceLCDSettings_0601).ToString())
                    as IDEMDeviceLCDSettings_0601;

                    if (null == _iDEMDeviceLCDSettings)
                    {
                        return r;
                    }

                    _iDEMDeviceCommon2Settings =
                                        G.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0601).ToString())
                                        as IDEMDeviceCommon2Settings_0601;

                    if (null == _iDEMDeviceCommon2Settings)
                    {
                        return r;
                    }

                    // Optional: a null result is logged as an error and the null is passed on to
                    // the constructor.
                    _iDEMDeviceCommon2Settings2 =
                    G.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0912).ToString())
                    as IDEMDeviceCommon2Settings_0912;

                    if (null == _iDEMDeviceCommon2Settings2)
                    {
                        LogMessages.LogError("_iDEMDeviceCommon2Settings2 equals NULL");
                    }

                    _iDEMDeviceCommon3Settings =
                                        G.GetIDEMI(typeof(IDEMDeviceCommon3Settings_0601).ToString())
                                        as IDEMDeviceCommon3Settings_0601;

                    if (null == _iDEMDeviceCommon3Settings)
                    {
                        return r;
                    }

                    _iDEMDeviceCommon3Settings_0706 =
                    G.GetIDEMI(typeof(IDEMDeviceCommon3Settings_0706).ToString())
                        as IDEMDeviceCommon3Settings_0706;

                    if (null == _iDEMDeviceCommon3Settings_0706)
                    {
                        return r;
                    }

                    // Optional as well; a null result is only logged.
                    _iDEMDeviceLCDRtcSettings =
                       G.GetIDEMI(typeof(IDEMMMVideoSettings_0804).ToString())
                       as IDEMMMVideoSettings_0804;

                    if (_iDEMDeviceLCDRtcSettings == null)
                    {
                        LogMessages.LogError("_iDEMDeviceLCDRtcSettings equals NULL");
                    }
                }

                // Runtimes are created when the driver is null, when aspectFilter is not empty, or
                // when the adapter has the aspect name with "2" appended available and Find
                // returns true for it. With an empty filter and that name unavailable, Check
                // returns Unsupported. With a driver, a null aspectFilter throws at Equals, and
                // the catch logs it.
                bool willInitialize = false;
                string split2EnabledString = SDeviceLCD.AspectName + "2";
                if (nullDriver)
                {
                    willInitialize = true;
                }
                else if (false == aspectFilter.Equals(String.Empty,
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    willInitialize = true;
                }
                else if (IGA.Available(split2EnabledString))
                {
                    if (IGA.Find(split2EnabledString) == true)
                        willInitialize = true;
                }

                if (true == willInitialize)
                {
                    if (false == nullDriver)
                    {
                        // If the adapter snapshot is not an SGraphicsAdapter, no display is
                        // scanned and Check returns Unsupported.
                        SGraphicsAdapter sGA = adapter.SAdapter as SGraphicsAdapter;

                        if (null != sGA)
                        {
                            // One runtime is built per qualifying entry. Several LCD panels on one
                            // adapter give several runtimes, told apart by the display index in
                            // their names.
                            ReadOnlyCollection<DisplayInfo> displayInfoList = sGA.DisplaysManagerInfo.GetAvailableDisplays();

                            foreach (DisplayInfo displayInfo in displayInfoList)
                            {
                                // Only LCD panels (display type 2) flagged as LANLETRA get a
                                // runtime. Supported also needs an active display with a real
                                // adapter index.
                                if (displayInfo.DisplayType == LCD_PANEL_DISPLAY_TYPE &&
                                    displayInfo.IsLANLETRADisplay == true)
                                {
                                    DeviceInfo dInfo = new DeviceInfo();
                                    dInfo.DisplayIndex = displayInfo.DisplayIndex;
                                    dInfo.ControllerIndex = displayInfo.ControllerIndex;
                                    dInfo.ActualAdapterIndex = displayInfo.AdapterIndex;

                                    // A panel that is inactive, or whose adapter index is -1,
                                    // still gets a runtime, but as NotSupported. DoPut, DoApply,
                                    // DoCancel, DoFactory and both submit methods then do nothing
                                    // for it until a refresh finds it active.
                                    if (displayInfo.DisplayStatus && displayInfo.AdapterIndex != -1)
                                    {
                                        dInfo.DisplayState = DevicePropertyState.Supported;
                                    }
                                    else
                                    {
                                        dInfo.DisplayState = DevicePropertyState.NotSupported;
                                    }

                                    bool cousinAspect;
                                    RT_DeviceLCD _Runtime = new RT_DeviceLCD(adapter,
                                        IGA,
                                        IGC,
                                        _iDEMDriverSettings,
                                        _iDEMDeviceLCDSettings,
                                        _iDEMDeviceCommon2Settings,
                                        _iDEMDeviceCommon2Settings2,
                                        _iDEMDeviceCommon3Settings,
                                        _iDEMDeviceCommon3Settings_0706,
                                        _iDEMDeviceLCDRtcSettings,
                                        nullDriver,
                                        dInfo,
                                        out cousinAspect);

                                    // On a mismatch, this runtime is not added and the method
                                    // returns at once. Displays later in the list are skipped, and
                                    // r keeps whatever earlier displays set.
                                    int count = _Runtime._S.Features.Length;
                                    if (_NumberOfFeatures != count)
                                    {
                                        LogMessages.LogError("Expecting " +
                                            _NumberOfFeatures.ToString() +
                                            " features, but got " + count.ToString() +
                                            " instead");
                                        return r;
                                    }

                                    adapter.AspectList.Add(_Runtime);
                                    r = CheckType.IndicatorsAccounted;

                                    // Only a runtime without a cousin reads settings now.
                                    // PrivateRefresh(false) uses the DeviceInfo built above
                                    // without rescanning, DoCancel resets pending requests, and
                                    // clearing both dirty flags keeps this first read from
                                    // counting as a change.
                                    if (false == cousinAspect)
                                    {
                                        _Runtime.PrivateRefresh(false);
                                        _Runtime.DoCancel();
                                        _Runtime.HasChanges.Dirty = false;
                                        _Runtime.HasUpdated.Dirty = false;
                                    }
                                    // Every added runtime, cousin or not, publishes a copy of _S
                                    // through DoPreNotify.
                                    _Runtime.DoPreNotify();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Null driver: one runtime with fixed display and controller indices, the
                        // adapter's own index and a NotSupported state; no display list is read.
                        DeviceInfo dInfo = new DeviceInfo();
                        dInfo.DisplayIndex = 0x2;
                        dInfo.ActualAdapterIndex = adapter.SAdapter.Index;
                        dInfo.ControllerIndex = 0x0;
                        dInfo.DisplayState = DevicePropertyState.NotSupported;

                        bool cousinAspect;
                        RT_DeviceLCD _Runtime = new RT_DeviceLCD(adapter,
                            IGA,
                            IGC,
                            _iDEMDriverSettings,
                            _iDEMDeviceLCDSettings,
                            _iDEMDeviceCommon2Settings,
                            _iDEMDeviceCommon2Settings2,
                            _iDEMDeviceCommon3Settings,
                            _iDEMDeviceCommon3Settings_0706,
                            _iDEMDeviceLCDRtcSettings,
                            nullDriver,
                            dInfo,
                            out cousinAspect);

                        int count = _Runtime._S.Features.Length;
                        if (_NumberOfFeatures != count)
                        {
                            LogMessages.LogError("Expecting " +
                                _NumberOfFeatures.ToString() +
                                " features, but got " + count.ToString() +
                                " instead");
                            return r;
                        }

                        adapter.AspectList.Add(_Runtime);
                        r = CheckType.IndicatorsAccounted;

                        if (false == cousinAspect)
                        {
                            _Runtime.PrivateRefresh(false);
                            _Runtime.DoCancel();
                            _Runtime.HasChanges.Dirty = false;
                            _Runtime.HasUpdated.Dirty = false;
                        }
                        _Runtime.DoPreNotify();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return r;
        }

        /// <summary>
        /// Handle any aspect cleanup actions. For now there is nothing explicitly
        /// put in here
        /// </summary>
        public static void Cleanup()
        {
        }

        /// <summary>
        /// A refresh from outside rescans the display list through UpdateDeviceState before
        /// reading. Check and DoApply call PrivateRefresh(false) to skip that rescan.
        /// </summary>
        protected override void DoRefresh()
        {
            PrivateRefresh(true);
        }

        /// <summary>
        /// With a driver, a non-zero status from the driver settings Get is logged and Parse is
        /// skipped, so every value keeps what the last successful read left. With a null driver,
        /// Parse always runs.
        /// </summary>
        private void PrivateRefresh(bool refreshDeviceInfo)
        {
            if (false == NullDriver)
            {
                int status = _IDEMDriverSettings.Get(
                    Adapter.SAdapter.Index,
                     aL);

                if (SUCCESS != status)
                {
                    LogMessages.LogError
                        ("iDEMDriversSettings.Get failed with status " +
                        status.ToString());
                    return;
                }

                Parse(refreshDeviceInfo);
            }
            else
            {
                Parse(refreshDeviceInfo);
            }
        }

        /// <summary>
        /// NoteChange runs on _S before the copy, so the published SAspect carries it. SAspect is a
        /// new SDeviceLCD built from _S, not _S itself.
        /// </summary>
        protected override void DoPreNotify()
        {
            _S.NoteChange();
            SAspect = new SDeviceLCD(_S);
        }

        /// <summary>
        /// Removes the ValueUpdated and pre-apply handlers the constructor added. The post-apply
        /// handler is not removed here; RTCastesPostApplyValueChanges removes it when it runs. The
        /// references are cleared afterwards.
        /// </summary>
        protected override void DoDestroy()
        {
            IGraphicsAdapter.ValueUpdated -=
                _DeviceLCDNotifyAdapterValueUpdated;

            ((RTCaste)Adapter.Caste).PreApplyValueChanges -=
                DeviceLCDPreApplyValueChanges;

            aL = null;

            _IDEMDriverSettings = null;
            _IDEMDeviceLCDSettings = null;
            _IDEMDeviceCommon2Settings = null;
            _IDEMDeviceCommon2Settings2 = null;
            _IDEMDeviceCommon3Settings = null;
            _IDEMDeviceCommon3Settings_0706 = null;
            _IDEMDeviceLCDRtcSettings = null;
        }

        /// <summary>
        /// Both submit paths act only for a Supported display; for any other state the call does
        /// nothing.
        /// </summary>
        protected override void SubmitRequestedValue()
        {
            if (DevicePropertyState.Supported == _S.DeviceInfo.DisplayState)
            {
                ColorCorrection_SubmitRequestedValue();
            }
        }

        protected override void SubmitCurrentValue()
        {
            if (DevicePropertyState.Supported == _S.DeviceInfo.DisplayState)
            {
                ColorCorrection_SubmitCurrentValue();
            }
        }

        /// <summary>
        /// A display that is not Supported, with a driver, always reports no unapplied changes.
        /// With a null driver or a Supported display, the base class decides.
        /// </summary>
        public override bool UnApplied()
        {
            bool r = false;
            if (DevicePropertyState.Supported == _S.DeviceInfo.DisplayState || NullDriver)
            {
                r = base.UnApplied();
            }

            return r;

        }

        /// <summary>
        /// Merges a client copy into _S. For a Supported display with a driver, it copies a
        /// differing requested LCD info text, merges colour correction, previews a successful
        /// colour merge, then merges split display and custom resolutions. A clientSAspect that is
        /// not an SDeviceLCD is ignored.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect)
        {
            if (DevicePropertyState.Supported == _S.DeviceInfo.DisplayState)
            {
                if (false == NullDriver)
                {
                    bool colorCorrectionPutSucceeded = false;
                    SDeviceLCD c = clientSAspect as SDeviceLCD;
                    if (null != c)
                    {
                        // Only the requested LCD info value is taken from the client; current and
                        // default stay as Parse read them.
                        if (_S.LCDInfoText.Control.Requested !=
                            c.LCDInfoText.Control.Requested)
                        {
                            _S.LCDInfoText.Control.Requested =
                                c.LCDInfoText.Control.Requested;
                        }

                        colorCorrectionPutSucceeded =
                            ColorCorrectionController.Put(_S, c);

                        // In preview mode, a successful colour merge is pushed at once as
                        // temporary settings instead of waiting for Apply.
                        if (Previewing && colorCorrectionPutSucceeded)
                        {
                            ColorCorrection_SubmitRequestedValue();
                        }


                        SplitDisplayController.Put(_S, c);

                        CustomResolutionsController.Put(_S, c);

                    }
                }
            }

            // The block above requires a driver, so this is the only merge a null-driver runtime
            // does, and it runs whatever the display state.
            if (NullDriver)
            {
                SDeviceLCD c = clientSAspect as SDeviceLCD;
                if (null != c)
                {
                    SplitDisplayController.Put(_S, c);
                }
            }
        }

        /// <summary>
        /// Returns a new SDeviceLCD built from _S on every call, so callers never hold the object
        /// DoRealGet returns.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SDeviceLCD(_S);
        }

        /// <summary>
        /// This function returns the runtime private copy of the SCCAA.
        /// The runtime SCCAA do not have any client filtering capabilities.
        /// All the lower level components or those that reside in the same 
        /// component hierarchy as this feature will use the runtime private
        /// copy for performing their activity.
        /// Note: This function should not be called by any component except 
        /// its own child derived classes
        /// </summary>
        /// <returns>runtime SCCAA</returns>
        /// 

        protected sealed override SCCAA DoRealGet()
        {
            return _S;
        }

        #region ColourCorrection Specific private methods
        /// <summary>
        /// Pushes the requested colour values as temporary settings through the controller.
        /// </summary>
        private void ColorCorrection_SubmitRequestedValue()
        {
            ColorCorrectionController.ApplyTempSettings(_S);
        }

        /// <summary>
        /// Submits the current colour values through the controller. DoCancel uses this to end a
        /// preview after a reset.
        /// </summary>
        private void ColorCorrection_SubmitCurrentValue()
        {
            ColorCorrectionController.SubmitCurrentValue(_S);
        }
        #endregion

        /// <summary>
        /// Rebuilds the DeviceInfo for this display index from OldSAdapter's display list. It
        /// starts as NotSupported with -1 indices, so a display that is no longer listed ends up
        /// NotSupported. A listed display takes its adapter and controller indices and is Supported
        /// only if it is active and its adapter index is not -1: DisplayStatus true with
        /// AdapterIndex 1 gives Supported and ActualAdapterIndex 1.
        /// </summary>
        private void UpdateDeviceState()
        {
            SGraphicsAdapter sCurrentAdapter =
                        OldSAdapter as SGraphicsAdapter;

            DeviceInfo savedDeviceInfo = new DeviceInfo();
            savedDeviceInfo.DisplayIndex = _S.DeviceInfo.DisplayIndex;
            savedDeviceInfo.DisplayState = DevicePropertyState.NotSupported;
            savedDeviceInfo.ControllerIndex = -1;
            savedDeviceInfo.ActualAdapterIndex = -1;

            ReadOnlyCollection<DisplayInfo> displayInfoList =
                        sCurrentAdapter.DisplaysManagerInfo.GetAvailableDisplays();
            // Stops at the first entry with the same display index.
            foreach (DisplayInfo displayInfo in displayInfoList)
            {
                if (displayInfo.DisplayIndex == savedDeviceInfo.DisplayIndex)
                {
                    if (displayInfo.DisplayStatus && 
                        displayInfo.AdapterIndex != -1)
                    {
                        savedDeviceInfo.DisplayState = DevicePropertyState.Supported;
                    }
                    savedDeviceInfo.ActualAdapterIndex =
                        displayInfo.AdapterIndex;

                    savedDeviceInfo.ControllerIndex =
                        displayInfo.ControllerIndex;
                    break;
                }
            }

            // Copies the new info into _S and raises HasUpdated only on a real difference, so
            // refreshing an unchanged display marks nothing dirty.
            if (false == _S.DeviceInfo.Equals(savedDeviceInfo))
            {
                _S.DeviceInfo.CloneInfo(savedDeviceInfo);
                HasUpdated.Dirty = true;
            }
        }

        /// <summary>
        /// Parse the adl settings/values and initialize SCCAA states
        /// </summary>
        private void Parse(bool refreshDeviceInfo)
        {
            // Only DoRefresh passes true. Check and DoApply keep the DeviceInfo they already have.
            if (refreshDeviceInfo)
            {
                UpdateDeviceState();
            }

            if (false == NullDriver)
            {
                Int32 ADL_Status = -1;

                // With a driver, nothing is parsed for a display that is not Supported: the LCD
                // info and all three controllers keep their earlier values.
                if (DevicePropertyState.Supported == _S.DeviceInfo.DisplayState)
                {
                    LCDDDCStruct lcdDDc = new LCDDDCStruct();
                    if (false == NullDriver)
                    {
                        ADL_Status = _IDEMDeviceLCDSettings.GetLCDDDCInfo(
                                   _S.DeviceInfo.ActualAdapterIndex,
                                   _S.DeviceInfo.DisplayIndex,
                                   ref lcdDDc);

                        // A failed read is only logged. The default below is still built from
                        // lcdDDc, which then holds the struct's initial field values.
                        if (SUCCESS != ADL_Status)
                        {
                            LogMessages.LogError(
                                "iDEMDeviceLCDSettings.GetLCDDDCInfo failed with status " +
                                ADL_Status.ToString());
                        }
                    }
                    // The default LCD info holds the maximum resolution as "XxY" and the refresh
                    // rate as text: 1920, 1080 and 60 give "1920x1080" and "60".
                    _LCDInfo_Default.SetValue(new LCDInfo(lcdDDc.MaxResolutionX.ToString() +
                                    "x" + lcdDDc.MaxResolutionY.ToString(),
                                    lcdDDc.MaxRefreshRate.ToString()));
                    _LCDInfo_Current.SetValue(_S.LCDInfoText.Control.Default);


                    // The controllers parse in a fixed order after the LCD info: colour
                    // correction, then split display, then custom resolutions.
                    ColorCorrectionController.Parse(_S);
                    SplitDisplayController.Parse(_S);
                    CustomResolutionsController.Parse(_S);
                }
            }
            else
            {
                // With a null driver, colour correction is parsed and then reset, and split
                // display is parsed. Custom resolutions are not touched.
                ColorCorrectionController.Parse(_S);
                ColorCorrectionController.Reset(_S);
                SplitDisplayController.Parse(_S);
            }

            // While split display is on in OSD mode, the aspect usability is replaced with
            // Supported false. Available is kept from the previous value; Accessible is not
            // copied.
            if (true == SDState_Current.Value.Value)
            {
                if (SplitDisplayType.OSD == SDType_Current.Value.Value)
                {
                    Usability una = new Usability()
                                {
                                    Available = _UsabilityAspect.Value.Value.Available,
                                    Supported = false
                                };
                    _UsabilityAspect.SetValue(una);
                }
            }
        }

        /// <summary>
        /// Searches the caste's adapter list for the one whose index equals
        /// _s.DeviceInfo.ActualAdapterIndex. If none matches, it logs an error and falls back to
        /// the given adapter's own snapshot.
        /// </summary>
        private SGraphicsAdapter GetActualSGraphicsAdapter(SDeviceLCD _s,
            HAdapter adapter)
        {
            SGraphicsAdapter sGraphicsAdapter = null;

            ICaste iCaste = adapter.Caste.SCaste.ICaste;

            foreach (HAdapter hAdapter in adapter.Caste.AdapterList)
            {
                if (hAdapter.SAdapter.Index == _s.DeviceInfo.ActualAdapterIndex)
                {
                    sGraphicsAdapter = hAdapter.SAdapter as SGraphicsAdapter;
                    break;
                }
            }

            if (null == sGraphicsAdapter)
            {
                sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
                LogMessages.LogError("Unable to obtain actual graphics adapter with index: " +
                        _s.DeviceInfo.ActualAdapterIndex.ToString());
            }

            return sGraphicsAdapter;
        }

        /// <summary>
        /// For a Supported display with a driver, reverts pending requests. LCD info goes back to
        /// current, colour correction is reset, and split display and custom resolutions are reset.
        /// </summary>
        protected override void DoCancel()
        {
            if (DevicePropertyState.Supported == _S.DeviceInfo.DisplayState)
            {
                if (false == NullDriver)
                {
                    bool colorCorrectionPutSucceeded = false;

                    // Only an unapplied LCD info request is reverted; the requested value is set
                    // back to current.
                    if (_S.LCDInfoText.Control.UnApplied())
                    {
                        _S.LCDInfoText.Control.Requested =
                            _S.LCDInfoText.Control.Current;
                    }

                    // After a successful reset in preview mode, the temporary settings are applied
                    // first and the current values are submitted after them.
                    bool colorCorrectionRestoreSucceeded
                        = ColorCorrectionController.Reset(_S);

                    if (colorCorrectionRestoreSucceeded)
                    {
                        colorCorrectionPutSucceeded = true;
                        if (Previewing)
                        {
                            ColorCorrectionController.ApplyTempSettings(_S);
                        }
                    }

                    // colorCorrectionPutSucceeded only mirrors the reset result here, so current
                    // colours are submitted only while previewing after a successful reset.
                    if (Previewing && colorCorrectionPutSucceeded)
                    {
                        ColorCorrection_SubmitCurrentValue();
                    }

                    SplitDisplayController.Reset(_S);

                    CustomResolutionsController.Reset(_S);
                }
            }
        }

        /// <summary>
        /// For a Supported display with a driver, applies colour correction, queues split display
        /// for the caste's post-apply step, and applies custom resolutions. Exceptions are logged.
        /// If any part succeeded, the runtime re-reads its state and marks itself changed.
        /// </summary>
        protected override void DoApply()
        {
            if (DevicePropertyState.Supported == _S.DeviceInfo.DisplayState)
            {
                if (false == NullDriver)
                {
                    bool colorCorrectionApplySucceeded = false;
                    bool customResolutionApplySucceeded = false;
                    bool commitMode = false;

                    bool lcdInfoApplyNeeded = false;
                    try
                    {
                        if (_S.LCDInfoText.Control.Current !=
                            _S.LCDInfoText.Control.Requested)
                        {
                            lcdInfoApplyNeeded = true;
                        }

                        // The colour result decides both whether requested values are submitted
                        // below and whether the refresh at the end runs.
                        colorCorrectionApplySucceeded
                            = ColorCorrectionController.Apply(_S);

                        // In preview mode the values were already pushed by DoPut, and a failed
                        // apply submits nothing. Only a successful apply outside preview submits
                        // the requested colours now.
                        if (Previewing ||
                            false == colorCorrectionApplySucceeded)
                        {
                        }
                        else
                        {
                            ColorCorrection_SubmitRequestedValue();
                        }

                        // Split display is not applied here. DoApply subscribes the post-apply
                        // handler and asks the caste for an apply without revert, and
                        // RTCastesPostApplyValueChanges commits the change later.
                        if (true == _S.SplitDisplay.Usability.VisibleToPRIRETIA)
                        {
                            //Register for Caste events so that SplitDisplay Apply with
                            // no revert will be handled in Postapply call
                            ((RTCaste)Adapter.Caste).PostApplyValueChanges +=
                                DeviceLCDPostApplyValueChanges;

                            IGraphicsCaste.RequestNoRevertApplyLater();
                        }

                        // Runs after the split display request is queued. Its success alone is
                        // enough to trigger the re-read below.
                        customResolutionApplySucceeded
                                  = CustomResolutionsController.Apply(_S);

                        if (commitMode)
                        {
                            IGraphicsCaste.
                                RequestRefreshAdapterModeLater(
                                _S.DeviceInfo.ActualAdapterIndex);

                            IGraphicsCaste.RequestNoRevertApplyLater();
                        }
                    }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e);
                    }

                    // Any applied part triggers a re-read without a display rescan. base.DoCancel
                    // then aligns requested values with what was just read, and HasChanges is set
                    // so the change is reported. Flags set before an exception still count.
                    if (lcdInfoApplyNeeded ||
                        colorCorrectionApplySucceeded ||
                        commitMode ||
                        customResolutionApplySucceeded
                        )
                    {
                        PrivateRefresh(false);
                        base.DoCancel();//from PrivateRefresh
                        HasChanges.Dirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// For a Supported display with a driver, cancels pending requests and sets LCD info,
        /// colour correction and split display to factory values. Only when base.MadeChanges is
        /// true does it preview the colours and apply.
        /// </summary>
        protected override void DoFactory()
        {
            if (DevicePropertyState.Supported == _S.DeviceInfo.DisplayState)
            {
                if (false == NullDriver)
                {
                    bool colorCorrectionFactoryResetSucceeded = false;
                    base.DoCancel();

                    if (_S.LCDInfoText.Usability.Accessible !=
                        Privilege.VisibleToAll)
                    {
                        //Can't change LCD Info text on driver. So no need
                        //to set LCDInfo ctrl 
                        if (_S.LCDInfoText.Control.Current !=
                                              _S.LCDInfoText.Control.Default)
                        {
                            _S.LCDInfoText.Control.Requested =
                                _S.LCDInfoText.Control.Default;
                        }
                    }

                    // Colour correction and split display go to factory values; custom resolutions
                    // are not reset here.
                    colorCorrectionFactoryResetSucceeded
                        = ColorCorrectionController.Factory(_S);

                    SplitDisplayController.Factory(_S);

                    if (base.MadeChanges)
                    {
                        if (Previewing && colorCorrectionFactoryResetSucceeded)
                        {
                            ColorCorrection_SubmitRequestedValue();
                        }

                        // Calls the base class DoApply directly, not this class's override.
                        base.DoApply();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the graphics caste reports one or more enabled cousins for the given
        /// adapter index. Returns false if the caste is not an IGraphicsCaste.
        /// </summary>
        private bool IsMoreThanOneDesktopInTheGPU(int adapterIndex)
        {
            IGraphicsCaste IGC =
                Adapter.Caste.SCaste.ICaste as IGraphicsCaste;

            if (null != IGC)
            {
                if (IGC.GetNumberOfEnabledCousins(adapterIndex) >= 1) 
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region notifyee methods
        /// <summary>
        /// Handles adapter value updates and ignores any snapshot that is not newer than
        /// OldSAdapter. When IsMoreThanOneDesktopInTheGPU is true, it reacts only if this display's
        /// entry belongs to the sending adapter; otherwise every newer snapshot triggers a refresh,
        /// a cancel and a notification.
        /// </summary>
        public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            if (true == newSCCAA.IsNewerThan(OldSAdapter))
            {
                // OldSAdapter moves to the new snapshot before the filtering below.
                // UpdateDeviceState in the refresh then reads this list, and a later update
                // carrying the same snapshot is ignored.
                OldSAdapter = newSCCAA as SAdapter;
                bool sendNotification = false;

                SGraphicsAdapter sGraphicsAdapter =
                     newSCCAA as SGraphicsAdapter;

                if (IsMoreThanOneDesktopInTheGPU(
                    sGraphicsAdapter.Index))
                {
                    ReadOnlyCollection<DisplayInfo> displayInfoList =
                        sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                    for (int i = 0; i < displayInfoList.Count; i++)
                    {
                        DisplayInfo displayInfo = displayInfoList[i];

                        if (displayInfo.DisplayIndex == _S.DeviceInfo.DisplayIndex)
                        {
                            // An entry with AdapterIndex 5 reacts only to adapter 5. An entry with
                            // AdapterIndex -1 reacts to the first adapter in
                            // ControllerDEMAdapterIndexList: with [3, 5], an update from adapter 3
                            // refreshes and one from adapter 5 does not.
                            if (displayInfo.AdapterIndex ==
                                sGraphicsAdapter.Index)
                            {
                                sendNotification = true;
                                break;
                            }
                            else if (-1 == displayInfo.AdapterIndex &&
                                0 < sGraphicsAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList.Count &&
                                sGraphicsAdapter.Index ==
                                sGraphicsAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
                            {
                                sendNotification = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // When IsMoreThanOneDesktopInTheGPU returns false, every newer snapshot
                    // triggers a refresh.
                    sendNotification = true;
                }

                if (true == sendNotification)
                {
                    // Refresh, cancel and notify run under LockCCAA in this order, so requested
                    // values are reset to the freshly read state before listeners are told.
                    lock (LockCCAA)
                    {
                        DoRefresh();
                        DoCancel();
                        ChangeAndNotify();
                    }
                }
            }
        }
        #endregion

        #region RTCaste methods
        /// <summary>
        /// Subscribed for the whole life of the instance. Does work only when split display is
        /// VisibleToPRIRETIA and returns the controller's result. Returns false when split display
        /// is not visible or when the controller throws, which is logged.
        /// </summary>
        private bool RTCastesPreApplyValueChanges()
        {
            bool r = false;
            if (true == _S.SplitDisplay.Usability.VisibleToPRIRETIA)
            {
                try
                {
                    r =
                        SplitDisplayController.GraphicsCastePreApply(
                        IGraphicsCaste, _S);

                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
            return r;
        }

        /// <summary>
        /// When split display is VisibleToPRIRETIA, it unsubscribes itself first, so each
        /// subscription made in DoApply runs once, and then lets the controller commit under
        /// LockCCAA. When it is not visible, it neither unsubscribes nor commits. Returns whether
        /// the controller committed, or false on an exception.
        /// </summary>
        private bool RTCastesPostApplyValueChanges()
        {
            bool changeCommitted = false;
            if (true == _S.SplitDisplay.Usability.VisibleToPRIRETIA)
            {
                try
                {
                    ((RTCaste)Adapter.Caste).PostApplyValueChanges -=
                    DeviceLCDPostApplyValueChanges;

                    lock (LockCCAA)
                    {
                        changeCommitted =
                            SplitDisplayController.GraphicsCastePostApply(
                        IGraphicsCaste, _S);
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
            return changeCommitted;

        }
        #endregion

        /// <summary>
        /// Reports whether a custom resolution restore is available, and false when the controller
        /// is not set.
        /// </summary>
        public bool IsRestoreResolutionAvailable()
        {
            if (CustomResolutionsController != null)
            {
                return CustomResolutionsController.IsRestoreAvailable();
            }
            return false;
        }
    }
}
