/*
 * Describes a display grid and per-display offsets as value types, and wraps them for a property
 * framework. SLSMapGridInfo holds a grid, a surface map index, a preferred display ID and a list
 * of SLSDisplayIDInfo entries. Value_SLSMapGridInfo accepts an assignment only when that list is
 * non-empty and the index is non-negative, and then stores a copy with its own list.
 * OverlapStandardModeOffset writes itself as "Key=value" lines and parses them back.
 * OverlapStandardModeOffsetList joins those texts with ';' after a header and reverses this in
 * TryParse. The property classes forward their constructor arguments to Foundation.Writeable or
 * Foundation.Immutable, and each writeable one hands Validate to its value type's TryValidate.
 */
using System;
using System.Collections.Generic;


using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// The list field is a reference, so a plain assignment of this struct leaves both copies
    /// sharing one list. The copy constructor, used by Value_SLSMapGridInfo.GetClone, is the way to
    /// get an independent list.
    /// </summary>
    [Serializable()]
    public struct SLSMapGridInfo
    {
        /// <summary>
        /// True once a list has been allocated by a constructor or by Initialize.
        /// default(SLSMapGridInfo) and new SLSMapGridInfo(false) leave it false with a null list.
        /// The lazy SLSDisplayIDList getter allocates a list without setting this flag, so a later
        /// Initialize call still replaces that list with a new one.
        /// </summary>
        bool Initialized_;
        /// <summary>
        /// Starts at -1 when constructed with initialize = true and at 0 otherwise.
        /// Value_SLSMapGridInfo.TryValidate rejects any negative value, so -1 means "not yet
        /// assigned" as far as validation goes.
        /// </summary>
        int SurfaceMapIndex_;
        XY Grid_;
        DisplayIDInfo PreferredDisplayID_;
        List<SLSDisplayIDInfo> SLSDisplayIDList_;
        
        public int SurfaceMapIndex
        {
            get { return SurfaceMapIndex_; }
            // Writes only when the value differs. Nothing else runs on a change, so the end state
            // is the same as a plain assignment.
            set
            {
                if (!this.SurfaceMapIndex_.Equals(value))
                    this.SurfaceMapIndex_ = value;
            }
        }

        public XY Grid
        {
            get { return Grid_; }
            set
            {
                if (!this.Grid_.Equals(value))
                    this.Grid_ = value;
            }
        }

        public DisplayIDInfo PreferredDisplayID
        {
            get { return PreferredDisplayID_; }
            set
            {
                if (!this.PreferredDisplayID_.Equals(value))
                    this.PreferredDisplayID_ = value;
            }
        }

        /// <summary>
        /// The getter allocates an empty list on first read. Because this is a struct, a read
        /// through a copy (a readonly field, a value returned from a property, or a method
        /// parameter) allocates in that copy only, and items added to it are lost.
        /// </summary>
        public List<SLSDisplayIDInfo> SLSDisplayIDList
        {
            get
            {
                if (SLSDisplayIDList_ == null)
                {
                    SLSDisplayIDList_ = new List<SLSDisplayIDInfo>();
                }
                return SLSDisplayIDList_;
            }
            // Stores a new list filled from the given one, so later changes to the caller's list
            // do not show here. Elements are added as they are. A null value makes the List
            // constructor throw ArgumentNullException.
            set { SLSDisplayIDList_ = new List<SLSDisplayIDInfo>(value); }
        }

        /// <summary>
        /// With initialize = true, the result has index -1 and an empty list, so it fails
        /// TryValidate until the index is set to 0 or more and at least one entry is added. With
        /// false, the list stays null and Initialized_ stays false, which leaves allocation to the
        /// getter or to Initialize.
        /// </summary>
        public SLSMapGridInfo(bool initialize)
        {
            if (initialize)
            {
                this.Grid_ = new XY();
                PreferredDisplayID_ = new DisplayIDInfo();
                SurfaceMapIndex_ = -1;
                this.SLSDisplayIDList_ = new List<SLSDisplayIDInfo>();
                Initialized_ = true;
            }
            else
            {
                this.Grid_ = new XY();
                this.PreferredDisplayID_ = new DisplayIDInfo();
                this.SurfaceMapIndex_ = 0;
                SLSDisplayIDList_ = null;
                Initialized_ = false;
            }
        }

        /// <summary>
        /// ": this()" zeroes every field first, which the struct rules require before other members
        /// are used. Initialized_ is set to true before CloneInfo runs so that Initialize keeps the
        /// new list. A source whose list is null therefore gives a copy with an empty list, and
        /// Equals between that source and its copy returns false.
        /// </summary>
        public SLSMapGridInfo(SLSMapGridInfo input): this()
        {
            this.Grid_ = input.Grid_;
            this.PreferredDisplayID_ = input.PreferredDisplayID_;
            this.SurfaceMapIndex_ = input.SurfaceMapIndex_;
            SLSDisplayIDList_ = new List<SLSDisplayIDInfo>();

            Initialized_ = true;
            this.CloneInfo(input);
        }

        /// <summary>
        /// Allocates the list at most once per Initialized_ flag. CloneInfo calls it so that its
        /// Clear and Add calls always have a list to work on.
        /// </summary>
        private void Initialize()
        {
            if (!Initialized_)
            {
                SLSDisplayIDList_ = new List<SLSDisplayIDInfo>();
                Initialized_ = true;
            }
        }

        /// <summary>
        /// CloneInfo
        /// </summary>
        public void CloneInfo(SLSMapGridInfo input)
        {
            this.Initialize();

            // Elements are copied only when the source has a list. A source without one
            // leaves this list as it was instead of clearing it.
            if (input.SLSDisplayIDList_ != null)
            {
                // Clearing first makes the result match the source's count and order instead of
                // appending to old items. For example, a target [a] cloned from [b, c] ends as [b,
                // c], not [a, b, c].
                this.SLSDisplayIDList_.Clear();

                foreach (var iterator in input.SLSDisplayIDList_)
                {
                    this.SLSDisplayIDList_.Add(iterator);
                }
            }
        }

        /// <summary>
        /// Equals
        /// </summary>
        public bool Equals(SLSMapGridInfo other)
        {
            // Grid, then SurfaceMapIndex, then PreferredDisplayID must each match, or the result
            // stays false. Only after those three match does the list comparison decide the
            // result.
            bool isSame = false;
            if (this.Grid_.Equals(other.Grid_) == true)
            {
                if (this.SurfaceMapIndex_ == other.SurfaceMapIndex_)
                {
                    if (this.PreferredDisplayID_.Equals(other.PreferredDisplayID_))
                    {
                        isSame = true;
                        // Two null lists are equal, one null list is not equal to any list, and
                        // two lists must match in count and position by position. For example, [a,
                        // b] and [b, a] are unequal. An empty list created by the getter does not
                        // equal a null list.
                        if (this.SLSDisplayIDList_ != null && other.SLSDisplayIDList_ != null)
                        {
                            if (this.SLSDisplayIDList_.Count == other.SLSDisplayIDList_.Count)
                            {
                                for (int counter = 0; counter < other.SLSDisplayIDList_.Count; counter++)
                                {
                                    if (!this.SLSDisplayIDList_[counter].Equals(other.SLSDisplayIDList_[counter]))
                                    {
                                        isSame = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                isSame = false;
                            }
                        }
                        else if (this.SLSDisplayIDList_ == null && other.SLSDisplayIDList_ == null)
                        {
                            isSame = true;
                        }
                        else
                        {
                            isSame = false;
                        }
                    }
                }
            }
            return isSame;
        }
    }

    /// <summary>
    /// Wraps SLSMapGridInfo for the IValue contract. The constructor stores its argument as given,
    /// without validation and sharing the caller's list, while the Value setter validates the value
    /// and stores a clone.
    /// </summary>
    [Serializable()]
    public struct Value_SLSMapGridInfo : IValue<SLSMapGridInfo>, IEquatable<SLSMapGridInfo>
    {
        SLSMapGridInfo Value_;

        /// <summary>
        /// Value
        /// </summary>
        public SLSMapGridInfo Value
        {
            get
            {
                return Value_;
            }

            set
            {
                // An invalid value is dropped without notice and the previous value stays. For
                // example, a value built with new SLSMapGridInfo(true) has index -1 and an empty
                // list, so assigning it changes nothing.
                if (TryValidating(value))
                    Value_ = this.GetClone(value);
            }
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Value_SLSMapGridInfo
        /// </summary>
        public Value_SLSMapGridInfo(SLSMapGridInfo value)
            : this()
        {
            // Unlike the Value setter, this skips TryValidating and GetClone, so the wrapper and
            // the caller hold the same list object.
            Value_ = value;
        }

        /// <summary>
        /// Equals
        /// </summary>
        public bool Equals(SLSMapGridInfo other)
        {
            return Value_.Equals(other);
        }

        /// <summary>
        /// Equals (override)
        /// </summary>
        public override bool Equals(object other)
        {
            // A boxed wrapper is compared by its inner value through the typed overload. Any other
            // argument is passed to the inner struct's inherited ValueType.Equals.
            if (other is Value_SLSMapGridInfo)
                return Value_.Equals(((Value_SLSMapGridInfo)other).Value_);
            return Value_.Equals(other);
        }

        /// <summary>
        /// GetHashCode (override)
        /// </summary>
        public override int GetHashCode()
        {
            return Value_.GetHashCode();
        }

        /// <summary>
        /// TryParse
        /// </summary>
        public static bool TryParse(string s, out SLSMapGridInfo result)
        {
            result = new SLSMapGridInfo();
            bool Status = false;
            Status = true;

            return Status;
        }

        /// <summary>
        /// TryParsing
        /// </summary>
        public bool TryParsing(string s, out SLSMapGridInfo result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// TryValidate
        /// </summary>
        public static bool TryValidate(SLSMapGridInfo value)
        {
            // Returns true only when the list has at least one entry and SurfaceMapIndex >= 0. For
            // example, index 0 with one entry is valid, while index 0 with a null list reads as
            // Count 0 through the getter and is invalid. Any list the getter allocates belongs to
            // this parameter copy only, so the caller's value is not changed.
            var isValid = false;

            if (value.SLSDisplayIDList.Count > 0 && value.SurfaceMapIndex >= 0)
            {
                isValid = true;
            }
            return isValid;
        }

        /// <summary>
        /// TryValidating
        /// </summary>
        public bool TryValidating(SLSMapGridInfo value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// GetClone
        /// </summary>
        public SLSMapGridInfo GetClone(SLSMapGridInfo value)
        {
            // The copy constructor gives the stored value its own list, filled element by element
            // through CloneInfo. Changes to the caller's list after assignment therefore do not
            // reach the wrapper.
            var newClone = new SLSMapGridInfo(value);
            return newClone;
        }
    }

    /// <summary>
    /// SLSMapGridInfoWriteable_Property
    /// </summary>
    [Serializable()]
    public sealed class SLSMapGridInfoWriteable_Property : Foundation.Writeable<SLSMapGridInfo, Value_SLSMapGridInfo>
    {
        /// <summary>
        /// The body is empty, so the base constructor must assign both out holders for the current
        /// and default values. The holders are passed back to the caller through these parameters.
        /// </summary>
        internal SLSMapGridInfoWriteable_Property(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<SLSMapGridInfo, Value_SLSMapGridInfo> currentValue,
            out Secured<SLSMapGridInfo, Value_SLSMapGridInfo> defaultValue)
          : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Builds a property from a related instance of the same type, again taking new current and
        /// default holders from the base.
        /// </summary>
        internal SLSMapGridInfoWriteable_Property(SLSMapGridInfoWriteable_Property cousin,
                                           out Secured<SLSMapGridInfo, Value_SLSMapGridInfo> currentValue,
                                           out Secured<SLSMapGridInfo, Value_SLSMapGridInfo> defaultValue)
          : base(cousin, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Forwards an existing property to the base constructor, which decides what is carried
        /// over.
        /// </summary>
        internal SLSMapGridInfoWriteable_Property(SLSMapGridInfoWriteable_Property old)
          : base(old)
        {
        }

        /// <summary>
        /// Validate
        /// </summary>
        protected override bool Validate(SLSMapGridInfo value)
        {
            // Uses the same rule as the wrapper's Value setter: a non-empty display list and a
            // non-negative surface map index. The property and the wrapper therefore accept the
            // same values.
            return Value_SLSMapGridInfo.TryValidate(value);
        }
    }

    /// <summary>
    /// OverlapStandardModeOffset
    /// </summary>
    [global::System.SerializableAttribute()]
    public struct OverlapStandardModeOffset
    {
        /// <summary>
        /// These keys and the separator make up the text format shared by ToString and TryParse.
        /// Changing one changes both sides, so text written with the old key would no longer be
        /// read.
        /// </summary>
        static readonly string strDisplayIndex = "DisplayIndex";
        static readonly string strXOffset = "XOffset";
        static readonly string strYOffset = "YOffset";
        static readonly string strDisplayWidth = "DisplayWidth";
        static readonly string strDisplayHeight = "DisplayHeight";
        /// <summary>
        /// The same '=' character is the list header separator in OverlapStandardModeOffsetList.
        /// The list parser depends on the header containing the first '=' in the text.
        /// </summary>
        static readonly char Seperator = '=';

        int DisplayIndex_;
        XY StandardOffset_;
        int DisplayWidth_;
        int DisplayHeight_;

        /// <summary>
        /// DisplayIndex
        /// </summary>
        public int DisplayIndex
        {
            get { return DisplayIndex_; }
            set
            {
                if (!this.DisplayIndex_.Equals(value))
                    this.DisplayIndex_ = value;
            }
        }

        /// <summary>
        /// StandardOffset
        /// </summary>
        public XY StandardOffset
        {
            get { return StandardOffset_; }
            set
            {
                if (!this.StandardOffset_.Equals(value))
                    this.StandardOffset_ = value;
            }
        }

        /// <summary>
        /// DisplayWidth
        /// </summary>
        public int DisplayWidth
        {
            get { return DisplayWidth_; }
            set
            {
                if (!this.DisplayWidth_.Equals(value))
                    this.DisplayWidth_ = value;
            }
        }

        /// <summary>
        /// DisplayHeight
        /// </summary>
        public int DisplayHeight
        {
            get { return DisplayHeight_; }
            set
            {
                if (!this.DisplayHeight_.Equals(value))
                    this.DisplayHeight_ = value;
            }
        }

        /// <summary>
        /// Sets all four fields directly, with no range checks. Width, height and offsets may be
        /// negative or zero.
        /// </summary>
        public OverlapStandardModeOffset(int displayIndex, XY standardOffset, int displayWidth, int displayHeight)
        {
            this.DisplayIndex_ = displayIndex;
            this.StandardOffset_ = standardOffset;
            this.DisplayWidth_ = displayWidth;
            this.DisplayHeight_ = displayHeight;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public OverlapStandardModeOffset(OverlapStandardModeOffset input)
        {
            this.DisplayIndex_ = input.DisplayIndex_;
            this.StandardOffset_ = input.StandardOffset_;
            this.DisplayWidth_ = input.DisplayWidth_;
            this.DisplayHeight_ = input.DisplayHeight_;
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            // The exact type check means a boxed value of any other type compares false, even if
            // it holds the same numbers.
            if (obj == null)
            {
                return false;
            }
            else if (!(this.GetType() == obj.GetType()))
            {
                return false;
            }

            OverlapStandardModeOffset Other = (OverlapStandardModeOffset)obj;
            // The offset is compared by its X and Y components rather than through the offset's
            // own Equals.
            return (this.DisplayIndex_ == Other.DisplayIndex_) && (this.StandardOffset_.X == Other.StandardOffset_.X) &&
                   (this.StandardOffset_.Y == Other.StandardOffset_.Y) && (this.DisplayWidth_ == Other.DisplayWidth_) &&
                   (this.DisplayHeight_ == Other.DisplayHeight_);
        }

        /// <summary>
        /// CloneInfo
        /// </summary>
        public void CloneInfo(OverlapStandardModeOffset input)
        {
            this.DisplayIndex_ = input.DisplayIndex_;
            this.StandardOffset_ = input.StandardOffset_;
            this.DisplayWidth_ = input.DisplayWidth_;
            this.DisplayHeight_ = input.DisplayHeight_;
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            // Writes five lines in a fixed order, each ending with Environment.NewLine. For
            // example, display 1 at offset (1920, 0) with size 1920x1080 gives "DisplayIndex=1",
            // "XOffset=1920", "YOffset=0", "DisplayWidth=1920", "DisplayHeight=1080". The text
            // holds no ';', which lets the list type split items on that character.
            System.Text.StringBuilder ReturnValue = new System.Text.StringBuilder();

            ReturnValue.AppendFormat("{0}{1}", strDisplayIndex, Seperator);
            ReturnValue.AppendLine(this.DisplayIndex_.ToString());

            ReturnValue.AppendFormat("{0}{1}", strXOffset, Seperator);
            ReturnValue.AppendLine(StandardOffset_.X.ToString());

            ReturnValue.AppendFormat("{0}{1}", strYOffset, Seperator);
            ReturnValue.AppendLine(StandardOffset_.Y.ToString());

            ReturnValue.AppendFormat("{0}{1}", strDisplayWidth, Seperator);
            ReturnValue.AppendLine(this.DisplayWidth_.ToString());

            ReturnValue.AppendFormat("{0}{1}", strDisplayHeight, Seperator);
            ReturnValue.AppendLine(this.DisplayHeight_.ToString());

            return ReturnValue.ToString();
        }


        /// <summary>
        /// TryParse 
        /// </summary>
        public static bool TryParse(string s, out OverlapStandardModeOffset result)
        {
            // The result starts at default, and each recognised key overwrites one field. Missing
            // keys stay 0, and for a repeated key the later value wins. Unknown keys leave
            // isSuccess as the previous line left it. The first value that fails to parse stops
            // the loop and returns false, keeping the fields parsed so far. Empty text has no
            // pairs and returns false. For example, "DisplayIndex=2\nXOffset=abc" sets
            // DisplayIndex to 2 and returns false.
            bool isSuccess = false;
            result = new OverlapStandardModeOffset();

            try
            {
                // Removes ' ' in the input string and splits it into lines, one property per line
                // (Ex: DisplayIndex=0)
                foreach (string itrInput in (s.Replace(" ", string.Empty).Split('\n')))
                {
                    // A line with no '=' or with more than one, such as "XOffset=1=2", is not
                    // split into exactly two parts and is skipped. The '\r' left by a Windows line
                    // ending stays on the value, and int.TryParse accepts it because trailing
                    // white space is allowed by default.
                    string[] itrSplitInput = itrInput.Split(Seperator);
                    if (itrSplitInput.Length == 2)
                    {
                        //Here after split we get tag and its value Ex: DisplayIndex=0
                        if (itrSplitInput[0].Equals(strDisplayIndex))
                        {
                            // A failed int.TryParse writes 0 into the field through the out
                            // argument, so a bad DisplayIndex also resets any earlier value for
                            // that key.
                            isSuccess = int.TryParse(itrSplitInput[1], out result.DisplayIndex_);
                        }
                        else if (itrSplitInput[0].Equals(strXOffset))
                        {
                            int newXOffset;
                            isSuccess = int.TryParse(itrSplitInput[1], out newXOffset);
                            // The offset component is written only on success, so a bad XOffset
                            // leaves any earlier X value in place.
                            if (isSuccess)
                            {
                                result.StandardOffset_.X = newXOffset;
                            }
                        }
                        else if (itrSplitInput[0].Equals(strYOffset))
                        {
                            int newYOffset;
                            isSuccess = int.TryParse(itrSplitInput[1], out newYOffset);
                            if (isSuccess)
                            {
                                result.StandardOffset_.Y = newYOffset;
                            }
                        }
                        else if (itrSplitInput[0].Equals(strDisplayWidth))
                        {
                            isSuccess = int.TryParse(itrSplitInput[1], out result.DisplayWidth_);
                        }
                        else if (itrSplitInput[0].Equals(strDisplayHeight))
                        {
                            isSuccess = int.TryParse(itrSplitInput[1], out result.DisplayHeight_);
                        }

                        // Stops at the first failure, so later lines are not read and the false
                        // result is returned.
                        if (!isSuccess)
                        {
                            break;
                        }
                    }
                }
            }
            catch (ArgumentException ae)
            {
                LOG.Foundation.LogMessages.Exception(ae, "Error splitting OverlapStandardModeOffset string: " + s);
                isSuccess = false;
            }
            catch (FormatException fe)
            {
                LOG.Foundation.LogMessages.Exception(fe, "Error parsing value in OverlapStandardModeOffset string: " + s);
                isSuccess = false;
            }
            catch (OverflowException oe)
            {
                LOG.Foundation.LogMessages.Exception(oe, "Error parsing value in OverlapStandardModeOffset string: " + s);
                isSuccess = false;
            }

            return isSuccess;
        }

        /// <summary>
        /// operator ==
        /// </summary>
        public static bool operator ==(OverlapStandardModeOffset Obj1, OverlapStandardModeOffset Obj2)
        {
            // Calls Equals(object), which boxes Obj2 and applies the exact type check before
            // comparing the fields.
            return (Obj1.Equals(Obj2));
        }

        /// <summary>
        /// operator !=
        /// </summary>
        public static bool operator !=(OverlapStandardModeOffset Obj1, OverlapStandardModeOffset Obj2)
        {
            return (!(Obj1.Equals(Obj2)));
        }
    }

    /// <summary>
    /// OverlapStandardModeOffsetList
    /// </summary>
    [global::System.SerializableAttribute()]
    public struct OverlapStandardModeOffsetList
    {
        /// <summary>
        /// Output has the form "OverlapStandardModeOffsetList=" followed by each item's text with
        /// ';' after it. TryParse skips everything up to the first '=' and splits the rest on ';'.
        /// </summary>
        const string OverlapStandardModeOffsetList_Structure = "OverlapStandardModeOffsetList";
        const char appSeperator = '=';
        const char itemSeperator = ';';

        /// <summary>
        /// May be null while Initialized_ is false. It can also be null after null is assigned
        /// through the property setter, and in that case Initialized_ is true.
        /// </summary>
        List<OverlapStandardModeOffset> OverlapStandardModeOffsetList_;
        /// <summary>
        /// Drives == and !=, which check this flag before comparing contents. For example,
        /// default(OverlapStandardModeOffsetList) and a value built from an empty list are not ==,
        /// although Equals between them returns true.
        /// </summary>
        bool Initialized_;

        /// <summary>
        /// OverlapStandardModeOffsetsList
        /// </summary>
        public List<OverlapStandardModeOffset> OverlapStandardModeOffsetsList
        {
            // Allocation happens in the instance the getter runs on. Called on a readonly field or
            // a copy, it creates a new empty list on each access, and items added to that list are
            // lost.
            get
            {
                InitializeIfNeeded();
                return OverlapStandardModeOffsetList_;
            }
            // The setter takes the caller's list by reference and marks the value initialized. If
            // null is assigned, the getter returns null.
            set { OverlapStandardModeOffsetList_ = value; Initialized_ = true; }
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public OverlapStandardModeOffsetList(OverlapStandardModeOffsetList input)
        {
            // Reading input through its getter means an uninitialized input yields an empty copy
            // rather than a null list. Each element is copied into a new list, so the two values
            // share no list.
            OverlapStandardModeOffsetList_ = new List<OverlapStandardModeOffset>();
            

            if (input.OverlapStandardModeOffsetsList != null)
            {
                foreach (OverlapStandardModeOffset iteratorOverlapModeOffset in input.OverlapStandardModeOffsetsList)
                {
                    OverlapStandardModeOffsetList_.Add(new OverlapStandardModeOffset(iteratorOverlapModeOffset));
                }
            }

            this.Initialized_ = true;
        }

        /// <summary>
        /// A null argument gives an empty, initialized list. The caller's list is copied, not kept.
        /// </summary>
        public OverlapStandardModeOffsetList(List<OverlapStandardModeOffset> overlapStandardModeOffsets)
        {
            OverlapStandardModeOffsetList_ = new List<OverlapStandardModeOffset>();

            if (overlapStandardModeOffsets != null)
            {
                foreach (OverlapStandardModeOffset itrOverlapModeOffset in overlapStandardModeOffsets)
                {
                    OverlapStandardModeOffsetList_.Add(new OverlapStandardModeOffset(itrOverlapModeOffset));
                }
            }

            this.Initialized_ = true;
        }

        /// <summary>
        /// Public so that callers such as TryParse can make sure the field is allocated before
        /// adding to it directly.
        /// </summary>
        public void InitializeIfNeeded()
        {
            if (!Initialized_)
            {
                OverlapStandardModeOffsetList_ = new List<OverlapStandardModeOffset>();
                Initialized_ = true;
            }
        }

        /// <summary>
        /// CloneInfo
        /// </summary>
        public bool CloneInfo(OverlapStandardModeOffsetList input)
        {
            bool isSuccess = false;
            try
            {
                // Reads the field, not the getter, so a source whose list is null makes the List
                // constructor throw ArgumentNullException. That exception is logged, false is
                // returned and this value is left unchanged. Because the elements are structs, the
                // new list holds copies of them.
                this.OverlapStandardModeOffsetList_ = new List<OverlapStandardModeOffset>(input.OverlapStandardModeOffsetList_);
                this.Initialized_ = true;
                isSuccess = true;
            }
            catch (Exception e)
            {
                LOG.Foundation.LogMessages.Exception(e);
            }
            return isSuccess;
        }

        /// <summary>
        /// Equals
        /// </summary>
        public bool Equals(OverlapStandardModeOffsetList input)
        {
            bool isEqual = false;
            try
            {
                // The counts are read through the getters, which allocate empty lists for
                // uninitialized values, so two uninitialized values compare equal. A null assigned
                // through the setter throws here, and the catch logs it and returns false.
                if (input.OverlapStandardModeOffsetsList.Count.Equals(this.OverlapStandardModeOffsetsList.Count))
                {
                    isEqual = true;
                    // Elements are compared position by position, so the same offsets in a
                    // different order are unequal.
                    for (int iter = 0; iter < input.OverlapStandardModeOffsetsList.Count; iter++)
                    {
                        if (!input.OverlapStandardModeOffsetsList[iter].Equals(this.OverlapStandardModeOffsetsList[iter]))
                        {
                            isEqual = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Foundation.LogMessages.Exception(e);
            }
            return isEqual;
        }

        /// <summary>
        /// Equals (Override)
        /// </summary>
        public override bool Equals(object obj)
        {
            bool Status = false;

            // Only a boxed OverlapStandardModeOffsetList is compared by content. Any other object,
            // including a boxed wrapper, gives false.
            if (obj != null && this.GetType() == obj.GetType())
            {
                var Other = (OverlapStandardModeOffsetList)obj;
                Status = this.Equals(Other);
            }
            return Status;
        }

        /// <summary>
        /// GetHashCode (Override)
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            // For example, two items give "OverlapStandardModeOffsetList=" + item0 + ";" + item1 +
            // ";". An empty list gives the header and '=' only.
            System.Text.StringBuilder ReturnValue = new System.Text.StringBuilder();
            ReturnValue.Append(OverlapStandardModeOffsetList_Structure);
            ReturnValue.Append(appSeperator);
            for (int iter = 0; iter < this.OverlapStandardModeOffsetsList.Count; iter++)
            {
                ReturnValue.Append(this.OverlapStandardModeOffsetsList[iter].ToString());
                ReturnValue.Append(itemSeperator);
            }

            return ReturnValue.ToString();
        }

        /// <summary>
        /// TryParse
        /// </summary>
        public static bool TryParse(string s, out OverlapStandardModeOffsetList result)
        {
            // The result is returned as false when no non-blank segment is found. The text an
            // empty list's ToString produces therefore parses with an empty, initialized result
            // and a false return.
            bool isSuccess = false;
            result = new OverlapStandardModeOffsetList();
            result.InitializeIfNeeded();

            // The text must start with the header. Without it, everything up to the first '=' is
            // removed: "DisplayIndex=2\nXOffset=5;" becomes "2\nXOffset=5", whose first line has
            // no '=' and is skipped. Text with no '=' at all is used whole, because IndexOf
            // returns -1 and the substring then starts at 0.
            string[] strAppSplitStrings = s.Substring(s.IndexOf(appSeperator) + 1).Split(itemSeperator);

            for (int iter = 0; iter < strAppSplitStrings.Length; iter++)
            {
                // Skips blank segments, including the empty one after the trailing ';' that
                // ToString always writes.
                if (strAppSplitStrings[iter].Trim().Length == 0)
                {
                    continue;
                }

                OverlapStandardModeOffset itrOverlapStandardModeOffset;
                // Each segment must parse as a whole offset. The first one that fails stops the
                // loop and returns false, and items added before it stay in the result.
                if (OverlapStandardModeOffset.TryParse(strAppSplitStrings[iter], out itrOverlapStandardModeOffset))
                {
                    result.OverlapStandardModeOffsetList_.Add(itrOverlapStandardModeOffset);
                    isSuccess = true;
                }
                else
                {
                    isSuccess = false;
                    break;
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// operator ==
        /// </summary>
        public static bool operator ==(OverlapStandardModeOffsetList overlapStandardModeOffsetListObj1,
                                       OverlapStandardModeOffsetList overlapStandardModeOffsetListObj2)
        {
            // Two uninitialized values are equal. An uninitialized value is unequal to any
            // initialized one, even an empty one. Only when both are initialized are their
            // contents compared.
            if (!overlapStandardModeOffsetListObj1.Initialized_ && !overlapStandardModeOffsetListObj2.Initialized_)
            {
                return true;
            }
            else if (!overlapStandardModeOffsetListObj1.Initialized_ || !overlapStandardModeOffsetListObj2.Initialized_)
            {
                return false;
            }
            else
            {
                return ((overlapStandardModeOffsetListObj1.Equals(overlapStandardModeOffsetListObj2)));
            }
        }

        /// <summary>
        /// operator !=
        /// </summary>
        public static bool operator !=(OverlapStandardModeOffsetList overlapStandardModeOffsetListObj1,
                                       OverlapStandardModeOffsetList overlapStandardModeOffsetListObj2)
        {
            // Gives the logical opposite of == for every combination of Initialized_ flags.
            if (!overlapStandardModeOffsetListObj1.Initialized_ && !overlapStandardModeOffsetListObj2.Initialized_)
            {
                return false;
            }
            else if (!overlapStandardModeOffsetListObj1.Initialized_ || !overlapStandardModeOffsetListObj2.Initialized_)
            {
                return true;
            }
            else
            {
                return (!(overlapStandardModeOffsetListObj1.Equals(overlapStandardModeOffsetListObj2)));
            }
        }
    }

    /// <summary>
    /// Value_OverlapStandardModeOffsetList
    /// </summary>
    [Serializable()]
    public struct Value_OverlapStandardModeOffsetList: IValue<OverlapStandardModeOffsetList>, IEquatable<OverlapStandardModeOffsetList>
    {
        /// <summary>
        /// Wraps OverlapStandardModeOffsetList for the IValue contract. Both the constructor and
        /// the Value setter store a deep copy of what they are given.
        /// </summary>
        OverlapStandardModeOffsetList Value_;

        /// <summary>
        /// Value
        /// </summary>
        public OverlapStandardModeOffsetList Value
        {
            get
            {
                return Value_;
            }

            set
            {
                // TryValidate accepts every value, so each assignment stores a clone made by the
                // copy constructor.
                if (TryValidating(value))
                    this.Value_ = this.GetClone(value);
            }
        }

        /// <summary>
        /// Value_OverlapStandardModeOffsetList
        /// </summary>
        public Value_OverlapStandardModeOffsetList(OverlapStandardModeOffsetList value)
        {
            // Value_ must be assigned before the Value setter can be called, because the struct
            // rules do not allow using this until every field is set. Going through the setter
            // then replaces it with a copy of value.
            Value_ = new OverlapStandardModeOffsetList();
            this.Value = value;
        }

        /// <summary>
        /// ToString (Override)
        /// </summary>
        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Equals (override)
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Value_OverlapStandardModeOffsetList)
                return Value_.Equals(((Value_OverlapStandardModeOffsetList)obj).Value_);
            // A non-wrapper argument goes to the inner list's Equals(object), which matches only a
            // boxed OverlapStandardModeOffsetList compared by content.
            return Value_.Equals(obj);
        }

        /// <summary>
        /// Equals
        /// </summary>
        public bool Equals(OverlapStandardModeOffsetList obj)
        {
            return Value_.Equals(obj);
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// TryValidate
        /// </summary>
        public static bool TryValidate(OverlapStandardModeOffsetList value)
        {
            return true;
        }

        /// <summary>
        /// TryValidating
        /// </summary>
        public bool TryValidating(OverlapStandardModeOffsetList value)
        {
            return TryValidate(value);
        }

        public static bool TryParse(string s, out OverlapStandardModeOffsetList result)
        {
            // Delegates to the list's parser, so the same header and ';' format applies.
            return OverlapStandardModeOffsetList.TryParse(s, out result);
        }

        public bool TryParsing(string s, out OverlapStandardModeOffsetList result)
        {
            return TryParse(s, out result);
        }

        public OverlapStandardModeOffsetList GetClone(OverlapStandardModeOffsetList value)
        {
            // The copy constructor gives the clone its own list, with each element copied.
            var newClone = new OverlapStandardModeOffsetList(value);
            return newClone;
        }
    }

    /// <summary>
    /// Property
    /// </summary>
    [Serializable()]
    public sealed class OverlapStandardModeOffsetList_Property : Foundation.Immutable<OverlapStandardModeOffsetList, Value_OverlapStandardModeOffsetList>
    {
        /// <summary>
        /// This constructor takes no hasChanges tracker and no default value holder. The base must
        /// assign the current value holder passed back through currentValue.
        /// </summary>
        internal OverlapStandardModeOffsetList_Property(string name, Tracking hasUpdated,
            out Secured<OverlapStandardModeOffsetList, Value_OverlapStandardModeOffsetList> currentValue)
          : base(name, hasUpdated, out currentValue)
        {
        }

        /// <summary>
        /// Builds from a related instance, taking a new current value holder from the base.
        /// </summary>
        internal OverlapStandardModeOffsetList_Property(OverlapStandardModeOffsetList_Property cousin, out Secured<OverlapStandardModeOffsetList, Value_OverlapStandardModeOffsetList> currentValue)
          : base(cousin, out currentValue)
        {
        }

        internal OverlapStandardModeOffsetList_Property(OverlapStandardModeOffsetList_Property old)
          : base(old)
        {
        }
    }

    /// <summary>
    /// BoolImmutable_Property
    /// </summary>
    [Serializable()]
    public sealed class BoolImmutable_Property : Foundation.Immutable<bool, Foundation.Value_bool>
    {
        /// <summary>
        /// Same shape as the other immutable properties, for bool values through
        /// Foundation.Value_bool.
        /// </summary>
        internal BoolImmutable_Property(string name, Tracking hasUpdated,
            out Secured<bool, Foundation.Value_bool> currentValue)
          : base(name, hasUpdated, out currentValue)
        {
        }

        internal BoolImmutable_Property(BoolImmutable_Property cousin,
                                out Secured<bool, Foundation.Value_bool> currentValue)
          : base(cousin, out currentValue)
        {
        }

        internal BoolImmutable_Property(BoolImmutable_Property old)
          : base(old)
        {
        }
    }

    /// <summary>
    /// BoolWriteable_Property
    /// </summary>
    [Serializable()]
    public sealed class BoolWriteable_Property : Foundation.Writeable<bool, Foundation.Value_bool>
    {
        /// <summary>
        /// The base must assign both out holders, for the current and default values, because the
        /// body is empty.
        /// </summary>
        internal BoolWriteable_Property(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<bool, Foundation.Value_bool> currentValue,
            out Secured<bool, Foundation.Value_bool> defaultValue)
          : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal BoolWriteable_Property(BoolWriteable_Property cousin,
                                out Secured<bool, Foundation.Value_bool> currentValue,
                                out Secured<bool, Foundation.Value_bool> defaultValue)
          : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal BoolWriteable_Property(BoolWriteable_Property old)
          : base(old)
        {
        }

        /// <summary>
        /// Validate
        /// </summary>
        protected override bool Validate(bool value)
        {
            // Delegates to Foundation.Value_bool.TryValidate, so this property accepts exactly
            // what that rule accepts.
            return Foundation.Value_bool.TryValidate(value);
        }
    }

    /// <summary>
    /// IntegerImmutable_Property
    /// </summary>
    [Serializable()]
    public sealed class IntegerImmutable_Property : Foundation.Immutable<int, Foundation.Value_int>
    {
        /// <summary>
        /// Immutable int property whose constructors only forward to the base.
        /// </summary>
        internal IntegerImmutable_Property(string name, Tracking hasUpdated,
            out Secured<int, Foundation.Value_int> currentValue)
          : base(name, hasUpdated, out currentValue)
        {
        }

        internal IntegerImmutable_Property(IntegerImmutable_Property cousin,
                                out Secured<int, Foundation.Value_int> currentValue)
          : base(cousin, out currentValue)
        {
        }

        internal IntegerImmutable_Property(IntegerImmutable_Property old)
          : base(old)
        {
        }
    }

    /// <summary>
    /// IntegerWriteable_Property
    /// </summary>
    [Serializable()]
    public sealed class IntegerWriteable_Property : Foundation.Writeable<int, Foundation.Value_int>
    {
        /// <summary>
        /// Writeable int property. The base must assign the current and default holders.
        /// </summary>
        internal IntegerWriteable_Property(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<int, Foundation.Value_int> currentValue,
            out Secured<int, Foundation.Value_int> defaultValue)
          : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal IntegerWriteable_Property(IntegerWriteable_Property cousin,
                                out Secured<int, Foundation.Value_int> currentValue,
                                out Secured<int, Foundation.Value_int> defaultValue)
          : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal IntegerWriteable_Property(IntegerWriteable_Property old)
          : base(old)
        {
        }

        /// <summary>
        /// Validate
        /// </summary>
        protected override bool Validate(int value)
        {
            // Delegates to Foundation.Value_int.TryValidate.
            return Foundation.Value_int.TryValidate(value);
        }
    }

    /// <summary>
    /// StringWriteable_Property
    /// </summary>
    [Serializable()]
    public sealed class StringWriteable_Property : Foundation.Writeable<string, Foundation.Value_string>
    {
        /// <summary>
        /// Writeable string property. The base must assign the current and default holders.
        /// </summary>
        internal StringWriteable_Property(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<string, Foundation.Value_string> currentValue,
            out Secured<string, Foundation.Value_string> defaultValue)
          : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal StringWriteable_Property(StringWriteable_Property cousin,
                                out Secured<string, Foundation.Value_string> currentValue,
                                out Secured<string, Foundation.Value_string> defaultValue)
          : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal StringWriteable_Property(StringWriteable_Property old)
          : base(old)
        {
        }

        /// <summary>
        /// Validate
        /// </summary>
        protected override bool Validate(string value)
        {
            // Delegates to Foundation.Value_string.TryValidate.
            return Foundation.Value_string.TryValidate(value);
        }
    }
    
    /// <summary>
    /// Value_SLSModeList
    /// </summary>
    [Serializable()]
    public struct Value_SLSModeList : IValue<List<ModeInfo>>, IEquatable<List<ModeInfo>>
    {
        /// <summary>
        /// Null in a default instance until the Value getter first runs.
        /// </summary>
        List<ModeInfo> Value_;

        /// <summary>
        /// Value
        /// </summary>
        public List<ModeInfo> Value
        {
            get
            {
                // The lazy allocation happens in the instance the getter runs on. On a copy or a
                // readonly field it is repeated on each access, and changes are lost.
                if (Value_ == null)
                {
                    Value_ = new List<ModeInfo>();
                }
                return Value_;
            }

            set
            {
                // A null value throws NullReferenceException when TryValidate reads Count.
                // Otherwise the stored list is a clone with each ModeInfo passed through its copy
                // constructor.
                if (TryValidating(value))
                    Value_ = GetClone(value);
            }
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// Value_SLSModeList
        /// </summary>
        public Value_SLSModeList(List<ModeInfo> value)
        {
            // Unlike the setter, this skips validation and adds the elements as they are, without
            // ModeInfo's copy constructor. A null list makes the List constructor throw
            // ArgumentNullException.
            Value_ = new List<ModeInfo>(value);
        }

        /// <summary>
        /// TryParse
        /// </summary>
        public static bool TryParse(string s, out List<ModeInfo> result)
        {
            result = new List<ModeInfo>();
            return true;
        }

        /// <summary>
        /// TryParsing
        /// </summary>
        public bool TryParsing(string s, out List<ModeInfo> result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// Equals
        /// </summary>
        public bool Equals(List<ModeInfo> other)
        {
            bool isSame = true;

            // The counts must match first, and then the elements are compared position by
            // position. For example, [m1, m2] and [m2, m1] are unequal. A null other throws
            // NullReferenceException when its Count is read.
            if (Value.Count != other.Count)
            {
                isSame = false;
            }
            else
            {
                for (int counter = 0; counter < other.Count; counter++)
                {
                    if (!other[counter].Equals(Value[counter]))
                    {
                        isSame = false;
                        break;
                    }
                }
            }

            return isSame;
        }

        /// <summary>
        /// Equals (override)
        /// </summary>
        public override bool Equals(object other)
        {
            bool Status = false;

            // Only a boxed Value_SLSModeList is compared. Its Value getter runs on the unboxed
            // copy, so a null list there reads as empty.
            if (other != null && this.GetType() == other.GetType())
            {
                var Other = ((Value_SLSModeList)other).Value;
                Status = this.Equals(Other);
            }

            return Status;
        }

        /// <summary>
        /// GetHashCode (override)
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// TryValidate
        /// </summary>
        public static bool TryValidate(List<ModeInfo> value)
        {
            return (value.Count >= 0);
        }

        /// <summary>
        /// TryValidating
        /// </summary>
        public bool TryValidating(List<ModeInfo> value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// GetClone
        /// </summary>
        public List<ModeInfo> GetClone(List<ModeInfo> value)
        {
            // Builds a new list in the same order, with each element passed through the ModeInfo
            // copy constructor.
            List<ModeInfo> Clone = new List<ModeInfo>();
            foreach (ModeInfo iterator in value)
            {
                Clone.Add(new ModeInfo(iterator));
            }
            return Clone;
        }
    }

    
}
