/*
 * Holds the auto-tune outcome as one writeable Result property under the fixed feature name
 * AutoClockResult. A feature can be built fresh from the change and update trackers, built as a
 * master cousin returning new secured handles, or copied from an older instance. In every
 * constructor the property is the only writeable, and the feature does not control profiles.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    [Serializable]
    public sealed class ResultFeature : Feature
    {
        public readonly ResultProperty Want;

        /// <summary>
        /// Used as the feature name passed to the base constructor. The property itself receives no
        /// name argument, and no PersistentID is set here.
        /// </summary>
        public static readonly string PropertyName_AutClockResult = "AutoClockResult";

        internal ResultFeature (
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<Result, Value_result> currentValue,
            out Secured<Result, Value_result> defaultValue
            )
            : base (PropertyName_AutClockResult, SCPUOverDrive.AspectName, hasChanges, hasUpdated, out usability)
        {
            // Building the property assigns both Result handles, current and default, to the out
            // parameters.
            Want = new ResultProperty (hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Want };
            ProfileControlling_ = ProfileControllingOptions.doesntControlProfiles;
        }

        /// <summary>
        /// Constructor for a cousin of this object - master version
        /// </summary>
        internal ResultFeature (
            ResultFeature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<Result, Value_result> currentValue,
            out Secured<Result, Value_result> defaultValue
        )
            : base (cousin, out usability)
        {
            Want = new ResultProperty (cousin.Want, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Want };
            ProfileControlling_ = ProfileControllingOptions.doesntControlProfiles;
        }

        internal ResultFeature (ResultFeature old) : base (old)
        {
            Want = new ResultProperty (old.Want);
            Writeables = new IWriteable[] { Want };
            ProfileControlling_ = ProfileControllingOptions.doesntControlProfiles;
        }
    }
}
