/*
 * Holds a read-only int under the Immutable base with Value_int as its value type and no Validate
 * override of its own. The fresh and cousin constructors return the current-value Secured handle
 * to the caller, and the constructor that takes old does not.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using System;

    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class IntegerImmutableProperty : Immutable<int, Value_int> {
        internal IntegerImmutableProperty(  Tracking hasUpdated,
                                out Secured<int, Value_int>  currentValue,
                                String myName) : base(myName, hasUpdated, out currentValue) {}

        internal IntegerImmutableProperty(   IntegerImmutableProperty cousin,
                                            out Secured<int, Value_int> currentValue ) : base(cousin, out currentValue ) {}

        internal IntegerImmutableProperty(IntegerImmutableProperty old) : base(old) {}
    }
}
