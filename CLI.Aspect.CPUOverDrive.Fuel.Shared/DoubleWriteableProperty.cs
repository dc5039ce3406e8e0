/*
 * Holds a writeable double with a current and a default value. The fresh and cousin constructors
 * hand both back as Secured handles through out parameters, and the constructor that takes old
 * hands back none.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using System;

    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class DoubleWriteableProperty : Writeable<double, Value_double> {
        internal DoubleWriteableProperty(Tracking hasChanges, 
                                         Tracking hasUpdated, 
                                    out Secured<double, Value_double>  currentValue,
                                    out Secured<double, Value_double>  defaultValue,
                                    string myName) : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue) {}

        internal DoubleWriteableProperty(DoubleWriteableProperty cousin,
                                         out Secured<double, Value_double>  currentValue,
                                         out Secured<double, Value_double>  defaultValue) : base(cousin, out currentValue, out defaultValue) {}

        internal DoubleWriteableProperty(DoubleWriteableProperty old) : base(old) {}

        /// <summary>
        /// Uses the shared static Value_double check, so this property accepts the same values as
        /// any other code calling Value_double.TryValidate.
        /// </summary>
        protected override Boolean Validate(Double value) {
            return Value_double.TryValidate(value);   
        }
    }
}
