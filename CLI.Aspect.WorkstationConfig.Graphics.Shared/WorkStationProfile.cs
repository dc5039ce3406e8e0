/*
 * Holds the workstation's graphics profiles and converts them to and from text. PROFILEENTRY is
 * one named profile with two capability integers; it is compared field by field and ordered by
 * name. WorkStationProfile is a list of entries plus the selected index. Its ToString writes a
 * "CurrentSelected = N" line followed by one "Profile = " block per entry, and its TryParse reads
 * that layout back, passing each entry's lines to PROFILEENTRY.TryParse. Both types are structs
 * with public fields, so copying a WorkStationProfile by assignment shares its list, while the
 * copy constructor builds a separate one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
 
namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    [Serializable]
    public struct PROFILEENTRY : IEquatable<PROFILEENTRY>, IComparable<PROFILEENTRY>
    {
        /// <summary>
        /// Each constant is a single bit (4096 and 8192), so the two can be combined with | without
        /// overlap.
        /// </summary>
        public static readonly int CapsForceCopySwap = 0x00001000;    /* 4096 */
        public static readonly int CapsNoOverlayPlanes = 0x00002000;    /* 8192 */

        /// <summary>
        /// Equals compares it with == (ordinal) and CompareTo orders by it; TryParse stores it
        /// trimmed.
        /// </summary>
        public string Name;
        public int Capabilities;
        public int CapabilitiesEx;

        public PROFILEENTRY(string name, int capability, int capabilityEx)
        {
            Name = name;
            Capabilities = capability;
            CapabilitiesEx = capabilityEx;
        }

        public PROFILEENTRY(PROFILEENTRY source)
        {
            Name = source.Name;
            Capabilities = source.Capabilities;
            CapabilitiesEx = source.CapabilitiesEx;
        }
        
        /// <summary>
        /// Overwrites this value in place; because this is a struct, calling it on a copy, such as
        /// a list element read into a local, leaves the original unchanged.
        /// </summary>
        public void CloneInfo(PROFILEENTRY source)
        {
            Name = source.Name;
            Capabilities = source.Capabilities;
            CapabilitiesEx = source.CapabilitiesEx;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes three "key = value" lines with no trailing newline, e.g. Name "A", 4096, 0 gives
        /// "Name = A\nCapability = 4096\nCapabilityEx = 0", which TryParse reads back.
        /// </summary>
        public override string ToString()
        {
            return
                String.Format("Name = {0}\n" +            
                              "Capability = {1}\n" +
                              "CapabilityEx = {2}", Name, Capabilities.ToString(), CapabilitiesEx.ToString());
        }

        /// <summary>
        /// Fills this entry from "key = value" lines and returns nothing; keys that are absent
        /// leave their fields as they were, and unknown keys are ignored. As a struct method it
        /// changes only the variable it is called on, so a caller that takes an entry out of a list
        /// must store it back.
        /// </summary>
        public void TryParse(string s)
        {
            try
            {
                string[] stringSeparators = new string[] { "\n" };  
                string[] lines;
                lines = s.Split(stringSeparators, StringSplitOptions.None);
                foreach (string work in lines)
                {
                    try
                    {
                        stringSeparators = new string[] { "=" };  
                        string[] line;
                        line = work.Split(stringSeparators, StringSplitOptions.None);
                        // Lines without exactly one '=' are skipped, which includes empty lines
                        // and a Name line whose text contains '='.
                        if (line.Length != 2)
                        {
                            continue;
                        }

                        switch (line[0].Trim())
                        {
                            case "Name":
                                Name = line[1].Trim();
                                break;
                            case "Capability":
                                // Int32.Parse accepts the spaces left around the split, so " 4096"
                                // gives 4096; a bad or overflowing number is logged and only that
                                // line is skipped.
                                Capabilities = Int32.Parse(line[1]);
                                break;
                            case "CapabilityEx":
                                CapabilitiesEx = Int32.Parse(line[1]);
                                break;
                        }
                    }
                    catch (ArgumentException e)
                    {
                        LogMessages.Exception(e, "Error splitting PROFILEENTRY string: " + work);
                        continue;
                    }
                    catch (FormatException e)
                    {
                        LogMessages.Exception(e, "Error parsing Int in PROFILEENTRY string: " + work);
                        continue;
                    }
                    catch (OverflowException e)
                    {
                        LogMessages.Exception(e, "Error parsing Int in PROFILEENTRY string: " + work);
                        continue;
                    }
                }
            }
            catch (ArgumentException e)
            {
                LogMessages.Exception(e, "Error splitting PROFILEENTRY string: " + s);
                return;
            }
        }

        /// <summary>
        /// Compares all three fields, so two entries with the same name but different capabilities
        /// are not equal.
        /// </summary>
        public bool Equals(PROFILEENTRY other)
        {
            return (other.Name == Name &&
                    other.Capabilities == Capabilities &&
                    other.CapabilitiesEx == CapabilitiesEx);
        }

        /// <summary>
        /// Orders by name only, so it can return 0 for entries that Equals treats as different.
        /// </summary>
        public int CompareTo(PROFILEENTRY other)
        {
            return Name.CompareTo(other.Name);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a PROFILEENTRY, including null, is unequal.
            if (!(obj is PROFILEENTRY))
                return false;
            return Equals((PROFILEENTRY)obj);
        }

        /// <summary>
        /// Both operators go through Equals(PROFILEENTRY), so == and Equals give the same answer.
        /// </summary>
        public static bool operator ==(PROFILEENTRY lhs, PROFILEENTRY rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(PROFILEENTRY lhs, PROFILEENTRY rhs)
        {
            return !lhs.Equals(rhs);
        }
    };


    [Serializable]
    public struct WorkStationProfile
    {
        /// <summary>
        /// Entries in order; Equals compares them position by position.
        /// </summary>
        public System.Collections.Generic.List<PROFILEENTRY> ProfileList;
        public int CurrentSelectedIndex;

        /// <summary>
        /// Starts with an empty list; TryParse passes -1 here to mean the index line has not been
        /// read.
        /// </summary>
        public WorkStationProfile(int currentSelectedIndex)
        {
            CurrentSelectedIndex = currentSelectedIndex;
            ProfileList = new List<PROFILEENTRY>();
        }

        /// <summary>
        /// Creates its own list before CloneInfo, so the copy does not share a list with source;
        /// the entries are structs and are copied into it.
        /// </summary>
        public WorkStationProfile(WorkStationProfile source)
        {
            ProfileList = new List<PROFILEENTRY>();
            CurrentSelectedIndex = -1;
            CloneInfo(source);
        }

        public void CloneInfo(WorkStationProfile source)
        {
            CurrentSelectedIndex = source.CurrentSelectedIndex;
            // Clears the existing list instead of replacing it, so any other WorkStationProfile
            // sharing this list sees the new entries too; both lists must be non-null.
            ProfileList.Clear();
            for (int i = 0; i < source.ProfileList.Count; i++)
            {
                ProfileList.Add(source.ProfileList[i]);
            }
        }

        /// <summary>
        /// Checks the index first, then whether the lists exist: two null lists are equal and one
        /// null list is unequal. Otherwise counts and entries must match in order, so the same
        /// entries in another order compare unequal.
        /// </summary>
        public bool Equals(WorkStationProfile workstationProfile)
        {
            // CurrentSelectedIndex
            if (CurrentSelectedIndex != workstationProfile.CurrentSelectedIndex)
            {
                return false;
            }

            // ProfileList
            if (ProfileList == null && workstationProfile.ProfileList != null)
            {
                return false;
            }

            if (ProfileList != null && workstationProfile.ProfileList == null)
            {
                return false;
            }

            if (ProfileList == null && workstationProfile.ProfileList == null)
            {
                return true;
            }

            if (ProfileList.Count != workstationProfile.ProfileList.Count)
            {
                return false;
            }

            for (int i = 0; i < ProfileList.Count; i++)
            {
                if (!ProfileList[i].Equals(workstationProfile.ProfileList[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // For index 1 with one entry "A", 4096, 0 the output is "CurrentSelected = 1\nProfile
            // = Name = A\nCapability = 4096\nCapabilityEx = 0\n".
            string s = "CurrentSelected = " + CurrentSelectedIndex.ToString() + '\n';

            foreach (PROFILEENTRY p in ProfileList)
            {
                s += "" + "Profile = " + p.ToString() + '\n'; ;
            }

            return s;
        }

        /// <summary>
        /// Reads no instance state. The first line gives the index from the text after '='. A
        /// later line starting with "Profile = " begins a new entry; other lines fill the latest
        /// one, and are skipped while there is none.
        /// </summary>
        public bool TryParse(string s, out WorkStationProfile result)
        {
            int nSorted = 0;
            result = new WorkStationProfile(-1);
            bool success = false;

            try
            {
                string[] stringSeparators = new string[] { "\n" };
                string[] lines;
                // Splitting the ToString example gives "CurrentSelected = 1", "Profile = Name =
                // A", "Capability = 4096", "CapabilityEx = 0" and a final empty line.
                lines = s.Split(stringSeparators, StringSplitOptions.None);

                foreach (string work in lines)
                {
                    // First we need to split the data
                    if (nSorted == 0)
                    {
                        // this is supposed to be the index of WorkStationProfile
                        stringSeparators = new string[] { "=" };
                        string[] lineparts;
                        // "CurrentSelected = 1" splits into "CurrentSelected " and " 1", which
                        // parses to 1. A first line without exactly one '=' leaves the index at
                        // -1, and a non-number throws FormatException, caught below.
                        lineparts = work.Split(stringSeparators, StringSplitOptions.None);
                        if (lineparts.Length == 2)
                        {
                            result.CurrentSelectedIndex = Int32.Parse(lineparts[1]);
                        }
                    }
                    else if (work.StartsWith("Profile = ", StringComparison.Ordinal))
                    {
                        // this is 0 or more PROFILEENTRY
                        string entryText = work.Replace("Profile = ", "");
                        // Removing "Profile = " turns "Profile = Name = A" into "Name = A", so the
                        // new entry's first line sets its name.
                        PROFILEENTRY entry = new PROFILEENTRY();
                        entry.TryParse(entryText);
                        result.ProfileList.Add(entry);
                    }
                    else if (result.ProfileList.Count > 0)
                    {
                        // Lines such as "Capability = 4096" belong to the entry begun last. The
                        // entry is read out, updated and written back because the list holds
                        // copies of the struct. The trailing empty line also arrives here and
                        // changes nothing.
                        int last = result.ProfileList.Count - 1;
                        PROFILEENTRY entry = result.ProfileList[last];
                        entry.TryParse(work);
                        result.ProfileList[last] = entry;
                    }

                    // Counts every line, so only the very first line is read as the index.
                    nSorted++;
                }

                // a valid profile must have the index set and at least one entry
                if (result.CurrentSelectedIndex >= 0 && result.ProfileList.Count > 0)
                {
                    // The index is not compared with the list length here; index 5 with one entry
                    // still succeeds.
                    success = true;
                }
            }
            catch (NullReferenceException e)
            {
                LogMessages.Exception(e, "Error in WorkstationProfile - cannot parse null string");
            }
            catch (ArgumentException e)
            {
                LogMessages.Exception(e, "Error splitting WorkstationProfile string: " + s);
            }
            catch (FormatException e)
            {
                LogMessages.Exception(e, "Error parsing Int in WorkstationProfile string: " + s);
            }
            catch (OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing Int in WorkstationProfile string: " + s);
            }

            // result goes out even when success is false, holding whatever was read before the
            // failure.
            return success;
        }
    };

}
