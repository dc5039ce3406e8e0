/*
 * Holds format choices as change-tracked settings. _JapaneseFormats_ and _FormatsInfo_ each wrap
 * one value and set a shared boolean flag when a setter really changes it. The SPropertySetting_
 * classes keep four values per setting: Current and Default report to HasUpdated, Requested
 * reports to HasChanges, and Client reports to nothing. SFormatSettings and
 * SJapaneseFormatSettings each group a custom and an optimized setting under a feature name. Every
 * level has three constructors: a fresh one that hands the Current and Default wrappers back
 * through out parameters, a cousin one that shares the cousin's wrappers, and a copy one that
 * builds separate wrappers.
 */
using System;
using System.Linq;
using LOG_Foundation = VELVIVEX.LOG.Foundation;
using ACE_Foundation = VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    /// <summary>
    /// Wraps one JapaneseFormats value with an optional dirty flag; the setter accepts only
    /// NotSelected and D1 through D5 and sets the flag only when the value actually changes.
    /// </summary>
    [System.Serializable()]
    public sealed class _JapaneseFormats_ : ACE_Foundation._value_
    {
        /// <summary>
        /// Requires a flag: once the base constructor has taken dirty_, a null inherited dirty is
        /// passed to the logging service's null-argument report; the value starts at NotSelected.
        /// </summary>
        public _JapaneseFormats_(ACE_Foundation._boolean_ dirty_)
            : base(dirty_)
        {
            if (null == dirty)
            {
                LOG_Foundation.Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = JapaneseFormats.NotSelected;
        }

        /// <summary>
        /// Passes null to the base as the flag, so writes to W change the value without marking
        /// anything; the null check in the setter covers this case.
        /// </summary>
        public _JapaneseFormats_()
            : base(null)
        {
            _W = JapaneseFormats.NotSelected;
        }

        /// <summary>
        /// Copy constructor that takes old_'s value; which flag the copy uses is decided by the
        /// base copy constructor.
        /// </summary>
        public _JapaneseFormats_(_JapaneseFormats_ old_)
            : base(old_)
        {
            _W = old_.W;
        }


        #region JapaneseFormats interface
        private JapaneseFormats _W;
        public JapaneseFormats W
        {
            get
            {
                return _W;
            }

            set
            {
                // For example, while holding NotSelected, setting D3 stores it and sets dirty.W;
                // setting D3 again changes nothing and leaves the flag alone; any value outside
                // the six listed is dropped without error. The flag is only ever set to true here,
                // never cleared.
                if (((JapaneseFormats.D1 == value) || (JapaneseFormats.D2 == value) || (JapaneseFormats.D3 == value) || (JapaneseFormats.D4 == value) || (JapaneseFormats.D5 == value) || (JapaneseFormats.NotSelected == value))
                    && (!_W.Equals(value)))
                {
                    _W = value;
                    if (null != dirty)
                    {
                        dirty.W = true;
                    }
                }
            }
        }
        #endregion

        #region overridden methods
        public sealed override string ToString()
        {
            return W.ToString();
        }
        #endregion
    }//class _JapaneseFormats_

    /// <summary> Defines the <see cref="SPropertySetting_JapaneseFormats" /> class.</summary>
    [Serializable]
    public abstract class SPropertySetting_JapaneseFormats : ACE_Foundation.SProperty //abstract to purposely not derive from SPropertySetting to avoid method hiding
    {
        /// <summary>
        /// _Current and _Default report to HasUpdated and _Requested reports to HasChanges, so
        /// writes on the current side and on the request side raise different flags; _Client is a
        /// plain enum with no flag.
        /// </summary>
        private _JapaneseFormats_ _Current;
        private _JapaneseFormats_ _Default;
        private JapaneseFormats _Client;
        private _JapaneseFormats_ _Requested;

        /// <summary>
        /// Initializes a new instance of the <see cref="SPropertySetting_JapaneseFormats"/> class.
        /// </summary>
        protected SPropertySetting_JapaneseFormats(out _JapaneseFormats_ current_, out _JapaneseFormats_ default_, ACE_Foundation._boolean_ hasChanges_, ACE_Foundation._boolean_ hasUpdated_, string name_)
          : base(name_, hasChanges_, hasUpdated_)
        {
            // The wrappers created here are also returned through current_ and default_, so the
            // caller keeps write access to values that Current and Default only read.
            _Current = new _JapaneseFormats_(HasUpdated);
            current_ = _Current;

            _Default = new _JapaneseFormats_(HasUpdated);
            default_ = _Default;

            _Requested = new _JapaneseFormats_(HasChanges);

            _Client = JapaneseFormats.NotSelected;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SPropertySetting_JapaneseFormats"/> class.
        /// </summary>
        protected SPropertySetting_JapaneseFormats(out _JapaneseFormats_ current_, out _JapaneseFormats_ default_, SPropertySetting_JapaneseFormats cousin_)
          : base(cousin_, true) //SProperties are singletons but cousin_ might be created lazily after a static constructor running early on created an SProperty object
        {
            // Shares the cousin's wrapper objects rather than copying them, so a write through
            // either instance is seen by both and raises the same flags; only Client starts fresh
            // at NotSelected.
            _Current = cousin_._Current;
            current_ = _Current;

            _Default = cousin_._Default;
            default_ = _Default;

            _Requested = cousin_._Requested;

            _Client = JapaneseFormats.NotSelected;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SPropertySetting_JapaneseFormats"/> class.
        /// </summary>
        protected SPropertySetting_JapaneseFormats(SPropertySetting_JapaneseFormats old_)
          : base(old_, false)
        {
            // Builds separate wrappers from old_'s values, so later changes to the copy do not
            // reach old_; Client is not copied and starts at NotSelected.
            _Current = new _JapaneseFormats_(old_._Current);

            _Default = new _JapaneseFormats_(old_._Default);

            _Requested = new _JapaneseFormats_(old_._Requested);

            _Client = JapaneseFormats.NotSelected;
        }

        #region JapaneseFormats interface
        /// <summary>
        /// person in charge for limiting the values a Client or Requested value can take
        /// </summary> 
        protected virtual bool Validate(JapaneseFormats Source)
        {
            // Accepts the same six values as the wrapper setter; the Client and Requested setters
            // silently ignore anything rejected here, and a subclass may narrow the set by
            // overriding this method.
            bool IsValid = false;

            if ((JapaneseFormats.D1 == Source)
                || (JapaneseFormats.D2 == Source)
                || (JapaneseFormats.D3 == Source)
                || (JapaneseFormats.D4 == Source)
                || (JapaneseFormats.D5 == Source)
                || (JapaneseFormats.NotSelected == Source)
                )
            {
                IsValid = true;
            }

            return IsValid;
        }

        /// <summary>
        /// Read-only here; Current and Default change only through the wrappers handed out by the
        /// constructors.
        /// </summary>
        public virtual JapaneseFormats Current
        {
            get
            {
                return _Current.W;
            }
        }

        public virtual JapaneseFormats Default
        {
            get
            {
                return _Default.W;
            }
        }

        public virtual JapaneseFormats Client
        {
            get
            {
                return _Client;
            }
            set
            {
                // An invalid value leaves _Client unchanged and raises no error.
                if (Validate(value))
                {
                    _Client = value;
                }
            }
        }

        public virtual JapaneseFormats Requested
        {
            get
            {
                return _Requested.W;
            }
            set
            {
                // Writes go through the wrapper, so a valid value that differs from the current
                // one also sets HasChanges.
                if (Validate(value))
                {
                    _Requested.W = value;
                }
            }
        }
        #endregion

        #region overridden methods
        /// <summary>
        /// Determine whether the last requested <see cref="JapaneseFormats"/> differs from the one present in the target
        /// control.
        /// </summary>
        /// <returns>true if the requested one is different from the current one</returns>
        public override bool UnApplied()
        {
            // True while the current value differs from the request, for example Current
            // NotSelected and Requested D2.
            return Current != Requested;
        }

        /// <summary>
        /// Determine whether the last requested <see cref="JapaneseFormats"/> is the default one in the target
        /// control.
        /// </summary>
        public override bool AtDefault()
        {
            return Default == Requested;
        }

        public override string Value
        {
            get
            {
                // Writes Requested as its underlying integer rather than its name, which is the
                // form the setter parses back.
                return ((int)Requested).ToString();
            }
            set
            {
                // int.Parse throws on text that is not an integer. If the parsed value fails
                // Validate, Client keeps its previous value, and the next line then copies that
                // previous value into Requested.
                Client = (JapaneseFormats)int.Parse(value);
                Requested = Client;
            }
        }
        #endregion
    } //class SPropertySetting_JapaneseFormats

    /// <summary>
    /// Defines the <see cref="SJapaneseFormats_Control" />class.
    /// </summary>
    [Serializable]
    public sealed class SJapaneseFormats_Control : SPropertySetting_JapaneseFormats
    {
        /// <summary>
        /// Sealed concrete form whose internal constructors pass their arguments unchanged to the
        /// three base constructors and keep the base Validate.
        /// </summary>
        internal SJapaneseFormats_Control(out _JapaneseFormats_ current_, out _JapaneseFormats_ default_, ACE_Foundation._boolean_ hasChanges_, ACE_Foundation._boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SJapaneseFormats_Control(out _JapaneseFormats_ current_, out _JapaneseFormats_ default_, SJapaneseFormats_Control cousin_)
            : base(out current_,out  default_, cousin_)
        {
        }

        internal SJapaneseFormats_Control(SJapaneseFormats_Control old_)
            : base(old_)
        {
        }
    }


    /// <summary>
    /// Wraps a FormatsInfo with an optional dirty flag; unlike _JapaneseFormats_, the setter does
    /// not check the value, and it writes into the held instance through CloneInfo instead of
    /// replacing it.
    /// </summary>
    [System.Serializable()]
    public sealed class _FormatsInfo_ : ACE_Foundation._value_
    {
        /// <summary>
        /// Applies the same null-flag rule as _JapaneseFormats_ and starts from a new default
        /// FormatsInfo.
        /// </summary>
        public _FormatsInfo_(ACE_Foundation._boolean_ dirty_)
            : base(dirty_)
        {
            if (null == dirty)
            {
                LOG_Foundation.Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = new FormatsInfo();
        }

        public _FormatsInfo_()
            : base(null)
        {
            _W = new FormatsInfo();
        }

        public _FormatsInfo_(_FormatsInfo_ old_)
            : base(old_)
        {
            // Builds a new FormatsInfo from old_'s instead of reusing old_.W, so the two wrappers
            // do not hold the same instance.
            _W = new FormatsInfo(old_.W);
        }

        #region formatsInfo interface
        private FormatsInfo _W;

        public FormatsInfo W
        {
            get
            {
                return _W;
            }

            set
            {
                // Checks Equals first, so writing an equal value neither calls CloneInfo nor
                // raises the flag; _W is never reassigned after construction.
                if (!_W.Equals(value))
                {
                    _W.CloneInfo(value);
                    if (null != dirty)
                    {
                        dirty.W = true;
                     }
                }
            }
        }
        #endregion

        #region overridden methods
        public sealed override string ToString()
        {
            return W.ToString();
        }
        #endregion

        #region static methods
        /// <summary>
        /// Delegates to FormatsInfo.TryParse; the string setters below use it and skip the write
        /// when it returns false.
        /// </summary>
        public static bool TryParse(string s_, out FormatsInfo result_)
        {
            return FormatsInfo.TryParse(s_, out result_);
        }
        #endregion
    }//class _FormatsInfo_

    /// <summary> Defines the <see cref="SPropertySetting_FormatsInfo" /> class.</summary>
    [Serializable]
    public abstract class SPropertySetting_FormatsInfo : ACE_Foundation.SProperty //abstract to purposely not derive from SPropertySetting to avoid method hiding
    {
        /// <summary>
        /// Uses the same flag split as the Japanese setting: Current and Default report to
        /// HasUpdated, Requested reports to HasChanges, and Client has no flag.
        /// </summary>
        private _FormatsInfo_ _Current;
        private _FormatsInfo_ _Default;
        private FormatsInfo _Client;
        private _FormatsInfo_ _Requested;

        /// <summary>
        /// Initializes a new instance of the <see cref="SPropertySetting_FormatsInfo"/> class.
        /// </summary>
        protected SPropertySetting_FormatsInfo(out _FormatsInfo_ current_, out _FormatsInfo_ default_, ACE_Foundation._boolean_ hasChanges_, ACE_Foundation._boolean_ hasUpdated_, string name_)
          : base(name_, hasChanges_, hasUpdated_)
        {
            _Current = new _FormatsInfo_(HasUpdated);
            current_ = _Current;

            _Default = new _FormatsInfo_(HasUpdated);
            default_ = _Default;

            _Requested = new _FormatsInfo_(HasChanges);

            // _Client is its own instance, and the Client setter fills it through CloneInfo rather
            // than by reassignment.
            _Client = new FormatsInfo();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SPropertySetting_FormatsInfo"/> class.
        /// </summary>
        protected SPropertySetting_FormatsInfo(out _FormatsInfo_ current_, out _FormatsInfo_ default_, SFormatsInfo_Control cousin_)
          : base(cousin_, true) //SProperties are singletons but cousin_ might be created lazily after a static constructor running early on created an SProperty object
        {
            // Shares the cousin's wrappers, so both instances read and write the same values and
            // raise the same flags; only Client is new.
            _Current = cousin_._Current;
            current_ = _Current;

            _Default = cousin_._Default;
            default_ = _Default;

            _Requested = cousin_._Requested;

            _Client = new FormatsInfo();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SPropertySetting_FormatsInfo"/> class.
        /// </summary>
        protected SPropertySetting_FormatsInfo(SPropertySetting_FormatsInfo old_)
          : base(old_, false)
        {
            // Builds independent wrappers through the _FormatsInfo_ copy constructor, so the copy
            // and old_ do not hold the same FormatsInfo instances.
            _Current = new _FormatsInfo_(old_._Current);

            _Default = new _FormatsInfo_(old_._Default);

            _Requested = new _FormatsInfo_(old_._Requested);

            _Client = new FormatsInfo();
        }

        #region formatsInfo interface
        /// <summary>
        /// person in charge for limiting the values a Client or Requested value can take
        /// </summary> 
        protected virtual bool Validate(FormatsInfo Source)
        {
            // Accepts every value, so the Client setter always copies, and the Requested setter
            // skips only values equal to the one it holds.
            return true;
        }

        public virtual FormatsInfo Current
        {
            get
            {
                return _Current.W;
            }
        }

        public virtual FormatsInfo Default
        {
            get
            {
                return _Default.W;
            }
        }

        public virtual FormatsInfo Client
        {
            get
            {
                return _Client;
            }
            set
            {
                if (Validate(value))
                {
                    _Client.CloneInfo(value);
                }
            }
        }

        public virtual FormatsInfo Requested
        {
            get
            {
                return _Requested.W;
            }
            set
            {
                if (Validate(value))
                {
                    _Requested.W = value;
                }
            }
        }
        #endregion

        #region overridden methods
        /// <summary>
        /// Determine whether the last requested <see cref="FormatsInfo"/> differs from the one present in the target
        /// control.
        /// </summary>
        /// <returns>true if the requested one is different from the current one</returns>
        public override bool UnApplied()
        {
            return Current != Requested;
        }

        /// <summary>
        /// Determine whether the last requested <see cref="FormatsInfo"/> is the default one in the target
        /// control.
        /// </summary>
        public override bool AtDefault()
        {
            return Default == Requested;
        }

        /// <summary>
        /// These string forms come from each wrapper's ToString, which returns the held
        /// FormatsInfo's ToString.
        /// </summary>
        public override string CurrentValue
        {
            get
            {
                 return _Current.ToString();
            }
        }

        public override string DefaultValue
        {
            get
            {
                 return _Default.ToString();
            }
        }

        public override string ClientValue
        {
            get
            {
                return _Client.ToString();
            }
        }

        /// <summary>
        /// Sealed, so derived classes cannot change how text is parsed into Requested; text that
        /// TryParse rejects leaves Requested as it was and raises no error.
        /// </summary>
        public sealed override string RequestedValue
        {
            get
            {
                 return _Requested.ToString();
            }
            set
            {
                FormatsInfo formatInfo;
                if(_FormatsInfo_.TryParse(value, out formatInfo))
                 {
                    Requested = formatInfo;
                }
            }
        }

        public override string Value
        {
            get
            {
                // Returns the same text as RequestedValue; calling ToString on that string yields
                // the same text.
                return RequestedValue.ToString();
            }
            set
            {
                FormatsInfo formatInfo;
                // Parses exactly as the RequestedValue setter does, and unparsable text is
                // ignored.
                if (_FormatsInfo_.TryParse(value, out formatInfo))
                {
                    Requested = formatInfo;
                }
            }
        }
        #endregion
    } //class SPropertySetting_FormatsInfo

    /// <summary>
    /// Defines the <see cref="SFormatsInfo_Control" />class.
    /// </summary>
    [Serializable]
    public sealed class SFormatsInfo_Control : SPropertySetting_FormatsInfo
    {
        /// <summary>
        /// Sealed concrete form whose internal constructors pass their arguments unchanged to the
        /// base and keep the accept-all Validate.
        /// </summary>
        internal SFormatsInfo_Control(out _FormatsInfo_ current_, out _FormatsInfo_ default_, ACE_Foundation._boolean_ hasChanges_, ACE_Foundation._boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SFormatsInfo_Control(out _FormatsInfo_ current_, out _FormatsInfo_ default_, SFormatsInfo_Control cousin_)
            : base(out current_, out default_, cousin_)
        {
        }

        internal SFormatsInfo_Control(SFormatsInfo_Control old_)
            : base(old_)
        {
        }
    }


    /// <summary>
    /// Defines the <see cref="SFormatSettings"/> class.
    /// </summary>
    [Serializable]
    public sealed class SFormatSettings : ACE_Foundation.SFeature
    {
       /// <summary>
       /// Joined to the control names without a separator, so the custom control is named "Format
       /// SettingsCustom Settings".
       /// </summary>
       public static readonly string FeatureName = "Format Settings";

        /// <summary>
        /// Initializes a new instance of the <see cref="SFormatSettings"/> class.
        /// </summary>
        public SFormatSettings(out _FormatsInfo_ customSetting_Current_, out _FormatsInfo_ customSetting_Default_, out _FormatsInfo_ optimizedSetting_Current_, out _FormatsInfo_ optimizedSetting_Default_, out ACE_Foundation._Usability_ usability_, ACE_Foundation._boolean_ hasChanges_, ACE_Foundation._boolean_ hasUpdated_)
            : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
        {
            // DongleSettings is a plain field outside the property machinery, so changing it
            // raises no flag.
            DongleSettings = new FormatsInfo();
            CustomSettings = new SFormatsInfo_Control(out customSetting_Current_, out customSetting_Default_, hasChanges_, hasUpdated_, FeatureName + "Custom Settings");
            OptimizedSettings = new SFormatsInfo_Control(out optimizedSetting_Current_, out optimizedSetting_Default_, hasChanges_, hasUpdated_, FeatureName + "Optimized Settings");
            // Only CustomSettings goes into _SProperties; OptimizedSettings is built, and its
            // wrappers are returned through the out parameters, but it is not in this array.
            _SProperties = new ACE_Foundation.SProperty[] { CustomSettings};
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SFormatSettings"/> class.
        /// </summary>
        public SFormatSettings(out _FormatsInfo_ customSetting_Current_, out _FormatsInfo_ customSetting_Default_, out _FormatsInfo_ optimizedSetting_Current_, out _FormatsInfo_ optimizedSetting_Default_, out ACE_Foundation._Usability_ usability_, SFormatSettings cousin_)
            : base(out usability_, cousin_)
        {
            // DongleSettings is taken from the cousin, while both controls use the cousin
            // constructor and so share the cousin's wrappers.
            DongleSettings = cousin_.DongleSettings;
            CustomSettings = new SFormatsInfo_Control(out customSetting_Current_, out customSetting_Default_, cousin_.CustomSettings);
             OptimizedSettings = new SFormatsInfo_Control(out optimizedSetting_Current_, out optimizedSetting_Default_, cousin_.OptimizedSettings);
             _SProperties = new ACE_Foundation.SProperty[] { CustomSettings};
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SFormatSettings"/> class.
        /// </summary>
        public SFormatSettings(SFormatSettings old_)
            : base(old_)
        {
            // DongleSettings is assigned from old_, whereas the controls are rebuilt through their
            // copy constructors with separate wrappers.
            DongleSettings = old_.DongleSettings;
            CustomSettings = new SFormatsInfo_Control(old_.CustomSettings);
            OptimizedSettings = new SFormatsInfo_Control(old_.OptimizedSettings);
             _SProperties = new ACE_Foundation.SProperty[] { CustomSettings};
        }

        public FormatsInfo DongleSettings;

        public readonly SFormatsInfo_Control CustomSettings;


        public readonly SFormatsInfo_Control OptimizedSettings;
    }


    /// <summary>
    /// Defines the <see cref="SJapaneseFormatSettings"/> class.
    /// </summary>
    [Serializable]
    public sealed class SJapaneseFormatSettings : ACE_Foundation.SFeature
    {
        /// <summary>
        /// Joined to the control names the same way, giving for example "Japanese Format
        /// SettingsCustom Settings".
        /// </summary>
        public static readonly string FeatureName = "Japanese Format Settings";

        /// <summary>
        /// Initializes a new instance of the <see cref="SJapaneseFormatSettings"/> class.
        /// </summary>
        public SJapaneseFormatSettings(out _JapaneseFormats_ customSetting_Current_, out _JapaneseFormats_ customSetting_Default_, out _JapaneseFormats_ optimizedSetting_Current_, out _JapaneseFormats_ optimizedSetting_Default_, out ACE_Foundation._Usability_ usability_, ACE_Foundation._boolean_ hasChanges_, ACE_Foundation._boolean_ hasUpdated_)
            : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
        {
            // DongleSettings starts at D1 while both controls start at NotSelected;
            // RestrictFormatSelection is not set here and so stays false.
            DongleSettings = JapaneseFormats.D1;
            CustomSettings = new SJapaneseFormats_Control(out customSetting_Current_, out customSetting_Default_, hasChanges_, hasUpdated_, FeatureName + "Custom Settings");
            OptimizedSettings = new SJapaneseFormats_Control(out optimizedSetting_Current_, out optimizedSetting_Default_, hasChanges_, hasUpdated_, FeatureName + "Optimized Settings");
            // As in SFormatSettings, only CustomSettings is listed in _SProperties.
            _SProperties = new ACE_Foundation.SProperty[] { CustomSettings };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SJapaneseFormatSettings"/> class.
        /// </summary>
        public SJapaneseFormatSettings(out _JapaneseFormats_ customSetting_Current_, out _JapaneseFormats_ customSetting_Default_, out _JapaneseFormats_ optimizedSetting_Current_, out _JapaneseFormats_ optimizedSetting_Default_, out ACE_Foundation._Usability_ usability_, SJapaneseFormatSettings cousin_)
            : base(out usability_, cousin_)
        {
            // The enum and bool fields are copied by value, so later changes to them on either
            // instance are not shared, unlike the controls' wrappers.
            DongleSettings = cousin_.DongleSettings;
            RestrictFormatSelection = cousin_.RestrictFormatSelection;
            CustomSettings = new SJapaneseFormats_Control(out customSetting_Current_, out customSetting_Default_, cousin_.CustomSettings);
            OptimizedSettings = new SJapaneseFormats_Control(out optimizedSetting_Current_, out optimizedSetting_Default_, cousin_.OptimizedSettings);
            _SProperties = new ACE_Foundation.SProperty[] { CustomSettings };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SJapaneseFormatSettings"/> class.
        /// </summary>
        public SJapaneseFormatSettings(SJapaneseFormatSettings old_)
            : base(old_)
        {
            // Copies the two plain fields by value and gives each control its own separate
            // wrappers.
            DongleSettings = old_.DongleSettings;
                RestrictFormatSelection = old_.RestrictFormatSelection;
               CustomSettings = new SJapaneseFormats_Control(old_.CustomSettings);
            OptimizedSettings = new SJapaneseFormats_Control(old_.OptimizedSettings);
            _SProperties = new ACE_Foundation.SProperty[] { CustomSettings };
        }

        public JapaneseFormats DongleSettings;

         /// <summary>
         /// A plain bool with no flag; in this class it is set only from a cousin or an old
         /// instance.
         /// </summary>
         public bool RestrictFormatSelection;

        public readonly SJapaneseFormats_Control CustomSettings;


        public readonly SJapaneseFormats_Control OptimizedSettings;
    }
}
