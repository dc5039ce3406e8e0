/*
 * Runs one monitor aspect per CRT display of a graphics adapter. Check finds the CRT displays in
 * the adapter's display list and builds an RT_DeviceCRT2 for each; unless a cousin on another
 * adapter already holds the state, it reads the driver at once. Parse fills the Current and
 * Default holders of s from driver reads, DoPut copies a client's Requested values into s, and
 * DoApply commits Requested to Current and writes the driver. DoCancel and DoFactory move
 * Requested back to Current or Default. Position, size, sync and colour reach the hardware through
 * the two Submit methods, while limits and HDTV force modes are written only in DoApply.
 */
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.DEM.OS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Runtime
{
    /// <summary>
    /// The Secured fields are the holders the SDeviceCRT2 constructor hands out. Setting one
    /// changes the matching Current, Default or Usability value inside s, which is why Parse can
    /// read s right after writing a holder.
    /// </summary>
    internal sealed class  RT_DeviceCRT2 : RT_GraphicsAspect, IObserveValueUpdated, IDeviceCRT
    {
        /// <summary>
        /// Check leaves these driver interfaces null under the null driver; DoDestroy clears the
        /// driver ones.
        /// </summary>
        private IDEMDriverSettings_0601 iDEMDriverSettings;
        private IDEMDeviceCRTSettings_0601 iDEMDeviceCRTSettings;
        private IDEMOSInfo_0602 iDEM_os;
        private IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings;
        private AspectSetting[] aL;
        /// <summary>
        /// Each driver call returns a status. Any other value is logged, and processing goes on.
        /// </summary>
        private const int SUCCESS = 0;
        /// <summary>
        /// The smallest width, height and refresh rate kept in the attribute lists. The rate is
        /// also the one a lowered mode falls back to in DoApply.
        /// </summary>
        private const int MODEDEFAULTX = 800;
        private const int MODEDEFAULTY = 600;
        private const Bpp MODEDEFAULTC = Bpp.Medium;
        private const int MODEDEFAULTR = 60;
        private const int nFeatures = 7;
        private const string Invalid = "Invalid DriverSettings propertyValue: ";
        /// <summary>
        /// Static, so every instance hands the same lock object to the base constructor.
        /// </summary>
        private static readonly Object locker = new Object();
        /// <summary>
        /// Holds forceHDTVModeInfoStruct, the buffer Parse reads into and DoApply edits and sends
        /// back.
        /// </summary>
        private ShareWithCousins ShareWithCousins;
        private readonly NotifyCCAA DeviceCRTNotifyAdapterValueUpdated;
        private Boolean FirstAdapterUpdatedRefresh;

        /// <summary>
        /// The live state. DoGet and DoPreNotify give out copies of it, and Parse, DoPut, DoApply,
        /// DoCancel and DoFactory change it through its holders and Requested setters.
        /// </summary>
        private readonly SDeviceCRT2 s;
        /// <summary>
        /// Each group of Current, Default and Usability holders feeds one control of s. Parse sets
        /// Current and Default from the driver, and DoApply moves Requested into Current.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAspect;
        private readonly Secured<MonitorInfo, Value_MonitorInfo> MonitorInfo_Current;
        private readonly Secured<MonitorInfo, Value_MonitorInfo> MonitorInfo_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityMonitorInfo;
        private readonly Secured<MonitorAttr, Value_MonitorAttr> MonitorAttr_Current;
        private readonly Secured<MonitorAttr, Value_MonitorAttr> MonitorAttr_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityMonitorAttr;
        private readonly Secured<ScreenPosition, Value_ScreenPosition> ScreenPosition_Current;
        private readonly Secured<ScreenPosition, Value_ScreenPosition> ScreenPosition_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityScreenPosition;
        private readonly Secured<ScreenSize, Value_ScreenSize> ScreenSize_Current;
        private readonly Secured<ScreenSize, Value_ScreenSize> ScreenSize_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityScreenSize;
        private readonly Secured<Sync, Value_Sync> Sync_Current;
        private readonly Secured<Sync, Value_Sync> Sync_Default;
        private readonly Secured<Usability, Value_Usability> UsabilitySync;
        private readonly Secured<TroubleShoot, Value_TroubleShoot> TroubleShoot_Current;
        private readonly Secured<TroubleShoot, Value_TroubleShoot> TroubleShoot_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityTroubleShoot;

        // colour correction variables
        // Current
        private readonly Secured<int, Value_int> Hue_Current;
        /// <summary>
        /// These colour holders are only passed to ColorCorrectionController. This class reaches
        /// colour values through the controller's Parse, Put, Apply, Reset and Factory.
        /// </summary>
        private readonly Secured<int, Value_int> Hue_Default;
        private readonly Secured<int, Value_int> Hue_MaxValue;
        private readonly Secured<int, Value_int> Hue_MinValue;
        private readonly Secured<int, Value_int> Hue_Step;
        private readonly Secured<bool, Value_bool> Hue_Adjustable;

        private readonly Secured<int, Value_int> Saturation_Current;
        private readonly Secured<int, Value_int> Saturation_Default;
        private readonly Secured<int, Value_int> Saturation_MaxValue;
        private readonly Secured<int, Value_int> Saturation_MinValue;
        private readonly Secured<int, Value_int> Saturation_Step;
        private readonly Secured<bool, Value_bool> Saturation_Adjustable;

        private readonly Secured<int, Value_int> Temperature_Current;
        private readonly Secured<int, Value_int> Temperature_Default;
        private readonly Secured<int, Value_int> Temperature_MaxValue;
        private readonly Secured<int, Value_int> Temperature_MinValue;
        private readonly Secured<int, Value_int> Temperature_Step;
        private readonly Secured<bool, Value_bool> Temperature_Adjustable;

        private readonly Secured<Usability, Value_Usability> UsabilityColorCorrection;
        /// <summary>
        /// Created last in the constructor. Every colour step of Parse, DoPut, DoApply, DoCancel
        /// and DoFactory goes through it.
        /// </summary>
        private DeviceProperty2ColourCorrectionController ColorCorrectionController;


        // ctor
        private RT_DeviceCRT2(HAdapter adapter_, IGraphicsAdapter iGraphicsAdapter_, IGraphicsCaste iGraphicsCaste_, IDEMDriverSettings_0601 iDEMDriverSettings_, IDEMDeviceCRTSettings_0601 iDEMDeviceCRTSettings_, IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings_, IDEMOSInfo_0602 iDEM_os_, Boolean nd_, SDeviceInfo info_, out Boolean cousinAspect_)
            : base(SDeviceCRT2.AspectName + "." + info_.DisplayIndex.ToString(), adapter_, locker, SGraphicsCaste.CasteName, iGraphicsCaste_, iGraphicsAdapter_, true, true)
        {
            // The base call names the aspect with the display index appended. Two CRT displays on
            // one adapter therefore get different names, while the same display index on another
            // adapter gives the name a cousin shares.
            this.iDEMDriverSettings = iDEMDriverSettings_;
            this.iDEMDeviceCRTSettings = iDEMDeviceCRTSettings_;
            this.iDEM_os = iDEM_os_;
            this.iDEMDeviceCommon2Settings = iDEMDeviceCommon2Settings_;
            this.NullDriver = nd_;
            this.FirstAdapterUpdatedRefresh = true;
            // The delegate is stored in a field so that DoDestroy can unsubscribe the same
            // instance.
            this.DeviceCRTNotifyAdapterValueUpdated = new NotifyCCAA(this.NotifyeeValueUpdated);
            // The handler is attached before s is built. The first adapter update it receives only
            // clears FirstAdapterUpdatedRefresh.
            this.IGraphicsAdapter.ValueUpdated += this.DeviceCRTNotifyAdapterValueUpdated;

            // Finding a cousin and building s happen under LockCCAA, the same lock
            // NotifyeeValueUpdated takes around refresh and cancel.
            lock (this.LockCCAA)
            {
                // A cousin is an existing aspect of the same name on another adapter; when one
                // exists, the new state is built from the cousin's state and its ShareWithCousins
                // is reused, so both see the same HDTV force-mode array.
                RT_DeviceCRT2 rt = base.GetCousinAspect() as RT_DeviceCRT2;

                if (rt != null)
                {
                    // Tells Check which start-up path this instance needs.
                    cousinAspect_ = true;
                    // The cousin's state, the last argument, is the source of the new state. The
                    // other branch passes the null-driver flag and device info in its place.
                    s = new SDeviceCRT2(this,
                        out this.UsabilityAspect,
                        out this.MonitorInfo_Current,
                        out this.MonitorInfo_Default,
                        out this.UsabilityMonitorInfo,
                        out this.MonitorAttr_Current,
                        out this.MonitorAttr_Default,
                        out this.UsabilityMonitorAttr,
                        out this.ScreenPosition_Current,
                        out this.ScreenPosition_Default,
                        out this.UsabilityScreenPosition,
                        out this.ScreenSize_Current,
                        out this.ScreenSize_Default,
                        out this.UsabilityScreenSize,
                        out this.Sync_Current,
                        out this.Sync_Default,
                        out this.UsabilitySync,
                        out this.TroubleShoot_Current,
                        out this.TroubleShoot_Default,
                        out this.UsabilityTroubleShoot,
                        out this.Hue_Current,
                        out this.Hue_Default,
                        out this.Hue_MaxValue,
                        out this.Hue_MinValue,
                        out this.Hue_Step,
                        out this.Hue_Adjustable,
                        out this.Saturation_Current,
                        out this.Saturation_Default,
                        out this.Saturation_MaxValue,
                        out this.Saturation_MinValue,
                        out this.Saturation_Step,
                        out this.Saturation_Adjustable,
                        out this.Temperature_Current,
                        out this.Temperature_Default,
                        out this.Temperature_MaxValue,
                        out this.Temperature_MinValue,
                        out this.Temperature_Step,
                        out this.Temperature_Adjustable,
                        out this.UsabilityColorCorrection,
                        out this.HasChanges,
                        out this.HasUpdated, rt.s);
                    // The HDTV force-mode buffer is shared by reference, so a Parse or DoApply on
                    // either cousin changes what the other one sends to the driver.
                    this.ShareWithCousins = rt.ShareWithCousins;
                }
                else
                {
                    cousinAspect_ = false;
                    // The first aspect of this name takes its state from the null-driver flag and
                    // the DETACHED device info that Check built.
                    s = new SDeviceCRT2(this,
                        out this.UsabilityAspect,
                        out this.MonitorInfo_Current, out this.MonitorInfo_Default, out this.UsabilityMonitorInfo,
                        out this.MonitorAttr_Current, out this.MonitorAttr_Default, out this.UsabilityMonitorAttr,
                        out this.ScreenPosition_Current, out this.ScreenPosition_Default, out this.UsabilityScreenPosition,
                        out this.ScreenSize_Current, out this.ScreenSize_Default, out this.UsabilityScreenSize,
                        out this.Sync_Current, out this.Sync_Default, out this.UsabilitySync,
                        out this.TroubleShoot_Current, out this.TroubleShoot_Default, out this.UsabilityTroubleShoot,
                        out this.Hue_Current,
                        out this.Hue_Default,
                        out this.Hue_MaxValue,
                        out this.Hue_MinValue,
                        out this.Hue_Step,
                        out this.Hue_Adjustable,
                        out this.Saturation_Current,
                        out this.Saturation_Default,
                        out this.Saturation_MaxValue,
                        out this.Saturation_MinValue,
                        out this.Saturation_Step,
                        out this.Saturation_Adjustable,
                        out this.Temperature_Current,
                        out this.Temperature_Default,
                        out this.Temperature_MaxValue,
                        out this.Temperature_MinValue,
                        out this.Temperature_Step,
                        out this.Temperature_Adjustable,
                        out this.UsabilityColorCorrection,
                        out this.HasChanges,
                        out this.HasUpdated, nd_, info_);
                    // Only the first aspect creates the force-mode holder; every cousin built
                    // later takes this same object.
                    this.ShareWithCousins = new ShareWithCousins();
                }
            }

            // The aspect is usable where the driver offers it, as RT_DeviceCRT's is.
            Usability usability = new Usability(true);
            // Only Supported is set from the adapter; every other field is what Usability(true)
            // gives.
            usability.Supported = this.IGraphicsAdapter.Supported(SDeviceCRT2.AspectName);
            this.UsabilityAspect.SetValue(usability);

            // The controller receives the colour-correction holders that the SDeviceCRT2
            // constructor filled, so it must be created after both branches above.
            ColorCorrectionController = new DeviceProperty2ColourCorrectionController(this.iDEMDeviceCommon2Settings, this.Hue_Current, this.Hue_Default, this.Hue_MaxValue,
                                                 this.Hue_MinValue, this.Hue_Step, this.Hue_Adjustable, this.Saturation_Current, this.Saturation_Default,
                                                 this.Saturation_MaxValue, this.Saturation_MinValue, this.Saturation_Step, this.Saturation_Adjustable, this.Temperature_Current,
                                                 this.Temperature_Default, this.Temperature_MaxValue, this.Temperature_MinValue, this.Temperature_Step,
                                                 this.Temperature_Adjustable, this.UsabilityColorCorrection);
        }

        /// <summary>
        /// Creates one aspect for each CRT display on the adapter. It returns early with nothing
        /// created when the adapter, its caste or any needed driver interface is missing. When the
        /// null driver is active the driver interfaces are not fetched and stay null.
        /// </summary>
        public static CheckType Check(HAdapter adapter_, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            // Stays Unknown unless at least one CRT aspect is added. A missing adapter, caste or
            // interface returns Unknown before anything is created.
            CheckType result = CheckType.CheckType_Unknown;
            IGraphicsAdapter iGraphicsAdapter = null;
            IGraphicsCaste iGraphicsCaste = null;
            IDEMOSInfo_0602 iDEMOSInfo = null;
            IDEMDriverSettings_0601 iDEMDriverSettings = null;
            IDEMDeviceCRTSettings_0601 iDEMDeviceCRTSettings = null;
            IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings = null;

            try
            {
                if (adapter_ == null)
                    return CheckType.CheckType_Unknown;

                iGraphicsAdapter = adapter_ as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                    return CheckType.CheckType_Unknown;

                if (adapter_.Caste == null)
                    return CheckType.CheckType_Unknown;

                iGraphicsCaste = adapter_.Caste as IGraphicsCaste;
                if (iGraphicsCaste == null)
                    return CheckType.CheckType_Unknown;

                // Whether the null driver is active for this aspect name decides whether the
                // driver interfaces are fetched at all.
                Boolean nd = CheckForNullDriver(adapter_, SDeviceCRT2.AspectName);

                if (!nd)
                {
                    iDEMOSInfo = OS.GetIDEMI(typeof(IDEMOSInfo_0602).ToString()) as IDEMOSInfo_0602;
                    iDEMDriverSettings = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;

                    if (iDEMDriverSettings == null)
                        return CheckType.CheckType_Unknown;

                    iDEMDeviceCRTSettings = G.GetIDEMI(typeof(IDEMDeviceCRTSettings_0601).ToString()) as IDEMDeviceCRTSettings_0601;

                    if (iDEMDeviceCRTSettings == null)
                        return CheckType.CheckType_Unknown;

                    iDEMDeviceCommon2Settings = G.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0601).ToString()) as IDEMDeviceCommon2Settings_0601;

                    if (iDEMDeviceCommon2Settings == null)
                        return CheckType.CheckType_Unknown;
                }

                // The null driver skips the availability check, so its aspects are created even
                // without driver support.
                if (iGraphicsAdapter.Available(SDeviceCRT2.AspectName, Services.shellType) || nd)
                {
                    // The aspect must be both available, or under the null driver, and found on
                    // the adapter before any display is examined.
                    if (iGraphicsAdapter.Find(SDeviceCRT2.AspectName))
                    {
                        if (adapter_.AspectList != null)
                        {
                            SGraphicsAdapter sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
                            if (sGraphicsAdapter != null)
                            {
                                // Every available display is examined, but only CRT ones become
                                // aspects, one aspect per CRT display.
                                ReadOnlyCollection<DisplayInfo> disps = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                                for (Int32 i = 0; i < disps.Count; i++)
                                {
                                    DisplayInfo disp = disps[i];

                                    if (disp.DisplayType == DisplayType.CRT) //ony create CRT aspects
                                    {
                                        // New aspects start as DETACHED with no controller or
                                        // adapter (-1); UpdateDeviceState fills in the real values
                                        // on the first Parse.
                                        var deviceInfo = new SDeviceInfo()
                                        {
                                            DisplayIndex = disp.DisplayIndex,
                                            ControllerIndex = -1,
                                            DisplayState = DeviceProperty2State.Disconnected,
                                            ActualAdapterIndex = -1
                                        };
                                        Boolean cousinAspect;
                                        // The constructor does not add the aspect to the adapter.
                                        // It joins AspectList below only after the feature count
                                        // check passes.
                                        RT_DeviceCRT2 aspect = new RT_DeviceCRT2(adapter_, iGraphicsAdapter, iGraphicsCaste, iDEMDriverSettings, iDEMDeviceCRTSettings, iDEMDeviceCommon2Settings, iDEMOSInfo, nd, deviceInfo, out cousinAspect);
                                        #region sanity check
                                        // The local nFeatures hides the class constant of the same
                                        // value. A mismatch stops the whole loop, so CRT displays
                                        // after this one get no aspect.
                                        Int32 nFeatures = aspect.s.Features.Length;
                                        const Int32 modelFeatures = 7;
                                        if (modelFeatures != nFeatures)
                                        {
                                            Services.LogError("Expecting " + modelFeatures + " features, but got " + nFeatures + " instead");
                                            return CheckType.CheckType_Unknown;
                                        }
                                        #endregion
                                        // The aspect is added before its first refresh, so it is
                                        // already in the adapter's list when it first notifies.
                                        adapter_.AspectList.Add(aspect);
                                        result = CheckType.CheckType_Success;

                                        // A fresh aspect reads the driver, resets Requested to
                                        // Current and marks itself changed and updated before
                                        // notifying. A cousin already holds that state, so it only
                                        // publishes a snapshot.
                                        if (!cousinAspect)
                                        {
                                            aspect.DoRefresh();
                                            aspect.DoCancel();
                                            aspect.HasChanges.Dirty = true;
                                            aspect.HasUpdated.Dirty = true;
                                            aspect.ChangeAndNotify();
                                        }
                                        else
                                        {
                                            // PreNotify publishes a copy of s through DoPreNotify.
                                            aspect.PreNotify();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed. Aspects added before the throw stay in
                // AspectList, and result keeps whatever value it had reached.
                Services.Exception(e);
            }
            return result;
        }

        public static void Cleanup()
        {
        }

        #region BaseRuntime
        /// <summary>
        /// When the driver read fails, Parse is skipped and the earlier values stay.
        /// </summary>
        protected override void DoRefresh()
        {
            if (!this.NullDriver)
            {
                #region pre-make aspectsetting
                // aL is never assigned in this class, so Get receives whatever aL holds, which may
                // be null.
                Int32 status = this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, this.aL);
                // A failed read ends the refresh before Parse, so UpdateDeviceState does not run
                // either and the device state stays as it was.
                if (status != SUCCESS)
                {
                    #region logerror
                    Services.LogError("iDEMDriverSettings.Get failed with status " + status);
                    #endregion
                    return;
                }
                #endregion
                this.Parse();
            }
            else
            {
                // Under the null driver, Parse runs without the bulk read, and its own driver
                // calls are skipped too.
                this.Parse();
            }
        }

        /// <summary>
        /// Copies each Requested value from the client only when it differs. Position, size and
        /// sync changes are sent straight to the driver only while previewing; without preview they
        /// wait for DoApply.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect_)
        {
            // crtWindowsChanged collects only position, size and sync changes, the previewed ones.
            // Display text, attributes and troubleshoot are stored here and reach the driver only
            // in DoApply.
            Boolean crtWindowsChanged = false;
            Boolean colourControlChanged = false;

            // A client state of any other type is ignored, and nothing is stored.
            SDeviceCRT2 clientS = clientSAspect_ as SDeviceCRT2;
            if (clientS != null)
            {
                #region apply display text
                if (this.s.MonitorInfoText.Control.Requested != clientS.MonitorInfoText.Control.Requested)
                {
                    this.s.MonitorInfoText.Control.Requested = clientS.MonitorInfoText.Control.Requested;
                }
                #endregion
                #region apply monitor attributes
                if (this.s.MonitorAttrControls.Control.Requested != clientS.MonitorAttrControls.Control.Requested)
                {
                    this.s.MonitorAttrControls.Control.Requested = clientS.MonitorAttrControls.Control.Requested;
                }
                #endregion
                #region apply screen position
                if (this.s.ScreenPositionControls.Control.Requested != clientS.ScreenPositionControls.Control.Requested)
                {
                    crtWindowsChanged = true;
                    this.s.ScreenPositionControls.Control.Requested = clientS.ScreenPositionControls.Control.Requested;
                }
                #endregion
                #region apply screen size
                if (this.s.ScreenSizeControls.Control.Requested != clientS.ScreenSizeControls.Control.Requested)
                {
                    crtWindowsChanged = true;
                    this.s.ScreenSizeControls.Control.Requested = clientS.ScreenSizeControls.Control.Requested;
                }
                #endregion
                #region apply screen sync
                if (this.s.SyncControls.Control.Requested != clientS.SyncControls.Control.Requested)
                {
                    crtWindowsChanged = true;
                    this.s.SyncControls.Control.Requested = clientS.SyncControls.Control.Requested;
                }
                #endregion
                #region apply trouble shooting
                if (this.s.TroubleShootControls.Control.Requested != clientS.TroubleShootControls.Control.Requested)
                {
                    this.s.TroubleShootControls.Control.Requested = clientS.TroubleShootControls.Control.Requested;
                }
                #endregion
                #region apply colour corrections
                // The controller decides for itself whether colour correction changed and copies
                // the values.
                colourControlChanged = ColorCorrectionController.Put(this.s, clientS);
                #endregion
                #region submit changes
                // Colour changes count as well. SubmitRequestedValue then sends position, size,
                // sync and colour together, even when only one group changed.
                if (this.Previewing)
                {
                    if (crtWindowsChanged || colourControlChanged)
                        SubmitRequestedValue();
                }
                #endregion
            }
        }

        protected override SCCAA DoGet()
        {
            // Callers get a copy, so edits to it do not touch the live state until Put.
            return new SDeviceCRT2(this.s);
        }

        protected override void DoPreNotify()
        {
            // The change is noted before the copy, so the snapshot given to SAspect already
            // carries it.
            this.s.NoteChange();
            this.SAspect = new SDeviceCRT2(this.s);
        }

        public Boolean RevertNeeded()
        {
            // Always false; nothing in this class sets it.
            Boolean retVal = false;
            return retVal;
        }

        public Boolean RevertSave()
        {
            Boolean retVal = false;
            return retVal;
        }

        /// <summary>
        /// Sends the Requested (previewed) position, size, sync and colour values to the driver.
        /// The success value of SetDisplayAdjustments is ignored.
        /// </summary>
        protected override void SubmitRequestedValue()
        {
            // Sending colour correction change immediately to driver
            ColorCorrectionController.ApplyTempSettings(s);
            // The arguments are the Requested halves in this order: position x and y, size width
            // and height, composite sync, then horizontal and vertical sync as the 1/0 ints of
            // Sync.
            SetDisplayAdjustments(s.ScreenPositionControls.Control.Requested.HorizontalCurrent,
                                  s.ScreenPositionControls.Control.Requested.VerticalCurrent,
                                  s.ScreenSizeControls.Control.Requested.HorizontalCurrent,
                                  s.ScreenSizeControls.Control.Requested.VerticalCurrent,
                                  s.SyncControls.Control.Requested.CompositeSync,
                                  s.SyncControls.Control.Requested.HorizontalCurrent,
                                  s.SyncControls.Control.Requested.VerticalCurrent);

        }

        /// <summary>
        /// Sends the committed Current values, which undoes a preview.
        /// </summary>
        protected override void SubmitCurrentValue()
        {
            // Sending colour correction change immediately to driver
            ColorCorrectionController.Apply(s);
            // Same order as SubmitRequestedValue, but taken from Current; colour goes through
            // Apply rather than ApplyTempSettings.
            SetDisplayAdjustments(s.ScreenPositionControls.Control.Current.HorizontalCurrent,
                                  s.ScreenPositionControls.Control.Current.VerticalCurrent,
                                  s.ScreenSizeControls.Control.Current.HorizontalCurrent,
                                  s.ScreenSizeControls.Control.Current.VerticalCurrent,
                                  s.SyncControls.Control.Current.CompositeSync,
                                  s.SyncControls.Control.Current.HorizontalCurrent,
                                  s.SyncControls.Control.Current.VerticalCurrent);


        }

        protected override void DoDestroy()
        {
            // Removes the delegate stored in the constructor; a newly created delegate would not
            // match the one subscribed.
            this.IGraphicsAdapter.ValueUpdated -= DeviceCRTNotifyAdapterValueUpdated;
            this.FirstAdapterUpdatedRefresh = true;
            this.aL = null;
            this.iDEMDriverSettings = null;
            this.iDEMDeviceCRTSettings = null;
            this.iDEMDeviceCommon2Settings = null;
        }
        #endregion
        #region local methods

        /// <summary>
        /// Rebuilds the device info from the adapter's display list. A display that is not listed
        /// is DETACHED with -1 indices. A display is ATTACHED only when it is active and bound to
        /// an adapter. HasUpdated is set only when something differs.
        /// </summary>
        private void UpdateDeviceState()
        {
            SGraphicsAdapter sGraphicsAdapter = this.IGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;
            // A new info starts as not found: DETACHED with both indices -1, keeping only this
            // display's index.
            var deviceInfo = new SDeviceInfo();
            deviceInfo.DisplayIndex = this.s.DeviceInfo.DisplayIndex;
            deviceInfo.DisplayState = DeviceProperty2State.Disconnected;
            deviceInfo.ControllerIndex = -1;
            deviceInfo.ActualAdapterIndex = -1;

            var adapDisplays = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
            for (Int32 i = 0; i < adapDisplays.Count; i++)
            {
                var adapDisplay = adapDisplays[i];
                // Displays are matched by DisplayIndex only, and the first match ends the search.
                if (adapDisplay.DisplayIndex == deviceInfo.DisplayIndex)
                {
                    // An active display with AdapterIndex -1 still counts as DETACHED, but its
                    // indices are copied below.
                    if (adapDisplay.DisplayStatus && adapDisplay.AdapterIndex != -1)
                    {
                        deviceInfo.DisplayState = DeviceProperty2State.Connected;
                    }
                    // The adapter and controller indices are copied even for a DETACHED display,
                    // so ControllerIndex can be set while ActualAdapterIndex is -1.
                    deviceInfo.ActualAdapterIndex = adapDisplay.AdapterIndex;
                    deviceInfo.ControllerIndex = adapDisplay.ControllerIndex;
                    break;
                }
            }

            // The whole info is compared, so a display that moves from one controller to another
            // while staying connected still sets HasUpdated.
            if (!this.s.DeviceInfo.Equals(deviceInfo))
            {
                this.s.DeviceInfo.CloneInfo(deviceInfo);
                this.HasUpdated.Dirty = true;
            }
        }

        /// <summary>
        /// Returns true only when a real driver accepts the data, and false under the null driver.
        /// Sync takes the ints 1 and 0 and is stored as bool: 1 gives true, any other value gives
        /// false.
        /// </summary>
        private Boolean SetDisplayAdjustments(Int32 x_, Int32 y_, Int32 w_, Int32 h_, Boolean composite_, Int32 horzontalSync_, Int32 verticalSync_)
        {
            Boolean retVal = false;
            // Only the CurrentValue fields are filled. Range, default and adjustable fields go to
            // the driver as the new struct leaves them.
            var data = new CRTInfoStruct();

            data.ScreenPosHorizontal.CurrentValue = x_;
            data.ScreenPosVertical.CurrentValue = y_;
            data.ScreenSizeHorizontal.CurrentValue = w_;
            data.ScreenSizeVertical.CurrentValue = h_;
            data.CompositeSync.CurrentValue = composite_;
            // For example 1 gives true, while 0 or 2 give false.
            data.HorizontalSync.CurrentValue = horzontalSync_ == 1 ? true : false;
            data.VerticalSync.CurrentValue = verticalSync_ == 1 ? true : false;

            if (!this.NullDriver)
            {
                // The call is keyed by this aspect's own adapter index, not by ActualAdapterIndex.
                if (this.iDEMDeviceCRTSettings.SetCRTDisplayDataAndInfo(this.Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, data) != SUCCESS)
                {
                    retVal = false;
                }
                else
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads every CRT setting from the driver. Each call is made only with a real driver and
        /// an attached display; otherwise zeroed structs give the defaults. A failure is logged and
        /// parsing goes on.
        /// </summary>
        private void Parse() // this queries the driver
        {
            // The device state is updated first because attached below, and every driver read it
            // gates, depends on it.
            this.UpdateDeviceState();

            // status is reused by every driver call that follows. When a call is skipped, the old
            // status is checked again, so one failure can be logged again under a later call's
            // message.
            var status = SUCCESS;
            // Computed once from the freshly updated device info, and used to gate every driver
            // read in this Parse.
            Boolean attached = s.DeviceInfo.DisplayState == DeviceProperty2State.Connected;
            try
            {
                if (!this.NullDriver)
                {
                    if (attached)
                    {
                        // The driver writes its array straight into the shared holder, so the
                        // cousin's buffer is replaced as well.
                        status = this.iDEMDeviceCommon2Settings.GetDeviceHDTVForceModeInfo(this.Adapter.SAdapter.Index, s.DeviceInfo.DisplayIndex, out this.ShareWithCousins.forceHDTVModeInfoStruct);
                    }
                }

                if (status != SUCCESS)
                {
                    #region logerror
                    Services.LogError("iDEMDeviceCommon2Settings.GetDeviceHDTVForceModeInfo failed with status " + status);
                    #endregion
                }

                // Each mode the driver does not report stays unsupported and off.
                Boolean isSupports720p60 = false;
                Boolean isSupports720p50 = false;
                Boolean isSupports1080i30 = false;
                Boolean isSupports1080i25 = false;
                Boolean isSupports1080p60 = false;
                Boolean enable720p60 = false;
                Boolean enable720p50 = false;
                Boolean enable1080i30 = false;
                Boolean enable1080i25 = false;
                Boolean enable1080p60 = false;

                for (Int32 i = 0; i < ShareWithCousins.forceHDTVModeInfoStruct.Length; i++)
                {
                    if (ShareWithCousins.forceHDTVModeInfoStruct[i].ForceModeName != null && ShareWithCousins.forceHDTVModeInfoStruct[i].RefreshRateName != null)
                    {
                        // The first five characters of ForceModeName are dropped before the rest
                        // is joined to the refresh name; for example a remainder "720p" and "60"
                        // give "720p60". A name shorter than five characters throws, which is
                        // caught below.
                        String trouble = ShareWithCousins.forceHDTVModeInfoStruct[i].ForceModeName.Substring(5) + ShareWithCousins.forceHDTVModeInfoStruct[i].RefreshRateName;
                        // Names matching none of the five cases are skipped. A name that appears
                        // twice overwrites the flags of its earlier entry.
                        switch (trouble)
                        {
                            case "720p60":
                                isSupports720p60 = ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                enable720p60 = ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                break;
                            case "720p50":
                                isSupports720p50 = ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                enable720p50 = ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                break;
                            case "1080i30":
                                isSupports1080i30 = ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                enable1080i30 = ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                break;
                            case "1080i25":
                                isSupports1080i25 = ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                enable1080i25 = ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                break;
                            case "1080p60":
                                isSupports1080p60 = ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                enable1080p60 = ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                break;
                        }
                    }
                }

                // Default troubleshoot keeps the driver's support flags but turns every force mode
                // off, so Factory clears all forced HDTV modes.
                this.TroubleShoot_Default.SetValue(new TroubleShoot(
                    isSupports720p60,
                    isSupports1080i30,
                    isSupports720p50,
                    isSupports1080i25,
                    isSupports1080p60,
                    false,
                    false,
                    false,
                    false,
                    false));
                // The arguments go in the order 720p60, 1080i30, 720p50, 1080i25, 1080p60, support
                // flags first and driver enable flags second, the same order as Modes on the
                // troubleshoot page.
                this.TroubleShoot_Current.SetValue(new TroubleShoot(
                    isSupports720p60,
                    isSupports1080i30,
                    isSupports720p50,
                    isSupports1080i25,
                    isSupports1080p60,
                    enable720p60,
                    enable1080i30,
                    enable720p50,
                    enable1080i25,
                    enable1080p60));
                // Troubleshoot is always marked available; whether it is supported depends only on
                // the OS check.
                Usability uTroubleShoot = new Usability();
                uTroubleShoot.Available = true;
                // HDTV force modes are reported as unsupported on LH-class or later OS versions.
                uTroubleShoot.Supported = !this.iDEM_os.IsOSTypeLHOrAbove();
                this.UsabilityTroubleShoot.SetValue(uTroubleShoot);
            }
            catch (Exception e)
            {
                // An exception ends only the troubleshoot block. Holders it had not yet reached
                // keep their earlier values, and Parse goes on with the CRT settings.
                Services.Exception(e, "exception happened in troubleshoot parse");
            }

			// When the read is skipped, this new struct supplies every range and value below.
			CRTInfoStruct crtInfo = new CRTInfoStruct();

            if (!this.NullDriver)
            {
                if (attached)
                {
                    // Filled through ref. The values below are used whether or not the status is
                    // SUCCESS.
                    status = this.iDEMDeviceCRTSettings.GetCRTDisplayDataAndInfo(this.Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, ref crtInfo);
                    if (status != SUCCESS)
                    {
                        #region logerror
                        Services.LogError("iDEMDriverSettings.GetCRTDisplayInfo failed with status " + status);
                        #endregion
                    }
                }
            }

            // Default takes each DefaultValue, and Current below takes each CurrentValue, with the
            // same adjustable flags and ranges.
            this.ScreenPosition_Default.SetValue(new ScreenPosition(
                                                            crtInfo.ScreenPosHorizontal.Adjustable,
                                                            crtInfo.ScreenPosVertical.Adjustable,
                                                            crtInfo.ScreenPosHorizontal.MaxValue,
                                                            crtInfo.ScreenPosHorizontal.MinValue,
                                                            crtInfo.ScreenPosHorizontal.DefaultValue,
                                                            crtInfo.ScreenPosVertical.MaxValue,
                                                            crtInfo.ScreenPosVertical.MinValue,
                                                            crtInfo.ScreenPosVertical.DefaultValue));

            this.ScreenSize_Default.SetValue(new ScreenSize(
                                                            crtInfo.ScreenSizeHorizontal.Adjustable,
                                                            crtInfo.ScreenSizeVertical.Adjustable,
                                                            crtInfo.ScreenSizeHorizontal.MaxValue,
                                                            crtInfo.ScreenSizeHorizontal.MinValue,
                                                            crtInfo.ScreenSizeHorizontal.DefaultValue,
                                                            crtInfo.ScreenSizeVertical.MaxValue,
                                                            crtInfo.ScreenSizeVertical.MinValue,
                                                            crtInfo.ScreenSizeVertical.DefaultValue));

            // Sync ints use 1 for on and 0 for off; the literal 1 and 0 are the max and min of
            // each range.
            this.Sync_Default.SetValue(new Sync(
                                                            crtInfo.CompositeSync.Adjustable,
                                                            crtInfo.VerticalSync.Adjustable,
                                                            crtInfo.HorizontalSync.Adjustable,
                                                            crtInfo.CompositeSync.DefaultValue, 1, 0, crtInfo.HorizontalSync.DefaultValue ? 1 : 0, 1, 0, crtInfo.VerticalSync.DefaultValue ? 1 : 0
                                                            ));


            this.ScreenPosition_Current.SetValue(new ScreenPosition(
                                                            crtInfo.ScreenPosHorizontal.Adjustable,
                                                            crtInfo.ScreenPosVertical.Adjustable,
                                                            crtInfo.ScreenPosHorizontal.MaxValue,
                                                            crtInfo.ScreenPosHorizontal.MinValue,
                                                            crtInfo.ScreenPosHorizontal.CurrentValue,
                                                            crtInfo.ScreenPosVertical.MaxValue,
                                                            crtInfo.ScreenPosVertical.MinValue,
                                                            crtInfo.ScreenPosVertical.CurrentValue));

            this.ScreenSize_Current.SetValue(new ScreenSize(
                                                            crtInfo.ScreenSizeHorizontal.Adjustable,
                                                            crtInfo.ScreenSizeVertical.Adjustable,
                                                            crtInfo.ScreenSizeHorizontal.MaxValue,
                                                            crtInfo.ScreenSizeHorizontal.MinValue,
                                                            crtInfo.ScreenSizeHorizontal.CurrentValue,
                                                            crtInfo.ScreenSizeVertical.MaxValue,
                                                            crtInfo.ScreenSizeVertical.MinValue,
                                                            crtInfo.ScreenSizeVertical.CurrentValue));

            // For example, a driver HorizontalSync of true and VerticalSync of false are stored as
            // 1 and 0.
            this.Sync_Current.SetValue(new Sync(
                                                            crtInfo.CompositeSync.Adjustable,
                                                            crtInfo.VerticalSync.Adjustable,
                                                            crtInfo.HorizontalSync.Adjustable,
                                                            crtInfo.CompositeSync.CurrentValue, 1, 0, crtInfo.HorizontalSync.CurrentValue ? 1 : 0, 1, 0, crtInfo.VerticalSync.CurrentValue ? 1 : 0
                                                            ));
            // Position, size and sync are marked available and supported whatever the driver
            // returned.
            Usability uPosition = new Usability();
            uPosition.Available = true;
            uPosition.Supported = true;
            this.UsabilityScreenPosition.SetValue(uPosition);

            Usability uSize = new Usability();
            uSize.Available = true;
            uSize.Supported = true;
            this.UsabilityScreenSize.SetValue(uSize);

            Usability uSync = new Usability();
            uSync.Available = true;
            uSync.Supported = true;
            this.UsabilitySync.SetValue(uSync);

            var crtDDCInfo = new CRTDDCStruct();

            if (!this.NullDriver)
            {
                if (attached)
                {
                    // Skipped when detached or under the null driver, which leaves the new
                    // struct's values.
                    status = this.iDEMDeviceCRTSettings.GetCRTDDCInfo(this.Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, ref crtDDCInfo);
                }
            }

            if (status != SUCCESS)
            {
                #region logerror
                Services.LogError("iDEMDriverSettings.GetCRTDisplayConfig failed with status " + status);
                #endregion
            }


                // For example, a MaxResolutionX of 1280 and a MaxResolutionY of 1024 give the text
                // "1280x1024"; the refresh rate is shown as its number.
                this.MonitorInfo_Default.SetValue(new MonitorInfo(
                    crtDDCInfo.Supported,
                    crtDDCInfo.DisplayName,
                    crtDDCInfo.MaxResolutionX.ToString() + "x" + crtDDCInfo.MaxResolutionY,
                    crtDDCInfo.MaxRefreshRate.ToString()));

                // Current is set from the Default just written, so the monitor text always follows
                // the DDC data.
                this.MonitorInfo_Current.SetValue(this.s.MonitorInfoText.Control.Default);

                Usability uMonitorInfo = new Usability();
                uMonitorInfo.Available = true;
                uMonitorInfo.Supported = true;
                this.UsabilityMonitorInfo.SetValue(uMonitorInfo);

                // Stays null when the call is skipped, which also skips the attribute rebuild
                // below.
                CRTControllerResolutionInfoStruct[] list = null;

                // The single -1 entry is passed as the controller status argument.
                Int32[] controllerStatus = new Int32[] {-1};

                if (!this.NullDriver)
                {
                    if (attached)
                    {
                        // This call is keyed by ControllerIndex, unlike the display-keyed calls
                        // around it.
                        status = this.iDEMDeviceCRTSettings.GetCRTControllerSupportedResolution(this.Adapter.SAdapter.Index, this.s.DeviceInfo.ControllerIndex, controllerStatus, out list);
                    }
                }

                if (status != SUCCESS)
                {
                    Services.LogError("iDEMDriverSettings.GetCRTControllerSupportedResolution failed with status " + status);
                }

                // Its maximum resolution, its rate and its override flag decide the stored indices
                // and EDID below.
                CRTDisplayLimitsInfoStruct displaylimits = new CRTDisplayLimitsInfoStruct();

                if (!this.NullDriver)
                {
                    if (attached)
                    {
                        status = this.iDEMDeviceCRTSettings.GetCRTDisplayLimitsInfo(this.Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, out displaylimits);
                    }
                }

                if (status != SUCCESS)
                {
                    Services.LogError("iDEMDriverSettings.GetCRTDisplayLimitsInfo failed with status " + status);
                }

                // The attribute lists are rebuilt only when the driver returns more than one mode;
                // otherwise MonitorAttr keeps its earlier values.
                if (list != null && list.Length > 1)
                {
                    // rw and rh run in parallel: the entries at one index form one resolution.
                    List<Int32> rr = new List<Int32>();
                    List<Int32> rw = new List<Int32>();
                    List<Int32> rh = new List<Int32>();
                    // Rate and resolution are filtered separately. For example, a 640x480 mode at
                    // 75 Hz adds nothing to the resolutions but still adds 75 to the rates.
                    foreach (var mode in list)
                    {
                        Boolean isRRuniq = true;
                        Boolean isRSuniq = true;
                        // Linear scans keep each value once; the first occurrence in driver order
                        // decides its place before the reverse.
                        foreach (var re in rr)
                        {
                            if (re == mode.RefreshRate)
                            {
                                isRRuniq = false;
                                break;
                            }
                        }
                        for(Int32 i = 0; i < rw.Count; i++)
                        {
                            if (rw[i] == mode.ResolutionX && rh[i] == mode.ResolutionY)
                            {
                                isRSuniq = false;
                                break;
                            }
                        }
                        // Only refresh rates of at least 60 and resolutions of at least 800x600
                        // are kept, each once. The resolution pairs are reversed and the rates
                        // sorted upward; for example modes 800x600@60, 1024x768@60 and 1024x768@75
                        // give widths "1024:800", heights "768:600" and rates "60:75".
                        if (isRRuniq && mode.RefreshRate >= MODEDEFAULTR)
                        {
                            rr.Add(mode.RefreshRate);
                        }
                        if (isRSuniq && mode.ResolutionX >= MODEDEFAULTX && mode.ResolutionY >= MODEDEFAULTY)
                        {
                            rw.Add(mode.ResolutionX);
                            rh.Add(mode.ResolutionY);
                        }
                    }
                    rw.Reverse();
                    rh.Reverse();
                    rr.Sort();

                    // Entries are joined with a colon between them and none at the ends; for
                    // example 1024 and 800 give "1024:800".
                    StringBuilder w = new StringBuilder(String.Empty);
                    foreach (var mode in rw)
                    {
                        if (w.Length > 0)
                        {
                            w.Append(":");
                        }
                        w.Append(mode.ToString());
                    }
                    // Built from the Default held now, so fields not set here keep their earlier
                    // values.
                    MonitorAttr mon = new MonitorAttr(this.MonitorAttr_Default.Value.Value);
                    mon.MaxResolutionXList = w.ToString();
                    StringBuilder h = new StringBuilder(String.Empty);
                    foreach (var mode in rh)
                    {
                        if (h.Length > 0)
                        {
                            h.Append(":");
                        }
                        h.Append(mode.ToString());
                    }
                    mon.MaxResolutionYList = h.ToString();
                    StringBuilder r = new StringBuilder(String.Empty);
                    foreach (var mode in rr)
                    {
                        if (r.Length > 0)
                        {
                            r.Append(":");
                        }
                        r.Append(mode.ToString());
                    }
                    mon.MaxRefreshRateList = r.ToString();

                    // The index points into the colon lists. If the driver limit is not in the
                    // list, the earlier index is kept.
                    for(Int32 i = 0; i < rw.Count; i++)
                    {
                        // For example, limits of 800x600 against widths "1024:800" and heights
                        // "768:600" give index 1.
                        if (displaylimits.MaxResolutionX == rw[i] &&
                            displaylimits.MaxResolutionY == rh[i])
                        {
                            mon.CurrentMaxResolution = i;
                            break;
                        }
                    }
                    // Rates are matched after sorting, so the index counts from the lowest kept
                    // rate; a limit of 75 in "60:75" gives index 1.
                    for(Int32 i = 0; i < rr.Count; i++)
                    {
                        if (rr[i] == displaylimits.MaxRefreshRate)
                        {
                            mon.CurrentMaxRefreshRate = i;
                            break;
                        }
                    }
                    // Taken from the MonitorInfo Current written earlier in this Parse.
                    mon.DDCSupported = this.s.MonitorInfoText.Control.Current.DDCSupported;
                    // A nonzero UsePRIRETIAOverride is shown as EDID on.
                    mon.EDID = displaylimits.UsePRIRETIAOverride == 0 ? false : true;
                    this.MonitorAttr_Default.SetValue(mon);
                    // Current is set from the Default just written, so Current carries the
                    // driver's limits too.
                    this.MonitorAttr_Current.SetValue(this.s.MonitorAttrControls.Control.Default);

                    Usability uMonitorAttr = new Usability();
                    uMonitorAttr.Available = true;
                    uMonitorAttr.Supported = true;
                    this.UsabilityMonitorAttr.SetValue(uMonitorAttr);
                }
                // Colour values are parsed on every call, even when the attribute block was
                // skipped.
                ColorCorrectionController.Parse(s);
        }

        /// <summary>
        /// Returns every Requested value to Current. The display is rewritten only when previewing,
        /// since only then did Requested reach the hardware.
        /// </summary>
        protected override void DoCancel()
        {
            // submitChanges tracks the previewed window groups. Display text, attributes and
            // troubleshoot are reset without touching the hardware.
            Boolean submitChanges = false;
            Boolean submitColourChanges = false;

            #region undo display text
            if (this.s.MonitorInfoText.Control.UnApplied())
            {
                this.s.MonitorInfoText.Control.Requested = this.s.MonitorInfoText.Control.Current;
            }
            #endregion
            #region undo monitor attributes
            // Monitor attributes use a looser Equals(…, false) instead of UnApplied.
            if (!this.s.MonitorAttrControls.Control.Current.Equals(this.s.MonitorAttrControls.Control.Requested, false))
            {
                this.s.MonitorAttrControls.Control.Requested = this.s.MonitorAttrControls.Control.Current;
            }
            #endregion
            #region undo screen position
            if (this.s.ScreenPositionControls.Control.UnApplied())
            {
                this.s.ScreenPositionControls.Control.Requested = this.s.ScreenPositionControls.Control.Current;
                submitChanges = true;
            }
            #endregion
            #region undo screen size
            if (this.s.ScreenSizeControls.Control.UnApplied())
            {
                this.s.ScreenSizeControls.Control.Requested = this.s.ScreenSizeControls.Control.Current;
                submitChanges = true;
            }
            #endregion
            #region undo screen sync
            if (this.s.SyncControls.Control.UnApplied())
            {
                this.s.SyncControls.Control.Requested = this.s.SyncControls.Control.Current;
                submitChanges = true;
            }
            #endregion
            #region undo troubleShoot
            // Troubleshoot resets without a submit; force modes are written to the driver only in
            // DoApply.
            if (this.s.TroubleShootControls.Control.UnApplied())
            {
                this.s.TroubleShootControls.Control.Requested = this.s.TroubleShootControls.Control.Current;
            }
            #endregion
            #region undo colour corrections
            // Reset reports whether it changed anything. The temporary colour settings are then
            // sent at once, whether or not previewing.
            if (ColorCorrectionController.Reset(s))
            {
                submitColourChanges = true;
                ColorCorrectionController.ApplyTempSettings(s);
            }
            #endregion
            #region submit changes
            if (base.Previewing)
            {
                // SubmitCurrentValue rewrites position, size, sync and colour from Current,
                // replacing the previewed values on the display.
                if (submitChanges || submitColourChanges)
                    SubmitCurrentValue();
            }
            #endregion
        }

        /// <summary>
        /// Commits Requested to Current and writes to the driver, for an attached monitor, as RT_DeviceCRT does.
        /// Under the null driver nothing is committed.
        /// </summary>
        protected override void DoApply()
        {

            Boolean colourChanges = false;
            // The status is only logged; no step below changes its path by it.
            Int32 status = SUCCESS;

            // The commit is also skipped for a DETACHED display, so Requested values differing
            // from Current stay in s.
            if (!NullDriver && DeviceProperty2State.Connected == this.s.DeviceInfo.DisplayState)
            {
                try
                {
                    Boolean submitChanges = false;
                    Boolean changeAndNotifyRequired = false;
                    // Display text is committed here but never written to the driver.
                    if (this.s.MonitorInfoText.Control.UnApplied())
                    {
                        MonitorInfo_Current.SetValue(this.s.MonitorInfoText.Control.Requested);
                    }

                    // Set when position, size or sync change. Together with the colour result, it
                    // decides whether SubmitRequestedValue runs.
                    Boolean refreshCRTWindows = false;
                    if (this.s.ScreenPositionControls.Control.UnApplied())
                    {
                        ScreenPosition_Current.SetValue(this.s.ScreenPositionControls.Control.Requested);
                        refreshCRTWindows = true;
                    }
                    if (this.s.ScreenSizeControls.Control.UnApplied())
                    {
                        ScreenSize_Current.SetValue(this.s.ScreenSizeControls.Control.Requested);
                        refreshCRTWindows = true;
                    }
                    if (this.s.SyncControls.Control.UnApplied())
                    {
                        Sync_Current.SetValue(this.s.SyncControls.Control.Requested);
                        refreshCRTWindows = true;
                    }

                    // Apply commits colour and reports whether anything changed. The result feeds
                    // both the submit below and HasChanges at the end.
                    colourChanges = ColorCorrectionController.Apply(this.s);

                    // While previewing, the values were already sent by DoPut, so they are sent
                    // here only when not previewing.
                    if (!this.Previewing)
                    {
                        if (refreshCRTWindows || colourChanges)
                            SubmitRequestedValue();
                    }

                    if (this.s.TroubleShootControls.Control.UnApplied())
                    {
                        // The shared buffer from the last Parse is updated in place, matched by
                        // the same name rule as Parse, and the whole array is sent back. Entries
                        // whose names match none of the cases keep the values the driver gave.
                        for (Int32 i = 0; i < ShareWithCousins.forceHDTVModeInfoStruct.Length; i++)
                        {
                            if (ShareWithCousins.forceHDTVModeInfoStruct[i].ForceModeName != null && ShareWithCousins.forceHDTVModeInfoStruct[i].RefreshRateName != null)
                            {
                                String trouble = ShareWithCousins.forceHDTVModeInfoStruct[i].ForceModeName.Substring(5) + ShareWithCousins.forceHDTVModeInfoStruct[i].RefreshRateName;
                                switch (trouble)
                                {
                                    case "720p60":
                                        ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled = this.s.TroubleShootControls.Control.Requested.Force720p60TroubleShoot;
                                        break;
                                    case "720p50":
                                        ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled = this.s.TroubleShootControls.Control.Requested.Force720p50TroubleShoot;
                                        break;
                                    case "1080i30":
                                        ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled = this.s.TroubleShootControls.Control.Requested.Force1080i30TroubleShoot;
                                        break;
                                    case "1080i25":
                                        ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled = this.s.TroubleShootControls.Control.Requested.Force1080i25TroubleShoot;
                                        break;
                                    case "1080p60":
                                        ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled = this.s.TroubleShootControls.Control.Requested.Force1080p60TroubleShoot;
                                        break;
                                }
                            }
                        }

                        status = this.iDEMDeviceCommon2Settings.SetDeviceHDTVForceModeInfo(this.Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, ShareWithCousins.forceHDTVModeInfoStruct);
                        if (status != SUCCESS)
                        {
                            #region logerror
                            Services.LogError("iDEMDriverSettings.SetDeviceHDTVForceModeInfo failed with status " + status);
                            #endregion
                        }

                        // A troubleshoot change asks for both Keep and a later adapter refresh.
                        submitChanges = true;
                        changeAndNotifyRequired = true;
                        TroubleShoot_Current.SetValue(this.s.TroubleShootControls.Control.Requested);
                    }

                    if (this.s.MonitorAttrControls.Control.UnApplied())
                    {
                        // When DDC is supported and EDID stays off in both Current and Requested,
                        // the driver limits are left unchanged and the request falls back to
                        // Current.
                        Boolean keepCurrentAttributes = false;
                        if (this.s.MonitorAttrControls.Control.Requested.DDCSupported)
                        {
                            if (this.s.MonitorAttrControls.Control.Current.EDID == this.s.MonitorAttrControls.Control.Requested.EDID)
                            {
                                if (!this.s.MonitorAttrControls.Control.Current.EDID)
                                {
                                    keepCurrentAttributes = true;
                                }
                            }
                        }

                        if (keepCurrentAttributes)
                        {
                            // Requested falls back to Current, and ChangeAndNotify is called only
                            // if MadeChanges is still false.
                            this.s.MonitorAttrControls.Control.Requested = this.s.MonitorAttrControls.Control.Current;
                            if (!MadeChanges)
                                ChangeAndNotify();
                        }
                        else
                        {
                            var displayLimits = new CRTDisplayLimitsInfoStruct();

                            // The stored indices select entries from the colon lists; for example
                            // a list "1024:800" with index 1 gives 800. A stale index throws, and
                            // the catch below logs it.
                            String[] w = this.s.MonitorAttrControls.Control.Requested.MaxResolutionXList.Split(new char[] { ':' });
                            displayLimits.MaxResolutionX = Int32.Parse(w[this.s.MonitorAttrControls.Control.Requested.CurrentMaxResolution]);
                            Int32 displayLimitW = displayLimits.MaxResolutionX;
                            String[] h = this.s.MonitorAttrControls.Control.Requested.MaxResolutionYList.Split(new char[] { ':' });
                            displayLimits.MaxResolutionY = Int32.Parse(h[this.s.MonitorAttrControls.Control.Requested.CurrentMaxResolution]);
                            Int32 displayLimitH = displayLimits.MaxResolutionY;
                            String[] r = this.s.MonitorAttrControls.Control.Requested.MaxRefreshRateList.Split(new char[] { ':' });
                            // The refresh index is separate from the resolution index, so any
                            // listed rate can be paired with any listed resolution.
                            displayLimits.MaxRefreshRate = Int32.Parse(r[this.s.MonitorAttrControls.Control.Requested.CurrentMaxRefreshRate]);
                            Int32 displayLimitR = displayLimits.MaxRefreshRate;
                            // EDID maps back to the override flag as 1 or 0, the reverse of how
                            // Parse reads it.
                            displayLimits.UsePRIRETIAOverride = this.s.MonitorAttrControls.Control.Requested.EDID ? 1 : 0;

                            if (!this.NullDriver)
                            {
                                status = this.iDEMDeviceCRTSettings.SetCRTDisplayLimitsInfo(this.Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, displayLimits);
                                if (status != SUCCESS)
                                {
                                    #region logerror
                                    Services.LogError("iDEMDriverSettings.SetCRTDisplayLimitsInfo failed with status " + status);
                                    #endregion
                                }
                                else
                                {
                                    // The adapter is looked up by ActualAdapterIndex and used
                                    // without a null check.
                                    var sAdapter = this.IGraphicsCaste.GetSAdapter(this.s.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;

                                    // The adapter's requested mode is lowered to the new limits
                                    // only when EDID is on or DDC is missing. A mode too large in
                                    // size drops to the limit size at 60 Hz; otherwise only a
                                    // refresh rate above the limit is lowered.
                                    if (this.s.MonitorAttrControls.Control.Requested.EDID || (!this.s.MonitorAttrControls.Control.Requested.DDCSupported))
                                    {
                                        ModeInfo currModeInfo = sAdapter.DisplaysManagerInfo.Mode.Control.Requested;
                                        // For example, a requested 1600x1200 at 85 Hz against
                                        // limits of 1280x1024 at 75 Hz becomes 1280x1024 at 60 Hz,
                                        // while 1024x768 at 85 Hz becomes 1024x768 at 75 Hz.
                                        if (currModeInfo.XRes > displayLimitW || currModeInfo.YRes > displayLimitH)
                                        {
                                            currModeInfo.XRes = displayLimitW;
                                            currModeInfo.YRes = displayLimitH;
                                            currModeInfo.RefreshRate = MODEDEFAULTR;
                                            sAdapter.DisplaysManagerInfo.Mode.Control.Requested = currModeInfo;
                                            // The changed mode goes to the adapter through its own
                                            // IAdapter Put at once, outside this aspect's state.
                                            sAdapter.IAdapter.Put(sAdapter);
                                            changeAndNotifyRequired = true;
                                        }
                                        else if (currModeInfo.RefreshRate > displayLimitR)
                                        {
                                            currModeInfo.RefreshRate = displayLimitR;
                                            sAdapter.DisplaysManagerInfo.Mode.Control.Requested = currModeInfo;
                                            sAdapter.IAdapter.Put(sAdapter);
                                            changeAndNotifyRequired = true;
                                        }
                                    }
                                }
                            }
                            // Reached whatever status SetCRTDisplayLimitsInfo returned, so the
                            // refresh is still requested and Current still takes Requested.
                            submitChanges = true;
                            MonitorAttr_Current.SetValue(this.s.MonitorAttrControls.Control.Requested);
                        }
                    }

                    // Keep and the delayed adapter refresh run only after a troubleshoot or limit
                    // change.
                    if (changeAndNotifyRequired)
                        this.IGraphicsCaste.Keep();

                    // The refresh is requested for the adapter the display is bound to, which can
                    // differ from this aspect's own adapter.
                    if (submitChanges)
                        this.IGraphicsCaste.RequestRefreshAdapterLater(this.s.DeviceInfo.ActualAdapterIndex);

                }
                catch (Exception e)
                {
                    // A throw, such as one from a list index out of range, ends the remaining
                    // commit steps, but the refresh check below still runs.
                    Services.Exception(e);
                }
                // After any change the state is read again from the driver and Requested is
                // aligned with it.
                if(MadeChanges)
                {
                    this.DoRefresh();
                    this.DoCancel();
                }
                // HasChanges is set for colour changes because ColorCorrectionController.Apply
                // does not set it.
                if(colourChanges)
                {
                    this.HasChanges.Dirty = true;
                }
            }
        }

        /// <summary>
        /// Cancels first so that Current is clean, then requests the defaults and applies them at
        /// once through base.DoApply.
        /// </summary>
        protected override void DoFactory()
        {
            Boolean submitChanges = false;
            Boolean submitColourChanges = false;

            DoCancel();
            #region default display text
            // Each holder not at its default gets Default as Requested; only position, size and
            // sync mark a hardware submit.
            if (!this.s.MonitorInfoText.Control.AtDefault())
            {
                this.s.MonitorInfoText.Control.Requested = this.s.MonitorInfoText.Control.Default;
            }
            #endregion
            #region default monitor attributes
            if (!this.s.MonitorAttrControls.Control.AtDefault())
            {
                this.s.MonitorAttrControls.Control.Requested = this.s.MonitorAttrControls.Control.Default;
            }
            #endregion
            #region default screen position
            if (!this.s.ScreenPositionControls.Control.AtDefault())
            {
                submitChanges = true;
                this.s.ScreenPositionControls.Control.Requested = this.s.ScreenPositionControls.Control.Default;
            }
            #endregion
            #region default screen size
            if (!this.s.ScreenSizeControls.Control.AtDefault())
            {
                submitChanges = true;
                this.s.ScreenSizeControls.Control.Requested = this.s.ScreenSizeControls.Control.Default;
            }
            #endregion
            #region default screen sync
            if (!this.s.SyncControls.Control.AtDefault())
            {
                submitChanges = true;
                this.s.SyncControls.Control.Requested = this.s.SyncControls.Control.Default;
            }
            #endregion
            #region default troubleShooting
            if (!this.s.TroubleShootControls.Control.AtDefault())
            {
                this.s.TroubleShootControls.Control.Requested = this.s.TroubleShootControls.Control.Default;
            }
            #endregion
            #region default colourCorrection
            // Factory moves the colour Requested values to their defaults and reports whether
            // anything changed.
            submitColourChanges = ColorCorrectionController.Factory(this.s);
            #endregion
            #region submit changes
            // Nothing is applied when no holder changed.
            if (this.MadeChanges)
            {
                if (base.Previewing)
                {
                    // While previewing, the defaults are sent here because DoApply skips
                    // SubmitRequestedValue when previewing. Otherwise DoApply sends them, so they
                    // go out once either way.
                    if (submitChanges || submitColourChanges)
                        SubmitRequestedValue();
                }
                this.DoApply();
            }
            #endregion
        }
        #endregion
        #region IVUAA
        /// <summary>
        /// Called for each ValueUpdated event of the adapter; the argument is cast to
        /// SGraphicsAdapter and used without a null check.
        /// </summary>
        public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA_)
        {
            // Cast to SAdapter here and again to SGraphicsAdapter below; only the second cast is
            // used.
            SAdapter notifySAdapter = newSCCAA_ as SAdapter;

            // The first adapter update after construction is skipped and only clears the flag,
            // because Check already refreshed a new aspect; DoDestroy sets the flag again so a
            // rebuilt aspect skips its first update too.
            if (!this.FirstAdapterUpdatedRefresh)
            {
                Boolean needRefresh = false;

                SGraphicsAdapter sAdapter = notifySAdapter as SGraphicsAdapter;

                // Only while no mapping is active (a monitor is being detected) or each display has
                // a desktop of its own (extended) is the refresh limited to the
                // adapter that owns this display; every other mapping refreshes on any adapter
                // update.
                if (Mannerism.NotActive == sAdapter.DisplaysManagerInfo.Mapping.Control.Current.Manner ||
                    Mannerism.Extended == sAdapter.DisplaysManagerInfo.Mapping.Control.Current.Manner)
                {
                    // Only the first entry with this display index decides, and the loop stops
                    // there either way.
                    ReadOnlyCollection<DisplayInfo> disps = sAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                    for (Int32 i = 0; i < disps.Count; i++)
                    {
                        DisplayInfo disp = disps[i];
                        if (disp.DisplayIndex == this.s.DeviceInfo.DisplayIndex)
                        {
                            // The adapter the display is bound to refreshes it.
                            if (disp.AdapterIndex == sAdapter.Index)
                            {
                                needRefresh = true;
                                break;
                            }
                            else if (-1 == disp.AdapterIndex && sAdapter.Index == sAdapter.DisplaysManagerInfo.FirstControllerDEMAdapterIndex)
                            {
                                needRefresh = true;
                                break;
                            }
                            else
                            {
                                // The display was found but belongs to another adapter, so the
                                // search stops without a refresh.
                                break;
                            }
                        }
                    }
                }
                else
                {
                    needRefresh = true;
                }

                if (needRefresh)
                {
                    // Refresh, cancel and notify run under the shared lock so that the driver read
                    // and the reset of Requested to Current are seen as one step.
                    lock (this.LockCCAA)
                    {
                        // DoRefresh reads the driver, DoCancel drops Requested values not yet
                        // applied, and ChangeAndNotify publishes the result. A pending edit is
                        // therefore lost on each refresh.
                        this.DoRefresh();
                        this.DoCancel();
                        base.ChangeAndNotify();
                    }
                }
            }
            else
            {
                this.FirstAdapterUpdatedRefresh = false;
            }
        }
        #endregion
    }
}
