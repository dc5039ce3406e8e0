/*
 * Wraps an LEDType and converts it to and from the member names BNC, RJ45_Left and RJ_45_Right.
 * The setter stores only those three. The constructor starts from BNC, so BNC is both the fallback
 * for a rejected constructor argument and the text ToString prints for any unlisted value.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public struct Value_LEDType : IValue<LEDType>, IEquatable<LEDType>
    {
        #region .  Valuable  .
        LEDType Value_;
        public Value_LEDType(LEDType value)
        {
            // Required before calling the setter in a struct constructor. This value remains if
            // value fails validation.
            Value_ = LEDType.BNC;
            Value = value;
        }
        public LEDType Value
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
            // The default branch shares BNC's case, so an unlisted value prints as "BNC" and would
            // parse back as BNC.
            switch (Value_)
            {
                //ANALYSE (FRAMEWORK) <LED[Tokens]>
                case LEDType.BNC:
                default:
                    return LEDType.BNC.ToString();
                case LEDType.RJ45_Left:
                    return LEDType.RJ45_Left.ToString();
                case LEDType.RJ_45_Right:
                    return LEDType.RJ_45_Right.ToString();
                //ANALYSE (FRAMEWORK) </LED[Tokens]>
            }
        }
        public static bool TryParse(string s, out LEDType result)
        {
            // Names are compared as the enum spells them, apart from case. "rj_45_right" matches
            // RJ_45_Right, but "RJ45_Right" matches nothing, so the method returns false with
            // result left at BNC. s must not be null.
            result = LEDType.BNC;
            LEDType value = LEDType.BNC;

            //ANALYSE (FRAMEWORK) <LED[Tokens]>
            if (s.Equals(LEDType.BNC.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = LEDType.BNC; }
            else if (s.Equals(LEDType.RJ_45_Right.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = LEDType.RJ_45_Right; }
            else if (s.Equals(LEDType.RJ45_Left.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = LEDType.RJ45_Left; }
			//ANALYSE (FRAMEWORK) </LED[Tokens]>
            else return false;

            result = value;
            return true;
        }
        public bool TryParsing(string s, out LEDType result) { return TryParse(s, out result); }
        #endregion

        #region .  Equals             .
        public bool Equals(LEDType other) { return this.Value_.Equals(other); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        #endregion

        #region .  Validator          .
        /// <summary>
        /// Only these three pass. Any other value given to the setter or constructor is dropped
        /// without notice.
        /// </summary>
        public static bool TryValidate(LEDType value)
        {
            //ANALYSE (FRAMEWORK) <LED[Comparers]>
            return LEDType.BNC == value || LEDType.RJ45_Left == value || LEDType.RJ_45_Right == value;			//ANALYSE (FRAMEWORK) </LED[Comparers]>
        }
        public bool TryValidating(LEDType value) { return TryValidate(value); }
        #endregion

        #region .  Cloner             .
        public LEDType GetClone(LEDType value) { return value; }
        #endregion
    }
}
