/*
 * Value wrapper for the OffOn enum that the controls use for parsing, validation and comparison.
 * Its setter stores a value only when TryValidate approves. Because TryValidate returns true for
 * every input, every assignment is kept.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
    [Serializable]
    public struct Value_OffOn : IValue<OffOn>, IEquatable<OffOn>
    {
        private OffOn Value_;
        public Value_OffOn(OffOn value)
        {
            // A struct constructor must assign every field before it can call an instance member,
            // so Value_ is set to Off before the property setter runs.
            Value_ = OffOn.Off;
            Value = value;
        }

        public OffOn Value
        {
            get { return Value_; }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Matches the text case-insensitively against the names of Off and On only. For example,
        /// "on" yields On, while "NotInitialized" or any other text returns false and leaves result
        /// as NotInitialized.
        /// </summary>
        public static Boolean TryParse(String s, out OffOn result)
        {
            result = OffOn.NotInitialized;
            OffOn candidate = OffOn.NotInitialized;
            if (String.Compare(OffOn.Off.ToString(), s, true) == 0)
            {
                candidate = OffOn.Off;
            }
            else if (String.Compare(OffOn.On.ToString(), s, true) == 0)
            {
                candidate = OffOn.On;
            }
            else { return false; }

            result = candidate;
            return true;
        }

        public Boolean TryParsing(String s, out OffOn result)
        {
            return TryParse(s, out result);
        }

        public Boolean Equals(OffOn other)
        {
            return Value_.Equals(other);
        }

        /// <summary>
        /// Hashes through the Value getter, which returns the same field that Equals compares, so
        /// equal values hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static Boolean TryValidate(OffOn value)
        {
            Boolean result = true;

            return result;
        }

        public Boolean TryValidating(OffOn value)
        {
            return TryValidate(value);
        }

        public OffOn GetClone(OffOn value)
        {
            return value;
        }
    }
}
