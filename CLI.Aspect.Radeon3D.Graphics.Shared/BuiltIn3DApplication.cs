/*
 * Holds one application entry as plain settable fields and converts it to and from a
 * "Path::FileName::Area" string. ToString writes that form and TryParse reads it back, but only
 * Path, FileName and Area take part, so FriendlyName, ShowInUI and Type are lost in a round trip.
 * Equals compares all six fields.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [Serializable]
    public sealed class BuiltIn3DApplication : IEquatable<BuiltIn3DApplication>
    {
        public BuiltIn3DApplication()
        {
        }

        /// <summary>
        /// Copies all six fields from old, which must not be null.
        /// </summary>
        public BuiltIn3DApplication(BuiltIn3DApplication old)
        {
            FileName = old.FileName;
            FriendlyName = old.FriendlyName;
            Path = old.Path;
            ShowInUI = old.ShowInUI;
            Area = old.Area;
	    Type = old.Type;
        }

        public string FileName
        {
            get { return FileName_; }
            set { FileName_ = value; }
        }

        public string Path
        {
            get { return Path_; }
            set { Path_ = value; }
        }

        public string FriendlyName
        {
            get { return FriendlyName_; }
            set { FriendlyName_ = value; }
        }

        public bool ShowInUI
        {
            get { return ShowInUI_; }
            set { ShowInUI_ = value; }
        }

        public string Area
        {
            get { return Area_; }
            set { Area_ = value; }
        }

        public BuiltIn3DApplicationTypes Type
        {
            get { return Type_; }
            set { Type_ = value; }
        }

        string FileName_;
        string Path_;
        string FriendlyName_;
        bool ShowInUI_;
        string Area_;
        BuiltIn3DApplicationTypes Type_;

        /// <summary>
        /// Splits at the first and last "::". For "dir::app.exe::Main", section1 is 3 and section2
        /// is 12, giving Path "dir", FileName "app.exe" (7 characters from index 5) and Area
        /// "Main". Extra separators land in FileName, so "a::b::c::d" yields FileName "b::c".
        /// </summary>
        public static bool TryParse(string s, out BuiltIn3DApplication result)
        {
            BuiltIn3DApplication local_result = new BuiltIn3DApplication();
            try
            {
                int section1 = s.IndexOf("::");
                int section2 = s.LastIndexOf("::");
                // A single "::" makes both indexes equal and fails here. With overlapping
                // separators, as in "a:::b", the FileName length is negative. Substring then
                // throws ArgumentOutOfRangeException, which the ArgumentException handler catches,
                // so false is returned.
                if (-1 != section1 && -1 != section2 && section2 > section1)
                {
                    local_result.Path = s.Substring(0, section1);
                    local_result.FileName = s.Substring(section1 + 2, section2 - section1 - 2);
                    local_result.Area = s.Substring(section2 + 2);
                    result = local_result;
                    return true;
                }
            }
            catch (NullReferenceException ex)
            {
                // A null s throws on IndexOf and lands here.
                LogMessages.Exception(ex, "Error in Application3D - cannot parse null string");
            }
            catch (ArgumentException ex)
            {
                LogMessages.Exception(ex, "Error splitting Application3D string: " + s);
            }
            catch (FormatException ex)
            {
                LogMessages.Exception(ex, "Error parsing Int in Application3D string: " + s);
            }
            catch (OverflowException ex)
            {
                LogMessages.Exception(ex, "Error parsing Int in Application3D string: " + s);
            }
            result = null;
            return false;
        }

        public override string ToString()
        {
            // Null fields concatenate as empty, so a fresh instance prints "::::" and parses back
            // with empty strings, not nulls.
            return Path_ + "::" + FileName_ + "::" + Area_;
        }

        public bool Equals(BuiltIn3DApplication other)
        {
            if (other == null) return false;

            if (!string.Equals(FileName_, other.FileName)) return false;

            if (!string.Equals(Path_, other.Path)) return false;

            if (!string.Equals(FriendlyName_, other.FriendlyName)) return false;

            if (ShowInUI_ != other.ShowInUI) return false;

            if (Area_ != other.Area) return false;

            if (Type_ != other.Type) return false;

            return true;
        }
    }
}
