/*
 * Defines a small value type holding one int, the supported signal format range. Equality compares
 * that field, and the text form has the shape "SupportedSignalFormatRange = n". TryParse reads
 * that shape back, so ToString output round-trips through it. Parse errors are logged and reported
 * as false rather than thrown.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
    [Serializable]
    public struct TVInfoFormat
    {
        private int _SupportedSignalFormatRange;
        public int SupportedSignalFormatRange { get { return _SupportedSignalFormatRange; } set { _SupportedSignalFormatRange = value; } }

        public TVInfoFormat(int iSignalFormatRange)
        {
            _SupportedSignalFormatRange = iSignalFormatRange;
        }

        public TVInfoFormat(TVInfoFormat tvInfoFormat)
        {
            _SupportedSignalFormatRange = tvInfoFormat._SupportedSignalFormatRange;
        }

        #region methods

        /// <summary>
        /// Overwrites this instance's field with the other value's field in place; because
        /// TVInfoFormat is a struct, calling this on a copy leaves the original unchanged.
        /// </summary>
        public void CloneInfo(TVInfoFormat tvInfoFormat)
        {
            _SupportedSignalFormatRange = tvInfoFormat._SupportedSignalFormatRange;
        }

        public override bool Equals(object obj)
        {
            // The exact type check means only a boxed TVInfoFormat can match; any other object,
            // including a Value_TVInfoFormat, compares unequal.
            if (obj == null || obj.GetType() != typeof(TVInfoFormat)) return false;
            TVInfoFormat me = (TVInfoFormat)obj;
            return _SupportedSignalFormatRange == me.SupportedSignalFormatRange;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return string.Concat("SupportedSignalFormatRange = ",
                _SupportedSignalFormatRange.ToString());
        }

        public static bool TryParse(string s, out TVInfoFormat result)
        {
            // The result starts at the default, range 0, so input without a matching key still
            // returns true with 0.
            result = new TVInfoFormat();

            try
            {
                // All spaces are removed before splitting, so "SupportedSignalFormatRange = 12"
                // becomes "SupportedSignalFormatRange=12" and splits into the key and "12".
                string temps = s.Replace(" ", string.Empty);
                string[] tparams = temps.Split('\n');
                string[] tp;

                foreach (string tpstr in tparams)
                {
                    tp = tpstr.Split('=');
                    // Lines without exactly one '=' are skipped, as are unknown keys below; if the
                    // key appears on several lines, the last one wins.
                    if (tp.Length == 2)
                    {
                        switch (tp[0])
                        {
                            case "SupportedSignalFormatRange":
                                result.SupportedSignalFormatRange = int.Parse(tp[1]);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (NullReferenceException nre)
            {
                // A null s throws at the Replace call and ends up here.
                LogMessages.Exception(nre, "Error in TVInfoFormat - cannot parse null string");
                return false;
            }
            catch (ArgumentException ae)
            {
                LogMessages.Exception(ae, "Error splitting TVInfoFormat string: " + s);
                return false;
            }
            catch (FormatException fe)
            {
                LogMessages.Exception(fe, "Error parsing Int in TVInfoFormat string: " + s);
                return false;
            }
            catch (OverflowException oe)
            {
                // int.Parse throws this when the number lies outside the int range, for example
                // "3000000000".
                LogMessages.Exception(oe, "Error parsing Int in TVInfoFormat string: " + s);
                return false;
            }

            return true;
        }

        public static bool operator ==(TVInfoFormat ti1, TVInfoFormat ti2)
        {
            // Both operators go through Equals, which boxes the right operand.
            return ti1.Equals(ti2);
        }

        public static bool operator !=(TVInfoFormat ti1, TVInfoFormat ti2)
        {
            return !ti1.Equals(ti2);
        }
        #endregion
    }
}
