/*
 * Holds a single read-only double as a Feature filed under SCPUOverDrive.AspectName. The property
 * carries the feature's own name, while the feature stores a separate persistence name. Every
 * constructor sets profile control to eNone rather than copying it from the source feature.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using System;

    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class DoubleImmutableFeature : Feature {
        public readonly DoubleImmutableProperty Value;

        internal DoubleImmutableFeature(Tracking hasUpdated,
                                    out Secured<Usability, Value_Usability> usability,
                                    out Secured<double, Value_double> currentValue,
                                    String myName,
                                    string persistenceName
            ) : base(myName, SCPUOverDrive.AspectName, hasUpdated, out usability) {
            // PersistentID comes from its own argument and can differ from myName, which names
            // both the feature and its property.
            PersistentID = persistenceName;
            Value = new DoubleImmutableProperty(hasUpdated, out currentValue, myName); 
            Immutables = new IImmutable[] { Value };
            ProfileControlling_ = ProfileControllingOptions.eNone;
        }

        internal DoubleImmutableFeature(DoubleImmutableFeature cousin,
                                    out Secured<Usability, Value_Usability> usability,
                                    out Secured<double, Value_double> currentValue
            ) : base(cousin, out usability) {
            // Value is built from the cousin's Value and returns its current handle to the caller.
            // Immutables is then rebuilt around the new Value.
            Value = new DoubleImmutableProperty(cousin.Value, out currentValue); 
            Immutables = new IImmutable[] { Value };
            ProfileControlling_ = ProfileControllingOptions.eNone;
        }

        internal DoubleImmutableFeature(DoubleImmutableFeature old) : base(old) {
            Value = new DoubleImmutableProperty(old.Value);
            Immutables = new IImmutable[] { Value };
            ProfileControlling_ = ProfileControllingOptions.eNone;
        }
    }
}
