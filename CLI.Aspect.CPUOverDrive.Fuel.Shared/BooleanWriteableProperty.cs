/*
 * Wraps a boolean in the Writeable base, with Value_bool as its value type. The fresh and cousin
 * constructors hand the current and default Secured handles back to the caller through out
 * parameters. The constructor that takes old returns no handles, and Validate defers to
 * Value_bool.TryValidate.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using System;

    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool> {
        internal BooleanWriteableProperty(Tracking hasChanges, 
                                            Tracking hasUpdated, 
                                out Secured<bool, Value_bool>  currentValue,
                                out Secured<bool, Value_bool>  defaultValue,
                                string myName) : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue) {}

        internal BooleanWriteableProperty(  BooleanWriteableProperty cousin,
                                            out Secured<bool, Value_bool>  currentValue,
                                            out Secured<bool, Value_bool>  defaultValue) : base(cousin, out currentValue, out defaultValue) {}

        internal BooleanWriteableProperty(BooleanWriteableProperty old) : base(old) {}

        /// <summary>
        /// Uses the shared static Value_bool check, so this property accepts the same values as any
        /// other code calling Value_bool.TryValidate.
        /// </summary>
        protected override Boolean Validate(Boolean value) {
            return Value_bool.TryValidate(value);   
        }
    }

}
