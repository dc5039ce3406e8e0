/*
 * Wraps a WDUserAction so that only Connect, Disconnect or Undefined can be stored, and converts
 * those actions to and from their names. The constructor and the Value setter both check through
 * TryValidating and the static TryValidate. A value that fails is ignored and the earlier value
 * stays. WDUserActionProperty reuses TryValidate for its Validate override.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public struct Value_WDUserAction : IValue<WDUserAction>, IEquatable<WDUserAction>
    {
        private WDUserAction Value_;

        public Value_WDUserAction(WDUserAction value)
        {
            // A struct constructor must assign its fields before it can use the Value setter.
            // Undefined remains if the argument is refused.
            Value_ = WDUserAction.Undefined;
            Value = value;
        }

        public WDUserAction Value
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
                case WDUserAction.Connect:
                    return WDUserAction.Connect.ToString();
                case WDUserAction.Disconnect:
                    return WDUserAction.Disconnect.ToString();
                default:
                    return WDUserAction.Undefined.ToString();
            }
        }

        /// <summary>
        /// s must not be null, since s.Equals is called on it. The comparison ignores case under
        /// the invariant culture, so "disconnect" yields Disconnect. Text that is none of the three
        /// names, such as "1", returns false with result left at Undefined.
        /// </summary>
        public static Boolean TryParse(String s, out WDUserAction result)
        {
            result = WDUserAction.Undefined;
            var x = WDUserAction.Undefined;
            if (s.Equals(WDUserAction.Undefined.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = WDUserAction.Undefined; }
            else if (s.Equals(WDUserAction.Connect.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = WDUserAction.Connect; }
            else if (s.Equals(WDUserAction.Disconnect.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = WDUserAction.Disconnect; }
            else
            { return false; }
            result = x;
            return true;
        }

        public Boolean TryParsing(String s, out WDUserAction result) { return TryParse(s, out result); }

        public Boolean Equals(WDUserAction other)
        { return (Value_.Equals(other)); }

        /// <summary>
        /// mandatory override of GetHashCode
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }

        public static Boolean TryValidate(WDUserAction value)
        {
            // Any other number cast to WDUserAction fails here, and the setter then keeps its old
            // value.
            return (value == WDUserAction.Connect) ||
                (value == WDUserAction.Disconnect) ||
                (value == WDUserAction.Undefined);
        }

        public Boolean TryValidating(WDUserAction value)
        { return (TryValidate(value)); }

        public WDUserAction GetClone(WDUserAction value) { return value; }
    }
}
