/*
 * Wraps a PortControl limited to None and Output, converting it to and from those names. The
 * setter keeps a value only when TryValidate accepts it, so the None set in the constructor
 * survives a rejected argument. ToString and TryParse use identical names, so they round-trip.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public struct Value_PortControl : IValue<PortControl>, IEquatable<PortControl>
    {
        #region .  Valuable  .
        PortControl Value_;
        public Value_PortControl(PortControl value)
        {
            // A struct constructor must assign Value_ before using the Value setter. None is what
            // remains if value is rejected.
            Value_ = PortControl.None;
            Value = value;
        }
        public PortControl Value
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
            // Every value other than Output prints as None, including unlisted ones.
            switch (Value_)
            {
                //ANALYSE (FRAMEWORK) <CONTROL[Tokens]>
                case PortControl.None:
                default:
                    return PortControl.None.ToString();
                case PortControl.Output:
                    return PortControl.Output.ToString();
                //ANALYSE (FRAMEWORK) </CONTROL[Tokens]>
            }
        }
        public static bool TryParse(string s, out PortControl result)
        {
            // Returns false with result None for unmatched text. Because "none" returns true with
            // that same result, callers must check the return value. s must not be null. Matching
            // ignores case, so "OUTPUT" gives Output.
            result = PortControl.None;
            PortControl value = PortControl.None;

            //ANALYSE (FRAMEWORK) <CONTROL[Tokens]>
            if (s.Equals(PortControl.None.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = PortControl.None; }
            else if (s.Equals(PortControl.Output.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = PortControl.Output; }
			//ANALYSE (FRAMEWORK) </CONTROL[Tokens]>
            else return false;

            result = value;
            return true;
        }
        public bool TryParsing(string s, out PortControl result) { return TryParse(s, out result); }
        #endregion

        #region .  Equals             .
        /// <summary>
        /// Compares the stored value with a bare PortControl rather than with another wrapper.
        /// </summary>
        public bool Equals(PortControl other) { return this.Value_.Equals(other); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        #endregion

        #region .  Validator          .
        /// <summary>
        /// The two members accepted here must match the ones ToString and TryParse handle.
        /// </summary>
        public static bool TryValidate(PortControl value)
        {
            //ANALYSE (FRAMEWORK) <CONTROL[Comparers]>
            return PortControl.None == value || PortControl.Output == value;			//ANALYSE (FRAMEWORK) </CONTROL[Comparers]>
        }
        public bool TryValidating(PortControl value) { return TryValidate(value); }
        #endregion

        #region .  Cloner             .
        public PortControl GetClone(PortControl value) { return value; }
        #endregion
    }
}
