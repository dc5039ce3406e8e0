/*
 * Defines a per-display CV device aspect and the Japanese-format setting it carries.
 * _JapaneseFormats_ holds one enum value. It accepts only the five D members and NotSelected, and
 * it raises a shared dirty flag only when the value really changes.
 * SPropertySetting_JapaneseFormats groups three such holders (current, default and requested) with
 * a plain client value, and compares them to report unapplied or default state. SDeviceCV2 extends
 * SDeviceProperty2 with five features that share one pair of change and update flags, and it folds
 * their unapplied state into its own. The types here construct fresh, from a cousin, or as a copy
 * of an old instance.
 */
using System;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared
{
    #region SPropertySettings

    /// <summary>
    /// Base for a Japanese-format setting: Current and Default come from the device side, Requested
    /// is what the user asked for, and Client is an unflagged scratch value. Concrete subclasses
    /// only pass their constructors through.
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_JapaneseFormats : SProperty
    {
        #region Fields (4) 

        /// <summary>
        /// Shares the HasUpdated flag with _Default, so a change to either value marks the setting
        /// as updated.
        /// </summary>
        private _JapaneseFormats_ _Current;
        private _JapaneseFormats_ _Default;
        /// <summary>
        /// A plain enum with no dirty flag; no constructor shares or copies it, and each one resets
        /// it to NotSelected.
        /// </summary>
        private JapaneseFormats _Client;

        /// <summary>
        /// Tied to HasChanges rather than HasUpdated, so user requests and device updates are
        /// tracked apart.
        /// </summary>
        private _JapaneseFormats_ _Requested;
        #endregion Fields 

        #region Constructors (3) 

        /// <summary>
        /// Current and Default have no setters here, so the holders handed back through the out
        /// parameters are the only way to write them.
        /// </summary>
        protected SPropertySetting_JapaneseFormats(out _JapaneseFormats_ current_, out _JapaneseFormats_ default_,
            _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            // The holders are created after the base constructor has run, so HasUpdated and
            // HasChanges already exist to be passed in.
            _Current = new _JapaneseFormats_(HasUpdated);
            current_ = _Current;
            _Default = new _JapaneseFormats_(HasUpdated);
            default_ = _Default;
            _Requested = new _JapaneseFormats_(HasChanges);
            _Client = JapaneseFormats.NotSelected;
        }

        /// <summary>
        /// Shares the cousin's holder objects rather than copying them, so a write through either
        /// instance is seen by both. Requested is shared too but is not handed out.
        /// </summary>
        protected SPropertySetting_JapaneseFormats(out _JapaneseFormats_ current_, out _JapaneseFormats_ default_,
            SPropertySetting_JapaneseFormats cousin_) : base(cousin_, true)
        {
            _Current = cousin_._Current;
            current_ = _Current;
            _Default = cousin_._Default;
            default_ = _Default;
            _Requested = cousin_._Requested;
            _Client = JapaneseFormats.NotSelected;

        }

        /// <summary>
        /// Makes new holders copied from the old ones, so later writes to this instance leave old_
        /// untouched; no holders are handed out.
        /// </summary>
        protected SPropertySetting_JapaneseFormats(SPropertySetting_JapaneseFormats old_) : base(old_, false)
        {
            _Current = new _JapaneseFormats_(old_._Current);
            _Default = new _JapaneseFormats_(old_._Default);

            _Requested = new _JapaneseFormats_(old_._Requested);
            _Client = JapaneseFormats.NotSelected;
        }

        #endregion Constructors 

        #region Methods (1) 

        // Protected Methods (1) 

        protected virtual bool Validate(JapaneseFormats Source)
        {
            // Accepts the five D members and NotSelected; any other value, such as an integer cast
            // to the enum that matches none of them, gives false. The Client and Requested setters
            // consult it, and a subclass may override it.
            var r_ = false;

            if ((JapaneseFormats.D1 == Source) ||
                (JapaneseFormats.D2 == Source) ||
                (JapaneseFormats.D3 == Source) ||
                (JapaneseFormats.D4 == Source) ||
                (JapaneseFormats.D5 == Source) ||
                (JapaneseFormats.NotSelected == Source))
            {
                r_ = true;
            }
            return r_;
        }

        #endregion Methods 

        #region Properties (4) 

        /// <summary>
        /// Read through the holder, so a write the device side makes via the out parameter shows
        /// here at once.
        /// </summary>
        public virtual JapaneseFormats Current
        {
            get { return _Current.W; }
        }

        public virtual JapaneseFormats Default
        {
            get { return _Default.W; }
        }

        public virtual JapaneseFormats Client
        {
            get { return _Client; }
            set
            {
                // A rejected value is dropped silently, with no exception, and the old Client
                // stays.
                if (Validate(value))
                {
                    _Client = value;
                }
            }
        }

        public virtual JapaneseFormats Requested
        {
            get { return _Requested.W; }
            set
            {
                // Passing Validate is not enough on its own: the holder's W setter checks the same
                // six members again. An override that widens Validate still can't store any other
                // value.
                if (Validate(value))
                {
                    _Requested.W = value;
                }
            }
        }

        #endregion Properties 

        #region Overriden Methods (3) 

        // Public Methods (3) 

        public override bool UnApplied()
        {
            // Compares the requested value with the device's current one; for example, Current D1
            // with Requested D3 gives true until the device side writes D3 to Current.
            return Current != Requested;
        }

        public override bool AtDefault()
        {
            // True when the request equals the device default, whatever Current holds.
            return Default == Requested;
        }

        public override string Value
        {
            // Serialised as the enum's integer, not its name, which is the form the setter parses
            // back.
            get { return ((int) Requested).ToString(); }
            set
            {
                // int.Parse throws FormatException on non-numeric text and OverflowException
                // beyond the int range. A number that names no accepted member is cast without
                // error, but the Client setter then ignores it.
                Client = (JapaneseFormats) int.Parse(value);
                // Copies Client rather than the parsed number. After a rejected value, Requested
                // receives whatever Client held before; for example, if Client is D2, a rejected
                // number sets Requested to D2.
                Requested = Client;
            }
        }
        #endregion Overriden Methods  
    }

    #endregion

    #region _JapaneseFormats_

    /// <summary>
    /// A holder for one JapaneseFormats value, with an optional dirty flag from the _value_ base
    /// that is set whenever the stored value actually changes.
    /// </summary>
    [Serializable]
    public sealed class _JapaneseFormats_ : _value_
    {
        #region Fields (1) 

        private JapaneseFormats _W;


        #endregion Fields 

        #region Constructors (3) 

        /// <summary>
        /// For holders that must report changes: a missing flag is reported through Services and
        /// thrown rather than stored.
        /// </summary>
        public _JapaneseFormats_(_boolean_ dirty_)
            : base(dirty_)
        {
            if (dirty == null)
            {
                Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = JapaneseFormats.NotSelected;
        }

        /// <summary>
        /// A holder without a flag; the cast picks the flag-taking base constructor and passes
        /// null, so writes to W never mark anything.
        /// </summary>
        public _JapaneseFormats_() : base((_boolean_) null)
        {
            _W = JapaneseFormats.NotSelected;
        }

        /// <summary>
        /// Copies the stored value directly, bypassing the W setter, so copying raises no dirty
        /// flag.
        /// </summary>
        public _JapaneseFormats_(_JapaneseFormats_ old_) : base(old_)
        {
            _W = old_.W;
        }

        #endregion Constructors 

        #region Properties (1) 

        public JapaneseFormats W
        {
            get { return _W; }
            set
            {
                // Two checks in turn: a value outside the six accepted members is ignored, and so
                // is one equal to the stored value. Setting D2 over D2 therefore leaves the flag
                // alone.
                if ((JapaneseFormats.D1 == value) ||
                    (JapaneseFormats.D2 == value) ||
                    (JapaneseFormats.D3 == value) ||
                    (JapaneseFormats.D4 == value) ||
                    (JapaneseFormats.D5 == value) ||
                    (JapaneseFormats.NotSelected == value))
                    if (!_W.Equals(value))
                    {
                        // The flag is raised only after the new value is stored, and only on a
                        // real change; for example, D2 then D3 stores D3 and sets dirty.W to true.
                        _W = value;
                        // ReSharper disable once RedundantCheckBeforeAssignment
                        if (dirty != null)
                        {
                            // The flag object may be shared by several holders, so this marks
                            // every owner of that flag, not this holder alone.
                            dirty.W = true;
                        }
                    }
            }
        }
        #endregion Properties 

        #region Overrides (1) 



        public sealed override string ToString()
        {
            // Gives the enum member's name, unlike the setting's Value, which gives its integer.
            return W.ToString();
        }
        #endregion Overrides  
    }

    #endregion

    /// <summary>
    /// The CV device aspect for one display: the base's colour correction plus five feature
    /// settings of the older value model and a connection type.
    /// </summary>
    [Serializable]
    public sealed class SDeviceCV2 : SDeviceProperty2
    {
        #region Fields (9) 

        /// <summary>
        /// The constructors build the per-display name from AspectName_, not from this constant.
        /// </summary>
        public const string AspectName = "DeviceCV2";
        public static readonly string AspectName_ = "DeviceCV2";
        /// <summary>
        /// Read once, when the type is first initialised, from DisplayType.CV.
        /// </summary>
        public static readonly int DeviceType = DisplayType.CV;
        /// <summary>
        /// The feature fields are readonly, so each instance keeps the feature objects its
        /// constructor made; only their contents change.
        /// </summary>
        public readonly SCenterTimingSupport CenterTimingSupport;
        public readonly CustomFormats.Graphics.Shared.SCustomFormats CustomFormats;
        public readonly SFormatSettings FormatSettings;


        public readonly SJapaneseFormatSettings JapaneseFormatSettings;

        public readonly SUseCustomSettings UseCustomSettings;
        /// <summary>
        /// A public, writable field with no change tracking, so writes to it mark neither flag.
        /// </summary>
        public ConnectionType Connection_Type;

        #endregion Fields 

        #region Constructors (3) 

        /// <summary>
        /// The aspect name includes the display index, for example "DeviceCV2.2" for display 2, so
        /// each display gets its own entry. The base constructor runs first and creates hasChanges_
        /// and hasUpdated_ for its colour correction; the features below share one pair of their own.
        /// </summary>
        public SDeviceCV2(IAspect iAspect_,
            out Secured<Usability, Value_Usability> usabilityAspect_,
            out Secured<int, Value_int> hue_Current_,
            out Secured<int, Value_int> hue_Default_,
            out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue,
            out Secured<int, Value_int> hue_Step,
            out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_Current_,
            out Secured<int, Value_int> saturation_Default_,
            out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue,
            out Secured<int, Value_int> saturation_Step,
            out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> temperature_Current_,
            out Secured<int, Value_int> temperature_Default_,
            out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue,
            out Secured<int, Value_int> temperature_Step,
            out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<Usability, Value_Usability> usabilityColorCorrection_,
            out CustomFormats.Graphics.Shared._CustomFormatsList_ customFormatsList_Current_,
            out CustomFormats.Graphics.Shared._CustomFormatsList_ customFormatsList_Default_,
            out _Usability_ usabilityCustomFormats_,
            out _FormatsInfo_ customSetting_Current_,
            out _FormatsInfo_ customSetting_Default_,
            out _FormatsInfo_ optimizedCustomSetting_Current_,
            out _FormatsInfo_ optimizedCustomSetting_Default_,
            out _Usability_ usabilityFormatsSetting_,
            out _JapaneseFormats_ japaneseCustomSetting_Current_,
            out _JapaneseFormats_ japaneseCustomSetting_Default_,
            out _JapaneseFormats_ optimizedJapaneseCustomSetting_Current_,
            out _JapaneseFormats_ optimizedJapaneseCustomSetting_Default_,
            out _Usability_ usabilityJapaneseSetting_,
            out _bool_ centerTimingSupport_Current_,
            out _bool_ centerTimingSupport_Default_,
            out _Usability_ usabilityCenterTimingSupport_,
            out _bool_ useCustomSetting_Current_,
            out _bool_ useCustomSetting_Default_,
            out _Usability_ usabilityUseCustomSetting_,
            out Tracking hasChanges_,
            out Tracking hasUpdated_, bool nullDriver_, SDeviceInfo info_)
            : base(AspectName_ + "." + info_.DisplayIndex,
                iAspect_, out usabilityAspect_, info_,
                out hue_Current_,
                out hue_Default_,
                out hue_MaxValue,
                out hue_MinValue,
                out hue_Step,
                out hue_Adjustable,
                out saturation_Current_,
                out saturation_Default_,
                out saturation_MaxValue,
                out saturation_MinValue,
                out saturation_Step,
                out saturation_Adjustable,
                out temperature_Current_,
                out temperature_Default_,
                out temperature_MaxValue,
                out temperature_MinValue,
                out temperature_Step,
                out temperature_Adjustable,
                out usabilityColorCorrection_,
                out hasChanges_,
                out hasUpdated_, ProfileControllingOptions.None, nullDriver_)
        {
            // The features keep the older value model, so they get change flags of their own (the
            // base's trackers serve its colour correction). All of them share the same two flags.
            _boolean_ cvChanges_ = new _boolean_(), cvUpdated_ = new _boolean_();
            // Each feature hands its holders back through out parameters and receives the same
            // cvChanges_ and cvUpdated_. A change in any one of them marks the shared pair.
            CustomFormats = new CustomFormats.Graphics.Shared.SCustomFormats(out customFormatsList_Current_,
                out customFormatsList_Default_, out usabilityCustomFormats_, cvChanges_, cvUpdated_);
            FormatSettings = new SFormatSettings(out customSetting_Current_, out customSetting_Default_,
                out optimizedCustomSetting_Current_, out optimizedCustomSetting_Default_, out usabilityFormatsSetting_,
                cvChanges_, cvUpdated_);
            JapaneseFormatSettings = new SJapaneseFormatSettings(out japaneseCustomSetting_Current_,
                out japaneseCustomSetting_Default_, out optimizedJapaneseCustomSetting_Current_,
                out optimizedJapaneseCustomSetting_Default_, out usabilityJapaneseSetting_, cvChanges_, cvUpdated_);
            CenterTimingSupport = new SCenterTimingSupport(out centerTimingSupport_Current_,
                out centerTimingSupport_Default_, out usabilityCenterTimingSupport_, cvChanges_, cvUpdated_);
            UseCustomSettings = new SUseCustomSettings(out useCustomSetting_Current_, out useCustomSetting_Default_,
                out usabilityUseCustomSetting_, cvChanges_, cvUpdated_);
            // Starts from a new ConnectionType; the other two constructors take the value from
            // another instance instead.
            Connection_Type = new ConnectionType();
        }

        /// <summary>
        /// Builds a view on a cousin: the base takes the cousin's device info and display index,
        /// and each feature is built from the cousin's matching feature. No new flag pair is
        /// created here.
        /// </summary>
        public SDeviceCV2(IAspect iAspect_,
            out Secured<Usability, Value_Usability> usabilityAspect_,
            out Secured<int, Value_int> hue_Current_,
            out Secured<int, Value_int> hue_Default_,
            out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue,
            out Secured<int, Value_int> hue_Step,
            out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_Current_,
            out Secured<int, Value_int> saturation_Default_,
            out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue,
            out Secured<int, Value_int> saturation_Step,
            out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> temperature_Current_,
            out Secured<int, Value_int> temperature_Default_,
            out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue,
            out Secured<int, Value_int> temperature_Step,
            out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<Usability, Value_Usability> usabilityColorCorrection_,
            out CustomFormats.Graphics.Shared._CustomFormatsList_ customFormatsList_Current_,
            out CustomFormats.Graphics.Shared._CustomFormatsList_ customFormatsList_Default_,
            out _Usability_ usabilityCustomFormatsList_,
            out _FormatsInfo_ customSetting_Current_,
            out _FormatsInfo_ customSetting_Default_,
            out _FormatsInfo_ optimizedCustomSetting_Current_,
            out _FormatsInfo_ optimizedCustomSetting_Default_,
            out _Usability_ usabilityFormatsSetting_,
            out _JapaneseFormats_ japaneseCustomSetting_Current_,
            out _JapaneseFormats_ japaneseCustomSetting_Default_,
            out _JapaneseFormats_ optimizedJapaneseCustomSetting_Current_,
            out _JapaneseFormats_ optimizedJapaneseCustomSetting_Default_,
            out _Usability_ usabilityJapaneseSetting_,
            out _bool_ centerTimingSupport_Current_,
            out _bool_ centerTimingSupport_Default_,
            out _Usability_ usabilityCenterTimingSupport_,
            out _bool_ useCustomSetting_Current_,
            out _bool_ useCustomSetting_Default_,
            out _Usability_ usabilityUseCustomSetting_,
            out Tracking hasChanges_,
            out Tracking hasUpdated_, bool nullDriver_, SDeviceCV2 cousin_)
            : base(AspectName_ + "." + cousin_.DeviceInfo.DisplayIndex, iAspect_, out usabilityAspect_, cousin_.DeviceInfo,
                out hue_Current_,
                out hue_Default_,
                out hue_MaxValue,
                out hue_MinValue,
                out hue_Step,
                out hue_Adjustable,
                out saturation_Current_,
                out saturation_Default_,
                out saturation_MaxValue,
                out saturation_MinValue,
                out saturation_Step,
                out saturation_Adjustable,
                out temperature_Current_,
                out temperature_Default_,
                out temperature_MaxValue,
                out temperature_MinValue,
                out temperature_Step,
                out temperature_Adjustable,
                out usabilityColorCorrection_,
                out hasChanges_,
                out hasUpdated_, ProfileControllingOptions.None, nullDriver_)
        {
            CustomFormats = new CustomFormats.Graphics.Shared.SCustomFormats(out customFormatsList_Current_,
                out customFormatsList_Default_, out usabilityCustomFormatsList_, cousin_.CustomFormats);
            FormatSettings = new SFormatSettings(out customSetting_Current_, out customSetting_Default_,
                out optimizedCustomSetting_Current_, out optimizedCustomSetting_Default_, out usabilityFormatsSetting_,
                cousin_.FormatSettings);
            JapaneseFormatSettings = new SJapaneseFormatSettings(out japaneseCustomSetting_Current_,
                out japaneseCustomSetting_Default_, out optimizedJapaneseCustomSetting_Current_,
                out optimizedJapaneseCustomSetting_Default_, out usabilityJapaneseSetting_,
                cousin_.JapaneseFormatSettings);
            CenterTimingSupport = new SCenterTimingSupport(out centerTimingSupport_Current_,
                out centerTimingSupport_Default_, out usabilityCenterTimingSupport_, cousin_.CenterTimingSupport);
            UseCustomSettings = new SUseCustomSettings(out useCustomSetting_Current_, out useCustomSetting_Default_,
                out usabilityUseCustomSetting_, cousin_.UseCustomSettings);
            // Assigned from the cousin as is, like the copy constructor below does.
            Connection_Type = cousin_.Connection_Type;
        }

        /// <summary>
        /// A copy of old_: the base copies itself and each feature is made through its own copy
        /// constructor. No holders are handed out, so nothing outside can write this copy's values
        /// directly.
        /// </summary>
        public SDeviceCV2(SDeviceCV2 old_) : base(old_)
        {
            CustomFormats = new CustomFormats.Graphics.Shared.SCustomFormats(old_.CustomFormats);
            FormatSettings = new SFormatSettings(old_.FormatSettings);
            JapaneseFormatSettings = new SJapaneseFormatSettings(old_.JapaneseFormatSettings);
            CenterTimingSupport = new SCenterTimingSupport(old_.CenterTimingSupport);
            UseCustomSettings = new SUseCustomSettings(old_.UseCustomSettings);
            Connection_Type = old_.Connection_Type;
        }

        #endregion Constructors 

        /// <summary>
        /// Whether the device's own features (of the older value model, which the base's feature list doesn't
        /// hold) have requested values not yet applied, beside the base's colour.
        /// </summary>
        public override bool UnApplied()
        {
            // The OR stops at the first true, so the features after it are not asked; the base
            // comes first.
            return base.UnApplied() || CustomFormats.UnApplied() || FormatSettings.UnApplied() || JapaneseFormatSettings.UnApplied()
                || CenterTimingSupport.UnApplied() || UseCustomSettings.UnApplied();
        }
    }

    #region SProperty

    /// <summary>
    /// A boolean switch setting that adds nothing to SPropertySetting_bool; its three constructors
    /// only pass their arguments through.
    /// </summary>
    [Serializable]
    public sealed class SSwitch_Control : SPropertySetting_bool
    {
        #region Constructors (3) 

        public SSwitch_Control(out _bool_ current_, out _bool_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_,
            string name_) : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        public SSwitch_Control(out _bool_ current_, out _bool_ default_, SSwitch_Control cousin_)
            : base(out current_, out default_, cousin_)
        {
        }

        public SSwitch_Control(SSwitch_Control old_) : base(old_)
        {
        }
        #endregion Constructors 
    }

    /// <summary>
    /// The concrete Japanese-format setting; all behaviour comes from
    /// SPropertySetting_JapaneseFormats.
    /// </summary>
    [Serializable]
    public sealed class SJapaneseFormats_Control : SPropertySetting_JapaneseFormats
    {
        #region Constructors (3) 

        /// <summary>
        /// Internal, so only code in this assembly can create the setting and receive its holders
        /// through the out parameters.
        /// </summary>
        internal SJapaneseFormats_Control(out _JapaneseFormats_ current_, out _JapaneseFormats_ default_,
            _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) : base(out current_, out default_, hasChanges_,
                hasUpdated_, name_)
        {
        }

        internal SJapaneseFormats_Control(out _JapaneseFormats_ current_, out _JapaneseFormats_ default_,
            SJapaneseFormats_Control cousin_) : base(out current_, out default_, cousin_)
        {
        }

        internal SJapaneseFormats_Control(SJapaneseFormats_Control old_) : base(old_)
        {
        }

        #endregion Constructors 
    }

    #endregion
}
