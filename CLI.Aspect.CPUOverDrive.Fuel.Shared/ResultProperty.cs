/*
 * A writeable property for a Result status, always named by the fixed MyName. The fresh and cousin
 * constructors hand back current and default Secured handles, and the constructor that takes old
 * returns none.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using System;

    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class ResultProperty : Writeable<Result, Value_result> {
        public static readonly  string   MyName = "ResultProperty";

        internal ResultProperty(Tracking hasChanges, 
                                Tracking hasUpdated, 
                                out Secured<Result, Value_result>  currentValue,
                                out Secured<Result, Value_result>  defaultValue) : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue) {}

        internal ResultProperty(ResultProperty cousin, out Secured<Result, Value_result> currentValue,
                out Secured<Result, Value_result>  defaultValue) : base(cousin, out currentValue, out defaultValue) {}

        internal ResultProperty(ResultProperty old) : base(old) {}

        /// <summary>
        /// Accepts only the five named Result members listed in Value_result.TryValidate.
        /// </summary>
        protected override Boolean Validate(Result value) {
            return Value_result.TryValidate(value);   
        }

    }
}
