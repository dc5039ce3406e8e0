/*
 * Builds the AForce aspect from two features of the same kind, AForce and NForce, and registers
 * them in Features in that order. The aspect can be built fresh, derived from a cousin aspect, or
 * copied. The base constructor fills the hasChanges and hasUpdated trackers first, and both
 * features then share them with the aspect. Each feature's usability, current value and default
 * value handles leave through out parameters to the caller.
 */
namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;

    [System.Serializable]
    public sealed class SAForce : SAspect
    {
        /// <summary>
        /// Passed to the fresh and cloning base constructors as the aspect's name.
        /// </summary>
        public static readonly string AspectName = "AForce";

        public readonly AForce_Feature AForce;
        public readonly AForce_Feature NForce;

        public SAForce(
            IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges,
            out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            bool nulldriver,
            out Secured<bool, Value_bool> currentValue_AForce,
            out Secured<bool, Value_bool> defaultValue_AForce,
            out Secured<bool, Value_bool> currentValue_NForce,
            out Secured<bool, Value_bool> defaultValue_NForce,
            out Secured<Usability, Value_Usability> usabilityAForce,
            out Secured<Usability, Value_Usability> usabilityNForce
            )
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // hasChanges and hasUpdated are usable here only because the base constructor has
            // already assigned them as out parameters.
            this.AForce = new AForce_Feature(hasChanges, hasUpdated, out usabilityAForce, out currentValue_AForce, out defaultValue_AForce, "aForce");
            this.NForce = new AForce_Feature(hasChanges, hasUpdated, out usabilityNForce, out currentValue_NForce, out defaultValue_NForce, "nForce");
            // Index 0 is AForce and index 1 is NForce; the cloning and copy constructors keep the
            // same order.
            this.Features = new Feature[2];
            this.Features[0] = this.AForce;
            this.Features[1] = this.NForce;
        }

        /// <summary>
        /// cloning constructor
        /// </summary>
        public SAForce(
            IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges,
            out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            out Secured<bool, Value_bool> currentValue_AForce,
            out Secured<bool, Value_bool> defaultValue_AForce,
            out Secured<bool, Value_bool> currentValue_NForce,
            out Secured<bool, Value_bool> defaultValue_NForce,
            out Secured<Usability, Value_Usability> usabilityAForce,
            out Secured<Usability, Value_Usability> usabilityNForce,
            SAForce cousin
            )
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // Each feature is derived from the cousin's matching feature, AForce from AForce and
            // NForce from NForce.
            this.AForce   = new AForce_Feature(cousin.AForce, out usabilityAForce, out currentValue_AForce, out defaultValue_AForce);
            this.NForce   = new AForce_Feature(cousin.NForce, out usabilityNForce, out currentValue_NForce, out defaultValue_NForce);
            this.Features = new Feature[2];
            this.Features[0] = this.AForce;
            this.Features[1] = this.NForce;
        }

        /// <summary>
        /// old copy constructor
        /// </summary>
        public SAForce(SAForce old)
            : base(old)
        {
            // A null old is reported by name through LogMessages before the features are copied
            // from it.
            if (null == old)
            {
                LogMessages.ReportNullArgumentAndThrowException("old");
            }
            this.AForce   = new AForce_Feature(old.AForce);
            this.NForce   = new AForce_Feature(old.NForce);
            this.Features = new Feature[2];
            this.Features[0] = this.AForce;
            this.Features[1] = this.NForce;
        }
    }
}
