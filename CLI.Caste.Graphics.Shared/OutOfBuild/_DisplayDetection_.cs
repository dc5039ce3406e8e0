/*
 * Holds a DisplayDetection value limited to Enabled or Disabled, raises an optional dirty flag
 * when that value changes, and parses the value from text.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable()]
    public sealed class _DisplayDetection_ : VELVIVEX.CLI.Foundation._value_
    {
        private DisplayDetection _W;
        /// <summary>
        /// This form requires a flag; a null dirty is passed to
        /// Services.ReportNullArgumentAndThrowException.
        /// </summary>
        public _DisplayDetection_(VELVIVEX.CLI.Foundation._boolean_ dirty)
            : base(dirty)
        {
            if (null == dirty) { Services.ReportNullArgumentAndThrowException("dirty"); }
        }
        /// <summary>
        /// No flag here, and _W starts as the enum's default value.
        /// </summary>
        public _DisplayDetection_()
            : base(null)
        { }
        public _DisplayDetection_(_DisplayDetection_ old)
            : base(old)
        {
            _W = old._W;
        }
        public DisplayDetection W
        {
            get
            {
                return _W;
            }
            set
            {
                // Any value other than Enabled or Disabled, such as an integer cast to the enum,
                // is ignored. The flag is raised only on an actual change.
                if (DisplayDetection.Enabled == value || DisplayDetection.Disabled == value)
                {
                    if (_W != value)
                    {
                        _W = value;
                        if (null != dirty) { dirty.W = true; }
                    }
                }
            }
        }
        public sealed override string ToString()
        {
            return ((object)W).ToString();
        }
        /// <summary>
        /// Only the text after the first '=' is used, so "Detection=enabled" reduces to "enabled".
        /// That matches Enabled.ToString() case-insensitively and returns true with Enabled.
        /// Anything else, including text with surrounding spaces, returns false with result_ left
        /// at Disabled. A null s_ throws inside the try and also returns false.
        /// </summary>
        public static bool TryParse(string s_, out DisplayDetection result_)
        {
            result_ = DisplayDetection.Disabled;
            try
            {
                bool success = false;
                DisplayDetection not = DisplayDetection.Disabled;
                int equal = s_.IndexOf('=');
                if (0 <= equal)
                {
                    s_ = s_.Substring(equal + 1);
                }
                if (0 == string.Compare(DisplayDetection.Disabled.ToString(), s_, true))
                {
                    success = true;
                    not = DisplayDetection.Disabled;
                }
                if (0 == string.Compare(DisplayDetection.Enabled.ToString(), s_, true))
                {
                    success = true;
                    not = DisplayDetection.Enabled;
                }
                if (success)
                {
                    result_ = not;
                    return true;
                }
            } catch { }
            return false;
        }
    }
}
