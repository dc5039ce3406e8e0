/*
 * Wraps a WDRTAction so that only AutomaticallyDisconnect or Undefined can be stored, and converts
 * those two values to and from their names. The constructor and the Value setter both check
 * through TryValidating and the static TryValidate. A refused value is ignored and the earlier one
 * is kept.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public struct Value_WDRTAction : IValue<WDRTAction>, IEquatable<WDRTAction>
    {
        private WDRTAction Value_;

        public Value_WDRTAction(WDRTAction value)
        {
            // Every field must be set before the constructor may use the Value setter. Undefined
            // remains if the argument fails validation.
            Value_ = WDRTAction.Undefined;
            Value = value;
        }

        public WDRTAction Value
        {
            get { return Value_; }
            set
            {
                if (TryValidating(value))
                    Value_ = GetClone(value);
            }
        }

        public override String ToString()
        {
            switch (Value_)
            {
                case WDRTAction.AutomaticallyDisconnect:
                    return WDRTAction.AutomaticallyDisconnect.ToString();
                default:
                    return WDRTAction.Undefined.ToString();
            }
        }

        /// <summary>
        /// s must not be null, since s.Equals is an instance call. The comparison ignores case
        /// under the invariant culture, so "automaticallydisconnect" is accepted. Any other text,
        /// including a number, returns false and leaves result at Undefined.
        /// </summary>
        public static Boolean TryParse(String s, out WDRTAction result)
        {
            result = WDRTAction.Undefined;
            var x = WDRTAction.Undefined;
            if (s.Equals(WDRTAction.Undefined.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = WDRTAction.Undefined; }
            else if (s.Equals(WDRTAction.AutomaticallyDisconnect.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = WDRTAction.AutomaticallyDisconnect; }
            else
            { return false; }
            result = x;
            return true;
        }

        public Boolean TryParsing(String s, out WDRTAction result) { return TryParse(s, out result); }

        public Boolean Equals(WDRTAction other)
        { return (Value_.Equals(other)); }

        /// <summary>
        /// mandatory override of GetHashCode
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }

        public static Boolean TryValidate(WDRTAction value)
        {
            // A cast number that is neither of these two members is rejected.
            return (value == WDRTAction.AutomaticallyDisconnect) ||
                (value == WDRTAction.Undefined);
        }

        public Boolean TryValidating(WDRTAction value)
        { return (TryValidate(value)); }

        public WDRTAction GetClone(WDRTAction value) { return value; }
    }
}
