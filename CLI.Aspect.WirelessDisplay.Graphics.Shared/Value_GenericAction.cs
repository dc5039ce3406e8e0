/*
 * Wraps a GenericAction so that only StartScanning, StopScanning or Undefined can be stored, and
 * converts those actions to and from their names. The constructor and the Value setter both check
 * through TryValidating and the static TryValidate. A value that fails the check is ignored and
 * the earlier value is kept. GenericActionProperty reuses TryValidate for its own validation.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public struct Value_GenericAction : IValue<GenericAction>, IEquatable<GenericAction>
    {
        private GenericAction Value_;

        public Value_GenericAction(GenericAction value)
        {
            // Every field must be set before the struct can call its Value setter. If the argument
            // is refused, Undefined is the value that remains.
            Value_ = GenericAction.Undefined;
            Value = value;
        }

        public GenericAction Value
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
                case GenericAction.StartScanning:
                    return GenericAction.StartScanning.ToString();
                case GenericAction.StopScanning:
                    return GenericAction.StopScanning.ToString();
                default:
                    return GenericAction.Undefined.ToString();
            }
        }

        /// <summary>
        /// s must not be null, since s.Equals is called on it. The comparison ignores case under
        /// the invariant culture, so "startscanning" yields StartScanning. Text that is not one of
        /// the three names returns false and leaves result at Undefined; numeric text is not
        /// accepted.
        /// </summary>
        public static Boolean TryParse(String s, out GenericAction result)
        {
            result = GenericAction.Undefined;
            var x = GenericAction.Undefined;
            if (s.Equals(GenericAction.Undefined.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = GenericAction.Undefined; }
            else if (s.Equals(GenericAction.StartScanning.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = GenericAction.StartScanning; }
            else if (s.Equals(GenericAction.StopScanning.ToString(), StringComparison.InvariantCultureIgnoreCase))
            { x = GenericAction.StopScanning; }
            else
            { return false; }
            result = x;
            return true;
        }

        public Boolean TryParsing(String s, out GenericAction result) { return TryParse(s, out result); }

        public Boolean Equals(GenericAction other)
        { return (Value_.Equals(other)); }

        /// <summary>
        /// mandatory override of GetHashCode
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }

        public static Boolean TryValidate(GenericAction value)
        {
            // A number cast to GenericAction that is none of these three is rejected.
            return (value == GenericAction.StartScanning) ||
                (value == GenericAction.StopScanning) ||
                (value == GenericAction.Undefined);
        }

        public Boolean TryValidating(GenericAction value)
        { return (TryValidate(value)); }

        public GenericAction GetClone(GenericAction value) { return value; }
    }
}
