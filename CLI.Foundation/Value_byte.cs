/*
 * Wraps one byte behind IValue<byte>. The setter passes the value through TryValidating, which
 * accepts everything, then stores the unchanged result of GetClone. Equality and hashing read that
 * single field.
 */
using System;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Typed byte wrapper; parsing fails for text outside 0 to 255, such as "256" or "-1".
    /// </summary>
    [Serializable]
    public struct Value_byte : IValue<byte>, IEquatable<byte>
    {

        private byte Value_;

        public override String ToString()
        {
            return (Value_.ToString());
        }

        public Value_byte(byte value)
        {
            // Zeroing Value_ first meets the struct rule that all fields be assigned before the
            // Value setter can run on this.
            Value_ = 0;
            this.Value = value;
        }

        public byte Value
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

        public static bool TryParse(String s, out byte result)
        {
            // Uses the current culture; on failure result is 0.
            return (byte.TryParse(s, out result));
        }

        public bool TryParsing(String s, out byte result)
        {
            return (TryParse(s, out result));
        }

        public bool Equals(byte other)
        {
            return (Value_.Equals(other));
        }

        public override bool Equals(Object obj)
        {
            bool equality = false;
            // Only another boxed Value_byte compares equal; a boxed plain byte returns false.
            if (obj != null && this.GetType().Equals(obj.GetType()))
            {
                byte other = ((Value_byte)obj).Value;
                equality = this.Equals(other);
            }
            return (equality);
        }

        public override int GetHashCode()
        {
            // The byte widens to int, so hashes run from 0 to 255 and equal values always hash
            // alike; for example, 200 gives 200.
            return (Value_);
        }

        public static bool TryValidate(byte value)
        {
            // Any byte is accepted, so assigning Value always stores.
            return (true);
        }

        public bool TryValidating(byte value)
        {
            return (TryValidate(value));
        }

        public byte GetClone(byte value)
        {
            return (value);
        }
    }
}
