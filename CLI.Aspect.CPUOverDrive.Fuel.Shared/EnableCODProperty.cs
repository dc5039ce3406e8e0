/*
 * A writeable boolean whose name is always the fixed MyName string, because the fresh constructor
 * takes no name argument and passes MyName to the base. The fresh and cousin constructors hand
 * back current and default Secured handles, and the constructor that takes old returns none.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using System;

    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class EnableCODProperty : Writeable<bool, Value_bool> {
        public static readonly  string   MyName = "EnableCODProperty";

        internal EnableCODProperty(Tracking hasChanges, 
                                                    Tracking hasUpdated, 
                                    out Secured<bool, Value_bool>  currentValue,
                                    out Secured<bool, Value_bool>  defaultValue) : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue) {}

        internal EnableCODProperty(EnableCODProperty cousin,
                                    out Secured<bool, Value_bool>  currentValue,
                                    out Secured<bool, Value_bool>  defaultValue) : base(cousin, out currentValue, out defaultValue) {}

        internal EnableCODProperty(EnableCODProperty old) : base(old) {}

        /// <summary>
        /// Accepts what Value_bool.TryValidate accepts, which is the same rule
        /// BooleanWriteableProperty uses.
        /// </summary>
        protected override Boolean Validate(Boolean value) {
            return Value_bool.TryValidate(value);   
        }

    }
}
