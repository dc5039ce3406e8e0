/*
 * Wraps one bool behind the IValue<bool> shape. The setter checks each value through
 * TryValidating, which always passes, and stores what GetClone returns, which is the same value.
 * Parsing, equality and hashing all read the single private field.
 */
using System;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Typed bool wrapper; TryParse accepts "True" or "False" in any case, with surrounding
    /// whitespace allowed.
    /// </summary>
    [Serializable]
    public struct Value_bool : IValue<bool>, IEquatable<bool>
    {

        private bool Value_;

        public override String ToString()
        {
            return (Value_.ToString());
        }

        public Value_bool(bool value)
        {
            // Value_ must be set before the setter is called, because a struct constructor cannot
            // use this until every field is assigned.
            Value_ = false;
            this.Value = value;
        }

        public bool Value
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

        public static bool TryParse(String s, out bool result)
        {
            // On failure, including a null string, result is false and the method returns false.
            return (bool.TryParse(s, out result));
        }

        public bool TryParsing(String s, out bool result)
        {
            return (TryParse(s, out result));
        }

        public bool Equals(bool other)
        {
            return (Value_.Equals(other));
        }

        public override bool Equals(Object obj)
        {
            // Only another boxed Value_bool can compare equal; a boxed plain bool returns false.
            bool equality = false;
            if (obj != null && this.GetType().Equals(obj.GetType()))
            {
                bool other = ((Value_bool)obj).Value;
                equality = this.Equals(other);
            }
            return (equality);
        }

        /// <summary>
        /// Hash is 1 for true and 0 for false, so equal values always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;

            if (Value_ == true)
            {
                hashCode = 1;
            }

            return (hashCode);
        }

        public static bool TryValidate(bool value)
        {
            // Every bool passes, so the setter never drops a value.
            return (true);
        }

        public bool TryValidating(bool value)
        {
            return (TryValidate(value));
        }

        public bool GetClone(bool value)
        {
            return (value);
        }
    }
}
