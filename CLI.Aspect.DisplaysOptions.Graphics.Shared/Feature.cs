/*
 * Models display options as one aspect holding four settings: a refresh rate override (a rate
 * paired with a mode) and three on/off switches. RefreshRateOverrideInfo carries the refresh data
 * and its text form "rate;ModeName". Value_RefreshRateOverrideInfo adapts it to the IValue
 * contract, so the generic Writeable and Secured types can parse, validate and copy it. Each
 * *_Feature builds one Writeable control and lists it in Writeables. SDisplaysOptions builds the
 * four features with the Tracking pair its base produces and lists them in Features. Every class
 * has three construction paths (fresh, from a cousin, copy of an old instance), and the out
 * parameters hand the caller the Secured holders and list those paths yield.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Shared
{
    #region Refresh Rate Override Info

    /// <summary>
    /// Mutable value pairing a refresh rate with the way it is applied; a default instance holds 0
    /// and Disabled, and its text form joins the rate and mode name with a semicolon, e.g. 60 and
    /// SelectedValue give "60;SelectedValue".
    /// </summary>
    [Serializable]
    public struct RefreshRateOverrideInfo
    {
        #region RefreshRateOverride Constructors

        public RefreshRateOverrideInfo(int refreshRateInput, RefreshRateOvrType refreshRateTypeInput)
        {
            this.RefreshRate = refreshRateInput;
            this.RefreshRateType = refreshRateTypeInput;
        }

        /// <summary>
        /// Field-by-field copy; GetClone in the Value_ wrapper uses this to produce the stored
        /// value.
        /// </summary>
        public RefreshRateOverrideInfo(RefreshRateOverrideInfo input)
        {
            this.RefreshRate = input.RefreshRate;
            this.RefreshRateType = input.RefreshRateType;
        }

        /// <summary>
        /// Overwrites this instance's fields in place; because this is a struct, calling it on a
        /// copy (for example one read from a property) changes only that copy.
        /// </summary>
        public void CloneInfo(RefreshRateOverrideInfo refreshRateOverrideInfo)
        {
            this.RefreshRate = refreshRateOverrideInfo.RefreshRate;
            this.RefreshRateType = refreshRateOverrideInfo.RefreshRateType;
        }
        #endregion

        #region Properties

        /// <summary>
        /// No range is enforced on the rate here; any int, including 0 or negative values, is kept
        /// as given.
        /// </summary>
        public int RefreshRate;
        public RefreshRateOvrType RefreshRateType;
        #endregion

        #region Operations

        /// <summary>
        /// Returns true only when obj is a boxed RefreshRateOverrideInfo whose rate and mode both
        /// match; null or any other runtime type yields false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool output = false;
            if (obj != null && this.GetType() == obj.GetType())
            {
                // Unboxes and defers to the typed overload so both Equals paths share one
                // comparison.
                RefreshRateOverrideInfo input = (RefreshRateOverrideInfo)obj;
                output = this.Equals(input);
            }

            return output;
        }

        /// <summary>
        /// Both fields must match, so 60 with Disabled and 60 with SameAsDesktop are not equal.
        /// </summary>
        public bool Equals(RefreshRateOverrideInfo refreshRateOverrideInfo)
        {
            return this.RefreshRate == refreshRateOverrideInfo.RefreshRate &&
                   this.RefreshRateType == refreshRateOverrideInfo.RefreshRateType;

        }

        /// <summary>
        /// Multiplies the rate by the mode's numeric value, so equal instances always hash alike;
        /// e.g. 60 with SelectedValue (2) gives 120, 120 with SameAsDesktop (1) also gives 120, and
        /// any Disabled value (0) gives 0.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.RefreshRate * (int)this.RefreshRateType);
        }

        public override string ToString()
        {
            // Convert.ToString on the enum yields its member name, so the output is exactly the
            // form TryParse reads back.
            return Convert.ToString(RefreshRate) + ";" + Convert.ToString(RefreshRateType);
        }

        /// <summary>
        /// Parses "rate;ModeName". Any exception inside the try makes it return false: a null s,
        /// text without a semicolon (the second element is then missing), a non-integer rate, or a
        /// rate outside int range. On failure, result keeps whatever was set before the throw, e.g.
        /// "60" alone leaves RefreshRate at 60.
        /// </summary>
        public static bool TryParse(string s, out RefreshRateOverrideInfo result)
        {
            result = new RefreshRateOverrideInfo();
            string[] parsedString;
            bool success;
            try
            {
                parsedString = new string[2];
                // A count of 2 splits only at the first semicolon, so "60;SameAsDesktop;x" yields
                // "60" and "SameAsDesktop;x", and the mode part then matches no name.
                parsedString = s.Split(new char[] { ';' }, 2);
                result.RefreshRate = int.Parse(parsedString[0]);

                // Names are compared with case-sensitive string equality; text matching none of
                // the three, such as "selectedvalue", leaves the mode at the default Disabled, and
                // the method still returns true.
                if (RefreshRateOvrType.Disabled.ToString() == parsedString[1])
                    result.RefreshRateType = RefreshRateOvrType.Disabled;
                else if (RefreshRateOvrType.SameAsDesktop.ToString() == parsedString[1])
                    result.RefreshRateType = RefreshRateOvrType.SameAsDesktop;
                else if (RefreshRateOvrType.SelectedValue.ToString() == parsedString[1])
                    result.RefreshRateType = RefreshRateOvrType.SelectedValue;

                success = true;
            }
            catch
            {
                return false;
            }
            return success;
        }

        #endregion
    }
    #endregion

    #region RefreshRateOverrideInfo

    /// <summary>
    /// Disabled is 0, so a default struct and an unmatched parse both end up as Disabled; the
    /// values 0, 1 and 2 are also the factors in RefreshRateOverrideInfo.GetHashCode.
    /// </summary>
    public enum RefreshRateOvrType
    {
        Disabled = 0,
        SameAsDesktop,
        SelectedValue
    }

    /// <summary>
    /// Adapts RefreshRateOverrideInfo to the IValue contract: validation, parsing and cloning route
    /// to the static members. Equality, hashing and text forward to the held value, so the wrapper
    /// compares and prints like the value itself.
    /// </summary>
    [Serializable]
    public struct Value_RefreshRateOverrideInfo
        : IValue<RefreshRateOverrideInfo>, IEquatable<RefreshRateOverrideInfo>
    {
        #region IValue<RefreshRateOverrideInfo> Members

        /// <summary>
        /// Backing value; a default wrapper holds a default RefreshRateOverrideInfo (0, Disabled).
        /// </summary>
        RefreshRateOverrideInfo Value_;

        public RefreshRateOverrideInfo Value
        {
            get { return this.Value_; }
            // Stores a clone only when TryValidating passes, and a rejected value is dropped with
            // no exception; TryValidate returns true for every input, so each assignment is
            // stored.
            set { if (this.TryValidating(value)) this.Value_ = GetClone(value); }
        }

        /// <summary>
        /// The instance form delegates to the static one, so the interface path and
        /// RefreshRateOverrideInfo_Control.Validate apply one rule.
        /// </summary>
        public bool TryValidating(RefreshRateOverrideInfo value)
        {
            return TryValidate(value);
        }

        public bool TryParsing(string s, out RefreshRateOverrideInfo result)
        {
            return TryParse(s, out result);
        }

        public static bool TryValidate(RefreshRateOverrideInfo value)
        {
            return true;
        }

        /// <summary>
        /// Same rules as RefreshRateOverrideInfo.TryParse, including returning true with Disabled
        /// for an unrecognised mode name.
        /// </summary>
        public static bool TryParse(string s, out RefreshRateOverrideInfo result)
        {
            return RefreshRateOverrideInfo.TryParse(s, out result);
        }

        /// <summary>
        /// Copies through the copy constructor, so the stored value is a separate struct from the
        /// argument.
        /// </summary>
        public RefreshRateOverrideInfo GetClone(RefreshRateOverrideInfo value)
        {
            return new RefreshRateOverrideInfo(value);
        }

        public override string ToString()
        {
            return Value_.ToString();            
        }

        #endregion
        #region IEquatable<RefreshRateOverrideInfo> Members

        public override bool Equals(object obj)
        {
            // Forwards the object to the held value, so this is true only for a boxed
            // RefreshRateOverrideInfo equal to Value_.
            return Value_.Equals(obj);
        }

        public bool Equals(RefreshRateOverrideInfo value)
        {
            return Value_.Equals(value);
        }

        public override int GetHashCode()
        {
            // Matches the held value's hash, keeping hashing consistent with the forwarded Equals.
            return Value_.GetHashCode();
        }

        #endregion
    }

    /// <summary>
    /// Writeable specialised for the refresh rate override value; its validation hook applies the
    /// same rule as the Value_ wrapper.
    /// </summary>
    [Serializable]
    public sealed class RefreshRateOverrideInfo_Control
        : Writeable<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo>
    {
        #region Constants

        public static readonly string MyName = "RefreshRateOverride_Control";

        #endregion

        /// <summary>
        /// Fresh control: the base receives the shared Tracking pair and returns, through
        /// currentValue and defaultValue, the Secured holders for this control's values, which the
        /// feature passes up to its own creator.
        /// </summary>
        internal RefreshRateOverrideInfo_Control
        (
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> currentValue,
            out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> defaultValue
        )
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {

        }
        /// <summary>
        /// Derives the control from an existing cousin control; the base hands out the Secured
        /// holders for the result through the two out parameters.
        /// </summary>
        internal RefreshRateOverrideInfo_Control
        (
            RefreshRateOverrideInfo_Control cousin,
            out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> currentValue,
            out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> defaultValue
        ) :
            base(cousin, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Copy path: built from an old control through the base copy constructor, with no Secured
        /// holders returned.
        /// </summary>
        internal RefreshRateOverrideInfo_Control(RefreshRateOverrideInfo_Control old)
            : base(old) { }

        #region Operations

        /// <summary>
        /// Override of the base validation hook; it delegates to
        /// Value_RefreshRateOverrideInfo.TryValidate so the control and the wrapper setter accept
        /// the same values.
        /// </summary>
        protected override bool Validate(RefreshRateOverrideInfo value)
        {
            return Value_RefreshRateOverrideInfo.TryValidate(value);
        }

        #endregion
    }

    /// <summary>
    /// Feature that groups the refresh rate control with a list of ints supplied by its creator;
    /// the list is exposed only as array snapshots.
    /// </summary>
    [Serializable]
    public sealed class RefreshRateOverrideInfo_Feature
        : Feature
    {
        #region Private Storage

        /// <summary>
        /// Shared by reference with the creator (through the constructor's out list) and with
        /// cousin and copy instances, so additions by any holder show up in all of them.
        /// </summary>
        private List<int> RefreshRateList_;

        #endregion
        #region Constants
        public static readonly string MyName    = "3DRefreshRateOverride";
        public static readonly string OGL_REFRESH_RATE_KEY = "OGLForceRate";
        public static readonly string DX_REFRESH_RATE_KEY  = "ForceRefreshRate";


        #endregion

        #region Elements

        /// <summary>
        /// The only control of this feature and the only element of its Writeables array.
        /// </summary>
        public readonly RefreshRateOverrideInfo_Control Control;

        #endregion
        #region Properties

        /// <summary>
        /// Returns a new array each call, or null when no list is held; writing into the array does
        /// not change the list, and later list changes do not reach an array already returned.
        /// </summary>
        public int[] RefreshRateList
        {
            get
            {
                int[] output = null;
                if (this.RefreshRateList_ != null)
                    output = RefreshRateList_.ToArray();
                return output;
            }
        }

        #endregion

        /// <summary>
        /// Fresh feature: the base creates the usability holder, the control reuses the same
        /// Tracking pair, and an empty list is created for the caller to fill.
        /// </summary>
        internal RefreshRateOverrideInfo_Feature
        (
                Tracking hasChanges,
                Tracking hasUpdated,
                out Secured<Usability, Value_Usability> usability,
                out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> currentValue,
                out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> defaultValue,
                out List<int> RefreshRateListIn
        )
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            this.Control = new RefreshRateOverrideInfo_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            // Chained assignment makes the field and the out parameter the same List; if the
            // caller adds 60 and 75, RefreshRateList then returns {60, 75}.
            this.RefreshRateList_ = RefreshRateListIn = new List<int>();
            // Set after Control is built because the array holds that control reference.
            this.Writeables = new IWriteable[] { this.Control };
        }
        /// <summary>
        /// Builds from a cousin feature: the control is derived from the cousin's control, and the
        /// list is not copied, so this instance, the cousin and the caller's out list all hold the
        /// cousin's List. The cousin must be non-null because its members are read.
        /// </summary>
        internal RefreshRateOverrideInfo_Feature
        (
            RefreshRateOverrideInfo_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> currentValue,
            out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> defaultValue,
            out List<int> RefreshRateListIn
        )
            : base(cousin, out usability)
        {
            this.Control = new RefreshRateOverrideInfo_Control(cousin.Control, out currentValue, out defaultValue);
            this.RefreshRateList_ = RefreshRateListIn = cousin.RefreshRateList_;
            {
                this.Writeables = new IWriteable[] { this.Control };
            }
        }

        /// <summary>
        /// Copy path: the control is copied through its old-instance constructor, and the refresh
        /// rate list is the old feature's List, not a copy.
        /// </summary>
        internal RefreshRateOverrideInfo_Feature(RefreshRateOverrideInfo_Feature old)
            : base(old)
        {
            this.Control = new RefreshRateOverrideInfo_Control(old.Control);
            this.RefreshRateList_ = old.RefreshRateList_;
            this.Writeables = new IWriteable[] { this.Control };
        }
    }

    #endregion

    #region MouseTracksOrientation

    /// <summary>
    /// Writeable holding a bool for the mouse-tracks-orientation setting; it follows the same three
    /// construction paths as the refresh rate control, with Value_bool as the value adapter.
    /// </summary>
    [Serializable]
    public sealed class MouseTracksOrientation_Control
        : Writeable<bool, Value_bool>
    {
        #region Constants

        public static readonly string MyName = "MouseTracksOrientation_Control";

        #endregion

        /// <summary>
        /// Fresh control: the base takes the shared Tracking pair and returns the current and
        /// default holders through the out parameters.
        /// </summary>
        internal MouseTracksOrientation_Control
        (
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        )
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {

        }
        /// <summary>
        /// Derives the control from a cousin control and returns its Secured holders.
        /// </summary>
        internal MouseTracksOrientation_Control
        (
            MouseTracksOrientation_Control cousin,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        ) :
            base(cousin, out currentValue, out defaultValue)
        {
        }

        internal MouseTracksOrientation_Control(MouseTracksOrientation_Control old)
            : base(old) { }

        #region Operations

        /// <summary>
        /// Validation is delegated to Value_bool.TryValidate, so this control accepts whatever that
        /// adapter accepts.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }

        #endregion
    }

    /// <summary>
    /// Feature wrapping the single mouse-tracks-orientation control; unlike the refresh rate
    /// feature it keeps no extra data.
    /// </summary>
    [Serializable]
    public sealed class MouseTracksOrientation_Feature
        : Feature
    {
        #region Constants
        public static readonly string MyName = "MouseTracksOrientation";

        #endregion        

        #region Elements

        public readonly MouseTracksOrientation_Control Control;

        #endregion
       
        /// <summary>
        /// Fresh feature: the base yields the usability holder and the control receives the same
        /// Tracking pair as the feature.
        /// </summary>
        internal MouseTracksOrientation_Feature
        (
                Tracking hasChanges,
                Tracking hasUpdated,
                out Secured<Usability, Value_Usability> usability,
                out Secured<bool, Value_bool> currentValue,
                out Secured<bool, Value_bool> defaultValue
        )
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            this.Control = new MouseTracksOrientation_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            // Lists the only control; it must come after Control is assigned.
            this.Writeables = new IWriteable[] { this.Control };
        }
        /// <summary>
        /// Cousin path: the control is derived from the cousin's control, and the cousin must be
        /// non-null.
        /// </summary>
        internal MouseTracksOrientation_Feature
        (
            MouseTracksOrientation_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        )
            : base(cousin, out usability)
        {
            this.Control = new MouseTracksOrientation_Control(cousin.Control, out currentValue, out defaultValue);
            this.Writeables = new IWriteable[] { this.Control };
        }

        /// <summary>
        /// Copy path from an old feature; no Secured holders are returned.
        /// </summary>
        internal MouseTracksOrientation_Feature(MouseTracksOrientation_Feature old)
            : base(old)
        {
            this.Control = new MouseTracksOrientation_Control(old.Control);
            this.Writeables = new IWriteable[] { this.Control };
        }
    }

    #endregion

    #region ForceTVDetection

    /// <summary>
    /// Bool Writeable for the force-TV-detection setting, built and validated the same way as the
    /// mouse-tracks control.
    /// </summary>
    [Serializable]
    public sealed class ForceTVDetection_Control
        : Writeable<bool, Value_bool>
    {
        #region Constants

        public static readonly string MyName = "ForceTVDetection_Control";

        #endregion

        /// <summary>
        /// Fresh control sharing the Tracking pair it is given and returning its Secured holders.
        /// </summary>
        internal ForceTVDetection_Control
        (
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        )
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {

        }
        /// <summary>
        /// Derives the control from a cousin control and returns its Secured holders.
        /// </summary>
        internal ForceTVDetection_Control
        (
            ForceTVDetection_Control cousin,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        ) :
            base(cousin, out currentValue, out defaultValue)
        {
        }

        internal ForceTVDetection_Control(ForceTVDetection_Control old)
            : base(old) { }

        #region Operations

        /// <summary>
        /// Uses the same Value_bool validation as the other bool controls.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }

        #endregion
    }

    /// <summary>
    /// Feature wrapping the single force-TV-detection control.
    /// </summary>
    [Serializable]
    public sealed class ForceTVDetection_Feature
        : Feature
    {
        #region Constants
        public static readonly string MyName = "ForceTVDetection";

        #endregion

        #region Elements

        public readonly ForceTVDetection_Control Control;

        #endregion

        /// <summary>
        /// Fresh feature: the base yields the usability holder and the control is built with the
        /// same Tracking pair.
        /// </summary>
        internal ForceTVDetection_Feature
        (
                Tracking hasChanges,
                Tracking hasUpdated,
                out Secured<Usability, Value_Usability> usability,
                out Secured<bool, Value_bool> currentValue,
                out Secured<bool, Value_bool> defaultValue
        )
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            this.Control = new ForceTVDetection_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            this.Writeables = new IWriteable[] { this.Control };
        }
        /// <summary>
        /// Cousin path: derives the control from the cousin's control; the cousin must be non-null.
        /// </summary>
        internal ForceTVDetection_Feature
        (
            ForceTVDetection_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        )
            : base(cousin, out usability)
        {
            this.Control = new ForceTVDetection_Control(cousin.Control, out currentValue, out defaultValue);
            this.Writeables = new IWriteable[] { this.Control };
        }

        /// <summary>
        /// Copy path: copies the old feature and its control, with no holders returned.
        /// </summary>
        internal ForceTVDetection_Feature(ForceTVDetection_Feature old)
            : base(old)
        {
            this.Control = new ForceTVDetection_Control(old.Control);
            this.Writeables = new IWriteable[] { this.Control };
        }
    }

    #endregion

    #region ForceCVDetection

    /// <summary>
    /// Bool Writeable for the force-CV-detection setting, built and validated the same way as the
    /// other bool controls.
    /// </summary>
    [Serializable]
    public sealed class ForceCVDetection_Control
        : Writeable<bool, Value_bool>
    {
        #region Constants

        public static readonly string MyName = "ForceCVDetection_Control";

        #endregion

        /// <summary>
        /// Fresh control sharing the given Tracking pair and returning its Secured holders.
        /// </summary>
        internal ForceCVDetection_Control
        (
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        )
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {

        }
        /// <summary>
        /// Derives the control from a cousin control and returns its Secured holders.
        /// </summary>
        internal ForceCVDetection_Control
        (
            ForceCVDetection_Control cousin,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        ) :
            base(cousin, out currentValue, out defaultValue)
        {
        }

        internal ForceCVDetection_Control(ForceCVDetection_Control old)
            : base(old) { }

        #region Operations

        /// <summary>
        /// Uses the same Value_bool validation as the other bool controls.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }

        #endregion
    }

    /// <summary>
    /// Feature wrapping the single force-CV-detection control.
    /// </summary>
    [Serializable]
    public sealed class ForceCVDetection_Feature
        : Feature
    {
        #region Constants
        public static readonly string MyName = "ForceCVDetection";

        #endregion

        #region Elements

        public readonly ForceCVDetection_Control Control;

        #endregion

        /// <summary>
        /// Fresh feature: the base yields the usability holder and the control is built with the
        /// same Tracking pair.
        /// </summary>
        internal ForceCVDetection_Feature
        (
                Tracking hasChanges,
                Tracking hasUpdated,
                out Secured<Usability, Value_Usability> usability,
                out Secured<bool, Value_bool> currentValue,
                out Secured<bool, Value_bool> defaultValue
        )
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            this.Control = new ForceCVDetection_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            this.Writeables = new IWriteable[] { this.Control };
        }
        /// <summary>
        /// Cousin path: derives the control from the cousin's control; the cousin must be non-null.
        /// </summary>
        internal ForceCVDetection_Feature
        (
            ForceCVDetection_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        )
            : base(cousin, out usability)
        {
            this.Control = new ForceCVDetection_Control(cousin.Control, out currentValue, out defaultValue);
            this.Writeables = new IWriteable[] { this.Control };
        }

        /// <summary>
        /// Copy path: copies the old feature and its control, with no holders returned.
        /// </summary>
        internal ForceCVDetection_Feature(ForceCVDetection_Feature old)
            : base(old)
        {
            this.Control = new ForceCVDetection_Control(old.Control);
            this.Writeables = new IWriteable[] { this.Control };
        }
    }

    #endregion

    #region SDisplaysOptions

    /// <summary>
    /// Aspect named by AspectName that owns the four features; each constructor builds them by the
    /// matching path and then fills Features.
    /// </summary>
    [Serializable]
    public sealed class SDisplaysOptions
        : SAspect
    {
        #region Constants

        public static readonly string AspectName = "DisplaysOptions";
        #endregion

        #region Elements

        public readonly RefreshRateOverrideInfo_Feature            RefreshRateOverride;
        public readonly MouseTracksOrientation_Feature             MouseTracksOrientation;
        public readonly ForceTVDetection_Feature                   ForceTVDetection;
        public readonly ForceCVDetection_Feature                   ForceCVDetection;

        #endregion

        /// <summary>
        /// Fresh aspect: the base produces hasChanges and hasUpdated as out values, and that same
        /// Tracking pair is then passed to every feature and control, so all of them report into
        /// one pair. The nulldriver flag goes only to the base.
        /// </summary>
        public SDisplaysOptions
        (
                IAspect iAspect,
                out Secured<Usability, Value_Usability> usabilityAspect,
                out Tracking hasChanges,
                out Tracking hasUpdated,
                ProfileControllingOptions profileOptions,
                bool nulldriver,
                out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> RefreshRateOverrideCurrent,
                out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> RefreshRateOverrideDefault,
                out Secured<bool, Value_bool> mouseTracksOrientationCurrent,
                out Secured<bool, Value_bool> mouseTracksOrientationDefault,
                out Secured<bool, Value_bool> forceTVDetectionCurrent,
                out Secured<bool, Value_bool> forceTVDetectionDefault,
                out Secured<bool, Value_bool> forceCVDetectionCurrent,
                out Secured<bool, Value_bool> forceCVDetectionDefault,
                out Secured<Usability, Value_Usability> usabilityRefreshRateOverride,
                out Secured<Usability, Value_Usability> usabilityMouseTracksOrientation,
                out Secured<Usability, Value_Usability> usabilityForceTVDetection,
                out Secured<Usability, Value_Usability> usabilityForceCVDetection,
                out List<int> RefreshRateList
        )
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // Each feature constructor assigns its share of this constructor's out parameters,
            // which C# requires to be assigned before the constructor returns.
            this.RefreshRateOverride = new RefreshRateOverrideInfo_Feature(hasChanges, hasUpdated, out usabilityRefreshRateOverride, out RefreshRateOverrideCurrent, out RefreshRateOverrideDefault, out RefreshRateList);
            this.MouseTracksOrientation = new MouseTracksOrientation_Feature(hasChanges, hasUpdated, out usabilityMouseTracksOrientation, out mouseTracksOrientationCurrent, out mouseTracksOrientationDefault);
            this.ForceTVDetection = new ForceTVDetection_Feature(hasChanges, hasUpdated, out usabilityForceTVDetection, out forceTVDetectionCurrent, out forceTVDetectionDefault);
            this.ForceCVDetection = new ForceCVDetection_Feature(hasChanges, hasUpdated, out usabilityForceCVDetection, out forceCVDetectionCurrent, out forceCVDetectionDefault);

            // Filled last because it reads the four fields; the order is RefreshRateOverride,
            // MouseTracksOrientation, ForceTVDetection, ForceCVDetection.
            this.Features = new Feature[] { this.RefreshRateOverride, this.MouseTracksOrientation, this.ForceTVDetection, this.ForceCVDetection };
        }
        
        /// <summary>
        /// Cousin-based aspect: the base receives the cousin, and each feature is derived from the
        /// cousin's matching feature. The cousin must be non-null because its features are read,
        /// and the returned RefreshRateList is the cousin's List itself.
        /// </summary>
        public SDisplaysOptions
        (
            IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges,
            out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> RefreshRateOverrideCurrent,
            out Secured<RefreshRateOverrideInfo, Value_RefreshRateOverrideInfo> RefreshRateOverrideDefault,
            out Secured<bool, Value_bool> mouseTracksOrientationCurrent,
            out Secured<bool, Value_bool> mouseTracksOrientationDefault,
            out Secured<bool, Value_bool> forceTVDetectionCurrent,
            out Secured<bool, Value_bool> forceTVDetectionDefault,
            out Secured<bool, Value_bool> forceCVDetectionCurrent,
            out Secured<bool, Value_bool> forceCVDetectionDefault,
            out Secured<Usability, Value_Usability> usabilityRefreshRateOverride,
            out Secured<Usability, Value_Usability> usabilityMouseTracksOrientation,
            out Secured<Usability, Value_Usability> usabilityForceTVDetection,
            out Secured<Usability, Value_Usability> usabilityForceCVDetection,
            out List<int> RefreshRateList,
            SDisplaysOptions cousin
        )
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            this.RefreshRateOverride = new RefreshRateOverrideInfo_Feature(cousin.RefreshRateOverride, out usabilityRefreshRateOverride, out RefreshRateOverrideCurrent, out RefreshRateOverrideDefault, out RefreshRateList);
            // This feature is built from cousin.MouseTracksOrientation.
            this.MouseTracksOrientation = new MouseTracksOrientation_Feature(cousin.MouseTracksOrientation, out usabilityMouseTracksOrientation, out mouseTracksOrientationCurrent, out mouseTracksOrientationDefault);
            this.ForceTVDetection = new ForceTVDetection_Feature(cousin.ForceTVDetection, out usabilityForceTVDetection, out forceTVDetectionCurrent, out forceTVDetectionDefault);
            this.ForceCVDetection = new ForceCVDetection_Feature(cousin.ForceCVDetection, out usabilityForceCVDetection, out forceCVDetectionCurrent, out forceCVDetectionDefault);

            this.Features = new Feature[] { this.RefreshRateOverride, this.MouseTracksOrientation, this.ForceTVDetection, this.ForceCVDetection };
        }

        /// <summary>
        /// Copy path: the base copies old, and each feature is copied from old's matching feature
        /// with no holders returned; the refresh rate list stays shared with old.
        /// </summary>
        public SDisplaysOptions(SDisplaysOptions old)
            : base(old)
        {
            this.RefreshRateOverride = new RefreshRateOverrideInfo_Feature(old.RefreshRateOverride);
            this.MouseTracksOrientation = new MouseTracksOrientation_Feature(old.MouseTracksOrientation);
            this.ForceTVDetection = new ForceTVDetection_Feature(old.ForceTVDetection);
            this.ForceCVDetection = new ForceCVDetection_Feature(old.ForceCVDetection);

            // Same feature order as the other two constructors.
            this.Features = new Feature[] { this.RefreshRateOverride, this.MouseTracksOrientation, this.ForceTVDetection, this.ForceCVDetection };
        } 
    }

    #endregion
}
