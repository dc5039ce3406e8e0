/*
 * Holds nested serializable value types. PossibleMappingInfoComb pairs a BDF with a list of
 * PossibleMappingInfo, each PossibleMappingInfo lists PossibleMapInfo entries, and each
 * PossibleMapInfo holds DisplayIDInfo entries. Each struct keeps an Initialized_ flag beside its
 * list, creates the list lazily when it is read, and deep-copies through CloneInfo, which walks
 * the nested lists level by level. Equality compares lists pairwise in order.
 * Value_PossibleMappingData wraps a list of the combined entries as an IValue and clones it on
 * assignment, and PossibleMappingData_Property exposes that value through the Immutable base.
 */
using VELVIVEX.CLI.Foundation;
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public struct PossibleMappingInfo
    {
        /// <summary>
        /// False in a default struct and set to true whenever the list is created or assigned;
        /// CloneInfo reads the source's flag to decide whether there is anything to copy.
        /// </summary>
        private bool Initialized_;
        private List<PossibleMapInfo> PossibleMapList_;

        public List<PossibleMapInfo> PossibleMapList
        {
            // Creates the list on first read; because this is a struct, the new list lands only in
            // the variable the getter was called on, not in other copies.
            get
            {
                if (PossibleMapList_ == null)
                {
                    PossibleMapList_ = new List<PossibleMapInfo>(); Initialized_ = true;
                    return PossibleMapList_;
                }
                return PossibleMapList_;
            }
            // Copies the given list into a new one, but the PossibleMapInfo items are struct
            // copies whose DisplayIDList_ still refers to the same lists as the caller's.
            set { PossibleMapList_ = new List<PossibleMapInfo>(value); Initialized_ = true; }
        }

        /// <summary>
        /// All fields are assigned before CloneInfo is called, as a struct constructor must do
        /// before it can use this.
        /// </summary>
        public PossibleMappingInfo(PossibleMappingInfo possibleMappingInfo)
        {
            PossibleMapList_ = new List<PossibleMapInfo>();
            Initialized_ = true;
            this.CloneInfo(possibleMappingInfo);
        }
        /// <summary>
        /// Initialize gives the target a list first. If the source was never initialized (for
        /// example default(PossibleMappingInfo)), the target keeps what it had, so a target with 3
        /// entries still has 3. Otherwise the target is cleared and refilled with fresh copies.
        /// </summary>
        public void CloneInfo(PossibleMappingInfo possibleMappingInfo)
        {
            this.Initialize();
            if (possibleMappingInfo.Initialized_)
            {
                PossibleMapList_.Clear();
                foreach (PossibleMapInfo possibleMapInfo in possibleMappingInfo.PossibleMapList_)
                {
                    PossibleMapInfo poss;
                    // A default PossibleMapInfo is enough here because its CloneInfo calls
                    // Initialize, which creates its list before copying the DisplayIDInfo entries.
                    poss = new PossibleMapInfo();
                    poss.CloneInfo(possibleMapInfo);
                    PossibleMapList_.Add(poss);
                }
            }
        }
        private void Initialize()
        {
            if (!Initialized_) { PossibleMapList_ = new List<PossibleMapInfo>(); Initialized_ = true; }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool Equals(object other)
        {
            bool result = false;
            if (other != null && this.GetType() == other.GetType())
            {
                PossibleMappingInfo possibleMappingInfo = (PossibleMappingInfo)other;
                result = this.Equals(possibleMappingInfo);
            }
            return result;
        }
        /// <summary>
        /// Two null lists are equal and one null list is not. A default value (null list) compared
        /// with one whose getter has been read (empty list) is therefore unequal, even though
        /// neither has entries. Otherwise counts must match and items are compared in order, so the
        /// same items in a different order are unequal.
        /// </summary>
        public bool Equals(PossibleMappingInfo other)
        {
            bool Identical = true;
            if ((this.PossibleMapList_ != null) && (other.PossibleMapList_ != null))
            {
                if (this.PossibleMapList_.Count == other.PossibleMapList_.Count)
                {
                    for (int i = 0; i < other.PossibleMapList_.Count; i++)
                    {
                        if (!this.PossibleMapList_[i].Equals(other.PossibleMapList_[i]))
                        {
                            Identical = false; break;
                        }
                    }
                }
                else
                    Identical = false;
            }
            else if ((this.PossibleMapList_ == null) && (other.PossibleMapList_ == null))
                Identical = true;
            else
                Identical = false;
            return Identical;
        }

    }


    [Serializable]
    public struct PossibleMapInfo
    {
        private bool Initialized_;
        private List<DisplayIDInfo> DisplayIDList_;

        public List<DisplayIDInfo> DisplayIDList
        {
            get
            {
                if (DisplayIDList_ == null)
                {
                    DisplayIDList_ = new List<DisplayIDInfo>(); Initialized_ = true;
                    return DisplayIDList_;
                }
                return DisplayIDList_;
            }
            // Unlike the other setters, this one keeps the given list itself rather than a copy,
            // so later changes the caller makes to that list show through here.
            set { DisplayIDList_ = value; Initialized_ = true; }
        }

        public PossibleMapInfo(PossibleMapInfo input)
        {
            DisplayIDList_ = new List<DisplayIDInfo>();
            Initialized_ = true;
            this.CloneInfo(input);
        }

        private void Initialize()
        {
            if (!Initialized_) 
            { 
                // Goes through the property setter, which sets Initialized_ as well.
                this.DisplayIDList = new List<DisplayIDInfo>(); 
                Initialized_ = true; 
            }
        }

        /// <summary>
        /// Same rules as PossibleMappingInfo.CloneInfo; each entry is copied through the
        /// DisplayIDInfo copy constructor.
        /// </summary>
        public void CloneInfo(PossibleMapInfo posssibleMapInfo)
        {
            Initialize();
            if (posssibleMapInfo.Initialized_)
            {
                DisplayIDList_.Clear();
                foreach (DisplayIDInfo displayIDInfo in posssibleMapInfo.DisplayIDList_)
                {
                    DisplayIDList_.Add(new DisplayIDInfo(displayIDInfo));
                }
            }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool Equals(object other)
        {
            bool result = false;
            if (other != null && this.GetType() == other.GetType())
            {
                PossibleMapInfo posssibleMapInfo = (PossibleMapInfo)other;
                result = this.Equals(posssibleMapInfo);
            }
            return result;
        }
        /// <summary>
        /// Follows the same null, count and order rules as PossibleMappingInfo.Equals.
        /// </summary>
        public bool Equals(PossibleMapInfo other)
        {
            bool Identical = true;
            if (other.DisplayIDList_ != null && this.DisplayIDList_ != null)
            {
                if (this.DisplayIDList_.Count == other.DisplayIDList_.Count)
                {
                    for (int i = 0; i < other.DisplayIDList_.Count; ++i)
                    {
                        if (!this.DisplayIDList_[i].Equals(other.DisplayIDList_[i]))
                        {
                            Identical = false;
                            break;
                        }
                    }
                }
                else Identical = false;
            }
            else if (this.DisplayIDList_ == null && other.DisplayIDList_ == null)
                Identical = true;
            else
                Identical = false;
            return Identical;
        }

    }


    [Serializable]
    public struct PossibleMappingInfoComb
    {

        private bool Initialized_;
        /// <summary>
        /// Both fields are public, so writing PossibleMappingList_ directly leaves Initialized_
        /// false. CloneInfo then copies nothing from such a source, even if its list has entries.
        /// </summary>
        public BDF BDFInfo_;
        public List<PossibleMappingInfo> PossibleMappingList_;
        #region Properties
        public BDF BDFInfo
        {
            get
            {
                return (this.BDFInfo_);
            }
            set
            {
                if (!(this.BDFInfo_.Equals(value)))
                {
                    this.BDFInfo_ = value;
                }
            }
        }

        public List<PossibleMappingInfo> PossibleMappingList
        {
            get
            {
                if (PossibleMappingList_ == null)
                {
                    PossibleMappingList_ = new List<PossibleMappingInfo>(); Initialized_ = true;
                    return PossibleMappingList_;
                }
                return PossibleMappingList_;
            }
            set { PossibleMappingList_ = new List<PossibleMappingInfo>(value); Initialized_ = true; }
        }

        #endregion
        private void Initialize()
        {
            if (!Initialized_) { PossibleMappingList_ = new List<PossibleMappingInfo>(); Initialized_ = true; }
        }
        /// <summary>
        /// BDF is copied through its own constructor; the list is then deep-cloned through
        /// CloneInfo.
        /// </summary>
        public PossibleMappingInfoComb(PossibleMappingInfoComb input)
        {
            this.BDFInfo_ = new BDF(input.BDFInfo_);
            PossibleMappingList_ = new List<PossibleMappingInfo>();
            Initialized_ = true;
            this.CloneInfo(input);
        }
        public void CloneInfo(PossibleMappingInfoComb possibleMappingInfoComb)
        {
            this.Initialize();
            if (possibleMappingInfoComb.Initialized_)
            {
                PossibleMappingList_.Clear();
                foreach (PossibleMappingInfo possibleMapping in possibleMappingInfoComb.PossibleMappingList_)
                {
                    PossibleMappingInfo poss;
                    poss = new PossibleMappingInfo();
                    poss.CloneInfo(possibleMapping);
                    PossibleMappingList_.Add(poss);
                }
            }
        }
        /// <summary>
        /// The hash depends only on BDFInfo, which Equals checks first, so values with the same BDF
        /// but different lists share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return BDFInfo.GetHashCode() ;
        }
        public override bool Equals(object other)
        {
            bool result = false;
            if (other != null && this.GetType() == other.GetType())
            {
                PossibleMappingInfoComb possibleMappingInfoComb = (PossibleMappingInfoComb)other;
                result = this.Equals(possibleMappingInfoComb);
            }
            return result;
        }
        /// <summary>
        /// Returns false on a BDF mismatch without looking at the lists; otherwise the counts must
        /// match and each PossibleMappingInfo is compared in order.
        /// </summary>
        public bool Equals(PossibleMappingInfoComb other)
        {
            bool Identical = false;
            if (this.BDFInfo_.Equals(other.BDFInfo_))
            {
                Identical = true;
                if (this.PossibleMappingList_.Count == other.PossibleMappingList_.Count)
                {
                    for (int i = 0; i < other.PossibleMappingList_.Count; i++)
                    {
                        if (!this.PossibleMappingList_[i].Equals(other.PossibleMappingList_[i]))
                        {
                            Identical = false; break;
                        }
                    }
                }
                else
                    Identical = false;

            }
            return Identical;
        }

    }

    [Serializable]
    public struct Value_PossibleMappingData : IValue<List<PossibleMappingInfoComb>>, System.IEquatable<List<PossibleMappingInfoComb>>
    {

        /// <summary>
        /// Null in a default value; the Value getter replaces it with an empty list on first read.
        /// </summary>
        private List<PossibleMappingInfoComb> Value_;
        public List<PossibleMappingInfoComb> Value
        {
            get
            {
                if (Value_ == null) { Value_ = new List<PossibleMappingInfoComb>(); }
                return Value_;
            }
            // Stores a deep clone made by GetClone, and only when TryValidating returns true.
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }
        public override string ToString()
        {
            return string.Format("{0}", this.Value);
        }

        /// <summary>
        /// Copies only the outer list; the PossibleMappingInfoComb items are struct copies that
        /// still share their inner lists with the caller's, unlike the deep clone made by the
        /// setter.
        /// </summary>
        public Value_PossibleMappingData(List<PossibleMappingInfoComb> value)
        {
            Value_ = new List<PossibleMappingInfoComb>(value);
        }
        public static bool TryParse(string s, out List<PossibleMappingInfoComb> result)
        {
            result = new List<PossibleMappingInfoComb>();
            return false;
        }
        public bool TryParsing(string s, out List<PossibleMappingInfoComb> result)
        {
            return (TryParse(s, out result));
        }
        /// <summary>
        /// Reading Value turns a null list into an empty one, so a default value equals an empty
        /// list (0 == 0 counts, no items to compare). Items are compared pairwise in order with
        /// PossibleMappingInfoComb.Equals.
        /// </summary>
        public bool Equals(List<PossibleMappingInfoComb> other)
        {
            bool Identical = true;
            if (this.Value.Count != other.Count)
            {
                Identical = false;
            }
            else
            {
                for (int i = 0; i < other.Count; i++)
                {
                    if (!other[i].Equals(this.Value[i]))
                    {
                        Identical = false;
                        break;
                    }
                }
            }
            
            return Identical;
        }
        /// <summary>
        /// Matches only another Value_PossibleMappingData, never a bare list, and compares through
        /// Equals(List).
        /// </summary>
        public override bool Equals(object other)
        {
            bool result = false;
            if (other != null && this.GetType() == other.GetType())
            {
                Value_PossibleMappingData temp = (Value_PossibleMappingData)other;
                result = this.Equals(temp.Value);
            }
            return result;
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        public static bool TryValidate(List<PossibleMappingInfoComb> value)
        {
            return (value.Count >= 0);
        }

        public bool TryValidating(List<PossibleMappingInfoComb> value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// A null input gives an empty list. Each item is rebuilt through the
        /// PossibleMappingInfoComb copy constructor, so none of the nested lists are shared with
        /// the input.
        /// </summary>
        public List<PossibleMappingInfoComb> GetClone(List<PossibleMappingInfoComb> value)
        {
            List<PossibleMappingInfoComb> result = new List<PossibleMappingInfoComb>();
            if (value != null)
            {
                foreach (PossibleMappingInfoComb item in value)
                {
                    result.Add(new PossibleMappingInfoComb(item));
                }
            }

            return result;
        }

    }

    [Serializable]
    public sealed class PossibleMappingData_Property : Immutable<List<PossibleMappingInfoComb>, Value_PossibleMappingData>
    {
        public static readonly string MyName = "PossibleMappingInfoData_Property";

        #region Constructor, Clone
        /// <summary>
        /// All three constructors forward to Immutable; the first two also return a Secured handle
        /// to the current value.
        /// </summary>
        internal PossibleMappingData_Property(string name, Tracking hasUpdated, out Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValue) : base(name, hasUpdated, out currentValue) { }

        internal PossibleMappingData_Property(PossibleMappingData_Property cousin, out Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValue) : base(cousin, out currentValue) { }

        internal PossibleMappingData_Property(PossibleMappingData_Property old) : base(old) { }

        #endregion


    }
}
