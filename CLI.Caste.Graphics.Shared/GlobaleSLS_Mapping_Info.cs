/*
 * Holds candidate grid-to-display mappings as value types with deep-copy helpers, and exposes a
 * list of mapping combinations as a named property. PossibleSLSMapInfo pairs a grid size with a
 * display-ID list that is created lazily, and copies its items one by one through CloneInfo.
 * Value_PossibleSLSMapsData wraps a list of combinations: its setter validates the list, then
 * stores a per-item clone, and its equality compares items in order. PossibleSLSMapsData_Property
 * binds that wrapper to the Immutable base, passing every constructor argument straight through.
 */
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public struct PossibleSLSMapInfo
    {
        /// <summary>
        /// False in a default struct, where the list is still null; CloneInfo reads the source's
        /// flag to tell whether there is a list to copy.
        /// </summary>
        private bool Initialized_;
        private XY Grid_;
        private List<DisplayIDInfo> DisplayIDList_;
        #region Properties
        public XY Grid
        {
            get
            {
                return (this.Grid_);
            }
            set
            {
                if (!(this.Grid_.Equals(value)))
                {
                    this.Grid_ = value;
                }
            }
        }

        /// <summary>
        /// Because this is a struct, reading the property on a temporary copy (such as a list
        /// element) creates the list only in that copy. The setter copies the caller's list, so
        /// later adds to it are not seen, but the items are shared; a null value throws.
        /// </summary>
        public List<DisplayIDInfo> DisplayIDList
        {
            get
            {
                if (this.DisplayIDList_ == null)
                {
                    DisplayIDList_ = new List<DisplayIDInfo>(); Initialized_ = true;
                }
                return DisplayIDList_;
            }
            set { DisplayIDList_ = new List<DisplayIDInfo>(value); Initialized_ = true; }
        }
        #endregion
        private void Initialize()
        {
            if (!Initialized_) { DisplayIDList_ = new List<DisplayIDInfo>(); Initialized_ = true; }
        }

        /// <summary>
        /// Initialized_ is set to false here. CloneInfo's Initialize then replaces the list just
        /// created, which does no harm.
        /// </summary>
        public PossibleSLSMapInfo(PossibleSLSMapInfo input)
        {
            Grid_ = input.Grid_;
            // A struct constructor must assign every field before an instance method such as
            // CloneInfo can be called.
            DisplayIDList_ = new List<DisplayIDInfo>();
            Initialized_ = false;
            this.CloneInfo(input);
        }

        /// <summary>
        /// Source items are rebuilt with the DisplayIDInfo copy constructor. An uninitialized
        /// source leaves the current list as it is.
        /// </summary>
        public void CloneInfo(PossibleSLSMapInfo posssibleSLSMapInfo)
        {
            // Makes sure the destination list exists before Clear and Add.
            this.Initialize();
            // CloneInfo copies only the list and never the grid, so the copy constructor sets
            // Grid_ itself.
            if (posssibleSLSMapInfo.Initialized_)
            {
                DisplayIDList_.Clear();
                foreach (DisplayIDInfo displayIDInfo in posssibleSLSMapInfo.DisplayIDList_)
                {
                    DisplayIDList_.Add(new DisplayIDInfo(displayIDInfo));
                }
            }
        }
        /// <summary>
        /// The hash multiplies the grid sides. Any grid with a zero
        /// side hashes to 0, e.g. a 0x3 grid.
        /// </summary>
        public override int GetHashCode()
        {
            // The list is not read here, so computing the hash leaves the instance as it is.
            return (this.Grid_.X * this.Grid_.Y);
        }
        public override bool Equals(object other)
        {
            bool result = false;
            // The type check makes the unboxing cast below safe; null or any other type gives
            // false.
            if (other != null && this.GetType() == other.GetType())
            {
                PossibleSLSMapInfo posssibleSLSMapInfo = (PossibleSLSMapInfo)other;
                result = this.Equals(posssibleSLSMapInfo);
            }
            return result;
        }
        /// <summary>
        /// Grid must match first, then the display IDs must match in order. Two null lists count as
        /// equal.
        /// </summary>
        public bool Equals(PossibleSLSMapInfo other)
        {
            // Fields are read directly rather than through properties, so comparing never creates
            // a list. A default instance and one whose list was only read (now empty) have the
            // same grid but still compare unequal, because only one list is null.
            bool Identical = false;
            if (this.Grid_.Equals(other.Grid_))
            {
                Identical = true;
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
                else if (other.DisplayIDList_ == null && this.DisplayIDList_ == null)
                    Identical = true;
                else
                    Identical = false;

            }
            return Identical;
        }
    }
    [Serializable]
    public struct Value_PossibleSLSMapsData : IValue<List<PossibleSLSMapInfoComb>>, IEquatable<List<PossibleSLSMapInfoComb>>
    {
        #region Fields
        /// <summary>
        /// Stays null until the getter, the constructor or the setter assigns it.
        /// </summary>
        private List<PossibleSLSMapInfoComb> Value_;
        #endregion

        #region Properties
        public List<PossibleSLSMapInfoComb> Value
        {
            get
            {
                if (Value_ == null)
                {
                    Value_ = new List<PossibleSLSMapInfoComb>();
                }

                return Value_;
            }
            set
            {
                // Stores a deep copy, so the caller keeps no reference into the stored items.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies only the list, so items stay shared with the caller, unlike the setter's per-item
        /// clone.
        /// </summary>
        public Value_PossibleSLSMapsData(List<PossibleSLSMapInfoComb> value)
        {
            Value_ = new List<PossibleSLSMapInfoComb>(value);
        }
        /// <summary>
        /// Always returns true with an empty list, whatever the input.
        /// </summary>
        public static bool TryParse(string s, out List<PossibleSLSMapInfoComb> result)
        {
            result = new List<PossibleSLSMapInfoComb>();
            return true;
        }
        #region IValue<List<PossibleSLSMapInfoComb>> Members

        public bool TryParsing(string s, out List<PossibleSLSMapInfoComb> result)
        {
            return (TryParse(s, out result));
        }

        #endregion

        #region IEquatable<List<PossibleSLSMapInfoComb>> Members

        /// <summary>
        /// Each item is passed as object, so the comparison goes through Equals(object), which
        /// checks the type first.
        /// </summary>
        public bool Equals(List<PossibleSLSMapInfoComb> other)
        {
            // Reading this.Value can create an empty list in this instance, and a null argument
            // throws at other.Count.
            bool Identical = (this.Value.Count == other.Count);
            if (Identical)
            {
                for (int i = 0; i < other.Count; i++)
                {
                    // The argument's item calls Equals with this instance's item, so each position
                    // is compared by the item's own Equals.
                    if (!other[i].Equals((object)this.Value[i]))
                    {
                        Identical = false;
                        break;
                    }
                }
            }
            return Identical;
        }
        public override bool Equals(object other)
        {
            bool result = false;
            if (other != null && this.GetType() == other.GetType())
            {
                Value_PossibleSLSMapsData temp = (Value_PossibleSLSMapsData)other;
                // Reading temp.Value turns a null list into an empty one, so two default instances
                // compare equal.
                result = Equals(temp.Value);
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Equal instances have equal counts, and a null list gives 0 just like an empty one, which
        /// keeps the hash consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (Value_ == null ? 0 : Value_.Count);
        }
        /// <summary>
        /// Count can never be negative, so every non-null list passes, and a null list throws when
        /// Count is read.
        /// </summary>
        public static bool TryValidate(List<PossibleSLSMapInfoComb> value)
        {
            return (value.Count >= 0);
        }

        public bool TryValidating(List<PossibleSLSMapInfoComb> value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// Unlike the mapping wrapper, a null input throws here.
        /// </summary>
        public List<PossibleSLSMapInfoComb> GetClone(List<PossibleSLSMapInfoComb> value)
        {
            List<PossibleSLSMapInfoComb> result = new List<PossibleSLSMapInfoComb>();

            // Each item is rebuilt with the PossibleSLSMapInfoComb copy constructor.
            foreach (PossibleSLSMapInfoComb item in value)
            {
                result.Add(new PossibleSLSMapInfoComb(item));
            }

            return result;
        }
    }
    [Serializable]
    public sealed class PossibleSLSMapsData_Property : Immutable<List<PossibleSLSMapInfoComb>, Value_PossibleSLSMapsData>
    {
        public static readonly string MyName = "PossibleSLSMapsInfoData_Property";

        #region Constructor, Clone
        /// <summary>
        /// All three constructors are internal, so only code in this assembly can create the
        /// property.
        /// </summary>
        internal PossibleSLSMapsData_Property(string name, Tracking hasUpdated, out Secured<List<PossibleSLSMapInfoComb>, Value_PossibleSLSMapsData> currentValue) : base(name, hasUpdated, out currentValue) { }

        internal PossibleSLSMapsData_Property(PossibleSLSMapsData_Property cousin, out Secured<List<PossibleSLSMapInfoComb>, Value_PossibleSLSMapsData> currentValue) : base(cousin, out currentValue) { }

        internal PossibleSLSMapsData_Property(PossibleSLSMapsData_Property old) : base(old) { }

        #endregion
    }

}
