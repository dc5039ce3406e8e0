/*
 * Holds a GLParticipantCaps flag value and converts it to and from its decimal integer text. Every
 * write goes through the Value setter, which asks TryValidate first and then stores the GetClone
 * result. For this type TryValidate accepts any value, so every assignment is kept.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public struct Value_GLParticipantCaps : IValue<GLParticipantCaps>, IEquatable<GLParticipantCaps>
    {
        #region .  Valuable  .
        GLParticipantCaps Value_;
        public Value_GLParticipantCaps(GLParticipantCaps value)
        {
            // A struct constructor must assign every field before it can call the Value setter, so
            // None is set first and stays only if the setter declines the argument.
            Value_ = GLParticipantCaps.None;
            Value = value;
        }
        public GLParticipantCaps Value
        {
            get
            {
                return (Value_);
            }
            set
            {
                if (TryValidating(value))
                {
                    // GetClone returns its argument unchanged; an enum is a value type, so the
                    // assignment already copies it.
                    Value_ = GetClone(value);
                }
            }
        }
        #endregion

        #region .  ToString / TryParse   .
        /// <summary>
        /// Writes the flags as their underlying integer rather than as member names. For example, a
        /// Value_ holding the cast of 5 prints "5".
        /// </summary>
        public override string ToString()
        {
            //ANALYSE (FRAMEWORK) <CAPS[InFlag]>
                return ((int)Value_).ToString();			//ANALYSE (FRAMEWORK) </CAPS[InFlag]>
        }
        public static bool TryParse(string s, out GLParticipantCaps result)
        {
            // int.TryParse sets flag to 0 when s is null or not an integer, so such input yields
            // the cast of 0. The success flag comes only from TryValidate. Example: "5" gives
            // (GLParticipantCaps)5, which ToString turns back into "5".
            int flag=0;
            //ANALYSE (FRAMEWORK) <CAPS[InParse]>
            
            int.TryParse(s, out flag);
            result = (GLParticipantCaps)flag;
            
            //ANALYSE (FRAMEWORK) </CAPS[InParse]>
            return  TryValidate(result);
        }
        public bool TryParsing(string s, out GLParticipantCaps result) { return TryParse(s, out result); }
        #endregion

        #region .  Equals             .
        public bool Equals(GLParticipantCaps other) { return this.Value_.Equals(other); }
        /// <summary>
        /// The hash is the numeric flag value itself.
        /// </summary>
        public override int GetHashCode() { return (int)Value; }
        #endregion

        #region .  Validator          .
        public static bool TryValidate(GLParticipantCaps value)
        {
            //ANALYSE (FRAMEWORK) <CAPS[Comparers]>
            return (true);			//ANALYSE (FRAMEWORK) </CAPS[Comparers]>
        }
        public bool TryValidating(GLParticipantCaps value) { return TryValidate(value); }
        #endregion

        #region .  Cloner             .
        public GLParticipantCaps GetClone(GLParticipantCaps value) { return value; }
        #endregion
    }
}
