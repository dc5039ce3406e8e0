/*
 * Wraps strings and the DE and ED enums in serializable structs that share one contract: parse
 * text, validate a candidate, hold a value and compare by it. Each setter runs TryValidating and
 * then GetClone, so an invalid assignment is silently dropped and the old value stays.
 * Constructors seed the field before assigning through the setter, so an invalid argument leaves
 * the seed: an empty string, Disable or Enable. Instance methods forward to static TryParse and
 * TryValidate, which need no instance.
 */
using System;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Range is the wrapped type; an implementer pairs parsing from text with a validity check and
    /// a copy step used on assignment.
    /// </summary>
    public interface IValue<Range> : IEquatable<Range>
    {
        bool TryParsing(string s, out Range result);
        bool TryValidating(Range R);
        Range Value { get; set; }
        Range GetClone(Range R);
    }

    [Serializable]
    public struct Value_string : IValue<string>
    {
        /// <summary>
        /// Null only in a default-constructed struct; every reader swaps null for the empty string
        /// first, so default(Value_string) reads as empty.
        /// </summary>
        private string Value_;

        public override string ToString()
        {
            if (Value_ == null) Value_ = string.Empty;
            return Value_.ToString();
        }
        public Value_string(string value) { Value_ = string.Empty; Value = value; }
        public string Value
        {
            get { if (Value_ == null) Value_ = string.Empty; return Value_; }
            // A null assignment fails validation and is ignored, keeping the prior value.
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }
        #region IValue<string> Members
        public static bool TryParse(string s, out string result)
        {
            // On null input, result is still the empty string but false is returned, so the return
            // value must be checked.
            result = (s != null) ? s : string.Empty;
            return (s != null);
        }
        public bool TryParsing(string s, out string result) { return TryParse(s, out result); }
        public bool Equals(string other)
        {
            if (Value_ == null) Value_ = string.Empty;
            // Ordinal comparison; a null argument gives false.
            return (Value_.Equals(other));
        }
        public override bool Equals(object obj)
        {
            if (Value_ == null) Value_ = string.Empty;
            bool ret = false;
            string prop;
            if (null != obj)
            {
                // Requires an exact type match, so a boxed plain string is never equal here even
                // though Equals(string) accepts strings.
                if (this.GetType() == obj.GetType())
                {
                    prop = ((Value_string)obj).Value;
                    ret = Value_.Equals(prop);
                }
            }
            return ret;
        }
        public override int GetHashCode()
        {
            if (Value_ == null) Value_ = string.Empty;
            return Value_.GetHashCode();
        }
        public static bool TryValidate(string value) { return (null != value); }
        public bool TryValidating(string value) { return TryValidate(value); }
        /// <summary>
        /// Strings are immutable, so the same reference serves as the copy.
        /// </summary>
        public string GetClone(string value) { return value; }
        #endregion
    }

    [Serializable]
    public struct Value_DE : IValue<DE>
    {
        /// <summary>
        /// default(Value_DE) holds Disable, the zero member.
        /// </summary>
        private DE Value_;

        public override string ToString()
        {
            return Value_.ToString();
        }
        public Value_DE(DE value) { Value_ = DE.Disable; Value = value; }
        public DE Value { get { return Value_; } set { if (TryValidating(value)) Value_ = GetClone(value); } }
        public static bool TryParse(string s, out DE result)
        {
            result = DE.Disable;
            DE ret;
            // Text is matched, ignoring case, against the name ToString gives each value; DE has
            // several names per value, so only that one name matches, and anything else returns
            // false with result Disable.
            if (string.Equals(DE.Disable.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) ret = DE.Disable;
            else if (string.Equals(DE.Enable.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) ret = DE.Enable;
            else return false;
            result = ret;
            return true;
        }
        public bool TryParsing(string s, out DE result) { return TryParse(s, out result); }
        public bool Equals(DE other) { return Value_ == other; }
        public override bool Equals(object obj)
        {
            bool ret = false;
            if (null != obj)
            {
                if (this.GetType() == obj.GetType())
                {
                    DE other = ((Value_DE)obj).Value_;
                    ret = this.Equals(other);
                }
            }
            return ret;
        }
        public override int GetHashCode()
        {
            // The underlying int: 0 for Disable, 1 for Enable.
            return (int)Value_;
        }
        /// <summary>
        /// Aliases pass because they equal these members, but a cast such as (DE)2 fails, so the
        /// setter keeps the current value.
        /// </summary>
        public static bool TryValidate(DE value) { return ((value == DE.Disable) || (value == DE.Enable)); }
        public bool TryValidating(DE value) { return TryValidate(value); }
        public DE GetClone(DE value) { return value; }
    }

    [Serializable]
    public struct Value_ED : IValue<ED>
    {
        /// <summary>
        /// default(Value_ED) holds Enable, ED's zero member.
        /// </summary>
        private ED Value_;

        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// The Enable seed is what an out-of-range argument leaves behind.
        /// </summary>
        public Value_ED(ED value) { Value_ = ED.Enable; Value = value; }
        public ED Value { get { return Value_; } set { if (TryValidating(value)) Value_ = GetClone(value); } }
        public static bool TryParse(string s, out ED result)
        {
            // The failure result is Disable, unlike ED's zero value Enable.
            result = ED.Disable;
            ED ret;
            if (string.Equals(ED.Enable.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) ret = ED.Enable;
            else if (string.Equals(ED.Disable.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) ret = ED.Disable;
            else return false;
            result = ret;
            return true;
        }
        public bool TryParsing(string s, out ED result) { return TryParse(s, out result); }
        public bool Equals(ED other) { return Value_ == other; }
        public override bool Equals(object obj)
        {
            bool ret = false;
            if (null != obj)
            {
                if (this.GetType() == obj.GetType())
                {
                    ED other = ((Value_ED)obj).Value_;
                    ret = this.Equals(other);
                }
            }
            return ret;
        }
        public override int GetHashCode()
        {
            // 0 for Enable, 1 for Disable, following ED's declaration order.
            return (int)Value_;
        }
        public static bool TryValidate(ED value) { return ((value == ED.Enable) || (value == ED.Disable)); }
        public bool TryValidating(ED value) { return TryValidate(value); }
        public ED GetClone(ED value) { return value; }
    }
}
