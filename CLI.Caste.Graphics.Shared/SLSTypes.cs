/*
 * Value types that describe display groups (SLS maps): where each display sits in a group's grid,
 * a grid still being built, displays open to an operation, per-display mode offsets, indexed
 * groups, the mix modes allowed per grid size, the index of a newly created group, and the groups
 * an adapter at a PCI location can make. Most structs have a copy constructor that rebuilds nested
 * values and lists through their own copy constructors instead of assigning them. Equality
 * compares every field, and lists element by element in order. Hash codes use only the identifying
 * fields. Structs that hold lists create them on first read, so a default value acts like one with
 * an empty list. NewSLSMapIndexInfo can also write itself as name:value; text and read such text
 * back.
 */
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// How the image of a display group is mixed onto its displays.
    /// </summary>
    public enum SLSImageMixModeTypeEnum
    {
        /// <summary>
        /// Default value: Value_SLSImageMixModeTypeEnum holds it until a declared member is set,
        /// and its TryParse returns it on failure.
        /// </summary>
        Normal = 0,
        RotateTransform2D = 1
    }

    /// <summary>
    /// How a display group's image is fitted to the layout.
    /// </summary>
    public enum SLSILayoutCroppingModeEnum
    {
        /// <summary>
        /// Default value: Value_SLSILayoutCroppingModeEnum holds it until a declared member is set,
        /// and its TryParse returns it on failure.
        /// </summary>
        CROPPINGMODE_FILL = 0,
        CROPPINGMODE_FIT = 1,
        CROPPINGMODE_EXPAND = 2
    }

    /// <summary>
    /// One display of a display group (SLS map): the display and its place in the group's grid,
    /// with the bezel offset it is shown at.
    /// </summary>
    [Serializable]
    public struct SLSDisplayIDInfo : IEquatable<SLSDisplayIDInfo>
    {
        public DisplayIDInfo DisplayID;
        public XY PositionInGrid;
        public XY_float BezelOffset;

        /// <summary>
        /// Builds each field with its own type's copy constructor rather than assigning the field
        /// as is.
        /// </summary>
        public SLSDisplayIDInfo(SLSDisplayIDInfo input)
        {
            this.DisplayID = new DisplayIDInfo(input.DisplayID);
            this.PositionInGrid = new XY(input.PositionInGrid);
            this.BezelOffset = new XY_float(input.BezelOffset);
        }

        public bool Equals(SLSDisplayIDInfo other)
        {
            // All three fields must match, BezelOffset included.
            return this.DisplayID.Equals(other.DisplayID) && this.PositionInGrid.Equals(other.PositionInGrid) && this.BezelOffset.Equals(other.BezelOffset);
        }

        public override bool Equals(object obj)
        {
            return obj is SLSDisplayIDInfo && this.Equals((SLSDisplayIDInfo)obj);
        }

        public override int GetHashCode()
        {
            // BezelOffset is left out of the hash, so values that differ only in bezel offset hash
            // alike while Equals still tells them apart.
            return this.DisplayID.GetHashCode() ^ this.PositionInGrid.GetHashCode();
        }
    }

    /// <summary>
    /// One display of a display group being built: the display, its place in the grid, whether
    /// it is in the group yet, its mode size and the offset of its part of the group's image.
    /// </summary>
    [Serializable]
    public struct SLSBuilderDisplayIDInfo : IEquatable<SLSBuilderDisplayIDInfo>
    {
        public DisplayIDInfo DisplayID;
        public XY PositionInGrid;
        public bool DisplayMapped;
        public XY DisplayMode;
        public XY ImageOffset;

        public SLSBuilderDisplayIDInfo(SLSBuilderDisplayIDInfo input)
        {
            this.DisplayID = new DisplayIDInfo(input.DisplayID);
            this.PositionInGrid = new XY(input.PositionInGrid);
            this.DisplayMapped = input.DisplayMapped;
            this.DisplayMode = new XY(input.DisplayMode);
            this.ImageOffset = new XY(input.ImageOffset);
        }

        public bool Equals(SLSBuilderDisplayIDInfo other)
        {
            // All five fields count, so the same display at the same grid place stops being equal
            // once DisplayMapped, DisplayMode or ImageOffset changes.
            return this.DisplayID.Equals(other.DisplayID) && this.PositionInGrid.Equals(other.PositionInGrid)
                && this.DisplayMapped == other.DisplayMapped && this.DisplayMode.Equals(other.DisplayMode) && this.ImageOffset.Equals(other.ImageOffset);
        }

        public override bool Equals(object obj)
        {
            return obj is SLSBuilderDisplayIDInfo && this.Equals((SLSBuilderDisplayIDInfo)obj);
        }

        public override int GetHashCode()
        {
            // Hashes only the display and the grid place; the mapping flag, mode and offset are
            // left out.
            return this.DisplayID.GetHashCode() ^ this.PositionInGrid.GetHashCode();
        }
    }

    /// <summary>
    /// The grid of a display group being built and its displays.
    /// </summary>
    [Serializable]
    public struct SLSBuilderMapGridInfo : IEquatable<SLSBuilderMapGridInfo>
    {
        /// <summary>
        /// Backing list. It is null on a default-constructed value until the property first reads
        /// it.
        /// </summary>
        private List<SLSBuilderDisplayIDInfo> SLSDisplayIDList_;

        public XY Grid;

        public List<SLSBuilderDisplayIDInfo> SLSDisplayIDList
        {
            get
            {
                // The list is created on first read so callers never get null. On a copy of this
                // struct, for example one returned from a property, the new list lands on that
                // copy only.
                if (this.SLSDisplayIDList_ == null)
                {
                    this.SLSDisplayIDList_ = new List<SLSBuilderDisplayIDInfo>();
                }
                return this.SLSDisplayIDList_;
            }
            // Stores a new list filled from value, so later adds or removes on the caller's list
            // do not change this one; a null value throws from the List constructor.
            set { this.SLSDisplayIDList_ = new List<SLSBuilderDisplayIDInfo>(value); }
        }

        public SLSBuilderMapGridInfo(SLSBuilderMapGridInfo input)
        {
            this.Grid = new XY(input.Grid);
            this.SLSDisplayIDList_ = new List<SLSBuilderDisplayIDInfo>();
            // If the source's list was never created, the copy gets an empty list, which Equals
            // treats as the same.
            if (input.SLSDisplayIDList_ != null)
            {
                foreach (SLSBuilderDisplayIDInfo info in input.SLSDisplayIDList_)
                {
                    this.SLSDisplayIDList_.Add(new SLSBuilderDisplayIDInfo(info));
                }
            }
        }

        public bool Equals(SLSBuilderMapGridInfo other)
        {
            // Reading SLSDisplayIDList on both sides turns a missing list into an empty one, so a
            // default value equals one with an empty list. Order counts: the same displays listed
            // in another order are not equal.
            if (!this.Grid.Equals(other.Grid) || this.SLSDisplayIDList.Count != other.SLSDisplayIDList.Count)
            {
                return false;
            }
            for (int i = 0; i < this.SLSDisplayIDList.Count; ++i)
            {
                if (!this.SLSDisplayIDList[i].Equals(other.SLSDisplayIDList[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            return obj is SLSBuilderMapGridInfo && this.Equals((SLSBuilderMapGridInfo)obj);
        }

        public override int GetHashCode()
        {
            // Only the grid size is hashed; the display list does not affect the hash.
            return this.Grid.GetHashCode();
        }
    }

    /// <summary>
    /// A display that can be added to, moved in or taken out of the display group being built.
    /// </summary>
    [Serializable]
    public struct SLSDisplayAvailableOperationInfo : IEquatable<SLSDisplayAvailableOperationInfo>
    {
        public DisplayIDInfo DisplayID;

        public SLSDisplayAvailableOperationInfo(SLSDisplayAvailableOperationInfo input)
        {
            this.DisplayID = new DisplayIDInfo(input.DisplayID);
        }

        public bool Equals(SLSDisplayAvailableOperationInfo other)
        {
            // An operation entry is identified by its display alone.
            return this.DisplayID.Equals(other.DisplayID);
        }

        public override bool Equals(object obj)
        {
            return obj is SLSDisplayAvailableOperationInfo && this.Equals((SLSDisplayAvailableOperationInfo)obj);
        }

        public override int GetHashCode()
        {
            return this.DisplayID.GetHashCode();
        }
    }

    /// <summary>
    /// The offset of one display's mode inside a display group's image.
    /// </summary>
    [Serializable]
    public struct SLSDisplayModeOffset : IEquatable<SLSDisplayModeOffset>
    {
        public DisplayIDInfo DisplayID;
        public XY ModeOffset;

        public SLSDisplayModeOffset(SLSDisplayModeOffset input)
        {
            this.DisplayID = new DisplayIDInfo(input.DisplayID);
            this.ModeOffset = new XY(input.ModeOffset);
        }

        public bool Equals(SLSDisplayModeOffset other)
        {
            return this.DisplayID.Equals(other.DisplayID) && this.ModeOffset.Equals(other.ModeOffset);
        }

        public override bool Equals(object obj)
        {
            return obj is SLSDisplayModeOffset && this.Equals((SLSDisplayModeOffset)obj);
        }

        public override int GetHashCode()
        {
            return this.DisplayID.GetHashCode() ^ this.ModeOffset.GetHashCode();
        }
    }

    /// <summary>
    /// A display group (SLS map) together with its index.
    /// </summary>
    [Serializable]
    public struct SLSMapGridInfoEx : IEquatable<SLSMapGridInfoEx>
    {
        public int SLSMapIndex;
        public SLSMapGridInfo SLSMapGrid;

        public SLSMapGridInfoEx(SLSMapGridInfoEx input)
        {
            this.SLSMapIndex = input.SLSMapIndex;
            this.SLSMapGrid = new SLSMapGridInfo(input.SLSMapGrid);
        }

        public bool Equals(SLSMapGridInfoEx other)
        {
            // Both the index and the whole grid are compared, but the hash below is the index
            // alone; for example, index 3 hashes to 3.
            return this.SLSMapIndex == other.SLSMapIndex && this.SLSMapGrid.Equals(other.SLSMapGrid);
        }

        public override bool Equals(object obj)
        {
            return obj is SLSMapGridInfoEx && this.Equals((SLSMapGridInfoEx)obj);
        }

        public override int GetHashCode()
        {
            return this.SLSMapIndex;
        }
    }

    /// <summary>
    /// The image mix modes a display group of this grid size can use.
    /// </summary>
    [Serializable]
    public struct SLSGridMixModeTypeCaps : IEquatable<SLSGridMixModeTypeCaps>
    {
        private List<SLSImageMixModeTypeEnum> MixModeTypes_;

        public XY Grid;

        public List<SLSImageMixModeTypeEnum> MixModeTypes
        {
            get
            {
                if (this.MixModeTypes_ == null)
                {
                    this.MixModeTypes_ = new List<SLSImageMixModeTypeEnum>();
                }
                return this.MixModeTypes_;
            }
            set { this.MixModeTypes_ = new List<SLSImageMixModeTypeEnum>(value); }
        }

        public SLSGridMixModeTypeCaps(SLSGridMixModeTypeCaps input)
        {
            this.Grid = new XY(input.Grid);
            // Reads input through its property, so a source without a list yields an empty one;
            // the enum elements are copied straight into the new list.
            this.MixModeTypes_ = new List<SLSImageMixModeTypeEnum>(input.MixModeTypes);
        }

        public bool Equals(SLSGridMixModeTypeCaps other)
        {
            // Order counts: [Normal, RotateTransform2D] and [RotateTransform2D, Normal] have the
            // same count but fail at index 0.
            if (!this.Grid.Equals(other.Grid) || this.MixModeTypes.Count != other.MixModeTypes.Count)
            {
                return false;
            }
            for (int i = 0; i < this.MixModeTypes.Count; ++i)
            {
                if (this.MixModeTypes[i] != other.MixModeTypes[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            return obj is SLSGridMixModeTypeCaps && this.Equals((SLSGridMixModeTypeCaps)obj);
        }

        public override int GetHashCode()
        {
            return this.Grid.GetHashCode();
        }
    }

    /// <summary>
    /// The index the driver gave the display group created last; see SpecialNewSLSMapIndex for
    /// the values that mean none yet and failure.
    /// </summary>
    [Serializable]
    public struct NewSLSMapIndexInfo : IEquatable<NewSLSMapIndexInfo>
    {
        public int NewSLSMapIndex;

        public NewSLSMapIndexInfo(int newSLSMapIndex)
        {
            this.NewSLSMapIndex = newSLSMapIndex;
        }

        public bool Equals(NewSLSMapIndexInfo other)
        {
            return this.NewSLSMapIndex == other.NewSLSMapIndex;
        }

        public override bool Equals(object obj)
        {
            return obj is NewSLSMapIndexInfo && this.Equals((NewSLSMapIndexInfo)obj);
        }

        public override int GetHashCode()
        {
            return this.NewSLSMapIndex;
        }

        public override string ToString()
        {
            // For index 4 this writes NewSLSMapIndex:4; with a trailing semicolon.
            return "NewSLSMapIndex:" + this.NewSLSMapIndex + ";";
        }

        public static bool TryParse(string s, out NewSLSMapIndexInfo result)
        {
            // Preset to the no-index-yet value, so every false return leaves result holding it.
            result = new NewSLSMapIndexInfo((int)SpecialNewSLSMapIndex.NoNewSLSMapxIndexYet);
            if (s == null)
            {
                return false;
            }
            // The text must give exactly one section when split on semicolons.
            List<string> sections = ProfileParser.Parse(ProfileParser.SemiColon, s);
            if (1 != sections.Count)
            {
                return false;
            }
            List<string> pair = ProfileParser.Parse(ProfileParser.Colon, sections[0]);
            int index;
            // The section must split on the colon into exactly two parts: the name NewSLSMapIndex,
            // compared case-sensitively, and text that int.TryParse accepts. Otherwise the method
            // returns false and result keeps the preset value.
            if (2 != pair.Count || "NewSLSMapIndex" != pair[0] || !int.TryParse(pair[1], out index))
            {
                return false;
            }
            result.NewSLSMapIndex = index;
            return true;
        }
    }

    /// <summary>
    /// The display groups (SLS maps) an adapter at this PCI location can make.
    /// </summary>
    [Serializable]
    public struct PossibleSLSMapInfoComb
    {
        /// <summary>
        /// False on a default-constructed value. Initialize uses it to decide whether
        /// PossibleSLSMapList_ may be kept.
        /// </summary>
        private bool Initialized_;
        public BDF BDFInfo_;
        /// <summary>
        /// Public, but assign it through PossibleSLSMapList: a list stored here directly while
        /// Initialized_ is false is replaced by an empty one on the next read of the property.
        /// </summary>
        public List<PossibleSLSMapInfo> PossibleSLSMapList_;

        public BDF BDFInfo
        {
            get { return this.BDFInfo_; }
            set { this.BDFInfo_ = value; }
        }

        public List<PossibleSLSMapInfo> PossibleSLSMapList
        {
            get
            {
                this.Initialize();
                return this.PossibleSLSMapList_;
            }
            // Copies the elements into a new list and marks the value initialized, so Initialize
            // keeps this list afterwards.
            set { this.PossibleSLSMapList_ = new List<PossibleSLSMapInfo>(value); this.Initialized_ = true; }
        }

        private void Initialize()
        {
            // Replaces the list when the flag is unset or the list is null, whichever comes first.
            if (!this.Initialized_ || this.PossibleSLSMapList_ == null)
            {
                this.PossibleSLSMapList_ = new List<PossibleSLSMapInfo>();
                this.Initialized_ = true;
            }
        }

        public PossibleSLSMapInfoComb(PossibleSLSMapInfoComb input)
        {
            this.BDFInfo_ = new BDF(input.BDFInfo_);
            this.PossibleSLSMapList_ = new List<PossibleSLSMapInfo>();
            // Marked initialized even when input had no list, so the copy keeps its empty list.
            this.Initialized_ = true;
            if (input.PossibleSLSMapList_ != null)
            {
                foreach (PossibleSLSMapInfo possibleSLSMap in input.PossibleSLSMapList_)
                {
                    this.PossibleSLSMapList_.Add(new PossibleSLSMapInfo(possibleSLSMap));
                }
            }
        }

        public bool Equals(PossibleSLSMapInfoComb other)
        {
            // Reading PossibleSLSMapList may run Initialize on both sides, so an uninitialized
            // value compares as having an empty list; elements are then compared in order.
            if (!this.BDFInfo_.Equals(other.BDFInfo_) || this.PossibleSLSMapList.Count != other.PossibleSLSMapList.Count)
            {
                return false;
            }
            for (int i = 0; i < this.PossibleSLSMapList.Count; ++i)
            {
                if (!this.PossibleSLSMapList[i].Equals(other.PossibleSLSMapList[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            return obj is PossibleSLSMapInfoComb && this.Equals((PossibleSLSMapInfoComb)obj);
        }

        public override int GetHashCode()
        {
            // Only the PCI location is hashed.
            return this.BDFInfo_.GetHashCode();
        }
    }
}
