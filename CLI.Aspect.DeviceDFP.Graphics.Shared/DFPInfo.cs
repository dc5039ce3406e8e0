/*
 * Holds what a flat panel reports about itself and converts it to and from a text form with one
 * "Name = value" line per field. DFPInfo compares by all five fields and rebuilds itself whole
 * through its copy constructor. Value_DFPInfo wraps one DFPInfo as a value holder that accepts
 * every value, stores a copy on each set, and uses DFPInfo.TryParse to read text back.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// What the flat panel reports about itself (its DDC name, largest mode and refresh rate) and
    /// how it is attached (connector, audio over the link).
    /// </summary>
    [Serializable]
    public struct DFPInfo : IEquatable<DFPInfo>
    {
        public string DisplayName { get; set; }
        public string MaxReportedResolution { get; set; }
        public string MaxReportedRefreshRate { get; set; }
        public bool IsBaseAudioSupported { get; set; }
        public Connector ConnectorType { get; set; }
        /// <summary>The audio goes over HDMI (the older flat panel's dashboard names its menu by it).</summary>
        public bool IsBaseAudioHDMI { get { return ConnectorType == Connector.HDMI; } }

        /// <summary>
        /// The call to this() first sets every field to its default, which a struct constructor
        /// needs before it may assign through the auto-properties.
        /// </summary>
        public DFPInfo(string displayName, string maxReportedResolution, string maxReportedRefreshRate, bool isBaseAudioSupported, Connector connectorType)
            : this()
        {
            DisplayName = displayName;
            MaxReportedResolution = maxReportedResolution;
            MaxReportedRefreshRate = maxReportedRefreshRate;
            IsBaseAudioSupported = isBaseAudioSupported;
            ConnectorType = connectorType;
        }

        public DFPInfo(DFPInfo other)
            : this(other.DisplayName, other.MaxReportedResolution, other.MaxReportedRefreshRate, other.IsBaseAudioSupported, other.ConnectorType)
        {
        }

        /// <summary>
        /// Replaces all five fields at once with those of other.
        /// </summary>
        public void CloneInfo(DFPInfo other)
        {
            this = new DFPInfo(other);
        }

        /// <summary>
        /// Strings are compared ordinally, so a null name and an empty name count as different.
        /// </summary>
        public bool Equals(DFPInfo other)
        {
            return DisplayName == other.DisplayName && MaxReportedResolution == other.MaxReportedResolution
                && MaxReportedRefreshRate == other.MaxReportedRefreshRate
                && IsBaseAudioSupported == other.IsBaseAudioSupported && ConnectorType == other.ConnectorType;
        }

        public override bool Equals(object obj)
        {
            return obj is DFPInfo && Equals((DFPInfo)obj);
        }

        public override int GetHashCode()
        {
            // Uses only the name and the connector, which equal values share, so equal values
            // always hash alike; null and empty names hash the same.
            return (DisplayName ?? string.Empty).GetHashCode() ^ (int)ConnectorType;
        }

        public static bool operator ==(DFPInfo i1, DFPInfo i2) { return i1.Equals(i2); }
        public static bool operator !=(DFPInfo i1, DFPInfo i2) { return !i1.Equals(i2); }

        /// <summary>
        /// One "Name = value" line per field, the form TryParse reads back.
        /// </summary>
        public override string ToString()
        {
            // The flag is written as bool.TrueString or bool.FalseString and the connector as its
            // integer value, so TryParse can read both back.
            return "DisplayName = " + DisplayName + "\nMaxReportedResolution = " + MaxReportedResolution +
                   "\nMaxReportedRefreshRate = " + MaxReportedRefreshRate +
                   "\nIsBaseAudioSupported = " + (IsBaseAudioSupported ? bool.TrueString : bool.FalseString) +
                   "\nConnectorType = " + ((int)ConnectorType).ToString();
        }

        public static bool TryParse(string s, out DFPInfo result)
        {
            // On failure the caller gets the defaults plus any fields read before the throw.
            result = new DFPInfo();
            try
            {
                // Keys and values are trimmed, so a trailing carriage return from "\r\n" text is
                // dropped. An empty string gives one empty line, which is skipped, and the method
                // returns true with all defaults.
                foreach (string item in s.Split('\n'))
                {
                    int at = item.IndexOf('=');
                    if (at < 0) continue;
                    // Splits at the first equals sign, so "DisplayName = A=B" gives the name
                    // "A=B". Unknown keys are ignored, and a repeated key keeps its last value.
                    string value = item.Substring(at + 1).Trim();
                    switch (item.Substring(0, at).Trim())
                    {
                        case "DisplayName": result.DisplayName = value; break;
                        case "MaxReportedResolution": result.MaxReportedResolution = value; break;
                        case "MaxReportedRefreshRate": result.MaxReportedRefreshRate = value; break;
                        // Only the exact text "True" sets the flag; any other text, "true"
                        // included, clears it.
                        case "IsBaseAudioSupported": result.IsBaseAudioSupported = value == bool.TrueString; break;
                        // Any int is accepted, whether or not it is a named Connector member.
                        // Non-numeric text throws FormatException and an out-of-range number
                        // throws OverflowException; both are caught below.
                        case "ConnectorType": result.ConnectorType = (Connector)int.Parse(value); break;
                    }
                }
                return true;
            }
            catch (NullReferenceException e)
            {
                // A null s fails at s.Split and ends here.
                LogMessages.Exception(e, "Error in DFPInfo - cannot parse null string");
            }
            catch (FormatException e)
            {
                LogMessages.Exception(e, "Error parsing value in DFPInfo string: " + s);
            }
            catch (OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing value in DFPInfo string: " + s);
            }
            return false;
        }
    }

    [Serializable]
    public struct Value_DFPInfo : IValue<DFPInfo>, IEquatable<DFPInfo>
    {
        private DFPInfo Value_;

        public Value_DFPInfo(DFPInfo value)
        {
            // The field must be set before the Value property can be used inside a struct
            // constructor.
            Value_ = default(DFPInfo);
            Value = value;
        }

        public DFPInfo Value
        {
            get { return Value_; }
            // TryValidating always returns true here, so every set stores a copy built by the
            // DFPInfo copy constructor.
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }

        public override string ToString() { return Value_.ToString(); }
        public bool TryParsing(string s, out DFPInfo result) { return DFPInfo.TryParse(s, out result); }
        public bool Equals(DFPInfo other) { return Value_.Equals(other); }
        public override int GetHashCode() { return Value_.GetHashCode(); }

        /// <summary>
        /// Every value is accepted: a panel may report no name or modes.
        /// </summary>
        public static bool TryValidate(DFPInfo value) { return true; }
        public bool TryValidating(DFPInfo value) { return TryValidate(value); }
        public DFPInfo GetClone(DFPInfo value) { return new DFPInfo(value); }
    }
}
