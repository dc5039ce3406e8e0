/*
 * Holds a read-only list of doubles under the Immutable base, with Value_doubleList as its value
 * type and no Validate override. The fresh and cousin constructors return the current-value
 * Secured handle, and the constructor that takes old returns none.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using System;
    using System.Collections.Generic;

    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class DoubleListImmutableProperty : Immutable<List<double>, Value_doubleList> {
        internal DoubleListImmutableProperty(  Tracking hasUpdated,
                                out Secured<List<double>, Value_doubleList>  currentValue,
                                String myName) : base(myName, hasUpdated, out currentValue) {}

        internal DoubleListImmutableProperty(DoubleListImmutableProperty cousin,
                                            out Secured<List<double>, Value_doubleList> currentValue) : base(cousin, out currentValue) {}

        internal DoubleListImmutableProperty(DoubleListImmutableProperty old) : base(old) {}
    }
}
