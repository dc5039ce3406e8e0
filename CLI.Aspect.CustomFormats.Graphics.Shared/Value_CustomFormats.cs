/*
 * Wraps a CustomFormats value for the framework's value interface. The setter validates the value
 * and stores a clone, and the constructor stores a copy of its argument. Text, equality and
 * hashing all come from the stored value. TryValidate returns true for any input, so every
 * assignment is stored.
 */
namespace VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared
{
    using System;
    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public struct Value_CustomFormats : IValue<CustomFormats>, IEquatable<CustomFormats>
    {
        private CustomFormats Value_;

        #region Properties

        #region Public

        public CustomFormats Value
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

        #endregion

        #endregion

        #region Internal structures - Value type checking

        public Value_CustomFormats(CustomFormats value)
        {
            Value_ = new CustomFormats(value);
        }

        #endregion

        #region Methods

        #region Public

        public override string ToString()
        {
            return Value_.ToString();
        }

        public bool Equals(CustomFormats other)
        {
            return Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            // The hash is read through the Value property, which returns the same field that
            // Equals compares.
            return Value.GetHashCode();
        }

        #endregion

        #endregion

        #region Internal methods

        public static bool TryValidate(CustomFormats value)
        {
            return true;
        }

        public bool TryValidating(CustomFormats value)
        {
            return TryValidate(value);
        }

        public bool TryParsing(string s, out CustomFormats result)
        {
            // Parsing goes through the stored value's own TryParse, which also fills result.
            return Value.TryParse(s, out result);
        }

        public CustomFormats GetClone(CustomFormats value)
        {
            return new CustomFormats(value);
        }

        #endregion
    }
}
