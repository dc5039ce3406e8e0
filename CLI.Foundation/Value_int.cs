/*
 * Wraps an int as an IValue<int>, the kind of type Immutable takes as its IValue. Every write to
 * Value passes through TryValidating and then GetClone. Here validation accepts any int and the
 * clone is the int itself, so the setter stores whatever it is given. Equality and hashing both
 * use the stored int.
 */
using System;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
    public struct Value_int : IValue<int>, IEquatable<int>
    {
        private int Value_;

        public override String ToString()
        {
            return (Value_.ToString());
        }

        public Value_int(int value)
        {
            // A struct constructor must assign every field before it calls a member such as the
            // Value setter, hence the zero first.
            Value_ = 0;
            this.Value = value;
        }

        public int Value
        {
            get { return (Value_); }
            set
            {
                // A rejected value would leave the old one in place without any signal, but the
                // current TryValidate rejects nothing.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public static bool TryParse(String s, out int result)
        {
            return (int.TryParse(s, out result));
        }

        public bool TryParsing(String s, out int result)
        {
            return (TryParse(s, out result));
        }

        public bool Equals(int other)
        {
            return (Value_.Equals(other));
        }

        public override bool Equals(Object obj)
        {
            bool equality = false;
            // Only another boxed Value_int can match. A boxed plain int has a different type, so
            // Equals((object)5) is false even when 5 is stored, while Equals(5) is true.
            if (obj != null && this.GetType().Equals(obj.GetType()))
            {
                int other = ((Value_int)obj).Value;
                equality = this.Equals(other);
            }
            return (equality);
        }

        public override int GetHashCode()
        {
            // An int is its own hash, so equal wrappers hash alike.
            return (Value_);
        }

        public static bool TryValidate(int value)
        {
            return (true);
        }

        public bool TryValidating(int value)
        {
            return (TryValidate(value));
        }

        public int GetClone(int value)
        {
            return (value);
        }
    }
}
