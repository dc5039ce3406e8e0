/*
 * Builds the serializable state for the PowerPlay4 aspect from seven feature objects. These are a
 * master enable, three power-source features (PluggedIn, HighBattery, LowBattery), two option
 * features held in an array indexed by FeatureOptions, and a VariBright feature. The first two
 * constructors create the features and hand back, through out parameters, the Secured current,
 * default, range and usability values each feature assigns. One of them builds from names and a
 * nulldriver flag, and the other from a cousin instance. The third constructor copies an existing
 * instance. All three constructors fill the inherited Features list in the same fixed order.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Shared
{
    /// <summary>
    /// Sealed and marked Serializable. Every feature field is readonly, so it is set once in
    /// whichever constructor runs and cannot be reassigned afterwards.
    /// </summary>
    [Serializable]
    public sealed class SPowerPlay4 : SAspect
    {
        #region Constants

        /// <summary>
        /// The name passed to the base by the named and cousin constructors; the copy constructor
        /// passes old to the base instead.
        /// </summary>
        public static readonly string AspectName = "PowerPlay4";

        /// <summary>
        /// Holds the same string as AspectName. Static field initializers run in textual order, so
        /// AspectName is already set when this line copies it; declaring this field above
        /// AspectName would leave it null.
        /// </summary>
        public static readonly string AspectName_ = AspectName;
        /// <summary>
        /// These two are const, unlike the static readonly names above. Const values are compiled
        /// into the assemblies that use them, so changing one needs those assemblies rebuilt.
        /// </summary>
        public const string HK_ENABLE_POWERPLAY = "Enable PowerPlay";
        public const string HK_DISABLE_POWERPLAY = "Disable PowerPlay";

        #endregion

        #region Fields

        /// <summary>
        /// Master enable feature, the first entry in Features in every constructor.
        /// </summary>
        public readonly SPowerPlayEnableFeature PowerPlayEnabled;
        /// <summary>
        /// PluggedIn uses SPowerPlayFeature, while HighBattery and LowBattery use
        /// SPowerPlayBatteryFeature, which also returns battery level and threshold pairs.
        /// </summary>
        public readonly SPowerPlayFeature PluggedIn;
        public readonly SPowerPlayBatteryFeature HighBattery;
        public readonly SPowerPlayBatteryFeature LowBattery;
        /// <summary>
        /// Two-entry array indexed by casting FeatureOptions: AUTO_COLOR_DEPTH_REDUCTION gives 0
        /// and REFRESH_RATE_REDUCTION gives 1. VARI_BRIGHT would be 2 and has no slot here, because
        /// VariBright is its own field.
        /// </summary>
        public readonly SPowerPlayOptionsFeature[] Options;
        /// <summary>
        /// Besides its enable pair and usability, it returns the current version and the level's
        /// current, default, min, max and step values.
        /// </summary>
        public readonly SPowerPlayVariBrightFeature VariBright;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds every feature fresh. The base constructor runs first and assigns hasChanges and
        /// hasUpdated, which is why those out values can already be passed on below. Each feature
        /// constructor then assigns its own group of out parameters. C# requires every out
        /// parameter to be assigned before return, so a new parameter needs a matching out argument
        /// in one of the feature calls. nulldriver goes only to the base.
        /// </summary>
        public SPowerPlay4(IAspect iAspect,
                           out Secured<Usability, Value_Usability> aspectUsability,
                           out Tracking hasChanges, out Tracking hasUpdated,
                           ProfileControllingOptions profileOptions, Boolean nulldriver,
                           out Secured<bool, Value_bool> powerPlayEnabled_Current, out Secured<bool, Value_bool> powerPlayEnabled_Default, out Secured<Usability, Value_Usability> powerPlayEnabledUsability,
                           out Secured<bool, Value_bool> allowAuotColorDepthReductionEnabled_Current, out Secured<bool, Value_bool> allowAuotColorDepthReductionEnabled_Default, out Secured<Usability, Value_Usability> allowAutoColorDepthReductionUsability,
                           out Secured<bool, Value_bool> allowRefreshRateReductionEnabled_Current, out Secured<bool, Value_bool> allowRefreshRateReductionEnabled_Default, out Secured<Usability, Value_Usability> allowRefreshRateReductionUsability,
                           out Secured<bool, Value_bool> allowVariBrightEnabled_Current, out Secured<bool, Value_bool> allowVariBrightEnabled_Default, out Secured<Usability, Value_Usability> allowVariBrightUsability,
                           out Secured<int, Value_int> variBrightVersion_Current, out Secured<int, Value_int> variBrightLevel_Current, out Secured<int, Value_int> variBrightLevel_Default, out Secured<int, Value_int> variBrightLevel_Min, out Secured<int, Value_int> variBrightLevel_Max, out Secured<int, Value_int> variBrightLevel_Step,
                           out Secured<bool, Value_bool> pluggedInEnabled_Current, out Secured<bool, Value_bool> pluggedInEnabled_Default, out Secured<int, Value_int> numOfStatesEnabledForPluggedIn_Current, out Secured<int, Value_int> numOfStatesEnabledForPluggedIn_Default, out Secured<bool, Value_bool> activePowerSourceForPluggedIn_Current, out Secured<bool, Value_bool> activePowerSourceForPluggedIn_Default, out Secured<int, Value_int> preferredTextIndexForPluggedIn_Current, out Secured<int, Value_int> preferredTextIndexForPluggedIn_Default, out Secured<int, Value_int> preferredSliderPosForPluggedIn_Current, out Secured<int, Value_int> preferredSliderPosForPluggedIn_Default, out Secured<Usability, Value_Usability> pluggedInUsability,
                           out Secured<bool, Value_bool> highBatteryEnabled_Current, out Secured<bool, Value_bool> highBatteryEnabled_Default_, out Secured<int, Value_int> numOfStatesEnabledForHighBattery_Current, out Secured<int, Value_int> numOfStatesEnabledForHighBattery_Default, out Secured<bool, Value_bool> activePowerSourceForHighBattery_Current, out Secured<bool, Value_bool> activePowerSourceForHighBattery_Default, out Secured<int, Value_int> preferredTextIndexForHighBattery_Current, out Secured<int, Value_int> preferredTextIndexForHighBattery_Default, out Secured<int, Value_int> preferredSliderPosForHighBattery_Current, out Secured<int, Value_int> preferredSliderPosForHighBattery_Default, out Secured<Usability, Value_Usability> highBatteryUsability, out Secured<int, Value_int> batteryLevelHighBattery_Current, out Secured<int, Value_int> batteryLevelHighBattery_Default, out Secured<int, Value_int> batteryLevelThresholdHighBattery_Current, out Secured<int, Value_int> batteryLevelThresholdHighBattery_Default,
                           out Secured<bool, Value_bool> lowBatteryEnabled_Current, out Secured<bool, Value_bool> lowBatteryEnabled_Default, out Secured<int, Value_int> numOfStatesEnabledForLowBattery_Current, out Secured<int, Value_int> numOfStatesEnabledForLowBattery_Default, out Secured<bool, Value_bool> activePowerSourceForLowBattery_Current, out Secured<bool, Value_bool> activePowerSourceForLowBattery_Default, out Secured<int, Value_int> preferredTextIndexForLowBattery_Current, out Secured<int, Value_int> preferredTextIndexForLowBattery_Default, out Secured<int, Value_int> preferredSliderPosForLowBattery_Current, out Secured<int, Value_int> preferredSliderPosForLowBattery_Default, out Secured<Usability, Value_Usability> lowBatteryUsability, out Secured<int, Value_int> batteryLevelLowBattery_Current, out Secured<int, Value_int> batteryLevelLowBattery_Default, out Secured<int, Value_int> batteryLevelThresholdLowBattery_Current, out Secured<int, Value_int> batteryLevelThresholdLowBattery_Default)
            : base(AspectName, iAspect, out aspectUsability, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // The string names the feature. Each feature gets the same change and update trackers,
            // so all of them report through the aspect's single pair.
            PowerPlayEnabled = new SPowerPlayEnableFeature("PowerPlayEnabled", hasChanges, hasUpdated, out powerPlayEnabled_Current, out powerPlayEnabled_Default, out powerPlayEnabledUsability);
            // The outs are passed in the order the feature constructor takes them: the
            // active-power-source pair comes before the number-of-states pair, the reverse of this
            // constructor's parameter list. Match arguments by name, not position, when editing.
            PluggedIn = new SPowerPlayFeature("PluggedIn", hasChanges, hasUpdated, out pluggedInEnabled_Current, out pluggedInEnabled_Default, out activePowerSourceForPluggedIn_Current, out activePowerSourceForPluggedIn_Default, out numOfStatesEnabledForPluggedIn_Current, out numOfStatesEnabledForPluggedIn_Default, out preferredTextIndexForPluggedIn_Current, out preferredTextIndexForPluggedIn_Default, out preferredSliderPosForPluggedIn_Current, out preferredSliderPosForPluggedIn_Default, out pluggedInUsability);
            // HighBattery and LowBattery share one type and differ only by name and by the out
            // variables given. The battery level and threshold pairs follow the slider positions
            // and come before usability.
            HighBattery = new SPowerPlayBatteryFeature("HighBattery", hasChanges, hasUpdated, out highBatteryEnabled_Current, out highBatteryEnabled_Default_, out activePowerSourceForHighBattery_Current, out activePowerSourceForHighBattery_Default, out numOfStatesEnabledForHighBattery_Current, out numOfStatesEnabledForHighBattery_Default, out preferredTextIndexForHighBattery_Current, out preferredTextIndexForHighBattery_Default, out preferredSliderPosForHighBattery_Current, out preferredSliderPosForHighBattery_Default, out batteryLevelHighBattery_Current, out batteryLevelHighBattery_Default, out batteryLevelThresholdHighBattery_Current, out batteryLevelThresholdHighBattery_Default, out highBatteryUsability);
            LowBattery = new SPowerPlayBatteryFeature("LowBattery", hasChanges, hasUpdated, out lowBatteryEnabled_Current, out lowBatteryEnabled_Default, out activePowerSourceForLowBattery_Current, out activePowerSourceForLowBattery_Default, out numOfStatesEnabledForLowBattery_Current, out numOfStatesEnabledForLowBattery_Default, out preferredTextIndexForLowBattery_Current, out preferredTextIndexForLowBattery_Default, out preferredSliderPosForLowBattery_Current, out preferredSliderPosForLowBattery_Default, out batteryLevelLowBattery_Current, out batteryLevelLowBattery_Default, out batteryLevelThresholdLowBattery_Current, out batteryLevelThresholdLowBattery_Default, out lowBatteryUsability);

            // The array size must cover every FeatureOptions value used as an index here. Adding
            // an option means growing this array and the Features list in all three constructors.
            Options = new SPowerPlayOptionsFeature[2];
            // The cast gives index 0 here and 1 on the next line, so reordering the enum members
            // would swap which feature sits in which slot.
            Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION] = new SPowerPlayOptionsFeature("AutoColorDepthReduction", hasChanges, hasUpdated, out allowAuotColorDepthReductionEnabled_Current, out allowAuotColorDepthReductionEnabled_Default, out allowAutoColorDepthReductionUsability);
            Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION] = new SPowerPlayOptionsFeature("RefreshRateReduction", HasChanges, HasUpdated, out allowRefreshRateReductionEnabled_Current, out allowRefreshRateReductionEnabled_Default, out allowRefreshRateReductionUsability);

            // Six int handles come back: the version's current value and the level's current,
            // default, min, max and step.
            VariBright = new SPowerPlayVariBrightFeature("VariBright", HasChanges, HasUpdated, out allowVariBrightEnabled_Current, out allowVariBrightEnabled_Default, out variBrightVersion_Current, out variBrightLevel_Current, out variBrightLevel_Default, out variBrightLevel_Min, out variBrightLevel_Max, out variBrightLevel_Step, out allowVariBrightUsability);
            // Fixes the Features order: enable, plugged in, high battery, low battery, color
            // depth, refresh rate, VariBright. The other two constructors repeat this exact
            // sequence, so keep them in step.
            Features = new Feature[] { PowerPlayEnabled, PluggedIn, HighBattery, LowBattery, Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION], Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION], VariBright };
        }

        /// <summary>
        /// Builds from a cousin instance. The base receives cousin, and each feature is built from
        /// cousin's matching feature while still handing fresh out handles to the caller. No
        /// nulldriver flag is taken here. cousin is dereferenced directly below, so a null cousin
        /// fails at the first member access if the base has not already rejected it.
        /// </summary>
        public SPowerPlay4(IAspect iAspect,
                           out Secured<Usability, Value_Usability> aspectUsability,
                           out Tracking hasChanges, out Tracking hasUpdated,
                           ProfileControllingOptions profileOptions,
                           out Secured<bool, Value_bool> powerPlayEnabled_Current, out Secured<bool, Value_bool> powerPlayEnabled_Default, out Secured<Usability, Value_Usability> powerPlayEnabledUsability,
                           out Secured<bool, Value_bool> allowAuotColorDepthReductionEnabled_Current, out Secured<bool, Value_bool> allowAuotColorDepthReductionEnabled_Default, out Secured<Usability, Value_Usability> allowAutoColorDepthReductionUsability,
                           out Secured<bool, Value_bool> allowRefreshRateReductionEnabled_Current, out Secured<bool, Value_bool> allowRefreshRateReductionEnabled_Default, out Secured<Usability, Value_Usability> allowRefreshRateReductionUsability,
                           out Secured<bool, Value_bool> allowVariBrightEnabled_Current, out Secured<bool, Value_bool> allowVariBrightEnabled_Default, out Secured<Usability, Value_Usability> allowVariBrightUsability,
                           out Secured<int, Value_int> variBrightVersion_Current, out Secured<int, Value_int> variBrightLevel_Current, out Secured<int, Value_int> variBrightLevel_Default, out Secured<int, Value_int> variBrightLevel_Min, out Secured<int, Value_int> variBrightLevel_Max, out Secured<int, Value_int> variBrightLevel_Step,
                           out Secured<bool, Value_bool> pluggedInEnabled_Current, out Secured<bool, Value_bool> pluggedInEnabled_Default, out Secured<int, Value_int> numOfStatesEnabledForPluggedIn_Current, out Secured<int, Value_int> numOfStatesEnabledForPluggedIn_Default, out Secured<bool, Value_bool> activePowerSourceForPluggedIn_Current, out Secured<bool, Value_bool> activePowerSourceForPluggedIn_Default, out Secured<int, Value_int> preferredTextIndexForPluggedIn_Current, out Secured<int, Value_int> preferredTextIndexForPluggedIn_Default, out Secured<int, Value_int> preferredSliderPosForPluggedIn_Current, out Secured<int, Value_int> preferredSliderPosForPluggedIn_Default, out Secured<Usability, Value_Usability> pluggedInUsability,
                           out Secured<bool, Value_bool> highBatteryEnabled_Current, out Secured<bool, Value_bool> highBatteryEnabled_Default_, out Secured<int, Value_int> numOfStatesEnabledForHighBattery_Current, out Secured<int, Value_int> numOfStatesEnabledForHighBattery_Default, out Secured<bool, Value_bool> activePowerSourceForHighBattery_Current, out Secured<bool, Value_bool> activePowerSourceForHighBattery_Default, out Secured<int, Value_int> preferredTextIndexForHighBattery_Current, out Secured<int, Value_int> preferredTextIndexForHighBattery_Default, out Secured<int, Value_int> preferredSliderPosForHighBattery_Current, out Secured<int, Value_int> preferredSliderPosForHighBattery_Default, out Secured<Usability, Value_Usability> highBatteryUsability, out Secured<int, Value_int> batteryLevelHighBattery_Current, out Secured<int, Value_int> batteryLevelHighBattery_Default, out Secured<int, Value_int> batteryLevelThresholdHighBattery_Current, out Secured<int, Value_int> batteryLevelThresholdHighBattery_Default,
                           out Secured<bool, Value_bool> lowBatteryEnabled_Current, out Secured<bool, Value_bool> lowBatteryEnabled_Default, out Secured<int, Value_int> numOfStatesEnabledForLowBattery_Current, out Secured<int, Value_int> numOfStatesEnabledForLowBattery_Default, out Secured<bool, Value_bool> activePowerSourceForLowBattery_Current, out Secured<bool, Value_bool> activePowerSourceForLowBattery_Default, out Secured<int, Value_int> preferredTextIndexForLowBattery_Current, out Secured<int, Value_int> preferredTextIndexForLowBattery_Default, out Secured<int, Value_int> preferredSliderPosForLowBattery_Current, out Secured<int, Value_int> preferredSliderPosForLowBattery_Default, out Secured<Usability, Value_Usability> lowBatteryUsability, out Secured<int, Value_int> batteryLevelLowBattery_Current, out Secured<int, Value_int> batteryLevelLowBattery_Default, out Secured<int, Value_int> batteryLevelThresholdLowBattery_Current, out Secured<int, Value_int> batteryLevelThresholdLowBattery_Default,
                           SPowerPlay4 cousin)
            : base(AspectName, iAspect, out aspectUsability, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // The enable and option features take the cousin argument first. The plain, battery
            // and VariBright features take it last, after their outs, so check each type's
            // overload when editing.
            PowerPlayEnabled = new SPowerPlayEnableFeature(cousin.PowerPlayEnabled, out powerPlayEnabled_Current, out powerPlayEnabled_Default, out powerPlayEnabledUsability);
            // The same active-power-source-before-states argument order as in the named
            // constructor applies here.
            PluggedIn = new SPowerPlayFeature(out pluggedInEnabled_Current, out pluggedInEnabled_Default, out activePowerSourceForPluggedIn_Current, out activePowerSourceForPluggedIn_Default, out numOfStatesEnabledForPluggedIn_Current, out numOfStatesEnabledForPluggedIn_Default, out preferredTextIndexForPluggedIn_Current, out preferredTextIndexForPluggedIn_Default, out preferredSliderPosForPluggedIn_Current, out preferredSliderPosForPluggedIn_Default, out pluggedInUsability, cousin.PluggedIn);
            HighBattery = new SPowerPlayBatteryFeature(out highBatteryEnabled_Current, out highBatteryEnabled_Default_, out activePowerSourceForHighBattery_Current, out activePowerSourceForHighBattery_Default, out numOfStatesEnabledForHighBattery_Current, out numOfStatesEnabledForHighBattery_Default, out preferredTextIndexForHighBattery_Current, out preferredTextIndexForHighBattery_Default, out preferredSliderPosForHighBattery_Current, out preferredSliderPosForHighBattery_Default, out batteryLevelHighBattery_Current, out batteryLevelHighBattery_Default, out batteryLevelThresholdHighBattery_Current, out batteryLevelThresholdHighBattery_Default, out highBatteryUsability, cousin.HighBattery);
            // Each battery feature is built from the cousin's feature of the same name, so the
            // HighBattery and LowBattery sources are never crossed.
            LowBattery = new SPowerPlayBatteryFeature(out lowBatteryEnabled_Current, out lowBatteryEnabled_Default, out activePowerSourceForLowBattery_Current, out activePowerSourceForLowBattery_Default, out numOfStatesEnabledForLowBattery_Current, out numOfStatesEnabledForLowBattery_Default, out preferredTextIndexForLowBattery_Current, out preferredTextIndexForLowBattery_Default, out preferredSliderPosForLowBattery_Current, out preferredSliderPosForLowBattery_Default, out batteryLevelLowBattery_Current, out batteryLevelLowBattery_Default, out batteryLevelThresholdLowBattery_Current, out batteryLevelThresholdLowBattery_Default, out lowBatteryUsability, cousin.LowBattery);

            // Same two-slot layout as the named constructor. Each slot is built from the cousin's
            // slot at the same index.
            Options = new SPowerPlayOptionsFeature[2];
            Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION] = new SPowerPlayOptionsFeature(cousin.Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION], out allowAuotColorDepthReductionEnabled_Current, out allowAuotColorDepthReductionEnabled_Default, out allowAutoColorDepthReductionUsability);
            Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION] = new SPowerPlayOptionsFeature(cousin.Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION], out allowRefreshRateReductionEnabled_Current, out allowRefreshRateReductionEnabled_Default, out allowRefreshRateReductionUsability);

            // The cousin's VariBright is the last argument, after the nine outs.
            VariBright = new SPowerPlayVariBrightFeature(out allowVariBrightEnabled_Current, out allowVariBrightEnabled_Default, out variBrightVersion_Current, out variBrightLevel_Current, out variBrightLevel_Default, out variBrightLevel_Min, out variBrightLevel_Max, out variBrightLevel_Step, out allowVariBrightUsability, cousin.VariBright);
            // The same seven-entry order as in the other constructors.
            Features = new Feature[] { PowerPlayEnabled, PluggedIn, HighBattery, LowBattery, Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION], Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION], VariBright };
        }

        /// <summary>
        /// Copy constructor. The base is built from old, then each feature is rebuilt from old's
        /// matching feature through that type's single-argument constructor. No out handles are
        /// returned, so the caller gets no Secured references into the copy.
        /// </summary>
        public SPowerPlay4(SPowerPlay4 old)
            : base(old)
        {
            // This runs only after base(old) has already run. A null old is passed by name to
            // LogMessages.ReportNullArgumentAndThrowException before any feature is touched.
            if (old == null) { LogMessages.ReportNullArgumentAndThrowException("old"); }
            PowerPlayEnabled = new SPowerPlayEnableFeature(old.PowerPlayEnabled);
            PluggedIn = new SPowerPlayFeature(old.PluggedIn);
            HighBattery = new SPowerPlayBatteryFeature(old.HighBattery);
            LowBattery = new SPowerPlayBatteryFeature(old.LowBattery);
            // Same two-slot layout and enum indices as the other constructors, each slot copied
            // from old's slot at the same index.
            Options = new SPowerPlayOptionsFeature[2];
            Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION] = new SPowerPlayOptionsFeature(old.Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION]);
            Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION] = new SPowerPlayOptionsFeature(old.Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION]);
            // VariBright is copied like the others, through its single-argument constructor.
            VariBright = new SPowerPlayVariBrightFeature(old.VariBright);
            // Features is rebuilt from this instance's new feature objects, not old's, in the same
            // seven-entry order.
            Features = new Feature[] { PowerPlayEnabled, PluggedIn, HighBattery, LowBattery, Options[(int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION], Options[(int)FeatureOptions.REFRESH_RATE_REDUCTION], VariBright };
        }

        #endregion
    }
}
