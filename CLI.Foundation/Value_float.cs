/*
 * Wraps one float behind IValue<float>. Assignments pass through TryValidating, which accepts all
 * values, and store GetClone's unchanged copy. Equals(Object) unboxes another Value_float and
 * reuses the typed Equals.
 */
using System;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Typed float wrapper; parsing and ToString use the current culture, so the decimal separator
    /// varies by machine settings.
    /// </summary>
    [Serializable]
    public struct Value_float : IValue<float>, IEquatable<float>
    {

        private float Value_;

        public override String ToString()
        {
            return (Value_.ToString());
        }

        public Value_float(float value)
        {
            // Value_ is zeroed so every field is assigned before the setter runs on this.
            Value_ = 0;
            this.Value = value;
        }

        public float Value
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

        public static bool TryParse(String s, out float result)
        {
            // On failure, including null input, result is 0 and false is returned.
            return (float.TryParse(s, out result));
        }

        public bool TryParsing(String s, out float result)
        {
            return (TryParse(s, out result));
        }

        /// <summary>
        /// float.Equals treats NaN as equal to NaN, unlike ==, so a NaN wrapper equals itself.
        /// </summary>
        public bool Equals(float other)
        {
            return (Value_.Equals(other));
        }

        public override bool Equals(Object obj)
        {
            bool equality = false;
            // Only a boxed Value_float can match; a boxed float or double holding the same number
            // returns false.
            if (obj != null && this.GetType().Equals(obj.GetType()))
            {
                float other = ((Value_float)obj).Value;
                equality = this.Equals(other);
            }
            return (equality);
        }

        public override int GetHashCode()
        {
            // Defers to float.GetHashCode, pairing with the float.Equals used by the typed Equals.
            return (Value_.GetHashCode());
        }

        public static bool TryValidate(float value)
        {
            // No range check is made, so NaN and infinities are stored like any other value.
            return (true);
        }

        public bool TryValidating(float value)
        {
            return (TryValidate(value));
        }

        public float GetClone(float value)
        {
            return (value);
        }
    }
}
