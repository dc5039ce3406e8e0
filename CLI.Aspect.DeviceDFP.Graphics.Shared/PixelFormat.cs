/*
 * Names the pixel encodings and colour depths of a digital panel, and wraps a PixelFormat in
 * Value_PixelFormat, a value holder that accepts every member. Its text form is the member name,
 * which ToString writes and TryParse matches without regard to case.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// The pixel encodings a digital panel can be driven with; the runtime maps each to the
    /// driver's own value.
    /// </summary>
    public enum PixelFormat
    {
        PIXEL_CONSTRAINED_RGB,
        PIXEL_UNCONSTRAINED_RGB,
        PIXEL_YPBPR422,
        PIXEL_YPBPR422_HDTV_,
    }

    /// <summary>
    /// Colour depth per component of a digital panel.
    /// </summary>
    public enum ColorDepth
    {
        /// <summary>
        /// COLORDEPTH_UNKNOWN is member 0, so a default ColorDepth is unknown.
        /// </summary>
        COLORDEPTH_UNKNOWN,
        COLORDEPTH_6BPC,
        COLORDEPTH_8BPC,
        COLORDEPTH_10BPC,
        COLORDEPTH_12BPC,
        COLORDEPTH_14BPC,
        COLORDEPTH_16BPC,
    }

    [Serializable]
    public struct Value_PixelFormat : IValue<PixelFormat>, IEquatable<PixelFormat>
    {
        private PixelFormat Value_;

        public Value_PixelFormat(PixelFormat value)
        {
            // Set before the Value property is used, as a struct constructor requires.
            Value_ = PixelFormat.PIXEL_CONSTRAINED_RGB;
            Value = value;
        }

        public PixelFormat Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }

        public override string ToString() { return Value_.ToString(); }

        /// <summary>
        /// Reads a member name, ignoring case.
        /// </summary>
        public static bool TryParse(string s, out PixelFormat result)
        {
            // The first member is the result whenever nothing matches, including for a null s.
            result = PixelFormat.PIXEL_CONSTRAINED_RGB;
            foreach (PixelFormat format in Enum.GetValues(typeof(PixelFormat)))
            {
                // Whole names only: "pixel_ypbpr422" gives PIXEL_YPBPR422, "PIXEL_YPBPR422_HDTV"
                // without the trailing underscore matches nothing, and digit strings such as "1"
                // are never read.
                if (String.Compare(format.ToString(), s, true) == 0)
                {
                    result = format;
                    return true;
                }
            }
            return false;
        }

        public bool TryParsing(string s, out PixelFormat result) { return TryParse(s, out result); }
        public bool Equals(PixelFormat other) { return Value_ == other; }
        /// <summary>
        /// Only another Value_PixelFormat can compare equal; a boxed PixelFormat gives false.
        /// </summary>
        public override bool Equals(object obj) { return obj is Value_PixelFormat && Equals(((Value_PixelFormat)obj).Value_); }
        public override int GetHashCode() { return Value_.GetHashCode(); }
        public static bool TryValidate(PixelFormat value) { return true; }
        public bool TryValidating(PixelFormat value) { return TryValidate(value); }
        public PixelFormat GetClone(PixelFormat value) { return value; }
    }
}
