/*
 * Wraps a PortType and converts it to and from the member names BNC, RJ45_1 and RJ45_2. The setter
 * keeps only those three and silently ignores anything else. The constructor starts from BNC, so
 * BNC is the fallback both for a rejected constructor argument and for ToString on an unlisted
 * value.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public struct Value_PortType : IValue<PortType>, IEquatable<PortType>
    {
        #region .  Valuable  .
        PortType Value_;
        public Value_PortType(PortType value)
        {
            // Must be set before the setter can be used inside a struct constructor. It remains
            // BNC if value fails validation.
            Value_ = PortType.BNC;
            Value = value;
        }
        public PortType Value
        {
            get
            {
                return (Value_);
            }
            set
            {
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
            // The default branch is merged with BNC, so an unlisted value prints as "BNC".
            switch (Value_)
            {
                //ANALYSE (FRAMEWORK) <TYPE[Tokens]>
                case PortType.BNC:
                default:
                    return PortType.BNC.ToString();
                case PortType.RJ45_1:
                    return PortType.RJ45_1.ToString();
                case PortType.RJ45_2:
                    return PortType.RJ45_2.ToString();
                //ANALYSE (FRAMEWORK) </TYPE[Tokens]>
            }
        }
        public static bool TryParse(string s, out PortType result)
        {
            // Returns false with result BNC when no name matches. "bnc" also yields BNC but
            // returns true. Matching ignores case, so "rj45_2" gives RJ45_2. s must not be null.
            result = PortType.BNC;
            PortType value = PortType.BNC;

            //ANALYSE (FRAMEWORK) <TYPE[Tokens]>
            if (s.Equals(PortType.BNC.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = PortType.BNC; }
            else if (s.Equals(PortType.RJ45_1.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = PortType.RJ45_1; }
            else if (s.Equals(PortType.RJ45_2.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = PortType.RJ45_2; }
			//ANALYSE (FRAMEWORK) </TYPE[Tokens]>
            else return false;

            result = value;
            return true;
        }
        public bool TryParsing(string s, out PortType result) { return TryParse(s, out result); }
        #endregion

        #region .  Equals             .
        public bool Equals(PortType other) { return this.Value_.Equals(other); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        #endregion

        #region .  Validator          .
        /// <summary>
        /// Only these three members pass. The list must track any members handled in ToString and
        /// TryParse.
        /// </summary>
        public static bool TryValidate(PortType value)
        {
            //ANALYSE (FRAMEWORK) <TYPE[Comparers]>
            return PortType.BNC == value || PortType.RJ45_1 == value || PortType.RJ45_2 == value;			//ANALYSE (FRAMEWORK) </TYPE[Comparers]>
        }
        public bool TryValidating(PortType value) { return TryValidate(value); }
        #endregion

        #region .  Cloner             .
        public PortType GetClone(PortType value) { return value; }
        #endregion
    }
}
