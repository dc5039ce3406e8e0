// Value wrappers of the display-group (SLS) and audio types, in the pattern of the other
// *.auto.cs wrappers: a rejected value leaves the held one unchanged; lists are copied in and
// compared element by element; text parsing is offered only for the enums.
namespace VELVIVEX.CLI.Caste.Graphics.Shared {

    using System;
    using System.Collections.Generic;

    using VELVIVEX.CLI.Foundation;

    /// <summary>
    /// Holds a list of image mix modes. The getter hands out the held list itself, so elements
    /// added or removed through the returned list change the held value without passing
    /// TryValidate.
    /// </summary>
    [Serializable]
    public struct Value_SLSImageMixModeTypeEnumList : IValue<List<SLSImageMixModeTypeEnum>>, IEquatable<List<SLSImageMixModeTypeEnum>> {

        private List<SLSImageMixModeTypeEnum> Value_;

        public Value_SLSImageMixModeTypeEnumList(List<SLSImageMixModeTypeEnum> value) {
            // A struct constructor must assign every field before it calls a member, so Value_ is
            // cleared first. The assignment below then goes through the setter, so a null argument
            // is refused and the wrapper reads as an empty list.
            this.Value_ = null;
            this.Value = value;
        }

        public List<SLSImageMixModeTypeEnum> Value {
            get {
                // Created on first read, so a default wrapper, or one built from null, gives an
                // empty list, never null.
                if (this.Value_ == null) {
                    this.Value_ = new List<SLSImageMixModeTypeEnum>();
                }
                return this.Value_;
            }
            set {
                // Only null is refused here. The elements themselves are not checked, so a list
                // holding an undeclared number such as (SLSImageMixModeTypeEnum)7 is accepted.
                if (this.TryValidating(value)) {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString() {
            // Gives the element count, for example "2" for two modes; the modes themselves are not
            // written.
            return this.Value.Count.ToString();
        }

        public static bool TryParse(string s, out List<SLSImageMixModeTypeEnum> result) {
            result = new List<SLSImageMixModeTypeEnum>();
            return false;
        }

        public bool TryParsing(string s, out List<SLSImageMixModeTypeEnum> result) {
            return TryParse(s, out result);
        }

        public bool Equals(List<SLSImageMixModeTypeEnum> other) {
            // A null argument is never equal, not even to an empty held list. Elements are
            // compared in order, so [Normal, RotateTransform2D] does not equal [RotateTransform2D,
            // Normal].
            if (other == null || this.Value.Count != other.Count) {
                return false;
            }
            for (int i = 0; i < other.Count; ++i) {
                if (!this.Value[i].Equals(other[i])) {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj) {
            // Only another wrapper of this same type can be equal. A bare List passed as object
            // returns false, even where Equals(List) would return true.
            return (obj != null) && (this.GetType() == obj.GetType()) && this.Equals(((Value_SLSImageMixModeTypeEnumList)obj).Value);
        }

        public override int GetHashCode() {
            // The count serves as the hash: equal lists have equal counts, so equal wrappers hash
            // alike, while all lists of one length share a hash.
            return this.Value.Count;
        }

        public static bool TryValidate(List<SLSImageMixModeTypeEnum> value) {
            return value != null;
        }

        public bool TryValidating(List<SLSImageMixModeTypeEnum> value) {
            return TryValidate(value);
        }

        public List<SLSImageMixModeTypeEnum> GetClone(List<SLSImageMixModeTypeEnum> value) {
            var result = new List<SLSImageMixModeTypeEnum>();
            // Enum elements are plain values, so adding each one gives a list that shares nothing
            // with value.
            foreach (var item in value) {
                result.Add(item);
            }
            return result;
        }
    }

    /// <summary>
    /// Holds a list of cropping modes, with the same storage, refusal and comparison rules as the
    /// mix-mode list wrapper.
    /// </summary>
    [Serializable]
    public struct Value_SLSILayoutCroppingModeEnumList : IValue<List<SLSILayoutCroppingModeEnum>>, IEquatable<List<SLSILayoutCroppingModeEnum>> {

        private List<SLSILayoutCroppingModeEnum> Value_;

        public Value_SLSILayoutCroppingModeEnumList(List<SLSILayoutCroppingModeEnum> value) {
            this.Value_ = null;
            this.Value = value;
        }

        public List<SLSILayoutCroppingModeEnum> Value {
            get {
                if (this.Value_ == null) {
                    this.Value_ = new List<SLSILayoutCroppingModeEnum>();
                }
                return this.Value_;
            }
            set {
                if (this.TryValidating(value)) {
                    // The held list is swapped for a fresh copy; nothing is merged with the old
                    // contents.
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString() {
            return this.Value.Count.ToString();
        }

        public static bool TryParse(string s, out List<SLSILayoutCroppingModeEnum> result) {
            result = new List<SLSILayoutCroppingModeEnum>();
            return false;
        }

        public bool TryParsing(string s, out List<SLSILayoutCroppingModeEnum> result) {
            return TryParse(s, out result);
        }

        public bool Equals(List<SLSILayoutCroppingModeEnum> other) {
            // For example, [CROPPINGMODE_FILL] and [CROPPINGMODE_FIT] have the same count but
            // differ at index 0, so the result is false.
            if (other == null || this.Value.Count != other.Count) {
                return false;
            }
            for (int i = 0; i < other.Count; ++i) {
                if (!this.Value[i].Equals(other[i])) {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj) {
            return (obj != null) && (this.GetType() == obj.GetType()) && this.Equals(((Value_SLSILayoutCroppingModeEnumList)obj).Value);
        }

        public override int GetHashCode() {
            // Lists of equal length share a hash, whatever their modes.
            return this.Value.Count;
        }

        public static bool TryValidate(List<SLSILayoutCroppingModeEnum> value) {
            return value != null;
        }

        public bool TryValidating(List<SLSILayoutCroppingModeEnum> value) {
            return TryValidate(value);
        }

        public List<SLSILayoutCroppingModeEnum> GetClone(List<SLSILayoutCroppingModeEnum> value) {
            var result = new List<SLSILayoutCroppingModeEnum>();
            foreach (var item in value) {
                result.Add(item);
            }
            return result;
        }
    }

    /// <summary>
    /// Holds a list of indexed display groups. Copies reach down into each group's grid.
    /// </summary>
    [Serializable]
    public struct Value_SLSMapGridInfoExList : IValue<List<SLSMapGridInfoEx>>, IEquatable<List<SLSMapGridInfoEx>> {

        private List<SLSMapGridInfoEx> Value_;

        public Value_SLSMapGridInfoExList(List<SLSMapGridInfoEx> value) {
            this.Value_ = null;
            this.Value = value;
        }

        public List<SLSMapGridInfoEx> Value {
            get {
                if (this.Value_ == null) {
                    this.Value_ = new List<SLSMapGridInfoEx>();
                }
                return this.Value_;
            }
            set {
                if (this.TryValidating(value)) {
                    // Storing a new list replaces every group held before, even when the indices
                    // overlap.
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString() {
            return this.Value.Count.ToString();
        }

        public static bool TryParse(string s, out List<SLSMapGridInfoEx> result) {
            result = new List<SLSMapGridInfoEx>();
            return false;
        }

        public bool TryParsing(string s, out List<SLSMapGridInfoEx> result) {
            return TryParse(s, out result);
        }

        public bool Equals(List<SLSMapGridInfoEx> other) {
            if (other == null || this.Value.Count != other.Count) {
                return false;
            }
            for (int i = 0; i < other.Count; ++i) {
                // Uses SLSMapGridInfoEx.Equals, which compares both the index and the grid.
                if (!this.Value[i].Equals(other[i])) {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj) {
            return (obj != null) && (this.GetType() == obj.GetType()) && this.Equals(((Value_SLSMapGridInfoExList)obj).Value);
        }

        public override int GetHashCode() {
            return this.Value.Count;
        }

        public static bool TryValidate(List<SLSMapGridInfoEx> value) {
            return value != null;
        }

        public bool TryValidating(List<SLSMapGridInfoEx> value) {
            return TryValidate(value);
        }

        public List<SLSMapGridInfoEx> GetClone(List<SLSMapGridInfoEx> value) {
            var result = new List<SLSMapGridInfoEx>();
            foreach (var item in value) {
                // Each entry goes through SLSMapGridInfoEx's copy constructor, which in turn
                // rebuilds SLSMapGrid through SLSMapGridInfo's copy constructor.
                result.Add(new SLSMapGridInfoEx(item));
            }
            return result;
        }
    }

    /// <summary>
    /// Holds the list of allowed mix modes per grid size.
    /// </summary>
    [Serializable]
    public struct Value_SLSGridMixModeTypeCapsList : IValue<List<SLSGridMixModeTypeCaps>>, IEquatable<List<SLSGridMixModeTypeCaps>> {

        private List<SLSGridMixModeTypeCaps> Value_;

        public Value_SLSGridMixModeTypeCapsList(List<SLSGridMixModeTypeCaps> value) {
            this.Value_ = null;
            this.Value = value;
        }

        public List<SLSGridMixModeTypeCaps> Value {
            get {
                if (this.Value_ == null) {
                    this.Value_ = new List<SLSGridMixModeTypeCaps>();
                }
                return this.Value_;
            }
            set {
                if (this.TryValidating(value)) {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString() {
            return this.Value.Count.ToString();
        }

        public static bool TryParse(string s, out List<SLSGridMixModeTypeCaps> result) {
            result = new List<SLSGridMixModeTypeCaps>();
            return false;
        }

        public bool TryParsing(string s, out List<SLSGridMixModeTypeCaps> result) {
            return TryParse(s, out result);
        }

        public bool Equals(List<SLSGridMixModeTypeCaps> other) {
            if (other == null || this.Value.Count != other.Count) {
                return false;
            }
            for (int i = 0; i < other.Count; ++i) {
                // SLSGridMixModeTypeCaps.Equals compares the grid size and the mode list in order,
                // so one entry listing the same modes in another order makes the whole lists
                // unequal.
                if (!this.Value[i].Equals(other[i])) {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj) {
            return (obj != null) && (this.GetType() == obj.GetType()) && this.Equals(((Value_SLSGridMixModeTypeCapsList)obj).Value);
        }

        public override int GetHashCode() {
            return this.Value.Count;
        }

        public static bool TryValidate(List<SLSGridMixModeTypeCaps> value) {
            return value != null;
        }

        public bool TryValidating(List<SLSGridMixModeTypeCaps> value) {
            return TryValidate(value);
        }

        public List<SLSGridMixModeTypeCaps> GetClone(List<SLSGridMixModeTypeCaps> value) {
            var result = new List<SLSGridMixModeTypeCaps>();
            foreach (var item in value) {
                // Each entry's copy constructor builds its own MixModeTypes list, so the held
                // entries and the caller's entries do not share mode lists.
                result.Add(new SLSGridMixModeTypeCaps(item));
            }
            return result;
        }
    }

    /// <summary>
    /// Holds the list of per-display mode offsets.
    /// </summary>
    [Serializable]
    public struct Value_SLSDisplayModeOffsetList : IValue<List<SLSDisplayModeOffset>>, IEquatable<List<SLSDisplayModeOffset>> {

        private List<SLSDisplayModeOffset> Value_;

        public Value_SLSDisplayModeOffsetList(List<SLSDisplayModeOffset> value) {
            this.Value_ = null;
            this.Value = value;
        }

        public List<SLSDisplayModeOffset> Value {
            get {
                if (this.Value_ == null) {
                    this.Value_ = new List<SLSDisplayModeOffset>();
                }
                return this.Value_;
            }
            set {
                if (this.TryValidating(value)) {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString() {
            return this.Value.Count.ToString();
        }

        public static bool TryParse(string s, out List<SLSDisplayModeOffset> result) {
            result = new List<SLSDisplayModeOffset>();
            return false;
        }

        public bool TryParsing(string s, out List<SLSDisplayModeOffset> result) {
            return TryParse(s, out result);
        }

        public bool Equals(List<SLSDisplayModeOffset> other) {
            if (other == null || this.Value.Count != other.Count) {
                return false;
            }
            for (int i = 0; i < other.Count; ++i) {
                // Two entries match only when both the display and the offset match.
                if (!this.Value[i].Equals(other[i])) {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj) {
            return (obj != null) && (this.GetType() == obj.GetType()) && this.Equals(((Value_SLSDisplayModeOffsetList)obj).Value);
        }

        public override int GetHashCode() {
            return this.Value.Count;
        }

        public static bool TryValidate(List<SLSDisplayModeOffset> value) {
            return value != null;
        }

        public bool TryValidating(List<SLSDisplayModeOffset> value) {
            return TryValidate(value);
        }

        public List<SLSDisplayModeOffset> GetClone(List<SLSDisplayModeOffset> value) {
            var result = new List<SLSDisplayModeOffset>();
            foreach (var item in value) {
                // Copied through SLSDisplayModeOffset's copy constructor, which rebuilds DisplayID
                // and ModeOffset with their own copy constructors.
                result.Add(new SLSDisplayModeOffset(item));
            }
            return result;
        }
    }

    /// <summary>
    /// Holds the list of displays open to an operation in the group being built.
    /// </summary>
    [Serializable]
    public struct Value_SLSDisplayAvailableOperationInfoList : IValue<List<SLSDisplayAvailableOperationInfo>>, IEquatable<List<SLSDisplayAvailableOperationInfo>> {

        private List<SLSDisplayAvailableOperationInfo> Value_;

        public Value_SLSDisplayAvailableOperationInfoList(List<SLSDisplayAvailableOperationInfo> value) {
            this.Value_ = null;
            this.Value = value;
        }

        public List<SLSDisplayAvailableOperationInfo> Value {
            get {
                if (this.Value_ == null) {
                    this.Value_ = new List<SLSDisplayAvailableOperationInfo>();
                }
                return this.Value_;
            }
            set {
                if (this.TryValidating(value)) {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString() {
            return this.Value.Count.ToString();
        }

        public static bool TryParse(string s, out List<SLSDisplayAvailableOperationInfo> result) {
            result = new List<SLSDisplayAvailableOperationInfo>();
            return false;
        }

        public bool TryParsing(string s, out List<SLSDisplayAvailableOperationInfo> result) {
            return TryParse(s, out result);
        }

        public bool Equals(List<SLSDisplayAvailableOperationInfo> other) {
            if (other == null || this.Value.Count != other.Count) {
                return false;
            }
            for (int i = 0; i < other.Count; ++i) {
                if (!this.Value[i].Equals(other[i])) {
                    // Entries compare by display alone, as SLSDisplayAvailableOperationInfo.Equals
                    // does.
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj) {
            return (obj != null) && (this.GetType() == obj.GetType()) && this.Equals(((Value_SLSDisplayAvailableOperationInfoList)obj).Value);
        }

        public override int GetHashCode() {
            return this.Value.Count;
        }

        public static bool TryValidate(List<SLSDisplayAvailableOperationInfo> value) {
            return value != null;
        }

        public bool TryValidating(List<SLSDisplayAvailableOperationInfo> value) {
            return TryValidate(value);
        }

        public List<SLSDisplayAvailableOperationInfo> GetClone(List<SLSDisplayAvailableOperationInfo> value) {
            var result = new List<SLSDisplayAvailableOperationInfo>();
            foreach (var item in value) {
                // Each entry is rebuilt through its copy constructor, which rebuilds its
                // DisplayID.
                result.Add(new SLSDisplayAvailableOperationInfo(item));
            }
            return result;
        }
    }

    /// <summary>
    /// Holds a plain list of display ids.
    /// </summary>
    [Serializable]
    public struct Value_DisplayIDInfoList : IValue<List<DisplayIDInfo>>, IEquatable<List<DisplayIDInfo>> {

        private List<DisplayIDInfo> Value_;

        public Value_DisplayIDInfoList(List<DisplayIDInfo> value) {
            this.Value_ = null;
            this.Value = value;
        }

        public List<DisplayIDInfo> Value {
            get {
                if (this.Value_ == null) {
                    this.Value_ = new List<DisplayIDInfo>();
                }
                return this.Value_;
            }
            set {
                if (this.TryValidating(value)) {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString() {
            return this.Value.Count.ToString();
        }

        public static bool TryParse(string s, out List<DisplayIDInfo> result) {
            result = new List<DisplayIDInfo>();
            return false;
        }

        public bool TryParsing(string s, out List<DisplayIDInfo> result) {
            return TryParse(s, out result);
        }

        public bool Equals(List<DisplayIDInfo> other) {
            if (other == null || this.Value.Count != other.Count) {
                return false;
            }
            for (int i = 0; i < other.Count; ++i) {
                // Uses DisplayIDInfo.Equals at each position, so the same displays in another
                // order are unequal.
                if (!this.Value[i].Equals(other[i])) {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj) {
            return (obj != null) && (this.GetType() == obj.GetType()) && this.Equals(((Value_DisplayIDInfoList)obj).Value);
        }

        public override int GetHashCode() {
            return this.Value.Count;
        }

        public static bool TryValidate(List<DisplayIDInfo> value) {
            return value != null;
        }

        public bool TryValidating(List<DisplayIDInfo> value) {
            return TryValidate(value);
        }

        public List<DisplayIDInfo> GetClone(List<DisplayIDInfo> value) {
            var result = new List<DisplayIDInfo>();
            foreach (var item in value) {
                // Each display id is rebuilt with DisplayIDInfo's copy constructor rather than
                // added as is.
                result.Add(new DisplayIDInfo(item));
            }
            return result;
        }
    }

    /// <summary>
    /// Holds one image mix mode and refuses numbers that match no declared member.
    /// </summary>
    [Serializable]
    public struct Value_SLSImageMixModeTypeEnum : IValue<SLSImageMixModeTypeEnum>, IEquatable<SLSImageMixModeTypeEnum> {

        private SLSImageMixModeTypeEnum Value_;

        public Value_SLSImageMixModeTypeEnum(SLSImageMixModeTypeEnum value) {
            // Assigned first, as a struct constructor requires. If value is not a declared member,
            // the setter refuses it and Normal stays.
            this.Value_ = SLSImageMixModeTypeEnum.Normal;
            this.Value = value;
        }

        public SLSImageMixModeTypeEnum Value {
            get { return this.Value_; }
            set {
                // For example, (SLSImageMixModeTypeEnum)5 fails Enum.IsDefined and is ignored,
                // while 1 passes as RotateTransform2D.
                if (this.TryValidating(value)) {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString() {
            // Writes the member name, for example RotateTransform2D, which TryParse reads back.
            return this.Value_.ToString();
        }

        /// <summary>
        /// Reads a member name, in any case; numbers are not read.
        /// </summary>
        public static bool TryParse(string s, out SLSImageMixModeTypeEnum result) {
            result = SLSImageMixModeTypeEnum.Normal;
            // Every member name is tried against s ignoring case, so rotatetransform2d gives
            // RotateTransform2D. Null, or a number such as 1, matches no name and returns false
            // with Normal.
            foreach (SLSImageMixModeTypeEnum candidate in Enum.GetValues(typeof(SLSImageMixModeTypeEnum))) {
                if (string.Equals(candidate.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) {
                    result = candidate;
                    return true;
                }
            }
            return false;
        }

        public bool TryParsing(string s, out SLSImageMixModeTypeEnum result) {
            return TryParse(s, out result);
        }

        public bool Equals(SLSImageMixModeTypeEnum other) {
            return this.Value_ == other;
        }

        public override bool Equals(object obj) {
            // Compares the held values of two wrappers of this type; a boxed enum passed as object
            // is never equal to the wrapper.
            return (obj != null) && (this.GetType() == obj.GetType()) && this.Equals(((Value_SLSImageMixModeTypeEnum)obj).Value_);
        }

        public override int GetHashCode() {
            // The member's number is the hash: Normal hashes to 0 and RotateTransform2D to 1.
            return (int)this.Value_;
        }

        public static bool TryValidate(SLSImageMixModeTypeEnum value) {
            // Enum.IsDefined accepts only the numbers of declared members, so 0 and 1 pass and 2
            // does not.
            return Enum.IsDefined(typeof(SLSImageMixModeTypeEnum), value);
        }

        public bool TryValidating(SLSImageMixModeTypeEnum value) {
            return TryValidate(value);
        }

        public SLSImageMixModeTypeEnum GetClone(SLSImageMixModeTypeEnum value) {
            return value;
        }
    }

    /// <summary>
    /// Holds one cropping mode, with the same refusal and parsing rules as the mix-mode wrapper.
    /// </summary>
    [Serializable]
    public struct Value_SLSILayoutCroppingModeEnum : IValue<SLSILayoutCroppingModeEnum>, IEquatable<SLSILayoutCroppingModeEnum> {

        private SLSILayoutCroppingModeEnum Value_;

        public Value_SLSILayoutCroppingModeEnum(SLSILayoutCroppingModeEnum value) {
            // CROPPINGMODE_FILL stays when value is not a declared member.
            this.Value_ = SLSILayoutCroppingModeEnum.CROPPINGMODE_FILL;
            this.Value = value;
        }

        public SLSILayoutCroppingModeEnum Value {
            get { return this.Value_; }
            set {
                if (this.TryValidating(value)) {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString() {
            return this.Value_.ToString();
        }

        /// <summary>
        /// Reads a member name, in any case; numbers are not read.
        /// </summary>
        public static bool TryParse(string s, out SLSILayoutCroppingModeEnum result) {
            result = SLSILayoutCroppingModeEnum.CROPPINGMODE_FILL;
            foreach (SLSILayoutCroppingModeEnum candidate in Enum.GetValues(typeof(SLSILayoutCroppingModeEnum))) {
                // Only the full name matches: croppingmode_fit gives CROPPINGMODE_FIT, while fit
                // alone matches nothing and returns false.
                if (string.Equals(candidate.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) {
                    result = candidate;
                    return true;
                }
            }
            return false;
        }

        public bool TryParsing(string s, out SLSILayoutCroppingModeEnum result) {
            return TryParse(s, out result);
        }

        public bool Equals(SLSILayoutCroppingModeEnum other) {
            return this.Value_ == other;
        }

        public override bool Equals(object obj) {
            return (obj != null) && (this.GetType() == obj.GetType()) && this.Equals(((Value_SLSILayoutCroppingModeEnum)obj).Value_);
        }

        public override int GetHashCode() {
            // For example, CROPPINGMODE_EXPAND hashes to 2.
            return (int)this.Value_;
        }

        public static bool TryValidate(SLSILayoutCroppingModeEnum value) {
            // For example, (SLSILayoutCroppingModeEnum)3 is refused because no member has that
            // number.
            return Enum.IsDefined(typeof(SLSILayoutCroppingModeEnum), value);
        }

        public bool TryValidating(SLSILayoutCroppingModeEnum value) {
            return TryValidate(value);
        }

        public SLSILayoutCroppingModeEnum GetClone(SLSILayoutCroppingModeEnum value) {
            return value;
        }
    }

    /// <summary>
    /// Holds one audio channel mapping apply type. NoAction is the starting value and stays when
    /// the constructor is given an undeclared number.
    /// </summary>
    [Serializable]
    public struct Value_AudioChannelMappingConfigApplyType : IValue<AudioChannelMappingConfigApplyType>, IEquatable<AudioChannelMappingConfigApplyType> {

        private AudioChannelMappingConfigApplyType Value_;

        public Value_AudioChannelMappingConfigApplyType(AudioChannelMappingConfigApplyType value) {
            this.Value_ = AudioChannelMappingConfigApplyType.NoAction;
            this.Value = value;
        }

        public AudioChannelMappingConfigApplyType Value {
            get { return this.Value_; }
            set {
                if (this.TryValidating(value)) {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString() {
            return this.Value_.ToString();
        }

        /// <summary>
        /// Reads a member name, in any case; numbers are not read.
        /// </summary>
        public static bool TryParse(string s, out AudioChannelMappingConfigApplyType result) {
            result = AudioChannelMappingConfigApplyType.NoAction;
            // Member names come from Enum.GetValues at run time, so the accepted text follows
            // whatever members the enum declares.
            foreach (AudioChannelMappingConfigApplyType candidate in Enum.GetValues(typeof(AudioChannelMappingConfigApplyType))) {
                if (string.Equals(candidate.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) {
                    result = candidate;
                    return true;
                }
            }
            return false;
        }

        public bool TryParsing(string s, out AudioChannelMappingConfigApplyType result) {
            return TryParse(s, out result);
        }

        public bool Equals(AudioChannelMappingConfigApplyType other) {
            return this.Value_ == other;
        }

        public override bool Equals(object obj) {
            return (obj != null) && (this.GetType() == obj.GetType()) && this.Equals(((Value_AudioChannelMappingConfigApplyType)obj).Value_);
        }

        public override int GetHashCode() {
            return (int)this.Value_;
        }

        public static bool TryValidate(AudioChannelMappingConfigApplyType value) {
            // Any undeclared number is refused, and the held type stays as it was.
            return Enum.IsDefined(typeof(AudioChannelMappingConfigApplyType), value);
        }

        public bool TryValidating(AudioChannelMappingConfigApplyType value) {
            return TryValidate(value);
        }

        public AudioChannelMappingConfigApplyType GetClone(AudioChannelMappingConfigApplyType value) {
            return value;
        }
    }

    /// <summary>
    /// Holds a display group being built. Reading Value returns a copy of the struct, but once that
    /// copy's display list exists, it is the same list object as the held one.
    /// </summary>
    [Serializable]
    public struct Value_SLSBuilderMapGridInfo : IValue<SLSBuilderMapGridInfo>, IEquatable<SLSBuilderMapGridInfo> {

        private SLSBuilderMapGridInfo Value_;

        public Value_SLSBuilderMapGridInfo(SLSBuilderMapGridInfo value) {
            // Starts from a default grid. A value whose grid has a negative dimension is then
            // refused, and that default stays.
            this.Value_ = new SLSBuilderMapGridInfo();
            this.Value = value;
        }

        public SLSBuilderMapGridInfo Value {
            get { return this.Value_; }
            set {
                if (this.TryValidating(value)) {
                    // Stored through the copy constructor, so the held value gets its own display
                    // list and the caller's later edits to theirs do not reach it.
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        public override string ToString() {
            // The text is the grid size only; the displays are not written.
            return this.Value_.Grid.ToString();
        }

        public static bool TryParse(string s, out SLSBuilderMapGridInfo result) {
            result = new SLSBuilderMapGridInfo();
            return false;
        }

        public bool TryParsing(string s, out SLSBuilderMapGridInfo result) {
            return TryParse(s, out result);
        }

        public bool Equals(SLSBuilderMapGridInfo other) {
            // Delegates to SLSBuilderMapGridInfo.Equals: the grid size first, then each display in
            // order.
            return this.Value_.Equals(other);
        }

        public override bool Equals(object obj) {
            return (obj != null) && (this.GetType() == obj.GetType()) && this.Equals(((Value_SLSBuilderMapGridInfo)obj).Value_);
        }

        public override int GetHashCode() {
            // Uses the grid-size hash that SLSBuilderMapGridInfo gives.
            return this.Value_.GetHashCode();
        }

        /// <summary>
        /// A grid of no rows or columns is accepted (nothing being built); negative sizes are not.
        /// </summary>
        public static bool TryValidate(SLSBuilderMapGridInfo value) {
            // For example, a 3 by 1 grid passes and a -1 by 2 grid fails; the display list itself
            // is not checked.
            return value.Grid.X >= 0 && value.Grid.Y >= 0;
        }

        public bool TryValidating(SLSBuilderMapGridInfo value) {
            return TryValidate(value);
        }

        public SLSBuilderMapGridInfo GetClone(SLSBuilderMapGridInfo value) {
            return new SLSBuilderMapGridInfo(value);
        }
    }
}
