/*
 * Declares the state of the runtime DFP graphics aspect, which derives from RT_GraphicsAspect and
 * implements IDeviceDFP, and contains no methods. It holds driver-settings interface handles, a
 * one-slot AspectSetting buffer, and many readonly Secured wrappers grouped by feature: DFP info,
 * image scale, DVI options, color correction, colour temperature, underscan, LCD overdrive, pixel
 * format, split display and custom resolutions. Most groups pair a Current and a Default wrapper
 * with a Usability wrapper, and some add range, step or support flags. A few plain mutable fields,
 * public delegates and controller references sit beside these wrappers.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VALUE_Usability = VELVIVEX.CLI.Foundation.Value_Usability;
using VALUE_TroubleShoot = VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.Value_TroubleShoot;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Runtime
{
    /// <summary>
    /// Represents all SplitDisplay and IndependetDigitalFPCabale properties and its related performance metrics and actions
    /// </summary>
    /// <remarks>
    /// External classes that would want to get the information of any members within this class or to call public method members,
    /// should do so by means of a Secured object or public delegate previously specified.
    /// </remarks>
    internal sealed partial class RT_DeviceDFP : VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect, IDeviceDFP
    {
        #region Members
        /// <summary>
        /// Named status value of zero, for comparing result codes against one constant instead of a
        /// bare literal.
        /// </summary>
        const int SUCCESS = 0;
        const int PIXEL_FORMAT_ID = 36;

        // AEM IDEM interface for Driver Settings
        private VELVIVEX.DEM.Graphics.IDEMDriverSettings_0601 _IDEMDriverSettings;
        // AEM IDEM interface for DeviceCommon Settings
        private VELVIVEX.DEM.Graphics.IDEMDeviceCommonSettings_0601 _IDEMDeviceCommonSettings;
        /// <summary>
        /// Kept in its own field beside _IDEMDeviceCommonSettings because it has a distinct
        /// interface type, so each handle is held and can be null on its own.
        /// </summary>
        private VELVIVEX.DEM.Graphics.IDEMDeviceCommonSettings_0805 _IDEMDeviceCommonSettings_0805;
        /// <summary>
        /// The Common2 and Common3 settings each have a base handle and a suffixed handle of a
        /// separate interface type, and each is stored independently.
        /// </summary>
        private VELVIVEX.DEM.Graphics.IDEMDeviceCommon2Settings_0601 _IDEMDeviceCommon2Settings;
        private VELVIVEX.DEM.Graphics.IDEMDeviceCommon2Settings_0912 _IDEMDeviceCommon2Settings2;
        private VELVIVEX.DEM.Graphics.IDEMDeviceCommon3Settings_0601 _IDEMDeviceCommon3Settings;
        private VELVIVEX.DEM.Graphics.IDEMDeviceCommon3Settings_0706 _IDEMDeviceCommon3Settings_0706;
        // AEM IDEM interface for Device DFP Settings
        private VELVIVEX.DEM.Graphics.IDEMDeviceDFPSettings_0601 _IDEMDeviceDFPSettings;
        /// <summary>
        /// The DFP2 settings are held as three separate interface handles of distinct types, each
        /// declared without an initializer and so null until assigned.
        /// </summary>
        private VELVIVEX.DEM.Graphics.IDEMDeviceDFP2Settings_0601 _IDEMDeviceDFP2Settings;
        private VELVIVEX.DEM.Graphics.IDEMDeviceDFP2Settings_0712 _IDEMDeviceDFP2Settings_0712;
        private VELVIVEX.DEM.Graphics.IDEMDeviceDFP2Settings_0812 _IDEMDeviceDFP2Settings_0812;

        // AEM IDEM interface for Device LCD for Display Scaling function 
        private VELVIVEX.DEM.Graphics.IDEMMMVideoSettings_0804 _IDEMDeviceLCDRtcSettings;

        /// <summary>
        /// Allocated once with exactly one element, so index 0 is the only valid slot; the field is
        /// not readonly, so the array itself may be replaced later.
        /// </summary>
        private VELVIVEX.DEM.Graphics.AspectSetting[] aspectSettings = new VELVIVEX.DEM.Graphics.AspectSetting[1];

        /// <summary>
        /// Not readonly and not initialized here, so it stays null until something assigns it.
        /// </summary>
        private ShareWithCousins _ShareWithCousins;
        #endregion Members

        #region Member Variables

        #region Secured Members

        /// <summary>
        /// Stores information on DeviceDFP property, DeviceDFPSettings
        /// </summary>
        private readonly SDeviceDFP deviceDfp;

        // Secured member for all properties.

        private readonly Secured<Usability, VALUE_Usability> _UsabilityAspect;
        /// <summary>
        /// Stored as a Current and Default pair of the same Secured type, followed by its own
        /// Usability wrapper, the layout most property groups below repeat.
        /// </summary>
        private readonly Secured<DFPInfo, Value_DFPInfo> _DfpInfo_Current;
        private readonly Secured<DFPInfo, Value_DFPInfo> _DfpInfo_Default;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityDfpInfo;
        private readonly Secured<DFPImageScale, Value_DFPImageScale> _DfpImageScale_Current;
        private readonly Secured<DFPImageScale, Value_DFPImageScale> _DfpImageScale_Default;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityDfpImageScale;
        /// <summary>
        /// The three DVI-related flags below each have their own Current, Default and Usability
        /// wrappers, so each can be reported or reset on its own.
        /// </summary>
        private readonly Secured<bool, Value_bool> _AlternateDVISetting_Current;
        private readonly Secured<bool, Value_bool> _AlternateDVISetting_Default;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityAlternateDVISetting;
        private readonly Secured<bool, Value_bool> _ReduceDVISetting_Current;
        private readonly Secured<bool, Value_bool> _ReduceDVISetting_Default;
        private readonly Secured<Usability, VALUE_Usability> _UsabliityReduceDVISetting;
        private readonly Secured<bool, Value_bool> _ITCFlag_Current;
        private readonly Secured<bool, Value_bool> _ITCFlag_Default;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityITCFlag;
        private readonly Secured<bool, Value_bool> _AllowOnlyCEModes_Current;
        private readonly Secured<bool, Value_bool> _AllowOnlyCEModes_Default;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityAllowOnlyCEModes;
        private readonly Secured<TroubleShoot, VALUE_TroubleShoot> _TroubleShoot_Current;
        private readonly Secured<TroubleShoot, VALUE_TroubleShoot> _TroubleShoot_Default;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityTroubleShoot;
        private readonly Secured<VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.CustomFormats, VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.Value_CustomFormats> _CustomFormatsList_Current;
        private readonly Secured<VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.CustomFormats, VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.Value_CustomFormats> _CustomFormatsList_Default;
        /// <summary>
        /// Unlike its neighbours, this count has only a Current wrapper, with no Default of its
        /// own, and it shares the custom formats list's Usability entry that follows.
        /// </summary>
        private readonly Secured<int, Value_int> _NumOfAllowedCustomModes_Current;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityCustomFormatsList;

        // display color correction properties 
        private readonly Secured<int, Value_int> _Hue_Current;
        /// <summary>
        /// Each color control (hue, saturation, brightness, contrast) uses the same six wrappers:
        /// current, default, maximum, minimum, step and an adjustable flag, so a value is described
        /// together with its allowed range and increment.
        /// </summary>
        private readonly Secured<int, Value_int> _Hue_Default;
        private readonly Secured<int, Value_int> _Hue_MaxValue;
        private readonly Secured<int, Value_int> _Hue_MinValue;
        private readonly Secured<int, Value_int> _Hue_Step;
        private readonly Secured<bool, Value_bool> _Hue_Adjustable;

        private readonly Secured<int, Value_int> _Saturation_Current;
        private readonly Secured<int, Value_int> _Saturation_Default;
        private readonly Secured<int, Value_int> _Saturation_MaxValue;
        private readonly Secured<int, Value_int> _Saturation_MinValue;
        private readonly Secured<int, Value_int> _Saturation_Step;
        private readonly Secured<bool, Value_bool> _Saturation_Adjustable;

        private readonly Secured<int, Value_int> _Brightness_Current;
        private readonly Secured<int, Value_int> _Brightness_Default;
        private readonly Secured<int, Value_int> _Brightness_MaxValue;
        private readonly Secured<int, Value_int> _Brightness_MinValue;
        private readonly Secured<int, Value_int> _Brightness_Step;
        private readonly Secured<bool, Value_bool> _Brightness_Adjustable;

        private readonly Secured<int, Value_int> _Contrast_Current;
        private readonly Secured<int, Value_int> _Contrast_Default;
        private readonly Secured<int, Value_int> _Contrast_MaxValue;
        private readonly Secured<int, Value_int> _Contrast_MinValue;
        private readonly Secured<int, Value_int> _Contrast_Step;
        private readonly Secured<bool, Value_bool> _Contrast_Adjustable;

        // colour temperature properties 
        private readonly Secured<int, Value_int> _Temperature_Current;
        /// <summary>
        /// Colour temperature adds a state pair and three separate support flags (overall, EDID and
        /// user) to the same range and step layout used by the color controls.
        /// </summary>
        private readonly Secured<int, Value_int> _Temperature_Default;
        private readonly Secured<int, Value_int> _Temperature_MaxValue;
        private readonly Secured<int, Value_int> _Temperature_MinValue;
        private readonly Secured<int, Value_int> _Temperature_Step;
        private readonly Secured<bool, Value_bool> _Temperature_Adjustable;
        private readonly Secured<ColourTemperature, Value_ColourTemperature> _TemperatureState_Current;
        private readonly Secured<ColourTemperature, Value_ColourTemperature> _TemperatureState_Default;
        private readonly Secured<bool, Value_bool> _TemperatureSupported;
        private readonly Secured<bool, Value_bool> _TemperatureEDIDSupported;
        private readonly Secured<bool, Value_bool> _TemperatureUserSupported;

        // color correction / color adjustment usability 
        private readonly Secured<Usability, VALUE_Usability> _UsabilityColorCorrection;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityColorAdjustments;

        // Underscan properties 
        private readonly Secured<UnderscanScaling, Value_UnderscanScaling> _UnderscanScaling_Current;
        /// <summary>
        /// Underscan scaling and the customized-settings flag each carry their own Current, Default
        /// and Usability wrappers.
        /// </summary>
        private readonly Secured<UnderscanScaling, Value_UnderscanScaling> _UnderscanScaling_Default;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityUnderscanScaling;
        private readonly Secured<bool, Value_bool> _CustomizedSettings_Current;
        private readonly Secured<bool, Value_bool> _CustomizedSettings_Default;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityCustomizedSettings;

        // LCD Overdrive properties 
        private readonly Secured<bool, Value_bool> _LcdoEnabled_Current;
        private readonly Secured<bool, Value_bool> _LcdoEnabled_Default;
        /// <summary>
        /// The overdrive calibration value has range and step wrappers like the color controls,
        /// while its enable flag has only a Current and Default pair.
        /// </summary>
        private readonly Secured<int, Value_int> _LcdoCalibration_Current;
        private readonly Secured<int, Value_int> _LcdoCalibration_Default;
        private readonly Secured<int, Value_int> _LcdoCalibration_MaxValue;
        private readonly Secured<int, Value_int> _LcdoCalibration_MinValue;
        private readonly Secured<int, Value_int> _LcdoCalibration_Step;
        /// <summary>
        /// This flag has no Current or Default split and no underscore prefix, and it sits in the
        /// overdrive group under the single overdrive usability wrapper.
        /// </summary>
        private readonly Secured<bool, Value_bool> DVIModeSwitchRequired;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityLcdOverdrive;


        // Pixel Format properties 
        private readonly Secured<PixelFormat, Value_PixelFormat> _PixelFormat_Current;
        private readonly Secured<PixelFormat, Value_PixelFormat> _PixelFormat_Default;
        /// <summary>
        /// A plain List rather than a Secured wrapper; readonly fixes only the reference, so its
        /// entries can still be added or removed.
        /// </summary>
        private readonly List<PixelFormat> _PixelFormat_SupportedModes;
        private readonly Secured<Usability, VALUE_Usability> _UsabilityPixelFormat;
        /// <summary>
        /// These three pixel-format fields are plain mutable members outside Secured. The change
        /// flag starts false explicitly, while the previous format and the revert flag start at
        /// their type defaults.
        /// </summary>
        private bool pixelFormatModeChange = false;
        private PixelFormat _prePixelFormat;
        private bool _needRevertPixelFormat;


        // Split display properties 
        private readonly Secured<bool, Value_bool> SDState_Current;
        private readonly Secured<bool, Value_bool> SDState_Default;
        private readonly Secured<SplitDisplayMode, Value_SplitDisplayMode> SDMode_Current;
        private readonly Secured<SplitDisplayMode, Value_SplitDisplayMode> SDMode_Default;
        private readonly Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> SDModeList_Current;
        private readonly Secured<SplitDisplayType, Value_SplitDisplayType> SDType_Current;
        private readonly Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> SDSiblingList_Current;
        private readonly Secured<Usability, VALUE_Usability> UsabilitySplitDisplay;

        // Custom resolutions
        private readonly Secured<CustomResolutionList, Value_CustomResolutionList> CustomResolutions_Current;
        private readonly Secured<CustomResolutionList, Value_CustomResolutionList> CustomResolutions_Default;
        private readonly Secured<int, Value_int> SelectedIndex_Current;
        private readonly Secured<int, Value_int> SelectedIndex_Default;
        private readonly Secured<ACTIONTYPE, Value_ActionType> ActionType_Current;
        private readonly Secured<ACTIONTYPE, Value_ActionType> ActionType_Default;
        /// <summary>
        /// Wraps a List of int, so the Secured holds a reference to one list object rather than a
        /// single value.
        /// </summary>
        private readonly Secured<List<int>, Value_intList> SLSMapIndexList_Current;
        private readonly Secured<Usability, Value_Usability> CustomResolutions_Usability;

        #endregion

        #region Public Method Delegates (ASRT Only)

        /// <summary>
        /// Public, non-readonly delegate fields: any holder of the instance can replace them, and
        /// they are null until assigned.
        /// </summary>
        public RTCaste.RequestPreApplyValueChanges DeviceDFPPreApplyValueChanges;
        public RTCaste.RequestPostApplyValueChanges DeviceDFPPostApplyValueChanges;

        #endregion

        /// <summary>
        /// Readonly, so this notifier reference is set at most once, during construction.
        /// </summary>
        private readonly NotifyCCAA _DeviceDFPNotifyAdapterValueUpdated;
        /// <summary>
        /// Mutable reference, not readonly, so it can be reassigned at any time after construction.
        /// </summary>
        private SAdapter OldSAdapter;
        /// <summary>
        /// The five controller references are not readonly and have no initializer, so each is null
        /// until assigned and may be replaced later.
        /// </summary>
        private DevicePropertyColourCorrectionController _ColorCorrectionController;
        private DevicePropertyLcdOverdriveController _LcdOverdriveController;
        private DevicePropertyDisplayScalingController _DisplayScalingController;
        private DevicePropertySplitDisplayController SplitDisplayController;     
        private DevicePropertyCustomResController CustomResolutionsController;

        /// <summary>
        /// Compile-time constant count, fixed at fifteen and not computed from the fields declared
        /// above.
        /// </summary>
        const int _NumberOfFeatures = 15;
        /// <summary>
        /// Message text ending in a colon and a space, so an offending value can be appended
        /// straight after it.
        /// </summary>
        const string _Invalid = "Invalid DriverSettings propertyValue: ";

        #endregion


    }
}
