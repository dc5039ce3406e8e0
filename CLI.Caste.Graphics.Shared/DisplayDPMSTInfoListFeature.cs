/*
 * Defines a record of seven per-display fields, an ordered list of such records, a wrapper that
 * deep-copies the list on every assignment, and the property and feature classes that expose it.
 * Records and lists both round-trip through text. A record's ToString writes one "Name = value"
 * line per field, and its TryParse reads those lines back. The list writes "DisplayDPMSTInfoList="
 * followed by each record and a ';', and its TryParse splits on those separators and passes each
 * piece to the record parser. The feature builds its single DisplayDPMSTInfoList_Property from the
 * same tracking, cousin or old source it was given.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Two records are equal only when all seven fields match; the two strings are compared
    /// ordinally, and null equals null.
    /// </summary>
    [Serializable]
    public struct DisplayDPMSTInfo : IEquatable<DisplayDPMSTInfo>
    {
        #region Fields
        private DisplayIDInfo DisplayID_;
        private int TotalAvailableBandwidthInMpbs_;
        private int AllocatedBandwidthInMbps_;
        private string GlobalUniqueIdentifier_;
        private int RADLinkCount_;
        private int PhysicalConnectorID_;
        private string RAD_;
        #endregion

        #region Properties
        public DisplayIDInfo DisplayID
        {
            get { return DisplayID_; }
            // Each setter below assigns only when the value differs, and nothing else runs, so the
            // effect is that of a plain assignment.
            set
            {
                if (!DisplayID_.Equals(value))
                {
                    DisplayID_ = value;
                }
            }
        }

        public int TotalAvailableBandwidthInMpbs
        {
            get { return TotalAvailableBandwidthInMpbs_; }
            set
            {
                if (value != TotalAvailableBandwidthInMpbs_)
                {
                    TotalAvailableBandwidthInMpbs_ = value;
                }
            }
        }

        public int AllocatedBandwidthInMbps
        {
            get { return AllocatedBandwidthInMbps_; }
            set
            {
                if (value != AllocatedBandwidthInMbps_)
                {
                    AllocatedBandwidthInMbps_ = value;
                }
            }
        }

        public string GlobalUniqueIdentifier
        {
            get { return GlobalUniqueIdentifier_; }
            set
            {
                if (!String.Equals(GlobalUniqueIdentifier_, value))
                {
                    GlobalUniqueIdentifier_ = value;
                }
            }
        }

        public int RADLinkCount
        {
            get { return RADLinkCount_; }
            set
            {
                if (value != RADLinkCount_)
                {
                    RADLinkCount_ = value;
                }
            }
        }

        public int PhysicalConnectorID
        {
            get { return PhysicalConnectorID_; }
            set
            {
                if (value != PhysicalConnectorID_)
                {
                    PhysicalConnectorID_ = value;
                }
            }
        }

        public string RAD
        {
            get { return RAD_; }
            set
            {
                if (!String.Equals(RAD_, value))
                {
                    RAD_ = value;
                }
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Copies all seven fields from info; the two string fields end up referencing the same
        /// string objects as info's.
        /// </summary>
        public DisplayDPMSTInfo(DisplayDPMSTInfo info)
        {
            DisplayID_ = info.DisplayID_;
            TotalAvailableBandwidthInMpbs_ = info.TotalAvailableBandwidthInMpbs_;
            AllocatedBandwidthInMbps_ = info.AllocatedBandwidthInMbps_;
            GlobalUniqueIdentifier_ = info.GlobalUniqueIdentifier_;
            RADLinkCount_ = info.RADLinkCount_;
            PhysicalConnectorID_ = info.PhysicalConnectorID_;
            RAD_ = info.RAD_;
        }
        #endregion

        #region Equals
        public bool Equals(DisplayDPMSTInfo other)
        {
            bool result = false;

            if (DisplayID_.Equals(other.DisplayID_)
                && TotalAvailableBandwidthInMpbs_ == other.TotalAvailableBandwidthInMpbs_
                && AllocatedBandwidthInMbps_ == other.AllocatedBandwidthInMbps_
                && String.Equals(GlobalUniqueIdentifier_, other.GlobalUniqueIdentifier_)
                && RADLinkCount_ == other.RADLinkCount_
                && PhysicalConnectorID_ == other.PhysicalConnectorID_
                && String.Equals(RAD_, other.RAD_))
            {
                result = true;
            }
            return result;
        }
        #endregion

        #region Equals -object
        public override bool Equals(object obj)
        {
            // Only a boxed DisplayDPMSTInfo gets past this check, so null or any other type gives
            // false before the cast.
            if (obj == null || obj.GetType() != typeof(DisplayDPMSTInfo))
            {
                return false;
            }
            return Equals((DisplayDPMSTInfo)obj);
        }
        #endregion

        #region GetHashCode
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            // Lines are joined by '\n' with no trailing newline, in the key=value form TryParse
            // reads back; a null string field prints as an empty value, e.g. "RAD = ", and comes
            // back from TryParse as an empty string rather than null.
            return "DisplayID = " + DisplayID_.ToString() + "\n" +
                   "TotalAvailableBandwidthInMpbs = " + TotalAvailableBandwidthInMpbs_.ToString() + "\n" +
                   "AllocatedBandwidthInMbps = " + AllocatedBandwidthInMbps_.ToString() + "\n" +
                   "GlobalUniqueIdentifier = " + GlobalUniqueIdentifier_ + "\n" +
                   "RADLinkCount = " + RADLinkCount_.ToString() + "\n" +
                   "PhysicalConnectorID = " + PhysicalConnectorID_.ToString() + "\n" +
                   "RAD = " + RAD_;
        }
        #endregion

        #region TryParse
        public static bool TryParse(string s, out DisplayDPMSTInfo result)
        {
            // result starts with all defaults, so any key absent from s keeps 0 or null, and an
            // empty string still returns true.
            result = new DisplayDPMSTInfo();
            try
            {
                // All spaces are removed before splitting, so ToString's "Name = value" lines
                // match the bare key names; spaces inside string values are removed as well.
                string[] _Info = s.Replace(" ", string.Empty).Split('\n');

                foreach (var _Element in _Info)
                {
                    var _ElementDetail = _Element.Replace(" ", string.Empty).Split('=');

                    // A line must split into exactly two pieces: "RAD=a=b" gives three and is
                    // skipped, and keys not listed below are ignored.
                    if (_ElementDetail.Length == 2)
                    {
                        switch (_ElementDetail[0])
                        {
                            case nameof(DisplayID):
                                // The bool returned by DisplayIDInfo.TryParse is not used, so this
                                // key cannot make the method return false; the field keeps
                                // whatever that call wrote.
                                DisplayIDInfo.TryParse(_ElementDetail[1], out result.DisplayID_);
                                break;

                            case nameof(TotalAvailableBandwidthInMpbs):
                                // Parsed as Int32 to match the int field.
                                result.TotalAvailableBandwidthInMpbs_ = Convert.ToInt32(_ElementDetail[1]);
                                break;

                            case nameof(AllocatedBandwidthInMbps):
                                // A non-numeric or empty value throws FormatException, which is
                                // caught below.
                                result.AllocatedBandwidthInMbps_ = Convert.ToInt32(_ElementDetail[1]);
                                break;

                            case nameof(GlobalUniqueIdentifier):
                                result.GlobalUniqueIdentifier_ = _ElementDetail[1];
                                break;

                            case nameof(RADLinkCount):
                                // Convert.ToInt16 limits this value to -32768..32767; anything
                                // larger throws OverflowException and the method returns false.
                                result.RADLinkCount_ = Convert.ToInt16(_ElementDetail[1]);
                                break;

                            case nameof(PhysicalConnectorID):
                                // Same 16-bit range as RADLinkCount.
                                result.PhysicalConnectorID_ = Convert.ToInt16(_ElementDetail[1]);
                                break;

                            case nameof(RAD):
                                result.RAD_ = _ElementDetail[1];
                                break;
                        }
                    }
                }
                // Reached only when no conversion threw; result holds every recognised key that
                // was found.
                return true;
            }
            catch (NullReferenceException e)
            {
                // Raised by the first Replace when s is null.
                LogMessages.Exception(e, "Error in DPMSTInfo - cannot parse null string");
            }
            catch (ArgumentException e)
            {
                LogMessages.Exception(e, "Error splitting DPMSTInfo string: " + s);
            }
            catch (FormatException e)
            {
                LogMessages.Exception(e, "Error parsing Int in DPMSTInfo string: " + s);
            }
            catch (OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing Int in DPMSTInfo string: " + s);
            }
            // After any caught exception, result keeps the fields parsed before the failing line.
            return false;
        }
        #endregion
    }

    /// <summary>
    /// A default instance has a null list and Initialized_ false; the constructors and the first
    /// read of DisplayDPMSTInfosList create an empty list and set the flag, which == and !=
    /// inspect.
    /// </summary>
    [Serializable]
    public struct DisplayDPMSTInfoList : IEquatable<DisplayDPMSTInfoList>
    {
        #region Fields
        /// <summary>
        /// Written by ToString before the '=' separator; TryParse does not check this text.
        /// </summary>
        private const string DisplayDPMSTInfoList_Property = "DisplayDPMSTInfoList";
        private const char appSeperator = '=';
        /// <summary>
        /// Written after every record, including the last.
        /// </summary>
        private const char itemSeperator = ';';
        private List<DisplayDPMSTInfo> DisplayDPMSTInfoList_;
        private bool Initialized_;
        #endregion

        #region Properties
        public List<DisplayDPMSTInfo> DisplayDPMSTInfosList
        {
            get
            {
                // On a default instance, the null list is replaced by an empty one before it is
                // returned, so the result can be added to directly, as TryParse does.
                InitializeIfNeeded();
                return DisplayDPMSTInfoList_;
            }
            set
            {
                // Stores the given reference without copying it, so later changes to that list
                // show through this instance.
                DisplayDPMSTInfoList_ = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Builds a separate list holding copies of input's records; a default input yields an
        /// empty, initialized list.
        /// </summary>
        public DisplayDPMSTInfoList(DisplayDPMSTInfoList input)
        {
            DisplayDPMSTInfoList_ = new List<DisplayDPMSTInfo>();
            if (input.DisplayDPMSTInfosList != null)
            {
                foreach (var tmp in input.DisplayDPMSTInfosList)
                {
                    DisplayDPMSTInfoList_.Add(new DisplayDPMSTInfo(tmp));
                }
            }
            Initialized_ = true;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Same as the copy constructor, but takes records from a plain list; null gives an empty,
        /// initialized list.
        /// </summary>
        public DisplayDPMSTInfoList(List<DisplayDPMSTInfo> DisplayDPMSTInfos)
        {
            DisplayDPMSTInfoList_ = new List<DisplayDPMSTInfo>();
            if (DisplayDPMSTInfos != null)
            {
                foreach (var tmp in DisplayDPMSTInfos)
                {
                    DisplayDPMSTInfoList_.Add(new DisplayDPMSTInfo(tmp));
                }
            }
            Initialized_ = true;
        }
        #endregion

        #region InitializeIfNeeded
        /// <summary>
        /// Gives a default instance an empty list and marks it initialized; once Initialized_ is
        /// set it does nothing, so an existing list is never replaced.
        /// </summary>
        public void InitializeIfNeeded()
        {
            if (!Initialized_)
            {
                DisplayDPMSTInfoList_ = new List<DisplayDPMSTInfo>();
                Initialized_ = true;
            }
        }
        #endregion

        #region Equals
        public bool Equals(DisplayDPMSTInfoList other)
        {
            // Equal means the same count and pairwise-equal records in the same order, so [A,B]
            // and [B,A] differ. A null list here gives false, and a null list in other throws
            // inside the try, is logged and also gives false.
            bool result = false;
            try
            {
                if (DisplayDPMSTInfoList_ != null)
                {
                    if (other.DisplayDPMSTInfoList_.Count.Equals(DisplayDPMSTInfoList_.Count))
                    {
                        result = true;
                        for (int i = 0; i < other.DisplayDPMSTInfoList_.Count; i++)
                        {
                            if (!other.DisplayDPMSTInfosList[i].Equals(DisplayDPMSTInfosList[i]))
                            {
                                result = false;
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
            return result;
        }
        #endregion

        #region Equals
        public override bool Equals(object obj)
        {
            // Requires a boxed DisplayDPMSTInfoList; unlike ==, this path ignores Initialized_.
            return ReferenceEquals(null, obj) == false && GetType() == obj.GetType() && Equals((DisplayDPMSTInfoList)obj);
        }
        #endregion

        #region GetHashCode
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            // Two records give "DisplayDPMSTInfoList=<record1>;<record2>;", and an empty list
            // gives only "DisplayDPMSTInfoList=".
            System.Text.StringBuilder _result = new System.Text.StringBuilder();

            _result.Append(DisplayDPMSTInfoList_Property);
            _result.Append(appSeperator);

            // Reading DisplayDPMSTInfosList here initializes a default instance, so a default list
            // prints as the bare prefix.
            for (int i = 0; i < DisplayDPMSTInfosList.Count; ++i)
            {
                _result.Append(DisplayDPMSTInfosList[i].ToString());
                _result.Append(itemSeperator);
            }
            return _result.ToString();
        }
        #endregion

        #region TryParse
        /// <summary>
        /// Text up to the first '=' is the prefix; the rest is split on ';' with empty pieces
        /// dropped, and each piece goes to DisplayDPMSTInfo.TryParse. Text without '=' returns false.
        /// </summary>
        public static bool TryParse(string s, out DisplayDPMSTInfoList result)
        {
            bool Success = false;
            result = new DisplayDPMSTInfoList();

            const char appSeperator = '=';
            const char itemSeperator = ';';
            char[] seperator = new char[1] { itemSeperator };
            string[] strArr;
            // s must not be null: IndexOf would throw NullReferenceException, and nothing here
            // catches it.
            int prefixEnd = s.IndexOf(appSeperator);
            if (prefixEnd < 0)
            {
                return false;
            }
            // Only the first '=' ends the prefix, so the '=' characters inside each record are
            // kept; RemoveEmptyEntries drops the empty piece after the trailing ';' that ToString
            // writes.
            strArr = s.Substring(prefixEnd + 1).Split(seperator, StringSplitOptions.RemoveEmptyEntries);
            // Set before the loop, so "DisplayDPMSTInfoList=" with no records returns true with an
            // empty list.
            Success = true;

            // The prefix DisplayDPMSTInfoList= is already removed
            for (int i = 0; i < strArr.Length; i++)
            {
                DisplayDPMSTInfo DisplayDPMSTInfo;
                if (DisplayDPMSTInfo.TryParse(strArr[i], out DisplayDPMSTInfo))
                {
                    // The getter creates the list on the first Add, since result started as a
                    // default instance.
                    result.DisplayDPMSTInfosList.Add(DisplayDPMSTInfo);
                    Success = true;
                }
                else
                {
                    // Parsing stops at the first bad record; result keeps the records already
                    // added, and false is returned.
                    Success = false;
                    break;
                }
            }
            return Success;
        }
        #endregion

        #region ==
        /// <summary>
        /// Two default instances count as equal. A default instance against an initialized one is
        /// unequal even when that one is empty, so default == new DisplayDPMSTInfoList(new
        /// List&lt;DisplayDPMSTInfo&gt;()) is false. Only when both are initialized does Equals
        /// decide.
        /// </summary>
        public static bool operator ==(DisplayDPMSTInfoList Obj1, DisplayDPMSTInfoList obj2)
        {
            if (!Obj1.Initialized_ && !obj2.Initialized_)
            {
                return true;
            }

            if (!Obj1.Initialized_ || !obj2.Initialized_)
            {
                return false;
            }

            return Obj1.Equals(obj2);
        }
        #endregion

        #region !=
        /// <summary>
        /// Returns the opposite of == in each of the same three cases.
        /// </summary>
        public static bool operator !=(DisplayDPMSTInfoList Obj1, DisplayDPMSTInfoList Obj2)
        {
            if (!Obj1.Initialized_ && !Obj2.Initialized_)
            {
                return false;
            }

            if (!Obj1.Initialized_ || !Obj2.Initialized_)
            {
                return true;
            }

            return !Obj1.Equals(Obj2);
        }
        #endregion
    }

    /// <summary>
    /// The stored list is always a separate List object from the one the caller assigned, because
    /// Value stores a clone.
    /// </summary>
    [Serializable]
    public struct Value_DisplayDPMSTInfoList : IValue<DisplayDPMSTInfoList>, IEquatable<DisplayDPMSTInfoList>
    {
        #region Fields
        private DisplayDPMSTInfoList Value_;
        #endregion

        #region Properties
        public DisplayDPMSTInfoList Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // TryValidate accepts every value, so each assignment is stored.
                if (TryValidating(value))
                {
                    Value_ = this.GetClone(value);
                }
            }
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return Value_.ToString();
        }
        #endregion

        #region constructor
        public Value_DisplayDPMSTInfoList(DisplayDPMSTInfoList value)
        {
            // Value_ must be assigned before the struct can call its own Value setter, which then
            // replaces it with a copy of value.
            Value_ = new DisplayDPMSTInfoList();
            Value = value;
        }
        #endregion

        #region TryParsing
        public bool TryParsing(string s, out DisplayDPMSTInfoList result)
        {
            return DisplayDPMSTInfoList.TryParse(s, out result);
        }
        #endregion

        #region TryValidating
        public static bool TryValidate(DisplayDPMSTInfoList value)
        {
            return true;
        }

        public bool TryValidating(DisplayDPMSTInfoList value)
        {
            return TryValidate(value);
        }
        #endregion

        #region Equals
        public bool Equals(DisplayDPMSTInfoList other)
        {
            // Uses DisplayDPMSTInfoList.Equals, so a default wrapper, whose list is null, compares
            // unequal to every list.
            return Value_.Equals(other);
        }
        #endregion

        #region GetHashCode
        public override int GetHashCode()
        {
            // Delegates to the stored list's GetHashCode.
            return Value.GetHashCode();
        }
        #endregion


        #region GetClone
        public DisplayDPMSTInfoList GetClone(DisplayDPMSTInfoList value)
        {
            // The copy constructor builds a new list of copied records; a default value comes back
            // as an initialized empty list.
            DisplayDPMSTInfoList _ret_value = new DisplayDPMSTInfoList(value);
            return _ret_value;
        }
        #endregion

    }

    /// <summary>
    /// Holds a DisplayDPMSTInfoList through Value_DisplayDPMSTInfoList. Each constructor forwards
    /// to the Immutable base: new with tracking, from a cousin with its current value handed back,
    /// or copied from old.
    /// </summary>
    [Serializable]
    public sealed class DisplayDPMSTInfoList_Property : Immutable<DisplayDPMSTInfoList, Value_DisplayDPMSTInfoList>
    {
        #region Fields
        /// <summary>
        /// Name passed to the base only by the tracking constructor.
        /// </summary>
        public static readonly string MyName = "DisplayDPMSTInfo_Property";
        #endregion

        #region Constructor
        internal DisplayDPMSTInfoList_Property(Tracking hasUpdated, out Secured<DisplayDPMSTInfoList, Value_DisplayDPMSTInfoList> currentValue)
            :
            base(MyName, hasUpdated, out currentValue)
        {
        }
        #endregion

        #region Constructor
        internal DisplayDPMSTInfoList_Property(DisplayDPMSTInfoList_Property cousin, out Secured<DisplayDPMSTInfoList, Value_DisplayDPMSTInfoList> currentValue)
            :
            base(cousin, out currentValue)
        {
        }
        #endregion

        #region Constructor
        internal DisplayDPMSTInfoList_Property(DisplayDPMSTInfoList_Property old) : base(old)
        {

        }
        #endregion
    }

    [Serializable]
    public sealed class DisplayDPMSTInfoList_Feature : Foundation.Feature
    {
        #region Fields
        /// <summary>
        /// Name the feature is created under by its tracking constructor.
        /// </summary>
        public static readonly string MyName = "DPMSTTree";

        public readonly DisplayDPMSTInfoList_Property DPMSTInfoList;
        #endregion

        #region Constructor
        internal DisplayDPMSTInfoList_Feature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<DisplayDPMSTInfoList, Value_DisplayDPMSTInfoList> currentValue)
            :
            base(MyName, hasUpdated, out usability)
        {
            // The property is built before Immutables is assigned, so the array holds this
            // instance's property rather than an unassigned null field.
            DPMSTInfoList = new DisplayDPMSTInfoList_Property(hasUpdated, out currentValue);
            Immutables = new IImmutable[] { DPMSTInfoList };
        }
        #endregion

        #region Constructor
        internal DisplayDPMSTInfoList_Feature(DisplayDPMSTInfoList_Feature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<DisplayDPMSTInfoList, Value_DisplayDPMSTInfoList> currentValue)
            :
            base(cousin, out usability)
        {
            // The cousin's property is the source for the new one, and the current value comes
            // back through currentValue.
            DPMSTInfoList = new DisplayDPMSTInfoList_Property(cousin.DPMSTInfoList, out currentValue);
            Immutables = new IImmutable[] { DPMSTInfoList };
        }
        #endregion

        #region Constructor
        internal DisplayDPMSTInfoList_Feature(DisplayDPMSTInfoList_Feature old)
            :
            base(old)
        {
            // Copies old's property, so the new feature does not share it with old.
            DPMSTInfoList = new DisplayDPMSTInfoList_Property(old.DPMSTInfoList);
            Immutables = new IImmutable[] { DPMSTInfoList };
        }
        #endregion
    }
}
