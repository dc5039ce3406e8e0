/*
 * Wraps a TriggerEdge and converts it to and from the names Both, Falling, Rising and Undefined.
 * Writes pass through the Value setter, which stores only those four after TryValidate accepts
 * them and otherwise leaves the stored value as it was. The constructor seeds Undefined, so a
 * rejected argument yields Undefined. ToString and TryParse share these names, so text produced by
 * one parses back with the other.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public struct Value_TriggerEdge : IValue<TriggerEdge>, IEquatable<TriggerEdge>
    {
        #region .  Valuable  .
        TriggerEdge Value_;
        public Value_TriggerEdge(TriggerEdge value)
        {
            // Assigned first because a struct constructor must set all fields before calling the
            // setter. This is the fallback for an invalid argument.
            Value_ = TriggerEdge.Undefined;
            Value = value;
        }
        public TriggerEdge Value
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
            // Unlisted values fall through to the default branch and print as "Undefined".
            switch (Value_)
            {
                //ANALYSE (FRAMEWORK) <STDVALUE[Tokens]>
                case TriggerEdge.Both:
                    return TriggerEdge.Both.ToString();
                case TriggerEdge.Falling:
                    return TriggerEdge.Falling.ToString();
                case TriggerEdge.Rising:
                    return TriggerEdge.Rising.ToString();
                case TriggerEdge.Undefined:
                default:
                    //ANALYSE (FRAMEWORK) </STDVALUE[Tokens]>
                    return TriggerEdge.Undefined.ToString();
            }
        }
        public static bool TryParse(string s, out TriggerEdge result)
        {
            // result starts at Undefined so it is defined when the method returns false. Matching
            // ignores case, so "RISING" gives Rising. s must not be null.
            result = TriggerEdge.Undefined;
            TriggerEdge value = TriggerEdge.Undefined;

            //ANALYSE (FRAMEWORK) <STDVALUE[Tokens]>
            if (s.Equals(TriggerEdge.Undefined.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = TriggerEdge.Undefined; }
            else if (s.Equals(TriggerEdge.Rising.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = TriggerEdge.Rising; }
            else if (s.Equals(TriggerEdge.Falling.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = TriggerEdge.Falling; }
            else if (s.Equals(TriggerEdge.Both.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = TriggerEdge.Both; }			//ANALYSE (FRAMEWORK) </STDVALUE[Tokens]>
            else return false;

            // Reached only after a match. "Undefined" returns true with the same result a failed
            // parse leaves, so only the return value shows whether the input was recognised.
            result = value;
            return true;
        }
        public bool TryParsing(string s, out TriggerEdge result) { return TryParse(s, out result); }
        #endregion

        #region .  Equals             .
        public bool Equals(TriggerEdge other) { return this.Value_.Equals(other); }
        /// <summary>
        /// Hashes the bare enum, consistent with Equals(TriggerEdge).
        /// </summary>
        public override int GetHashCode() { return Value.GetHashCode(); }
        #endregion

        #region .  Validator          .
        /// <summary>
        /// Accepts the four members handled by ToString and TryParse. Any other value given to the
        /// setter is silently ignored.
        /// </summary>
        public static bool TryValidate(TriggerEdge value)
        {
            //ANALYSE (FRAMEWORK) <STDVALUE[Comparers]>
            return TriggerEdge.Both == value || TriggerEdge.Falling == value || TriggerEdge.Rising == value || TriggerEdge.Undefined == value;			//ANALYSE (FRAMEWORK) </STDVALUE[Comparers]>
        }
        public bool TryValidating(TriggerEdge value) { return TryValidate(value); }
        #endregion

        #region .  Cloner             .
        public TriggerEdge GetClone(TriggerEdge value) { return value; }
        #endregion
    }
}
