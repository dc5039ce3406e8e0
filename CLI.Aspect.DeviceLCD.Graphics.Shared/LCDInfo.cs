/*
 * Holds the maximum resolution and refresh rate an LCD reports, both kept as free-form strings.
 * ToString writes them under the short labels MaxReportedRes and MaxReportedRR, which are the keys
 * TryParse matches, so a value can be written out and read back. Equality is an ordinal comparison
 * of the two strings, and the operators route through it.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    [Serializable]
    public struct LCDInfo : IEquatable<LCDInfo>
    {
        private string _MaxReportedResolution;
        private string _MaxReportedRefreshRate;

        #region Properties
        public string MaxReportedResolution
        {
            get { return _MaxReportedResolution; }
            set { _MaxReportedResolution = value; }
        }

        public string MaxReportedRefreshRate
        {
            get { return _MaxReportedRefreshRate; }
            set { _MaxReportedRefreshRate = value; }
        }
        #endregion 

        /// <summary>
        /// No format is enforced here; Value_LCDInfo.TryValidate is what rejects null or empty
        /// strings.
        /// </summary>
        public LCDInfo(string maxReportedResolution, string maxReportedRefreshRate)
        {
            _MaxReportedResolution = maxReportedResolution;
            _MaxReportedRefreshRate = maxReportedRefreshRate;
        }

        public LCDInfo(LCDInfo lcdInfo_)
        {
            _MaxReportedResolution = lcdInfo_._MaxReportedResolution;
            _MaxReportedRefreshRate = lcdInfo_._MaxReportedRefreshRate;
        }

        /// <summary>
        /// Copies both fields into this instance and returns true in every case.
        /// </summary>
        public bool CloneInfo(LCDInfo lcdInfo)
        {
            bool success = true;
            _MaxReportedResolution = lcdInfo._MaxReportedResolution;
            _MaxReportedRefreshRate = lcdInfo._MaxReportedRefreshRate;

            return success;
        }

        public override bool Equals(object obj)
        {
            // Null or any type other than LCDInfo is unequal; otherwise the value is unboxed and
            // its fields are compared.
            if (obj == null || obj.GetType() != typeof(LCDInfo))
                return false;
            return Equals((LCDInfo) obj);
        }

        public override int GetHashCode()
        {
            // Uses the ValueType default and does not combine the two strings itself.
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return "MaxReportedRes = " + _MaxReportedResolution + "\nMaxReportedRR = " + _MaxReportedRefreshRate;
        }

        /// <summary>
        /// Like LCDImageScale.TryParse, this reads only s and returns true even when no key
        /// matched, leaving unmatched fields null.
        /// </summary>
        public bool TryParse(string s, out LCDInfo result)
        {
            result = new LCDInfo();
            try
            {
                // Spaces are stripped from the whole text, values included, so a resolution
                // written as "1920 x 1080" comes back as "1920x1080".
                string[] components = s.Replace(" ", string.Empty).Split(new []{'\n'});
                foreach (string component in components)
                {
                    string[] nameValue = component.Split(new[] {'='});
                    // A value that contains '=' splits into three or more parts, so its line is
                    // ignored.
                    if (nameValue.Length == 2)
                    {
                        switch (nameValue[0])
                        {
                            case "MaxReportedRes":
                                result.MaxReportedResolution = nameValue[1];
                                break;
                            case "MaxReportedRR":
                                result.MaxReportedRefreshRate = nameValue[1];
                                break;
                        }
                    }
                }

                return true;
            }
            catch (NullReferenceException nullRefEx)
            {
                // A null s throws NullReferenceException at s.Replace and lands here, returning
                // false.
                LogMessages.Exception(nullRefEx, "Error in LCDInfo - cannot parse null string");
            }
            catch (ArgumentException argEx)
            {
                LogMessages.Exception(argEx, "Error splitting LCDInfo string: " + s);
            }
            catch (FormatException fmtEx)
            {
                LogMessages.Exception(fmtEx, "Error parsing Int in LCDInfo string: " + s);
            }
            catch (OverflowException ofEx)
            {
                LogMessages.Exception(ofEx, "Error parsing Int in LCDInfo string: " + s);
            }

            return false;
        }

        public static bool operator ==(LCDInfo li1, LCDInfo li2)
        {
            return li1.Equals(li2);
        }

        public static bool operator !=(LCDInfo li1, LCDInfo li2)
        {
            return (!li1.Equals(li2));
        }

        public bool Equals(LCDInfo other)
        {
            // String == compares ordinally, and two null fields count as equal.
            return
                _MaxReportedResolution == other._MaxReportedResolution &&
                _MaxReportedRefreshRate == other._MaxReportedRefreshRate;
        }
    }
}
