/*
 * Stores an A4Preset and accepts only its three named values. The setter validates through
 * TryValidating, stores through GetClone, and silently ignores anything else. TryParse maps the
 * three names, ignoring case, back to values.
 */
using VELVIVEX.CLI.Foundation;

using System;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    /// <summary>
    /// Wraps an A4Preset so that only PowerSaving, Balanced and Responsive can be stored; any other
    /// value is refused by the setter.
    /// </summary>
    [Serializable]
    public struct Value_A4Preset : IValue<A4Preset>, IEquatable<A4Preset>
    {
        private A4Preset Value_;


        /// <summary>
        /// Value_ must be assigned before the struct can use its own setter. An invalid argument
        /// such as (A4Preset)99 therefore leaves PowerSaving.
        /// </summary>
        public Value_A4Preset(A4Preset value) { Value_ = A4Preset.PowerSaving; Value = value; }


        public A4Preset Value
        {
            get { return Value_; }
            // An invalid value keeps the previous one, with no error.
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }


        public override string ToString() { return Value_.ToString(); }


        public static bool TryParse(string s, out A4Preset result)
        {
            // result is PowerSaving even when the method returns false.
            result = A4Preset.PowerSaving;

            // Compares against the enum names, so "balanced" and "BALANCED" both match Balanced. A
            // null s throws on the Equals call.
            if (s.Equals(A4Preset.PowerSaving.ToString(), StringComparison.InvariantCultureIgnoreCase)) result = A4Preset.PowerSaving;
            else if (s.Equals(A4Preset.Balanced.ToString(), StringComparison.InvariantCultureIgnoreCase)) result = A4Preset.Balanced;
            else if (s.Equals(A4Preset.Responsive.ToString(), StringComparison.InvariantCultureIgnoreCase)) result = A4Preset.Responsive;
            else return false;

            return true;
        }


        public bool TryParsing(string s, out A4Preset result) { return TryParse(s, out result); }


        public bool Equals(A4Preset other) { return Value_.Equals(other); }


        /// <summary>
        /// Value returns Value_, so the hash and Equals agree.
        /// </summary>
        public override int GetHashCode() { return Value.GetHashCode(); }


        public static bool TryValidate(A4Preset value)
        {
            return
              A4Preset.PowerSaving == value ||
              A4Preset.Balanced == value ||
              A4Preset.Responsive == value;
        }


        public bool TryValidating(A4Preset value) { return TryValidate(value); }


        public A4Preset GetClone(A4Preset value) { return value; }
    }
}
