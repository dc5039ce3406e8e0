/*
 * Wraps a WDDeviceStatus so that only the five listed statuses can be stored, and converts between
 * those statuses and their names. The constructor and the Value setter both go through
 * TryValidating, which calls the static TryValidate. A rejected value is dropped without notice
 * and the previous value stays. ToString and TryParse both use the member names, so a status
 * written with ToString reads back with TryParse.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    
    [Serializable]
    public struct Value_DeviceStatus : IValue<WDDeviceStatus>, IEquatable<WDDeviceStatus>
    {
        private WDDeviceStatus Value_;

        public Value_DeviceStatus(WDDeviceStatus value)
        {
            // A struct constructor must assign every field before it can use its own Value
            // property. Undefined is also what remains when the given value fails validation, for
            // example a cast number that matches none of the listed members.
            Value_ = WDDeviceStatus.Undefined;
            Value = value;
        }

        public WDDeviceStatus Value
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
                case WDDeviceStatus.AvailableForConnection:
                    return WDDeviceStatus.AvailableForConnection.ToString();
                case WDDeviceStatus.Busy:
                    return WDDeviceStatus.Busy.ToString();
                case WDDeviceStatus.ConnectedByYourPC:
                    return WDDeviceStatus.ConnectedByYourPC.ToString();
                case WDDeviceStatus.SignalLow:
                    return WDDeviceStatus.SignalLow.ToString();
                default:
                    // Covers Undefined and any value not named in the cases above.
                    return WDDeviceStatus.Undefined.ToString();
            }
        }

        /// <summary>
        /// s must not be null, because s.Equals is an instance call and would throw
        /// NullReferenceException. Matching ignores case under the invariant culture, so "busy"
        /// gives Busy. A numeric string such as "1" matches no name, so the method returns false
        /// and result stays Undefined.
        /// </summary>
        public static Boolean TryParse(String s, out WDDeviceStatus result)
        {
            result = WDDeviceStatus.Undefined;
            var x = WDDeviceStatus.Undefined;
            if (s.Equals(WDDeviceStatus.Undefined.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = WDDeviceStatus.Undefined; }
            else if (s.Equals(WDDeviceStatus.AvailableForConnection.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = WDDeviceStatus.AvailableForConnection; }
            else if (s.Equals(WDDeviceStatus.Busy.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = WDDeviceStatus.Busy; }
            else if (s.Equals(WDDeviceStatus.ConnectedByYourPC.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = WDDeviceStatus.ConnectedByYourPC; }
            else if (s.Equals(WDDeviceStatus.SignalLow.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = WDDeviceStatus.SignalLow; }
            else 
            { return false; }
            result = x;
            return true;
        }

        /// <summary>
        /// The instance form of TryParse; it ignores the value this wrapper holds.
        /// </summary>
        public Boolean TryParsing(String s, out WDDeviceStatus result) { return TryParse(s, out result); }

        public Boolean Equals(WDDeviceStatus other) 
        { return (Value_.Equals(other));}

        /// <summary>
        /// mandatory override of GetHashCode
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }

        /// <summary>
        /// Only these five values pass. Any other number cast to WDDeviceStatus is refused, and the
        /// setter then keeps the old value.
        /// </summary>
        public static Boolean TryValidate(WDDeviceStatus value)
        { return (value == WDDeviceStatus.AvailableForConnection) || 
            (value == WDDeviceStatus.Busy) || 
            (value == WDDeviceStatus.ConnectedByYourPC) || 
            (value == WDDeviceStatus.SignalLow) || 
            (value == WDDeviceStatus.Undefined); }

        public Boolean TryValidating(WDDeviceStatus value)
        { return (TryValidate(value)); }

        public WDDeviceStatus GetClone(WDDeviceStatus value) 
        {return value;}
    }
}
