/*
 * Wraps one short behind IValue<short>. Assignments flow through TryValidating, which accepts all
 * values, into GetClone, which returns the value unchanged. Equality and hashing read the one
 * private field.
 */
using System;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Typed short wrapper; validation accepts every value.
    /// </summary>
    [Serializable]
    public struct Value_short : IValue<short>, IEquatable<short>
    {

        private short Value_;

        public override String ToString()
        {
            return (Value_.ToString());
        }

        public Value_short(short value)
        {
            Value_ = 0;
            // Value_ is assigned first because the struct must be fully set before the setter
            // runs.
            this.Value = value;
        }

        public short Value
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

        public static bool TryParse(String s, out short result)
        {
            // Text outside -32768 to 32767, such as "40000", makes it return false with result 0.
            return (short.TryParse(s, out result));
        }

        public bool TryParsing(String s, out short result)
        {
            return (TryParse(s, out result));
        }

        public bool Equals(short other)
        {
            // Compares numerically, so a wrapper holding 5 equals the short 5.
            return (Value_.Equals(other));
        }

        public override bool Equals(Object obj)
        {
            bool equality = false;
            // Only another boxed Value_short compares equal; a boxed plain short returns false.
            if (obj != null && this.GetType().Equals(obj.GetType()))
            {
                short other = ((Value_short)obj).Value;
                equality = this.Equals(other);
            }
            return (equality);
        }

        public override int GetHashCode()
        {
            // The short widens to int unchanged, so equal values always hash alike; -5 hashes to
            // -5.
            return (Value_);
        }

        public static bool TryValidate(short value)
        {
            // Every short passes, so the setter never drops a value.
            return (true);
        }

        public bool TryValidating(short value)
        {
            return (TryValidate(value));
        }

        public short GetClone(short value)
        {
            // Returns the value itself; a short has no shared state to copy.
            return (value);
        }
    }
}
