#region using

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.Generic;
using System.Text;

#endregion

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    /// <summary>
    /// This immutable structure holds the list of PowerXpress application objects.
    /// </summary>
    [Serializable]
    public struct PXApplicationList
    {
        // File header structure format
        // This is an opaque structure - not to be manipulated by the caller.
        private const string PXApplicationList_Structure = "PXApplicationList";

        //Aplication and item separator constants.
        private const char appSeperator = '=';
        /// <summary>
        /// Both characters are split points in TryParse. Neither may occur in
        /// PXApplication.ToString output, or the list will not read back as written.
        /// </summary>
        private const char itemSeperator = ';';


        #region private Methods

        #region public Properties

        /// <summary>
        /// List of PowerXpress Applications as a generic list.
        /// </summary>
        private List<PXApplication> PXApplicationList_;

        /// <summary>
        /// Number of PX applications in the list.
        /// </summary>
        private int numApplications_;

        /// <summary>
        /// Default constructor used to track the initialized status.
        /// </summary>
        private bool Initialized_;

        //Returns the number of PowerXpress applications in the list.
        public int NumberOfPXApplications
        {
            // Fixed when a constructor runs, and 0 for a default instance. Items added later
            // through PXApplicationsList or TryParse are not counted here.
            get { return numApplications_; }
        }

        /// <summary>
        /// Returns a list of PX Application objects containing the information of all 
        /// the PowerXpress application.
        /// </summary>
        public List<PXApplication> PXApplicationsList
        {
            get
            {
                // In a struct, this initialization only lasts when the getter runs on a variable.
                // On a copy, such as a by-value parameter, the new list is lost with the copy.
                // When the setter stored null after initialization, null is returned.
                InitializeIfNeeded();
                return PXApplicationList_;
            }
            // The setter does not set Initialized_. A list assigned to a default instance is
            // replaced by a new empty one on the next get, because InitializeIfNeeded still sees
            // the instance as uninitialized.
            set { PXApplicationList_ = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor to create an instance of PXApplicationList_ structure with 
        /// the provided copy of PXApplicationList_ structure object.
        /// </summary>
        public PXApplicationList(PXApplicationList input)
        {
            PXApplicationList_ = new List<PXApplication>();
            // The getter gives an uninitialized input an empty list, so null is seen only when the
            // setter stored null. A null list yields an empty copy.
            if (input.PXApplicationsList != null)
            {
                foreach (PXApplication paList in input.PXApplicationsList)
                {
                    // Each element goes through the PXApplication copy constructor into a new
                    // List, so this list never shares the input's List instance.
                    PXApplicationList_.Add(new PXApplication(paList));
                }
            }
            numApplications_ = PXApplicationList_.Count;
            Initialized_ = true;
        }

        /// <summary>
        /// Constructor to create an instance of PXApplicationList_ structure with
        /// the provided PXApplicationList_ application object.
        /// </summary>
        public PXApplicationList(List<PXApplication> pxApplications)
        {
            PXApplicationList_ = new List<PXApplication>();
            // A null argument gives an initialized empty list rather than a default one, so ==
            // treats the result as different from a default instance.
            if (pxApplications != null)
            {
                foreach (PXApplication paList in pxApplications)
                {
                    PXApplicationList_.Add(new PXApplication(paList));
                }
            }
            numApplications_ = PXApplicationList_.Count;
            Initialized_ = true;
        }

        #endregion

        /// <summary>
        /// This method Initializes the required attributes of the PXApplicationList structure.
        /// </summary>
        public void InitializeIfNeeded()
        {
            if (!Initialized_)
            {
                // The list is created lazily because a default struct value skips the constructors
                // and leaves the field null. This does nothing once Initialized_ is set, even if
                // the list was later set to null.
                PXApplicationList_ = new List<PXApplication>();
                Initialized_ = true;
            }
        }

        /// <summary>
        /// This method copies the application list of the given input PxApplicationlist_ structure
        /// and returns true on success.
        /// </summary>
        public bool CloneInfo(PXApplicationList input)
        {
            bool status = false;
            try
            {
                // This reads the field directly, not through the initializing getter. For a
                // default input the field is null, so the List constructor throws
                // ArgumentNullException; it is logged, false is returned, and this list is left as
                // it was. Only the list is copied, not its elements, and numApplications_ and
                // Initialized_ are not changed.
                PXApplicationList_ = new List<PXApplication>(input.PXApplicationList_);
                status = true;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return status;
        }

        /// <summary>
        /// This method checks whether particular record (ApplicationName, ApplicationPath, Version)
        /// is duplicate or not.
        /// Returns 'True' in record already exists in PxApp List_ and return 'index',
        /// else returns 'False' with index '-1'.
        /// </summary>
        public bool IsDuplicateRecord(PXApplication inputObject, out int index)
        {
            // The getter initializes a default instance, so an uninitialized list finds nothing
            // and returns -1 instead of throwing. A match needs all three fields equal, and the
            // first match wins.
            foreach (PXApplication item in PXApplicationsList)
                if ((item.ApplicationName == inputObject.ApplicationName) && (item.ApplicationPath == inputObject.ApplicationPath) && (item.Version == inputObject.Version))
                {
                    // The index comes from IndexOf, which uses PXApplication's own equality rather
                    // than the name, path and version match above. It scans the list a second
                    // time.
                    index = PXApplicationList_.IndexOf(item);
                    return true;
                }
            index = -1;
            return false;
        }

        #endregion
        #region Equals and Operators

        /// <summary>
        /// This method returns true if the givrn input PxApplicationlist_ structure
        /// object is equal to this objects are equal. 
        /// </summary>
        public bool Equals(PXApplicationList input)
        {
            bool status = false;

            try
            {
                // Equal means the same count and pairwise Equals in the same order, so the same
                // items in another order are unequal. A list stored as null throws here, which is
                // logged and gives false. The getter initializes a default value on either side,
                // so two default lists compare equal.
                if (input.PXApplicationsList.Count.Equals(PXApplicationsList.Count))
                {
                    status = true;
                    for (int i = 0; i < input.PXApplicationsList.Count; i++)
                    {
                        if (!input.PXApplicationsList[i].Equals(PXApplicationsList[i]))
                        {
                            status = false;
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return status;
        }

        /// <summary>
        /// This method returns true if the given input obj is not null and of the same
        /// type and the input obj is equal to this object. 
        /// </summary>
        public override bool Equals(object obj)
        {
            // obj must be a boxed PXApplicationList; any other type gives false before the cast is
            // tried.
            return ((obj != null) && (GetType() == obj.GetType()) && Equals((PXApplicationList)obj));
        }

        /// <summary>
        /// This method returns a hash code for this object.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// This method returns the string representation of the application list.
        /// </summary>
        public override string ToString()
        {
            //Add the first list element
            StringBuilder strPXList = new StringBuilder();
            // Output is the header, '=', then each item followed by ';'. With items a and b this
            // gives "PXApplicationList=a;b;"; with none it gives just "PXApplicationList=".
            strPXList.Append(PXApplicationList_Structure);
            //Append the application separator
            strPXList.Append(appSeperator);
            //Add each elements of the array to the list
            for (int i = 0; i < PXApplicationsList.Count; i++)
            {
                strPXList.Append(PXApplicationsList[i].ToString());
                strPXList.Append(itemSeperator);
            }
            //Return the string representation of the PXApplicationList object.
            return strPXList.ToString();

        }

        /// <summary>
        /// This method parses the given input string in to out variable result.
        /// </summary>
        public static bool TryParse(string s, out PXApplicationList result)
        {
            bool status = false;
            // result is a local out variable, so the initialization done by the PXApplicationsList
            // getter stays on it. Its NumberOfPXApplications stays 0 whatever is added.
            result = new PXApplicationList();

            char[] seperator = new char[] { appSeperator, itemSeperator };
            // Splitting on both '=' and ';' makes the header one token and each item one token. An
            // item whose ToString contains either character is cut into several tokens. A null s
            // throws here, and nothing in this method catches it.
            string[] token = s.Split(seperator);
            // Token 0 is the header and is skipped without being checked. Every later token must
            // parse, including the empty one left after the trailing ';' that ToString writes.
            // With no separator at all the loop never runs, and the method returns false with a
            // default result.
            for (int i = 1; i < token.Length; i++)
            {
                PXApplication pApp;
                if (PXApplication.TryParse(token[i], out pApp))
                {
                    result.PXApplicationsList.Add(pApp);
                    status = true;
                }
                else
                {
                    // The loop stops at the first token that fails. Items already added stay in
                    // result, so a false return can still carry a partial list.
                    status = false;
                    break;
                }
            }
            return status;
        }

        /// <summary>
        /// This method returns true if both input structures are same, otherwise
        /// returns false.
        /// </summary>
        public static bool operator ==(PXApplicationList pxAppListObj1, PXApplicationList pxAppListobj2)
        {
            //If both objects are not initialized return same.
            if (!pxAppListObj1.Initialized_ && !pxAppListobj2.Initialized_)
                return true;

            //if one of the input object is not initialized return different.
            if (!pxAppListObj1.Initialized_ || !pxAppListobj2.Initialized_)
                return false;

            // Reached only when both are initialized. Here a default instance and an initialized
            // empty list compare unequal. Equals reports the same pair as equal, because the
            // getter gives the default one an empty list.
            return pxAppListObj1.Equals(pxAppListobj2);
        }

        /// <summary>
        /// This method returns true if both input input structures are not equal,
        /// otherwise returns false. 
        /// </summary>
        public static bool operator !=(PXApplicationList pxAppListObj1, PXApplicationList pxAppListObj2)
        {
            //If both objects are not initialized return equal.
            if (!pxAppListObj1.Initialized_ && !pxAppListObj2.Initialized_)
                return false;

            //if one of the input object is not initialized return different.
            if (!pxAppListObj1.Initialized_ || !pxAppListObj2.Initialized_)
                return true;

            // Mirrors the == operator branch for branch, so != is always its negation.
            return !pxAppListObj1.Equals(pxAppListObj2);
        }

        #endregion
    }

    #region Value_PXApplicationList_ 

    /// <summary>
    /// This immutable structure holds the value PXApplicationList
    /// </summary>
    [Serializable]
    public struct Value_PXApplicationList : IValue<PXApplicationList>, IEquatable<PXApplicationList>
    {
        /// <summary>
        /// This variable stores the value for which this structure was created
        /// </summary>
        private PXApplicationList Value_;

        /// <summary>
        /// This property returns the value set for the current instance.
        /// </summary>
        public PXApplicationList Value
        {
            get
            {
                return Value_;
            }
            set
            {
                if (TryValidating(value))
                {
                    // TryValidate accepts every value, so every assignment stores a copy made by
                    // the copy constructor. Adding to or removing from the caller's list
                    // afterwards does not change Value_.
                    Value_ = GetClone(value);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Value_PXApplicationList"/> structure.
        /// </summary>
        /// <param name="value">The value.</param>
        public Value_PXApplicationList(PXApplicationList value)
        {
            // A struct constructor must assign every field before it can call an instance member
            // such as the Value setter, so the field is assigned first.
            Value_ = new PXApplicationList();
            Value = value;
        }

        /// <summary>
        /// This method returns the current value in string format.
        /// </summary>
        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// This method checks the equality of the current internal value with the specified object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Value_PXApplicationList)
            {
                return (Value_.Equals(((Value_PXApplicationList)obj).Value_));
            }
            return (Value_.Equals(obj));
        }

        /// <summary>
        /// This method checks the equality of the current internal value with the specified object.
        /// </summary>
        public bool Equals(PXApplicationList obj)
        {
            return (Value_.Equals(obj));
        }

        /// <summary>
        /// This method returns a hash code for the current internal value.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// This method validates the input value.
        /// </summary>
        public static bool TryValidate(PXApplicationList value)
        {
            // Accepts every value, including a default, uninitialized list.
            return true;
        }

        /// <summary>
        /// This method validates the input value.
        /// </summary>
        public bool TryValidating(PXApplicationList value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// This method parses the given input string in to out variable value.
        /// </summary>
        public static bool TryParse(string s, out PXApplicationList result)
        {
            return PXApplicationList.TryParse(s, out result);
        }

        /// <summary>
        /// This method parses the given input string in to out variable value.
        /// </summary>
        public bool TryParsing(string s, out PXApplicationList result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// This method returns a clone of the input value.
        /// </summary>
        public PXApplicationList GetClone(PXApplicationList value)
        {
            return new PXApplicationList(value);
        }
    }

    #endregion

    /// <summary>
    /// This class creates a serializable property of PXApplicationList_ class.
    /// </summary>
    [Serializable]
    public sealed class PXApplicationList_Property : Writeable<PXApplicationList, Value_PXApplicationList>
    {
        public static readonly string MyName = @"PXApplicationList_Property";

        /// <summary>
        /// Initializes member variables.
        /// </summary>
        internal PXApplicationList_Property(
            string name,
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<PXApplicationList, Value_PXApplicationList> currentValue,
            out Secured<PXApplicationList, Value_PXApplicationList> defaultValue) :
            base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }
        internal PXApplicationList_Property(
            PXApplicationList_Property cousin,
            out Secured<PXApplicationList, Value_PXApplicationList> currentValue,
            out Secured<PXApplicationList, Value_PXApplicationList> defaultValue) :
            base(cousin, out currentValue, out defaultValue)
        {
        }
        internal PXApplicationList_Property(
            PXApplicationList_Property old) :
            base(old)
        {
        }

        /// <summary>
        /// This method specifies the validation criteria of the associated value structure
        /// </summary>
        protected override bool Validate(PXApplicationList value)
        {
            return Value_PXApplicationList.TryValidate(value);
        }
    }

    /// <summary>
    /// This class creates a serializable read-only property of PXApplicationList_ class.
    /// </summary>
    [Serializable]
    public sealed class ReadOnlyPXApplicationList_Property : Immutable<PXApplicationList, Value_PXApplicationList>
    {
        public static readonly string MyName = @"ReadOnlyPXApplicationList_Property";

        /// <summary>
        /// Initializes member variables.
        /// </summary>
        internal ReadOnlyPXApplicationList_Property(
            Tracking hasUpdated,
            out Secured<PXApplicationList, Value_PXApplicationList> currentValue) :
            base(MyName, hasUpdated, out currentValue)
        {
        }
        internal ReadOnlyPXApplicationList_Property(
            ReadOnlyPXApplicationList_Property cousin,
            out Secured<PXApplicationList, Value_PXApplicationList> currentValue) :
            base(cousin, out currentValue)
        {
        }
        internal ReadOnlyPXApplicationList_Property(
            ReadOnlyPXApplicationList_Property old) :
            base(old)
        {
        }
    }

    /// <summary>
    /// Writeable property for disabling the PowerXpress message box.
    /// </summary>
    [Serializable]
    public sealed class PXDisableMessageBox_Property : Writeable<bool, Value_bool>
    {
        public static readonly string MyName = @"PXDisableMessageBox_Property";

        /// <summary>
        /// Initializes member variables.
        /// </summary>
        internal PXDisableMessageBox_Property(
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue) :
            base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }
        internal PXDisableMessageBox_Property(
            PXDisableMessageBox_Property old) :
            base(old)
        {
        }

        /// <summary>
        /// This method specifies the validation criteria of the associated value structure
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }

    /// <summary>
    /// Writeable property for disabling the high performance GPU on idle
    /// </summary>
    [Serializable]
    public sealed class DisableHighPerformanceGpuOnIdle_Property : Writeable<bool, Value_bool>
    {
        public static readonly string MyName = @"DisableHighPerformanceGpuOnIdle_Property";

        /// <summary>
        /// Initializes member variables.
        /// </summary>
        internal DisableHighPerformanceGpuOnIdle_Property(
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue) :
            base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }
        internal DisableHighPerformanceGpuOnIdle_Property(
            DisableHighPerformanceGpuOnIdle_Property cousin,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue) :
            base(cousin, out currentValue, out defaultValue)
        {
        }
        internal DisableHighPerformanceGpuOnIdle_Property(
            DisableHighPerformanceGpuOnIdle_Property old) :
            base(old)
        {
        }

        /// <summary>
        /// This method specifies the validation criteria of the associated value structure
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }

    /// <summary>
    /// This class creates a serializable Recent PowerXpress apps info feature.
    /// </summary>
    [Serializable]
    public sealed class RecentPXApplicationList_Feature : Feature
    {
        public static readonly string MyName = "RecentPXApplicationList";

        /// <summary>
        /// Control property holds the recent PowerXpress application list.
        /// </summary>
        public ReadOnlyPXApplicationList_Property Control;

        /// <summary>
        /// This property holds the number of PowerXpress applications can be 
        /// populated in the table view.
        /// </summary>
        public readonly IntegerImmutableProperty NumOfAllowedPXApplications;

        ///<summary>
        /// Default constructor
        ///</summary>
        public RecentPXApplicationList_Feature(
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<PXApplicationList, Value_PXApplicationList> currentValue,
            out Secured<int, Value_int> currentNumOfPXApplications)
            :
            base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new ReadOnlyPXApplicationList_Property(hasUpdated, out currentValue);
            NumOfAllowedPXApplications = new IntegerImmutableProperty(hasUpdated, out currentNumOfPXApplications);

            // The recent list is read-only, so it sits with the count in Immutables, and
            // Writeables stays empty.
            Immutables = new IImmutable[] { Control, NumOfAllowedPXApplications };
            Writeables = new IWriteable[] { };

            // Only the default constructors set ProfileControlling_; the copy constructors do not
            // assign it.
            ProfileControlling_ = ProfileControllingOptions.ProfileControllable;
        }

        ///<summary>
        /// Copy constructor
        ///</summary>
        public RecentPXApplicationList_Feature(
            RecentPXApplicationList_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<PXApplicationList, Value_PXApplicationList> currentValue,
            out Secured<int, Value_int> currentNumOfPXApplications)
            :
            base(cousin, out usability)
        {
            // The Secured handles for the new properties are returned through the out parameters,
            // which the base constructors fill.
            Control = new ReadOnlyPXApplicationList_Property(cousin.Control, out currentValue);
            NumOfAllowedPXApplications = new IntegerImmutableProperty(cousin.NumOfAllowedPXApplications, out currentNumOfPXApplications);

            Immutables = new IImmutable[] { Control, NumOfAllowedPXApplications };
            Writeables = new IWriteable[] { };
        }

        ///<summary>
        /// True copy constructor
        ///</summary>
        public RecentPXApplicationList_Feature(RecentPXApplicationList_Feature old)
            :
            base(old)
        {
            Control = new ReadOnlyPXApplicationList_Property(old.Control);
            // Unlike Control, the count property is not rebuilt: the copy shares the same
            // IntegerImmutableProperty object with old.
            NumOfAllowedPXApplications = old.NumOfAllowedPXApplications;

            Immutables = new IImmutable[] { Control, NumOfAllowedPXApplications };
            Writeables = new IWriteable[] { };
        }

    }

    /// <summary>
    /// This class creates a serializable profiled PowerXpress apps info feature.
    /// </summary>
    [Serializable]
    public sealed class ProfiledPXApplicationList_Feature : Feature
    {
        public static readonly string MyName = "ProfiledPXApplicationList";

        /// <summary>
        /// Control property holds the profiled PowerXpress application list.
        /// </summary>
        public PXApplicationList_Property Control;

        ///<summary>
        /// Default constructor
        ///</summary>
        public ProfiledPXApplicationList_Feature(
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<PXApplicationList, Value_PXApplicationList> currentValue,
            out Secured<PXApplicationList, Value_PXApplicationList> defaultValue)
            :
            base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The property is named with this feature's MyName rather than
            // PXApplicationList_Property.MyName.
            Control = new PXApplicationList_Property(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);

            Immutables = new IImmutable[] { };
            // This feature has no count property; its only member is the writeable list.
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.ProfileControllable;
        }

        ///<summary>
        /// Copy constructor
        ///</summary>
        public ProfiledPXApplicationList_Feature(
            ProfiledPXApplicationList_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<PXApplicationList, Value_PXApplicationList> currentValue,
            out Secured<PXApplicationList, Value_PXApplicationList> defaultValue)
            :
            base(cousin, out usability)
        {
            Control = new PXApplicationList_Property(cousin.Control, out currentValue, out defaultValue);

            Immutables = new IImmutable[] { };
            Writeables = new IWriteable[] { Control };
        }

        ///<summary>
        /// True copy constructor
        ///</summary>
        public ProfiledPXApplicationList_Feature(ProfiledPXApplicationList_Feature old)
            :
            base(old)
        {
            Control = new PXApplicationList_Property(old.Control);

            Immutables = new IImmutable[] { };
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>
    /// This class creates a serializable PowerXpress apps info feature.
    /// </summary>
    [Serializable]
    public sealed class PXApplicationList_Feature : Feature
    {
        public static readonly string MyName = "PXApplicationList";

        /// <summary>
        /// Control property holds the PowerXpress application list.
        /// </summary>
        public PXApplicationList_Property Control;

        /// <summary>
        /// This property holds the number of PowerXpress applications can be 
        /// populated in the table view.
        /// </summary>
        public readonly IntegerImmutableProperty NumOfAllowedPXApplications;

        ///<summary>
        /// Default constructor
        ///</summary>
        public PXApplicationList_Feature(
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<PXApplicationList, Value_PXApplicationList> currentValue,
            out Secured<PXApplicationList, Value_PXApplicationList> defaultValue,
            out Secured<int, Value_int> currentNumOfPXApplications)
            :
            base(MyName, hasChanges, hasUpdated, out usability)
        {
            // As in the profiled feature, the property takes this feature's MyName as its name.
            Control = new PXApplicationList_Property(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            NumOfAllowedPXApplications = new IntegerImmutableProperty(hasUpdated, out currentNumOfPXApplications);

            // The count is read-only while the list is writeable, so each goes into its own array.
            Immutables = new IImmutable[] { NumOfAllowedPXApplications };
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.ProfileControllable;
        }

        ///<summary>
        /// Copy constructor
        ///</summary>
        public PXApplicationList_Feature(
            PXApplicationList_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<PXApplicationList, Value_PXApplicationList> currentValue,
            out Secured<PXApplicationList, Value_PXApplicationList> defaultValue,
            out Secured<int, Value_int> currentNumOfPXApplications)
            :
            base(cousin, out usability)
        {
            Control = new PXApplicationList_Property(cousin.Control, out currentValue, out defaultValue);
            NumOfAllowedPXApplications = new IntegerImmutableProperty(cousin.NumOfAllowedPXApplications, out currentNumOfPXApplications);

            Immutables = new IImmutable[] { NumOfAllowedPXApplications };
            Writeables = new IWriteable[] { Control };
        }

        ///<summary>
        /// True copy constructor
        ///</summary>
        public PXApplicationList_Feature(PXApplicationList_Feature old)
            :
            base(old)
        {
            Control = new PXApplicationList_Property(old.Control);
            // The same IntegerImmutableProperty object is shared with old, while Control is
            // rebuilt from old.Control.
            NumOfAllowedPXApplications = old.NumOfAllowedPXApplications;

            Immutables = new IImmutable[] { NumOfAllowedPXApplications };
            Writeables = new IWriteable[] { Control };
        }

    }
}
