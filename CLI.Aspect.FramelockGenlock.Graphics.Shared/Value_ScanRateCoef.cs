/*
 * Wraps a ScanRateCoef and converts it to and from the enum's member names. The Value setter
 * stores a value only when TryValidate finds it among sixteen listed members (Undefined plus
 * fifteen others); otherwise it keeps what was there. The constructor seeds Undefined for that
 * reason. ToString, TryParse and TryValidate each enumerate the same sixteen members, in different
 * orders, and must be edited together when the enum changes.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public struct Value_ScanRateCoef : IValue<ScanRateCoef>, IEquatable<ScanRateCoef>
    {
        #region .  Valuable  .
        ScanRateCoef Value_;
        public Value_ScanRateCoef(ScanRateCoef value)
        {
            // Assigned before the setter because a struct constructor must set every field first.
            // If value fails validation, Value_ stays Undefined.
            Value_ = ScanRateCoef.Undefined;
            Value = value;
        }
        public ScanRateCoef Value
        {
            get
            {
                return (Value_);
            }
            set
            {
                // An out-of-range value, such as an integer cast to ScanRateCoef, fails this check
                // and is dropped without an exception.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }
        #endregion

        #region .  ToString / TryParse   .
        public override string ToString()
        {
            // Undefined and default share one branch, so any unlisted value prints as "Undefined"
            // and would parse back as Undefined rather than as its original number.
            switch (Value_)
            {
                //ANALYSE (FRAMEWORK) <VALUE[Tokens]>
                case ScanRateCoef.Undefined:
                default:
                    return ScanRateCoef.Undefined.ToString();
                case ScanRateCoef.x1:
                    return ScanRateCoef.x1.ToString();
                case ScanRateCoef.x1_DIV_2:
                    return ScanRateCoef.x1_DIV_2.ToString();
                case ScanRateCoef.x1_DIV_3:
                    return ScanRateCoef.x1_DIV_3.ToString();
                case ScanRateCoef.x1_DIV_4:
                    return ScanRateCoef.x1_DIV_4.ToString();
                case ScanRateCoef.x1_DIV_5:
                    return ScanRateCoef.x1_DIV_5.ToString();
                case ScanRateCoef.x2:
                    return ScanRateCoef.x2.ToString();
                case ScanRateCoef.x2_DIV_3:
                    return ScanRateCoef.x2_DIV_3.ToString();
                case ScanRateCoef.x2_DIV_5:
                    return ScanRateCoef.x2_DIV_5.ToString();
                case ScanRateCoef.x3:
                    return ScanRateCoef.x3.ToString();
                case ScanRateCoef.x3_DIV_2:
                    return ScanRateCoef.x3_DIV_2.ToString();
                case ScanRateCoef.x4:
                    return ScanRateCoef.x4.ToString();
                case ScanRateCoef.x4_DIV_5:
                    return ScanRateCoef.x4_DIV_5.ToString();
                case ScanRateCoef.x5:
                    return ScanRateCoef.x5.ToString();
                case ScanRateCoef.x5_DIV_2:
                    return ScanRateCoef.x5_DIV_2.ToString();
                case ScanRateCoef.x5_DIV_4:
                    return ScanRateCoef.x5_DIV_4.ToString();
                //ANALYSE (FRAMEWORK) </VALUE[Tokens]>
            }
        }
        public static bool TryParse(string s, out ScanRateCoef result)
        {
            // result is set first so it holds Undefined whenever the method returns false. s must
            // not be null, since s.Equals is called on it.
            result = ScanRateCoef.Undefined;
            ScanRateCoef value = ScanRateCoef.Undefined;

            //ANALYSE (FRAMEWORK) <VALUE[Tokens]>
            if (s.Equals(ScanRateCoef.Undefined.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.Undefined; }
            else if (s.Equals(ScanRateCoef.x5.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x5; }
            else if (s.Equals(ScanRateCoef.x4.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x4; }
            else if (s.Equals(ScanRateCoef.x3.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x3; }
            else if (s.Equals(ScanRateCoef.x5_DIV_2.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x5_DIV_2; }
            else if (s.Equals(ScanRateCoef.x2.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x2; }
            else if (s.Equals(ScanRateCoef.x3_DIV_2.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x3_DIV_2; }
            else if (s.Equals(ScanRateCoef.x5_DIV_4.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x5_DIV_4; }
            else if (s.Equals(ScanRateCoef.x1.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x1; }
            else if (s.Equals(ScanRateCoef.x4_DIV_5.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x4_DIV_5; }
            else if (s.Equals(ScanRateCoef.x2_DIV_3.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x2_DIV_3; }
            else if (s.Equals(ScanRateCoef.x1_DIV_2.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x1_DIV_2; }
            else if (s.Equals(ScanRateCoef.x2_DIV_5.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x2_DIV_5; }
            else if (s.Equals(ScanRateCoef.x1_DIV_3.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x1_DIV_3; }
            else if (s.Equals(ScanRateCoef.x1_DIV_4.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x1_DIV_4; }
            else if (s.Equals(ScanRateCoef.x1_DIV_5.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = ScanRateCoef.x1_DIV_5; }
			//ANALYSE (FRAMEWORK) </VALUE[Tokens]>
            else return false;

            // Reached only after a match. Text naming Undefined returns true here with the same
            // result as a failed parse, so callers must check the return value to tell them apart.
            result = value;
            return true;
        }
        public bool TryParsing(string s, out ScanRateCoef result) { return TryParse(s, out result); }
        #endregion

        #region .  Equals             .
        public bool Equals(ScanRateCoef other) { return this.Value_.Equals(other); }
        /// <summary>
        /// Hashes the bare enum, which is consistent with Equals comparing Value_ with a plain
        /// ScanRateCoef.
        /// </summary>
        public override int GetHashCode() { return Value.GetHashCode(); }
        #endregion

        #region .  Validator          .
        /// <summary>
        /// Each of the sixteen members named in ToString and TryParse appears here once. A member
        /// missing from this list would be rejected by the setter even though TryParse could
        /// produce it.
        /// </summary>
        public static bool TryValidate(ScanRateCoef value)
        {
            //ANALYSE (FRAMEWORK) <VALUE[Comparers]>
            return ScanRateCoef.Undefined == value || ScanRateCoef.x1 == value || ScanRateCoef.x1_DIV_2 == value || ScanRateCoef.x1_DIV_3 == value || ScanRateCoef.x1_DIV_4 == value || ScanRateCoef.x1_DIV_5 == value || ScanRateCoef.x2 == value || ScanRateCoef.x2_DIV_3 == value || ScanRateCoef.x2_DIV_5 == value || ScanRateCoef.x3 == value || ScanRateCoef.x3_DIV_2 == value || ScanRateCoef.x4 == value || ScanRateCoef.x4_DIV_5 == value || ScanRateCoef.x5 == value || ScanRateCoef.x5_DIV_2 == value || ScanRateCoef.x5_DIV_4 == value;			//ANALYSE (FRAMEWORK) </VALUE[Comparers]>
        }
        public bool TryValidating(ScanRateCoef value) { return TryValidate(value); }
        #endregion

        #region .  Cloner             .
        /// <summary>
        /// Enums are value types, so returning the argument already gives an independent copy.
        /// </summary>
        public ScanRateCoef GetClone(ScanRateCoef value) { return value; }
        #endregion
    }
}
