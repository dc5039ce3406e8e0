/*
 * Defines the pieces that carry surround-map definitions: a value struct holding a list of
 * PersistMapInfo, an immutable property and a feature that wrap it, the SLSMapInfo entry struct
 * with its mode lists, and a writeable integer property for the bezel percentage. A list assigned
 * to the value must pass TryValidating and is then cloned entry by entry through the
 * PersistMapInfo copy constructor. The property and feature classes each offer a fresh, a
 * cousin-based and an old-based constructor, pass their arguments to their base classes, and hand
 * Secured values back through out parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Foundation;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    #region Define SLS Map

    #region DefinedSLSMapValue
    [Serializable]
    public struct Value_DefinedSLSMap : IValue<List<PersistMapInfo>>, IEquatable<List<PersistMapInfo>>
    {
        /// <summary>
        /// Created empty by the Value getter on first read. Because this is a struct, that happens
        /// only in the copy whose getter ran.
        /// </summary>
        private List<PersistMapInfo> Value_;
        public List<PersistMapInfo> Value
        {
            get
            {
                if (Value_ == null)
                {
                    Value_ = new List<PersistMapInfo>();
                }
                return Value_;
            }
            set
            {
                // The stored list is GetClone's result, so later changes to the caller's list, or
                // to the SLSMapList of its entries, do not reach this value. A list that fails
                // TryValidating leaves the old value in place.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public override string ToString()
        {
            return(Value.ToString());
        }

        public Value_DefinedSLSMap(List<PersistMapInfo> value)
        {
            // Unlike the setter, this skips validation and copies only the outer list, so each
            // entry's SLSMapList is the same object as in the caller's entries.
            Value_ = new List<PersistMapInfo>(value);
        }

        public static Boolean TryParse(String s, out List<PersistMapInfo> result)
        {
            result = new List<PersistMapInfo>();
            return(true);
        }
        public Boolean TryParsing(String s, out List<PersistMapInfo> result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// Equal when the counts match and every position is equal by PersistMapInfo.Equals. For
        /// example, [A, B] against [A, C] stops at index 1 and returns false.
        /// </summary>
        public bool Equals(List<PersistMapInfo> other)
        {
            bool ret = true;
            // Reading Value here creates Value_ if it was null, and the loop below relies on that
            // when it indexes Value_ directly.
            if (this.Value.Count != other.Count)
            {
                ret = false;
            }
            else
            {
                for (int index = 0; index < other.Count; index++)
                {
                    if (!other[index].Equals(this.Value_[index]))
                    {
                        ret = false;
                        break;
                    }
                }

            }
            return ret;
         }

        public override bool Equals(object other)
        {
            bool result = false;
            // Only another boxed Value_DefinedSLSMap can match, and its list is compared through
            // the list overload.
            if (null != other && GetType() == other.GetType()) {result = Equals(((Value_DefinedSLSMap)other).Value);}
            return result;
        }
        public override int GetHashCode()
        {
            return(Value.GetHashCode());
        }

        public static Boolean TryValidate(List<PersistMapInfo> value)
        {
             return (value.Count >= 0);
        }
        public Boolean TryValidating(List<PersistMapInfo> value) 
        {
            return TryValidate(value); 
        }

        /// <summary>
        /// Each entry goes through the PersistMapInfo copy constructor, which gives it a new
        /// SLSMapList list holding copies of the input's entries.
        /// </summary>
        public List<PersistMapInfo> GetClone(List<PersistMapInfo> value)
        {
            List<PersistMapInfo> ret = new List<PersistMapInfo>();
            foreach (PersistMapInfo info in value)
            {
                PersistMapInfo item = new PersistMapInfo(info);
                ret.Add(item);
            }
            return ret;
        }
    }
    #endregion

    #region DefinedSLSMapProperty
    /// <summary>
    /// Adds no behaviour of its own. Each constructor passes its arguments to the Immutable base,
    /// which must assign the out current value it is given.
    /// </summary>
    [Serializable]
    public sealed class DefinedSLSMap_Property : Immutable<List<PersistMapInfo>, Value_DefinedSLSMap>
    {
        internal DefinedSLSMap_Property(string name, Tracking hasUpdated, out Secured<List<PersistMapInfo>, Value_DefinedSLSMap> currentValue)
            :base(name, hasUpdated, out currentValue)
        {

        }
        internal DefinedSLSMap_Property(DefinedSLSMap_Property cousin, out Secured<List<PersistMapInfo>, Value_DefinedSLSMap> currentValue) 
            : base(cousin, out currentValue)
        {

        }
        internal DefinedSLSMap_Property(DefinedSLSMap_Property old)
            : base(old)
        {

        }
    }
    #endregion

    #region DefinedSLSMapFeature
    [Serializable]
    public sealed class DefinedSLSMaps_Feature : Feature
    {
        /// <summary>
        /// The feature's only property. Each constructor sets it and lists it alone in Immutables.
        /// </summary>
        public readonly DefinedSLSMap_Property DefinedSLSMap;

        public static readonly String MyName = "DefinedSLSMaps";
        /// <summary>
        /// Builds a fresh feature. The base takes MyName and gives back the usability value, and
        /// the property is created under the name DefinedSLSMap_Property with the same hasUpdated
        /// tracker, giving back its current value.
        /// </summary>
        internal DefinedSLSMaps_Feature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<List<PersistMapInfo>, Value_DefinedSLSMap> currentValueDefinedSLSMap)
            : base(MyName, hasUpdated, out usability)
        {
            DefinedSLSMap = new DefinedSLSMap_Property("DefinedSLSMap_Property", hasUpdated, out currentValueDefinedSLSMap);
            // All three constructors repeat these three steps, so a property added to this feature
            // must be created and listed in Immutables in each of them.
            Immutables = new IImmutable[] { DefinedSLSMap };
            ProfileControlling_ = ProfileControllingOptions.DefinedSLSMaps; 
        }

        internal DefinedSLSMaps_Feature(DefinedSLSMaps_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<List<PersistMapInfo>, Value_DefinedSLSMap> currentValueDefinedSLSMap)
            : base(cousin, out usability)
        {
            // The property is built from the cousin's property, just as the base is built from the
            // cousin itself.
            DefinedSLSMap = new DefinedSLSMap_Property(cousin.DefinedSLSMap, out currentValueDefinedSLSMap);
            Immutables = new IImmutable[] { DefinedSLSMap };
            ProfileControlling_ = ProfileControllingOptions.DefinedSLSMaps; 
        }

        internal DefinedSLSMaps_Feature(DefinedSLSMaps_Feature old)
            : base(old)
        {
            DefinedSLSMap = new DefinedSLSMap_Property(old.DefinedSLSMap);
            Immutables = new IImmutable[] { DefinedSLSMap };
            ProfileControlling_ = ProfileControllingOptions.DefinedSLSMaps; 
        }
    }
    #endregion

    #region SLSMapInfo

    /// <summary>
    /// One surround map: its index, active flag, bezel percentage, grid and three mode lists.
    /// Initialized_, or a mode list already created, tells CloneInfo whether the mode lists were
    /// set up; only the grid setter and Initialize set Initialized_ outside the constructor.
    /// </summary>
    [Serializable]
    public struct SLSMapInfo
    {
        #region Private Members

        Boolean Initialized_;
        Int32 SLSMapIndex_;
        Int32 SLSBezelModePercentage_;
        Boolean SLSMapActive_;
        
        System.Collections.Generic.List<ModeInfo> SLSModeList_;
        System.Collections.Generic.List<ModeInfo> BezelModeList_;
        System.Collections.Generic.List<ModeInfo> TransientModeList_;
        SLSMapGridInfo SLSMapGrid_;

        #endregion
         
        #region Public Properties
        public Int32 SLSMapIndex
        {
            set
            {
                this.SLSMapIndex_ = value;
            }
            get
            {
                return this.SLSMapIndex_;
            }

        }

        public Int32 SLSBezelModePercentage
        {
            set
            {
                this.SLSBezelModePercentage_ = value;
            }
            get
            {
                return this.SLSBezelModePercentage_;
            }

        }

        public Boolean SLSMapActive
        {
            set
            {
                this.SLSMapActive_ = value;
            }
            get
            {
                return this.SLSMapActive_;
            }
        }

        public System.Collections.Generic.List<ModeInfo> SLSModeList
        {
            set
            {
                // Each mode-list setter stores a new list holding the given elements. The getters
                // create an empty list on first read without setting Initialized_.
                this.SLSModeList_ = new System.Collections.Generic.List<ModeInfo>(value);
            }
            get
            {
                if (this.SLSModeList_ == null)
                {
                    this.SLSModeList_ = new System.Collections.Generic.List<ModeInfo>();
                }
                return this.SLSModeList_;
            }
        }

        public System.Collections.Generic.List<ModeInfo> BezelModeList
        {
            set
            {
                this.BezelModeList_ = new System.Collections.Generic.List<ModeInfo>(value);
            }
            get
            {
                if (this.BezelModeList_ == null)
                {
                    this.BezelModeList_ = new System.Collections.Generic.List<ModeInfo>();
                }
                return this.BezelModeList_;
            }
        }

        public System.Collections.Generic.List<ModeInfo> TransientModeList
        {
            set
            {
                this.TransientModeList_ = new System.Collections.Generic.List<ModeInfo>(value);
            }
            get
            {
                if (this.TransientModeList_ == null)
                {
                    this.TransientModeList_ = new System.Collections.Generic.List<ModeInfo>();
                }
                return this.TransientModeList_;
            }
        }

        public SLSMapGridInfo SLSMapGrid
        {
            // Stores a copy made through the SLSMapGridInfo copy constructor and marks the struct
            // as initialized. After that, CloneInfo reads this value's mode lists through their getters,
            // which create an empty list where none was set.
            set
            {
                this.SLSMapGrid_ = new SLSMapGridInfo(value);
                this.Initialized_ = true;
            }
            get
            {
                return this.SLSMapGrid_;
            }
        }

        #endregion

        /// <summary>
        /// A struct constructor must assign every field before calling CloneInfo on this. Because
        /// the lists are new and Initialized_ is true, CloneInfo only fills them from the input.
        /// </summary>
        public SLSMapInfo(SLSMapInfo input)
        {
            this.SLSMapIndex_ = input.SLSMapIndex_;
            this.SLSMapActive_ = input.SLSMapActive_;
            // The grid is assigned directly here, while the SLSMapGrid setter goes through the
            // SLSMapGridInfo copy constructor.
            this.SLSMapGrid_ = input.SLSMapGrid_;
            this.SLSBezelModePercentage_ = input.SLSBezelModePercentage_;
            this.SLSModeList_ = new System.Collections.Generic.List<ModeInfo>();
            this.BezelModeList_ = new System.Collections.Generic.List<ModeInfo>();
            this.TransientModeList_ = new System.Collections.Generic.List<ModeInfo>();
            this.Initialized_ = true;
            CloneInfo(input);
        }

        #region Private Methods

        private void Initialize()
        {
            // Any lists the getters already created are replaced with new empty ones here, because
            // those getters leave Initialized_ false.
            if(!this.Initialized_)
            {
                this.SLSModeList_ = new System.Collections.Generic.List<ModeInfo>();
                this.BezelModeList_ = new System.Collections.Generic.List<ModeInfo>();
                this.TransientModeList_ = new System.Collections.Generic.List<ModeInfo>();
                this.Initialized_ = true;
            }
        }
        #endregion

        #region Clone

        /// <summary>
        /// Replaces all three mode lists with the input's contents. If the input was never
        /// initialized and holds no mode list, this value's lists are left unchanged.
        /// </summary>
        public void CloneInfo(SLSMapInfo input)
        {
            this.Initialize();
            // The list getters create a list without marking the input initialized, so a list
            // there counts as well.
            if (input.Initialized_ || input.SLSModeList_ != null || input.BezelModeList_ != null || input.TransientModeList_ != null)
            {
                // Each list is cleared before copying, so the result matches the input's list
                // instead of appending to it.
                this.SLSModeList_.Clear();
                // Reading through the input's getters turns a null input list into an empty copy.
                // The input is a by-value parameter, so this creates nothing in the caller's
                // value.
                foreach (ModeInfo info in input.SLSModeList)
                {
                    this.SLSModeList_.Add(info);
                }
                this.BezelModeList_.Clear();
                foreach (ModeInfo info in input.BezelModeList)
                {
                    this.BezelModeList_.Add(info);
                }
                this.TransientModeList_.Clear();
                foreach (ModeInfo info in input.TransientModeList)
                {
                    this.TransientModeList_.Add(info);
                }
            }
        }
        #endregion
    }

    #endregion
    #endregion

    #region SLS Bezel Mode Percentage
    /// <summary>
    /// A writeable integer property that keeps both a current and a default value, handed back
    /// through the out parameters of the first two constructors.
    /// </summary>
    [Serializable]
    public sealed class SLSBezelModePercentage_Property : Writeable<int, Value_int>
    {
        internal SLSBezelModePercentage_Property(String name, Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal SLSBezelModePercentage_Property(SLSBezelModePercentage_Property cousin, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal SLSBezelModePercentage_Property(SLSBezelModePercentage_Property old)
            : base(old)
        {
        }

        /// <summary>
        /// The accepted range is whatever Value_int.TryValidate allows, since this property adds no
        /// rule of its own.
        /// </summary>
        protected override Boolean Validate(int value)
        {
            return Value_int.TryValidate(value);
        }
    }
    #endregion
}
