/*
 * Defines a serializable TheaterMode feature with two writable integer settings, display mode and
 * theater settings, each bounded by immutable min and max properties, plus an immutable display
 * manager mode. The first constructor builds everything from the given trackers and gives the
 * caller the secured values through out parameters. The cousin constructor rebuilds from another
 * instance and hands out the new secured values, while the last copies without handing out any.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared {
    /// <summary>This feature is related to Theater feature</summary>
    [Serializable]
    public sealed class SMMTheaterModeFeature: Feature {
        //we don't want localization of string below for our apps
        private const string FeatureName = "TheaterMode";
        /// <summary>
        /// Path names given to the two writable properties; the limit properties use their own
        /// literal names below.
        /// </summary>
        private const string FeaturePathDM = "TheaterMode_DisplayMode";
        private const string FeaturePathTS = "TheaterMode_TheaterSettings";
        /// <summary>
        /// Secured cells behind the four limit properties; only the first constructor assigns them
        /// and writes the fixed limits into them.
        /// </summary>
        private Secured<int, Value_int> minDM;
        private Secured<int, Value_int> maxDM;
        private Secured<int, Value_int> minTS;
        private Secured<int, Value_int> maxTS;

        //IImmutable values
        public readonly IntegerImmutableProperty minValueDM;
        public readonly IntegerImmutableProperty maxValueDM;
        public readonly IntegerImmutableProperty minValueTS;
        public readonly IntegerImmutableProperty maxValueTS;

        //IWriteable values
        public readonly IntegerWriteableProperty displayMode;
        public readonly IntegerWriteableProperty theaterSettings;

        public readonly SCurrentDisplayMngrMode displayMngrMode;

        /// <summary>
        /// Builds a fresh feature: both trackers go to the properties created here, each out
        /// parameter returns a secured value produced by one of those properties, and usability
        /// comes from the base constructor.
        /// </summary>
        public SMMTheaterModeFeature(out Secured<int, Value_int> displayModeCurrent,
                                     out Secured<int, Value_int> displayModeDefault,
                                     out Secured<int, Value_int> theaterSettings_C_,
                                     out Secured<int, Value_int> theaterSettings_D_,
                                     out Secured<OverlayDisplay, Value_OverlayDisplay> displayMngrMode_C_,
                                     out Secured<Usability, Value_Usability> usability,
                                     Tracking hasChanges, Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability) {

            minDM = new Secured<int, Value_int>(hasUpdated);
            maxDM = new Secured<int, Value_int>(hasUpdated);
            // The out argument replaces the cell created just above with the one the property
            // hands back, so the SetValue calls must come after this line to reach the property.
            minValueDM = new IntegerImmutableProperty(hasUpdated, out minDM, "TheaterMode_DisplayModeMin");
            maxValueDM = new IntegerImmutableProperty(hasUpdated, out maxDM, "TheaterMode_DisplayModeMax");
            // Display mode limits are 0 and 6; theater settings below get 0 and 100.
            minDM.SetValue(0);
            maxDM.SetValue(6);

            minTS = new Secured<int, Value_int>(hasUpdated);
            maxTS = new Secured<int, Value_int>(hasUpdated);
            minValueTS = new IntegerImmutableProperty(hasUpdated, out minTS, "TheaterMode_TheaterSettingsMin");
            maxValueTS = new IntegerImmutableProperty(hasUpdated, out maxTS, "TheaterMode_TheaterSettingsMax");
            minTS.SetValue(0);
            maxTS.SetValue(100);

            // Takes the min and max properties built above, so those must exist first; current and
            // default secured values go out to the caller.
            displayMode = new IntegerWriteableProperty(
                hasChanges, hasUpdated, out displayModeCurrent, out displayModeDefault,
                minValueDM, maxValueDM, FeaturePathDM);

            theaterSettings = new IntegerWriteableProperty(
                hasChanges, hasUpdated, out theaterSettings_C_, out theaterSettings_D_,
                minValueTS, maxValueTS, FeaturePathTS);

            // The display manager mode has only a current value, handed out as displayMngrMode_C_.
            displayMngrMode = new SCurrentDisplayMngrMode(out displayMngrMode_C_, hasUpdated, "TheaterMode_DisplayMngrMode");
            // Two writables, then five immutables with the display manager mode first; all three
            // constructors repeat these arrays, so a new property must be added in each.
            this.Writeables = new IWriteable[] { displayMode, theaterSettings };
            this.Immutables = new IImmutable[] { displayMngrMode, minValueDM, maxValueDM, minValueTS, maxValueTS };
        }

        /// <summary>
        /// Rebuilds every property from cousin and returns, through the out parameters, the secured
        /// values that the rebuilt properties produce.
        /// </summary>
        public SMMTheaterModeFeature(out Secured<int, Value_int> displayModeCurrent,
                                     out Secured<int, Value_int> displayModeDefault,
                                     out Secured<int, Value_int> theaterSettings_C_,
                                     out Secured<int, Value_int> theaterSettings_D_,
                                     out Secured<OverlayDisplay, Value_OverlayDisplay> displayMngrMode_C_,
                                     out Secured<Usability, Value_Usability> usability, SMMTheaterModeFeature cousin)
            : base(cousin, out usability) {

            minValueDM = new IntegerImmutableProperty(cousin.minValueDM);
            maxValueDM = new IntegerImmutableProperty(cousin.maxValueDM);
            minValueTS = new IntegerImmutableProperty(cousin.minValueTS);
            maxValueTS = new IntegerImmutableProperty(cousin.maxValueTS);
            displayMode = new IntegerWriteableProperty(cousin.displayMode, out displayModeCurrent, out displayModeDefault);
            theaterSettings = new IntegerWriteableProperty(cousin.theaterSettings, out theaterSettings_C_, out theaterSettings_D_);
            displayMngrMode = new SCurrentDisplayMngrMode(out displayMngrMode_C_, cousin.displayMngrMode);

            this.Writeables = new IWriteable[] { displayMode, theaterSettings };
            this.Immutables = new IImmutable[] { displayMngrMode, minValueDM, maxValueDM, minValueTS, maxValueTS };
        }

        /// <summary>
        /// Copies an existing feature property by property without giving any secured values to the
        /// caller.
        /// </summary>
        public SMMTheaterModeFeature(SMMTheaterModeFeature old)
            : base(old) {
            minValueDM = new IntegerImmutableProperty(old.minValueDM);
            maxValueDM = new IntegerImmutableProperty(old.maxValueDM);
            minValueTS = new IntegerImmutableProperty(old.minValueTS);
            maxValueTS = new IntegerImmutableProperty(old.maxValueTS);
            displayMode = new IntegerWriteableProperty(old.displayMode);
            theaterSettings = new IntegerWriteableProperty(old.theaterSettings);
            displayMngrMode = new SCurrentDisplayMngrMode(old.displayMngrMode);

            this.Writeables = new IWriteable[] { displayMode, theaterSettings };
            this.Immutables = new IImmutable[] { displayMngrMode, minValueDM, maxValueDM, minValueTS, maxValueTS };
        }
    }
}
