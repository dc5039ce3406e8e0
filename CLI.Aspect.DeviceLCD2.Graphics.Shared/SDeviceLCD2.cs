/*
 * Describes the notebook panel aspect of one display as shared state. There are two value structs,
 * the panel information and the image scaling, and each is wrapped in three layers: a value holder
 * that parses, validates and copies it, a Writeable control that holds it, and a Feature that
 * lists that control. SDeviceLCD2 builds both features after the colour correction that its base
 * class builds, and lists all three in Features. Every layer has three constructors: a fresh one
 * taking the trackers, a cousin one, and a copy one. Only the image scaling round-trips through
 * profile text.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared
{
    /// <summary>
    /// How the notebook panel shows a mode smaller than its own: stretched to the whole panel (NATIVE), stretched
    /// keeping the mode's aspect ratio, or centred at its own size. The pages and the wizard name the same values
    /// otherwise.
    /// </summary>
    public enum LCDIMAGESCALE
    {
        /// <summary>
        /// The first three members take the implicit values 0, 1 and 2, and every later member is
        /// an alias of one of them, so Full, NATIVE and IMAGESCALEFULLPANELSIZE compare equal and a
        /// cast from 0 yields all three.
        /// </summary>
        NATIVE,
        ASPECT_PRSRVING,
        CENTERED,
        /// <summary>
        /// Aliases add no values, so Enum.IsDefined still accepts only 0, 1 and 2. The name that
        /// ToString picks for a shared value is not fixed, so LCDImageScale.ToString writes the
        /// number instead.
        /// </summary>
        Full = NATIVE,
        MaintainAspectRatio = ASPECT_PRSRVING,
        CenterTiming = CENTERED,
        IMAGESCALEFULLPANELSIZE = NATIVE,
        IMAGESCALEMAINTAINASPECTRATIO = ASPECT_PRSRVING,
        IMAGESCALECALCULATEDUSINGCENTERTIMING = CENTERED
    }

    /// <summary>
    /// The panel's largest resolution and refresh rate as its DDC information reports them.
    /// </summary>
    [Serializable]
    public struct LCDInfo : IEquatable<LCDInfo>
    {
        /// <summary>
        /// Both strings are kept as reported, with no format check; either may be null, and Equals
        /// tells null apart from empty.
        /// </summary>
        public string StrMaxReportedRes;
        public string StrMaxReportedRR;

        /// <summary>
        /// Copies both fields; strings are immutable, so the copy shares nothing changeable with
        /// the original.
        /// </summary>
        public LCDInfo(LCDInfo old)
        {
            StrMaxReportedRes = old.StrMaxReportedRes;
            StrMaxReportedRR = old.StrMaxReportedRR;
        }

        public bool Equals(LCDInfo other)
        {
            // Ordinal string equality on both fields, so two reports match only if their texts
            // match exactly, case included.
            return StrMaxReportedRes == other.StrMaxReportedRes && StrMaxReportedRR == other.StrMaxReportedRR;
        }

        public override bool Equals(object obj) { return obj is LCDInfo && Equals((LCDInfo)obj); }
        /// <summary>
        /// Hashes the same text that ToString shows, so equal values hash alike. Null concatenates
        /// as empty, so a null field and an empty field hash the same while Equals still tells them
        /// apart.
        /// </summary>
        public override int GetHashCode() { return (StrMaxReportedRes + "@" + StrMaxReportedRR).GetHashCode(); }
        public static bool operator ==(LCDInfo a, LCDInfo b) { return a.Equals(b); }
        public static bool operator !=(LCDInfo a, LCDInfo b) { return !a.Equals(b); }
        public override string ToString() { return StrMaxReportedRes + "@" + StrMaxReportedRR; }
    }

    /// <summary>
    /// The panel's image scaling: whether it may be changed, whether the aspect ratio may be kept, and the scaling.
    /// </summary>
    [Serializable]
    public struct LCDImageScale : IEquatable<LCDImageScale>
    {
        /// <summary>
        /// The two flags and the scaling are stored and compared independently; nothing here checks
        /// CurrentImageScale against either flag.
        /// </summary>
        public bool ImageScaleEnabled;
        public bool MaintainAspectRatioEnabled;
        public LCDIMAGESCALE CurrentImageScale;

        public LCDImageScale(LCDImageScale old)
        {
            ImageScaleEnabled = old.ImageScaleEnabled;
            MaintainAspectRatioEnabled = old.MaintainAspectRatioEnabled;
            CurrentImageScale = old.CurrentImageScale;
        }

        public bool Equals(LCDImageScale other)
        {
            return ImageScaleEnabled == other.ImageScaleEnabled && MaintainAspectRatioEnabled == other.MaintainAspectRatioEnabled
                && CurrentImageScale == other.CurrentImageScale;
        }

        public override bool Equals(object obj) { return obj is LCDImageScale && Equals((LCDImageScale)obj); }
        /// <summary>
        /// Hashes the profile text, which holds all three fields, so the hash stays consistent with
        /// Equals.
        /// </summary>
        public override int GetHashCode() { return ToString().GetHashCode(); }
        public static bool operator ==(LCDImageScale a, LCDImageScale b) { return a.Equals(b); }
        public static bool operator !=(LCDImageScale a, LCDImageScale b) { return !a.Equals(b); }

        /// <summary>
        /// "enabled,aspect ratio enabled,scaling", as a profile keeps it.
        /// </summary>
        public override string ToString() { return ImageScaleEnabled + "," + MaintainAspectRatioEnabled + "," + (int)CurrentImageScale; }

        /// <summary>
        /// Reads the ToString text back: exactly three comma-separated parts, two booleans and then
        /// an integer. For "True,False,2" it gives scaling enabled, aspect ratio not enabled, and
        /// CENTERED. A null string is read as empty, splits into one part and fails. The integer is
        /// cast without a range check, so "True,True,7" succeeds here and is refused only by
        /// validation.
        /// </summary>
        public static bool TryParse(string s, out LCDImageScale result)
        {
            result = new LCDImageScale();
            string[] parts = (s ?? string.Empty).Split(',');
            int scale;
            // The booleans are parsed straight into result, so on false it may still hold the
            // parts read before the failing one; for example, "True,x,1" leaves ImageScaleEnabled
            // true.
            if (parts.Length != 3 || !bool.TryParse(parts[0], out result.ImageScaleEnabled)
                || !bool.TryParse(parts[1], out result.MaintainAspectRatioEnabled) || !int.TryParse(parts[2], out scale))
                return false;
            result.CurrentImageScale = (LCDIMAGESCALE)scale;
            return true;
        }
    }

    /// <summary>
    /// Value holder for the panel information: the setter keeps a copy, parsing never succeeds, and
    /// validation accepts every value.
    /// </summary>
    [Serializable]
    public struct Value_LCDInfo : IValue<LCDInfo>
    {
        private LCDInfo Value_;
        public LCDInfo Value { get { return Value_; } set { Value_ = new LCDInfo(value); } }
        public bool TryParsing(string s, out LCDInfo result)
        {
            // The panel's information is read from it, never restored from a profile.
            result = Value_;
            return false;
        }
        public bool TryValidating(LCDInfo value) { return true; }
        public LCDInfo GetClone(LCDInfo value) { return new LCDInfo(value); }
        public bool Equals(LCDInfo other) { return Value_.Equals(other); }
        public override string ToString() { return Value_.ToString(); }
    }

    /// <summary>
    /// Value holder for the image scaling: it parses profile text through LCDImageScale.TryParse
    /// and accepts only a scaling that is one of the three defined values.
    /// </summary>
    [Serializable]
    public struct Value_LCDImageScale : IValue<LCDImageScale>
    {
        private LCDImageScale Value_;
        public LCDImageScale Value { get { return Value_; } set { Value_ = new LCDImageScale(value); } }
        public bool TryParsing(string s, out LCDImageScale result) { return LCDImageScale.TryParse(s, out result); }
        /// <summary>
        /// Only the scaling is checked and any pair of flags passes; a parsed scaling of 3 fails
        /// here, since only 0, 1 and 2 are defined.
        /// </summary>
        public bool TryValidating(LCDImageScale value) { return Enum.IsDefined(typeof(LCDIMAGESCALE), value.CurrentImageScale); }
        public LCDImageScale GetClone(LCDImageScale value) { return new LCDImageScale(value); }
        public bool Equals(LCDImageScale other) { return Value_.Equals(other); }
        public override string ToString() { return Value_.ToString(); }
    }

    /// <summary>
    /// Control holding the panel information through Value_LCDInfo. The first constructor starts a
    /// new value under the given name and trackers and hands out the current and default holders,
    /// the second builds from a cousin's control, and the third copies an existing one. Validate
    /// accepts everything, matching Value_LCDInfo.TryValidating.
    /// </summary>
    [Serializable]
    public sealed class LCDInfo_Control : Writeable<LCDInfo, Value_LCDInfo>
    {
        internal LCDInfo_Control(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<LCDInfo, Value_LCDInfo> current, out Secured<LCDInfo, Value_LCDInfo> defaultValue)
            : base(name, hasChanges, hasUpdated, out current, out defaultValue) { }
        internal LCDInfo_Control(LCDInfo_Control cousin, out Secured<LCDInfo, Value_LCDInfo> current, out Secured<LCDInfo, Value_LCDInfo> defaultValue)
            : base(cousin, out current, out defaultValue) { }
        internal LCDInfo_Control(LCDInfo_Control old) : base(old) { }
        protected override bool Validate(LCDInfo value) { return true; }
    }

    /// <summary>
    /// Control holding the image scaling through Value_LCDImageScale, with the same three
    /// constructors as LCDInfo_Control. Validate repeats the value holder's enum check, so a
    /// scaling outside 0 to 2 is refused at both levels.
    /// </summary>
    [Serializable]
    public sealed class LCDImageScale_Control : Writeable<LCDImageScale, Value_LCDImageScale>
    {
        internal LCDImageScale_Control(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<LCDImageScale, Value_LCDImageScale> current, out Secured<LCDImageScale, Value_LCDImageScale> defaultValue)
            : base(name, hasChanges, hasUpdated, out current, out defaultValue) { }
        internal LCDImageScale_Control(LCDImageScale_Control cousin, out Secured<LCDImageScale, Value_LCDImageScale> current, out Secured<LCDImageScale, Value_LCDImageScale> defaultValue)
            : base(cousin, out current, out defaultValue) { }
        internal LCDImageScale_Control(LCDImageScale_Control old) : base(old) { }
        protected override bool Validate(LCDImageScale value) { return Enum.IsDefined(typeof(LCDIMAGESCALE), value.CurrentImageScale); }
    }

    /// <summary>
    /// Feature wrapping the single panel information control; in the fresh constructor, the
    /// feature's name is also given to its control.
    /// </summary>
    [Serializable]
    public sealed class LCDInfo_Feature : Feature
    {
        public static readonly string MyName = "LCD Info";
        public readonly LCDInfo_Control Control;

        public LCDInfo_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<LCDInfo, Value_LCDInfo> current, out Secured<LCDInfo, Value_LCDInfo> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new LCDInfo_Control(MyName, hasChanges, hasUpdated, out current, out defaultValue);
            // Writeables lists this feature's controls; it is set only after Control is built, so
            // it never holds null.
            Writeables = new IWriteable[] { Control };
            // The panel information is read from the device, so this feature is left out of
            // profile saving and restoring, in step with Value_LCDInfo.TryParsing never
            // succeeding.
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
        }

        public LCDInfo_Feature(LCDInfo_Feature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<LCDInfo, Value_LCDInfo> current, out Secured<LCDInfo, Value_LCDInfo> defaultValue)
            : base(cousin, out usability)
        {
            Control = new LCDInfo_Control(cousin.Control, out current, out defaultValue);
            Writeables = new IWriteable[] { Control };
            // The cousin and copy constructors carry the source's profile option over instead of
            // resetting it.
            ProfileControlling_ = cousin.ProfileControlling_;
        }

        public LCDInfo_Feature(LCDInfo_Feature old) : base(old)
        {
            Control = new LCDInfo_Control(old.Control);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = old.ProfileControlling_;
        }
    }

    /// <summary>
    /// Feature wrapping the image scaling control; unlike the panel information, it takes the
    /// default profile options.
    /// </summary>
    [Serializable]
    public sealed class LCDImageScale_Feature : Feature
    {
        public static readonly string MyName = "Image Scale";
        public readonly LCDImageScale_Control Control;

        public LCDImageScale_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<LCDImageScale, Value_LCDImageScale> current, out Secured<LCDImageScale, Value_LCDImageScale> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new LCDImageScale_Control(MyName, hasChanges, hasUpdated, out current, out defaultValue);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = ProfileControllingOptions.Default;
        }

        public LCDImageScale_Feature(LCDImageScale_Feature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<LCDImageScale, Value_LCDImageScale> current, out Secured<LCDImageScale, Value_LCDImageScale> defaultValue)
            : base(cousin, out usability)
        {
            Control = new LCDImageScale_Control(cousin.Control, out current, out defaultValue);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = cousin.ProfileControlling_;
        }

        public LCDImageScale_Feature(LCDImageScale_Feature old) : base(old)
        {
            Control = new LCDImageScale_Control(old.Control);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = old.ProfileControlling_;
        }
    }

    /// <summary>
    /// The runtime notebook panel aspect of the older generation (RT_DeviceLCD2): the wizard and the pages cycle its
    /// scaling through it.
    /// </summary>
    public interface IDeviceLCD2 : IAspect
    {
        void TogglePanelSettings();
    }

    /// <summary>
    /// The older notebook panel aspect of one display (named AspectName + "." + display index): the panel's DDC
    /// information, its image scaling and the colour correction that the second-generation device aspects share.
    /// </summary>
    [Serializable]
    public sealed class SDeviceLCD2 : SDeviceProperty2
    {
        /// <summary>
        /// Each instance's name appends the display index to this text; display 2, for example,
        /// gives "DeviceLCD2.2".
        /// </summary>
        public static readonly string AspectName = "DeviceLCD2";

        public readonly LCDInfo_Feature LCDInfoText;
        public readonly LCDImageScale_Feature LCDImageScaleControls;

        /// <summary>
        /// Builds the aspect for one display. The base constructor fills the colour correction
        /// holders and both trackers through the ref parameters, which it receives as out
        /// arguments. The two panel features then fill their own holders and take those same
        /// trackers.
        /// </summary>
        public SDeviceLCD2(IAspect iAspect,
            ref Secured<Usability, Value_Usability> usabilityAspect,
            ref Secured<LCDInfo, Value_LCDInfo> lcdInfo_Current, ref Secured<LCDInfo, Value_LCDInfo> lcdInfo_Default,
            ref Secured<Usability, Value_Usability> usabilityLCDInfo,
            ref Secured<LCDImageScale, Value_LCDImageScale> lcdImageScale_Current, ref Secured<LCDImageScale, Value_LCDImageScale> lcdImageScale_Default,
            ref Secured<Usability, Value_Usability> usabilityImageScale,
            ref Secured<int, Value_int> hue_Current, ref Secured<int, Value_int> hue_Default, ref Secured<int, Value_int> hue_MaxValue,
            ref Secured<int, Value_int> hue_MinValue, ref Secured<int, Value_int> hue_Step, ref Secured<bool, Value_bool> hue_Adjustable,
            ref Secured<int, Value_int> saturation_Current, ref Secured<int, Value_int> saturation_Default, ref Secured<int, Value_int> saturation_MaxValue,
            ref Secured<int, Value_int> saturation_MinValue, ref Secured<int, Value_int> saturation_Step, ref Secured<bool, Value_bool> saturation_Adjustable,
            ref Secured<int, Value_int> temperature_Current, ref Secured<int, Value_int> temperature_Default, ref Secured<int, Value_int> temperature_MaxValue,
            ref Secured<int, Value_int> temperature_MinValue, ref Secured<int, Value_int> temperature_Step, ref Secured<bool, Value_bool> temperature_Adjustable,
            ref Secured<Usability, Value_Usability> usabilityColourCorrection,
            ref Tracking hasChanges, ref Tracking hasUpdated,
            SDeviceInfo info)
            : base(AspectName + "." + info.DisplayIndex, iAspect, out usabilityAspect, info,
                out hue_Current, out hue_Default, out hue_MaxValue, out hue_MinValue, out hue_Step, out hue_Adjustable,
                out saturation_Current, out saturation_Default, out saturation_MaxValue, out saturation_MinValue, out saturation_Step, out saturation_Adjustable,
                out temperature_Current, out temperature_Default, out temperature_MaxValue, out temperature_MinValue, out temperature_Step, out temperature_Adjustable,
                out usabilityColourCorrection, out hasChanges, out hasUpdated, ProfileControllingOptions.Default, false)
        {
            // Must follow the base constructor: hasChanges and hasUpdated are assigned there, and
            // both features take them.
            LCDInfoText = new LCDInfo_Feature(hasChanges, hasUpdated, out usabilityLCDInfo, out lcdInfo_Current, out lcdInfo_Default);
            LCDImageScaleControls = new LCDImageScale_Feature(hasChanges, hasUpdated, out usabilityImageScale, out lcdImageScale_Current, out lcdImageScale_Default);
            // ColourCorrection is built by the base class; Features holds the panel information
            // first, then the image scaling, then the colour correction.
            Features = new Feature[] { LCDInfoText, LCDImageScaleControls, ColourCorrection };
        }

        /// <summary>
        /// The aspect of the same display on another adapter: the panel's features share the cousin's values; the
        /// colour correction holders are its own and read at the next refresh.
        /// </summary>
        public SDeviceLCD2(IAspect iAspect,
            ref Secured<Usability, Value_Usability> usabilityAspect,
            ref Secured<LCDInfo, Value_LCDInfo> lcdInfo_Current, ref Secured<LCDInfo, Value_LCDInfo> lcdInfo_Default,
            ref Secured<Usability, Value_Usability> usabilityLCDInfo,
            ref Secured<LCDImageScale, Value_LCDImageScale> lcdImageScale_Current, ref Secured<LCDImageScale, Value_LCDImageScale> lcdImageScale_Default,
            ref Secured<Usability, Value_Usability> usabilityImageScale,
            ref Secured<int, Value_int> hue_Current, ref Secured<int, Value_int> hue_Default, ref Secured<int, Value_int> hue_MaxValue,
            ref Secured<int, Value_int> hue_MinValue, ref Secured<int, Value_int> hue_Step, ref Secured<bool, Value_bool> hue_Adjustable,
            ref Secured<int, Value_int> saturation_Current, ref Secured<int, Value_int> saturation_Default, ref Secured<int, Value_int> saturation_MaxValue,
            ref Secured<int, Value_int> saturation_MinValue, ref Secured<int, Value_int> saturation_Step, ref Secured<bool, Value_bool> saturation_Adjustable,
            ref Secured<int, Value_int> temperature_Current, ref Secured<int, Value_int> temperature_Default, ref Secured<int, Value_int> temperature_MaxValue,
            ref Secured<int, Value_int> temperature_MinValue, ref Secured<int, Value_int> temperature_Step, ref Secured<bool, Value_bool> temperature_Adjustable,
            ref Secured<Usability, Value_Usability> usabilityColourCorrection,
            ref Tracking hasChanges, ref Tracking hasUpdated,
            SDeviceLCD2 cousin)
            : base(AspectName + "." + cousin.DeviceInfo.DisplayIndex, iAspect, out usabilityAspect, cousin.DeviceInfo,
                out hue_Current, out hue_Default, out hue_MaxValue, out hue_MinValue, out hue_Step, out hue_Adjustable,
                out saturation_Current, out saturation_Default, out saturation_MaxValue, out saturation_MinValue, out saturation_Step, out saturation_Adjustable,
                out temperature_Current, out temperature_Default, out temperature_MaxValue, out temperature_MinValue, out temperature_Step, out temperature_Adjustable,
                out usabilityColourCorrection, out hasChanges, out hasUpdated, ProfileControllingOptions.Default, false)
        {
            // The display index and device information are the cousin's, so both aspects get the
            // same name; each panel feature is built from the cousin's matching feature.
            LCDInfoText = new LCDInfo_Feature(cousin.LCDInfoText, out usabilityLCDInfo, out lcdInfo_Current, out lcdInfo_Default);
            LCDImageScaleControls = new LCDImageScale_Feature(cousin.LCDImageScaleControls, out usabilityImageScale, out lcdImageScale_Current, out lcdImageScale_Default);
            Features = new Feature[] { LCDInfoText, LCDImageScaleControls, ColourCorrection };
        }

        /// <summary>
        /// A deep copy with no handles to its values.
        /// </summary>
        public SDeviceLCD2(SDeviceLCD2 old)
            : base(old)
        {
            // Each feature's copy constructor copies its control, so this aspect's Features refer
            // to the new features and not to the old ones.
            LCDInfoText = new LCDInfo_Feature(old.LCDInfoText);
            LCDImageScaleControls = new LCDImageScale_Feature(old.LCDImageScaleControls);
            Features = new Feature[] { LCDInfoText, LCDImageScaleControls, ColourCorrection };
        }
    }
}
