/*
 * Wraps a GLParticipantType and maps it to and from the enum's member names. The Value setter
 * stores a value only when TryValidate finds it among the seven listed members; a rejected value
 * leaves the previous one in place, which is why the constructor starts from None. ToString and
 * TryParse use the same names, so text produced by one parses back with the other.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public struct Value_GLParticipantType : IValue<GLParticipantType>, IEquatable<GLParticipantType>
    {
        #region .  Valuable  .
        GLParticipantType Value_;
        public Value_GLParticipantType(GLParticipantType value)
        {
            // This is assigned before the setter runs because a struct constructor may not call an
            // instance member until every field is set. If value fails validation, Value_ stays
            // None.
            Value_ = GLParticipantType.None;
            Value = value;
        }
        public GLParticipantType Value
        {
            get
            {
                return (Value_);
            }
            set
            {
                // A value outside the listed members, such as an arbitrary integer cast to the
                // enum, is dropped without an error or exception.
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
            // The default branch shares None's text, so any unlisted value that reaches Value_
            // renders the same as None and cannot be told apart in the output.
            switch (Value_)
            {
                //ANALYSE (FRAMEWORK) <TYPE[Tokens]>
                case GLParticipantType.None:
                default:
                    return GLParticipantType.None.ToString();
                case GLParticipantType.FreeRunTS:
                    return GLParticipantType.FreeRunTS.ToString();
                case GLParticipantType.GenlockedTS:
                    return GLParticipantType.GenlockedTS.ToString();
                case GLParticipantType.TCOnTS:
                    return GLParticipantType.TCOnTS.ToString();
                case GLParticipantType.TCOnHouseSync:
                    return GLParticipantType.TCOnHouseSync.ToString();
                case GLParticipantType.TCOnRJ45_1:
                    return GLParticipantType.TCOnRJ45_1.ToString();
                case GLParticipantType.TCOnRJ45_2:
                    return GLParticipantType.TCOnRJ45_2.ToString();
                //ANALYSE (FRAMEWORK) </TYPE[Tokens]>
            }
        }
        public static bool TryParse(string s, out GLParticipantType result)
        {
            // result is set up front so it holds None on the false path. s must not be null,
            // because s.Equals is called on it. Matching ignores case under invariant culture, so
            // "tconrj45_1" gives TCOnRJ45_1.
            result = GLParticipantType.None;
            GLParticipantType value = GLParticipantType.None;

            //ANALYSE (FRAMEWORK) <TYPE[Tokens]>
            if (s.Equals(GLParticipantType.FreeRunTS.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = GLParticipantType.FreeRunTS; }
            else if (s.Equals(GLParticipantType.GenlockedTS.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = GLParticipantType.GenlockedTS; }
            else if (s.Equals(GLParticipantType.None.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = GLParticipantType.None; }
            else if (s.Equals(GLParticipantType.TCOnHouseSync.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = GLParticipantType.TCOnHouseSync; }
            else if (s.Equals(GLParticipantType.TCOnRJ45_1.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = GLParticipantType.TCOnRJ45_1; }
            else if (s.Equals(GLParticipantType.TCOnRJ45_2.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = GLParticipantType.TCOnRJ45_2; }
            else if (s.Equals(GLParticipantType.TCOnTS.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = GLParticipantType.TCOnTS; }
			//ANALYSE (FRAMEWORK) </TYPE[Tokens]>
            else return false;

            // This is reached only when one branch matched. Text that parses as "None" also lands
            // here and returns true, so the return value, not result, shows whether the input was
            // recognised.
            result = value;
            return true;
        }
        public bool TryParsing(string s, out GLParticipantType result) { return TryParse(s, out result); }
        #endregion

        #region .  Equals             .
        public bool Equals(GLParticipantType other) { return this.Value_.Equals(other); }
        /// <summary>
        /// Hashes the bare enum, which is consistent with Equals comparing Value_ to a plain
        /// GLParticipantType.
        /// </summary>
        public override int GetHashCode() { return Value.GetHashCode(); }
        #endregion

        #region .  Validator          .
        /// <summary>
        /// Lists the same seven members as ToString and TryParse. A member added to the enum must
        /// be added to all three places, or the setter will discard it and ToString will print it
        /// as None.
        /// </summary>
        public static bool TryValidate(GLParticipantType value)
        {
            //ANALYSE (FRAMEWORK) <TYPE[Comparers]>
            return GLParticipantType.FreeRunTS == value || GLParticipantType.GenlockedTS == value || GLParticipantType.None == value || GLParticipantType.TCOnHouseSync == value || GLParticipantType.TCOnRJ45_1 == value || GLParticipantType.TCOnRJ45_2 == value || GLParticipantType.TCOnTS == value;			//ANALYSE (FRAMEWORK) </TYPE[Comparers]>
        }
        public bool TryValidating(GLParticipantType value) { return TryValidate(value); }
        #endregion

        #region .  Cloner             .
        public GLParticipantType GetClone(GLParticipantType value) { return value; }
        #endregion
    }
}
