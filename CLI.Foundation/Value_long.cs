/*
 * Wraps one long behind IValue<long>. The setter passes values through TryValidating and stores
 * GetClone's unchanged copy. Equals(Object) accepts only another Value_long and compares through
 * the typed Equals.
 */
using System;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Typed long wrapper; validation accepts every value.
    /// </summary>
    [Serializable]
    public struct Value_long : IValue<long>, IEquatable<long>
    {
        private long Value_;

        public override String ToString()
        {
            return (Value_.ToString());
        }

        public Value_long(long value)
        {
            // The field is zeroed first so the struct is fully assigned before the setter runs on
            // this.
            Value_ = 0L;
            this.Value = value;
        }

        public long Value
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

        public static bool TryParse(String s, out long result)
        {
            // Text outside the long range, such as "9223372036854775808", fails and leaves result
            // 0, as does null.
            return (long.TryParse(s, out result));
        }

        public bool TryParsing(String s, out long result)
        {
            return (TryParse(s, out result));
        }

        public bool Equals(long other)
        {
            return (Value_.Equals(other));
        }

        public override bool Equals(Object obj)
        {
            bool equality = false;
            // A boxed plain long returns false even with the same number.
            if (obj != null && this.GetType().Equals(obj.GetType()))
            {
                long other = ((Value_long)obj).Value;
                equality = this.Equals(other);
            }
            return (equality);
        }

        public override int GetHashCode()
        {
            // Truncates to the low 32 bits, so values differing only in the high bits share a
            // hash, e.g. 1 and 4294967297 both give 1.
            return ((int)Value_);
        }

        public static bool TryValidate(long value)
        {
            // Every long passes, so assigning Value always stores.
            return (true);
        }

        public bool TryValidating(long value)
        {
            return (TryValidate(value));
        }

        public long GetClone(long value)
        {
            // Returns the value itself; a long has no shared state to copy.
            return (value);
        }
    }
}
