using System;
using System.Linq;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    /// <summary>
    /// The selected index plus a copy of the chosen entry, held by value.
    /// </summary>
    [Serializable]
    public struct WorkStationActiveProfile
    {
        public PROFILEENTRY ActiveProfile;
        public int CurrentSelectedIndex;

        public WorkStationActiveProfile(WorkStationActiveProfile source)
        {
            // Both fields must be assigned before CloneInfo can be called from a struct
            // constructor.
            ActiveProfile = new PROFILEENTRY();
            CurrentSelectedIndex = -1;
            CloneInfo(source);
        }

        public void CloneInfo(WorkStationActiveProfile source)
        {
            CurrentSelectedIndex = source.CurrentSelectedIndex;
            // ActiveProfile is a field of this struct, so CloneInfo updates it in place rather
            // than updating a temporary copy.
            ActiveProfile.CloneInfo(source.ActiveProfile);
        }

        public bool Equals(WorkStationActiveProfile wsap)
        {
            return (CurrentSelectedIndex == wsap.CurrentSelectedIndex &&
                    ActiveProfile == wsap.ActiveProfile);
        }

        public string ToString()
        {
            // Output looks like "CurrentSelected = 1\nProfile = Name = A\nCapability =
            // 0\nCapabilityEx = 0".
            return "CurrentSelected = " + CurrentSelectedIndex.ToString() + '\n' +
                  "Profile = " + ActiveProfile.ToString();
        }

        public bool TryParse(string s, out WorkStationActiveProfile result)
        {
            int nSorted = 0;
            // Starts with index 0, not -1. If the first line has no '=', the index is still
            // non-negative.
            result = new WorkStationActiveProfile();
            bool success = false;

            try
            {
                string[] stringSeparators = new string[] { "\n" };
                string[] lines;
                lines = s.Split(stringSeparators, StringSplitOptions.None);
                foreach (string work in lines)
                {
                    switch(nSorted)
                    {
                        case 0:
                            stringSeparators = new string[] { "=" };
                            string[] lineparts;
                            lineparts = work.Split(stringSeparators, StringSplitOptions.None);
                            if (lineparts.Length == 2)
                            {
                                // Resetting here drops any state built before the index line.
                                result = new WorkStationActiveProfile();
                                result.CurrentSelectedIndex = Int32.Parse(lineparts[1]);
                                nSorted++;
                            }
                            break;

                        case 1:
                            PROFILEENTRY activeProfile = new PROFILEENTRY();
                            string profileText = String.Join("\n", lines.Skip(Array.IndexOf(lines, work)));
                            activeProfile.TryParse(profileText.Substring(profileText.IndexOf('=') + 1).TrimStart());
                            result.ActiveProfile = activeProfile;
                            nSorted++;
                            break;
                    }

                    // Success requires a non-negative index and a non-empty Name. It is checked
                    // after every line and never set back to false.
                    if (result.CurrentSelectedIndex >= 0 && result.ActiveProfile.Name != null && !result.ActiveProfile.Name.Equals(String.Empty))
                    {
                        success = true;
                    }
                }
            }
            catch (NullReferenceException e)
            {
                LogMessages.Exception(e, "Error in WorkstationActiveProfile - cannot parse null string");
            }
            catch (ArgumentException e)
            {
                LogMessages.Exception(e, "Error splitting WorkstationActiveProfile string: " + s);
            }
            catch (FormatException e)
            {
                LogMessages.Exception(e, "Error parsing Int in WorkstationActiveProfile string: " + s);
            }
            catch (OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing Int in WorkstationActiveProfile string: " + s);
            }

            return success;
        }

    }

    [Serializable]
    public struct Value_WorkStationActiveProfile : IValue<WorkStationActiveProfile>, IEquatable<WorkStationActiveProfile>
    {
        WorkStationActiveProfile Value_;

        public override string ToString()
        {
            return Value_.ToString();
        }
        public Value_WorkStationActiveProfile(WorkStationActiveProfile value)
        {
            // Placeholder with index 0 and a default entry. It stays if the argument fails
            // validation.
            Value_ = new WorkStationActiveProfile();
            Value = value;
        }

        /// <summary>
        /// Access to the <see cref="WorkStationActiveProfile"/>.
        /// </summary>
        /// <remarks>
        /// Because Value returns a copy, rather than a reference to the original WorkStationActiveProfile,
        /// you cannot set any component of a Value directly.
        /// </remarks>
        public WorkStationActiveProfile Value
        {
            get { return Value_; }
            set
            {
                if (TryValidating(value))
                    Value_ = value;
            }
        }

        /// <summary>
        /// Try to parse the string into a <see cref="WorkStationActiveProfile"/> Value_WorkStationActiveProfile.
        /// </summary>
        public bool TryParsing(string s, out WorkStationActiveProfile result)
        {
            // The result depends only on s, because TryParse does not read instance state.
            return Value.TryParse(s, out result);
        }

        /// <summary>
        /// Determine if the <paramref name="other"/> is identical to the Value (using the ==).
        /// </summary>
        /// <param name="other">A WorkStationActiveProfile.</param>
        /// <returns>True if `other` is '=='.</returns>
        public bool Equals(WorkStationActiveProfile other)
        {
            return Value_.Equals(other);
        }

        /// <summary>
        /// The hash code is the <see cref="Value"/>'s hash.
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        
        /// <summary>
        /// Determine if the given value can be validated
        /// </summary>
        /// <param name="value">value to test validity against</param>
        /// <returns>true if validated</returns>
        public static bool TryValidate(WorkStationActiveProfile value)
        {
            // Only the index is checked, so an entry with a null or empty Name passes here even
            // though TryParse would report failure for it.
            if (value.CurrentSelectedIndex < 0)
            {
                return false;
            }
            return true;
        }

        public bool TryValidating(WorkStationActiveProfile value)
        {
            return TryValidate(value);
        }

        public WorkStationActiveProfile GetClone(WorkStationActiveProfile value)
        {
            return new WorkStationActiveProfile(value);
        }

    }

    /// <summary>
    /// Besides the current and default values, this control carries two Secured&lt;int&gt; holders,
    /// nReboot and nRebootEx.
    /// </summary>
    [Serializable]
    public sealed class WorkStationActiveProfile_Control : Writeable<WorkStationActiveProfile, Value_WorkStationActiveProfile>
    {
        /// <summary>
        /// A writeable control object on WorkStationActiveProfile aspect
        /// </summary>
        public WorkStationActiveProfile_Control(out Secured<int, Value_int> nRebootBits, out Secured<int, Value_int> nRebootExBits, out Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile> currentValue, out Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // New holders are handed to the caller through the out parameters. The caller and the
            // control then hold the same objects.
            this.nReboot = nRebootBits = new Secured<int, Value_int>();
            this.nRebootEx = nRebootExBits = new Secured<int, Value_int>();
        }

        /// <summary>
        /// A writeable control object on WorkStationActiveProfile aspect.
        /// Uses HasChanges, HasUpdated from `cousin`.
        /// </summary>
        public WorkStationActiveProfile_Control(out Secured<int, Value_int> nRebootBits, out Secured<int, Value_int> nRebootExBits, out Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile> currentValue, out Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile> defaultValue, WorkStationActiveProfile_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Shares the cousin's holder objects, so a change made through either control is seen
            // by both.
            nReboot = nRebootBits = cousin.nReboot;
            nRebootEx = nRebootExBits = cousin.nRebootEx;
        }

        /// <summary>
        /// A writeable control object on WorkStationActiveProfile aspect.
        /// Uses HasChanges, HasUpdated from `old`, as well as pointers to the two Secured values.
        /// </summary>
        public WorkStationActiveProfile_Control(WorkStationActiveProfile_Control old)
            : base(old)
        {
            // The copy shares the holders as well.
            nReboot = old.nReboot;
            nRebootEx = old.nRebootEx;
        }

        /// <summary>
        /// The validator (must be non-null.)
        /// </summary>
        /// <remarks>
        /// Hides the weaker "virtual" Validate() method in order to avoid (negligible) boxing
        /// of the value type.
        /// Does not require a <see cref="Value_WorkStationActiveProfile"/> object, but might
        /// be faster if a static method were available.
        /// </remarks>
        /// <param name="value">A <see cref="WorkStationActiveProfile"/> value to validate.</param>
        /// <returns>True if the value is valid.</returns>
        protected override bool Validate(WorkStationActiveProfile value) { return Value_WorkStationActiveProfile.TryValidate(value); }

        /// <summary>
        /// Readonly fixes only which holder is referenced. The holder's contents can still change.
        /// </summary>
        public readonly Secured<int, Value_int> nReboot;
        public readonly Secured<int, Value_int> nRebootEx;

    }

}
