/*
 * Wraps a single read-only integer property as a feature of the CPUOverDrive aspect. A feature can
 * be built fresh, built as a master cousin that hands back a new secured handle, or copied from an
 * older instance. Unlike the writeable features, it takes no change tracker and no default value,
 * and its property is listed only under Immutables.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    [Serializable]
    public sealed class IntegerImmutableFeature : Feature
    {
        public readonly IntegerImmutableProperty Value;

        internal IntegerImmutableFeature (
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> currentValue,
            string myName,
            string persistenceName
            )
            : base (myName, SCPUOverDrive.AspectName, hasUpdated, out usability)
        {
            PersistentID = persistenceName;
            // Building the property assigns the currentValue out parameter and gives the property
            // the same name as the feature.
            Value = new IntegerImmutableProperty (hasUpdated, out currentValue, myName);
            Immutables = new IImmutable[] { Value };
            ProfileControlling_ = ProfileControllingOptions.doesntControlProfiles;
        }

        /// <summary>
        /// Constructor for a cousin of this object - master version
        /// </summary>
        internal IntegerImmutableFeature (
            IntegerImmutableFeature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> currentValue
        )
            : base (cousin, out usability)
        {
            Value = new IntegerImmutableProperty (cousin.Value, out currentValue);
            Immutables = new IImmutable[] { Value };
            ProfileControlling_ = ProfileControllingOptions.doesntControlProfiles;
        }

        internal IntegerImmutableFeature (IntegerImmutableFeature old) : base (old)
        {
            Value = new IntegerImmutableProperty (old.Value);
            Immutables = new IImmutable[] { Value };
            ProfileControlling_ = ProfileControllingOptions.doesntControlProfiles;
        }
    }
}
