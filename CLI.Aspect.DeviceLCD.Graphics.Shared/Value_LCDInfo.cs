/*
 * Wraps an LCDInfo for the control framework, validating each assignment and storing a copy.
 * Validation requires both strings to be non-null and non-empty. A value that fails is dropped
 * without an error, and the previous value stays.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    [Serializable]
    public struct Value_LCDInfo : IValue<LCDInfo>, IEquatable<LCDInfo>
    {
        #region Properties
        private LCDInfo Value_;
        public Value_LCDInfo(LCDInfo value)
        {
            // Assigned first so the struct is fully set. If the value passed in fails validation,
            // the field stays default, with both strings null.
            Value_ = default(LCDInfo);
            Value = value;
        }

        public LCDInfo Value
        {
            get { return Value_; }
            // An invalid value is ignored without notice; setting new LCDInfo("1920x1080", "")
            // leaves Value_ unchanged.
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }
        #endregion

        #region API
        public override string ToString()
        {
            return Value_.ToString();
        }

        public bool TryParsing(String s, out LCDInfo result)
        {
            // The held value is only the receiver of the call; TryParse reads nothing but s.
            return Value.TryParse(s, out result);
        }

        public bool Equals(LCDInfo other)
        {
            return Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        #endregion

        #region APIImplementations

        public static bool TryValidate(LCDInfo value)
        {
            // Comparing with string.Empty catches only the empty string, so whitespace-only text
            // passes.
            if (value.MaxReportedResolution == null || value.MaxReportedResolution.Equals(string.Empty) ||
                value.MaxReportedRefreshRate == null || value.MaxReportedRefreshRate.Equals(string.Empty))
                return false;
            return true;
        }

        public bool TryValidating(LCDInfo value)
        {
            return TryValidate(value);
        }

        public LCDInfo GetClone(LCDInfo value)
        {
            return new LCDInfo(value);
        }
        #endregion
    }
}
