/*
 * Wraps one char behind IValue<char>. Every assignment goes through TryValidating, which accepts
 * any char, and stores GetClone's unchanged copy. ToString gives a one-character string that
 * TryParse reads back to the same char.
 */
using System;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Typed char wrapper; TryParse succeeds only for a string of exactly one character.
    /// </summary>
    [Serializable]
    public struct Value_char : IValue<char>, IEquatable<char>
    {

        private char Value_;

        public override String ToString()
        {
            return (Value_.ToString());
        }

        public Value_char(char value)
        {
            // '\0' fills the field so the struct is fully assigned before the setter is called on
            // this.
            Value_ = '\0';
            this.Value = value;
        }

        public char Value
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

        public static bool TryParse(String s, out char result)
        {
            // For null, empty or longer input it returns false with result '\0'; "ab" fails while
            // "a" succeeds.
            return (char.TryParse(s, out result));
        }

        public bool TryParsing(String s, out char result)
        {
            return (TryParse(s, out result));
        }

        public bool Equals(char other)
        {
            return (Value_.Equals(other));
        }

        public override bool Equals(Object obj)
        {
            bool equality = false;
            // Only another boxed Value_char compares equal; a boxed plain char returns false.
            if (obj != null && this.GetType().Equals(obj.GetType()))
            {
                char other = ((Value_char)obj).Value;
                equality = this.Equals(other);
            }
            return (equality);
        }

        public override int GetHashCode()
        {
            // Delegates to char.GetHashCode, so equal chars always hash alike.
            return (Value_.GetHashCode());
        }

        public static bool TryValidate(char value)
        {
            // Any char, including '\0', is accepted, so the setter always stores.
            return (true);
        }

        public bool TryValidating(char value)
        {
            return (TryValidate(value));
        }

        public char GetClone(char value)
        {
            return (value);
        }
    }
}
