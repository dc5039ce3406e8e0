/*
 * Builds and copies the per-display CRT aspect. Each constructor creates the eleven features,
 * collects them in Features in one fixed order, and sets DeviceInfo. The first constructor starts
 * from a DeviceInfo and the shared trackers. The second builds every feature from a cousin
 * aspect's matching feature. The third makes a copy that hands no holders out. In the first two,
 * the base initialiser assigns the aspect's usability and the hasChanges and hasUpdated trackers;
 * then each feature fills its own value holders, and all of them reach the caller through the ref
 * parameters. The Get members at the end expose the parts through the shared interfaces.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    /// <summary>
    /// The CRT monitor aspect of one display, as the runtime builds it and the clients read it: the
    /// monitor's own features (what it reports, its limits, screen position and size, sync, forced HDTV
    /// modes) and the device-property features (colour, LCD overdrive, which a monitor never has, image
    /// scaling, custom resolutions). Each display has its own instance, named AspectName + "." + display
    /// index.
    /// </summary>
    [Serializable]
    public sealed class SDeviceCRT : SAspect, ISColourCorrection, ISLcdOverdrive, ISImageScale, ISGPUScalingEnabled, ISCustomResolutions, IDeviceInfo
    {
        /// <summary>
        /// This is the prefix of every instance name. It is also given, bare and without the
        /// display index, to the colour-correction and LCD overdrive features in the first
        /// constructor, so changing it changes both.
        /// </summary>
        public static readonly string AspectName = "DeviceCRT";

        /// <summary>
        /// Set once in each constructor. The first builds a new DeviceInfo from the given info, the
        /// cousin constructor shares the cousin's own object, and the copy constructor builds a new
        /// one from the old aspect's.
        /// </summary>
        public readonly DeviceInfo DeviceInfo;
        /// <summary>
        /// Each feature field is readonly and set only in the constructors; every one must also be
        /// listed in the Features array that each constructor builds, or it is absent from
        /// Features.
        /// </summary>
        public readonly MonitorInfo_Feature MonitorInfoText;
        public readonly MonitorAttr_Feature MonitorAttrControls;
        public readonly ScreenPosition_Feature ScreenPositionControls;
        public readonly ScreenSize_Feature ScreenSizeControls;
        public readonly Sync_Feature SyncControls;
        public readonly TroubleShoot_Feature TroubleShootControls;
        /// <summary>
        /// The fields from ColourCorrection to CustomResolutionsControls are the device-property
        /// features; the Get members return these very objects, so interface callers work on the
        /// same instances.
        /// </summary>
        public readonly ColourCorrection_Feature ColourCorrection;
        public readonly LcdOverdrive_Feature LcdOverdrive;
        public readonly ImageScale_Feature ImageScale;
        public readonly GPUScalingEnabled_Feature GPUScalingEnabled;
        /// <summary>
        /// The custom-resolution feature owns nine holders in all, more than any monitor feature,
        /// and is the only one with a current holder that has no default.
        /// </summary>
        public readonly CustomResolutionsFeature CustomResolutionsControls;

        /// <summary>
        /// Held on the aspect, not in a feature, as the flat panel's.
        /// </summary>
        public readonly Secured<Usability, Value_Usability> UsabilityColorAdjustments_;

        /// <summary>
        /// A new aspect for the display in info. Every value holder is made here and handed back
        /// through the ref parameters.
        /// </summary>
        public SDeviceCRT(
            IAspect iAspect,
            ref Secured<Usability, Value_Usability> usabilityAspect,
            DeviceInfo info,
            // MonitorInfo
            ref Secured<MonitorInfo, Value_MonitorInfo> monitorInfo_CurrentValue,
            ref Secured<MonitorInfo, Value_MonitorInfo> monitorInfo_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityMonitorInfo,
            // MonitorAttr
            ref Secured<MonitorAttr, Value_MonitorAttr> monitorAttr_CurrentValue,
            ref Secured<MonitorAttr, Value_MonitorAttr> monitorAttr_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityMonitorAttr,
            // ScreenPosition
            ref Secured<ScreenPosition, Value_ScreenPosition> screenPosition_CurrentValue,
            ref Secured<ScreenPosition, Value_ScreenPosition> screenPosition_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityScreenPosition,
            // ScreenSize
            ref Secured<ScreenSize, Value_ScreenSize> screenSize_CurrentValue,
            ref Secured<ScreenSize, Value_ScreenSize> screenSize_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityScreenSize,
            // Sync
            ref Secured<Sync, Value_Sync> sync_CurrentValue,
            ref Secured<Sync, Value_Sync> sync_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilitySync,
            // TroubleShoot
            ref Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_CurrentValue,
            ref Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityTroubleShoot,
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
            // ImageScale, GPUScalingEnabled
            ref Secured<ImageScale, Value_ImageScale> imageScale_CurrentValue,
            ref Secured<ImageScale, Value_ImageScale> imageScale_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityImageScale,
            ref Secured<bool, Value_bool> gpuScalingEnabled_CurrentValue,
            ref Secured<bool, Value_bool> gpuScalingEnabled_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityGPUScalingEnabled,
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
            bool nulldriver)
            : base(AspectName + "." + info.DisplayIndex.ToString(), iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // By now the base initialiser has assigned usabilityAspect, hasChanges and hasUpdated
            // through out, so whatever the caller held in those ref variables is replaced, and
            // every feature below receives the same two trackers; nulldriver goes only to the
            // base. Example: a display index of 1 gives the name "DeviceCRT.1".
            MonitorInfoText = new MonitorInfo_Feature(hasChanges, hasUpdated, out usabilityMonitorInfo, out monitorInfo_CurrentValue, out monitorInfo_DefaultValue);
            // Each monitor feature takes the trackers first, then hands out its usability, current
            // and default holders, in that order, straight into the caller's variables.
            MonitorAttrControls = new MonitorAttr_Feature(hasChanges, hasUpdated, out usabilityMonitorAttr, out monitorAttr_CurrentValue, out monitorAttr_DefaultValue);
            ScreenPositionControls = new ScreenPosition_Feature(hasChanges, hasUpdated, out usabilityScreenPosition, out screenPosition_CurrentValue, out screenPosition_DefaultValue);
            ScreenSizeControls = new ScreenSize_Feature(hasChanges, hasUpdated, out usabilityScreenSize, out screenSize_CurrentValue, out screenSize_DefaultValue);
            // The sync and troubleshoot features follow the same three-holder pattern.
            SyncControls = new Sync_Feature(hasChanges, hasUpdated, out usabilitySync, out sync_CurrentValue, out sync_DefaultValue);
            TroubleShootControls = new TroubleShoot_Feature(hasChanges, hasUpdated, out usabilityTroubleShoot, out troubleShoot_CurrentValue, out troubleShoot_DefaultValue);
            // Colour correction gets the bare AspectName and fills thirty-six holders: six per
            // channel for hue, saturation, brightness, contrast and temperature (current, default,
            // max, min, step, adjustable), two for the temperature state, three support flags and
            // its usability. Unlike the monitor features, it takes the trackers last.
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
            // One new holder is stored in the field and handed to the caller in a single chained
            // assignment; it is built with the hasUpdated tracker, whereas the cousin and copy
            // constructors build theirs without one.
            UsabilityColorAdjustments_ = usabilityColorAdjustments = new Secured<Usability, Value_Usability>(hasUpdated);
            // LCD overdrive also receives profileOptions and hands out the enabled pair, the five
            // calibration holders and its usability, with the trackers last.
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
            // Image scale and GPU scaling follow the monitor-feature pattern: trackers in, then
            // usability, current and default holders out.
            ImageScale = new ImageScale_Feature(hasChanges, hasUpdated, out usabilityImageScale, out imageScale_CurrentValue, out imageScale_DefaultValue);
            GPUScalingEnabled = new GPUScalingEnabled_Feature(hasChanges, hasUpdated, out usabilityGPUScalingEnabled, out gpuScalingEnabled_CurrentValue, out gpuScalingEnabled_DefaultValue);
            // Hands out the resolution list, the selected index and the action type as current and
            // default pairs, but slsMapIndexList only as a current holder, with no default.
            CustomResolutionsControls = new CustomResolutionsFeature(hasChanges, hasUpdated, out usabilityCustomResolutions,
                out customResolutions_CurrentValue, out customResolutions_DefaultValue, out selectedIndex_CurrentValue, out selectedIndex_DefaultValue,
                out actionType_CurrentValue, out actionType_DefaultValue, out slsMapIndexList_CurrentValue);
            // Monitor features come first, then the device-property ones; all three constructors
            // build this same order, so a given position in Features names the same feature in an
            // aspect, its cousins and its copies.
            Features = new Feature[] { MonitorInfoText, MonitorAttrControls, ScreenPositionControls, ScreenSizeControls, SyncControls, TroubleShootControls,
                                       ColourCorrection, LcdOverdrive, ImageScale, GPUScalingEnabled, CustomResolutionsControls };
            // Built from info rather than keeping the caller's object, so this aspect owns its
            // DeviceInfo.
            DeviceInfo = new DeviceInfo(info);
        }

        /// <summary>
        /// Another display's aspect: it shares the cousin's value holders, handed back through the
        /// ref parameters, and its DeviceInfo.
        /// </summary>
        public SDeviceCRT(
            IAspect iAspect,
            ref Secured<Usability, Value_Usability> usabilityAspect,
            // MonitorInfo
            ref Secured<MonitorInfo, Value_MonitorInfo> monitorInfo_CurrentValue,
            ref Secured<MonitorInfo, Value_MonitorInfo> monitorInfo_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityMonitorInfo,
            // MonitorAttr
            ref Secured<MonitorAttr, Value_MonitorAttr> monitorAttr_CurrentValue,
            ref Secured<MonitorAttr, Value_MonitorAttr> monitorAttr_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityMonitorAttr,
            // ScreenPosition
            ref Secured<ScreenPosition, Value_ScreenPosition> screenPosition_CurrentValue,
            ref Secured<ScreenPosition, Value_ScreenPosition> screenPosition_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityScreenPosition,
            // ScreenSize
            ref Secured<ScreenSize, Value_ScreenSize> screenSize_CurrentValue,
            ref Secured<ScreenSize, Value_ScreenSize> screenSize_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityScreenSize,
            // Sync
            ref Secured<Sync, Value_Sync> sync_CurrentValue,
            ref Secured<Sync, Value_Sync> sync_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilitySync,
            // TroubleShoot
            ref Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_CurrentValue,
            ref Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityTroubleShoot,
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
            // ImageScale, GPUScalingEnabled
            ref Secured<ImageScale, Value_ImageScale> imageScale_CurrentValue,
            ref Secured<ImageScale, Value_ImageScale> imageScale_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityImageScale,
            ref Secured<bool, Value_bool> gpuScalingEnabled_CurrentValue,
            ref Secured<bool, Value_bool> gpuScalingEnabled_DefaultValue,
            ref Secured<Usability, Value_Usability> usabilityGPUScalingEnabled,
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
            SDeviceCRT cousin)
            : base(AspectName + "." + cousin.DeviceInfo.DisplayIndex.ToString(), iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // The base name uses the cousin's DisplayIndex, so this aspect carries the cousin's
            // name; for example, a cousin named "DeviceCRT.0" yields another "DeviceCRT.0". The
            // base gets the cousin in place of nulldriver. Each feature is built from the cousin's
            // matching feature and hands out its holders, but hasChanges and hasUpdated, though
            // assigned by the base, are not passed to any feature here.
            MonitorInfoText = new MonitorInfo_Feature(cousin.MonitorInfoText, out usabilityMonitorInfo, out monitorInfo_CurrentValue, out monitorInfo_DefaultValue);
            MonitorAttrControls = new MonitorAttr_Feature(cousin.MonitorAttrControls, out usabilityMonitorAttr, out monitorAttr_CurrentValue, out monitorAttr_DefaultValue);
            ScreenPositionControls = new ScreenPosition_Feature(cousin.ScreenPositionControls, out usabilityScreenPosition, out screenPosition_CurrentValue, out screenPosition_DefaultValue);
            ScreenSizeControls = new ScreenSize_Feature(cousin.ScreenSizeControls, out usabilityScreenSize, out screenSize_CurrentValue, out screenSize_DefaultValue);
            SyncControls = new Sync_Feature(cousin.SyncControls, out usabilitySync, out sync_CurrentValue, out sync_DefaultValue);
            TroubleShootControls = new TroubleShoot_Feature(cousin.TroubleShootControls, out usabilityTroubleShoot, out troubleShoot_CurrentValue, out troubleShoot_DefaultValue);
            // Colour correction takes no name here; it gets the cousin's feature last in place of
            // AspectName and the trackers, and hands out the same thirty-six holders in the same
            // order as the first constructor.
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
            // A separate holder without a tracker, given only the value read from the cousin at
            // this moment; a later SetValue on the cousin's holder does not reach this one.
            UsabilityColorAdjustments_ = new Secured<Usability, Value_Usability>();
            // The holder's Value, then the wrapper's Value, is the same path
            // GetColorAdjustmentsUsability reads.
            UsabilityColorAdjustments_.SetValue(cousin.UsabilityColorAdjustments_.Value.Value);
            // The caller receives this new holder, not the cousin's.
            usabilityColorAdjustments = UsabilityColorAdjustments_;
            // LCD overdrive still receives this aspect's profileOptions alongside the cousin's
            // feature, which here replaces AspectName and the trackers.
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
            // Image scale, GPU scaling and custom resolutions also start from the cousin's
            // features and hand out the same holders as in the first constructor.
            ImageScale = new ImageScale_Feature(cousin.ImageScale, out usabilityImageScale, out imageScale_CurrentValue, out imageScale_DefaultValue);
            GPUScalingEnabled = new GPUScalingEnabled_Feature(cousin.GPUScalingEnabled, out usabilityGPUScalingEnabled, out gpuScalingEnabled_CurrentValue, out gpuScalingEnabled_DefaultValue);
            // As before, slsMapIndexList comes out without a default holder.
            CustomResolutionsControls = new CustomResolutionsFeature(cousin.CustomResolutionsControls, out usabilityCustomResolutions,
                out customResolutions_CurrentValue, out customResolutions_DefaultValue, out selectedIndex_CurrentValue, out selectedIndex_DefaultValue,
                out actionType_CurrentValue, out actionType_DefaultValue, out slsMapIndexList_CurrentValue);
            // The same order as the first constructor, keeping positions in Features aligned with
            // the cousin's.
            Features = new Feature[] { MonitorInfoText, MonitorAttrControls, ScreenPositionControls, ScreenSizeControls, SyncControls, TroubleShootControls,
                                       ColourCorrection, LcdOverdrive, ImageScale, GPUScalingEnabled, CustomResolutionsControls };
            // Shares the cousin's DeviceInfo object instead of copying it, so both aspects report
            // the same instance and display index.
            DeviceInfo = cousin.DeviceInfo;
        }

        /// <summary>
        /// A deep copy with no handles to its values.
        /// </summary>
        public SDeviceCRT(SDeviceCRT old)
            : base(old)
        {
            // Every feature is made through its copy constructor from the old aspect's feature;
            // this constructor hands no holders to any caller.
            MonitorInfoText = new MonitorInfo_Feature(old.MonitorInfoText);
            MonitorAttrControls = new MonitorAttr_Feature(old.MonitorAttrControls);
            ScreenPositionControls = new ScreenPosition_Feature(old.ScreenPositionControls);
            ScreenSizeControls = new ScreenSize_Feature(old.ScreenSizeControls);
            SyncControls = new Sync_Feature(old.SyncControls);
            TroubleShootControls = new TroubleShoot_Feature(old.TroubleShootControls);
            // Colour correction is copied like the rest, with none of its thirty-six holders
            // handed out.
            ColourCorrection = new ColourCorrection_Feature(old.ColourCorrection);
            // As in the cousin constructor, this is a separate holder without a tracker, holding
            // the old aspect's current usability at the moment of copying.
            UsabilityColorAdjustments_ = new Secured<Usability, Value_Usability>();
            UsabilityColorAdjustments_.SetValue(old.UsabilityColorAdjustments_.Value.Value);
            LcdOverdrive = new LcdOverdrive_Feature(old.LcdOverdrive);
            ImageScale = new ImageScale_Feature(old.ImageScale);
            GPUScalingEnabled = new GPUScalingEnabled_Feature(old.GPUScalingEnabled);
            CustomResolutionsControls = new CustomResolutionsFeature(old.CustomResolutionsControls);
            // Rebuilt from this copy's own new features, so Features refers to them and not to the
            // old aspect's.
            Features = new Feature[] { MonitorInfoText, MonitorAttrControls, ScreenPositionControls, ScreenSizeControls, SyncControls, TroubleShootControls,
                                       ColourCorrection, LcdOverdrive, ImageScale, GPUScalingEnabled, CustomResolutionsControls };
            // A new DeviceInfo, unlike the cousin constructor, so the copy does not share its
            // DeviceInfo object with the old aspect.
            DeviceInfo = new DeviceInfo(old.DeviceInfo);
        }

        /// <summary>
        /// The Get members answer IDeviceInfo and the IS interfaces; each returns the stored object
        /// itself, not a copy.
        /// </summary>
        public DeviceInfo GetDeviceInfo { get { return DeviceInfo; } }
        public ColourCorrection_Feature GetColourCorrection { get { return ColourCorrection; } }
        /// <summary>
        /// Reads the holder's current usability on every call, so it reflects the latest SetValue
        /// rather than the value held at construction.
        /// </summary>
        public Usability GetColorAdjustmentsUsability { get { return UsabilityColorAdjustments_.Value.Value; } }
        public LcdOverdrive_Feature GetLcdOverdrive { get { return LcdOverdrive; } }
        public ImageScale_Feature GetImageScale { get { return ImageScale; } }
        public GPUScalingEnabled_Feature GetGPUScalingEnabled { get { return GPUScalingEnabled; } }
        /// <summary>
        /// The custom-resolution feature is exposed under the interface's name
        /// GetCustomResolutions; the field it returns is CustomResolutionsControls.
        /// </summary>
        public CustomResolutionsFeature GetCustomResolutions { get { return CustomResolutionsControls; } }
    }
}
