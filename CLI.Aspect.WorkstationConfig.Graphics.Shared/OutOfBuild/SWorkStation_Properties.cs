/*
 * Defines the graphics workstation features and their controls: each SFeature here lists its
 * single control as the only entry of _SProperties. The two profile controls each keep current,
 * default, requested and client values in holder objects. A holder wraps one profile object and
 * raises a dirty flag when an unequal value is copied into it. Each control and feature offers
 * three constructors: a fresh one that creates its holders and hands them to the caller through
 * out parameters, a cousin one that shares holders with an existing instance, and a copy one built
 * from an old instance. Requested is compared with Current and with Default to report pending and
 * default state.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    /// <summary>
    /// Control for the quad buffer stereo feature; all three constructors only forward to
    /// SPropertySetting_DE and add nothing of their own.
    /// </summary>
    [Serializable()]
    public sealed class SQuadBufferStereo_Control : SPropertySetting_DE
    {
        /// <summary>
        /// The base must assign both out parameters before returning, so the caller receives the
        /// current and default _DE_ holders the base creates.
        /// </summary>
        internal SQuadBufferStereo_Control(out _DE_ current_, out _DE_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }
        internal SQuadBufferStereo_Control(out _DE_ current_, out _DE_ default_, SQuadBufferStereo_Control cousin_)
            : base(out current_, out default_, cousin_)
        {
        }
        internal SQuadBufferStereo_Control(SQuadBufferStereo_Control old_)
            : base(old_)
        {
        }
    }

    /// <summary>
    /// Holder for a WorkStationProfile that keeps one profile object for its whole life and copies
    /// new values into it, raising the base's dirty flag on a real change.
    /// </summary>
    [Serializable()]
    public sealed class _WorkStationProfile_ : _value_
    {
        WorkStationProfile _W;

        public _WorkStationProfile_(_boolean_ dirty_)
            : base(dirty_)
        {
            _W = new WorkStationProfile(-1);
        }
        public _WorkStationProfile_(_WorkStationProfile_ old_)
            : base(old_)
        {
            // Builds a new WorkStationProfile from the old one, so the two holders never hold the
            // same profile object.
            _W = new WorkStationProfile(old_.W);
        }
        public WorkStationProfile W
        {
            get
            {
                return _W;
            }
            set
            {
                // An equal value leaves the flag alone, so assigning the same profile again does
                // not count as a change. An unequal value is copied into the existing _W through
                // CloneInfo rather than replacing the reference, so code already holding the
                // object from the getter sees the new contents.
                if (_W.Equals(value) == false)
                {
                    _W.CloneInfo(value);
                    // When no flag is attached, the value is still copied; only the marking is
                    // skipped.
                    if (dirty != null)
                        dirty.W = true;
                }
            }
        }

        /// <summary>
        /// Declared with new, so it hides rather than overrides object.ToString; only calls made
        /// through a variable typed _WorkStationProfile_, such as the control's value properties,
        /// reach it.
        /// </summary>
        new public string ToString()
        {
            return W.ToString();
        }
        /// <summary>
        /// Parses straight into the held profile through the getter, not the W setter, so the
        /// setter's equality check and flag raising do not run here.
        /// </summary>
        public void FromString(string s)
        {
            W.FromString(s);
        }
    }

    /// <summary>
    /// Tracks one workstation profile setting in four holders: Current and Default mark
    /// hasUpdated_, Requested marks hasChanges_, and Client starts as a separate copy of Requested.
    /// </summary>
    [Serializable()]
    public sealed class SWorkStationProfileList_Control : SProperty
    {
        _WorkStationProfile_ _Current;
        _WorkStationProfile_ _Default;
        _WorkStationProfile_ _Client;
        _WorkStationProfile_ _Requested;

        public SWorkStationProfileList_Control(out _WorkStationProfile_ current_, out _WorkStationProfile_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            // Chained assignment keeps the holder and returns the same instance through the out
            // parameter, so the caller can fill it later.
            _Current = current_ = new _WorkStationProfile_(hasUpdated_);
            _Default = default_ = new _WorkStationProfile_(hasUpdated_);
            _Requested = new _WorkStationProfile_(hasChanges_);
            // Client is built after Requested exists, so it starts equal to it but holds its own
            // profile object.
            _Client = new _WorkStationProfile_(_Requested);
        }
        public SWorkStationProfileList_Control(out _WorkStationProfile_ current_, out _WorkStationProfile_ default_, SWorkStationProfileList_Control cousin_)
            : base(cousin_, true)
        {
            // Current, Default and Requested are the cousin's own holders, not copies, so values
            // written through either control show in both; only Client is new.
            _Current = current_ = cousin_._Current;
            _Default = default_ = cousin_._Default;
            _Requested = cousin_._Requested;
            _Client = new _WorkStationProfile_(_Requested);
        }
        public SWorkStationProfileList_Control(SWorkStationProfileList_Control old_)
            : base(old_)
        {
            // Each holder gets its own profile object here, so the copy and the old control change
            // independently.
            _Current = new _WorkStationProfile_(old_._Current);
            _Default = new _WorkStationProfile_(old_._Default);
            _Requested = new _WorkStationProfile_(old_._Requested);
            _Client = new _WorkStationProfile_(_Requested);
        }

        bool Validate(WorkStationProfile Source)
        {
            bool returnvalue = true;

            return returnvalue;
        }

        /// <summary>
        /// Returns the live profile inside the holder, not a copy; editing its members directly
        /// skips the W setter and its flag.
        /// </summary>
        public WorkStationProfile Current
        {
            get { return _Current.W; }
        }
        public WorkStationProfile Default
        {
            get { return _Default.W; }
        }
        public WorkStationProfile Client
        {
            get { return _Client.W; }
            // A value that passes Validate is copied into Client's existing profile through the
            // holder's W setter.
            set { if (Validate(value) == true) _Client.W = value; }
        }

        public WorkStationProfile Requested
        {
            get { return _Requested.W; }
            set { if (Validate(value) == true) _Requested.W = value; }
        }
        /// <summary>
        /// True while Requested differs from Current by WorkStationProfile.Equals, for example
        /// right after RequestedValue is given a new string and before Current is updated.
        /// </summary>
        public sealed override bool UnApplied()
        {
            return !Current.Equals(Requested);
        }
        /// <summary>
        /// Compares the requested profile with the default, so it reflects what is asked for, not
        /// what is applied.
        /// </summary>
        public sealed override bool AtDefault()
        {
            return Default.Equals(Requested);
        }
        public sealed override string CurrentValue
        {
            get
            {
                // Uses the holder's hiding ToString, which formats the held profile.
                return _Current.ToString();
            }
        }
        public sealed override string DefaultValue
        {
            get
            {
                return _Default.ToString();
            }
        }
        public sealed override string ClientValue
        {
            get
            {
                return _Client.ToString();
            }
        }
        public sealed override string RequestedValue
        {
            get
            {
                return _Requested.ToString();
            }
            set
            {
                // Parses the text into the requested profile in place, without going through
                // Validate or the W setter.
                _Requested.FromString(value);
            }
        }
    }

    /// <summary>
    /// Same holder pattern as _WorkStationProfile_, for a WorkStationActiveProfile created with its
    /// parameterless constructor.
    /// </summary>
    [Serializable()]
    public sealed class _WorkStationActiveProfile_ : _value_
    {
        WorkStationActiveProfile _W;

        public _WorkStationActiveProfile_(_boolean_ dirty)
            : base(dirty)
        {
            _W = new WorkStationActiveProfile();
        }
        public _WorkStationActiveProfile_(_WorkStationActiveProfile_ old)
            : base(old)
        {
            _W = new WorkStationActiveProfile(old.W);
        }
        public WorkStationActiveProfile W
        {
            get
            {
                return _W;
            }
            set
            {
                if (_W.Equals(value) == false)
                {
                    // Copies into the existing _W, so references taken from the getter stay
                    // current.
                    _W.CloneInfo(value);
                    if (dirty != null)
                        dirty.W = true;
                }
            }
        }

        new public string ToString()
        {
            return W.ToString();
        }
        /// <summary>
        /// Parses in place through the getter, so the W setter's flag raising is not involved.
        /// </summary>
        public void FromString(string s)
        {
            W.FromString(s);
        }
    }

    /// <summary>
    /// Same four-holder pattern as the profile list control, for the active profile, plus two _int_
    /// holders, nReboot and nRebootEx, created or shared together with the profile holders.
    /// </summary>
    [Serializable()]
    public sealed class SWorkStationActiveProfile_Control : SProperty
    {
        public readonly _int_ nReboot;
        public readonly _int_ nRebootEx;
        _WorkStationActiveProfile_ _Current;
        _WorkStationActiveProfile_ _Default;
        _WorkStationActiveProfile_ _Client;
        _WorkStationActiveProfile_ _Requested;

        public SWorkStationActiveProfile_Control(out _int_ nReboot_, out _int_ nRebootEx_, out _WorkStationActiveProfile_ current_, out _WorkStationActiveProfile_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            // The readonly fields and the out parameters point to the same _int_ objects, so the
            // caller can write values that this control exposes.
            nReboot = nReboot_ = new _int_();
            nRebootEx = nRebootEx_ = new _int_();
            _Current = current_ = new _WorkStationActiveProfile_(hasUpdated_);
            _Default = default_ = new _WorkStationActiveProfile_(hasUpdated_);
            _Requested = new _WorkStationActiveProfile_(hasChanges_);
            _Client = new _WorkStationActiveProfile_(_Requested);
        }
        public SWorkStationActiveProfile_Control(out _int_ nReboot_, out _int_ nRebootEx_, out _WorkStationActiveProfile_ current_, out _WorkStationActiveProfile_ default_, SWorkStationActiveProfile_Control cousin_)
            : base(cousin_, true)
        {
            // Shares the cousin's _int_ holders along with its Current, Default and Requested
            // holders.
            nReboot = nReboot_ = cousin_.nReboot;
            nRebootEx = nRebootEx_ = cousin_.nRebootEx;
            _Current = current_ = cousin_._Current;
            _Default = default_ = cousin_._Default;
            _Requested = cousin_._Requested;
            _Client = new _WorkStationActiveProfile_(_Requested);
        }
        public SWorkStationActiveProfile_Control(SWorkStationActiveProfile_Control old_)
            : base(old_)
        {
            // Unlike the profile holders below, the _int_ holders are not duplicated; the copy
            // keeps the old control's instances.
            nReboot = old_.nReboot;
            nRebootEx = old_.nRebootEx;
            _Current = new _WorkStationActiveProfile_(old_._Current);
            _Default = new _WorkStationActiveProfile_(old_._Default);
            _Requested = new _WorkStationActiveProfile_(old_._Requested);
            _Client = new _WorkStationActiveProfile_(_Requested);
        }

        bool Validate(WorkStationActiveProfile Source)
        {
            bool returnvalue = true;

            return returnvalue;
        }

        public WorkStationActiveProfile Current
        {
            get { return _Current.W; }
        }
        public WorkStationActiveProfile Default
        {
            get { return _Default.W; }
        }
        public WorkStationActiveProfile Client
        {
            get { return _Client.W; }
            // Copies into Client's existing profile through the holder's W setter.
            set { if (Validate(value) == true) _Client.W = value; }
        }

        public WorkStationActiveProfile Requested
        {
            get { return _Requested.W; }
            set { if (Validate(value) == true) _Requested.W = value; }
        }
        /// <summary>
        /// True while the requested active profile differs from the current one.
        /// </summary>
        public sealed override bool UnApplied()
        {
            return !Current.Equals(Requested);
        }
        public sealed override bool AtDefault()
        {
            return Default.Equals(Requested);
        }
        public sealed override string CurrentValue
        {
            get
            {
                return _Current.ToString();
            }
        }
        public sealed override string DefaultValue
        {
            get
            {
                return _Default.ToString();
            }
        }
        public sealed override string ClientValue
        {
            get
            {
                return _Client.ToString();
            }
        }
        public sealed override string RequestedValue
        {
            get
            {
                return _Requested.ToString();
            }
            set
            {
                // Parses the text into the requested profile in place, outside Validate and the W
                // setter.
                _Requested.FromString(value);
            }
        }
    }

    /// <summary>
    /// Feature whose only property is its control; the out parameters return the control's current
    /// and default holders and the base's usability holder.
    /// </summary>
    [Serializable()]
    public sealed class SQuadBufferStereo : SFeature
    {
        /// <summary>
        /// Passed both to SFeature as the feature name and to the control as its property name.
        /// </summary>
        public static readonly string FeatureName = "Quad Buffer Stereo";

        public SQuadBufferStereo_Control Control;

        public SQuadBufferStereo(out _DE_ current_, out _DE_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_)
            : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SQuadBufferStereo_Control(out current_, out default_, hasChanges_, hasUpdated_, FeatureName);

            _SProperties = new SProperty[] { Control 
																			   }; 
        }
        public SQuadBufferStereo(out _DE_ current_, out _DE_ default_, out _Usability_ usability_, SQuadBufferStereo cousin_)
            : base(out usability_, cousin_)
        {
            // Builds a new control from the cousin's control rather than reusing it, so each
            // feature keeps its own Control object.
            Control = new SQuadBufferStereo_Control(out current_, out default_, cousin_.Control);

            _SProperties = new SProperty[] { Control 
																			}; 
        }
        public SQuadBufferStereo(SQuadBufferStereo old_)
            : base(old_)
        {
            // The copy owns a control copied from the old one, and its property list points at
            // that new control.
            Control = new SQuadBufferStereo_Control(old_.Control);

            _SProperties = new SProperty[] { Control 
																			 }; 
        }
    }

    /// <summary>
    /// Feature wrapping the profile list control, built the same way as the quad buffer stereo
    /// feature.
    /// </summary>
    [Serializable()]
    public sealed class SWorkStationProfileList : SFeature
    {
        public static readonly string FeatureName = "WorkStation ProfileList";

        public SWorkStationProfileList_Control Control;

        public SWorkStationProfileList(out _WorkStationProfile_ current_, out _WorkStationProfile_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_)
            : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SWorkStationProfileList_Control(out current_, out default_, hasChanges_, hasUpdated_, FeatureName);

            _SProperties = new SProperty[] { Control 
																			   }; 
        }
        public SWorkStationProfileList(out _WorkStationProfile_ current_, out _WorkStationProfile_ default_, out _Usability_ usability_, SWorkStationProfileList cousin_)
            : base(out usability_, cousin_)
        {
            // The new control shares the cousin control's Current, Default and Requested holders,
            // which also come back through current_ and default_.
            Control = new SWorkStationProfileList_Control(out current_, out default_, cousin_.Control);

            _SProperties = new SProperty[] { Control 
																			}; 
        }
        public SWorkStationProfileList(SWorkStationProfileList old_)
            : base(old_)
        {
            Control = new SWorkStationProfileList_Control(old_.Control);

            _SProperties = new SProperty[] { Control 
																			 }; 
        }
    }

    /// <summary>
    /// Feature for the active profile entry that also carries a reboot-required flag, exposed
    /// read-only through RebootRequired.
    /// </summary>
    [Serializable()]
    public sealed class SWorkStationActiveProfileEntry : SFeature
    {
        public static readonly string FeatureName = "SWorkStationActiveProfileEntry";

        public SWorkStationActiveProfile_Control Control;

        public bool RebootRequired
        {
            get
            {
                return _RebootRequired.W;
            }
        }
        /// <summary>
        /// The fresh and cousin constructors return this holder to the caller, which can set the
        /// value the property reads.
        /// </summary>
        readonly _bool_ _RebootRequired;

        public SWorkStationActiveProfileEntry(out _int_ reboot_, out _int_ rebootEx_, out _bool_ rebootRequired_, out _WorkStationActiveProfile_ current_, out _WorkStationActiveProfile_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_)
            : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
        {
            // The control's _int_ holders and profile holders are passed straight back to the
            // caller through the out parameters.
            Control = new SWorkStationActiveProfile_Control(out reboot_, out rebootEx_, out current_, out default_, hasChanges_, hasUpdated_, FeatureName);

            _SProperties = new SProperty[] { Control 
																			   };
            _RebootRequired = rebootRequired_ = new _bool_();
        }
        public SWorkStationActiveProfileEntry(out _int_ reboot_, out _int_ rebootEx_, out _bool_ rebootRequired_, out _WorkStationActiveProfile_ current_, out _WorkStationActiveProfile_ default_, out _Usability_ usability_, SWorkStationActiveProfileEntry cousin_)
            : base(out usability_, cousin_)
        {
            Control = new SWorkStationActiveProfile_Control(out reboot_, out rebootEx_, out current_, out default_, cousin_.Control);

            _SProperties = new SProperty[] { Control 
																			}; 
            // Shares the cousin's flag holder, so both features report the same RebootRequired.
            _RebootRequired = rebootRequired_ = cousin_._RebootRequired;
        }
        public SWorkStationActiveProfileEntry(SWorkStationActiveProfileEntry old_)
            : base(old_)
        {
            // The copy keeps the old feature's flag holder rather than a new one, as its control
            // keeps the old _int_ holders.
            _RebootRequired = old_._RebootRequired;
            Control = new SWorkStationActiveProfile_Control(old_.Control);

            _SProperties = new SProperty[] { Control 
																			 }; 
        }
    }
}
