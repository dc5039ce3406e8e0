/*
 * Holds the serializable value types for 3D application profiles and their text forms.
 * Application3D is a record of four strings, and its TryParse reads back the text its ToString
 * writes. Application3DList writes its records after a property name; its TryParse cuts that text
 * into items and hands each one to Application3D.TryParse. GetProfileDataTable decodes the
 * ProfileData string into a table of groups by device, and GetProfileDataTableByGPU swaps the two
 * levels of that table. The Value_ structs implement IValue by storing a copy whenever a value
 * passes TryValidating, so later changes to the caller's list do not reach the stored value.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
// =============================================================================
// These files are part of the 3D Gaming CLI
// =============================================================================
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// Wraps a list of mode numbers. Both constructors copy the list, and a null source gives an
    /// empty list rather than null.
    /// </summary>
    [Serializable]
    public struct CrossFireModeSet
    {

        public List<int> CrossFireModes;

        public CrossFireModeSet(List<int> s)
        {
            if (s != null) { CrossFireModes = new List<int>(s); }
            else { CrossFireModes = new List<int>(); }
        }

        public CrossFireModeSet(CrossFireModeSet input)
        {
            if (input.CrossFireModes != null) { CrossFireModes = new List<int>(input.CrossFireModes); }
            else { CrossFireModes = new List<int>(); }
        }
    }

    [Serializable]
    public struct Value_CrossFireModeSet : IValue<CrossFireModeSet>, IEquatable<CrossFireModeSet>
    {
        //------------------------------
        #region IValue type casting support
        //
        // SUPPORT IS COMMON FOR ALL IMPLEMENTATIONS
        //
        ////////////////////////////////
        // Value where the data is stored inside the value type.
        //
        private CrossFireModeSet Value_;

        /// <summary>Over-ride the standard <see cref="Object.ToString()"/>
        /// method to return the stringified version of the <see cref="Value"/>.</summary>
        /// <returns>Stringified version of the <see cref="Value"/>.</returns>
        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Initializes a new instance of an Value_CrossFireModeSet with a Value already set.
        /// </summary>
        /// <param name="value"></param>
        public Value_CrossFireModeSet(CrossFireModeSet value)
        {
            // Value_ is assigned first so the struct is fully assigned before the Value setter, an
            // instance member, runs. The setter then stores a copy of value.
            Value_ = new CrossFireModeSet();
            Value = value;
        }

        public CrossFireModeSet Value
        {
            get
            {
                return Value_;
            }
            set
            {
                if (TryValidating(value))
                {
                    // GetClone builds a new list, so the stored set never shares its list with the
                    // caller.
                    Value_ = GetClone(value);
                }
            }
        }

        public static bool TryParse(string s, out CrossFireModeSet result)
        {
            result = new CrossFireModeSet();
            return true;
        }

        public bool TryParsing(string s, out CrossFireModeSet result)
        {
            return TryParse(s, out result);
        }

        public override bool Equals(object obj)
        {
            return false;
        }
        public bool Equals(CrossFireModeSet obj)
        {
            return false;
        }
        public override int GetHashCode()
        {
            return 0;
        }

        public static bool TryValidate(CrossFireModeSet value)
        {
            return true;
        }
        public bool TryValidating(CrossFireModeSet value)
        {
            return TryValidate(value);
        }

        public CrossFireModeSet GetClone(CrossFireModeSet value)
        {
            return new CrossFireModeSet(value);
        }


        #endregion // IValue type casting support
        //------------------------------

    }

    /// <summary>
    /// Describes one application profile as four strings. None of them is required, and a default
    /// instance has all four set to null.
    /// </summary>
    [Serializable]
    public struct Application3D : IEquatable<Application3D>, IComparable<Application3D>
    {
        private string FileName_;

        /// <summary>
        /// Get or set the file name
        /// </summary>
        public string FileName
        {
            get { return FileName_; }
            set
            {
                if (!string.Equals(FileName_, value))
                {
                    FileName_ = value;
                }
            }
        }

        private string Path_;
        /// <summary>
        /// Get or set the path name
        /// </summary>
        public string Path
        {
            get { return Path_; }
            set
            {
                if (!string.Equals(Path_, value))
                {
                    Path_ = value;
                }
            }
        }

        private string ProfileName_;
        /// <summary>
        /// Get or set the profile name
        /// </summary>
        public string ProfileName
        {
            get { return ProfileName_; }
            set
            {
                if (!string.Equals(ProfileName_, value))
                {
                    ProfileName_ = value;
                }
            }
        }

        private string ProfileData_;
        /// <summary>
        /// Gets or sets the profile data for this app.
        /// </summary>
        public string ProfileData
        {
            get { return ProfileData_; }
            set
            {
                if (!string.Equals(ProfileData_, value))
                {
                    ProfileData_ = value;
                }
            }
        }

        /// <summary>
        /// DO NO USE THIS!!! This is just for internal deep copy.
        /// </summary>
        public Application3D(Application3D app)
        {
            // Strings are immutable, so copying the four references gives an independent copy.
            // Application3DList uses this constructor for every item it copies.
            FileName_ = app.FileName_;
            Path_ = app.Path_;
            ProfileName_ = app.ProfileName_;
            ProfileData_ = app.ProfileData_;
        }

        #region IEquatable<Application3D> Members

        /// <summary>
        /// Determines whether the specified object instances are considered equal.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(Application3D other)
        {
            bool ret = false;

            // All four fields are compared, and two null fields count as equal. The comparison is
            // ordinal and case-sensitive.
            if (string.Equals(FileName_, other.FileName_)
                 && string.Equals(Path_, other.Path_)
                 && string.Equals(ProfileName_, other.ProfileName_)
                 && string.Equals(ProfileData_, other.ProfileData_))
            {
                ret = true;
            }
            return ret;
        }

        #endregion

        #region Standard overrides

        public override bool Equals(object obj)
        {
            // Only another boxed Application3D can be equal. A string or any other type gives
            // false before any field is compared.
            if (null == obj || obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((Application3D)obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // TryParse reads this form back, trimming white space around keys and values. For
            // example, "Path = C:\My Games" comes back as "C:\My Games".
            return "FileName = " + FileName_ +
                 "\nPath = " + Path_ +
                 "\nProfileName = " + ProfileName_ +
                 "\nProfileData = " + ProfileData_;
        }

        #endregion

        /// <summary>
        /// Try to parse a Application3D object.
        /// </summary>
        /// <param name="s">Input string</param>
        /// <param name="result"></param>
        /// <returns>Whether we can successfully parse an Application3D object.</returns>
        public static bool TryParse(string s, out Application3D result)
        {
            result = new Application3D();

            try
            {
                // Keys and values are trimmed of surrounding white space. A null s throws here and
                // ends as false.
                string compact = s;
                char[] newLineSep = { '\n' };
                // Only '\n' separates lines. With "\r\n" input the trailing '\r' is removed by the
                // Trim below, and a value that itself contains '\n' is cut into separate lines.
                string[] strArray = compact.Split(newLineSep);
                foreach (string str in strArray)
                {
                    char[] equalSep = { '=' };
                    // For the line "ProfileData = A==1::x", strItem is ["ProfileData", "A==1::x"],
                    // because the split stops after the first '='.
                    string[] strItem = Array.ConvertAll(str.Split(equalSep, 2), item => item.Trim());
                    // Lines without '=' are skipped, as are unknown or differently cased keys. The
                    // key ends at the first '='. Missing keys stay null, and success is returned
                    // even when nothing matched.
                    if (strItem.Length == 2)
                    {
                        switch (strItem[0])
                        {
                            case "FileName":
                                {
                                    result.FileName_ = strItem[1];
                                    break;
                                }
                            case "Path":
                                {
                                    result.Path_ = strItem[1];
                                    break;
                                }
                            case "ProfileName":
                                {
                                    result.ProfileName_ = strItem[1];
                                    break;
                                }
                            case "ProfileData":
                                {
                                    result.ProfileData_ = strItem[1];
                                    break;
                                }
                        }
                    }
                }
                return true;
            }
            catch (NullReferenceException e)
            {
                LogMessages.Exception(e, "Error in Application3D - cannot parse null string");
            }
            catch (ArgumentException e)
            {
                LogMessages.Exception(e, "Error splitting Application3D string: " + s);
            }
            catch (FormatException e)
            {
                LogMessages.Exception(e, "Error parsing Int in Application3D string: " + s);
            }
            catch (OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing Int in Application3D string: " + s);
            }
            return false;
        }

        /// <summary>
        /// Both operators defer to Equals(Application3D), so two instances compare equal exactly
        /// when all four strings match ordinally.
        /// </summary>
        public static bool operator ==(Application3D Obj1, Application3D obj2)
        {
            return (Obj1.Equals(obj2));
        }

        public static bool operator !=(Application3D Obj1, Application3D Obj2)
        {
            return (!Obj1.Equals(Obj2));
        }

        /// <summary>
        /// Gets the profile data as a 2 level table.
        /// </summary>
        /// <returns>2 level table as a SortedDictionary</returns>
        public SortedDictionary<string, SortedDictionary<string, string>> GetProfileDataTable()
        {
            // ProfileData is read as groups separated by "$$". Each group is "key==entries", the
            // entries are separated by ";;", and each entry is "device::value". For
            // "A==1::x;;y$$B==z" the result is {A: {0xFFFF: y, 1: x}, B: {0xFFFF: z}, CFM_EXE:
            // {0xFFFF: ""}}.
            SortedDictionary<string, SortedDictionary<string, string>> dictionary = new SortedDictionary<string, SortedDictionary<string, string>>();
            // Null, empty or all-white-space data returns an empty table, without the CFM_EXE
            // entry that is added below.
            if (null != ProfileData_ && !string.Empty.Equals(ProfileData_.Trim()))
            {
                foreach (string group in ProfileData_.Split(new string[] { "$$" }, StringSplitOptions.RemoveEmptyEntries))
                {


                    // In a group with no "==", IndexOf returns -1, and Substring then throws
                    // ArgumentOutOfRangeException out of this method. Empty groups, such as those
                    // from "$$$$", are dropped by RemoveEmptyEntries.
                    string key = group.Substring(0, group.IndexOf("=="));
                    foreach (string profile in group.Substring(group.IndexOf("==") + 2).Split(new string[] { ";;" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string deviceString = "";
                        string valueString = "";
                        // The test is 0 < IndexOf, so an entry that starts with "::" has no device
                        // part. It is stored whole, "::" included, under "0xFFFF".
                        if (0 < profile.IndexOf("::"))
                        {
                            deviceString = profile.Substring(0, profile.IndexOf("::"));
                            valueString = profile.Substring(profile.IndexOf("::") + 2);
                        }
                        else
                        {
                            deviceString = "0xFFFF";
                            valueString = profile;
                        }
                        if (!dictionary.ContainsKey(key))
                        {
                            dictionary.Add(key, new SortedDictionary<string, string>());
                        }
                        // When a device repeats within one group, the last value wins:
                        // "1::a;;1::b" leaves 1 mapped to b.
                        if (!dictionary[key].ContainsKey(deviceString))
                        {
                            dictionary[key].Add(deviceString, valueString);
                        }
                        else
                        {
                            dictionary[key][deviceString] = valueString;
                        }
                    }
                }   

                // When no group supplies CFM_EXE, it is added with one empty value under "0xFFFF",
                // so a lookup on non-empty data always finds that key.
                if (!dictionary.ContainsKey("CFM_EXE"))
                {
                    dictionary.Add("CFM_EXE", new SortedDictionary<string, string>());
                    dictionary["CFM_EXE"].Add("0xFFFF", String.Empty);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Gets the profile data as a 2 level table.
        /// </summary>
        /// <returns>2 level table as a SortedDictionary</returns>
        public SortedDictionary<string, SortedDictionary<string, string>> GetProfileDataTableByGPU()
        {
            // Swaps the two key levels of GetProfileDataTable, putting the device first and the
            // group second. The example there becomes {0xFFFF: {A: y, B: z, CFM_EXE: ""}, 1: {A:
            // x}}. Empty profile data gives an empty table, and a group with no "==" throws in the
            // same way.
            SortedDictionary<string, SortedDictionary<string, string>> tradTable = GetProfileDataTable();
            SortedDictionary<string, SortedDictionary<string, string>> table = new SortedDictionary<string, SortedDictionary<string, string>>();
            foreach (KeyValuePair<string, SortedDictionary<string, string>> fixedPipeGroup in tradTable)
            {
                foreach (KeyValuePair<string, string> fixedPipeSettings in fixedPipeGroup.Value)
                {
                    if (!table.ContainsKey(fixedPipeSettings.Key))
                    {
                        table.Add(fixedPipeSettings.Key, new SortedDictionary<string, string>());
                    }
                    if (!table[fixedPipeSettings.Key].ContainsKey(fixedPipeGroup.Key))
                    {
                        table[fixedPipeSettings.Key].Add(fixedPipeGroup.Key, fixedPipeSettings.Value);
                    }
                    else
                    {
                        table[fixedPipeSettings.Key][fixedPipeGroup.Key] = fixedPipeSettings.Value;
                    }
                }
            }
            return table;
        }

        public int CompareTo(Application3D other)
        {
            // Orders by FileName and uses Path only to break a tie. Trailing backslashes are
            // ignored, so "C:\Games\" and "C:\Games" compare equal, and string.CompareTo compares
            // using the current culture.
            int retVal = 1;
            if ((FileName != null) && (other.FileName != null))
            {
                retVal = FileName.TrimEnd('\\').CompareTo(other.FileName.TrimEnd('\\'));
            }
            if ((retVal == 0) && (Path != null) && (other.Path != null))
            {
                retVal = Path.TrimEnd('\\').CompareTo(other.Path.TrimEnd('\\'));
            }
            return retVal;
        }
    }

    /// <summary>
    /// Application3DList
    /// </summary>
    [Serializable]
    public struct Application3DList : IEquatable<Application3DList>
    {
        #region constants

        /// <summary>
        /// ToString writes the property name, then '=', then each item followed by ';'. TryParse
        /// expects that same layout.
        /// </summary>
        private const string Application3DList_Property = "Application3DList";
        private const char appSeperator = '=';
        private const char itemSeperator = ';';

        #endregion constants

        #region member variables

        private List<Application3D> Application3DList_;

        /// <summary>
        /// Initialized_ is false only in a default instance, and only until Application3DProfiles
        /// is read or set or InitializeIfNeeded runs. The == and != operators use it to tell an
        /// unset list from an empty one.
        /// </summary>
        private bool Initialized_;

        #endregion member variables

        /// <summary>
        /// The getter creates the list on first use. Because this is a struct, that creation sticks
        /// only when the property is read on a variable. On a copy, such as a value returned by
        /// another property, the new list is lost.
        /// </summary>
        public List<Application3D> Application3DProfiles {
            get { InitializeIfNeeded();return Application3DList_; }
            // The setter keeps the given list itself, not a copy, so the caller's later changes
            // show through.
            set { Application3DList_ = value; Initialized_ = true; }
        }

        #region Constructor

        /// <summary>
        /// do not use this
        /// </summary>
        public Application3DList(Application3DList input)
        {
            // Each item is copied with Application3D's copy constructor. An unset input gives an
            // empty, initialized list.
            Application3DList_ = new List<Application3D>();
            if (input.Application3DList_ != null)
            {
                foreach (Application3D app in input.Application3DList_)
                {
                    Application3DList_.Add(new Application3D(app));
                }
            }
            Initialized_ = true;
        }

        public Application3DList(List<Application3D> Application3DList)
        {
            // Copies the same way as the constructor above, but from a plain list; null gives an
            // empty list.
            Application3DList_ = new List<Application3D>();

            if (Application3DList != null)
            {
                foreach (Application3D app in Application3DList)
                {
                    Application3DList_.Add(new Application3D(app));
                }
            }
            Initialized_ = true;
        }

        #endregion

        #region function methods

        public void InitializeIfNeeded()
        {
            if (!Initialized_)
            {
                Application3DList_ = new List<Application3D>();
                Initialized_ = true;
            }
        }

        #endregion function methods

        #region IEquatable<Application3DList> Members

        /// <summary>
        /// Determines whether the specified object instances are considered equal.
        /// </summary>
        public bool Equals(Application3DList other)
        {
            bool equalFlag = false;

            try
            {
                // Equality is by position: both lists need the same count, and each pair must be
                // equal under Application3D.Equals. The same apps in another order are therefore
                // unequal. An unset list on this side gives false. On the other side, reading its
                // Count throws; the exception is logged and the result is also false.
                if (Application3DList_ != null)
                {
                    if (other.Application3DList_.Count.Equals(this.Application3DList_.Count))
                    {
                        equalFlag = true;
                        for (int index = 0; index < other.Application3DList_.Count; index++)
                        {
                            if (!other.Application3DProfiles[index].Equals(this.Application3DProfiles[index]))
                            {
                                equalFlag = false;
                                break;
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return equalFlag;
        }

        #endregion

        #region Standard overrides

        public override bool Equals(object obj)
        {
            return (((null != obj) && (this.GetType() == obj.GetType()) && Equals((Application3DList)obj)));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // One app with FileName a and Path b gives "Application3DList=FileName = a\nPath =
            // b\nProfileName = \nProfileData = ;", with the null fields written as nothing.
            StringBuilder ret = new StringBuilder();
            ret.Append(Application3DList_Property);
            ret.Append(appSeperator);
            for (int i = 0; i < Application3DProfiles.Count; i++)
            {
                ret.Append(Application3DProfiles[i].ToString());
                ret.Append(itemSeperator);
            }
            return ret.ToString();
        }
        
        #endregion
        
        /// <summary>
        /// Skips the property name before the first '=' and splits the rest into items at each ';'
        /// that precedes FileName.
        /// Parsing stops with false at the first failing piece but keeps the items added before it.
        /// Empty input gives false, and a null s throws here without being caught.
        /// </summary>
        public static bool TryParse(string s, out Application3DList result)
        {
            bool retValue = false;
            result = new Application3DList();
            char[] spe = { appSeperator };
            // Worked example: "Application3DList=FileName = a;FileName = b;" splits at the first
            // '=' into the name and a body, and the final ';' is dropped. The name and body are
            // joined with ';', and splitting on ";FileName" gives ["Application3DList", " = a", "
            // = b"]. Piece 0 is the name, which is not checked. Each later piece gets "FileName"
            // back before it is parsed.
            string[] head = s.Split(spe, 2);
            string body = (head.Length == 2) ? head[1] : string.Empty;
            if (body.EndsWith(itemSeperator.ToString())) { body = body.Substring(0, body.Length - 1); }
            // An item boundary needs ";FileName", so the ";;" and "$$" inside ProfileData do not
            // cut items, but a value containing ";FileName" would.
            string[] ss = (head[0] + itemSeperator + body).Split(new string[] { itemSeperator + "FileName" }, StringSplitOptions.None);
            // With no items, as in "Application3DList=", the result is true and result stays
            // uninitialized, because Application3DProfiles is read only when an item is added.
            retValue = (head.Length == 2);
            Application3D tempApp;
            for (int i = 1; i < ss.Length; i++)
            {
                if (Application3D.TryParse("FileName" + ss[i], out tempApp))
                {
                    // result is an out variable, so the lazy initialization in
                    // Application3DProfiles lands on result itself rather than on a copy.
                    result.Application3DProfiles.Add(tempApp);
                    retValue = true;
                }
                else
                {
                    retValue = false;
                    break;
                }
            }

            return retValue;
        }

        public static bool operator ==(Application3DList Obj1, Application3DList obj2)
        {
            // Two unset lists count as equal, and an unset list never equals a set one, even an
            // empty set one. In every other case Equals decides.
            if (!Obj1.Initialized_ && !obj2.Initialized_) { return true; }
            if (!Obj1.Initialized_ || !obj2.Initialized_) { return false; }
            return (Obj1.Equals(obj2));
        }

        public static bool operator !=(Application3DList Obj1, Application3DList Obj2)
        {
            if (!Obj1.Initialized_ && !Obj2.Initialized_) { return false; }
            if (!Obj1.Initialized_ || !Obj2.Initialized_) { return true; }
            return (!Obj1.Equals(Obj2));
        }
    }

    [Serializable]
    public struct Value_Application3DList : IValue<Application3DList>, IEquatable<Application3DList>
    {
        //------------------------------
        #region IValue type casting support
        //
        // SUPPORT IS COMMON FOR ALL IMPLEMENTATIONS
        //
        ////////////////////////////////
        // Value where the data is stored inside the value type.
        //
        private Application3DList Value_;

        public Application3DList Value
        {
            get
            {
                return Value_;
            }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of an Value_Application3DList with a Value already set.
        /// </summary>
        /// <param name="value"></param>
        public Value_Application3DList(Application3DList value)
        {
            // Value_ is assigned before the Value setter runs, so the struct is fully assigned.
            // GetClone copies through Application3DList's copy constructor, so even an unset value
            // is stored as an initialized, empty list.
            Value_ = new Application3DList();
            Value = value;
        }

        public override string ToString()
        {
            // TryParsing reads the text form that this ToString writes, through
            // Application3DList's own ToString and TryParse.
            return Value_.ToString();
        }

        public bool TryParsing(string s, out Application3DList result)
        {
            return Application3DList.TryParse(s, out result);
        }

        public bool Equals(Application3DList other)
        {
            // Compares through Application3DList.Equals rather than its == operator, so the
            // unset-list rule of the operators does not apply here.
            return (Value_.Equals(other));
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static bool TryValidate(Application3DList value)
        {
            return true;
        }

        public bool TryValidating(Application3DList value)
        {
            return TryValidate(value);
        }

        public Application3DList GetClone(Application3DList value)
        {
            return new Application3DList(value);
        }
        #endregion // IValue type casting support
        //------------------------------

    }
}
