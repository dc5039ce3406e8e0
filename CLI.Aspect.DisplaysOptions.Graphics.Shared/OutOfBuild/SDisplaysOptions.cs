/*
 * A snapshot aspect holding two boolean features: ForceTVDetection and ForceCVDetection. The
 * SAspect base runs first and yields the aspect's usability and the hasChanges and hasUpdated
 * trackers. The constructor body then builds both features and collects them in Features, always
 * TV first, then CV. The fresh constructor shares the new trackers with both features. The cousin
 * and old constructors instead build each feature from its counterpart in the given snapshot. The
 * first two constructors return every usability, current and default holder through out
 * parameters.
 */
using VELVIVEX.CLI.Foundation;
using System;


namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Shared
{

    /// <summary>
    /// A snapshot of the Displays Options Aspect.
    /// </summary>
    [ Serializable ]
    public sealed partial class SDisplaysOptions
        : SAspect
    {


        static SDisplaysOptions()
        {
            // Set before any instance exists and passed to the base by every constructor that
            // names the aspect.
            AspectName = "DisplaysOptions";
        }



        /// <summary>
        /// profileOptions and nulldriver go only to the base; the body uses just the trackers and
        /// the feature out parameters.
        /// </summary>
        public SDisplaysOptions(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver, out Secured<bool, Value_bool> forceTVDetectionCurrent, out Secured<bool, Value_bool> forceTVDetectionDefault, out Secured<bool, Value_bool> forceCVDetectionCurrent, out Secured<bool, Value_bool> forceCVDetectionDefault, out Secured<Usability, Value_Usability> usabilityForceTVDetection, out Secured<Usability, Value_Usability> usabilityForceCVDetection)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // The base must assign hasChanges and hasUpdated as out parameters, so they hold
            // values here and both features get the same tracker objects.
            ForceTVDetection = new ForceTVDetection_Feature(hasChanges, hasUpdated, out usabilityForceTVDetection, out forceTVDetectionCurrent, out forceTVDetectionDefault);
            ForceCVDetection = new ForceCVDetection_Feature(hasChanges, hasUpdated, out usabilityForceCVDetection, out forceCVDetectionCurrent, out forceCVDetectionDefault);

            // The order of Features, TV then CV, is the same in all three constructors.
            Features = new Feature[] {
                ForceTVDetection, 
                ForceCVDetection
            };

        }



        /// <summary>
        /// Unlike the fresh constructor, this one takes no nulldriver and passes the cousin
        /// snapshot to the base instead.
        /// </summary>
        public SDisplaysOptions(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, out Secured<bool, Value_bool> forceTVDetectionCurrent, out Secured<bool, Value_bool> forceTVDetectionDefault, out Secured<bool, Value_bool> forceCVDetectionCurrent, out Secured<bool, Value_bool> forceCVDetectionDefault, out Secured<Usability, Value_Usability> usabilityForceTVDetection, out Secured<Usability, Value_Usability> usabilityForceCVDetection, SDisplaysOptions cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)

        {
            // The features are built from the cousin's features, not from the newly returned
            // trackers, so any link to trackers comes through the feature cousin constructors.
            ForceTVDetection = new ForceTVDetection_Feature(cousin.ForceTVDetection, out usabilityForceTVDetection, out forceTVDetectionCurrent, out forceTVDetectionDefault);
            ForceCVDetection = new ForceCVDetection_Feature(cousin.ForceCVDetection, out usabilityForceCVDetection, out forceCVDetectionCurrent, out forceCVDetectionDefault);

            Features = new Feature[] {
                    ForceTVDetection, 
                    ForceCVDetection
                };
        }


        /// <summary>
        /// No out parameters: the value and usability holders are not returned to the caller on
        /// this route.
        /// </summary>
        public SDisplaysOptions(SDisplaysOptions old) 
            : base( old ) 
        {
            // Each feature is rebuilt from its counterpart in old, so old must hold both features.
            ForceTVDetection = new ForceTVDetection_Feature(old.ForceTVDetection);
            ForceCVDetection = new ForceCVDetection_Feature(old.ForceCVDetection);

            Features = new Feature[] {
                    ForceTVDetection, 
                    ForceCVDetection
                };
        }


    }

}
