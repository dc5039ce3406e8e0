/*
 * Wraps a PortState and converts it to and from the names Undefined, Output, NoCable, Input and
 * Idle. Writes pass through the Value setter, which keeps only those five and otherwise leaves the
 * stored value as it was. The constructor seeds Undefined so that a rejected argument yields
 * Undefined. The same five names appear in ToString, TryParse and TryValidate.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public struct Value_PortState : IValue<PortState>, IEquatable<PortState>
    {
        #region .  Valuable  .
        PortState Value_;
        public Value_PortState(PortState value)
        {
            // Assigned first because a struct constructor cannot call the setter until all fields
            // are set. Undefined also serves as the fallback for invalid input.
            Value_ = PortState.Undefined;
            Value = value;
        }
        public PortState Value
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
            // Unlisted values reach the default branch and print as Undefined, which then parses
            // back as Undefined rather than the original value.
            switch (Value_)
            {
                //ANALYSE (FRAMEWORK) <STATE[Tokens]>
                case PortState.Idle:
                    return PortState.Idle.ToString();
                case PortState.Input:
                    return PortState.Input.ToString();
                case PortState.NoCable:
                    return PortState.NoCable.ToString();
                case PortState.Output:
                    return PortState.Output.ToString();
                case PortState.Undefined:
                default:
                    return PortState.Undefined.ToString();
                //ANALYSE (FRAMEWORK) </STATE[Tokens]>
            }
        }
        public static bool TryParse(string s, out PortState result)
        {
            // result starts at Undefined so the false path has a defined output. Matching is
            // case-insensitive and invariant, so "nocable" gives NoCable. s must not be null,
            // since s.Equals is called on it.
            result = PortState.Undefined;
            PortState value = PortState.Undefined;

            //ANALYSE (FRAMEWORK) <STATE[Tokens]>
            if (s.Equals(PortState.Undefined.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = PortState.Undefined; }
            else if (s.Equals(PortState.Output.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = PortState.Output; }
            else if (s.Equals(PortState.NoCable.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = PortState.NoCable; }
            else if (s.Equals(PortState.Input.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = PortState.Input; }
            else if (s.Equals(PortState.Idle.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = PortState.Idle; }
			//ANALYSE (FRAMEWORK) </STATE[Tokens]>
            else return false;

            // Text naming Undefined lands here too and returns true. A false return is the only
            // sign of unrecognised input.
            result = value;
            return true;
        }
        public bool TryParsing(string s, out PortState result) { return TryParse(s, out result); }
        #endregion

        #region .  Equals             .
        public bool Equals(PortState other) { return this.Value_.Equals(other); }
        /// <summary>
        /// Hashes the bare enum, which is consistent with Equals(PortState).
        /// </summary>
        public override int GetHashCode() { return Value.GetHashCode(); }
        #endregion

        #region .  Validator          .
        /// <summary>
        /// Accepts the same five members that ToString and TryParse handle.
        /// </summary>
        public static bool TryValidate(PortState value)
        {
            //ANALYSE (FRAMEWORK) <STATE[Comparers]>
            return PortState.Undefined == value || PortState.Output == value || PortState.NoCable == value || PortState.Input == value || PortState.Idle == value;			//ANALYSE (FRAMEWORK) </STATE[Comparers]>
        }
        public bool TryValidating(PortState value) { return TryValidate(value); }
        #endregion

        #region .  Cloner             .
        public PortState GetClone(PortState value) { return value; }
        #endregion
    }
}
