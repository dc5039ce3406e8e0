/*
 * Holds a read-only double under the Immutable base with Value_double as its value type. Unlike
 * the writeable properties, it adds no Validate override. Only the first two constructors hand the
 * current-value Secured handle back to the caller.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using System;

    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class DoubleImmutableProperty : Immutable<double, Value_double> {
        internal DoubleImmutableProperty(  Tracking hasUpdated,
                                out Secured<double, Value_double>  currentValue,
                                String myName) : base(myName, hasUpdated, out currentValue) {}

        internal DoubleImmutableProperty(   DoubleImmutableProperty cousin,
                                            out Secured<double, Value_double> currentValue) : base(cousin, out currentValue) {}

        internal DoubleImmutableProperty(DoubleImmutableProperty old) : base(old) {}

    }
}
