/*
 * Wraps an LEDColor and converts it to and from the member names. The Value setter keeps only the
 * six members TryValidate lists and ignores anything else, leaving the prior value. The
 * constructor seeds Undefined first, so a rejected argument leaves Undefined. ToString, TryParse
 * and TryValidate each spell out the same six members and must be kept in step.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public struct Value_LEDColor : IValue<LEDColor>, IEquatable<LEDColor>
    {
        #region .  Valuable  .
        LEDColor Value_;
        public Value_LEDColor(LEDColor value)
        {
            // Set before the setter call because a struct constructor must assign all fields
            // first. This is also the fallback if value is rejected.
            Value_ = LEDColor.Undefined;
            Value = value;
        }
        public LEDColor Value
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
            // Unlisted values fall to the default branch and print as Undefined's name.
            switch (Value_)
            {
                //ANALYSE (FRAMEWORK) <COULEUR[Tokens]>
                case LEDColor.NoLight:
                    return LEDColor.NoLight.ToString();
                case LEDColor.Red:
                    return LEDColor.Red.ToString();
                case LEDColor.Green:
                    return LEDColor.Green.ToString();
                case LEDColor.FlashGreen:
                    return LEDColor.FlashGreen.ToString();
                case LEDColor.Yellow:
                    return LEDColor.Yellow.ToString();
                case LEDColor.Undefined:
                default:
                    return LEDColor.Undefined.ToString();
                //ANALYSE (FRAMEWORK) </COULEUR[Tokens]>
            }
        }
        public static bool TryParse(string s, out LEDColor result)
        {
            // On no match the method returns false with result left at Undefined. The text of
            // Undefined itself also parses, returning true with the same result, so only the
            // return value tells the two apart. s must not be null, and matching ignores case, so
            // "flashgreen" gives FlashGreen.
            result = LEDColor.Undefined;
            LEDColor value = LEDColor.Undefined;

            //ANALYSE (FRAMEWORK) <COULEUR[Tokens]>
            if (s.Equals(LEDColor.NoLight.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = LEDColor.NoLight; }
            else if (s.Equals(LEDColor.Red.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = LEDColor.Red; }
            else if (s.Equals(LEDColor.Green.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = LEDColor.Green; }
            else if (s.Equals(LEDColor.FlashGreen.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = LEDColor.FlashGreen; }
            else if (s.Equals(LEDColor.Yellow.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = LEDColor.Yellow; }
            else if (s.Equals(LEDColor.Undefined.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = LEDColor.Undefined; }
			//ANALYSE (FRAMEWORK) </COULEUR[Tokens]>
            else return false;

            result = value;
            return true;
        }
        public bool TryParsing(string s, out LEDColor result) { return TryParse(s, out result); }
        #endregion

        #region .  Equals             .
        public bool Equals(LEDColor other) { return this.Value_.Equals(other); }
        /// <summary>
        /// Hashes the same way as the bare enum, matching Equals(LEDColor).
        /// </summary>
        public override int GetHashCode() { return Value.GetHashCode(); }
        #endregion

        #region .  Validator          .
        /// <summary>
        /// Accepts exactly the six members named in ToString and TryParse. Any other value sent to
        /// the setter is silently ignored.
        /// </summary>
        public static bool TryValidate(LEDColor value)
        {
            //ANALYSE (FRAMEWORK) <COULEUR[Comparers]>
            return LEDColor.Undefined == value || LEDColor.NoLight == value || LEDColor.Red == value || LEDColor.Green == value || LEDColor.FlashGreen == value || LEDColor.Yellow == value;			//ANALYSE (FRAMEWORK) </COULEUR[Comparers]>
        }
        public bool TryValidating(LEDColor value) { return TryValidate(value); }
        #endregion

        #region .  Cloner             .
        public LEDColor GetClone(LEDColor value) { return value; }
        #endregion
    }
}
