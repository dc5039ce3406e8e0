/*
 * Holds one display adapter entry (its indices, state flags, mode and SLS group map) and compares
 * entries field by field with options for which fields count. The constructors and CloneInfo give
 * each entry its own MapInfo display list, either by initialising a fresh map or by copying
 * another map's entries. Value_BDF and Value_BDFAdapter wrap a BDF or BDFAdapter behind a setter
 * that runs TryValidate and keeps the old value when the new one fails. DisplaySplitDisplay
 * carries split-display state, and its copy constructor gives the copy its own Siblings array.
 */
using System;
using System.Runtime.CompilerServices;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Describes one display adapter entry: its indices, state flags, mode and group map.
    /// </summary>
    [Serializable]
    public sealed class DMInfo
    {
        public Int32 DEMAdapterIndex;
        public Int32 OSAdapterIndex;
        public ModeInfo ModeInfo;
        public MapInfo MapInfo;
        public Boolean IsPresent;
        public Boolean IsActive;
        public Boolean IsPrimary;
        public Boolean HasChanged;

        /// <summary>
        /// Builds an entry whose map starts empty but initialised, so MapInfo.Equals on it does not
        /// hit the uninitialised-argument case that always returns false.
        /// </summary>
        public DMInfo(Int32 demAdapterIndex, Int32 osAdapterIndex, Boolean isPresent, Boolean isActive, Boolean isPrimary, ModeInfo modeinfo, Boolean hasChanged)
        {
            this.DEMAdapterIndex = demAdapterIndex;
            this.OSAdapterIndex = osAdapterIndex;
            this.IsPresent = isPresent;
            this.IsActive = isActive;
            this.IsPrimary = isPrimary;
            this.ModeInfo = modeinfo;
            this.MapInfo = new MapInfo();
            // Sets up the stored MapInfo directly, so its list exists without relying on the lazy
            // getter.
            this.MapInfo.Initialize();
            this.HasChanged = hasChanged;
        }

        /// <summary>
        /// The MapInfo copy constructor carries over Manner and SLSMapIndex and copies the entries
        /// into a new list, so later edits to mapInfo's list do not reach this entry.
        /// </summary>
        public DMInfo(Int32 demAdapterIndex, Int32 osAdapterIndex, Boolean isPresent, Boolean isActive, Boolean isPrimary, ModeInfo modeinfo, MapInfo mapInfo, Boolean hasChanged)
        {
            this.DEMAdapterIndex = demAdapterIndex;
            this.OSAdapterIndex = osAdapterIndex;
            this.IsPresent = isPresent;
            this.IsActive = isActive;
            this.IsPrimary = isPrimary;
            this.ModeInfo = modeinfo;
            // Copies the map through its copy constructor so this entry has its own display list.
            this.MapInfo = new MapInfo(mapInfo);
            this.HasChanged = hasChanged;
        }

        /// <summary>
        /// Copies every field of dm_info, including SLSMapIndex and Manner through the MapInfo copy
        /// constructor; a null dm_info throws NullReferenceException on the first field read.
        /// </summary>
        public DMInfo(DMInfo dm_info)
        {
            this.DEMAdapterIndex = dm_info.DEMAdapterIndex;
            this.OSAdapterIndex = dm_info.OSAdapterIndex;
            this.IsPresent = dm_info.IsPresent;
            this.IsActive = dm_info.IsActive;
            this.IsPrimary = dm_info.IsPrimary;
            this.ModeInfo = dm_info.ModeInfo;
            this.MapInfo = new MapInfo(dm_info.MapInfo);
            this.HasChanged = dm_info.HasChanged;
        }

        /// <summary>
        /// Overwrites this entry in place rather than building a new one; ret is never changed from
        /// true, so callers always get true.
        /// </summary>
        public Boolean CloneInfo(DMInfo dminfo)
        {
            Boolean ret = true;

            this.DEMAdapterIndex = dminfo.DEMAdapterIndex;
            this.OSAdapterIndex = dminfo.OSAdapterIndex;
            this.IsPresent = dminfo.IsPresent;
            this.IsActive = dminfo.IsActive;
            this.IsPrimary = dminfo.IsPrimary;
            this.ModeInfo = dminfo.ModeInfo;
            // Copies into the existing MapInfo field, keeping its list and Manner; Manner and
            // SLSMapIndex are not copied from dminfo.
            this.MapInfo.CloneInfo(dminfo.MapInfo);

            this.HasChanged = dminfo.HasChanged;

            return ret;
        }

        /// <summary>
        /// DEMAdapterIndex is never compared; HasChanged counts only when checkHasChanged is true.
        /// </summary>
        public Boolean Equals(DMInfo dminfo, Boolean checkHasChanged, Boolean modePositionCheck, Boolean mappingOffConnectedCheck)
        {
            // MapInfo.Equals is called on this entry's own field, so if that field was never
            // initialised, the Initialize call inside it changes the stored map.
            Boolean ret = false;

            // The checks short-circuit in order, so ModeInfo.Equals runs only when the flags and
            // OSAdapterIndex already match. Example: two entries that differ only in HasChanged
            // give true when checkHasChanged is false and false when it is true.
            if ((this.IsPresent == dminfo.IsPresent) &&
                (this.IsActive == dminfo.IsActive) &&
                (this.IsPrimary == dminfo.IsPrimary) &&
                (this.OSAdapterIndex == dminfo.OSAdapterIndex) &&
                (this.ModeInfo.Equals(dminfo.ModeInfo, modePositionCheck)) &&
                (this.MapInfo.Equals(dminfo.MapInfo, mappingOffConnectedCheck)))
            {
                if (checkHasChanged)
                {
                    if (this.HasChanged == dminfo.HasChanged)
                    {
                        ret = true;
                    }
                }
                else
                {
                    ret = true;
                }
            }
            
            return ret;
        }
    }

    /// <summary>
    /// A default Value_BDF holds a default BDF that never passed TryValidate; validation happens
    /// only when Value is assigned.
    /// </summary>
    [Serializable]
    public struct Value_BDF : IValue<BDF>, IEquatable<BDF>
    {
        private BDF Value_;

        public BDF Value
        {
            get
            {
                return this.Value_;
            }

            set
            {
                // An invalid value is dropped without error. Example: a BusNo of -2 leaves Value
                // as it was, while -1 is stored.
                if (this.TryValidating(value))
                {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString()
        {
            return this.Value.ToString();
        }

        public Value_BDF(BDF value)
        {
            // Stores value without calling TryValidate, so the constructor can hold a BDF the
            // setter would refuse.
            this.Value_ = value;
        }

        #region "IValue"
        public bool Equals(BDF other)
        {
            return this.Value_.Equals(other);
        }

        public override bool Equals(Object other)
        {
            // Compares the BDF with the argument as given, or with the BDF held by another
            // Value_BDF wrapper.
            if (other is Value_BDF)
            {
                return this.Value_.Equals(((Value_BDF)other).Value_);
            }
            return this.Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            // Hashes the held BDF, matching Equals(Object), which compares the held BDF both for a
            // raw BDF and for another wrapper.
            return Value.GetHashCode();
        }

        public static bool TryParse(string s, out BDF result)
        {
            // Parsing does not validate, so a parsed result may still fail TryValidate and be
            // dropped by the setter.
            return BDF.TryParse(s, out result);
        }

        public bool TryParsing(string s, out BDF result)
        {
            // The instance form only forwards to the static TryParse and does not touch the held
            // value.
            return Value_BDF.TryParse(s, out result);
        }

        public static bool TryValidate(BDF value)
        {
            bool success = false;

            // A field of -1 is accepted; values below -1 are dropped by the setter.
            if (-1 <= value.BusNo && -1 <= value.DeviceNo && -1 <= value.FunctionNo)
            {
                success = true;
            }
            return success;
        }

        public bool TryValidating(BDF value)
        {
            return Value_BDF.TryValidate(value);
        }

        public BDF GetClone(BDF value)
        {
            // Returns the argument unchanged, so the setter stores exactly the value it was given.
            return value;
        } 
        #endregion
    }

    /// <summary>
    /// Follows the same validate-on-set pattern as Value_BDF for a BDFAdapter, with the stricter
    /// range check in TryValidate.
    /// </summary>
    [Serializable]
    public struct Value_BDFAdapter : IValue<BDFAdapter>, IEquatable<BDFAdapter>
    {
        private BDFAdapter Value_;

        public BDFAdapter Value
        {
            get
            {
                return this.Value_;
            }

            set
            {
                if (this.TryValidating(value))
                {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString()
        {
            return this.Value.ToString();
        }

        public Value_BDFAdapter(BDFAdapter value)
        {
            // Like the Value_BDF constructor, this skips validation, so an Index or BDF field of
            // -1 can be held here even though the setter rejects it.
            this.Value_ = value;
        }

        #region "IValue"
        public bool Equals(BDFAdapter other)
        {
            return this.Value_.Equals(other);
        }

        public override bool Equals(Object other)
        {
            // Unwraps another Value_BDFAdapter before comparing. Any other argument is passed
            // straight to BDFAdapter.Equals.
            if (other is Value_BDFAdapter)
            {
                return this.Value_.Equals(((Value_BDFAdapter)other).Value_);
            }
            return this.Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static bool TryParse(string s, out BDFAdapter result)
        {
            return BDFAdapter.TryParse(s, out result);
        }

        public bool TryParsing(string s, out BDFAdapter result)
        {
            // Forwards to BDFAdapter.TryParse. The result is not range-checked until it is
            // assigned to Value.
            return Value_BDFAdapter.TryParse(s, out result);
        }

        public static bool TryValidate(BDFAdapter value)
        {
            bool success = false;

            // Stricter than Value_BDF: every field, including Index, has to be zero or more, so -1
            // is rejected.
            if (0 <= value.Index && 0 <= value.BDF.BusNo && 0 <= value.BDF.DeviceNo && 0 <= value.BDF.FunctionNo)
            {
                success = true;
            }
            return success;
        }

        public bool TryValidating(BDFAdapter value)
        {
            return Value_BDFAdapter.TryValidate(value);
        }

        public BDFAdapter GetClone(BDFAdapter value)
        {
            return value;
        } 
        #endregion
    }

    [Serializable]
    public struct DisplaySplitDisplay
    {
        public Boolean                  State;
        public SplitDisplayMode         Mode;
        public SplitDisplayType         Type;
        public DisplaySplitSibling[]    Siblings;

        /// <summary>
        /// Copies the Siblings array so this instance does not share the source array; a null array
        /// stays null.
        /// </summary>
        public DisplaySplitDisplay(DisplaySplitDisplay input)
        {
            this.State = input.State;
            this.Mode = input.Mode;
            this.Type = input.Type;

            if (input.Siblings != null)
            {
                // The new array has the same length as the source, so an empty source array gives
                // an empty array rather than null.
                this.Siblings = new DisplaySplitSibling[input.Siblings.Length];

                for (Int32 index = 0; index < input.Siblings.Length; ++index)
                {
                    this.Siblings[index] = input.Siblings[index];
                }
            }
            else
            {
                this.Siblings = null;
            }
        }
    }
}
