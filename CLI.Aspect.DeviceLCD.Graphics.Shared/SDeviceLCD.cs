/*
 * Carries the notebook panel state of one display between the runtime and its clients. Each
 * instance names itself after the aspect and the display index. Its features are listed in one
 * fixed order in the Features array. There are three ways to build one. The first constructor
 * creates fresh features tied to the base class's change and update trackers and hands every
 * holder back through ref parameters. The second builds each feature from a cousin aspect's
 * feature and reuses the cousin's DeviceInfo object. The copy constructor makes a detached copy
 * for clients. The Get properties serve the colour, overdrive, split display and custom resolution
 * interfaces.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    /// <summary>
    /// The notebook panel (LCD) aspect of one display, as the runtime builds it and the clients read
    /// it: the panel's own features (information, image scaling, FreeSync) and the device-property
    /// features (colour, overdrive, split display, custom resolutions). Each display has its own
    /// instance, named AspectName + "." + display index.
    /// </summary>
    [Serializable]
    public sealed class SDeviceLCD : SAspect, ISColourCorrection, ISLcdOverdrive, ISSplitDisplay, ISCustomResolutions, IDeviceInfo
    {
        /// <summary>
        /// The instance name is this followed by "." and the display index, so display 2 gives
        /// "DeviceLCD.2".
        /// </summary>
        public static readonly string AspectName = "DeviceLCD";

        /// <summary>
        /// The first and copy constructors each make their own DeviceInfo; the cousin constructor
        /// uses the very same object as the cousin.
        /// </summary>
        public readonly DeviceInfo DeviceInfo;
        /// <summary>
        /// Every feature below is created in each of the three constructors and also appears in
        /// Features in this order.
        /// </summary>
        public readonly LCDInfo_Feature LCDInfoText;
        public readonly LCDImageScale_Feature LCDImageScaleControls;
        public readonly ColourCorrection_Feature ColourCorrection;
        public readonly LcdOverdrive_Feature LcdOverdrive;
        public readonly SplitDisplayFeature SplitDisplay;
        public readonly CustomResolutionsFeature CustomResolutionsControls;
        /// <summary>
        /// FreeSync comes last both as a field and in Features.
        /// </summary>
        public readonly FreeSync_Feature FreeSync;

        /// <summary>
        /// Held on the aspect, not in a feature, as the flat panel's is.
        /// </summary>
        public readonly Secured<Usability, Value_Usability> UsabilityColorAdjustments_;

        /// <summary>
        /// A new aspect for the display in info. Every value holder is made here and handed back
        /// through the ref parameters.
        /// </summary>
        public SDeviceLCD(
            IAspect iAspect,
            ref Secured<Usability, Value_Usability> usabilityAspect,
            ref Secured<LCDInfo, Value_LCDInfo> lcdInfo_CurrentValue,
            ref Secured<LCDInfo, Value_LCDInfo> lcdInfo_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityLCDInfo,
            ref Secured<LCDImageScale, Value_LCDImageScale> lcdImageScale_CurrentValue,
            ref Secured<LCDImageScale, Value_LCDImageScale> lcdImageScale_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityLCDImageScale,
            ref Secured<int, Value_int> hue_CurrentValue, ref Secured<int, Value_int> hue_DefaultValue, ref Secured<int, Value_int> hue_MaxValue, ref Secured<int, Value_int> hue_MinValue, ref Secured<int, Value_int> hue_Step, ref Secured<bool, Value_bool> hue_Adjustable,
            ref Secured<int, Value_int> saturation_CurrentValue, ref Secured<int, Value_int> saturation_DefaultValue, ref Secured<int, Value_int> saturation_MaxValue, ref Secured<int, Value_int> saturation_MinValue, ref Secured<int, Value_int> saturation_Step, ref Secured<bool, Value_bool> saturation_Adjustable,
            ref Secured<int, Value_int> brightness_CurrentValue, ref Secured<int, Value_int> brightness_DefaultValue, ref Secured<int, Value_int> brightness_MaxValue, ref Secured<int, Value_int> brightness_MinValue, ref Secured<int, Value_int> brightness_Step, ref Secured<bool, Value_bool> brightness_Adjustable,
            ref Secured<int, Value_int> contrast_CurrentValue, ref Secured<int, Value_int> contrast_DefaultValue, ref Secured<int, Value_int> contrast_MaxValue, ref Secured<int, Value_int> contrast_MinValue, ref Secured<int, Value_int> contrast_Step, ref Secured<bool, Value_bool> contrast_Adjustable,
            ref Secured<int, Value_int> temperature_CurrentValue, ref Secured<int, Value_int> temperature_DefaultValue, ref Secured<int, Value_int> temperature_MaxValue, ref Secured<int, Value_int> temperature_MinValue, ref Secured<int, Value_int> temperature_Step, ref Secured<bool, Value_bool> temperature_Adjustable,
            ref Secured<ColourTemperature, Value_ColourTemperature> temperatureState_CurrentValue,
            ref Secured<ColourTemperature, Value_ColourTemperature> temperatureState_DefaultValue,
            ref Secured<bool, Value_bool> temperatureSupported,
            ref Secured<bool, Value_bool> edidSupported,
            ref Secured<bool, Value_bool> userSupported,
            ref Secured<Usability, Value_Usability> usabilityColourCorrection,
            ref Secured<Usability, Value_Usability> usabilityColorAdjustments,
            ref Secured<bool, Value_bool> lcdoEnabled_CurrentValue,
            ref Secured<bool, Value_bool> lcdoEnabled_DefaultValue,
            ref Secured<int, Value_int> lcdoCalibration_CurrentValue,
            ref Secured<int, Value_int> lcdoCalibration_DefaultValue,
            ref Secured<int, Value_int> lcdoCalibration_MaxValue,
            ref Secured<int, Value_int> lcdoCalibration_MinValue,
            ref Secured<int, Value_int> lcdoCalibration_Step,
            ref Secured<Usability, Value_Usability> usabilityLcdOverdrive,
            ref Secured<bool, Value_bool> splitDisplayState_CurrentValue,
            ref Secured<bool, Value_bool> splitDisplayState_DefaultValue,
            ref Secured<SplitDisplayMode, Value_SplitDisplayMode> splitDisplayMode_CurrentValue,
            ref Secured<SplitDisplayMode, Value_SplitDisplayMode> splitDisplayMode_DefaultValue,
            ref Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> splitDisplayModeList_CurrentValue,
            ref Secured<SplitDisplayType, Value_SplitDisplayType> splitDisplayType_CurrentValue,
            ref Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> splitDisplaySiblingList_CurrentValue,
            ref Secured<Usability, Value_Usability> usabilitySplitDisplay,
            ref Secured<CustomResolutionList, Value_CustomResolutionList> customResolutions_CurrentValue,
            ref Secured<CustomResolutionList, Value_CustomResolutionList> customResolutions_DefaultValue,
            ref Secured<int, Value_int> selectedIndex_CurrentValue,
            ref Secured<int, Value_int> selectedIndex_DefaultValue,
            ref Secured<ACTIONTYPE, Value_ActionType> actionType_CurrentValue,
            ref Secured<ACTIONTYPE, Value_ActionType> actionType_DefaultValue,
            ref Secured<List<int>, Value_intList> slsMapIndexList_CurrentValue,
            ref Secured<Usability, Value_Usability> usabilityCustomResolutions,
            ref Secured<Usability, Value_Usability> usabilityFreeSync,
            ref Secured<bool, Value_bool> freeSync_CurrentValue,
            ref Secured<bool, Value_bool> freeSync_DefaultValue,
            ref Tracking hasChanges,
            ref Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            bool nulldriver,
            DeviceInfo info)
            : base(AspectName + "." + info.DisplayIndex.ToString(), iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // The base constructor has already created the aspect usability and the two trackers,
            // so each feature here is tied to the same hasChanges and hasUpdated.
            LCDInfoText = new LCDInfo_Feature(hasChanges, hasUpdated, out usabilityLCDInfo, out lcdInfo_CurrentValue, out lcdInfo_DefaultValue);
            LCDImageScaleControls = new LCDImageScale_Feature(hasChanges, hasUpdated, out usabilityLCDImageScale, out lcdImageScale_CurrentValue, out lcdImageScale_DefaultValue);
            // Unlike the information and scaling features, the colour feature is also given the
            // aspect name.
            ColourCorrection = new ColourCorrection_Feature(AspectName,
                out hue_CurrentValue, out hue_DefaultValue, out hue_MaxValue, out hue_MinValue, out hue_Step, out hue_Adjustable,
                out saturation_CurrentValue, out saturation_DefaultValue, out saturation_MaxValue, out saturation_MinValue, out saturation_Step, out saturation_Adjustable,
                out brightness_CurrentValue, out brightness_DefaultValue, out brightness_MaxValue, out brightness_MinValue, out brightness_Step, out brightness_Adjustable,
                out contrast_CurrentValue, out contrast_DefaultValue, out contrast_MaxValue, out contrast_MinValue, out contrast_Step, out contrast_Adjustable,
                out temperature_CurrentValue, out temperature_DefaultValue, out temperature_MaxValue, out temperature_MinValue, out temperature_Step, out temperature_Adjustable,
                out temperatureState_CurrentValue, out temperatureState_DefaultValue, out temperatureSupported, out edidSupported, out userSupported,
                out usabilityColourCorrection, hasChanges, hasUpdated);
            // The holder is tied only to hasUpdated, not hasChanges. The same object is stored in
            // the field and handed back to the caller, so the caller's writes show in this aspect.
            UsabilityColorAdjustments_ = usabilityColorAdjustments = new Secured<Usability, Value_Usability>(hasUpdated);
            // The overdrive feature receives the profile options as well as the aspect name and
            // the trackers.
            LcdOverdrive = new LcdOverdrive_Feature(AspectName, profileOptions,
                out lcdoEnabled_CurrentValue, out lcdoEnabled_DefaultValue,
                out lcdoCalibration_CurrentValue, out lcdoCalibration_DefaultValue, out lcdoCalibration_MaxValue, out lcdoCalibration_MinValue, out lcdoCalibration_Step,
                out usabilityLcdOverdrive, hasChanges, hasUpdated);
            // The split display feature hands back three current-only holders (mode list, type and
            // sibling list), alongside the current and default state and mode.
            SplitDisplay = new SplitDisplayFeature(hasChanges, hasUpdated, out usabilitySplitDisplay,
                out splitDisplayState_CurrentValue, out splitDisplayState_DefaultValue,
                out splitDisplayMode_CurrentValue, out splitDisplayMode_DefaultValue,
                out splitDisplayModeList_CurrentValue, out splitDisplayType_CurrentValue, out splitDisplaySiblingList_CurrentValue);
            // The custom resolution feature hands back the selection index, the action type and
            // the map index list beside the list itself.
            CustomResolutionsControls = new CustomResolutionsFeature(hasChanges, hasUpdated, out usabilityCustomResolutions,
                out customResolutions_CurrentValue, out customResolutions_DefaultValue,
                out selectedIndex_CurrentValue, out selectedIndex_DefaultValue,
                out actionType_CurrentValue, out actionType_DefaultValue, out slsMapIndexList_CurrentValue);
            FreeSync = new FreeSync_Feature(hasChanges, hasUpdated, out usabilityFreeSync, out freeSync_CurrentValue, out freeSync_DefaultValue);
            // The same order appears in every constructor, so code that walks Features sees the
            // features at the same positions in every instance.
            Features = new Feature[] { LCDInfoText, LCDImageScaleControls, ColourCorrection, LcdOverdrive, SplitDisplay, CustomResolutionsControls, FreeSync };
            // A fresh DeviceInfo built from info, so later changes to the caller's info object do
            // not reach this aspect.
            DeviceInfo = new DeviceInfo(info);
        }

        /// <summary>
        /// Another display's aspect: it shares the cousin's value holders, handed back through the
        /// ref parameters, and its DeviceInfo.
        /// </summary>
        public SDeviceLCD(
            IAspect iAspect,
            ref Secured<Usability, Value_Usability> usabilityAspect,
            ref Secured<LCDInfo, Value_LCDInfo> lcdInfo_CurrentValue,
            ref Secured<LCDInfo, Value_LCDInfo> lcdInfo_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityLCDInfo,
            ref Secured<LCDImageScale, Value_LCDImageScale> lcdImageScale_CurrentValue,
            ref Secured<LCDImageScale, Value_LCDImageScale> lcdImageScale_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityLCDImageScale,
            ref Secured<int, Value_int> hue_CurrentValue, ref Secured<int, Value_int> hue_DefaultValue, ref Secured<int, Value_int> hue_MaxValue, ref Secured<int, Value_int> hue_MinValue, ref Secured<int, Value_int> hue_Step, ref Secured<bool, Value_bool> hue_Adjustable,
            ref Secured<int, Value_int> saturation_CurrentValue, ref Secured<int, Value_int> saturation_DefaultValue, ref Secured<int, Value_int> saturation_MaxValue, ref Secured<int, Value_int> saturation_MinValue, ref Secured<int, Value_int> saturation_Step, ref Secured<bool, Value_bool> saturation_Adjustable,
            ref Secured<int, Value_int> brightness_CurrentValue, ref Secured<int, Value_int> brightness_DefaultValue, ref Secured<int, Value_int> brightness_MaxValue, ref Secured<int, Value_int> brightness_MinValue, ref Secured<int, Value_int> brightness_Step, ref Secured<bool, Value_bool> brightness_Adjustable,
            ref Secured<int, Value_int> contrast_CurrentValue, ref Secured<int, Value_int> contrast_DefaultValue, ref Secured<int, Value_int> contrast_MaxValue, ref Secured<int, Value_int> contrast_MinValue, ref Secured<int, Value_int> contrast_Step, ref Secured<bool, Value_bool> contrast_Adjustable,
            ref Secured<int, Value_int> temperature_CurrentValue, ref Secured<int, Value_int> temperature_DefaultValue, ref Secured<int, Value_int> temperature_MaxValue, ref Secured<int, Value_int> temperature_MinValue, ref Secured<int, Value_int> temperature_Step, ref Secured<bool, Value_bool> temperature_Adjustable,
            ref Secured<ColourTemperature, Value_ColourTemperature> temperatureState_CurrentValue,
            ref Secured<ColourTemperature, Value_ColourTemperature> temperatureState_DefaultValue,
            ref Secured<bool, Value_bool> temperatureSupported,
            ref Secured<bool, Value_bool> edidSupported,
            ref Secured<bool, Value_bool> userSupported,
            ref Secured<Usability, Value_Usability> usabilityColourCorrection,
            ref Secured<Usability, Value_Usability> usabilityColorAdjustments,
            ref Secured<bool, Value_bool> lcdoEnabled_CurrentValue,
            ref Secured<bool, Value_bool> lcdoEnabled_DefaultValue,
            ref Secured<int, Value_int> lcdoCalibration_CurrentValue,
            ref Secured<int, Value_int> lcdoCalibration_DefaultValue,
            ref Secured<int, Value_int> lcdoCalibration_MaxValue,
            ref Secured<int, Value_int> lcdoCalibration_MinValue,
            ref Secured<int, Value_int> lcdoCalibration_Step,
            ref Secured<Usability, Value_Usability> usabilityLcdOverdrive,
            ref Secured<bool, Value_bool> splitDisplayState_CurrentValue,
            ref Secured<bool, Value_bool> splitDisplayState_DefaultValue,
            ref Secured<SplitDisplayMode, Value_SplitDisplayMode> splitDisplayMode_CurrentValue,
            ref Secured<SplitDisplayMode, Value_SplitDisplayMode> splitDisplayMode_DefaultValue,
            ref Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> splitDisplayModeList_CurrentValue,
            ref Secured<SplitDisplayType, Value_SplitDisplayType> splitDisplayType_CurrentValue,
            ref Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> splitDisplaySiblingList_CurrentValue,
            ref Secured<Usability, Value_Usability> usabilitySplitDisplay,
            ref Secured<CustomResolutionList, Value_CustomResolutionList> customResolutions_CurrentValue,
            ref Secured<CustomResolutionList, Value_CustomResolutionList> customResolutions_DefaultValue,
            ref Secured<int, Value_int> selectedIndex_CurrentValue,
            ref Secured<int, Value_int> selectedIndex_DefaultValue,
            ref Secured<ACTIONTYPE, Value_ActionType> actionType_CurrentValue,
            ref Secured<ACTIONTYPE, Value_ActionType> actionType_DefaultValue,
            ref Secured<List<int>, Value_intList> slsMapIndexList_CurrentValue,
            ref Secured<Usability, Value_Usability> usabilityCustomResolutions,
            ref Secured<Usability, Value_Usability> usabilityFreeSync,
            ref Secured<bool, Value_bool> freeSync_CurrentValue,
            ref Secured<bool, Value_bool> freeSync_DefaultValue,
            ref Tracking hasChanges,
            ref Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            SDeviceLCD cousin)
            : base(AspectName + "." + cousin.DeviceInfo.DisplayIndex.ToString(), iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // The name uses the cousin's display index, and each feature is built from the
            // cousin's matching feature. What each such feature shares with the cousin is up to
            // that feature's constructor.
            LCDInfoText = new LCDInfo_Feature(cousin.LCDInfoText, out usabilityLCDInfo, out lcdInfo_CurrentValue, out lcdInfo_DefaultValue);
            LCDImageScaleControls = new LCDImageScale_Feature(cousin.LCDImageScaleControls, out usabilityLCDImageScale, out lcdImageScale_CurrentValue, out lcdImageScale_DefaultValue);
            ColourCorrection = new ColourCorrection_Feature(
                out hue_CurrentValue, out hue_DefaultValue, out hue_MaxValue, out hue_MinValue, out hue_Step, out hue_Adjustable,
                out saturation_CurrentValue, out saturation_DefaultValue, out saturation_MaxValue, out saturation_MinValue, out saturation_Step, out saturation_Adjustable,
                out brightness_CurrentValue, out brightness_DefaultValue, out brightness_MaxValue, out brightness_MinValue, out brightness_Step, out brightness_Adjustable,
                out contrast_CurrentValue, out contrast_DefaultValue, out contrast_MaxValue, out contrast_MinValue, out contrast_Step, out contrast_Adjustable,
                out temperature_CurrentValue, out temperature_DefaultValue, out temperature_MaxValue, out temperature_MinValue, out temperature_Step, out temperature_Adjustable,
                out temperatureState_CurrentValue, out temperatureState_DefaultValue, out temperatureSupported, out edidSupported, out userSupported,
                out usabilityColourCorrection, cousin.ColourCorrection);
            // A new holder with no tracker, starting from the cousin's current usability value;
            // the cousin's later changes to its own holder do not reach it.
            UsabilityColorAdjustments_ = new Secured<Usability, Value_Usability>();
            UsabilityColorAdjustments_.SetValue(cousin.UsabilityColorAdjustments_.Value.Value);
            // The caller receives this aspect's new holder, not the cousin's.
            usabilityColorAdjustments = UsabilityColorAdjustments_;
            // The overdrive feature takes the profile options given here, not the cousin's, along
            // with the cousin's feature.
            LcdOverdrive = new LcdOverdrive_Feature(profileOptions,
                out lcdoEnabled_CurrentValue, out lcdoEnabled_DefaultValue,
                out lcdoCalibration_CurrentValue, out lcdoCalibration_DefaultValue, out lcdoCalibration_MaxValue, out lcdoCalibration_MinValue, out lcdoCalibration_Step,
                out usabilityLcdOverdrive, cousin.LcdOverdrive);
            SplitDisplay = new SplitDisplayFeature(cousin.SplitDisplay, out usabilitySplitDisplay,
                out splitDisplayState_CurrentValue, out splitDisplayState_DefaultValue,
                out splitDisplayMode_CurrentValue, out splitDisplayMode_DefaultValue,
                out splitDisplayModeList_CurrentValue, out splitDisplayType_CurrentValue, out splitDisplaySiblingList_CurrentValue);
            CustomResolutionsControls = new CustomResolutionsFeature(cousin.CustomResolutionsControls, out usabilityCustomResolutions,
                out customResolutions_CurrentValue, out customResolutions_DefaultValue,
                out selectedIndex_CurrentValue, out selectedIndex_DefaultValue,
                out actionType_CurrentValue, out actionType_DefaultValue, out slsMapIndexList_CurrentValue);
            FreeSync = new FreeSync_Feature(cousin.FreeSync, out usabilityFreeSync, out freeSync_CurrentValue, out freeSync_DefaultValue);
            Features = new Feature[] { LCDInfoText, LCDImageScaleControls, ColourCorrection, LcdOverdrive, SplitDisplay, CustomResolutionsControls, FreeSync };
            // The same DeviceInfo object as the cousin, so a change made through either aspect
            // shows in both.
            DeviceInfo = cousin.DeviceInfo;
        }

        /// <summary>
        /// A deep copy with no handles to its values.
        /// </summary>
        public SDeviceLCD(SDeviceLCD old)
            : base(old)
        {
            // The base copy comes first, then each feature is copied through its own copy
            // constructor, in the same order as Features.
            LCDInfoText = new LCDInfo_Feature(old.LCDInfoText);
            LCDImageScaleControls = new LCDImageScale_Feature(old.LCDImageScaleControls);
            ColourCorrection = new ColourCorrection_Feature(old.ColourCorrection);
            // A new untracked holder holding only old's current usability value.
            UsabilityColorAdjustments_ = new Secured<Usability, Value_Usability>();
            UsabilityColorAdjustments_.SetValue(old.UsabilityColorAdjustments_.Value.Value);
            LcdOverdrive = new LcdOverdrive_Feature(old.LcdOverdrive);
            SplitDisplay = new SplitDisplayFeature(old.SplitDisplay);
            CustomResolutionsControls = new CustomResolutionsFeature(old.CustomResolutionsControls);
            FreeSync = new FreeSync_Feature(old.FreeSync);
            Features = new Feature[] { LCDInfoText, LCDImageScaleControls, ColourCorrection, LcdOverdrive, SplitDisplay, CustomResolutionsControls, FreeSync };
            // A separate DeviceInfo, so changing the copy's location leaves the source untouched.
            DeviceInfo = new DeviceInfo(old.DeviceInfo);
        }

        /// <summary>
        /// Returns the live DeviceInfo object, not a copy, so changes made through it reach this
        /// aspect.
        /// </summary>
        public DeviceInfo GetDeviceInfo { get { return DeviceInfo; } }
        public ColourCorrection_Feature GetColourCorrection { get { return ColourCorrection; } }
        /// <summary>
        /// Gives only the current usability value, not its holder, so callers cannot write through
        /// it.
        /// </summary>
        public Usability GetColorAdjustmentsUsability { get { return UsabilityColorAdjustments_.Value.Value; } }
        /// <summary>
        /// Like the other Get properties, returns the feature object held by this aspect.
        /// </summary>
        public LcdOverdrive_Feature GetLcdOverdrive { get { return LcdOverdrive; } }
        public SplitDisplayFeature GetSplitDisplay { get { return SplitDisplay; } }
        /// <summary>
        /// Serves the custom resolutions interface with the same feature object that Features
        /// holds.
        /// </summary>
        public CustomResolutionsFeature GetCustomResolutions { get { return CustomResolutionsControls; } }
    }
}
