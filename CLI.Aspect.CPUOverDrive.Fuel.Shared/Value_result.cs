/*
 * Wraps a Result status as a value for properties and accepts only five named members. The setter
 * silently drops any other value and keeps the previous one. Parsing and printing map between
 * those members and their names.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;

    using VELVIVEX.CLI.Foundation;

    [System.Serializable]
    public struct Value_result : IValue<Result>, IEquatable<Result> {
        private Result         Value_;

        public Value_result(Result value) {
            // A struct constructor must assign every field before it calls a property on this.
            // tsFail is also the value that stays if the passed value fails validation.
            Value_ = Result.tsFail;
            Value  = value;
        }

        public Result Value {
            get {
                return Value_;
            }
            set {
                 if(TryValidating(value))
                    Value_ = GetClone(value);                                                     /* If we reach this statement, validation succeeded                      */
            }
        }

        public override string ToString() { 
            // Any value outside the named members falls to default and prints as tsNotAvailable.
            switch(Value_) {
                case Result.tsFail:
                    return Result.tsFail.ToString();
                case Result.tsAbort:
                    return Result.tsAbort.ToString();
                case Result.tsRunning:    
                    return Result.tsRunning.ToString();
                case Result.tsFinish:    
                    return Result.tsFinish.ToString();
                default:
                case Result.tsNotAvailable:    
                    return Result.tsNotAvailable.ToString();
            }
        }

        public static bool TryParse(string s, out Result result) {
            // The result is tsNotAvailable whenever the method returns false.
            result = Result.tsNotAvailable;

            Result   cloneValue = Result.tsNotAvailable;
            // The first four names are matched ignoring case, so "TSFINISH" gives tsFinish.
            if( s.Equals(Result.tsFinish.ToString(),       StringComparison.InvariantCultureIgnoreCase)) cloneValue = Result.tsFinish;
     else   if( s.Equals(Result.tsFail.ToString(),         StringComparison.InvariantCultureIgnoreCase)) cloneValue = Result.tsFail;
     else   if( s.Equals(Result.tsAbort.ToString(),        StringComparison.InvariantCultureIgnoreCase)) cloneValue = Result.tsAbort;
     else   if( s.Equals(Result.tsRunning.ToString(),      StringComparison.InvariantCultureIgnoreCase)) cloneValue = Result.tsRunning;
     else   if( 0 == String.Compare(Result.tsNotAvailable.ToString(),  s, false, System.Globalization.CultureInfo.InvariantCulture)) cloneValue = Result.tsNotAvailable;
     else                                              return false;

            result = cloneValue;
            return true;
        }

        public bool TryParsing(string s, out Result result) {
            return TryParse(s, out result);
        }

        public bool Equals(Result other) {
            // Compares the stored status with a bare Result, not with another Value_result.
            return Value_.Equals(other);
        }


        public override int GetHashCode() {
            return Value.GetHashCode();
        }

        public static bool TryValidate(Result value) {
            // Only these five members pass. Anything else is rejected, and the setter then leaves
            // Value_ unchanged.
            return  Result.tsFail      == value || 
                    Result.tsAbort     == value ||
                    Result.tsRunning   == value ||
                    Result.tsFinish    == value ||
                    Result.tsNotAvailable      == value;
        }

        public bool TryValidating(Result value) {
            return TryValidate(value); 
        }

        public Result GetClone(Result value) { 
            return value;
        }
   }
}
