/*
 * Wraps a single writeable boolean property as a feature of the CPUOverDrive aspect. A feature can
 * be built fresh from the shared change and update trackers, built as a master cousin of an
 * existing feature (which hands back new secured handles), or copied from an older instance. Every
 * constructor registers the property as the only writeable and marks the feature as not
 * controlling profiles.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    [Serializable]
    public sealed class BooleanWriteableFeature : Feature
    {
        /// <summary>
        /// The lone boolean property; its current and default values are reached through the
        /// secured handles that the first two constructors hand out.
        /// </summary>
        public readonly BooleanWriteableProperty Want;

        internal BooleanWriteableFeature (
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue,
            string myName,
            string persistenceName
            )
            : base (myName, SCPUOverDrive.AspectName, hasChanges, hasUpdated, out usability)
        {
            PersistentID = persistenceName;
            // Building the property is what assigns the currentValue and defaultValue out
            // parameters, and it reuses the feature name as the property name.
            Want = new BooleanWriteableProperty (hasChanges, hasUpdated, out currentValue, out defaultValue, myName);
            Writeables = new IWriteable[] { Want };
            ProfileControlling_ = ProfileControllingOptions.doesntControlProfiles;
        }

        /// <summary>
        /// Constructor for a cousin of this object - master version
        /// </summary>
        internal BooleanWriteableFeature (
            BooleanWriteableFeature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        )
            : base (cousin, out usability)
        {
            Want = new BooleanWriteableProperty (cousin.Want, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Want };
            ProfileControlling_ = ProfileControllingOptions.doesntControlProfiles;
        }

        internal BooleanWriteableFeature (BooleanWriteableFeature old) : base (old)
        {
            Want = new BooleanWriteableProperty (old.Want);
            Writeables = new IWriteable[] { Want };
            ProfileControlling_ = ProfileControllingOptions.doesntControlProfiles;
        }
    }
}
