/*
 * Builds the flat-panel aspect of one display out of fifteen features and keeps them both as
 * read-only fields and in the Features array. The first constructor creates every feature fresh
 * and hands each new value holder back to the caller through its ref parameter, along with the two
 * Tracking objects the base constructor fills. The second builds each feature from the matching
 * feature of a cousin aspect, and the third makes a copy that hands nothing back. All three build
 * the features in the same order after the base constructor has run, then set DeviceInfo last. The
 * get-only properties at the end expose single parts to the interfaces the class implements.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    // Inside the namespace, so that CustomFormats names the type, not the namespace
    // VELVIVEX.CLI.Aspect.CustomFormats.
    using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;

    /// <summary>
    /// The flat-panel (DFP) aspect of one display, as the runtime builds it and the clients read
    /// it: the panel's own features and the device-property features (colour, overdrive, scaling,
    /// split display, custom resolutions). Each display has its own instance, named AspectName + "." + display index.
    /// </summary>
    [Serializable]
    public sealed class SDeviceDFP : SAspect, ISColourCorrection, ISLcdOverdrive, ISUnderscanScaling, ISCustomizedSettings, ISSplitDisplay, ISCustomResolutions, IDeviceInfo
    {
        /// <summary>
        /// Prefix of every instance's name; ColourCorrection and LcdOverdrive receive it alone,
        /// without the display index.
        /// </summary>
        public static readonly string AspectName = "DeviceDFP";

        /// <summary>
        /// Set last in each constructor; the cousin constructor reads the cousin's DisplayIndex
        /// from this field to form its name.
        /// </summary>
        public readonly DeviceInfo DeviceInfo;
        /// <summary>
        /// Each feature field here is set in all three constructors and listed in all three
        /// Features arrays, so a new feature needs all six places.
        /// </summary>
        public readonly DFPInfo_Feature DFPInfoText;
        public readonly DFPImageScale_Feature DFPImageScaleControls;
        public readonly AlternateDVISetting_Feature AlternateDVISettingControls;
        public readonly ReduceDVISetting_Feature ReduceDVISettingControls;
        public readonly TroubleShoot_Feature TroubleShootControls;
        public readonly CustomFormats_Feature CustomFormatsControls;
        public readonly ColourCorrection_Feature ColourCorrection;
        public readonly LcdOverdrive_Feature LcdOverdrive;
        public readonly UnderscanScaling_Feature UnderscanScaling;
        public readonly CustomizedSettings_Feature CustomizedSettings;
        /// <summary>
        /// Inside this class, PixelFormat in a type position such as List&lt;PixelFormat&gt; still
        /// names the enum, while in an expression it names this field.
        /// </summary>
        public readonly PixelFormat_Feature PixelFormat;
        public readonly ITCFlag_Feature ITCFlag;
        public readonly SplitDisplayFeature SplitDisplay;
        public readonly AllowOnlyCEModes_Feature AllowOnlyCEModes;
        public readonly CustomResolutionsFeature CustomResolutionsControls;

        /// <summary>
        /// Held on the aspect, not in a feature, like the component-video aspect's.
        /// </summary>
        public readonly Secured<Usability, Value_Usability> UsabilityColorAdjustments_;

        /// <summary>
        /// A new aspect for the display in info. Every value holder is made here and handed back
        /// through the ref parameters.
        /// </summary>
        public SDeviceDFP(
            IAspect iAspect,
            ref Secured<Usability, Value_Usability> usabilityAspect,
            // DFPInfo
            ref Secured<DFPInfo, Value_DFPInfo> dfpInfo_CurrentValue,
            ref Secured<DFPInfo, Value_DFPInfo> dfpInfo_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityDFPInfo,
            // DFPImageScale
            ref Secured<DFPImageScale, Value_DFPImageScale> dfpImageScale_CurrentValue,
            ref Secured<DFPImageScale, Value_DFPImageScale> dfpImageScale_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityDFPImageScale,
            // AlternateDVISetting
            ref Secured<bool, Value_bool> alternateDVISetting_CurrentValue,
            ref Secured<bool, Value_bool> alternateDVISetting_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityAlternateDVISetting,
            // ReduceDVISetting
            ref Secured<bool, Value_bool> reduceDVISetting_CurrentValue,
            ref Secured<bool, Value_bool> reduceDVISetting_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityReduceDVISetting,
            // TroubleShoot
            ref Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_CurrentValue,
            ref Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityTroubleShoot,
            // CustomFormats
            ref Secured<CustomFormats, Value_CustomFormats> customFormats_CurrentValue,
            ref Secured<CustomFormats, Value_CustomFormats> customFormats_DefaultValue,
            ref Secured<int, Value_int> numOfAllowedCustomModes_CurrentValue,
            ref Secured<Usability, Value_Usability> usabilityCustomFormats,
            // ColourCorrection
            ref Secured<int, Value_int> hue_CurrentValue,
            ref Secured<int, Value_int> hue_DefaultValue,
            ref Secured<int, Value_int> hue_MaxValue,
            ref Secured<int, Value_int> hue_MinValue,
            ref Secured<int, Value_int> hue_Step,
            ref Secured<bool, Value_bool> hue_Adjustable,
            ref Secured<int, Value_int> saturation_CurrentValue,
            ref Secured<int, Value_int> saturation_DefaultValue,
            ref Secured<int, Value_int> saturation_MaxValue,
            ref Secured<int, Value_int> saturation_MinValue,
            ref Secured<int, Value_int> saturation_Step,
            ref Secured<bool, Value_bool> saturation_Adjustable,
            ref Secured<int, Value_int> brightness_CurrentValue,
            ref Secured<int, Value_int> brightness_DefaultValue,
            ref Secured<int, Value_int> brightness_MaxValue,
            ref Secured<int, Value_int> brightness_MinValue,
            ref Secured<int, Value_int> brightness_Step,
            ref Secured<bool, Value_bool> brightness_Adjustable,
            ref Secured<int, Value_int> contrast_CurrentValue,
            ref Secured<int, Value_int> contrast_DefaultValue,
            ref Secured<int, Value_int> contrast_MaxValue,
            ref Secured<int, Value_int> contrast_MinValue,
            ref Secured<int, Value_int> contrast_Step,
            ref Secured<bool, Value_bool> contrast_Adjustable,
            ref Secured<int, Value_int> temperature_CurrentValue,
            ref Secured<int, Value_int> temperature_DefaultValue,
            ref Secured<int, Value_int> temperature_MaxValue,
            ref Secured<int, Value_int> temperature_MinValue,
            ref Secured<int, Value_int> temperature_Step,
            ref Secured<bool, Value_bool> temperature_Adjustable,
            ref Secured<ColourTemperature, Value_ColourTemperature> temperatureState_CurrentValue,
            ref Secured<ColourTemperature, Value_ColourTemperature> temperatureState_DefaultValue,
            ref Secured<bool, Value_bool> temperatureSupported,
            ref Secured<bool, Value_bool> edidSupported,
            ref Secured<bool, Value_bool> userSupported,
            ref Secured<Usability, Value_Usability> usabilityColourCorrection,
            ref Secured<Usability, Value_Usability> usabilityColorAdjustments,
            // LcdOverdrive
            ref Secured<bool, Value_bool> lcdoEnabled_CurrentValue,
            ref Secured<bool, Value_bool> lcdoEnabled_DefaultValue,
            ref Secured<int, Value_int> lcdoCalibration_CurrentValue,
            ref Secured<int, Value_int> lcdoCalibration_DefaultValue,
            ref Secured<int, Value_int> lcdoCalibration_MaxValue,
            ref Secured<int, Value_int> lcdoCalibration_MinValue,
            ref Secured<int, Value_int> lcdoCalibration_Step,
            ref Secured<Usability, Value_Usability> usabilityLcdOverdrive,
            // UnderscanScaling
            ref Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_CurrentValue,
            ref Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityUnderscanScaling,
            // CustomizedSettings
            ref Secured<bool, Value_bool> customizedSettings_CurrentValue,
            ref Secured<bool, Value_bool> customizedSettings_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityCustomizedSettings,
            // PixelFormat
            ref Secured<PixelFormat, Value_PixelFormat> pixelFormat_CurrentValue,
            ref Secured<PixelFormat, Value_PixelFormat> pixelFormat_DefaultValue,
            ref List<PixelFormat> pixelFormat_SupportedModes,
            ref Secured<Usability, Value_Usability> usabilityPixelFormat,
            // ITCFlag
            ref Secured<Usability, Value_Usability> usabilityITCFlag,
            ref Secured<bool, Value_bool> itcFlag_CurrentValue,
            ref Secured<bool, Value_bool> itcFlag_DefaultValue,
            // SplitDisplay
            ref Secured<bool, Value_bool> splitDisplayState_CurrentValue,
            ref Secured<bool, Value_bool> splitDisplayState_DefaultValue,
            ref Secured<SplitDisplayMode, Value_SplitDisplayMode> splitDisplayMode_CurrentValue,
            ref Secured<SplitDisplayMode, Value_SplitDisplayMode> splitDisplayMode_DefaultValue,
            ref Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> splitDisplayModeList_CurrentValue,
            ref Secured<SplitDisplayType, Value_SplitDisplayType> splitDisplayType_CurrentValue,
            ref Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> splitDisplaySiblingList_CurrentValue,
            ref Secured<Usability, Value_Usability> usabilitySplitDisplay,
            // AllowOnlyCEModes
            ref Secured<Usability, Value_Usability> usabilityAllowOnlyCEModes,
            ref Secured<bool, Value_bool> allowOnlyCEModes_CurrentValue,
            ref Secured<bool, Value_bool> allowOnlyCEModes_DefaultValue,
            // CustomResolutions
            ref Secured<CustomResolutionList, Value_CustomResolutionList> customResolutions_CurrentValue,
            ref Secured<CustomResolutionList, Value_CustomResolutionList> customResolutions_DefaultValue,
            ref Secured<int, Value_int> selectedIndex_CurrentValue,
            ref Secured<int, Value_int> selectedIndex_DefaultValue,
            ref Secured<ACTIONTYPE, Value_ActionType> actionType_CurrentValue,
            ref Secured<ACTIONTYPE, Value_ActionType> actionType_DefaultValue,
            ref Secured<List<int>, Value_intList> slsMapIndexList_CurrentValue,
            ref Secured<Usability, Value_Usability> usabilityCustomResolutions,
            ref Tracking hasChanges,
            ref Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            bool nulldriver,
            DeviceInfo info)
            : base(AspectName + "." + info.DisplayIndex.ToString(), iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // hasChanges and hasUpdated were just filled by the base constructor's out parameters,
            // and every feature here receives those same two objects, so all of them report into
            // one shared pair. Each ref is passed on as out, so whatever holder the caller passed
            // in is replaced. nulldriver reaches only the base constructor; no feature receives
            // it.
            DFPInfoText = new DFPInfo_Feature(hasChanges, hasUpdated, out usabilityDFPInfo, out dfpInfo_CurrentValue, out dfpInfo_DefaultValue);
            // DFPImageScale_Feature's fresh constructor creates its one control under the
            // feature's own name and hands that control's current and default holders back into
            // dfpImageScale_CurrentValue and dfpImageScale_DefaultValue.
            DFPImageScaleControls = new DFPImageScale_Feature(hasChanges, hasUpdated, out usabilityDFPImageScale, out dfpImageScale_CurrentValue, out dfpImageScale_DefaultValue);
            AlternateDVISettingControls = new AlternateDVISetting_Feature(hasChanges, hasUpdated, out usabilityAlternateDVISetting, out alternateDVISetting_CurrentValue, out alternateDVISetting_DefaultValue);
            ReduceDVISettingControls = new ReduceDVISetting_Feature(hasChanges, hasUpdated, out usabilityReduceDVISetting, out reduceDVISetting_CurrentValue, out reduceDVISetting_DefaultValue);
            TroubleShootControls = new TroubleShoot_Feature(hasChanges, hasUpdated, out usabilityTroubleShoot, out troubleShoot_CurrentValue, out troubleShoot_DefaultValue);
            // Besides the usual three holders, this feature also hands back the count of allowed
            // custom modes.
            CustomFormatsControls = new CustomFormats_Feature(hasChanges, hasUpdated, out usabilityCustomFormats, out customFormats_CurrentValue, out customFormats_DefaultValue, out numOfAllowedCustomModes_CurrentValue);
            // Unlike most features here, ColourCorrection takes the bare AspectName first and the
            // two Tracking objects last. It returns thirty-six holders: six for each of hue,
            // saturation, brightness, contrast and temperature, then the temperature-state pair,
            // three support flags and its usability.
            ColourCorrection = new ColourCorrection_Feature(AspectName,
                out hue_CurrentValue,
                out hue_DefaultValue,
                out hue_MaxValue,
                out hue_MinValue,
                out hue_Step,
                out hue_Adjustable,
                out saturation_CurrentValue,
                out saturation_DefaultValue,
                out saturation_MaxValue,
                out saturation_MinValue,
                out saturation_Step,
                out saturation_Adjustable,
                out brightness_CurrentValue,
                out brightness_DefaultValue,
                out brightness_MaxValue,
                out brightness_MinValue,
                out brightness_Step,
                out brightness_Adjustable,
                out contrast_CurrentValue,
                out contrast_DefaultValue,
                out contrast_MaxValue,
                out contrast_MinValue,
                out contrast_Step,
                out contrast_Adjustable,
                out temperature_CurrentValue,
                out temperature_DefaultValue,
                out temperature_MaxValue,
                out temperature_MinValue,
                out temperature_Step,
                out temperature_Adjustable,
                out temperatureState_CurrentValue,
                out temperatureState_DefaultValue,
                out temperatureSupported,
                out edidSupported,
                out userSupported,
                out usabilityColourCorrection,
                hasChanges,
                hasUpdated);
            // One holder serves both the field and the caller's ref, so whatever the caller later
            // sets into it is what GetColorAdjustmentsUsability returns. It is given hasUpdated
            // but not hasChanges.
            UsabilityColorAdjustments_ = usabilityColorAdjustments = new Secured<Usability, Value_Usability>(hasUpdated);
            // Takes this constructor's profileOptions along with the bare AspectName, and the
            // Tracking pair last like ColourCorrection; no other feature here receives
            // profileOptions.
            LcdOverdrive = new LcdOverdrive_Feature(AspectName,
                profileOptions,
                out lcdoEnabled_CurrentValue,
                out lcdoEnabled_DefaultValue,
                out lcdoCalibration_CurrentValue,
                out lcdoCalibration_DefaultValue,
                out lcdoCalibration_MaxValue,
                out lcdoCalibration_MinValue,
                out lcdoCalibration_Step,
                out usabilityLcdOverdrive,
                hasChanges,
                hasUpdated);
            UnderscanScaling = new UnderscanScaling_Feature(hasChanges, hasUpdated, out usabilityUnderscanScaling, out underscanScaling_CurrentValue, out underscanScaling_DefaultValue);
            CustomizedSettings = new CustomizedSettings_Feature(hasChanges, hasUpdated, out usabilityCustomizedSettings, out customizedSettings_CurrentValue, out customizedSettings_DefaultValue);
            // Also hands back the list of supported pixel formats through
            // pixelFormat_SupportedModes.
            PixelFormat = new PixelFormat_Feature(hasChanges, hasUpdated, out usabilityPixelFormat, out pixelFormat_CurrentValue, out pixelFormat_DefaultValue, out pixelFormat_SupportedModes);
            // ITCFlag and AllowOnlyCEModes list usability first among their parameters, but here,
            // like the others, they receive it before their current and default holders.
            ITCFlag = new ITCFlag_Feature(hasChanges, hasUpdated, out usabilityITCFlag, out itcFlag_CurrentValue, out itcFlag_DefaultValue);
            // Hands back seven holders: state and mode, each with current and default, then the
            // mode list, the type and the sibling list, which have current values only.
            SplitDisplay = new SplitDisplayFeature(hasChanges, hasUpdated, out usabilitySplitDisplay,
                out splitDisplayState_CurrentValue,
                out splitDisplayState_DefaultValue,
                out splitDisplayMode_CurrentValue,
                out splitDisplayMode_DefaultValue,
                out splitDisplayModeList_CurrentValue,
                out splitDisplayType_CurrentValue,
                out splitDisplaySiblingList_CurrentValue);
            AllowOnlyCEModes = new AllowOnlyCEModes_Feature(hasChanges, hasUpdated, out usabilityAllowOnlyCEModes, out allowOnlyCEModes_CurrentValue, out allowOnlyCEModes_DefaultValue);
            // Hands back seven holders: the resolution list, the selected index and the action
            // type, each with current and default, then the SLS map index list with a current
            // value only.
            CustomResolutionsControls = new CustomResolutionsFeature(hasChanges, hasUpdated, out usabilityCustomResolutions,
                out customResolutions_CurrentValue, out customResolutions_DefaultValue, out selectedIndex_CurrentValue, out selectedIndex_DefaultValue,
                out actionType_CurrentValue, out actionType_DefaultValue, out slsMapIndexList_CurrentValue);
            // The array holds only the fifteen features; UsabilityColorAdjustments_ and DeviceInfo
            // stay outside it.
            Features = new Feature[] { DFPInfoText, DFPImageScaleControls, AlternateDVISettingControls, ReduceDVISettingControls, TroubleShootControls, CustomFormatsControls,
                                       ColourCorrection, LcdOverdrive, UnderscanScaling, CustomizedSettings, PixelFormat, ITCFlag, SplitDisplay, AllowOnlyCEModes, CustomResolutionsControls };
            // Built from the info argument, whose DisplayIndex the base name above already used.
            DeviceInfo = new DeviceInfo(info);
        }

        /// <summary>
        /// Another display's aspect: it shares the cousin's value holders, handed back through the
        /// ref parameters, and its DeviceInfo.
        /// </summary>
        public SDeviceDFP(
            IAspect iAspect,
            ref Secured<Usability, Value_Usability> usabilityAspect,
            // DFPInfo
            ref Secured<DFPInfo, Value_DFPInfo> dfpInfo_CurrentValue,
            ref Secured<DFPInfo, Value_DFPInfo> dfpInfo_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityDFPInfo,
            // DFPImageScale
            ref Secured<DFPImageScale, Value_DFPImageScale> dfpImageScale_CurrentValue,
            ref Secured<DFPImageScale, Value_DFPImageScale> dfpImageScale_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityDFPImageScale,
            // AlternateDVISetting
            ref Secured<bool, Value_bool> alternateDVISetting_CurrentValue,
            ref Secured<bool, Value_bool> alternateDVISetting_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityAlternateDVISetting,
            // ReduceDVISetting
            ref Secured<bool, Value_bool> reduceDVISetting_CurrentValue,
            ref Secured<bool, Value_bool> reduceDVISetting_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityReduceDVISetting,
            // TroubleShoot
            ref Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_CurrentValue,
            ref Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityTroubleShoot,
            // CustomFormats
            ref Secured<CustomFormats, Value_CustomFormats> customFormats_CurrentValue,
            ref Secured<CustomFormats, Value_CustomFormats> customFormats_DefaultValue,
            ref Secured<int, Value_int> numOfAllowedCustomModes_CurrentValue,
            ref Secured<Usability, Value_Usability> usabilityCustomFormats,
            // ColourCorrection
            ref Secured<int, Value_int> hue_CurrentValue,
            ref Secured<int, Value_int> hue_DefaultValue,
            ref Secured<int, Value_int> hue_MaxValue,
            ref Secured<int, Value_int> hue_MinValue,
            ref Secured<int, Value_int> hue_Step,
            ref Secured<bool, Value_bool> hue_Adjustable,
            ref Secured<int, Value_int> saturation_CurrentValue,
            ref Secured<int, Value_int> saturation_DefaultValue,
            ref Secured<int, Value_int> saturation_MaxValue,
            ref Secured<int, Value_int> saturation_MinValue,
            ref Secured<int, Value_int> saturation_Step,
            ref Secured<bool, Value_bool> saturation_Adjustable,
            ref Secured<int, Value_int> brightness_CurrentValue,
            ref Secured<int, Value_int> brightness_DefaultValue,
            ref Secured<int, Value_int> brightness_MaxValue,
            ref Secured<int, Value_int> brightness_MinValue,
            ref Secured<int, Value_int> brightness_Step,
            ref Secured<bool, Value_bool> brightness_Adjustable,
            ref Secured<int, Value_int> contrast_CurrentValue,
            ref Secured<int, Value_int> contrast_DefaultValue,
            ref Secured<int, Value_int> contrast_MaxValue,
            ref Secured<int, Value_int> contrast_MinValue,
            ref Secured<int, Value_int> contrast_Step,
            ref Secured<bool, Value_bool> contrast_Adjustable,
            ref Secured<int, Value_int> temperature_CurrentValue,
            ref Secured<int, Value_int> temperature_DefaultValue,
            ref Secured<int, Value_int> temperature_MaxValue,
            ref Secured<int, Value_int> temperature_MinValue,
            ref Secured<int, Value_int> temperature_Step,
            ref Secured<bool, Value_bool> temperature_Adjustable,
            ref Secured<ColourTemperature, Value_ColourTemperature> temperatureState_CurrentValue,
            ref Secured<ColourTemperature, Value_ColourTemperature> temperatureState_DefaultValue,
            ref Secured<bool, Value_bool> temperatureSupported,
            ref Secured<bool, Value_bool> edidSupported,
            ref Secured<bool, Value_bool> userSupported,
            ref Secured<Usability, Value_Usability> usabilityColourCorrection,
            ref Secured<Usability, Value_Usability> usabilityColorAdjustments,
            // LcdOverdrive
            ref Secured<bool, Value_bool> lcdoEnabled_CurrentValue,
            ref Secured<bool, Value_bool> lcdoEnabled_DefaultValue,
            ref Secured<int, Value_int> lcdoCalibration_CurrentValue,
            ref Secured<int, Value_int> lcdoCalibration_DefaultValue,
            ref Secured<int, Value_int> lcdoCalibration_MaxValue,
            ref Secured<int, Value_int> lcdoCalibration_MinValue,
            ref Secured<int, Value_int> lcdoCalibration_Step,
            ref Secured<Usability, Value_Usability> usabilityLcdOverdrive,
            // UnderscanScaling
            ref Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_CurrentValue,
            ref Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityUnderscanScaling,
            // CustomizedSettings
            ref Secured<bool, Value_bool> customizedSettings_CurrentValue,
            ref Secured<bool, Value_bool> customizedSettings_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityCustomizedSettings,
            // PixelFormat
            ref Secured<PixelFormat, Value_PixelFormat> pixelFormat_CurrentValue,
            ref Secured<PixelFormat, Value_PixelFormat> pixelFormat_DefaultValue,
            ref List<PixelFormat> pixelFormat_SupportedModes,
            ref Secured<Usability, Value_Usability> usabilityPixelFormat,
            // ITCFlag
            ref Secured<Usability, Value_Usability> usabilityITCFlag,
            ref Secured<bool, Value_bool> itcFlag_CurrentValue,
            ref Secured<bool, Value_bool> itcFlag_DefaultValue,
            // SplitDisplay
            ref Secured<bool, Value_bool> splitDisplayState_CurrentValue,
            ref Secured<bool, Value_bool> splitDisplayState_DefaultValue,
            ref Secured<SplitDisplayMode, Value_SplitDisplayMode> splitDisplayMode_CurrentValue,
            ref Secured<SplitDisplayMode, Value_SplitDisplayMode> splitDisplayMode_DefaultValue,
            ref Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> splitDisplayModeList_CurrentValue,
            ref Secured<SplitDisplayType, Value_SplitDisplayType> splitDisplayType_CurrentValue,
            ref Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> splitDisplaySiblingList_CurrentValue,
            ref Secured<Usability, Value_Usability> usabilitySplitDisplay,
            // AllowOnlyCEModes
            ref Secured<Usability, Value_Usability> usabilityAllowOnlyCEModes,
            ref Secured<bool, Value_bool> allowOnlyCEModes_CurrentValue,
            ref Secured<bool, Value_bool> allowOnlyCEModes_DefaultValue,
            // CustomResolutions
            ref Secured<CustomResolutionList, Value_CustomResolutionList> customResolutions_CurrentValue,
            ref Secured<CustomResolutionList, Value_CustomResolutionList> customResolutions_DefaultValue,
            ref Secured<int, Value_int> selectedIndex_CurrentValue,
            ref Secured<int, Value_int> selectedIndex_DefaultValue,
            ref Secured<ACTIONTYPE, Value_ActionType> actionType_CurrentValue,
            ref Secured<ACTIONTYPE, Value_ActionType> actionType_DefaultValue,
            ref Secured<List<int>, Value_intList> slsMapIndexList_CurrentValue,
            ref Secured<Usability, Value_Usability> usabilityCustomResolutions,
            ref Tracking hasChanges,
            ref Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            SDeviceDFP cousin)
            : base(AspectName + "." + cousin.DeviceInfo.DisplayIndex.ToString(), iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // The base name comes from cousin.DeviceInfo.DisplayIndex, so this aspect carries the
            // cousin's name, for example "DeviceDFP.2" for a cousin on display 2. Each feature
            // below is built from the cousin's matching feature, and none of them is given the
            // Tracking pair the base just filled.
            DFPInfoText = new DFPInfo_Feature(cousin.DFPInfoText, out usabilityDFPInfo, out dfpInfo_CurrentValue, out dfpInfo_DefaultValue);
            // DFPImageScale_Feature's cousin constructor builds its control from the cousin's
            // control and also copies the cousin feature's ProfileControlling_.
            DFPImageScaleControls = new DFPImageScale_Feature(cousin.DFPImageScaleControls, out usabilityDFPImageScale, out dfpImageScale_CurrentValue, out dfpImageScale_DefaultValue);
            AlternateDVISettingControls = new AlternateDVISetting_Feature(cousin.AlternateDVISettingControls, out usabilityAlternateDVISetting, out alternateDVISetting_CurrentValue, out alternateDVISetting_DefaultValue);
            ReduceDVISettingControls = new ReduceDVISetting_Feature(cousin.ReduceDVISettingControls, out usabilityReduceDVISetting, out reduceDVISetting_CurrentValue, out reduceDVISetting_DefaultValue);
            TroubleShootControls = new TroubleShoot_Feature(cousin.TroubleShootControls, out usabilityTroubleShoot, out troubleShoot_CurrentValue, out troubleShoot_DefaultValue);
            CustomFormatsControls = new CustomFormats_Feature(cousin.CustomFormatsControls, out usabilityCustomFormats, out customFormats_CurrentValue, out customFormats_DefaultValue, out numOfAllowedCustomModes_CurrentValue);
            // Takes the cousin's feature last, in place of the name and Tracking pair the fresh
            // constructor passes, and returns the same thirty-six holders in the same order.
            ColourCorrection = new ColourCorrection_Feature(
                out hue_CurrentValue,
                out hue_DefaultValue,
                out hue_MaxValue,
                out hue_MinValue,
                out hue_Step,
                out hue_Adjustable,
                out saturation_CurrentValue,
                out saturation_DefaultValue,
                out saturation_MaxValue,
                out saturation_MinValue,
                out saturation_Step,
                out saturation_Adjustable,
                out brightness_CurrentValue,
                out brightness_DefaultValue,
                out brightness_MaxValue,
                out brightness_MinValue,
                out brightness_Step,
                out brightness_Adjustable,
                out contrast_CurrentValue,
                out contrast_DefaultValue,
                out contrast_MaxValue,
                out contrast_MinValue,
                out contrast_Step,
                out contrast_Adjustable,
                out temperature_CurrentValue,
                out temperature_DefaultValue,
                out temperature_MaxValue,
                out temperature_MinValue,
                out temperature_Step,
                out temperature_Adjustable,
                out temperatureState_CurrentValue,
                out temperatureState_DefaultValue,
                out temperatureSupported,
                out edidSupported,
                out userSupported,
                out usabilityColourCorrection,
                cousin.ColourCorrection);
            // A new holder built without a Tracking object and seeded with the cousin's current
            // usability, read through the holder's Value and then that value's Value. The caller's
            // ref is pointed at this new holder, not at the cousin's.
            UsabilityColorAdjustments_ = new Secured<Usability, Value_Usability>();
            UsabilityColorAdjustments_.SetValue(cousin.UsabilityColorAdjustments_.Value.Value);
            usabilityColorAdjustments = UsabilityColorAdjustments_;
            // Gets the profileOptions passed to this constructor ahead of the holders, with the
            // cousin's feature last.
            LcdOverdrive = new LcdOverdrive_Feature(profileOptions,
                out lcdoEnabled_CurrentValue,
                out lcdoEnabled_DefaultValue,
                out lcdoCalibration_CurrentValue,
                out lcdoCalibration_DefaultValue,
                out lcdoCalibration_MaxValue,
                out lcdoCalibration_MinValue,
                out lcdoCalibration_Step,
                out usabilityLcdOverdrive,
                cousin.LcdOverdrive);
            UnderscanScaling = new UnderscanScaling_Feature(cousin.UnderscanScaling, out usabilityUnderscanScaling, out underscanScaling_CurrentValue, out underscanScaling_DefaultValue);
            CustomizedSettings = new CustomizedSettings_Feature(cousin.CustomizedSettings, out usabilityCustomizedSettings, out customizedSettings_CurrentValue, out customizedSettings_DefaultValue);
            PixelFormat = new PixelFormat_Feature(cousin.PixelFormat, out usabilityPixelFormat, out pixelFormat_CurrentValue, out pixelFormat_DefaultValue, out pixelFormat_SupportedModes);
            ITCFlag = new ITCFlag_Feature(cousin.ITCFlag, out usabilityITCFlag, out itcFlag_CurrentValue, out itcFlag_DefaultValue);
            SplitDisplay = new SplitDisplayFeature(cousin.SplitDisplay, out usabilitySplitDisplay,
                out splitDisplayState_CurrentValue,
                out splitDisplayState_DefaultValue,
                out splitDisplayMode_CurrentValue,
                out splitDisplayMode_DefaultValue,
                out splitDisplayModeList_CurrentValue,
                out splitDisplayType_CurrentValue,
                out splitDisplaySiblingList_CurrentValue);
            AllowOnlyCEModes = new AllowOnlyCEModes_Feature(cousin.AllowOnlyCEModes, out usabilityAllowOnlyCEModes, out allowOnlyCEModes_CurrentValue, out allowOnlyCEModes_DefaultValue);
            CustomResolutionsControls = new CustomResolutionsFeature(cousin.CustomResolutionsControls, out usabilityCustomResolutions,
                out customResolutions_CurrentValue, out customResolutions_DefaultValue, out selectedIndex_CurrentValue, out selectedIndex_DefaultValue,
                out actionType_CurrentValue, out actionType_DefaultValue, out slsMapIndexList_CurrentValue);
            // The same fifteen features in the same order as in the first constructor.
            Features = new Feature[] { DFPInfoText, DFPImageScaleControls, AlternateDVISettingControls, ReduceDVISettingControls, TroubleShootControls, CustomFormatsControls,
                                       ColourCorrection, LcdOverdrive, UnderscanScaling, CustomizedSettings, PixelFormat, ITCFlag, SplitDisplay, AllowOnlyCEModes, CustomResolutionsControls };
            // Taken from the cousin rather than built with new, as the other two constructors do.
            DeviceInfo = cousin.DeviceInfo;
        }

        /// <summary>
        /// A deep copy with no handles to its values.
        /// </summary>
        public SDeviceDFP(SDeviceDFP old)
            : base(old)
        {
            // Each feature is built through its single-argument constructor from the matching
            // feature of old, so nothing is handed back to a caller.
            DFPInfoText = new DFPInfo_Feature(old.DFPInfoText);
            // This copy keeps old's ProfileControlling_ too and builds its control from old's
            // control.
            DFPImageScaleControls = new DFPImageScale_Feature(old.DFPImageScaleControls);
            AlternateDVISettingControls = new AlternateDVISetting_Feature(old.AlternateDVISettingControls);
            ReduceDVISettingControls = new ReduceDVISetting_Feature(old.ReduceDVISettingControls);
            TroubleShootControls = new TroubleShoot_Feature(old.TroubleShootControls);
            CustomFormatsControls = new CustomFormats_Feature(old.CustomFormatsControls);
            ColourCorrection = new ColourCorrection_Feature(old.ColourCorrection);
            // A new holder without a Tracking object, seeded with old's current usability, as the
            // cousin constructor does.
            UsabilityColorAdjustments_ = new Secured<Usability, Value_Usability>();
            UsabilityColorAdjustments_.SetValue(old.UsabilityColorAdjustments_.Value.Value);
            LcdOverdrive = new LcdOverdrive_Feature(old.LcdOverdrive);
            UnderscanScaling = new UnderscanScaling_Feature(old.UnderscanScaling);
            CustomizedSettings = new CustomizedSettings_Feature(old.CustomizedSettings);
            PixelFormat = new PixelFormat_Feature(old.PixelFormat);
            ITCFlag = new ITCFlag_Feature(old.ITCFlag);
            SplitDisplay = new SplitDisplayFeature(old.SplitDisplay);
            AllowOnlyCEModes = new AllowOnlyCEModes_Feature(old.AllowOnlyCEModes);
            CustomResolutionsControls = new CustomResolutionsFeature(old.CustomResolutionsControls);
            // Keep this list matching the arrays in the other two constructors.
            Features = new Feature[] { DFPInfoText, DFPImageScaleControls, AlternateDVISettingControls, ReduceDVISettingControls, TroubleShootControls, CustomFormatsControls,
                                       ColourCorrection, LcdOverdrive, UnderscanScaling, CustomizedSettings, PixelFormat, ITCFlag, SplitDisplay, AllowOnlyCEModes, CustomResolutionsControls };
            // Built with new from old's DeviceInfo, as the first constructor does from info.
            DeviceInfo = new DeviceInfo(old.DeviceInfo);
        }

        /// <summary>
        /// These properties give the implemented interfaces single parts of the aspect, each
        /// returning the matching field.
        /// </summary>
        public DeviceInfo GetDeviceInfo { get { return DeviceInfo; } }
        public ColourCorrection_Feature GetColourCorrection { get { return ColourCorrection; } }
        /// <summary>
        /// Reads the holder on every call, so it returns the latest value set into
        /// UsabilityColorAdjustments_, including one set through the reference the first
        /// constructor hands out.
        /// </summary>
        public Usability GetColorAdjustmentsUsability { get { return UsabilityColorAdjustments_.Value.Value; } }
        public LcdOverdrive_Feature GetLcdOverdrive { get { return LcdOverdrive; } }
        public UnderscanScaling_Feature GetUnderscanScaling { get { return UnderscanScaling; } }
        public CustomizedSettings_Feature GetCustomizedSettings { get { return CustomizedSettings; } }
        public SplitDisplayFeature GetSplitDisplay { get { return SplitDisplay; } }
        public CustomResolutionsFeature GetCustomResolutions { get { return CustomResolutionsControls; } }
    }
}
