/*
 * Wraps an OverlayDisplay enum value so the secured-value types can use it, with parsing,
 * validation and copying offered as static helpers and as instance members that forward to them.
 * The Value setter validates first and keeps the stored value unchanged when validation fails.
 */
using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    [Serializable]
    public struct Value_OverlayDisplay : IValue<OverlayDisplay>, IEquatable<OverlayDisplay>
    {
        private OverlayDisplay Value_;

        public Value_OverlayDisplay(OverlayDisplay value) : this() { Value_ = value; }

        public OverlayDisplay Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }

        public override String ToString() { return Value_.ToString(); }

        public static Boolean TryParse(String s, out OverlayDisplay result)
        {
            // Single is the fallback result, and matching ignores case: "extended" gives Extended
            // and true, while an unmatched string leaves Single and returns false.
            result = OverlayDisplay.Single;
            Boolean parsed = false;
            try
            {
                if (String.Compare(OverlayDisplay.Single.ToString(), s, true) == 0) { parsed = true; result = OverlayDisplay.Single; }
                else if (String.Compare(OverlayDisplay.Clone.ToString(), s, true) == 0) { parsed = true; result = OverlayDisplay.Clone; }
                else if (String.Compare(OverlayDisplay.Extended.ToString(), s, true) == 0) { parsed = true; result = OverlayDisplay.Extended; }
            }
            catch
            { /*parsed = false*/ }
            return parsed;
        }

        public Boolean TryParsing(String s, out OverlayDisplay result) { return TryParse(s, out result); }


        #region IEquatable<OverlayDisplay> Members

        /// <summary>
        /// Compares against a bare enum value, not against another wrapper.
        /// </summary>
        public Boolean Equals(OverlayDisplay other) { return Value_.Equals(other); }

        #endregion

        //
        // Summary:
        //     Returns the hash code for this instance.
        //
        // Returns:
        //     A 32-bit signed integer hash code.
        public override Int32 GetHashCode()
        {
            // The hash is the enum's underlying integer.
            return (Int32)Value_;
        }

        public static Boolean TryValidate(OverlayDisplay value)
        {
            // Accepts the enum's zero value, Extended and Clone, and rejects any other integer
            // cast to OverlayDisplay.
            return ((int)value == 0) || (OverlayDisplay.Extended == value) || (OverlayDisplay.Clone == value);
        }

        public Boolean TryValidating(OverlayDisplay value)
        {
            return TryValidate(value);
        }

        public OverlayDisplay GetClone(OverlayDisplay value)
        {
            // Enums are value types, so returning the argument already gives an independent copy.
            return value;
        }
    }//end class
}// end namespace
