/*
 * Wraps a PairingCapability so that only PinNumber, PushButton or Undefined can be stored, and
 * converts those values to and from their names. The constructor and the Value setter both pass
 * the value through TryValidating, which uses the static TryValidate. A refused value is dropped
 * without notice and the stored one stays. Names written by ToString are read back by TryParse.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public struct Value_PairingCapability : IValue<PairingCapability>, IEquatable<PairingCapability>
    {
        private PairingCapability Value_;

        public Value_PairingCapability(PairingCapability value)
        {
            // All fields need a value before the Value setter can be used inside the constructor.
            // Undefined is also the outcome when the argument fails validation.
            Value_ = PairingCapability.Undefined;
            Value = value;
        }

        public PairingCapability Value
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
                case PairingCapability.PinNumber:
                    return PairingCapability.PinNumber.ToString();
                case PairingCapability.PushButton:
                    return PairingCapability.PushButton.ToString();
                default:
                    // Covers Undefined and any value not named in the cases above.
                    return PairingCapability.Undefined.ToString();
            }
        }

        /// <summary>
        /// s must not be null, because s.Equals would throw NullReferenceException. Matching
        /// ignores case under the invariant culture, so "PUSHBUTTON" gives PushButton. An unknown
        /// name or a number string returns false, and result stays Undefined.
        /// </summary>
        public static Boolean TryParse(String s, out PairingCapability result)
        {
            result = PairingCapability.Undefined;
            var x = PairingCapability.Undefined;
            if (s.Equals(PairingCapability.Undefined.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = PairingCapability.Undefined; }
            else if (s.Equals(PairingCapability.PinNumber.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = PairingCapability.PinNumber; }
            else if (s.Equals(PairingCapability.PushButton.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = PairingCapability.PushButton; }
            else
            { return false; }

            result = x;
            return true;
        }

        public bool TryParsing(String s, out PairingCapability result) { return TryParse(s, out result); }

        public Boolean Equals(PairingCapability other)
        { return (Value_.Equals(other)); }

        /// <summary>
        /// mandatory override of GetHashCode
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }

        public static Boolean TryValidate(PairingCapability value)
        {
            // Only these three members pass; any other cast number is refused by the setter.
            return (value == PairingCapability.PinNumber) || 
                (value == PairingCapability.PushButton) || 
                (value == PairingCapability.Undefined);
        }

        public Boolean TryValidating(PairingCapability value)
        { return (TryValidate(value)); }

        public PairingCapability GetClone(PairingCapability value) { return value; }
    }
}
