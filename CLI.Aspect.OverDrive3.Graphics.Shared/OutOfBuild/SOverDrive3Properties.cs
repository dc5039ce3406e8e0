/*
 * Defines serializable setting objects: a feature object holds two boolean enable controls and two
 * integer range controls, and lists them in a property array. Each integer control keeps current,
 * default, requested, limit, step, actual, client and user-agreement wrappers, and most of these
 * are handed to the creator through out parameters. Requested and client values must pass a
 * Min/Max check before they are stored. The requested value is compared with the current and
 * default values to report unapplied or default state. Each type has three constructors: a fresh
 * one with change and update flags, one from a cousin, and a copy from an old instance.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    [Serializable]
    public sealed class SEnabled_Control : SPropertySetting_bool
    {
        /// <summary>
        /// Passes the out parameters straight to the base, so the base constructor is what assigns
        /// the current and default wrappers.
        /// </summary>
        internal SEnabled_Control(out _bool_ current_, out _bool_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, String name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_) { }

        internal SEnabled_Control(out _bool_ current_, out _bool_ default_, SEnabled_Control cousin_)
            : base(out current_, out default_, cousin_) { }

        internal SEnabled_Control(SEnabled_Control old_)
            : base(old_) { }
    }

    [Serializable]
    public sealed class SOverDrive_Control : SProperty
    {
        readonly _int_ _Current;
        readonly _int_ _Default;
        readonly _int_ _Requested;
        readonly _int_ _MinLimit;
        readonly _int_ _MaxLimit;
        readonly _int_ _Step;
        readonly _int_ _Actual;

        /// <summary>
        /// _Client is created by its initializer on every construction path, so neither the cousin
        /// constructor nor the copy constructor carries a client value over, and it is never handed
        /// out.
        /// </summary>
        readonly _int_ _Client = new _int_();
        readonly _string_ _UserAgreement;

        /// <summary>
        /// Builds every wrapper from the same hasChanges_ flag. Current, default, min, max and step
        /// are returned through the out parameters, while requested, actual and user agreement are
        /// reached only through the properties.
        /// </summary>
        internal SOverDrive_Control(out _int_ current_,
                                     out _int_ default_,
                                     out _int_ Min_,
                                     out _int_ Max_,
                                     out _int_ Step_,
                                     _boolean_ hasChanges_,
                                     _boolean_ hasUpdated_,
                                     String name_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            _Current = new _int_(hasChanges_);
            current_ = _Current;
            _Default = new _int_(hasChanges_);
            default_ = _Default;
            _Requested = new _int_(hasChanges_);
            _MinLimit = new _int_(hasChanges_);
            Min_ = _MinLimit;
            _MaxLimit = new _int_(hasChanges_);
            Max_ = _MaxLimit;
            _Step = new _int_(hasChanges_);
            Step_ = _Step;
            _UserAgreement = new _string_(hasChanges_);
            _Actual = new _int_(hasChanges_);
        }

        /// <summary>
        /// Takes the cousin's wrapper fields as they are instead of constructing new ones, and
        /// hands them out through the out parameters; the base receives true here and false in the
        /// copy constructor.
        /// </summary>
        internal SOverDrive_Control(out _int_ current_,
                                     out _int_ default_,
                                     out _int_ Min_,
                                     out _int_ Max_,
                                     out _int_ Step_,
                                     SOverDrive_Control cousin_)
            : base(cousin_, true)
        {
            _Current = cousin_._Current;
            current_ = _Current;
            _Default = cousin_._Default;
            default_ = _Default;
            _Requested = cousin_._Requested;
            _MinLimit = cousin_._MinLimit;
            Min_ = _MinLimit;
            _MaxLimit = cousin_._MaxLimit;
            Max_ = _MaxLimit;
            _Step = cousin_._Step;
            Step_ = _Step;
            _UserAgreement = cousin_._UserAgreement;
            _Actual = cousin_._Actual;
        }

        /// <summary>
        /// Builds each wrapper with the _int_ or _string_ constructor that takes the old wrapper;
        /// unlike the other two constructors it returns nothing through out parameters.
        /// </summary>
        public SOverDrive_Control(SOverDrive_Control old_)
            : base(old_, false)
        {
            _Current = new _int_(old_._Current);
            _Default = new _int_(old_._Default);
            _Requested = new _int_(old_._Requested);
            _MinLimit = new _int_(old_._MinLimit);
            _MaxLimit = new _int_(old_._MaxLimit);
            _Step = new _int_(old_._Step);
            _UserAgreement = new _string_(old_._UserAgreement);
            _Actual = new _int_(old_._Actual);
        }

        /// <summary>
        /// Inclusive range check against the current limit values: with MinLimit 300 and MaxLimit
        /// 700, both 300 and 700 pass, while 299 and 701 fail.
        /// </summary>
        bool Validate(int source_) { return source_ >= _MinLimit.W && source_ <= _MaxLimit.W; }

        public int   Current    { get { return _Current.W; } }
        public int   Default    { get { return _Default.W; } }
        /// <summary>
        /// Out-of-range client values are dropped without any error, leaving the previous client
        /// value in place.
        /// </summary>
        public int   Client     { get { return _Client.W; } set { if (Validate(value)) _Client.W = value; } }

        public int   Requested  
        { 
            get 
            { 
                return _Requested.W; 
            }
 
            set 
            {
                // When _UserAgreement.Equals matches the text of DateTime.MinValue, the incoming
                // value is ignored and the request is reset to the actual value, even if the value
                // would have passed validation.
                if (this._UserAgreement.Equals(DateTime.MinValue.ToString()))
                {
                    _Requested.W = _Actual.W;
                    return;
                }


                // Otherwise the same silent range rule as Client applies: with limits 300 to 700,
                // setting 750 leaves Requested unchanged.
                if (Validate(value)) 
                    _Requested.W = value; 
            } 
        }

        public int   MinLimit   { get { return _MinLimit.W; } }
        public int   MaxLimit   { get { return _MaxLimit.W; } }
        public int   Step       { get { return _Step.W; } }
        /// <summary>
        /// Actual and UserAgreement are stored without any range or format check.
        /// </summary>
        public int   Actual     { get { return _Actual.W; } set { _Actual.W = value; } }
        public string UserAgreement { get { return _UserAgreement.W; } set { _UserAgreement.W = value; } }

        /// <summary>
        /// True while the requested value differs from the current one, for example Current 600 and
        /// Requested 650; both are read through the int properties.
        /// </summary>
        public sealed override bool UnApplied()
        {
            return Current != Requested;
        }
        /// <summary>
        /// Compares the requested value, not the current one, with the default.
        /// </summary>
        public sealed override bool AtDefault()
        {
            return Default == Requested;
        }

        /// <summary>
        /// The generic string value reads and writes the requested setting, so a write through
        /// Value is parsed first and then goes through the Requested setter's checks.
        /// </summary>
        public sealed override String Value
        {
            get { return RequestedValue; }
            set { RequestedValue = value; }
        }

        public sealed override String CurrentValue
        {
            get { return _Current.ToString(); }
        }
        public sealed override String DefaultValue
        {
            get { return _Default.ToString(); }
        }
        public sealed override String ClientValue
        {
            get { return _Client.ToString(); }
        }
        public sealed override String RequestedValue
        {
            get { return _Requested.ToString(); }
            set
            {
                // result starts at 0 and is used only when TryParse reports success. Unparsable
                // text such as "abc" leaves Requested untouched, while "650" is passed to the
                // Requested setter and is still subject to the user-agreement and range rules.
                int result = 0;
                if (_int_.TryParse(value, ref result))
                    Requested = result;
            }
        }
    }

    [Serializable]
    public sealed class SOverDrive3Feature : SFeature
    {
        static public readonly String FeatureName = "OverDrive3";

        public SEnabled_Control Enable3D;
        public SEnabled_Control EnableLogon;
        public SOverDrive_Control CoreClock;
        public SOverDrive_Control MemoryClock;

        /// <summary>
        /// Builds the two enable controls and the two integer controls with the given flags and
        /// passes each control's wrappers back through the matching out parameters. It then lists
        /// the controls in _SProperties.
        /// </summary>
        internal SOverDrive3Feature(out _bool_ Enabled_3DOnly_C_,
                                     out _bool_ Enabled_3DOnly_D_,
                                     out _bool_ Enabled_Logon_C_,
                                     out _bool_ Enabled_Logon_D_,
                                     out _int_ CoreClock_C_,
                                     out _int_ CoreClock_D_,
                                     out _int_ MinCoreClock_,
                                     out _int_ MaxCoreClock_,
                                     out _int_ StepCoreClock_,
                                     out _int_ MemoryClock_C_,
                                     out _int_ MemoryClock_D_,
                                     out _int_ MinMemoryClock_,
                                     out _int_ MaxMemoryClock_,
                                     out _int_ StepMemoryClock_,
                                     out _Usability_ usability_,
                                     _boolean_ hasChanges_,
                                     _boolean_ hasUpdated_,
                                     String name_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            // The names of the two enable controls are fixed here rather than taken from
            // parameters; the integer controls get "CoreClock" and "MemoryClock".
            Enable3D = new SEnabled_Control(out Enabled_3DOnly_C_, out Enabled_3DOnly_D_, hasChanges_, hasUpdated_, "Enable OD3 for 3D Only");
            EnableLogon = new SEnabled_Control(out Enabled_Logon_C_, out Enabled_Logon_D_, hasChanges_, hasUpdated_, "Enable new settings at logon");
            CoreClock = new SOverDrive_Control(out CoreClock_C_, out CoreClock_D_, out MinCoreClock_, out MaxCoreClock_, out StepCoreClock_, hasChanges_, hasUpdated_, "CoreClock");
            MemoryClock = new SOverDrive_Control(out MemoryClock_C_, out MemoryClock_D_, out MinMemoryClock_, out MaxMemoryClock_, out StepMemoryClock_, hasChanges_, hasUpdated_, "MemoryClock");
            // The array order Enable3D, EnableLogon, CoreClock, MemoryClock is the same in all
            // three constructors, so positions in _SProperties match whichever constructor built
            // the feature.
            _SProperties = new SProperty[] { Enable3D, EnableLogon, CoreClock, MemoryClock };
        }
        /// <summary>
        /// Builds each control from the cousin's matching control, so the out references come from
        /// the cousin's wrappers as each control's cousin constructor describes.
        /// </summary>
        internal SOverDrive3Feature(out _bool_ Enabled_3DOnly_C_,
                                     out _bool_ Enabled_3DOnly_D_,
                                     out _bool_ Enabled_Logon_C_,
                                     out _bool_ Enabled_Logon_D_,
                                     out _int_ CoreClock_C_,
                                     out _int_ CoreClock_D_,
                                     out _int_ MinCoreClock_,
                                     out _int_ MaxCoreClock_,
                                     out _int_ StepCoreClock_,
                                     out _int_ MemoryClock_C_,
                                     out _int_ MemoryClock_D_,
                                     out _int_ MinMemoryClock_,
                                     out _int_ MaxMemoryClock_,
                                     out _int_ StepMemoryClock_,
                                     out _Usability_ usability_,
                                     SOverDrive3Feature cousin_)
            : base(out usability_, cousin_)
        {
            Enable3D = new SEnabled_Control(out Enabled_3DOnly_C_, out Enabled_3DOnly_D_, cousin_.Enable3D);
            EnableLogon = new SEnabled_Control(out Enabled_Logon_C_, out Enabled_Logon_D_, cousin_.EnableLogon);
            CoreClock = new SOverDrive_Control(out CoreClock_C_, out CoreClock_D_, out MinCoreClock_, out MaxCoreClock_, out StepCoreClock_, cousin_.CoreClock);
            MemoryClock = new SOverDrive_Control(out MemoryClock_C_, out MemoryClock_D_, out MinMemoryClock_, out MaxMemoryClock_, out StepMemoryClock_, cousin_.MemoryClock);
            _SProperties = new SProperty[] { Enable3D, EnableLogon, CoreClock, MemoryClock };
        }

        /// <summary>
        /// Copies each control through its copy constructor, then rebuilds the property array so it
        /// refers to the new controls rather than to those of old_.
        /// </summary>
        internal SOverDrive3Feature(SOverDrive3Feature old_)
            : base(old_)
        {
            Enable3D = new SEnabled_Control(old_.Enable3D);
            EnableLogon = new SEnabled_Control(old_.EnableLogon);
            CoreClock = new SOverDrive_Control(old_.CoreClock);
            MemoryClock = new SOverDrive_Control(old_.MemoryClock);
            _SProperties = new SProperty[] { Enable3D, EnableLogon, CoreClock, MemoryClock };
        }
    }
}
