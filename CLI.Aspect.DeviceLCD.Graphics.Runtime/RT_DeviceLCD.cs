/*
 * Exposes the LCD settings of one display on a graphics adapter as a runtime aspect. The static
 * Check creates one RT_DeviceLCD for each qualifying display, or a single disabled placeholder.
 * Each instance reads driver and ADL state in Parse into Secured fields that it shares with an
 * SDeviceLCD. Client edits come in through DoPut, are written to hardware in DoApply and are
 * rolled back in DoCancel. Colour correction, LCD overdrive, split display and custom resolutions
 * are handed to four controllers built over those same Secured fields, while image scaling, GPU
 * downscaling and FreeSync go through ADL calls made here. Adapter updates trigger a refresh
 * through NotifyeeValueUpdated, and caste pre- and post-apply hooks wrap split display work around
 * path applies.
 */
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.ADL;
using System.Runtime.InteropServices;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Runtime
{
    /// <summary>
    /// Each instance is tied to one display index, since its aspect name ends with that index, and
    /// keeps a DeviceInfo in _S.DeviceInfo. Apart from the null-driver branches, nearly every
    /// operation checks that this DeviceInfo is Enabled. A disabled display therefore accepts no
    /// puts, applies, cancels or factory resets, and reports nothing unapplied.
    /// </summary>
    internal sealed class RT_DeviceLCD : RT_GraphicsAspect, IObserveValueUpdated, IDeviceLCD, IDeviceCustomResolution
    {
        /// <summary>
        /// denotes success. 
        /// </summary>
        private const int SUCCESS = 0; // SUCCESS

        /// <summary>
        /// some constant used by ADL
        /// </summary>
        private const int DOWNSCALE_ID = 11;

        /// <summary>
        /// constant for Image Expansion / GPU Downscaling suppression
        /// </summary>
        private const string _GPUDownscale = "GPUDownscale";
        /// <summary>
        /// Static, so every RT_DeviceLCD hands the same lock object to the base constructor,
        /// whatever its display or adapter.
        /// </summary>
        private static readonly object _Locker = new object();

        /// <summary>
        /// the number of sub-features supported by this aspect, used directly in xmls
        /// </summary>
        private const int _NumberOfFeatures = 7;

        /// <summary>
        /// prefix for invalid driver settings value messages
        /// </summary>
        private const string _Invalid = "Invalid DriverSettings propertyValue: ";

        /// <summary>
        /// gets or sets the DEM interface.
        /// </summary>
        /// <value>
        /// The DEM driver settings.
        /// </value>
        private IDEMDriverSettings_0601 _IDEMDriverSettings;

        /// <summary>
        /// gets or sets the DEM LCD interface.
        /// </summary>
        /// <value>
        /// The DEM LCD settings.
        /// </value>
        private IDEMDeviceLCDSettings_0601 _IDEMDeviceLCDSettings;

        /// <summary>
        /// gets or sets the DEM LCD settings.
        /// </summary>
        /// <value>
        /// The DEM LCD settings.
        /// </value>
        private IDEMDeviceCommon2Settings_0601 _IDEMDeviceCommon2Settings;

        /// <summary>
        /// gets or sets the DEM LCD settings, Version 2.
        /// </summary>
        /// <value>
        /// The DEM LCD settings.
        /// </value>
        private IDEMDeviceCommon2Settings_0912 _IDEMDeviceCommon2Settings2;

        /// <summary>
        /// gets or sets the DEM LCD settings.
        /// </summary>
        /// <value>
        /// The DEM LCD settings.
        /// </value>
        private IDEMDeviceCommon3Settings_0601 _IDEMDeviceCommon3Settings;

        /// <summary>
        /// Reference to the DEM Device Common 3 interface, revision 0.7.0.6.
        /// </summary>
        private IDEMDeviceCommon3Settings_0706 _IDEMDeviceCommon3Settings_0706;

        /// <summary>
        /// gets or sets the DEM LCD RTC settings.
        /// </summary>
        /// <value>
        /// The DEM LCD RTC settings.
        /// </value>
        private IDEMMMVideoSettings_0804 _IDEMDeviceLCDRtcSettings;

        /// <summary>
        /// an array of struct definition objects storing parameters to be accessed in the driver.
        /// </summary>
        private AspectSetting[] aL;

        /// <summary>
        /// this aspect settings
        /// </summary>
        private readonly SDeviceLCD _S;

        /// <summary>
        /// usability
        /// </summary>
        private readonly Secured<Usability, Value_Usability> _UsabilityAspect;

        /// <summary>
        /// device LCD information
        /// </summary>
        private readonly Secured<LCDInfo, Value_LCDInfo> _LCDInfo_Current;

        /// <summary>
        /// LCD Info default (Resolution)
        /// </summary>
        private readonly Secured<LCDInfo, Value_LCDInfo> _LCDInfo_Default;

        /// <summary>
        /// usability LCD information
        /// </summary>
        private readonly Secured<Usability, Value_Usability> _UsabilityLCDInfo;

        /// <summary>
        /// LCD image scale:  current
        /// </summary>
        private readonly Secured<LCDImageScale, Value_LCDImageScale> _LCDImageScale_Current;

        /// <summary>
        /// LCD image scale:  default
        /// </summary>
        private readonly Secured<LCDImageScale, Value_LCDImageScale> _LCDImageScale_Default;

        /// <summary>
        /// usability LCD image scale
        /// </summary>
        private readonly Secured<Usability, Value_Usability> _UsabilityLCDImageScale;

        /// <summary>
        /// hue:  current
        /// </summary>
        private readonly Secured<int, Value_int> Hue_Current;

        /// <summary>
        /// hue:  default
        /// </summary>
        private readonly Secured<int, Value_int> Hue_Default;

        /// <summary>
        /// hue:  max
        /// </summary>
        private readonly Secured<int, Value_int> Hue_MaxValue;

        /// <summary>
        /// hue:  min
        /// </summary>
        private readonly Secured<int, Value_int> Hue_MinValue;

        /// <summary>
        /// hue:  delta
        /// </summary>
        private readonly Secured<int, Value_int> Hue_Step;

        /// <summary>
        /// hue:  how to size
        /// </summary>
        private readonly Secured<bool, Value_bool> Hue_Adjustable;

        /// <summary>
        /// Saturation:  current
        /// </summary>
        private readonly Secured<int, Value_int> Saturation_Current;

        /// <summary>
        /// Saturation:  default
        /// </summary>
        private readonly Secured<int, Value_int> Saturation_Default;

        /// <summary>
        /// Saturation:  max
        /// </summary>
        private readonly Secured<int, Value_int> Saturation_MaxValue;

        /// <summary>
        /// Saturation:  min
        /// </summary>
        private readonly Secured<int, Value_int> Saturation_MinValue;

        /// <summary>
        /// Saturation:  delta
        /// </summary>
        private readonly Secured<int, Value_int> Saturation_Step;

        /// <summary>
        /// Saturation:  how to size
        /// </summary>
        private readonly Secured<bool, Value_bool> Saturation_Adjustable;

        /// <summary>
        /// brightness:  current
        /// </summary>
        private readonly Secured<int, Value_int> Brightness_Current;

        /// <summary>
        /// brightness:  default
        /// </summary>
        private readonly Secured<int, Value_int> Brightness_Default;

        /// <summary>
        /// brightness:  max
        /// </summary>
        private readonly Secured<int, Value_int> Brightness_MaxValue;

        /// <summary>
        /// brightness:  min
        /// </summary>
        private readonly Secured<int, Value_int> Brightness_MinValue;

        /// <summary>
        /// brightness:  Step
        /// </summary>
        private readonly Secured<int, Value_int> Brightness_Step;

        /// <summary>
        /// brightness:  how to size
        /// </summary>
        private readonly Secured<bool, Value_bool> Brightness_Adjustable;

        /// <summary>
        /// constrast:  current
        /// </summary>
        private readonly Secured<int, Value_int> Contrast_Current;

        /// <summary>
        /// constrast:  default
        /// </summary>
        private readonly Secured<int, Value_int> Contrast_Default;

        /// <summary>
        /// constrast:  max
        /// </summary>
        private readonly Secured<int, Value_int> Contrast_MaxValue;

        /// <summary>
        /// constrast:  min
        /// </summary>
        private readonly Secured<int, Value_int> Contrast_MinValue;

        /// <summary>
        /// constrast:  step
        /// </summary>
        private readonly Secured<int, Value_int> Contrast_Step;

        /// <summary>
        /// constrast:  how to size
        /// </summary>
        private readonly Secured<bool, Value_bool> Contrast_Adjustable;

        /// <summary>
        /// temperature:  current
        /// </summary>
        private readonly Secured<int, Value_int> Temperature_Current;

        /// <summary>
        /// temperature:  default
        /// </summary>
        private readonly Secured<int, Value_int> Temperature_Default;

        /// <summary>
        /// temperature:  max
        /// </summary>
        private readonly Secured<int, Value_int> Temperature_MaxValue;

        /// <summary>
        /// temperature:  min
        /// </summary>
        private readonly Secured<int, Value_int> Temperature_MinValue;

        /// <summary>
        /// temperature:  step
        /// </summary>
        private readonly Secured<int, Value_int> Temperature_Step;

        /// <summary>
        /// temperature:  how to size
        /// </summary>
        private readonly Secured<bool, Value_bool> Temperature_Adjustable;

        /// <summary>
        /// temp whatever:  current
        /// </summary>
        private readonly Secured<ColourTemperature, Value_ColourTemperature> TemperatureState_Current;

        /// <summary>
        /// temp whatever:  default
        /// </summary>
        private readonly Secured<ColourTemperature, Value_ColourTemperature> TemperatureState_Default;

        /// <summary>
        /// supported: Temperature
        /// </summary>
        private readonly Secured<bool, Value_bool> TemperatureSupported;

        /// <summary>
        /// supported: EDID Temperature
        /// </summary>
        private readonly Secured<bool, Value_bool> TemperatureEDIDSupported;

        /// <summary>
        /// supported: User Temperature
        /// </summary>
        private readonly Secured<bool, Value_bool> TemperatureUserSupported;

        /// <summary>
        /// usability color correction
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityColorCorrection;

        /// <summary>
        /// usability color adjustments
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityColorAdjustments;

        /// <summary>
        /// LCD over drive:  current
        /// </summary>
        private readonly Secured<bool, Value_bool> _LcdoEnabled_Current;

        /// <summary>
        /// LCD over drive:  default
        /// </summary>
        private readonly Secured<bool, Value_bool> _LcdoEnabled_Default;

        /// <summary>
        /// LCD over drive:  current
        /// </summary>
        private readonly Secured<int, Value_int> _LcdoCalibration_Current;

        /// <summary>
        /// LCD over drive:  default
        /// </summary>
        private readonly Secured<int, Value_int> _LcdoCalibration_Default;

        /// <summary>
        /// LCD over drive:  max
        /// </summary>
        private readonly Secured<int, Value_int> _LcdoCalibration_MaxValue;

        /// <summary>
        /// LCD over drive:  min
        /// </summary>
        private readonly Secured<int, Value_int> _LcdoCalibration_MinValue;

        /// <summary>
        /// LCD over drive:  step
        /// </summary>
        private readonly Secured<int, Value_int> _LcdoCalibration_Step;

        /// <summary>
        /// LCD over drive:  usability
        /// </summary>
        private readonly Secured<Usability, Value_Usability> _UsabilityLcdOverdrive;

        /// <summary>
        /// split display state current
        /// </summary>
        private readonly Secured<bool, Value_bool> SDState_Current;

        /// <summary>
        /// split display state current
        /// </summary>
        private readonly Secured<bool, Value_bool> SDState_Default;

        /// <summary>
        /// split display mode: current
        /// </summary>
        private readonly Secured<SplitDisplayMode, Value_SplitDisplayMode> SDMode_Current;

        /// <summary>
        /// split display mode: default
        /// </summary>
        private readonly Secured<SplitDisplayMode, Value_SplitDisplayMode> SDMode_Default;

        /// <summary>
        /// split display mode list
        /// </summary>
        private readonly Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> SDModeList_Current;

        /// <summary>
        /// split display type
        /// </summary>
        private readonly Secured<SplitDisplayType, Value_SplitDisplayType> SDType_Current;

        /// <summary>
        /// split display sibling list
        /// </summary>
        private readonly Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> SDSiblingList_Current;

        /// <summary>
        /// split display usability
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilitySplitDisplay;

        /// <summary>
        /// the custom resolutions
        /// </summary>
        private readonly Secured<CustomResolutionList, Value_CustomResolutionList> CustomResolutions_Current;

        /// <summary>
        /// default custom resolutions
        /// </summary>
        private readonly Secured<CustomResolutionList, Value_CustomResolutionList> CustomResolutions_Default;

        /// <summary>
        /// selected resolution index
        /// </summary>
        private readonly Secured<int, Value_int> SelectedIndex_Current;

        /// <summary>
        /// default resolution index
        /// </summary>
        private readonly Secured<int, Value_int> SelectedIndex_Default;

        /// <summary>
        /// the action to execute
        /// </summary>
        private readonly Secured<ACTIONTYPE, Value_ActionType> ActionType_Current;

        /// <summary>
        /// the default action to execute
        /// </summary>
        private readonly Secured<ACTIONTYPE, Value_ActionType> ActionType_Default;

        /// <summary>
        /// required CRT BIOS mappings
        /// </summary>
        private readonly Secured<List<int>, Value_intList> SLSMapIndexList_Current;

        /// <summary>
        /// the custom resolution usability
        /// </summary>
        private readonly Secured<Usability, Value_Usability> CustomResolutions_Usability;

        /// <summary>
        /// custom resolutions controller
        /// </summary>
        private DevicePropertyCustomResController CustomResolutionsController;

        /// <summary>
        /// identifies if we need to show a notification (at the refresh) to the user, to let them know about the FreeSync's state change
        /// </summary>
        private bool needToShowFreeSyncNotification;

        // FreeSync

        /// <summary>
        /// Usability getter .
        /// </summary>
        private readonly Secured<Usability, Value_Usability> _UsabilityFreeSync;

        /// <summary>
        /// FreeSync state value getter (current)
        /// </summary>
        private readonly Secured<bool, Value_bool> _FreeSync_Current;

        /// <summary>
        /// FreeSync state value getter (default)
        /// </summary>
        private readonly Secured<bool, Value_bool> _FreeSync_Default;

        // END FreeSync

        /// <summary>
        /// the actions that must be triggered (public) in the caste before applying paths
        /// </summary>
        public RTCaste.RequestPreApplyValueChanges DeviceLCDPreApplyValueChanges;

        /// <summary>
        /// the actions that must be triggered (public) in the caste after applying paths
        /// </summary>
        public RTCaste.RequestPostApplyValueChanges DeviceLCDPostApplyValueChanges;

        /// <summary>
        /// Requests notification when adapter values have changed.
        /// </summary>
        readonly NotifyCCAA _DeviceLCDNotifyAdapterValueUpdated;

        /// <summary>
        /// keeps track of the old SAdapter, indicating previous state of the GPU
        /// </summary>
        private SAdapter OldSAdapter;

        /// <summary>
        /// The color correction controller
        /// </summary>
        private DevicePropertyColourCorrectionController ColorCorrectionController;

        /// <summary>
        /// The LCD overdrive controller.
        /// </summary>
        private DevicePropertyLcdOverdriveController _LcdOverdriveController;

        /// <summary>
        /// The split display controller
        /// </summary>
        private DevicePropertySplitDisplayController SplitDisplayController;

        /// <summary>
        /// Initializes a new instance of the <see cref="RT_DeviceLCD"/> class.
        /// </summary>
        /// <param name="adapter">(HAdapter) this adapter</param>
        /// <param name="iGraphicsAdapter">the igraphicsadapter</param>
        /// <param name="iGraphicsCaste">the GraphicsCaste.</param>
        /// <param name="iDEMDriverSettings">the DEM software packaging interface.</param>
        /// <param name="iDEMDeviceLCDSettings">the DEM LCD interface.</param>
        /// <param name="iDEMDeviceCommon2Settings">the DEM LCD interface.</param>
        /// <param name="iDEMDeviceCommon2Settings2">the DEM LCD interface, Version 2.</param>
        /// <param name="iDEMDeviceCommon3Settings">the DEM LCD settings interface.</param>
        /// <param name="iDEMDeviceCommon3Settings_0706">the DEM LCD settings interface, revision 0.7.0.6.</param>
        /// <param name="iDEMDeviceLCDRtcSettings">the DEM LCD RTC interface.</param>
        ///<param name="nd">true if using null driver else false</param>
        /// <param name="info">information. for this LCD</param>
        /// <param name="cousinAspect">true if duplicate of the first discovered instance</param>
        private RT_DeviceLCD(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, IDEMDriverSettings_0601 iDEMDriverSettings, IDEMDeviceLCDSettings_0601 iDEMDeviceLCDSettings, IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings, IDEMDeviceCommon2Settings_0912 iDEMDeviceCommon2Settings2, IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings, IDEMDeviceCommon3Settings_0706 iDEMDeviceCommon3Settings_0706, IDEMMMVideoSettings_0804 iDEMDeviceLCDRtcSettings, bool nd, DeviceInfo info, out bool cousinAspect)
            : base(SDeviceLCD.AspectName + "." + info.DisplayIndex.ToString(), adapter, _Locker, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            if (info == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("info");
            }

            // cousinAspect is an out parameter and must be assigned on every path before the
            // constructor returns. It starts as false and becomes true only when a cousin instance
            // is found below.
            cousinAspect = false;

            _IDEMDriverSettings = iDEMDriverSettings;
            _IDEMDeviceLCDSettings = iDEMDeviceLCDSettings;
            _IDEMDeviceCommon2Settings = iDEMDeviceCommon2Settings;
            _IDEMDeviceCommon2Settings2 = iDEMDeviceCommon2Settings2;
            _IDEMDeviceCommon3Settings = iDEMDeviceCommon3Settings;
            _IDEMDeviceCommon3Settings_0706 = iDEMDeviceCommon3Settings_0706;
            _IDEMDeviceLCDRtcSettings = iDEMDeviceLCDRtcSettings;

            // NullDriver selects the branches that make no driver calls. PrivateRefresh, Parse,
            // DoPut, DoApply, DoCancel and UnApplied all test it, and each controller built below
            // receives it too.
            NullDriver = nd;

            // The adapter state at construction is the baseline that NotifyeeValueUpdated compares
            // against with IsNewerThan. UpdateDeviceState also reads its display list from this
            // state, so it must be set before any refresh.
            this.OldSAdapter = adapter.SAdapter;

            // The handler delegate is kept in a field so DoDestroy can remove the same handler
            // from ValueUpdated.
            _DeviceLCDNotifyAdapterValueUpdated = this.NotifyeeValueUpdated;
            this.IGraphicsAdapter.ValueUpdated += this._DeviceLCDNotifyAdapterValueUpdated;

            // The pre-apply hook stays subscribed for the life of the instance. The post-apply
            // delegate is only created here; DoApply subscribes it, and it removes itself when it
            // runs.
            this.DeviceLCDPreApplyValueChanges = this.RTCastesPreApplyValueChanges;
            ((RTCaste)this.Adapter.Caste).PreApplyValueChanges += this.DeviceLCDPreApplyValueChanges;

            this.DeviceLCDPostApplyValueChanges = this.RTCastesPostApplyValueChanges;

            lock (this.LockCCAA)
            {
                // A non-null result that is also an RT_DeviceLCD makes this instance a cousin. A
                // result of any other type becomes null through the as cast and counts as no
                // cousin.
                RT_DeviceLCD p_CousinAspect = this.GetCousinAspect() as RT_DeviceLCD;

                // ProfileControlling_ must be set before either SDeviceLCD constructor runs,
                // because both receive it as an argument.
                this.ProfileControlling_ = ProfileControllingOptions.ProfileControllable;

                if (p_CousinAspect != null)
                {
                    cousinAspect = true;

                    // The cousin overload passes p_CousinAspect._S as its last argument in place
                    // of nd and info. The ref arguments let the SDeviceLCD constructor fill this
                    // instance's readonly Secured fields, and the controllers built after this
                    // block receive those fields.
                    this._S = new SDeviceLCD(this, ref this._UsabilityAspect, ref this._LCDInfo_Current, ref this._LCDInfo_Default, ref this._UsabilityLCDInfo, ref this._LCDImageScale_Current, ref this._LCDImageScale_Default, ref this._UsabilityLCDImageScale, ref this.Hue_Current, ref this.Hue_Default, ref this.Hue_MaxValue, ref this.Hue_MinValue, ref this.Hue_Step, ref this.Hue_Adjustable, ref this.Saturation_Current, ref this.Saturation_Default, ref this.Saturation_MaxValue, ref this.Saturation_MinValue, ref this.Saturation_Step, ref this.Saturation_Adjustable, ref this.Brightness_Current, ref this.Brightness_Default, ref this.Brightness_MaxValue, ref this.Brightness_MinValue, ref this.Brightness_Step, ref this.Brightness_Adjustable, ref this.Contrast_Current, ref this.Contrast_Default, ref this.Contrast_MaxValue, ref this.Contrast_MinValue, ref this.Contrast_Step, ref this.Contrast_Adjustable, ref this.Temperature_Current, ref this.Temperature_Default, ref this.Temperature_MaxValue, ref this.Temperature_MinValue, ref this.Temperature_Step, ref this.Temperature_Adjustable, ref this.TemperatureState_Current, ref this.TemperatureState_Default, ref this.TemperatureSupported, ref this.TemperatureEDIDSupported, ref this.TemperatureUserSupported, ref this.UsabilityColorCorrection, ref this.UsabilityColorAdjustments, ref this._LcdoEnabled_Current, ref this._LcdoEnabled_Default, ref this._LcdoCalibration_Current, ref this._LcdoCalibration_Default, ref this._LcdoCalibration_MaxValue, ref this._LcdoCalibration_MinValue, ref this._LcdoCalibration_Step, ref this._UsabilityLcdOverdrive, ref this.SDState_Current, ref this.SDState_Default, ref this.SDMode_Current, ref this.SDMode_Default, ref this.SDModeList_Current, ref this.SDType_Current, ref this.SDSiblingList_Current, ref this.UsabilitySplitDisplay, ref this.CustomResolutions_Current, ref this.CustomResolutions_Default, ref this.SelectedIndex_Current, ref this.SelectedIndex_Default, ref this.ActionType_Current, ref this.ActionType_Default, ref this.SLSMapIndexList_Current, ref this.CustomResolutions_Usability, ref this._UsabilityFreeSync, ref this._FreeSync_Current, ref this._FreeSync_Default, ref this.HasChanges, ref this.HasUpdated, this.ProfileControlling_, p_CousinAspect._S);
                }
                else
                {
                    cousinAspect = false;

                    // The first instance for a display builds its settings from nd and info. Its
                    // Secured fields are filled through the ref arguments and then seeded with
                    // usability values just below.
                    this._S = new SDeviceLCD(this, ref this._UsabilityAspect, ref this._LCDInfo_Current, ref this._LCDInfo_Default, ref this._UsabilityLCDInfo, ref this._LCDImageScale_Current, ref this._LCDImageScale_Default, ref this._UsabilityLCDImageScale, ref this.Hue_Current, ref this.Hue_Default, ref this.Hue_MaxValue, ref this.Hue_MinValue, ref this.Hue_Step, ref this.Hue_Adjustable, ref this.Saturation_Current, ref this.Saturation_Default, ref this.Saturation_MaxValue, ref this.Saturation_MinValue, ref this.Saturation_Step, ref this.Saturation_Adjustable, ref this.Brightness_Current, ref this.Brightness_Default, ref this.Brightness_MaxValue, ref this.Brightness_MinValue, ref this.Brightness_Step, ref this.Brightness_Adjustable, ref this.Contrast_Current, ref this.Contrast_Default, ref this.Contrast_MaxValue, ref this.Contrast_MinValue, ref this.Contrast_Step, ref this.Contrast_Adjustable, ref this.Temperature_Current, ref this.Temperature_Default, ref this.Temperature_MaxValue, ref this.Temperature_MinValue, ref this.Temperature_Step, ref this.Temperature_Adjustable, ref this.TemperatureState_Current, ref this.TemperatureState_Default, ref this.TemperatureSupported, ref this.TemperatureEDIDSupported, ref this.TemperatureUserSupported, ref this.UsabilityColorCorrection, ref this.UsabilityColorAdjustments, ref this._LcdoEnabled_Current, ref this._LcdoEnabled_Default, ref this._LcdoCalibration_Current, ref this._LcdoCalibration_Default, ref this._LcdoCalibration_MaxValue, ref this._LcdoCalibration_MinValue, ref this._LcdoCalibration_Step, ref this._UsabilityLcdOverdrive, ref this.SDState_Current, ref this.SDState_Default, ref this.SDMode_Current, ref this.SDMode_Default, ref this.SDModeList_Current, ref this.SDType_Current, ref this.SDSiblingList_Current, ref this.UsabilitySplitDisplay, ref this.CustomResolutions_Current, ref this.CustomResolutions_Default, ref this.SelectedIndex_Current, ref this.SelectedIndex_Default, ref this.ActionType_Current, ref this.ActionType_Default, ref this.SLSMapIndexList_Current, ref this.CustomResolutions_Usability, ref this._UsabilityFreeSync, ref this._FreeSync_Current, ref this._FreeSync_Default, ref this.HasChanges, ref this.HasUpdated, this.ProfileControlling_, nd, info);

                    //*** Usability

                    Usability usability;
                    // A single Usability variable is filled and passed to SetValue several times.
                    // Supported and Accessible are rewritten before each call.
                    usability = new Usability(true);
                    // Aspect-level support and access are looked up by the aspect name alone. The
                    // feature-level lookups below pass the feature name, and their Accessible
                    // lookups pass the aspect name as well.
                    usability.Supported = this.IGraphicsAdapter.Supported(SDeviceLCD.AspectName);
                    usability.Accessible = this.IGraphicsAdapter.Accessible(SDeviceLCD.AspectName);

                    this._UsabilityAspect.SetValue(usability);

                    usability.Supported = this.IGraphicsAdapter.Supported(LCDInfo_Feature.MyName);
                    usability.Accessible = this.IGraphicsAdapter.Accessible(SDeviceLCD.AspectName, LCDInfo_Feature.MyName);

                    this._UsabilityLCDInfo.SetValue(usability);

                    //LCDImageScale_Feature
                    usability.Supported = this.IGraphicsAdapter.Supported(LCDImageScale_Feature.MyName);
                    usability.Accessible = this.IGraphicsAdapter.Accessible(SDeviceLCD.AspectName, LCDImageScale_Feature.MyName);

                    this._UsabilityLCDImageScale.SetValue(usability);

                    // GPU Downscale Check. Read supression flag for editing - enabled or suppressed
                    Privilege gpuDownscalePrivilege = this.IGraphicsAdapter.Accessible(SDeviceLCD.AspectName, _GPUDownscale);

                    // _GPUDownScaleSuppressed is static, so the value written by the most recently
                    // constructed non-cousin instance governs every instance's Parse. A
                    // GPUDownscale access of Privilege.Nobody makes Parse skip the whole downscale
                    // block.
                    _GPUDownScaleSuppressed = gpuDownscalePrivilege == Privilege.Nobody;

                    //FreeSync_Feature
                    usability.Supported = this.IGraphicsAdapter.Supported(FreeSync_Feature.MyName);
                    usability.Accessible = this.IGraphicsAdapter.Accessible(SDeviceLCD.AspectName, FreeSync_Feature.MyName);

                    // When Parse runs with a real driver, it rebuilds the FreeSync usability from
                    // the ADL result. It keeps only the Accessible value stored here.
                    this._UsabilityFreeSync.SetValue(usability);
                }
            }

            // The controllers are built for cousins too, over the Secured fields that the
            // SDeviceLCD constructor filled, so they must come after _S exists. The colour
            // controller receives all four common settings interfaces, including the 0912 one,
            // which Check allows to be null.
            this.ColorCorrectionController = new DevicePropertyColourCorrectionController(
                iDEMDeviceCommon2Settings, iDEMDeviceCommon2Settings2, iDEMDeviceCommon3Settings, iDEMDeviceCommon3Settings_0706
                , this.Hue_Current, this.Hue_Default, this.Hue_MaxValue, this.Hue_MinValue, this.Hue_Step, this.Hue_Adjustable
                , this.Saturation_Current, this.Saturation_Default, this.Saturation_MaxValue, this.Saturation_MinValue, this.Saturation_Step, this.Saturation_Adjustable
                , this.Brightness_Current, this.Brightness_Default, this.Brightness_MaxValue, this.Brightness_MinValue, this.Brightness_Step, this.Brightness_Adjustable
                , this.Contrast_Current, this.Contrast_Default, this.Contrast_MaxValue, this.Contrast_MinValue, this.Contrast_Step, this.Contrast_Adjustable
                , this.Temperature_Current, this.Temperature_Default, this.Temperature_MaxValue, this.Temperature_MinValue, this.Temperature_Step, this.Temperature_Adjustable
                , this.TemperatureState_Current, this.TemperatureState_Default
                , this.TemperatureSupported
                , this.TemperatureEDIDSupported
                , this.TemperatureUserSupported
                , this.UsabilityColorCorrection
                , this.UsabilityColorAdjustments
                , this.NullDriver);

            // The overdrive controller receives the RTC settings interface, which Check also
            // allows to be null after logging the gap.
            this._LcdOverdriveController = new DevicePropertyLcdOverdriveController(this.IGraphicsAdapter, iDEMDeviceLCDRtcSettings, this._LcdoEnabled_Current, this._LcdoEnabled_Default, this._LcdoCalibration_Current, this._LcdoCalibration_Default, this._LcdoCalibration_MaxValue, this._LcdoCalibration_MinValue, this._LcdoCalibration_Step, this._UsabilityLcdOverdrive, this.NullDriver);

            // The adapter is passed through an as cast to IRTGraphicsAdapter, so the controller
            // receives null if the adapter does not implement that interface.
            this.SplitDisplayController = new DevicePropertySplitDisplayController(this.IGraphicsAdapter as IRTGraphicsAdapter, this.SDState_Current, this.SDState_Default
                , this.SDMode_Current, this.SDMode_Default, this.SDModeList_Current, this.SDType_Current, this.SDSiblingList_Current, this.UsabilitySplitDisplay, this.NullDriver);

            this.CustomResolutionsController = new DevicePropertyCustomResController(iGraphicsAdapter, this.CustomResolutions_Current, this.CustomResolutions_Default, this.SelectedIndex_Current, this.SelectedIndex_Default, this.ActionType_Current, this.ActionType_Default, this.SLSMapIndexList_Current, this.CustomResolutions_Usability, this.NullDriver);

            // Only the first instance seeds the usability of colour adjustments, overdrive, split
            // display and custom resolutions. Cousins skip these adapter queries.
            if (!cousinAspect)
            {
                Usability usability;


                usability = new Usability(true);
                // Supported is always copied from colour correction, as UsabilityColorCorrection
                // stands after the colour controller was built. Accessible is copied too when it
                // is Everyone or AllExceptPRIRETIA. Otherwise the adapter is asked for the
                // adjustments entry under the colour name.
                usability.Supported = this.UsabilityColorCorrection.Value.Value.Supported;

                if ((int)Privilege.Everyone == (int)this.UsabilityColorCorrection.Value.Value.Accessible || (int)Privilege.AllExceptPRIRETIA == (int)this.UsabilityColorCorrection.Value.Value.Accessible)
                {
                    usability.Accessible = this.UsabilityColorCorrection.Value.Value.Accessible;
                }
                else
                {
                    usability.Accessible = this.IGraphicsAdapter.Accessible(ColourCorrection_Feature.ColorName, ColourCorrection_Feature.AdjustmentsName);
                }

                this.UsabilityColorAdjustments.SetValue(usability);
#region LCD_OVERDRIVE
                //LcdOverdrive_Feature
                usability = new Usability(true);
                // Overdrive, split display and custom resolutions all follow one pattern:
                // Supported comes from the feature name, and Accessible from the aspect name
                // together with the feature name.
                usability.Supported = this.IGraphicsAdapter.Supported(LcdOverdrive_Feature.MyName);
                usability.Accessible = this.IGraphicsAdapter.Accessible(SDeviceLCD.AspectName, LcdOverdrive_Feature.MyName);

                this._UsabilityLcdOverdrive.SetValue(usability);

#endregion
#region SplitDisplay
                usability = new Usability(true);

                usability.Supported = this.IGraphicsAdapter.Supported(SplitDisplayFeature.MyName);
                usability.Accessible = this.IGraphicsAdapter.Accessible(SDeviceLCD.AspectName, SplitDisplayFeature.MyName);

                this.UsabilitySplitDisplay.SetValue(usability);
#endregion
#region Custom_Resolutions
                usability = new Usability(true);

                usability.Supported = this.IGraphicsAdapter.Supported(CustomResolutionsFeature.MyName);
                usability.Accessible = this.IGraphicsAdapter.Accessible(SDeviceLCD.AspectName, CustomResolutionsFeature.MyName);

                this.CustomResolutions_Usability.SetValue(usability);
#endregion
            }
        }

        /// <summary>
        /// Determines whether the specified adapter CK relevant.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="aspectFilter">The aspect filter.</param>
        /// <param name="hAspectCreateList">List of h aspect creates.</param>
        /// <param name="hAspectDestroyList">List of h aspect destroys.</param>
        /// <returns><see cref="CheckType"/> of type detected</returns>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            // Every early exit returns CheckType_Unknown. The value becomes Success only after an
            // aspect has been added to adapter.AspectList. An exception anywhere is logged and
            // leaves the value as it stood at that point.
            CheckType returnValue = CheckType.CheckType_Unknown;

            IDEMDriverSettings_0601 p_IDEMDriverSettings = null;
            IDEMDeviceLCDSettings_0601 p_IDEMDeviceLCDSettings = null;
            IDEMDeviceCommon2Settings_0601 p_IDEMDeviceCommon2Settings = null;
            IDEMDeviceCommon2Settings_0912 p_IDEMDeviceCommon2Settings2 = null;
            IDEMDeviceCommon3Settings_0601 p_IDEMDeviceCommon3Settings = null;
            IDEMDeviceCommon3Settings_0706 p_IDEMDeviceCommon3Settings_0706 = null;
            IDEMMMVideoSettings_0804 p_IDEMDeviceLCDRtcSettings = null;

            try
            {
                // Creation stops without building anything if the adapter is null, is not an
                // IGraphicsAdapter, has no caste, or has a caste that is not an IGraphicsCaste.
                if (adapter == null)
                {
                    return returnValue;
                }

                IGraphicsAdapter igraphicsAdapter = adapter as IGraphicsAdapter;

                if (igraphicsAdapter == null)
                {
                    return returnValue;
                }

                if (adapter.Caste == null)
                {
                    return returnValue;
                }

                IGraphicsCaste graphicsCaste = adapter.Caste as IGraphicsCaste;

                if (graphicsCaste == null)
                {
                    return returnValue;
                }

                // CheckForNullDriver fixes the driver mode of every instance created here. With a
                // null driver no DEM interfaces are fetched, so all of them stay null.
                bool nullDriver = CheckForNullDriver(adapter, SDeviceLCD.AspectName);

                if (!nullDriver)
                {
                    // Each interface is looked up through G.GetIDEMI by its type's full name. A
                    // missing 0601 driver, LCD, Common2 or Common3 interface, or a missing Common3
                    // 0706 interface, ends the check with Unknown.
                    p_IDEMDriverSettings = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;

                    if (p_IDEMDriverSettings == null)
                    {
                        return returnValue;
                    }

                    p_IDEMDeviceLCDSettings = G.GetIDEMI(typeof(IDEMDeviceLCDSettings_0601).ToString()) as IDEMDeviceLCDSettings_0601;

                    if (p_IDEMDeviceLCDSettings == null)
                    {
                        return returnValue;
                    }

                    p_IDEMDeviceCommon2Settings = G.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0601).ToString()) as IDEMDeviceCommon2Settings_0601;

                    if (p_IDEMDeviceCommon2Settings == null)
                    {
                        return returnValue;
                    }

                    // The Common2 0912 interface is optional. A null result is logged, and
                    // creation continues with null passed on to the colour controller.
                    p_IDEMDeviceCommon2Settings2 = G.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0912).ToString()) as IDEMDeviceCommon2Settings_0912;

                    if (p_IDEMDeviceCommon2Settings2 == null)
                    {
                        LogMessages.LogError("_iDEMDeviceCommon2Settings2 equals NULL");
                    }

                    p_IDEMDeviceCommon3Settings = G.GetIDEMI(typeof(IDEMDeviceCommon3Settings_0601).ToString()) as IDEMDeviceCommon3Settings_0601;

                    if (p_IDEMDeviceCommon3Settings == null)
                    {
                        return returnValue;
                    }

                    p_IDEMDeviceCommon3Settings_0706 = G.GetIDEMI(typeof(IDEMDeviceCommon3Settings_0706).ToString()) as IDEMDeviceCommon3Settings_0706;

                    if (p_IDEMDeviceCommon3Settings_0706 == null)
                    {
                        return returnValue;
                    }

                    // The RTC settings interface is optional as well. It is logged when absent and
                    // passed on as null to the overdrive controller.
                    p_IDEMDeviceLCDRtcSettings = G.GetIDEMI(typeof(IDEMMMVideoSettings_0804).ToString()) as IDEMMMVideoSettings_0804;
                    if (p_IDEMDeviceLCDRtcSettings == null)
                    {
                        LogMessages.LogError("_iDEMDeviceLCDRtcSettings equals NULL");
                    }
                }

                string liteCoverage = null;

                // The lite coverage name is the aspect name followed by "2". It is checked with
                // both Available and Find on the adapter.
                liteCoverage = SDeviceLCD.AspectName + "2";

                bool isLiteAspect = false;

                // isLiteAspect is true in three cases: a null driver, any non-empty aspectFilter,
                // or an adapter that both has and finds the lite coverage entry.
                if (nullDriver)
                {
                    isLiteAspect = true;
                }
                else if (!aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase))
                {
                    isLiteAspect = true;
                }
                else
                {
                    if (igraphicsAdapter.Available(liteCoverage) && igraphicsAdapter.Find(liteCoverage))
                    {
                        isLiteAspect = true;
                    }
                }

                if (isLiteAspect)
                {
                    // On this path a null driver skips the inner block, so no instance is created
                    // and the result stays Unknown. Only a real driver enumerates displays here.
                    if (!nullDriver)
                    {
                        // Display enumeration needs the adapter state as an SGraphicsAdapter. With
                        // any other SAdapter type, this path creates nothing.
                        SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;

                    if (sGraphicsAdapter != null)
                    {
                            // firstFreeSyncRefresh is static and is set before the loop. Each
                            // non-cousin created while it is still true gets
                            // needToShowFreeSyncNotification. Parse clears the static flag once a
                            // notification has been sent, so displays created after that do not
                            // ask again.
                            firstFreeSyncRefresh = true;
                        ReadOnlyCollection<DisplayInfo> allDisplays = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                        foreach (DisplayInfo displayinfo in allDisplays)
                        {
                            // Only LCD displays for which IsLANLETRADisplay is true get an aspect
                            // here.
                            if (displayinfo.DisplayType == DisplayType.LCD
                                && displayinfo.IsLANLETRADisplay)
                            {
                                VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DeviceInfo info = new VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DeviceInfo();
                                info.DisplayIndex = displayinfo.DisplayIndex;
                                info.ControllerIndex = displayinfo.ControllerIndex;
                                info.ActualAdapterIndex = displayinfo.AdapterIndex;
                                // A display counts as Enabled only when DisplayStatus is true and
                                // AdapterIndex is not -1. For example, status true with
                                // AdapterIndex -1 gives Disabled. UpdateDeviceState applies the
                                // same rule later.
                                if (displayinfo.DisplayStatus && displayinfo.AdapterIndex != -1)
                                {
                                    info.DisplayState = DevicePropertyState.Enabled;
                                }
                                else
                                {
                                    info.DisplayState = DevicePropertyState.Disabled;
                                }

                                    bool cousinAspect;
                                    RT_DeviceLCD device_LCD = new RT_DeviceLCD(adapter, igraphicsAdapter, graphicsCaste
                                , p_IDEMDriverSettings, p_IDEMDeviceLCDSettings, p_IDEMDeviceCommon2Settings, p_IDEMDeviceCommon2Settings2, p_IDEMDeviceCommon3Settings, p_IDEMDeviceCommon3Settings_0706, p_IDEMDeviceLCDRtcSettings
                                    , nullDriver, info, out cousinAspect);

                                    // The new instance's feature count must equal
                                    // _NumberOfFeatures. On a mismatch the method returns at once,
                                    // and the rejected instance is never added to AspectList. The
                                    // return value is Unknown if this is the first display, but
                                    // Success if an earlier display was already added.
                                    int featureCount = device_LCD._S.Features.Length;

                                if (_NumberOfFeatures != featureCount)
                                {
                                    LogMessages.LogError("Expecting " + _NumberOfFeatures + " features, but got " + featureCount + " instead");
                                    return returnValue;
                                }

                                    // Each instance is added and Success is recorded before its
                                    // initial refresh. A later display's feature mismatch
                                    // therefore cannot undo this one.
                                    adapter.AspectList.Add(device_LCD);
                                returnValue = CheckType.CheckType_Success;
                                // Cousins skip the refresh and reset below and only get
                                // DoPreNotify. A non-cousin still flagged by firstFreeSyncRefresh
                                // is told to show the FreeSync notification on its first parse.
                                if (!cousinAspect)
                                {
                                        if (firstFreeSyncRefresh)
                                        {
                                            device_LCD.needToShowFreeSyncNotification = true;
                                        }

                                        // PrivateRefresh(false) reads driver state without
                                        // re-evaluating DeviceInfo. DoCancel then sets requested
                                        // values to the freshly read current ones, and clearing
                                        // both dirty flags makes the instance start out unchanged.
                                        device_LCD.PrivateRefresh(false);

                                    //We don't call DoGet because we want to simulate as if it's already been called
                                        device_LCD.DoCancel();

                                        device_LCD.HasChanges.Dirty = false;

                                        device_LCD.HasUpdated.Dirty = false;
                                    }

                                    // Notify the user so that things get kicked off.
                                    device_LCD.DoPreNotify();
                            }
                        }

                    }
                }
                else
                    {
                        // Without the lite conditions, one placeholder instance is created for the
                        // adapter. It is Disabled, uses controller 0, takes the adapter's own
                        // index as actual adapter index, and gets DisplayType.LCD as its display
                        // index, so its aspect name ends with that value.
                        DeviceInfo info = new DeviceInfo();

                        info.DisplayIndex = DisplayType.LCD;

                        info.ActualAdapterIndex = adapter.SAdapter.Index;
                        info.ControllerIndex = 0;
                        info.DisplayState = DevicePropertyState.Disabled;

                        bool cousinAspect;
                        RT_DeviceLCD device_LCD = new RT_DeviceLCD(adapter, igraphicsAdapter, graphicsCaste
                                , p_IDEMDriverSettings, p_IDEMDeviceLCDSettings, p_IDEMDeviceCommon2Settings, p_IDEMDeviceCommon2Settings2, p_IDEMDeviceCommon3Settings, p_IDEMDeviceCommon3Settings_0706, p_IDEMDeviceLCDRtcSettings
                            , nullDriver, info, out cousinAspect);

                        // Same feature-count guard as the lite path. Nothing has been added at
                        // this point, so a mismatch here always returns Unknown.
                        int featureCount = device_LCD._S.Features.Length;

                        if (_NumberOfFeatures != featureCount)
                        {
                            LogMessages.LogError("Expecting " + _NumberOfFeatures + " features, but got " + featureCount + " instead");
                            return returnValue;
                        }

                        adapter.AspectList.Add(device_LCD);
                        returnValue = CheckType.CheckType_Success;
                        if (!cousinAspect)
                        {
                            // The placeholder is Disabled, so Parse skips all hardware reads in
                            // this refresh. The split display check at the end of Parse still
                            // runs.
                            device_LCD.PrivateRefresh(false);

                            //We don't call DoGet because we want to simulate as if it's already been called
                            device_LCD.DoCancel();

                            device_LCD.HasChanges.Dirty = false;

                            device_LCD.HasUpdated.Dirty = false;
                        }

                        // DoPreNotify publishes a separate SDeviceLCD built from _S as SAspect,
                        // giving clients their first snapshot.
                        device_LCD.DoPreNotify();
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from interface lookup, construction or refresh are logged. The method
                // then returns whatever returnValue held at that point.
                LogMessages.Exception(e);
            }

            return returnValue;
        }

        /// <summary>
        /// to clean up conditions that may cause crashes
        /// </summary>
        public static void Cleanup()
        {
        }

        /// <summary>
        /// the method employed  to refresh the aspect and its features on request (parse driver settings)
        /// </summary>
        protected override void DoRefresh()
        {
            // A refresh requested through the base re-evaluates DeviceInfo first. The refreshes in
            // Check and at the end of DoApply pass false and keep the stored DeviceInfo.
            this.PrivateRefresh(true);
        }

        /// <summary>
        /// Private method that performs the actual refresh and update the internal structures.
        /// The method is called by _DoRefresh() and internaly to default the settings in e.g. DoValidate(SCCAA sCCAA)
        /// </summary>
        /// <param name="refreshDeviceInfo">if set to <c>true</c> [refresh device information].</param>
        private void PrivateRefresh(bool refreshDeviceInfo)
        {
            // With a real driver, the driver settings array aL is read for this adapter before
            // parsing. A nonzero status is logged and the method returns without parsing, so the
            // Secured values and DeviceInfo keep their previous state. A null driver goes straight
            // to Parse.
            if (!this.NullDriver)
            {
                int status = this._IDEMDriverSettings.Get(this.Adapter.SAdapter.Index, this.aL);

                if (status != 0)
                {
                    LogMessages.LogError("iDEMDriversSettings.Get failed with status " + status);
                    return;
                }

            this.Parse(refreshDeviceInfo);
            }
            else
            {
                this.Parse(refreshDeviceInfo);
            }
        }

        /// <summary>
        /// Finalizes the notification object used to return values to the client. It must initilize the result value "_sOut.". Please first:
        ///   * call _NoteChange(this) and 
        ///   * initialize "_sOut" using the resolved features values from the underlying aspect.
        ///   * [optional override] ensure the values in _sOut are valid.
        /// </summary>
        /// <returns>not used</returns>
        /// <remarks>
        /// Do not affect original HasChanges value, and do not follow ChangingState rules
        /// </remarks>
        protected override void DoPreNotify()
        {
            // NoteChange runs on _S before SAspect is rebuilt. The published SAspect is therefore
            // a new SDeviceLCD constructed from _S after the note.
            this._S.NoteChange();
            this.SAspect = new SDeviceLCD(this._S);
        }

        /// <summary>
        /// Performs the remaining aspect destruction functions
        /// </summary>
        protected override void DoDestroy()
        {
            // The stored delegates used to subscribe are removed here. After this the instance no
            // longer reacts to adapter updates or to caste pre-apply calls.
            this.IGraphicsAdapter.ValueUpdated -= this._DeviceLCDNotifyAdapterValueUpdated;
            ((RTCaste)this.Adapter.Caste).PreApplyValueChanges -= this.DeviceLCDPreApplyValueChanges;

            this.aL = null;
            this._IDEMDriverSettings = null;
            this._IDEMDeviceLCDSettings = null;
            this._IDEMDeviceCommon2Settings = null;
            this._IDEMDeviceCommon2Settings2 = null;
            this._IDEMDeviceCommon3Settings = null;
            this._IDEMDeviceCommon3Settings_0706 = null;

            this._IDEMDeviceLCDRtcSettings = null;
        }

        /// <summary>
        /// override this to Submit the applied values to CCC
        /// </summary>
        protected override void SubmitRequestedValue()
        {
            // Requested values reach the controllers only for an Enabled display, colour
            // correction first and overdrive second. SubmitCurrentValue below follows the same
            // rule for current values.
            if (DevicePropertyState.Enabled == this._S.DeviceInfo.DisplayState)
            {
                this.ColorCorrection_SubmitRequestedValue();
                this.LcdOverdrive_SubmitRequestedValue();
            }
        }

        /// <summary>
        /// override this to Submit the current values to CCC (as opposed to requested)
        /// </summary>
        protected override void SubmitCurrentValue()
        {
            if (DevicePropertyState.Enabled == this._S.DeviceInfo.DisplayState)
            {
                this.ColorCorrection_SubmitCurrentValue();
                this.LcdOverdrive_SubmitCurrentValue();
            }
        }

        /// <summary>
        /// determine if a particular feature has unapplied settings
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [has unapplied settings]; otherwise, <c>false</c>.
        /// </returns>
        public override bool UnApplied()
        {
            bool unApplied = false;

            // A disabled display reports nothing unapplied. Under a null driver, though, the base
            // decides regardless of DeviceInfo.
            if (DevicePropertyState.Enabled == this._S.DeviceInfo.DisplayState || this.NullDriver)
            {
                unApplied = base.UnApplied();
            }

            return unApplied;
        }

        /// <summary>
        /// Finalizes the transfer of the "clientSAspect" (client side values) into internal "runtime" values.<para />
        /// Once transfer is complete I can call <see cref="BaseRuntime.DoApply" />.
        /// If there has been any external conditions that would block the transfer I flag the abort Sub-Systerm system for this aspect <see cref="DoAbort" />.
        /// </summary>
        /// <param name="clientSAspect">The client aspect.</param>
        protected override void DoPut(SCCAA clientSAspect)
        {
            // For an Enabled display with a real driver, each requested value in the client copy
            // is taken over only where it differs from _S. Values the client left unchanged are
            // untouched. A client object that is not an SDeviceLCD is ignored.
            if (DevicePropertyState.Enabled == this._S.DeviceInfo.DisplayState && !this.NullDriver)
            {
                bool editedColor = false;

                SDeviceLCD sDeviceLCD = clientSAspect as SDeviceLCD;

                if (sDeviceLCD != null)
                {
                    #region LCD Info Setter

                    if (this._S.LCDInfoText.Control.Requested != sDeviceLCD.LCDInfoText.Control.Requested)
                    {
                        this._S.LCDInfoText.Control.Requested = sDeviceLCD.LCDInfoText.Control.Requested;
                    }

                    #endregion LCD Info Setter

                    #region LCD Image Scale Setter

                    if (this._S.LCDImageScaleControls.Control.Requested != sDeviceLCD.LCDImageScaleControls.Control.Requested)
                    {
                        this._S.LCDImageScaleControls.Control.Requested = sDeviceLCD.LCDImageScaleControls.Control.Requested;
                    }

                    #endregion LCD Image Scale Setter

                    // Only the requested FreeSync state is stored here. Nothing goes to ADL until
                    // DoApply compares it with the current state.
                    if (this._S.FreeSync.Control.Requested != sDeviceLCD.FreeSync.Control.Requested)
                    {
                        this._S.FreeSync.Control.Requested = sDeviceLCD.FreeSync.Control.Requested;
                    }

                    // Each controller reports whether it changed anything. While previewing, a
                    // colour edit is pushed at once through ApplyTempSettings, which is why
                    // DoApply submits colour values only when not previewing.
                    editedColor = this.ColorCorrectionController.Put(this._S, sDeviceLCD);


                    if (this.Previewing)
                    {
                        if (editedColor)
                        {
                            this.ColorCorrection_SubmitRequestedValue();
                        }
                    }

                    // editedColor is overwritten with the overdrive result, so the second preview
                    // check reflects the overdrive controller alone.
                    editedColor = this._LcdOverdriveController.Put(this._S, sDeviceLCD);

                    if (this.Previewing)
                    {
                        if (editedColor)
                        {
                            this.LcdOverdrive_SubmitRequestedValue();
                        }
                    }

                    // Split display and custom resolution puts have no preview step here. Their
                    // requested values wait for the apply.
                    this.SplitDisplayController.Put(this._S, sDeviceLCD);
                    this.CustomResolutionsController.Put(this._S, sDeviceLCD);
                }
            }

            // Under a null driver, only split display requests are accepted. Every other client
            // edit is dropped.
            if (this.NullDriver)
            {
                SDeviceLCD sDeviceLCD = clientSAspect as SDeviceLCD;

                if (sDeviceLCD != null)
                {
                    #region Split Display

                    this.SplitDisplayController.Put(this._S, sDeviceLCD);

                    #endregion Split Display
                }
            }
        }

        /// <summary>
        /// Constructor for DoGet to import the current Aspect's runtime settings into clientSAspect.
        /// </summary>
        /// <returns>The new SAdapter of the aspect with the Userfull settings from the runtime Aspect instance.</returns>
        /// <remarks>
        /// DoGet is done in 3 parts, TransferSetting, NoteChanges, and update LstH.
        /// </remarks>
        protected override SCCAA DoGet()
        {
            // Clients always get a new SDeviceLCD constructed from _S, not _S itself.
            SDeviceLCD sDeviceLCD = new SDeviceLCD(this._S);

            return sDeviceLCD;
        }

        /// <summary>
        /// Finalizes the return of the current aspect internal values for notification for a change.
        /// </summary>
        /// <returns>A clone of the internal reference of <see cref="BaseRuntime.SAspect" /></returns>
        protected override sealed SCCAA DoRealGet()
        {
            // Unlike DoGet, this returns the live _S itself. Changes a caller makes to the result
            // act on this aspect's own settings.
            return this._S;
        }

        /// <summary>
        /// Toggles Panel settings alone (not touching the LANLETRA stretch settings). This action does not occur in SD
        /// </summary>
        public void TogglePanelSettings()
        {
            // Nothing happens while the adapter is being destroyed. Exceptions thrown during the
            // put or the apply are logged.
            if (!((IRTAdapter)this.Adapter).Destroying)
            {
                try
                {
                    lock (this.LockCCAA)
                    {
                        SDeviceLCD sDeviceLcd = this.DoGet() as SDeviceLCD;
                        // The new scale starts as the current scale and is then chosen from the
                        // requested one. GPU_SCALING becomes IMAGE_EXPANSION, while
                        // IMAGE_EXPANSION and ASPECT_RATIO_SCALING both become GPU_SCALING. Any
                        // other requested value keeps the current scale. For example, requested
                        // ASPECT_RATIO_SCALING with current IMAGE_EXPANSION yields GPU_SCALING.
                        LCDImageScale imageScaleCurrent = sDeviceLcd.LCDImageScaleControls.Control.Current;
                        IMAGESCALE scale = imageScaleCurrent.CurrentImageScale;
                        LCDImageScale imageScaleRequested = sDeviceLcd.LCDImageScaleControls.Control.Requested;
                        IMAGESCALE newImageScale = imageScaleRequested.CurrentImageScale;
                        switch (newImageScale)
                        {
                            case IMAGESCALE.GPU_SCALING:
                                scale = IMAGESCALE.IMAGE_EXPANSION;
                                break;

                            case IMAGESCALE.IMAGE_EXPANSION:
                                scale = IMAGESCALE.GPU_SCALING;
                                break;

                            case IMAGESCALE.ASPECT_RATIO_SCALING:
                                scale = IMAGESCALE.GPU_SCALING;
                                break;
                        }

                        // Only CurrentImageScale changes in the requested value, so the GPU
                        // downscaling flags stay as they were requested. The value is assigned
                        // back to Requested, and the DoGet copy is then put and applied through
                        // the component.
                        LCDImageScale newImageScaleRequested = sDeviceLcd.LCDImageScaleControls.Control.Requested;
                        newImageScaleRequested.CurrentImageScale = scale;
                        sDeviceLcd.LCDImageScaleControls.Control.Requested = newImageScaleRequested;

                        this.Put(sDeviceLcd);
                        this.IRTComponent.Apply();
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
        }

        #region COLOR

        /// <summary>
        /// submits the requested value.
        /// </summary>
        private void ColorCorrection_SubmitRequestedValue()
        {
            // ApplyTempSettings sends the requested colour values from _S. It serves as the
            // preview path in DoPut and DoFactory, and as the non-preview path in DoApply.
            this.ColorCorrectionController.ApplyTempSettings(this._S);
        }

        /// <summary>
        /// LCDs the over drive_ submit requested value.
        /// </summary>
        private void LcdOverdrive_SubmitRequestedValue()
        {
            this._LcdOverdriveController.ApplyTempSettings(this._S);
        }

        /// <summary>
        /// submits the current value.
        /// </summary>
        private void ColorCorrection_SubmitCurrentValue()
        {
            // Current colour values are sent back by SubmitCurrentValue, and by DoCancel while
            // previewing after a reset.
            this.ColorCorrectionController.SubmitCurrentValue(this._S);
        }

        /// <summary>
        /// LCDs the over drive_ submit current value.
        /// </summary>
        private void LcdOverdrive_SubmitCurrentValue()
        {
            this._LcdOverdriveController.SubmitCurrentValue(this._S);
        }
        #endregion COLOR

        /// <summary>
        /// Updates the device information.
        /// This method triggers the DoPreNotify method calling in RTCCCCL
        /// </summary>
        private void UpdateDeviceState()
        {
            // The display list is read from OldSAdapter. Callers must store the newest adapter
            // state there first, as NotifyeeValueUpdated does before it refreshes.
            SGraphicsAdapter actualAdapter = this.OldSAdapter as SGraphicsAdapter;
            DeviceInfo newInfo = new DeviceInfo();

            newInfo.DisplayIndex = this._S.DeviceInfo.DisplayIndex;
            // A display missing from the list ends up Disabled, with controller index and adapter
            // index both -1.
            newInfo.DisplayState = DevicePropertyState.Disabled;
            newInfo.ControllerIndex = -1;
            newInfo.ActualAdapterIndex = -1;

            ReadOnlyCollection<DisplayInfo> allDisplays = actualAdapter.DisplaysManagerInfo.GetAvailableDisplays();
            foreach (DisplayInfo displayInfo in allDisplays)
            {
                // Only the first entry with a matching DisplayIndex is used. Example: display 4
                // reported with status true on adapter 1, controller 0 gives Enabled,
                // ActualAdapterIndex 1 and ControllerIndex 0. The same entry with adapter -1 stays
                // Disabled but still records -1 and controller 0.
                if (displayInfo.DisplayIndex == newInfo.DisplayIndex)
                {
                    if (displayInfo.DisplayStatus && displayInfo.AdapterIndex != -1)
                    {
                        newInfo.DisplayState = DevicePropertyState.Enabled;
                    }
                    newInfo.ActualAdapterIndex = displayInfo.AdapterIndex;
                    newInfo.ControllerIndex = displayInfo.ControllerIndex;
                    break;

                }
            }

            // Nothing changes when the new info equals the stored one. A move from Disabled to
            // Enabled requests the FreeSync notification for the next parse. The new info is then
            // cloned into the existing DeviceInfo, and HasUpdated is marked dirty.
            if (!this._S.DeviceInfo.Equals(newInfo))
            {
                if (this._S.DeviceInfo.DisplayState == DevicePropertyState.Disabled
                    && newInfo.DisplayState == DevicePropertyState.Enabled)
                {
                    needToShowFreeSyncNotification = true;
                }

                this._S.DeviceInfo.CloneInfo(newInfo);
                this.HasUpdated.Dirty = true;
            }
        }

        /// <summary>
        /// Parses the driver settings array and update internal structures.
        /// </summary>
        /// <param name="refreshDeviceInfo">if set to <c>true</c> [refresh device information].</param>
        private void Parse(bool refreshDeviceInfo)
        {
            // When requested, DeviceInfo is re-evaluated first, so the Enabled check below sees
            // the new state.
            if (refreshDeviceInfo)
            {
                this.UpdateDeviceState();
            }

            if (!this.NullDriver)
            {
                int status = -1;

                // All hardware reads are skipped for a disabled display. The Secured values keep
                // whatever an earlier parse stored.
                if (DevicePropertyState.Enabled == this._S.DeviceInfo.DisplayState)
                {
                    // LCD Info variables definition

                    #region LCD_INFO
                    #region LCD_INFO_CODE
                    LCDDDCStruct LCDDDCInfoStruct = new LCDDDCStruct();

                    if (!this.NullDriver)
                    {
                        status = this._IDEMDeviceLCDSettings.GetLCDDDCInfo(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, ref LCDDDCInfoStruct);

                        if (status != 0)
                        {
                            LogMessages.LogError("iDEMDeviceLCDSettings.GetLCDDDCInfo failed with status " + status);
                        }
                    }

                    // The default LCD info is text built from the DDC data. For example, a maximum
                    // of 1920 by 1080 at 60 gives "1920x1080" and "60". A failed DDC read is only
                    // logged. Current is then copied from the default exposed by _S.
                    this._LCDInfo_Default.SetValue(new LCDInfo(LCDDDCInfoStruct.MaxResolutionX + "x" + LCDDDCInfoStruct.MaxResolutionY, LCDDDCInfoStruct.MaxRefreshRate.ToString()));
                    this._LCDInfo_Current.SetValue(this._S.LCDInfoText.Control.Default);
                    #endregion LCD_INFO_CODE


                    #region LCD_IMAGE_SCALE
                    #region LCD_IMAGE_SCALE_CODE
                    // Both scale values start as new objects built from the stored ones. They are
                    // written back only after downscaling and scale mode have been decided.
                    LCDImageScale LCDImageScaleDefault = new LCDImageScale(this._LCDImageScale_Default.Value.Value);
                    LCDImageScale LCDImageScaleCurrent = new LCDImageScale(this._LCDImageScale_Current.Value.Value);

                    #region GPU_SCALING
                    #region GPU_SCALING_CODE
                    //Properties functionality check for Downscale
                    if (!_GPUDownScaleSuppressed)
                    {
                        // Without an ADL answer, both downscale states stay 1 and caps stay false.
                        // A missing Property_Get therefore reads as enabled by default and
                        // currently. Support stays false unless Downscaling_Caps returns 0 with a
                        // value of 1.
                        bool downScaleCaps = false;
                        int globalCurrentDownscaleState = 1;
                        int globalDefaultDownscaleState = 1;
                        int downScaleCapsValue = 1;

                        if (!this.NullDriver && ADL.ADL.ADL_Display_Downscaling_Caps != null
                            && ADL.ADL.ADL_Display_Downscaling_Caps(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, out downScaleCapsValue) == 0)
                        {
                            // Caps count as supported only for a value of exactly 1.
                            downScaleCaps = (1 == downScaleCapsValue);
                        }
                        else
                        {
                            LogMessages.LogError("FAILED: ADL.ADL.ADL_Display_Downscaling_Caps");
                        }

                        // The property request carries DOWNSCALE_ID and its marshalled size. ADL
                        // fills iCurrent and iDefault, and the return value of the Get call is not
                        // checked.
                        ADLDisplayProperty propertySettings = new ADLDisplayProperty();
                        propertySettings.iPropertyType = DOWNSCALE_ID;
                        propertySettings.iSize = Marshal.SizeOf(propertySettings);

                        //Status check for Downscale
                        if (!this.NullDriver && ADL.ADL.ADL_Display_Property_Get != null)
                        {
                            ADL.ADL.ADL_Display_Property_Get(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, ref propertySettings);

                            globalCurrentDownscaleState = propertySettings.iCurrent;
                            globalDefaultDownscaleState = propertySettings.iDefault;
                        }

                        LCDImageScaleDefault.GPUDownScalingEnabled = globalDefaultDownscaleState == 1;
                        LCDImageScaleDefault.GPUDownScalingSupported = downScaleCaps;
                        LCDImageScaleCurrent.GPUDownScalingEnabled = globalCurrentDownscaleState == 1;
                        LCDImageScaleCurrent.GPUDownScalingSupported = downScaleCaps;

                        // When downscaling is currently on and supported, ADL_CDS_UnsafeMode_Set
                        // is called with 1 for this adapter on every parse that reaches this
                        // point.
                        if (globalCurrentDownscaleState == 1)
                        {
                            if (downScaleCaps)
                            {
                                if (ADL.ADL.ADL_CDS_UnsafeMode_Set != null)
                                {
                                    ADL.ADL.ADL_CDS_UnsafeMode_Set(this._S.DeviceInfo.ActualAdapterIndex, 1);
                                }
                            }
                        }
                    }
                    #endregion GPU_SCALING_CODE
                    #endregion GPU_SCALING

                    #region Image_Expantion
                    #region IMAGE_EXPANTION_CODE
                    // Image expansion reads three raw values, and only nRaw1 == 1 counts as
                    // expansion on. The preserved aspect ratio values start at 1, so if the ADL
                    // entry point is missing they read as preserved both by default and currently.
                    bool imageExpansionStatus = false;
                    int nRaw = -1;
                    int nRaw1 = -1;
                    int nRaw2 = -1;

                    int isPreservedAspectRatioDefault = 1;
                    int isPreservedAspectRatioCurrent = 1;
                    int preservedAspectRatioCaps = 1;

                    if (!this.NullDriver && ADL.ADL.ADL_Display_PreservedAspectRatio_Get != null)
                    {
                        ADL.ADL.ADL_Display_PreservedAspectRatio_Get(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, ref isPreservedAspectRatioDefault, ref isPreservedAspectRatioCurrent, ref preservedAspectRatioCaps);
                    }

                    //Properties functionality check for Image Expansion
                    if (ADL.ADL.ADL_Display_ImageExpansion_Get != null && ADL.ADL.ADL_Display_ImageExpansion_Get(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, ref nRaw, ref nRaw1, ref nRaw2) == 0)
                    { // ADL_Display_ImageExpansionCaps_Get
                        imageExpansionStatus = nRaw1 == 1 ? true : false;
                    }
                    else
                    {
                        LogMessages.LogError("FAILED: ADL.ADL.ADL_Display_ImageExpansion_Get");
                    }

                    //Prepare the Display for Deault No State Supported
                    LCDImageScaleDefault.CurrentImageScale = IMAGESCALE.GPU_SCALING;

                    // The default scale is always GPU_SCALING. When the preserved-ratio default is
                    // nonzero, the current scale comes from hardware. Expansion on with current
                    // ratio 1 gives ASPECT_RATIO_SCALING, expansion on with any other ratio gives
                    // IMAGE_EXPANSION, and expansion off gives GPU_SCALING.
                    if (isPreservedAspectRatioDefault != 0)
                    {
                        if (imageExpansionStatus)
                        {
                            if (isPreservedAspectRatioCurrent == 1)
                            {
                                LCDImageScaleCurrent.CurrentImageScale = IMAGESCALE.ASPECT_RATIO_SCALING;
                            }
                            else
                            {
                                LCDImageScaleCurrent.CurrentImageScale = IMAGESCALE.IMAGE_EXPANSION;
                            }
                        }
                        else
                        {
                            LCDImageScaleCurrent.CurrentImageScale = IMAGESCALE.GPU_SCALING;
                        }
                    }
                    else
                    {
                        // With a zero preserved-ratio default, the scale saved by DoApply wins. It
                        // is read under graphicsKey with key CurrentImageScale,adapter,display;
                        // adapter 0 and display 2, for example, give CurrentImageScale,0,2.
                        // Enum.TryParse is case-sensitive here and also accepts numeric text. If
                        // parsing fails, the hardware-derived choice is used instead.
                        string value = Settings.ReadSetting(graphicsKey, CurrentImageScale_Key + "," + this._S.DeviceInfo.ActualAdapterIndex + "," + this._S.DeviceInfo.DisplayIndex);
                        IMAGESCALE savedImageScale;

                        if (!Enum.TryParse<IMAGESCALE>(value, out savedImageScale))
                        {
                            if (imageExpansionStatus)
                            {
                                if (isPreservedAspectRatioCurrent == 1)
                                {
                                    LCDImageScaleCurrent.CurrentImageScale = IMAGESCALE.ASPECT_RATIO_SCALING;
                                }
                                else
                                {
                                    LCDImageScaleCurrent.CurrentImageScale = IMAGESCALE.IMAGE_EXPANSION;
                                }
                            }
                            else
                            {
                                LCDImageScaleCurrent.CurrentImageScale = IMAGESCALE.GPU_SCALING;
                            }
                        }
                        else
                        {
                            LCDImageScaleCurrent.CurrentImageScale = savedImageScale;
                        }
                    }
                    #endregion IMAGE_EXPANTION_CODE
                    #endregion Image_Expantion

                    // Default is written after current. From OSVersion 3 up, default is then
                    // overwritten with the current scale, so after each parse the two carry the
                    // same value.
                    this._LCDImageScale_Current.SetValue(LCDImageScaleCurrent);
                    this._LCDImageScale_Default.SetValue(LCDImageScaleDefault);

                    if ((int)Utilities.OSVersion >= 3)
                    {
                        this._LCDImageScale_Default.SetValue(LCDImageScaleCurrent);
                    }

                    #endregion
                    #endregion LCD_IMAGE_SCALE

                    //ColorCorrectionController and DevicePropertyLcdOverdrieController;
                    this.ColorCorrectionController.Parse(this._S);
                    // The colour, overdrive and split display controllers parse after image scale,
                    // all reading the same _S.
                    this._LcdOverdriveController.Parse(this._S);

                    #region Split_Display
                    #region Split_Display_CODE
                    // Split Display
                    this.SplitDisplayController.Parse(this._S);
                    #endregion Split_Display_CODE
                    #endregion Split_Display

                    #region FREE_SYNC
                    // FreeSync counts as available only when ADL2_Display_FreeSyncState_Get exists
                    // and returns 0. Supported mirrors Available, and Accessible is carried over
                    // from the value the constructor stored. A state greater than zero means on,
                    // for both the default and the current value.
                    bool isFreeSyncAvailable = false;
                    int isFreeSyncSupported = 0;
                    int freeSyncCapabilitiesMask = 0;
                    int freeSyncStateDefault = 0;
                    int freeSyncStateCurrent = 0;

                    if (!this.NullDriver)
                    {
                        if (ADL.ADL.ADL2_Display_FreeSyncState_Get != null)
                        {
                            status = ADL.ADL.ADL2_Display_FreeSyncState_Get(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, out freeSyncStateCurrent, out freeSyncStateDefault, out isFreeSyncSupported, out freeSyncCapabilitiesMask);
                            if (status == 0)
                            {
                                isFreeSyncAvailable = true;
                            }
                            else
                            {
                                LogMessages.LogError("ADL2_Display_FreeSyncState_Get failed with status " + status);
                            }
                        }
                        Usability UsabilityFreeSync;
                        UsabilityFreeSync = new Usability();
                        UsabilityFreeSync.Available = isFreeSyncAvailable;
                        UsabilityFreeSync.Supported = UsabilityFreeSync.Available;
                        UsabilityFreeSync.Accessible = this._UsabilityFreeSync.Value.Value.Accessible;

                        this._UsabilityFreeSync.SetValue(UsabilityFreeSync);
                        this._FreeSync_Default.SetValue(freeSyncStateDefault > 0);
                        this._FreeSync_Current.SetValue(freeSyncStateCurrent > 0);
                    }
                    else
                    {
                        Usability UsabilityFreeSync;
                        UsabilityFreeSync = new Usability(true);
                        UsabilityFreeSync.Supported = false;
                        UsabilityFreeSync.Available = false;

                        this._UsabilityFreeSync.SetValue(UsabilityFreeSync);
                    }
                    #endregion FREE_SYNC
                    this.CustomResolutionsController.Parse(this._S);
                    #region FREE_SYNC_EEUSTATEMENT

                    // The notification is sent only while FreeSync is available and currently off.
                    // If FreeSync is on or unavailable, the flag stays set and is retried on later
                    // parses. Sending clears the static firstFreeSyncRefresh, and the event
                    // carries the display and adapter indexes as text.
                    if (needToShowFreeSyncNotification)
                    {
                        if (this._UsabilityFreeSync.Value.Value.Available && !this._FreeSync_Current.Value.Value)
                        {
                            firstFreeSyncRefresh = false;
                            string[] freeSync_Notification_Eeu_Event = { Start_Name, EEU_NAME, EEU_ACE23_NAME, this._S.DeviceInfo.DisplayIndex.ToString(), this._S.DeviceInfo.ActualAdapterIndex.ToString() };
                            Communications.CallMOM(freeSync_Notification_Eeu_Event);
                            needToShowFreeSyncNotification = false;
                        }
                    }
                    #endregion FREE_SYNC_EEUSTATEMENT
                    #endregion
                }
            }
            else
            {
                //in null driver, reset
                this.ColorCorrectionController.Parse(this._S);
                // Under a null driver, the colour controller is parsed and then reset, and split
                // display is still parsed, whatever the DeviceInfo says.
                this._LcdOverdriveController.Parse(this._S);

                this.ColorCorrectionController.Reset(this._S);

                #region NUL_DRIVER_REFRESH
                // Split Display
                this.SplitDisplayController.Parse(this._S);
                #endregion NUL_DRIVER_REFRESH

            }

            // This check runs in every mode. While split display is on with Stretched type, the
            // aspect usability becomes unsupported. It is rebuilt from a plain Usability with only
            // Available copied over, so its other fields keep that constructor's values.
            if (this.SDState_Current.Value.Value)
            {
                if (this.SDType_Current.Value.Value == SplitDisplayType.Stretched)
                {
                    Usability usability;
                    usability = new Usability();
                    usability.Available = this._UsabilityAspect.Value.Value.Available;
                    usability.Supported = false;
                    this._UsabilityAspect.SetValue(usability);
                }
            }
        }
        #region FreeSync Toggle

        /// <summary>
        /// Gets the graphics adapter that actually drives the display of the given aspect settings.
        /// </summary>
        /// <param name="s_">the aspect settings</param>
        /// <param name="adapter_">the adapter used as a fallback</param>
        /// <returns>the matching graphics adapter, or the fallback adapter's one</returns>
        private SGraphicsAdapter GetActualSGraphicsAdapter(SDeviceLCD s_, HAdapter adapter_)
        {
            // Returns the state of the caste adapter whose index equals the display's
            // ActualAdapterIndex. With no match, such as index -1, it logs and falls back to
            // adapter_'s own state. That fallback is null if the state is not an SGraphicsAdapter.
            SGraphicsAdapter toReturn = null;

            var caste = adapter_.Caste.SCaste.ICaste;

            foreach (HAdapter cousin in adapter_.Caste.AdapterList)
            {
                if (cousin.SAdapter.Index == s_.DeviceInfo.ActualAdapterIndex)
                {
                    toReturn = cousin.SAdapter as SGraphicsAdapter;
                    break;
                }
            }

            if (toReturn == null)
            {
                toReturn = adapter_.SAdapter as SGraphicsAdapter;
                LogMessages.LogError("Unable to obtain actual graphics adapter with index: " + s_.DeviceInfo.ActualAdapterIndex);
            }

            return toReturn;
        }
        #endregion FreeSync Toggle

        /// <summary>
        /// this method was created to cancel all values on the requested type
        /// </summary>
        protected override void DoCancel()
        {
            // Cancel acts only on an Enabled display with a real driver. Each field with unapplied
            // edits gets its requested value set back to current.
            if (DevicePropertyState.Enabled == this._S.DeviceInfo.DisplayState && !this.NullDriver)
            {
                bool editedColor = false;

                if (this._S.LCDInfoText.Control.UnApplied())
                {
                    this._S.LCDInfoText.Control.Requested = this._S.LCDInfoText.Control.Current;
                }

                //#Image_Scale
                if (this._S.LCDImageScaleControls.Control.UnApplied())
                {
                    this._S.LCDImageScaleControls.Control.Requested = this._S.LCDImageScaleControls.Control.Current;
                }

                if (this._S.FreeSync.Control.UnApplied())
                {
                    this._S.FreeSync.Control.Requested = this._S.FreeSync.Control.Current;
                }

                // Reset returns true when it changed requested colour values. While previewing,
                // the reset values are pushed with ApplyTempSettings, and the current values are
                // then submitted.
                if (this.ColorCorrectionController.Reset(this._S))
                {
                    editedColor = true;

                    if (this.Previewing)
                    {
                        this.ColorCorrectionController.ApplyTempSettings(this._S);
                    }
                }

                if (this.Previewing)
                {
                    if (editedColor)
                    {
                        this.ColorCorrection_SubmitCurrentValue();
                    }
                }

                // editedColor is not cleared after the colour block. While previewing, a colour
                // reset alone therefore also causes the overdrive current values to be submitted.
                if (this._LcdOverdriveController.Reset(this._S))
                {
                    editedColor = true;

                    if (this.Previewing)
                    {
                        this._LcdOverdriveController.ApplyTempSettings(this._S);
                    }
                }

                if (this.Previewing)
                {
                    if (editedColor)
                    {
                        this.LcdOverdrive_SubmitCurrentValue();
                    }
                }

                // Split display and custom resolutions are reset without any preview submission.
                this.SplitDisplayController.Reset(this._S);

                this.CustomResolutionsController.Reset(this._S);
            }
        }

        /// <summary>
        /// this method was created to apply all changes queued
        /// </summary>
        protected override void DoApply()
        {
            // Apply runs only for an Enabled display with a real driver. If any of filterChange,
            // colorEdited, lcdOverdriveEdited or customResolutionsChanges ends up true, the
            // refresh at the end runs. suckAndApply asks the caste for a later mode refresh.
            if (DevicePropertyState.Enabled == this._S.DeviceInfo.DisplayState && !this.NullDriver)
            {
                bool filterChange = false;
                bool colorEdited = false;
                bool lcdOverdriveEdited = false;
                bool customResolutionsChanges = false;
                bool suckAndApply = false;

                int status = 0;

                try
                {
                    // A changed LCD info value is not sent anywhere. It only triggers the refresh
                    // and cancel at the end.
                    if (this._S.LCDInfoText.Control.Current != this._S.LCDInfoText.Control.Requested)
                    {
                        filterChange = true;
                    }

                    if (this._S.LCDImageScaleControls.Control.Current != this._S.LCDImageScaleControls.Control.Requested)
                    {
                        if (!this.NullDriver)
                        {
                            // A changed downscale flag is written as property DOWNSCALE_ID with
                            // iCurrent 1 or 0. suckAndApply is set even when the ADL setter is
                            // missing.
                            if (this._S.LCDImageScaleControls.Control.Current.GPUDownScalingEnabled != this._S.LCDImageScaleControls.Control.Requested.GPUDownScalingEnabled)
                            {
                                ADLDisplayProperty propertySettings = new ADLDisplayProperty();
                                propertySettings.iPropertyType = DOWNSCALE_ID;
                                propertySettings.iSize = Marshal.SizeOf(propertySettings);
                                propertySettings.iCurrent = this._S.LCDImageScaleControls.Control.Requested.GPUDownScalingEnabled ? 1 : 0;

                                if (ADL.ADL.ADL_Display_Property_Set != null)
                                {
                                    status = ADL.ADL.ADL_Display_Property_Set(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, ref propertySettings);
                                }

                                suckAndApply = true;
                            }

                            if (this._S.LCDImageScaleControls.Control.Current.CurrentImageScale != this._S.LCDImageScaleControls.Control.Requested.CurrentImageScale)
                            {
                                // Scale changes need both ADL setters. IMAGE_EXPANSION turns
                                // expansion on, ASPECT_RATIO_SCALING turns preserved ratio on, and
                                // any other value turns expansion off. Below OSVersion 3 the other
                                // setting is also written: ratio 0, expansion 1 and ratio 0
                                // respectively. For example, requesting IMAGE_EXPANSION on
                                // OSVersion 2 makes two calls, ratio 0 and then expansion 1.
                                if (ADL.ADL.ADL_Display_PreservedAspectRatio_Set != null && ADL.ADL.ADL_Display_ImageExpansion_Set != null)
                                { // ADL_Display_ImageExpansion_Set
                                    if (this._S.LCDImageScaleControls.Control.Requested.CurrentImageScale == IMAGESCALE.IMAGE_EXPANSION)
                                    {
                                        if ((int)Utilities.OSVersion < 3)
                                        {
                                            status = ADL.ADL.ADL_Display_PreservedAspectRatio_Set(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, 0);
                                        }
                                        status = ADL.ADL.ADL_Display_ImageExpansion_Set(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, 1);
                                    }
                                    else
                                    {
                                        if (this._S.LCDImageScaleControls.Control.Requested.CurrentImageScale == IMAGESCALE.ASPECT_RATIO_SCALING)
                                        {
                                            status = ADL.ADL.ADL_Display_PreservedAspectRatio_Set(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, 1);

                                            if ((int)Utilities.OSVersion < 3)
                                            {
                                                status = ADL.ADL.ADL_Display_ImageExpansion_Set(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, 1);
                                            }
                                        }
                                        else
                                        {
                                            if ((int)Utilities.OSVersion < 3)
                                            {
                                                status = ADL.ADL.ADL_Display_PreservedAspectRatio_Set(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, 0);
                                            }

                                            status = ADL.ADL.ADL_Display_ImageExpansion_Set(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, 0);

                                        }
                                    }

                                    // The requested scale name is saved under
                                    // CurrentImageScale,adapter,display, so Parse can restore it
                                    // when the preserved-ratio default is 0. It is written after
                                    // the ADL calls, whatever their status.
                                    string registryKey = CurrentImageScale_Key + "," + this._S.DeviceInfo.ActualAdapterIndex + "," + this._S.DeviceInfo.DisplayIndex;
                                    Settings.WriteSetting(graphicsKey, registryKey, this._S.LCDImageScaleControls.Control.Requested.CurrentImageScale.ToString());
                                }

                                // status holds only the result of the last ADL call made, so an
                                // earlier failure in the sequence is overwritten. If the scale
                                // setters are missing, it holds the downscale result or 0.
                                if (status != 0)
                                {
                                    LogMessages.LogError("FAILED :ADL_Display_ImageExpansion_Set with status " + status);
                                }
                            }
                        }

                        // Any image scale difference, whether in downscaling or in mode, marks
                        // filterChange.
                        filterChange = true;
                    }

                    // Colour and overdrive values are submitted here only when not previewing,
                    // because DoPut already submitted them while previewing.
                    if (this.ColorCorrectionController.Apply(this._S))
                    {
                        colorEdited = true;
                    }

                    if (!this.Previewing)
                    {
                        if (colorEdited)
                        {
                            this.ColorCorrection_SubmitRequestedValue();
                        }
                    }

                    if (this._LcdOverdriveController.Apply(this._S))
                    {
                        lcdOverdriveEdited = true;
                    }

                    if (!this.Previewing)
                    {
                        if (lcdOverdriveEdited)
                        {
                            this.LcdOverdrive_SubmitRequestedValue();
                        }
                    }

                    // When split display is visible to PRIRETIA, the post-apply hook is subscribed
                    // for this apply and the caste is asked not to revert. The hook removes itself
                    // once it runs.
                    if (this._S.SplitDisplay.Usability.VisibleToPRIRETIA)
                    {
                        ((RTCaste)this.Adapter.Caste).PostApplyValueChanges += this.DeviceLCDPostApplyValueChanges;
                        IGraphicsCaste.RequestNoRevertApplyLater();
                    }

                    // FreeSync
                    if (this._S.FreeSync.Control.Current != this._S.FreeSync.Control.Requested)
                    {
                        // FreeSync on is written as state 7 and off as 0, with 0 as the last
                        // argument, and a failure is only logged. Any FreeSync difference, even
                        // one that failed, cancels a pending notification and forces the closing
                        // refresh.
                        if (!this.NullDriver && ADL.ADL.ADL2_Display_FreeSyncState_Set != null)
                        {
                            int freeSyncState = 0;
                            if (this._S.FreeSync.Control.Requested)
                            {
                                freeSyncState = 7;
                            }
                            int freeSyncStatus = ADL.ADL.ADL2_Display_FreeSyncState_Set(this._S.DeviceInfo.ActualAdapterIndex, this._S.DeviceInfo.DisplayIndex, freeSyncState, 0);
                            if (freeSyncStatus != 0)
                            {
                                LogMessages.LogError("ADL2_Display_FreeSyncState_Set failed with status " + freeSyncStatus);
                            }
                        }
                        this.needToShowFreeSyncNotification = false;
                        filterChange = true;
                    }
                    //Custom Resolutions
                    customResolutionsChanges = this.CustomResolutionsController.Apply(this._S);               

                    // A downscale change asks the caste for a later mode refresh of the actual
                    // adapter, and for no revert.
                    if (suckAndApply)
                    {    
                        IGraphicsCaste.RequestRefreshAdapterModeLater(this._S.DeviceInfo.ActualAdapterIndex);
                        IGraphicsCaste.RequestNoRevertApplyLater();                    
                    }
                }
                catch (Exception e)
                {
                    // An exception skips the remaining steps, but flags already set still trigger
                    // the refresh below.
                    LogMessages.Exception(e);
                }

                // The closing refresh reads hardware again without re-evaluating DeviceInfo.
                // DoCancel then sets requested values to the new current ones, and HasChanges is
                // marked dirty.
                if (filterChange || colorEdited || lcdOverdriveEdited || customResolutionsChanges)//Responding for any change done
                {
                    this.PrivateRefresh(false);

                    //We don't call DoGet because we want to simulate as if it's already been called
                    //This is not needed for CRs
                    this.DoCancel();//Restores requested value to current
                    this.HasChanges.Dirty = true;
                }
            }
        }

        /// <summary>
        /// this method was created to apply original values
        /// </summary>
        protected override void DoFactory()
        {
            // Factory first cancels pending edits, then requests defaults for each accessible
            // field that differs. LCD info and image scale compare current with default, while
            // FreeSync compares requested with default. The colour, overdrive and split display
            // controllers apply their own factory rules. Custom resolutions are not reset here.
            if (DevicePropertyState.Enabled == this._S.DeviceInfo.DisplayState && !this.NullDriver)
            {
                bool colorEdited = false;
                bool lcdOverdriveEdited = false;

                //I believe this is to reset requested to current.
                this.DoCancel();

                Usability usability;
                usability = this._S.LCDInfoText.Usability;

                if (usability.Accessible != Privilege.Nobody
                    && this._S.LCDInfoText.Control.Current != this._S.LCDInfoText.Control.Default)
                {
                    this._S.LCDInfoText.Control.Requested = this._S.LCDInfoText.Control.Default;
                }

                usability = this._S.LCDImageScaleControls.Usability;
                if (usability.Accessible != Privilege.Nobody
                    && this._S.LCDImageScaleControls.Control.Current != this._S.LCDImageScaleControls.Control.Default)
                {
                    this._S.LCDImageScaleControls.Control.Requested = this._S.LCDImageScaleControls.Control.Default;
                }

                if (this._S.FreeSync.Usability.Accessible != Privilege.Nobody
                    && this._S.FreeSync.Control.Requested != this._S.FreeSync.Control.Default)
                {
                    this._S.FreeSync.Control.Requested = this._S.FreeSync.Control.Default;
                }

                colorEdited = this.ColorCorrectionController.Factory(this._S);

                lcdOverdriveEdited = this._LcdOverdriveController.Factory(this._S);

                this.SplitDisplayController.Factory(this._S);

                // Nothing is applied unless MadeChanges reports changes. While previewing, colour
                // and overdrive defaults are pushed as temp settings before DoApply runs, and
                // DoApply itself submits them only when not previewing.
                if (this.MadeChanges)
                {
                    if (this.Previewing)
                    {
                        if (colorEdited)
                        {
                            this.ColorCorrection_SubmitRequestedValue();
                        }
                    }

                    if (this.Previewing)
                    {
                        if (lcdOverdriveEdited)
                        {
                            this.LcdOverdrive_SubmitRequestedValue();
                        }
                    }

                    this.DoApply();
                }
            }
        }

        /// <summary>
        /// determines if the GPU has more than one monitor
        /// </summary>
        /// <param name="adapterIndex">index of the adapter</param>
        /// <returns>true if there are 2 or more monitors</returns>
        private bool IsMoreThanOneDesktopInTheGPU(int adapterIndex)
        {
            // True when the caste reports at least one enabled cousin for the adapter index. A
            // caste that is not an IGraphicsCaste gives false, so the caller treats the GPU as
            // having a single desktop.
            var iCaste = base.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            return iCaste != null && iCaste.GetNumberOfEnabledCousins(adapterIndex) >= 1;
        }

        /// <summary>
        /// Notifies this instance that a value had been updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="newSCCAA">The new SCCAA.</param>
        public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // Only states newer than the last one seen are handled. The new state is stored in
            // OldSAdapter before any refresh, because UpdateDeviceState reads the display list
            // from it.
            if (newSCCAA.IsNewerThan(this.OldSAdapter))
            {
                bool canRefresh = false;

                this.OldSAdapter = newSCCAA as SAdapter;

                SGraphicsAdapter s_ = newSCCAA as SGraphicsAdapter;

                // With several desktops, this instance refreshes only for the adapter that owns
                // its display. Either the display's AdapterIndex equals the sender's index, or the
                // display has AdapterIndex -1 and the sender is the first entry of
                // ControllerDEMAdapterIndexList. The loop stops at the first matching display
                // either way, and a display missing from the list gives no refresh.
                if (this.IsMoreThanOneDesktopInTheGPU(s_.Index))
                {
                    ReadOnlyCollection<DisplayInfo> allDisplays = s_.DisplaysManagerInfo.GetAvailableDisplays();

                    for (int i = 0; i < allDisplays.Count; i++)
                    {
                        DisplayInfo displayInfo = allDisplays[i];

                        if (displayInfo.DisplayIndex == this._S.DeviceInfo.DisplayIndex)
                        {
                            if (displayInfo.AdapterIndex == s_.Index)
                            {
                                canRefresh = true;
                                break;
                            }
                            else if (displayInfo.AdapterIndex == -1 && s_.DisplaysManagerInfo.ControllerDEMAdapterIndexList.Count > 0 
                                && s_.Index == s_.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
                            {
                                canRefresh = true;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // A GPU without other enabled desktops always refreshes.
                    canRefresh = true;
                }

                if (canRefresh)
                {
                    // Under LockCCAA, DoRefresh re-reads device state and hardware, then DoCancel
                    // aligns requested values with the new current ones, and ChangeAndNotify
                    // publishes the result. The cancel must follow the refresh so that it copies
                    // the refreshed current values.
                    lock (this.LockCCAA)
                    {
                        this.DoRefresh();
                        this.DoCancel();

                        this.ChangeAndNotify();
                    }
                }
            }
        }
        /// <summary>
        /// Caste pre-apply hook. The split display controller takes part only when split display is
        /// visible to PRIRETIA. Exceptions are logged and reported as no change.
        /// </summary>
        private bool RTCastesPreApplyValueChanges()
        {
            bool changed = false;

            if (this._S.SplitDisplay.Usability.VisibleToPRIRETIA)
            {
                try
                {
                    changed = this.SplitDisplayController.GraphicsCastePreApply(this.IGraphicsCaste, this._S);
                }
                catch (Exception e)
                {

                    LogMessages.Exception(e);
                }
            }

            return changed;
        }

        /// <summary>
        /// The hook unsubscribes itself before doing the work, so each subscription made in DoApply
        /// yields at most one call. The controller's post-apply step then runs under LockCCAA.
        /// </summary>
        private bool RTCastesPostApplyValueChanges()
        {
            bool changed = false;

            if (this._S.SplitDisplay.Usability.VisibleToPRIRETIA)
            {
                try
                {
                    ((RTCaste)this.Adapter.Caste).PostApplyValueChanges -= this.DeviceLCDPostApplyValueChanges;

                    lock (this.LockCCAA)
                    {
                        changed = this.SplitDisplayController.GraphicsCastePostApply(this.IGraphicsCaste, this._S);
                    }
                }
                catch (Exception e)
                {

                    LogMessages.Exception(e);
                }
            }

            return changed;
        }

        #region AEM Hotkeys

        #region SplitDisplay Hotkeys

        /// <summary>
        /// Called by CCL's HotKeysAEM to toggle SplitDisplay
        /// </summary>
        /// <param name="source">Not in use</param>
        /// <param name="eventArgs">Event args raised by the Hot Key Manager/CCL</param>
        [HotKeyActionAttribute("Toggle SplitView", true, true)]
        public void ToggleSplitDisplay(object source, EventArgs eventArgs)
        {
            // A filtering call only decides visibility and does nothing else. The hotkey is marked
            // Ignored when either the split display usability or the aspect is not visible to
            // PRIRETIA.
            if (eventArgs is ActionFilterringEventArgs)
            {
                ((ActionFilterringEventArgs)eventArgs).Ignored = !this.UsabilitySplitDisplay.Value.Value.VisibleToPRIRETIA || !this._S.VisibleToPRIRETIA;
                return;
            }

            try
            {
                // The controller edits _S directly. _S is then passed back through Put and applied
                // through the component, and any exception is logged.
                this.SplitDisplayController.ToggleSplitDisplayState(this._S);
                this.Put(this._S);
                this.IRTComponent.Apply();
            }
            catch (Exception e)
            {

                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Called by CCL's HotKeysAEM to Enable SplitDisplay
        /// </summary>
        /// <param name="source">Not in use</param>
        /// <param name="eventArgs">Event args raised by the Hot Key Manager/CCL</param>
        [HotKeyActionAttribute("Enable SplitView", true, true)]
        public void EnableSplitDisplay(object source, EventArgs eventArgs)
        {
            // Same filtering rule as ToggleSplitDisplay.
            if (eventArgs is ActionFilterringEventArgs)
            {
                ((ActionFilterringEventArgs)eventArgs).Ignored = !this.UsabilitySplitDisplay.Value.Value.VisibleToPRIRETIA || !this._S.VisibleToPRIRETIA;
                return;
            }

            try
            {
                // Switches split display on in _S, then puts and applies the same way as the
                // toggle.
                this.SplitDisplayController.TurnOnSplitDisplay(this._S);
                this.Put(this._S);
                this.IRTComponent.Apply();
            }
            catch (Exception e)
            {

                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Called by CCL's HotKeysAEM to Disable SplitDisplay
        /// </summary>
        /// <param name="source">Not in use</param>
        /// <param name="eventArgs">Event args raised by the Hot Key Manager/CCL</param>
        [HotKeyActionAttribute("Disable SplitView", true, true)]
        public void DisableSplitDisplay(object source, EventArgs eventArgs)
        {
            // Same filtering rule as ToggleSplitDisplay.
            if (eventArgs is ActionFilterringEventArgs)
            {
                ((ActionFilterringEventArgs)eventArgs).Ignored = !this.UsabilitySplitDisplay.Value.Value.VisibleToPRIRETIA || !this._S.VisibleToPRIRETIA;
                return;
            }

            try
            {
                // Switches split display off in _S, then puts and applies the same way as the
                // toggle.
                this.SplitDisplayController.TurnOffSplitDisplay(this._S);
                this.Put(this._S);
                this.IRTComponent.Apply();
            }
            catch (Exception e)
            {

                LogMessages.Exception(e);
            }
        }

        #endregion SplitDisplay Hotkeys
        #endregion AEM Hotkeys

        /// <summary>
        /// this method is to determine if the checkbox should be enabled
        /// it is determinded by if cr_size = 0. that means we should enable restore option
        /// </summary>
        /// <returns>true in case of restore option enabled</returns>
        public bool IsRestoreResolutionAvailable()
        {
            // Without a custom resolutions controller, the restore option is reported as
            // unavailable.
            if (this.CustomResolutionsController != null)
                return this.CustomResolutionsController.IsRestoreAvailable();
            return false;
        }

        /// <summary>
        /// Static: written by each non-cousin constructor and read by every instance's Parse.
        /// </summary>
        private static bool _GPUDownScaleSuppressed = false;
        /// <summary>
        /// Settings path used both to read the saved image scale in Parse and to write it in
        /// DoApply.
        /// </summary>
        private static string[] graphicsKey = new string[] { "Graphics", "DeviceLCD" };
        /// <summary>
        /// Joined with the actual adapter index and the display index, separated by commas, to form
        /// the per-display settings key.
        /// </summary>
        private static readonly string CurrentImageScale_Key = "CurrentImageScale";
        /// <summary>
        /// This and the next two names open the string array sent through Communications.CallMOM
        /// for the FreeSync notification. The display index and adapter index, as text, follow
        /// them.
        /// </summary>
        private static readonly string Start_Name = "Start";
        private static readonly string EEU_NAME = "Eeu";
        private static readonly string EEU_ACE23_NAME = "ace23";
        /// <summary>
        /// Static flag, set in Check before displays are enumerated and cleared in Parse once a
        /// FreeSync notification has been sent.
        /// </summary>
        private static bool firstFreeSyncRefresh = false;
    }
}
