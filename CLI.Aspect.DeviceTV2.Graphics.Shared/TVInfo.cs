/*
 * Describes one TV by two strings, its maximum reported resolution and its refresh rate. It
 * provides IEquatable value equality, a hash, and a two-line text form that TryParse reads back.
 * Equality compares both strings with ordinal string equality, and the operators handle null
 * before calling Equals.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

#pragma warning disable 0660, 0661

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    /// <summary>
    /// TVInfo describes a single TV and has following members:
    /// MaxReportedRes - Maximum Reported Resolution as a string.
    /// MaxReportedRR - Maximum Reported Resolution Refresh Rate as a string.
    /// </summary>
    [Serializable]
    public sealed class TVInfo : IEquatable<TVInfo>
    {
        //Explicitly declared access modifier for debugging
        private string _MaxReportedRes;
        private string _MaxReportedRR;

        public string MaxReportedRes
        {
            get { return (_MaxReportedRes); }
            set { _MaxReportedRes = value; }
        }

        public string MaxReportedRR
        {
            get { return (_MaxReportedRR); }
            set { _MaxReportedRR = value; }
        }

        public TVInfo()
        {
            // Both strings start as String.Empty rather than null, so a key missing from parsed
            // text leaves String.Empty.
            _MaxReportedRes = String.Empty;
            _MaxReportedRR = String.Empty;
        }

        public TVInfo(string maxReportedRes_, string maxReportedRR_)
        {
            _MaxReportedRes = maxReportedRes_;
            _MaxReportedRR = maxReportedRR_;
        }

        public TVInfo(TVInfo tvInfo_)
        {
            CloneInfo(tvInfo_);
        }

        /// <summary>
        /// Copies both strings into this object. An exception, such as from a null argument, is
        /// passed to Services.Exception, and the method returns true either way.
        /// </summary>
        public bool CloneInfo(TVInfo tvInfo_)
        {
            bool result = true;
            try
            {
                _MaxReportedRes = tvInfo_._MaxReportedRes;
                _MaxReportedRR = tvInfo_._MaxReportedRR;
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
            return (result);
        }
        public override bool Equals(object obj_)
        {
            if (obj_ == null || obj_.GetType() != typeof(TVInfo))
            {
                return (false);
            }
            return Equals((TVInfo)obj_);
        }

        public bool Equals(TVInfo other_)
        {
            // A null other_ gives false. Both strings must match, and two nulls count as equal.
            return !ReferenceEquals(other_, null) && (_MaxReportedRes == other_._MaxReportedRes) && (_MaxReportedRR == other_._MaxReportedRR);
        }

        public override int GetHashCode()
        {
            // Hashes only the resolution string, with null treated as empty so a null field does
            // not throw. Objects equal by Equals share that string, so they share the hash.
            return (_MaxReportedRes ?? String.Empty).GetHashCode();
        }

        public override string ToString()
        {
            // Values are written as they are, so a value containing a newline or '=' does not read
            // back the same through TryParse.
            return ("MaxReportedRes = " + _MaxReportedRes + "\n" + "MaxReportedRR = " + _MaxReportedRR);
        }

        public static bool TryParse(string s_, out TVInfo result_)
        {
            result_ = new TVInfo();
            try
            {
                string[] sA = s_.Split('\n');
                foreach (string ss in sA)
                {
                    string[] ssA = ss.Split('=');
                    if (ssA.Length == 2)
                    {
                        // Spaces around the key and value are ignored; unknown keys are ignored.
                        switch (ssA[0].Trim())
                        {
                            case "MaxReportedRes":
                                // Trimming means leading or trailing spaces in a value are lost on
                                // a round trip.
                                result_.MaxReportedRes = ssA[1].Trim();
                                break;
                            case "MaxReportedRR":
                                result_.MaxReportedRR = ssA[1].Trim();
                                break;
                        }
                    }
                }
                return true;
            }
            catch
            {
            }
            // Returned only when an exception occurred, such as for a null input string, since
            // string values themselves cannot fail to parse.
            return false;
        }

        public static bool operator ==(TVInfo ti1_, TVInfo ti2_)
        {
            // The same reference, including both null, is equal, and exactly one null is not.
            // Otherwise the typed Equals compares the strings.
            if (ReferenceEquals(ti1_, ti2_))
            {
                return (true);
            }
            if (ReferenceEquals(ti1_, null) || ReferenceEquals(ti2_, null))
            {
                return (false);
            }
            return ti1_.Equals(ti2_);
        }

        public static bool operator !=(TVInfo ti1_, TVInfo ti2_)
        {
            return (ti1_ == ti2_) == false;
        }

    }
}
