/*
 * Wraps an LCDImageScale for the control framework, so every assignment passes through validation
 * and stores a copy made with the copy constructor. Parsing, text and equality are forwarded to
 * the wrapped struct. Validation accepts any value, so every assignment is stored.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    /// <summary>
    /// Used as the TValue Constrain for LCDImageScale_Control.
    /// </summary>
    [Serializable]
    public struct Value_LCDImageScale : IValue<LCDImageScale>, IEquatable<LCDImageScale>
    {
        #region Properties
        private LCDImageScale Value_;
        public Value_LCDImageScale(LCDImageScale value)
        {
            // A struct constructor must assign every field before it can call the Value setter.
            Value_ = default(LCDImageScale);
            Value = value;
        }

        public LCDImageScale Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }
        #endregion

        #region API
        public override string ToString()
        {
            return Value_.ToString();
        }

        public bool TryParsing(String s, out LCDImageScale result)
        {
            // The held value is only the receiver of the call; LCDImageScale.TryParse ignores its
            // fields.
            return Value.TryParse(s, out result);
        }

        public bool Equals(LCDImageScale other)
        {
            return Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        #endregion

        #region APIImplementations

        public static bool TryValidate(LCDImageScale value)
        {
            // No constraint is checked, so the setter always stores the value.
            return true;
        }

        public bool TryValidating(LCDImageScale value)
        {
            return TryValidate(value);
        }

        public LCDImageScale GetClone(LCDImageScale value)
        {
            return new LCDImageScale(value);
        }
        #endregion
    }
}
