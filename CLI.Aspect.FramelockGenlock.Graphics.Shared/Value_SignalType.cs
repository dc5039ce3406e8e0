/*
 * Wraps a SignalType and converts it to and from eleven member names, including Undefined. The
 * Value setter stores a value only when TryValidate lists it and otherwise keeps the previous one.
 * The constructor therefore seeds Undefined as the fallback. ToString, TryParse and TryValidate
 * each enumerate the same eleven members, the last in a different order, and must all change
 * together when the enum does.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public struct Value_SignalType : IValue<SignalType>, IEquatable<SignalType>
    {
        #region .  Valuable  .
        SignalType Value_;
        public Value_SignalType(SignalType value)
        {
            // A struct constructor must assign Value_ before calling the setter. Undefined is what
            // remains if value is rejected.
            Value_ = SignalType.Undefined;
            Value = value;
        }
        public SignalType Value
        {
            get
            {
                return (Value_);
            }
            set
            {
                // A value outside the eleven members, for example an integer cast to SignalType,
                // is dropped without an error.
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
            // Undefined and default share one branch, so any unlisted value prints as "Undefined".
            switch (Value_)
            {
                //ANALYSE (FRAMEWORK) <SIGNAL[Tokens]>
                case SignalType.Undefined:
                default:
                    return SignalType.Undefined.ToString();
                case SignalType.TTL:
                    return SignalType.TTL.ToString();
                case SignalType.T720P:
                    return SignalType.T720P.ToString();
                case SignalType.T576P:
                    return SignalType.T576P.ToString();
                case SignalType.T576I:
                    return SignalType.T576I.ToString();
                case SignalType.T480P:
                    return SignalType.T480P.ToString();
                case SignalType.T480I:
                    return SignalType.T480I.ToString();
                case SignalType.T1080P:
                    return SignalType.T1080P.ToString();
                case SignalType.T1080I:
                    return SignalType.T1080I.ToString();
                case SignalType.Analog:
                    return SignalType.Analog.ToString();
                case SignalType.SDI:
                    return SignalType.SDI.ToString();
                //ANALYSE (FRAMEWORK) </SIGNAL[Tokens]>
            }
        }
        public static bool TryParse(string s, out SignalType result)
        {
            // result starts at Undefined so the false path has a defined output. s must not be
            // null, because s.Equals is called on it. Names are matched ignoring case under
            // invariant culture, so "t1080i" gives T1080I, while "1080i" matches nothing and
            // returns false.
            result = SignalType.Undefined;
            SignalType value = SignalType.Undefined;

            //ANALYSE (FRAMEWORK) <SIGNAL[Tokens]>
            if (s.Equals(SignalType.Undefined.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalType.Undefined; }
            else if (s.Equals(SignalType.TTL.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalType.TTL; }
            else if (s.Equals(SignalType.T720P.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalType.T720P; }
            else if (s.Equals(SignalType.T576P.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalType.T576P; }
            else if (s.Equals(SignalType.T576I.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalType.T576I; }
            else if (s.Equals(SignalType.T480P.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalType.T480P; }
            else if (s.Equals(SignalType.T480I.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalType.T480I; }
            else if (s.Equals(SignalType.T1080P.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalType.T1080P; }
            else if (s.Equals(SignalType.T1080I.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalType.T1080I; }
            else if (s.Equals(SignalType.Analog.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalType.Analog; }
            else if (s.Equals(SignalType.SDI.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalType.SDI; }
			//ANALYSE (FRAMEWORK) </SIGNAL[Tokens]>
            else return false;

            // Reached only when a name matched. Text naming Undefined also returns true here, with
            // the same result as a failed parse, so callers must read the return value.
            result = value;
            return true;
        }
        public bool TryParsing(string s, out SignalType result) { return TryParse(s, out result); }
        #endregion

        #region .  Equals             .
        public bool Equals(SignalType other) { return this.Value_.Equals(other); }
        /// <summary>
        /// Hashes the bare enum, consistent with Equals comparing Value_ to a plain SignalType.
        /// </summary>
        public override int GetHashCode() { return Value.GetHashCode(); }
        #endregion

        #region .  Validator          .
        /// <summary>
        /// The order differs from ToString but covers the same eleven members once each. A member
        /// left out here would be produced by TryParse yet refused by the setter.
        /// </summary>
        public static bool TryValidate(SignalType value)
        {
            //ANALYSE (FRAMEWORK) <SIGNAL[Comparers]>
            return SignalType.Undefined == value || SignalType.TTL == value || SignalType.T720P == value || SignalType.T480I == value || SignalType.T576P == value || SignalType.T576I == value || SignalType.T480P == value || SignalType.Analog == value || SignalType.SDI == value || SignalType.T1080P == value || SignalType.T1080I == value;			//ANALYSE (FRAMEWORK) </SIGNAL[Comparers]>
        }
        public bool TryValidating(SignalType value) { return TryValidate(value); }
        #endregion

        #region .  Cloner             .
        public SignalType GetClone(SignalType value) { return value; }
        #endregion
    }
}
