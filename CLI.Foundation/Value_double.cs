/*
 * Wraps one double behind IValue<double>. The setter runs TryValidating, which accepts every
 * value, then stores GetClone's unchanged copy. Equals and GetHashCode both defer to double, so
 * the two stay consistent.
 */
using System;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Typed double wrapper; parsing and ToString use the current culture, and ToString may not
    /// round-trip every value.
    /// </summary>
    [Serializable]
    public struct Value_double : IValue<double>, IEquatable<double>
    {

        private double Value_;

        public override String ToString()
        {
            return (Value_.ToString());
        }

        public Value_double(double value)
        {
            // The field is zeroed so the struct is fully assigned before this.Value is used.
            Value_ = 0;
            this.Value = value;
        }

        public double Value
        {
            get { return (Value_); }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public static bool TryParse(String s, out double result)
        {
            // On failure, including null input, result is 0. Separators come from the current
            // culture, so the same text can yield different numbers on machines with different
            // settings.
            return (double.TryParse(s, out result));
        }

        public bool TryParsing(String s, out double result)
        {
            return (TryParse(s, out result));
        }

        /// <summary>
        /// double.Equals treats NaN as equal to NaN, and 0.0 equals -0.0.
        /// </summary>
        public bool Equals(double other)
        {
            return (Value_.Equals(other));
        }

        public override bool Equals(Object obj)
        {
            bool equality = false;
            // Only another boxed Value_double compares equal; a boxed plain double returns false
            // even with the same number.
            if (obj != null && this.GetType().Equals(obj.GetType()))
            {
                double other = ((Value_double)obj).Value;
                equality = this.Equals(other);
            }
            return (equality);
        }

        public override int GetHashCode()
        {
            return (Value_.GetHashCode());
        }

        public static bool TryValidate(double value)
        {
            // No range check is made, so NaN and infinities are stored like any other value.
            return (true);
        }

        public bool TryValidating(double value)
        {
            return (TryValidate(value));
        }

        public double GetClone(double value)
        {
            return (value);
        }
    }
}
