/*
 * Builds the A4 state from two features. The main constructor lets the base create the usability
 * and the two change trackers. It passes the same trackers to both features and returns every
 * feature's usability, current and default handles through out parameters, so only the creator can
 * set them. The copy constructor rebuilds both features from an existing state.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    /// <summary>
    /// The A4 aspect's state: whether A4 is on and which preset it runs. The runtime aspect keeps it;
    /// the dashboard and StartNow pages change the requested values and put it back through IAspect.
    /// </summary>
    [Serializable]
    public sealed class SA4 : SAspect
    {
        public static readonly string AspectName = "A4";
        public static readonly string FeatureName_A4Status = "A4Status";
        public static readonly string FeatureName_A4PresetOption = "A4PresetOption";

        public readonly BooleanWriteableFeature A4Status;
        public readonly A4PresetFeature A4PresetOption;


        public SA4(IAspect iAspect, out Secured<Usability, Value_Usability> usability,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver,
            out Secured<bool, Value_bool> a4StatusCurrent, out Secured<bool, Value_bool> a4StatusDefault, out Secured<Usability, Value_Usability> usabilityA4Status,
            out Secured<A4Preset, Value_A4Preset> a4PresetCurrent, out Secured<A4Preset, Value_A4Preset> a4PresetDefault, out Secured<Usability, Value_Usability> usabilityA4Preset)
            : base(AspectName, iAspect, out usability, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // hasChanges and hasUpdated are already assigned by the base constructor, and the same
            // pair is given to both features.
            A4Status = new BooleanWriteableFeature(hasChanges, hasUpdated, out usabilityA4Status, out a4StatusCurrent, out a4StatusDefault, FeatureName_A4Status);
            A4PresetOption = new A4PresetFeature(hasChanges, hasUpdated, out usabilityA4Preset, out a4PresetCurrent, out a4PresetDefault, FeatureName_A4PresetOption);
            // The order is status first, then preset; the copy constructor keeps the same order.
            Features = new Feature[] { A4Status, A4PresetOption };
        }


        public SA4(SA4 old) : base(old)
        {
            A4Status = new BooleanWriteableFeature(old.A4Status);
            A4PresetOption = new A4PresetFeature(old.A4PresetOption);
            // The copy holds new feature objects, so changes to it do not reach the original's
            // features.
            Features = new Feature[] { A4Status, A4PresetOption };
        }
    }
}
