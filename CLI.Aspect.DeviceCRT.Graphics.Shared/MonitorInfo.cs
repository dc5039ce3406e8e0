/*
 * Holds a monitor's DDC flag, display name and maximum reported resolution and refresh rate, the
 * last three kept as text, as a mutable value type. ToString writes one "Key = Value" line per
 * field, and TryParse reads that format back into a fresh instance. Equals, == and != compare all
 * four fields, with the strings compared ordinally.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    [Serializable]
    public struct MonitorInfo : IEquatable<MonitorInfo>
    {
        private bool _DDCSupported;
        private string _DisplayName;
        private string _MaxReportedResolution;
        private string _MaxReportedRefreshRate;

        /// <summary>
        /// Values are stored as given, null included; nothing is checked.
        /// </summary>
        public MonitorInfo(bool DDC, string displayName, string maxReportedResolution, string maxReportedRefreshRate)
        {
            _DDCSupported = DDC;
            _DisplayName = displayName;
            _MaxReportedResolution = maxReportedResolution;
            _MaxReportedRefreshRate = maxReportedRefreshRate;
        }

        public MonitorInfo(MonitorInfo monitorInfo)
        {
            _DDCSupported = monitorInfo._DDCSupported;
            _DisplayName = monitorInfo._DisplayName;
            _MaxReportedResolution = monitorInfo._MaxReportedResolution;
            _MaxReportedRefreshRate = monitorInfo._MaxReportedRefreshRate;
        }

        public bool DDCSupported
        {
            get { return _DDCSupported; }
            set { _DDCSupported = value; }
        }

        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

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
    
        /// <summary>
        /// Overwrites all four fields; on a struct returned by a property or held in a readonly
        /// field this changes only a temporary copy.
        /// </summary>
        public void CloneInfo(MonitorInfo monitorInfo)
        {
            _DDCSupported = monitorInfo._DDCSupported;
            _DisplayName = monitorInfo._DisplayName;
            _MaxReportedResolution = monitorInfo._MaxReportedResolution;
            _MaxReportedRefreshRate = monitorInfo._MaxReportedRefreshRate;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // A null name or reported value is written as empty text, so it reads back as "" and
            // no longer equals the original null.
            return string.Concat
            (
                "DDCSupported = ", (_DDCSupported ? true.ToString() : false.ToString()), "\n",
                "DisplayName = ", _DisplayName, "\n",
                "MaxReportedResolution = ", _MaxReportedResolution, "\n",
                "MaxReportedRefreshRate = ", _MaxReportedRefreshRate
            );
        }

        /// <summary>
        /// Instance method that ignores its receiver and fills only result. Keys must match
        /// exactly, unknown keys are skipped, and absent ones leave false and null strings. No
        /// value is parsed as a number, so a malformed value is kept as text instead of failing. A
        /// null s throws NullReferenceException from Replace, which is not caught.
        /// </summary>
        public bool TryParse(string s, out MonitorInfo result)
        {
            result = new MonitorInfo();

            try
            {
                // Only the spaces around each '=' that ToString writes are removed, so a DisplayName
                // such as "Generic Monitor" reads back whole. A value containing '=' or '\n' cannot
                // round-trip.
                string[] strs = s.Replace(" = ", "=").Split('\n');
                foreach (string str in strs)
                {
                    string[] curr = str.Split('=');

                    // A line whose value holds another '=' splits into three parts and is skipped,
                    // which leaves that field at its default.
                    if (curr.Length == 2)
                    {
                        switch (curr[0])
                        {
                            case "DDCSupported":
                                // Only "True" exactly gives true; any other text, "true" included,
                                // gives false.
                                result.DDCSupported = (curr[1] == true.ToString()) ? true : false;
                                break;
                            case "DisplayName":
                                result.DisplayName = curr[1];
                                break;
                            case "MaxReportedResolution":
                                result.MaxReportedResolution = curr[1];
                                break;
                            case "MaxReportedRefreshRate":
                                result.MaxReportedRefreshRate = curr[1];
                                break;
                        }
                    }
                }

                return true;
            }
            catch (System.ArgumentException e)
            {
                LogMessages.Exception(e, "Error splitting MonitorInfo string: " + s);
            }
            catch (System.FormatException e)
            {
                LogMessages.Exception(e, "Error parsing value in MonitorInfo string: " + s);
            }
            catch (System.OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing value in MonitorInfo string: " + s);
            }

            return false;
        }

        /// <summary>
        /// Ordinal comparison of all four fields, so null and "" count as different values.
        /// </summary>
        public bool Equals(MonitorInfo other)
        {
            return
                _DDCSupported == other._DDCSupported &&
                _DisplayName == other._DisplayName &&
                _MaxReportedResolution == other._MaxReportedResolution &&
                _MaxReportedRefreshRate == other._MaxReportedRefreshRate;
        }

        /// <summary>
        /// Only a boxed MonitorInfo can match; null and every other type give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(MonitorInfo))
            {
                return false;
            }
            else return Equals((MonitorInfo)obj);
        }

        public static bool operator ==(MonitorInfo lhs, MonitorInfo rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(MonitorInfo lhs, MonitorInfo rhs)
        {
            return !lhs.Equals(rhs);
        }
    }
}
