/*
 * Holds the settings of the PowerPlay DPPE aspect as a group of features: a power plan, a
 * plugged-in feature, a battery feature, three option features indexed by FeatureOptions, and a
 * read-only naming version. Each of the three constructors builds all of these members and then
 * collects six of them, in a fixed order, into Features. NamingVersion stays outside that list.
 * The first constructor starts from names and Tracking objects and the second from a cousin
 * instance; both return Secured handles for every value through out parameters. The third copies
 * an existing instance and returns no handles.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared
{
    /// <summary>
    /// Indexes the Options array. The values run 0, 1, 2, and NUMBER_FEATURE_OPTIONS, at 3, is used
    /// as the array length. A new option must go before NUMBER_FEATURE_OPTIONS, must be built in
    /// each constructor and must be added to each Features list, or its array slot stays null.
    /// </summary>
    public enum FeatureOptions { AUTO_COLOR_DEPTH_REDUCTION = 0, REFRESH_RATE_REDUCTION, VARI_BRIGHT, NUMBER_FEATURE_OPTIONS }

    [Serializable]
    public sealed class SPowerPlayDPPE : SAspect
    {
        public static readonly string AspectName_ = "PowerPlayDPPE";
        /// <summary>
        /// Same text as AspectName_. The constant is the one passed to the base constructor.
        /// </summary>
        public const string AspectName = "PowerPlayDPPE";
        public const string HK_DISABLE_POWERPLAY = "Disable PowerPlay";

        /// <summary>
        /// Power plan feature. Of the two Tracking objects, it is given only hasUpdated.
        /// </summary>
        public readonly SPowerPlayPowerPlanFeature PowerPlan;

        /// <summary>
        /// Plugged-in feature. It uses the base feature type, so unlike Battery it has no battery
        /// level.
        /// </summary>
        public readonly SPowerPlayFeature PluggedIn;
        public readonly SPowerPlayBatteryFeature Battery;

        /// <summary>
        /// Always three entries, one for each FeatureOptions value, addressed by casting the enum
        /// to int.
        /// </summary>
        public readonly SPowerPlayOptionsFeature[] Options;
        /// <summary>
        /// Read-only naming version. Every constructor builds it, but it is left out of Features.
        /// </summary>
        public readonly SPowerPlayPropertySetting_ImmutableInt NamingVersion;

        /// <summary>
        /// Builds a new aspect. The base constructor returns the aspect usability and the two
        /// Tracking objects. The member constructors below then fill every other out parameter,
        /// which gives the caller a Secured handle for each current, default, min, max, step,
        /// version and usability value. nulldriver is passed only to the base constructor.
        /// </summary>
        public SPowerPlayDPPE(IAspect iAspect,
            out Secured<Usability, Value_Usability> aspectUsability,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            bool nulldriver,
            out Secured<string, Value_string> powerPlayPowerPlan_Current,
            out Secured<Usability, Value_Usability> powerPlayPowerPlanUsability,
            out Secured<bool, Value_bool> allowAutoColorDepthReductionEnabled_Current,
            out Secured<bool, Value_bool> allowAutoColorDepthReductionEnabled_Default,
            out Secured<Usability, Value_Usability> allowAutoColorDepthReductionUsability,
            out Secured<int, Value_int> autoColorDepthReductionVersion_Current,
            out Secured<int, Value_int> autoColorDepthReductionLevel_Current,
            out Secured<int, Value_int> autoColorDepthReductionLevel_Default,
            out Secured<int, Value_int> autoColorDepthReductionLevel_Min,
            out Secured<int, Value_int> autoColorDepthReductionLevel_Max,
            out Secured<int, Value_int> autoColorDepthReductionLevel_Step,
            out Secured<bool, Value_bool> allwRefreshRateReductionEnabled_Current,
            out Secured<bool, Value_bool> allowRefreshRateReductionEnabled_Default,
            out Secured<Usability, Value_Usability> allowRefreshRateReductionUsability,
            out Secured<int, Value_int> refreshRateReductionVersion_Current,
            out Secured<int, Value_int> refreshRateReductionLevel_Current,
            out Secured<int, Value_int> refreshRateReductionLevel_Default,
            out Secured<int, Value_int> refreshRateReductionLevel_Min,
            out Secured<int, Value_int> refreshRateReductionLevel_Max,
            out Secured<int, Value_int> refreshRateReductionLevel_Step,
            out Secured<bool, Value_bool> allowVariBrightEnabled_Current,
            out Secured<bool, Value_bool> allowVariBrightEnabled_Default,
            out Secured<Usability, Value_Usability> allowVariBrightUsability,
            out Secured<int, Value_int> variBrightVersion_Current,
            out Secured<int, Value_int> variBrightLevel_Current,
            out Secured<int, Value_int> variBrightLevel_Default,
            out Secured<int, Value_int> variBrightLevel_Min,
            out Secured<int, Value_int> variBrightLevel_Max,
            out Secured<int, Value_int> variBrightLevel_Step,
            out Secured<bool, Value_bool> pluggedInEnabled_Current,
            out Secured<bool, Value_bool> pluggedInEnabled_Default,
            out Secured<int, Value_int> numOfStatesEnabledForPluggedIn_Current,
            out Secured<bool, Value_bool> activePowerSourceForPluggedIn_Current,
            out Secured<int, Value_int> preferredSliderPosForPluggedIn_Max,
            out Secured<int, Value_int> preferredSliderPosForPluggedIn_Current,
            out Secured<int, Value_int> preferredSliderPosForPluggedIn_Default,
            out Secured<Usability, Value_Usability> pluggedInUsability,
            out Secured<bool, Value_bool> batteryEnabled_Current,
            out Secured<bool, Value_bool> batteryEnabled_Default,
            out Secured<int, Value_int> numOfStatesEnabledForBattery_Current,
            out Secured<bool, Value_bool> activePowerSourceForBattery_Current,
            out Secured<int, Value_int> preferredSliderPosForBattery_Max,
            out Secured<int, Value_int> preferredSliderPosForBattery_Current,
            out Secured<int, Value_int> preferredSliderPosForBattery_Default,
            out Secured<Usability, Value_Usability> batteryUsability,
            out Secured<int, Value_int> batteryLevelBattery_Current,
            out Secured<int, Value_int> namingVersion_Current)
            : base(AspectName, iAspect,
                out aspectUsability,
                out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {


            // Receives hasUpdated but not hasChanges, unlike PluggedIn and Battery.
            PowerPlan = new SPowerPlayPowerPlanFeature("Power Plan", hasUpdated, out powerPlayPowerPlan_Current, out powerPlayPowerPlanUsability);

            // Receives the same hasChanges and hasUpdated objects as Battery, both obtained from
            // the base constructor.
            PluggedIn = new SPowerPlayFeature("PluggedIn", hasChanges, hasUpdated,
                out pluggedInEnabled_Current, out pluggedInEnabled_Default,
                out activePowerSourceForPluggedIn_Current,
                out numOfStatesEnabledForPluggedIn_Current,
                out preferredSliderPosForPluggedIn_Max, out preferredSliderPosForPluggedIn_Current, out preferredSliderPosForPluggedIn_Default,
                out pluggedInUsability);

            // Takes one more out parameter than PluggedIn, for the battery level, placed just
            // before usability.
            Battery = new SPowerPlayBatteryFeature("Battery", hasChanges, hasUpdated,
                out batteryEnabled_Current, out batteryEnabled_Default,
                out activePowerSourceForBattery_Current,
                out numOfStatesEnabledForBattery_Current,
                out preferredSliderPosForBattery_Max, out preferredSliderPosForBattery_Current, out preferredSliderPosForBattery_Default,
                out batteryLevelBattery_Current,
                out batteryUsability);

            // The length is NUMBER_FEATURE_OPTIONS, which is 3. Every slot is filled below before
            // Features reads it.
            Options = new SPowerPlayOptionsFeature[(int)FeatureOptions.NUMBER_FEATURE_OPTIONS];
            // The option features receive the HasChanges and HasUpdated members rather than the
            // hasChanges and hasUpdated out locals used for the features above. Each option
            // returns handles for enabled current and default, a version, and a level with
            // current, default, min, max and step values, followed by usability.
            Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION] = new SPowerPlayOptionsFeature("AutoColorDepthReduction", HasChanges, HasUpdated,
                out allowAutoColorDepthReductionEnabled_Current, out allowAutoColorDepthReductionEnabled_Default,
                out autoColorDepthReductionVersion_Current, 
                out autoColorDepthReductionLevel_Current, out autoColorDepthReductionLevel_Default, out autoColorDepthReductionLevel_Min, out autoColorDepthReductionLevel_Max, out autoColorDepthReductionLevel_Step,
                out allowAutoColorDepthReductionUsability);

            // Same shape as the colour-depth option; only the name and the handles differ.
            Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION] = new SPowerPlayOptionsFeature("RefreshRateReduction", HasChanges, HasUpdated,
                out allwRefreshRateReductionEnabled_Current, out allowRefreshRateReductionEnabled_Default,
                out refreshRateReductionVersion_Current, 
                out refreshRateReductionLevel_Current, out refreshRateReductionLevel_Default, out refreshRateReductionLevel_Min, out refreshRateReductionLevel_Max, out refreshRateReductionLevel_Step,
                out allowRefreshRateReductionUsability);

            // The VariBright option returns its version through variBrightVersion_Current, in the
            // same position as the other options.
            Options[(int)FeatureOptions.VARI_BRIGHT] = new SPowerPlayOptionsFeature("VariBright", HasChanges, HasUpdated,
                out allowVariBrightEnabled_Current, out allowVariBrightEnabled_Default,
                out variBrightVersion_Current,
                out variBrightLevel_Current, out variBrightLevel_Default, out variBrightLevel_Min, out variBrightLevel_Max, out variBrightLevel_Step,
                out allowVariBrightUsability);

            // Given HasUpdated only. It is not added to Features below, so anything that walks
            // Features does not see it.
            NamingVersion = new SPowerPlayPropertySetting_ImmutableInt("NamingVersion", HasUpdated, out namingVersion_Current);


            // Six entries in a fixed order: PowerPlan, PluggedIn, Battery, then the options in
            // FeatureOptions order. The other two constructors repeat this order, so any change
            // here must be made in all three lists to keep positions matching.
            Features = new Feature[] 
            {
                this.PowerPlan,
                this.PluggedIn,
                this.Battery,
                this.Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION],
                this.Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION],
                this.Options[(int)FeatureOptions.VARI_BRIGHT],
            };
        }

        /// <summary>
        /// Builds an aspect from a cousin. It takes the same out parameters in the same order as
        /// the first constructor, with cousin last and no nulldriver. The base constructor receives
        /// cousin, and each member is built from the cousin's matching member while returning new
        /// Secured handles.
        /// </summary>
        public SPowerPlayDPPE(IAspect iAspect,
                        out Secured<Usability, Value_Usability> aspectUsability,
                        out Tracking hasChanges, out Tracking hasUpdated,
                        ProfileControllingOptions profileOptions,
                        out Secured<string, Value_string> powerPlayPowerPlan_Current,
                        out Secured<Usability, Value_Usability> powerPlayPowerPlanUsability,
                        out Secured<bool, Value_bool> allowAutoColorDepthReductionEnabled_Current,
                        out Secured<bool, Value_bool> allowAutoColorDepthReductionEnabled_Default,
                        out Secured<Usability, Value_Usability> allowAutoColorDepthReductionUsability,
                        out Secured<int, Value_int> autoColorDepthReductionVersion_Current,
                        out Secured<int, Value_int> autoColorDepthReductionLevel_Current,
                        out Secured<int, Value_int> autoColorDepthReductionLevel_Default,
                        out Secured<int, Value_int> autoColorDepthReductionLevel_Min,
                        out Secured<int, Value_int> autoColorDepthReductionLevel_Max,
                        out Secured<int, Value_int> autoColorDepthReductionLevel_Step,
                        out Secured<bool, Value_bool> allwRefreshRateReductionEnabled_Current,
                        out Secured<bool, Value_bool> allowRefreshRateReductionEnabled_Default,
                        out Secured<Usability, Value_Usability> allowRefreshRateReductionUsability,
                        out Secured<int, Value_int> refreshRateReductionVersion_Current,
                        out Secured<int, Value_int> refreshRateReductionLevel_Current,
                        out Secured<int, Value_int> refreshRateReductionLevel_Default,
                        out Secured<int, Value_int> refreshRateReductionLevel_Min,
                        out Secured<int, Value_int> refreshRateReductionLevel_Max,
                        out Secured<int, Value_int> refreshRateReductionLevel_Step,
                        out Secured<bool, Value_bool> allowVariBrightEnabled_Current,
                        out Secured<bool, Value_bool> allowVariBrightEnabled_Default,
                        out Secured<Usability, Value_Usability> allowVariBrightUsability,
                        out Secured<int, Value_int> variBrightVersion_Current,
                        out Secured<int, Value_int> variBrightLevel_Current,
                        out Secured<int, Value_int> variBrightLevel_Default,
                        out Secured<int, Value_int> variBrightLevel_Min,
                        out Secured<int, Value_int> variBrightLevel_Max,
                        out Secured<int, Value_int> variBrightLevel_Step,
                        out Secured<bool, Value_bool> pluggedInEnabled_Current,
                        out Secured<bool, Value_bool> pluggedInEnabled_Default,
                        out Secured<int, Value_int> numOfStatesEnabledForPluggedIn_Current,
                        out Secured<bool, Value_bool> activePowerSourceForPluggedIn_Current,
                        out Secured<int, Value_int> preferredSliderPosForPluggedIn_Max,
                        out Secured<int, Value_int> preferredSliderPosForPluggedIn_Current,
                        out Secured<int, Value_int> preferredSliderPosForPluggedIn_Default,
                        out Secured<Usability, Value_Usability> pluggedInUsability,
                        out Secured<bool, Value_bool> batteryEnabled_Current,
                        out Secured<bool, Value_bool> batteryEnabled_Default,
                        out Secured<int, Value_int> numOfStatesEnabledForBattery_Current,
                        out Secured<bool, Value_bool> activePowerSourceForBattery_Current,
                        out Secured<int, Value_int> preferredSliderPosForBattery_Max,
                        out Secured<int, Value_int> preferredSliderPosForBattery_Current,
                        out Secured<int, Value_int> preferredSliderPosForBattery_Default,
                        out Secured<Usability, Value_Usability> batteryUsability,
                        out Secured<int, Value_int> batteryLevelBattery_Current,
                        out Secured<int, Value_int> namingVersion_Current,
                        SPowerPlayDPPE cousin)
            : base(AspectName, iAspect,
                out aspectUsability,
                out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // PowerPlan and the option features take the cousin as their last argument, while
            // PluggedIn and Battery take it as their first.
            PowerPlan = new SPowerPlayPowerPlanFeature(
                out powerPlayPowerPlan_Current, out powerPlayPowerPlanUsability, cousin.PowerPlan);

            PluggedIn = new SPowerPlayFeature(
                cousin.PluggedIn,
                out pluggedInEnabled_Current, out pluggedInEnabled_Default,
                out activePowerSourceForPluggedIn_Current, out numOfStatesEnabledForPluggedIn_Current,
                out preferredSliderPosForPluggedIn_Max, out preferredSliderPosForPluggedIn_Current, out preferredSliderPosForPluggedIn_Default,
                out pluggedInUsability);

            // Built from cousin.Battery, which is declared as SPowerPlayBatteryFeature, so the
            // cousin constructor can read its BatteryLevel as well.
            Battery = new SPowerPlayBatteryFeature(
                cousin.Battery,
                out batteryEnabled_Current, out batteryEnabled_Default,
                out activePowerSourceForBattery_Current, out numOfStatesEnabledForBattery_Current,
                out preferredSliderPosForBattery_Max, out preferredSliderPosForBattery_Current, out preferredSliderPosForBattery_Default,
                out batteryLevelBattery_Current,
                out batteryUsability);


            // Each cousin option is read from the same FeatureOptions index it is stored under
            // here, so the two arrays match slot by slot.
            Options = new SPowerPlayOptionsFeature[(int)FeatureOptions.NUMBER_FEATURE_OPTIONS];
            Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION] = new SPowerPlayOptionsFeature(
                out allowAutoColorDepthReductionEnabled_Current, out allowAutoColorDepthReductionEnabled_Default,
                out autoColorDepthReductionVersion_Current,
                out autoColorDepthReductionLevel_Current, out autoColorDepthReductionLevel_Default, out autoColorDepthReductionLevel_Min, out autoColorDepthReductionLevel_Max, out autoColorDepthReductionLevel_Step,
                out allowAutoColorDepthReductionUsability,
                cousin.Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION]);

            Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION] = new SPowerPlayOptionsFeature(
                out allwRefreshRateReductionEnabled_Current, out allowRefreshRateReductionEnabled_Default,
                out refreshRateReductionVersion_Current,
                out refreshRateReductionLevel_Current, out refreshRateReductionLevel_Default, out refreshRateReductionLevel_Min, out refreshRateReductionLevel_Max, out refreshRateReductionLevel_Step,
                out allowRefreshRateReductionUsability,
                cousin.Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION]);

            Options[(int)FeatureOptions.VARI_BRIGHT] = new SPowerPlayOptionsFeature(
                out allowVariBrightEnabled_Current, out allowVariBrightEnabled_Default,
                out variBrightVersion_Current, 
                out variBrightLevel_Current, out variBrightLevel_Default, out variBrightLevel_Min, out variBrightLevel_Max, out variBrightLevel_Step,
                out allowVariBrightUsability,
                cousin.Options[(int)FeatureOptions.VARI_BRIGHT]);

            // Built from the cousin's NamingVersion, and returns a new handle for its current
            // value.
            NamingVersion = new SPowerPlayPropertySetting_ImmutableInt(cousin.NamingVersion, out namingVersion_Current);

            // Lists this instance's new members, not the cousin's.
            Features = new Feature[] 
            {
                this.PowerPlan,
                this.PluggedIn,
                this.Battery,
                this.Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION],
                this.Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION],
                this.Options[(int)FeatureOptions.VARI_BRIGHT],
            };

        }

        /// <summary>
        /// Copy constructor. Each member is rebuilt from old's matching member, and no Secured
        /// handles are returned.
        /// </summary>
        public SPowerPlayDPPE(SPowerPlayDPPE old)
            : base(old)
        {
            // Guards the member copies below, each of which dereferences old. The base constructor
            // has already received old by this point.
            if (old == null) 
            {
                LogMessages.ReportNullArgumentAndThrowException("old");
            }

            PowerPlan = new SPowerPlayPowerPlanFeature(old.PowerPlan);

            PluggedIn = new SPowerPlayFeature(old.PluggedIn);
            Battery = new SPowerPlayBatteryFeature(old.Battery);

            // Copied slot by slot, which needs old.Options to hold all three entries; each
            // constructor in this class fills all three.
            Options = new SPowerPlayOptionsFeature[(int)FeatureOptions.NUMBER_FEATURE_OPTIONS];
            Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION] = new SPowerPlayOptionsFeature(old.Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION]);
            Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION] = new SPowerPlayOptionsFeature(old.Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION]);
            Options[(int)FeatureOptions.VARI_BRIGHT] = new SPowerPlayOptionsFeature(old.Options[(int)FeatureOptions.VARI_BRIGHT]);
            NamingVersion = new SPowerPlayPropertySetting_ImmutableInt(old.NamingVersion);

            // Rebuilt from the copies so that Features refers to this instance's members and not
            // to old's.
            Features = new Feature[] 
            {
                this.PowerPlan,
                this.PluggedIn,
                this.Battery,
                this.Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION],
                this.Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION],
                this.Options[(int)FeatureOptions.VARI_BRIGHT],
            };
        }
    }
}
