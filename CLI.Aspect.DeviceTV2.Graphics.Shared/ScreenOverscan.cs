/*
 * Describes a screen's overscan capability as a supported flag plus minimum, maximum and current
 * integers, with value equality and a line-based text form. ToString writes one "Name = value"
 * line per field, and TryParse reads that same form back. The == and != operators delegate to
 * Equals, so comparisons are by field values and handle null.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

#pragma warning disable 0660, 0661

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    /// <summary>
    /// ScreenOverscan describes a screen overscan and has following members:
    /// OverscanSupported - True or false if the cap is supported.
    /// OverscanMax - Max Overscan value as an int.
    /// OverscanMin - Min Overscan value as an int.
    /// OverscanCurrent - Current Overscan value as an int.
    /// </summary>
    [Serializable]
    public sealed class ScreenOverscan
    {
        private bool _OverscanSupported;
        private int _OverscanMax;
        private int _OverscanMin;
        private int _OverscanCurrent;

        public bool OverscanSupported
        {
            get { return (_OverscanSupported); }
            set { _OverscanSupported = value; }
        }

        public int OverscanMax
        {
            get { return (_OverscanMax); }
            set { _OverscanMax = value; }
        }

        public int OverscanMin
        {
            get { return (_OverscanMin); }
            set { _OverscanMin = value; }
        }

        public int OverscanCurrent
        {
            get { return (_OverscanCurrent); }
            set { _OverscanCurrent = value; }
        }

        public ScreenOverscan()
        {
            // Every number starts at -1 and the flag at false. A parse that sets only some keys
            // leaves the rest at these values.
            _OverscanSupported = false;
            _OverscanMax = -1;
            _OverscanMin = -1;
            _OverscanCurrent = -1;
        }

        public ScreenOverscan(bool tOverscanSupported_, int tOverscanMax_, int tOverscanMin_, int tOverscanCurrent_)
        {
            _OverscanSupported = tOverscanSupported_;
            _OverscanMax = tOverscanMax_;
            _OverscanMin = tOverscanMin_;
            _OverscanCurrent = tOverscanCurrent_;
        }

        public ScreenOverscan(ScreenOverscan screenOverscan_)
        {
            CloneInfo(screenOverscan_);
        }

        /// <summary>
        /// Copies every field into this object instead of replacing it, so references to this
        /// instance stay valid. A null argument throws when its fields are read.
        /// </summary>
        public void CloneInfo(ScreenOverscan screenOverscan_)
        {
            _OverscanSupported = screenOverscan_._OverscanSupported;
            _OverscanCurrent = screenOverscan_._OverscanCurrent;
            _OverscanMax = screenOverscan_.OverscanMax;
            _OverscanMin = screenOverscan_.OverscanMin;
        }

        public override bool Equals(object obj_)
        {
            if (obj_ == null || obj_.GetType() != typeof(ScreenOverscan))
            {
                return (false);
            }
            ScreenOverscan so = (ScreenOverscan)obj_;
            return (_OverscanSupported == so._OverscanSupported) &&
                (_OverscanMax == so.OverscanMax) &&
                (_OverscanMin == so.OverscanMin) &&
                (_OverscanCurrent == so._OverscanCurrent);
        }

        public override int GetHashCode()
        {
            // Uses only the current value. Objects that are equal share it, so they still hash
            // alike.
            return _OverscanCurrent;
        }

        public override string ToString()
        {
            return ("OverscanSupported = " + ((_OverscanSupported) ? bool.TrueString : bool.FalseString) + "\n" +
                "OverscanMax = " + _OverscanMax.ToString() + "\n" +
                "OverscanMin = " + _OverscanMin.ToString() + "\n" +
                "OverscanCurrent = " + _OverscanCurrent.ToString());
        }

        /// <summary>
        /// Splits on newlines, then splits each line on '='. Lines that do not give exactly two
        /// parts, and unknown keys, are skipped, so empty text returns true with the defaults.
        /// Example: the lines "OverscanMax = 10" and "OverscanCurrent=4" give max 10, current 4,
        /// min -1 and supported false.
        /// </summary>
        public static bool TryParse(string s_, out ScreenOverscan result_)
        {
            result_ = new ScreenOverscan();
            try
            {
                string[] sA = s_.Split('\n');
                foreach (string ss in sA)
                {
                    string[] ssA = ss.Split('=');
                    if (ssA.Length == 2)
                    {
                        switch (ssA[0].Trim())
                        {
                            case "OverscanSupported":
                                // Only the exact text True, after trimming, sets the flag. Any
                                // other text, including lower-case true, clears it.
                                result_.OverscanSupported = ((ssA[1].Trim() == bool.TrueString) ? true : false);
                                break;

                            case "OverscanMax":
                                // int.Parse accepts surrounding white space, so the untrimmed
                                // value is fine. A non-number throws and sends control to the
                                // catch.
                                result_.OverscanMax = int.Parse(ssA[1]);
                                break;

                            case "OverscanMin":
                                result_.OverscanMin = int.Parse(ssA[1]);
                                break;

                            case "OverscanCurrent":
                                result_.OverscanCurrent = int.Parse(ssA[1]);
                                break;
                        }
                    }
                }
                return true;
            }
            catch
            {
            }
            // Reached after an exception, such as from a null string or a bad number. result_ then
            // holds whatever fields were parsed before the failure.
            return false;
        }

        public static bool operator ==(ScreenOverscan so1_, ScreenOverscan so2_)
        {
            // A null left side equals only a null right side. Otherwise Equals decides, and it
            // returns false for a null right side.
            return object.ReferenceEquals(so1_, null) ? object.ReferenceEquals(so2_, null) : so1_.Equals(so2_);
        }

        public static bool operator !=(ScreenOverscan so1_, ScreenOverscan so2_)
        {
            return (so1_ == so2_) == false;
        }

    }

}
