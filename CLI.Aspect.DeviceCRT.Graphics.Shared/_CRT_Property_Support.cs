/*
 * Defines a change-tracked holder for each of six CRT setting types (MonitorInfo, MonitorAttr,
 * ScreenPosition, ScreenSize, Sync, TroubleShoot), plus an abstract SProperty base and a sealed
 * concrete subclass for each type. Each holder wraps one value and, when a different value is
 * written, sets the shared _boolean_ flag it was built with. Each property keeps three holders,
 * Current, Default and Requested, plus a plain Client value. Current and Default mark HasUpdated,
 * and Requested marks HasChanges. Requested is written directly or as text through Value and
 * RequestedValue; Current and Default have no setters and are written through the holder objects
 * the constructors return as out parameters. UnApplied and AtDefault compare Requested with
 * Current and with Default, and the cousin constructor shares holders with another property while
 * the copy constructor builds new ones.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    // Holder for a MonitorInfo value
    [Serializable()]
    public sealed class _MonitorInfo_
    : _value_
    {
        /// <summary>
        /// Holder that reports changes: the flag stored by the base constructor is checked, and a
        /// missing one is reported through LOG.Foundation.Services before the value is created. One
        /// flag object can be given to several holders, so a change in any of them marks that one
        /// flag.
        /// </summary>
        public _MonitorInfo_(_boolean_ dirty_)
        : base(dirty_)
        {
            if (dirty == null)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = new MonitorInfo();
        }

        /// <summary>
        /// Builds a holder with a null flag, so the W setter still copies values but never marks
        /// anything as changed.
        /// </summary>
        public _MonitorInfo_()
        : base((_boolean_)null)
        {
            _W = new MonitorInfo();
        }

        /// <summary>
        /// Copy constructor: builds a new MonitorInfo from old_.W instead of reusing old_'s object,
        /// and leaves the flag handling to the base copy constructor.
        /// </summary>
        public _MonitorInfo_(_MonitorInfo_ old_)
        : base(old_)
        {
            _W = new MonitorInfo(old_.W);
        }

        public MonitorInfo W
        {
            get { return (_W); }
            set
            {
                // Compares before writing, so assigning an equal value leaves the flag untouched;
                // for example, setting Requested to the value it already holds does not raise
                // HasChanges.
                if (!_W.Equals(value))
                {
                    // Copies value's contents into the existing _W through CloneInfo instead of
                    // storing value itself.
                    _W.CloneInfo(value);
                    // Holders built by the parameterless constructor have no flag, so this step is
                    // skipped for them.
                    if (dirty != null) { dirty.W = true; }
                }
            }
        }

        /// <summary>
        /// Text form of the held value; the RequestedValue getters below reach it through the
        /// holder.
        /// </summary>
        public sealed override String ToString()
        {
            return (W.ToString());
        }
        
        /// <summary>
        /// Parses through a throwaway MonitorInfo's own TryParse; the parsed value comes back only
        /// through result_.
        /// </summary>
        public static Boolean TryParse(string s_, out MonitorInfo result_)
        {
            return (new MonitorInfo().TryParse(s_, out result_));
        }
        
        private MonitorInfo _W;
    }

    // Generic base class for CRT Monitor Info
    [Serializable()]
    public abstract class SPropertySetting_MonitorInfo
    : SProperty
    {
        /// <summary>
        /// Fresh constructor: the base gets the name and both flags first, so HasUpdated and
        /// HasChanges exist when the holders are built here. The class has no setters for Current
        /// and Default, so their holders are returned through current_ and default_, and the
        /// creator writes those values through them.
        /// </summary>
        protected SPropertySetting_MonitorInfo(out _MonitorInfo_ current_, out _MonitorInfo_ default_
        , _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(name_, hasChanges_, hasUpdated_)
        {
            // Chained assignment makes the field and the out parameter the same holder object, so
            // writes the creator makes through current_ show up in Current and raise HasUpdated.
            current_ = _Current = new _MonitorInfo_(HasUpdated);
            default_ = _Default = new _MonitorInfo_(HasUpdated);
            // Requested alone is tied to HasChanges, so a new request is tracked apart from
            // updates to Current or Default.
            _Requested = new _MonitorInfo_(HasChanges);
            // Client is a bare MonitorInfo with no holder, so writes to it mark no flag.
            _Client = new MonitorInfo();
        }

        /// <summary>
        /// Cousin constructor: takes the cousin's three holder objects themselves, so a Requested
        /// value set on either property is seen by both, and the flags those holders were built
        /// with are marked. Client is not shared; each property gets its own.
        /// </summary>
        protected SPropertySetting_MonitorInfo(out _MonitorInfo_ current_, out _MonitorInfo_ default_,
        SPropertySetting_MonitorInfo cousin_)
        : base(cousin_, true)
        {
            current_ = _Current = cousin_._Current;
            default_ = _Default = cousin_._Default;
            _Requested = cousin_._Requested;
            _Client = new MonitorInfo();
        }

        /// <summary>
        /// Copy constructor: each holder is rebuilt through the holder copy constructor, so this
        /// property does not share holder objects with old_. Client starts as a new MonitorInfo
        /// rather than old_'s client value.
        /// </summary>
        protected SPropertySetting_MonitorInfo(SPropertySetting_MonitorInfo old_)
        : base(old_, false)
        {
            _Current = new _MonitorInfo_(old_._Current);
            _Default = new _MonitorInfo_(old_._Default);
            _Requested = new _MonitorInfo_(old_._Requested);
            _Client = new MonitorInfo();
        }

        /// <summary>
        /// Hook run by the Client and Requested setters; returning false drops the assignment with
        /// no error. SMonitorInfo_Control is sealed and does not override it, so that class accepts
        /// every value.
        /// </summary>
        protected virtual Boolean Validate(MonitorInfo source_)
        {
            return (true);
        }

        /// <summary>
        /// Read-only here; values reach Current only through the holder handed out by a
        /// constructor.
        /// </summary>
        public virtual MonitorInfo Current
        {
            get { return (_Current.W); }
        }

        public virtual MonitorInfo Default
        {
            get { return (_Default.W); }
        }

        public virtual MonitorInfo Client
        {
            get { return (_Client); }
            // Runs Validate, then copies into _Client through CloneInfo; no flag is involved.
            set
            {
                if (Validate(value))
                {
                    _Client.CloneInfo(value);
                }
            }
        }

        public virtual MonitorInfo Requested
        {
            get { return (_Requested.W); }
            // Runs Validate, then writes through the holder's W setter, which raises HasChanges
            // only if the value differs from the one already held.
            set
            {
                if (Validate(value))
                {
                    _Requested.W = value;
                }
            }
        }

        /// <summary>
        /// Compares with the == operator of MonitorInfo. For example, after Requested is set to a
        /// new value and before Current is written through its holder, this returns true.
        /// </summary>
        public sealed override Boolean UnApplied()
        {
            return (!(Current == Requested));
        }
        /// <summary>
        /// Only Requested and Default take part; Client is ignored.
        /// </summary>
        public sealed override Boolean AtDefault()
        {
            return (Default == Requested);
        }

        #region IDataObject overrides
        // <requested>
        public override String Value
        {
            // Value is an alias for RequestedValue, so reading or writing Value goes through the
            // Requested slot.
            get { return (RequestedValue); }
            set
            {
                MonitorInfo result;
                // If parsing fails, Requested stays unchanged and nothing is reported; a
                // successful parse still goes through Validate in the Requested setter.
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._MonitorInfo_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }

        public override String CurrentValue
        {
            get { return (Current.ToString()); }
        }

        public override String DefaultValue
        {
            get { return (Default.ToString()); }
        }

        public override String ClientValue
        {
            get { return (Client.ToString()); }
        }

        public sealed override String RequestedValue
        {
            // Goes through the holder's ToString, which forwards to W.ToString, giving the same
            // text as Requested.ToString().
            get { return (_Requested.ToString()); }
            set
            {
                MonitorInfo result;
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._MonitorInfo_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }
        
        // common across all
        private _MonitorInfo_ _Current;
        private _MonitorInfo_ _Default;
        /// <summary>
        /// Held directly, unlike the other three fields, so it carries no flag.
        /// </summary>
        private MonitorInfo _Client;
        private _MonitorInfo_ _Requested;

        #endregion IDataObject overrides
    }

    /**************************************************************************/

    // Holder for a MonitorAttr value
    [Serializable()]
    public sealed class _MonitorAttr_
    : _value_
    {
        /// <summary>
        /// Same contract as the MonitorInfo holder: the flag stored by the base is checked, and a
        /// missing one is reported before the MonitorAttr is created.
        /// </summary>
        public _MonitorAttr_(_boolean_ dirty_)
        : base(dirty_)
        {
            if (dirty == null)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = new MonitorAttr();
        }

        /// <summary>
        /// Holder with a null flag; changes are copied in but never marked.
        /// </summary>
        public _MonitorAttr_()
        : base((_boolean_)null)
        {
            _W = new MonitorAttr();
        }

        /// <summary>
        /// Builds a new MonitorAttr from old_.W rather than reusing old_'s object.
        /// </summary>
        public _MonitorAttr_(_MonitorAttr_ old_)
        : base(old_)
        {
            _W = new MonitorAttr(old_.W);
        }

        public MonitorAttr W
        {
            get { return (_W); }
            set
            {
                // Writes and marks the flag only when the new value is not Equal to the held one.
                if (!_W.Equals(value))
                {
                    _W.CloneInfo(value);
                    if (dirty != null) { dirty.W = true; }
                }
            }
        }

        public sealed override String ToString()
        {
            return (W.ToString());
        }
        
        /// <summary>
        /// Throwaway instance used only to reach MonitorAttr's instance TryParse.
        /// </summary>
        public static Boolean TryParse(string s_, out MonitorAttr result_)
        {
            return (new MonitorAttr().TryParse(s_, out result_));
        }
        
        private MonitorAttr _W;
    }

    // Generic base class for CRT Monitor Attr
    [Serializable()]
    public abstract class SPropertySetting_MonitorAttr
    : SProperty
    {
        /// <summary>
        /// Current and Default holders mark HasUpdated and Requested marks HasChanges; the first
        /// two are returned through out parameters because Current and Default have no setters.
        /// </summary>
        protected SPropertySetting_MonitorAttr(out _MonitorAttr_ current_, out _MonitorAttr_ default_
        , _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(name_, hasChanges_, hasUpdated_)
        {
            current_ = _Current = new _MonitorAttr_(HasUpdated);
            default_ = _Default = new _MonitorAttr_(HasUpdated);
            _Requested = new _MonitorAttr_(HasChanges);
            _Client = new MonitorAttr();
        }

        /// <summary>
        /// Shares the cousin's holder objects, so Current, Default and Requested are the same
        /// holders on both properties; Client is separate.
        /// </summary>
        protected SPropertySetting_MonitorAttr(out _MonitorAttr_ current_, out _MonitorAttr_ default_,
        SPropertySetting_MonitorAttr cousin_)
        : base(cousin_, true)
        {
            current_ = _Current = cousin_._Current;
            default_ = _Default = cousin_._Default;
            _Requested = cousin_._Requested;
            _Client = new MonitorAttr();
        }

        /// <summary>
        /// Builds new holders copied from old_'s; Client is reset to a new MonitorAttr.
        /// </summary>
        protected SPropertySetting_MonitorAttr(SPropertySetting_MonitorAttr old_)
        : base(old_, false)
        {
            _Current = new _MonitorAttr_(old_._Current);
            _Default = new _MonitorAttr_(old_._Default);
            _Requested = new _MonitorAttr_(old_._Requested);
            _Client = new MonitorAttr();
        }

        /// <summary>
        /// Always accepts; the sealed SMonitorAttr_Control adds no override.
        /// </summary>
        protected virtual Boolean Validate(MonitorAttr source_)
        {
            return (true);
        }

        public virtual MonitorAttr Current
        {
            get { return (_Current.W); }
        }

        public virtual MonitorAttr Default
        {
            get { return (_Default.W); }
        }

        public virtual MonitorAttr Client
        {
            get { return (_Client); }
            set
            {
                if (Validate(value))
                {
                    _Client.CloneInfo(value);
                }
            }
        }

        /// <summary>
        /// A value that Validate rejects is dropped; an accepted one raises HasChanges only if it
        /// differs.
        /// </summary>
        public virtual MonitorAttr Requested
        {
            get { return (_Requested.W); }
            set
            {
                if (Validate(value))
                {
                    _Requested.W = value;
                }
            }
        }

        /// <summary>
        /// True while Requested and Current differ under MonitorAttr's == operator.
        /// </summary>
        public sealed override Boolean UnApplied()
        {
            return (!(Current == Requested));
        }
        public sealed override Boolean AtDefault()
        {
            return (Default == Requested);
        }

        #region IDataObject overrides
        // <current>
        public override String CurrentValue
        {
            get { return (Current.ToString()); }
        }

        // <default>
        public override String DefaultValue
        {
            get { return (Default.ToString()); }
        }

        // <client>
        public override String ClientValue
        {
            get { return (Client.ToString()); }
        }

        // <requested>
        public sealed override String RequestedValue
        {
            get { return (_Requested.ToString()); }
            set
            {
                MonitorAttr result;
                // Text that fails to parse leaves Requested as it was.
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._MonitorAttr_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }
        
        // Reference the _value_.ToString() method
        public override string Value
        {
            // Returns the same text as RequestedValue.
            get { return (RequestedValue); }
            set
            {
                MonitorAttr result;
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._MonitorAttr_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }

        private _MonitorAttr_ _Current;
        private _MonitorAttr_ _Default;
        /// <summary>
        /// Plain MonitorAttr; Client writes are not tracked by any flag.
        /// </summary>
        private MonitorAttr _Client;
        private _MonitorAttr_ _Requested;
        
        #endregion IDataObject overrides
    }

    /**************************************************************************/

    // Holder for a ScreenPosition value
    [Serializable()]
    public sealed class _ScreenPosition_
    : _value_
    {
        /// <summary>
        /// The flag is required here; a null one is reported before the ScreenPosition is built.
        /// </summary>
        public _ScreenPosition_(_boolean_ dirty_)
        : base(dirty_)
        {
            if (dirty == null)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = new ScreenPosition();
        }

        /// <summary>
        /// No flag, so W writes on this holder are never marked.
        /// </summary>
        public _ScreenPosition_()
        : base((_boolean_)null)
        {
            _W = new ScreenPosition();
        }

        /// <summary>
        /// Builds a new ScreenPosition from old_.W.
        /// </summary>
        public _ScreenPosition_(_ScreenPosition_ old_)
        : base(old_)
        {
            _W = new ScreenPosition(old_.W);
        }

        public ScreenPosition W
        {
            get { return (_W); }
            set
            {
                // Equal values are skipped, so the flag rises only on a real change.
                if (!_W.Equals(value))
                {
                    _W.CloneInfo(value);
                    if (dirty != null) { dirty.W = true; }
                }
            }
        }

        public sealed override String ToString()
        {
            return (W.ToString());
        }
        
        /// <summary>
        /// The parsed value is returned only through result_; the new instance is discarded.
        /// </summary>
        public static Boolean TryParse(string s_, out ScreenPosition result_)
        {
            return (new ScreenPosition().TryParse(s_, out result_));
        }
        
        private ScreenPosition _W;
    }

    // Generic base class for CRT ScreenPosition
    [Serializable()]
    public abstract class SPropertySetting_ScreenPosition
    : SProperty
    {
        /// <summary>
        /// Same wiring as the other settings: Current and Default mark HasUpdated and Requested
        /// marks HasChanges, and the Current and Default holders go back to the creator.
        /// </summary>
        protected SPropertySetting_ScreenPosition(out _ScreenPosition_ current_, out _ScreenPosition_ default_
        , _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(name_, hasChanges_, hasUpdated_)
        {
            current_ = _Current = new _ScreenPosition_(HasUpdated);
            default_ = _Default = new _ScreenPosition_(HasUpdated);
            _Requested = new _ScreenPosition_(HasChanges);
            _Client = new ScreenPosition();
        }

        /// <summary>
        /// Shares all three holders with cousin_, so a request made on either property is visible
        /// on both.
        /// </summary>
        protected SPropertySetting_ScreenPosition(out _ScreenPosition_ current_, out _ScreenPosition_ default_,
        SPropertySetting_ScreenPosition cousin_)
        : base(cousin_, true)
        {
            current_ = _Current = cousin_._Current;
            default_ = _Default = cousin_._Default;
            _Requested = cousin_._Requested;
            _Client = new ScreenPosition();
        }

        /// <summary>
        /// Copies each holder so the new property changes independently of old_; Client starts
        /// fresh.
        /// </summary>
        protected SPropertySetting_ScreenPosition(SPropertySetting_ScreenPosition old_)
        : base(old_, false)
        {
            _Current = new _ScreenPosition_(old_._Current);
            _Default = new _ScreenPosition_(old_._Default);
            _Requested = new _ScreenPosition_(old_._Requested);
            _Client = new ScreenPosition();
        }

        /// <summary>
        /// Default hook accepts everything; nothing in SScreenPosition_Control overrides it.
        /// </summary>
        protected virtual Boolean Validate(ScreenPosition source_)
        {
            return (true);
        }

        public virtual ScreenPosition Current
        {
            get { return (_Current.W); }
        }

        public virtual ScreenPosition Default
        {
            get { return (_Default.W); }
        }

        public virtual ScreenPosition Client
        {
            get { return (_Client); }
            set
            {
                if (Validate(value))
                {
                    _Client.CloneInfo(value);
                }
            }
        }

        /// <summary>
        /// Validate runs first; the holder then decides whether HasChanges is raised.
        /// </summary>
        public virtual ScreenPosition Requested
        {
            get { return (_Requested.W); }
            set
            {
                if (Validate(value))
                {
                    _Requested.W = value;
                }
            }
        }

        /// <summary>
        /// Uses ScreenPosition's == operator between Current and Requested.
        /// </summary>
        public sealed override Boolean UnApplied()
        {
            return (!(Current == Requested));
        }
        public sealed override Boolean AtDefault()
        {
            return (Default == Requested);
        }

        #region IDataObject overrides
        // <current>
        public override String CurrentValue
        {
            get { return (Current.ToString()); }
        }

        // <default>
        public override String DefaultValue
        {
            get { return (Default.ToString()); }
        }

        // <client>
        public override String ClientValue
        {
            get { return (Client.ToString()); }
        }

        // <requested>
        public sealed override String RequestedValue
        {
            get { return (_Requested.ToString()); }
            set
            {
                ScreenPosition result;
                // Unparsable text is ignored without reporting.
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._ScreenPosition_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }
        
        // Reference the _value_.ToString() method
        public override string Value
        {
            // Same parse-and-assign path as RequestedValue.
            get { return (RequestedValue); }
            set
            {
                ScreenPosition result;
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._ScreenPosition_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }

        private _ScreenPosition_ _Current;
        private _ScreenPosition_ _Default;
        /// <summary>
        /// Not wrapped in a holder, so it raises no flag.
        /// </summary>
        private ScreenPosition _Client;
        private _ScreenPosition_ _Requested;
        
        #endregion IDataObject overrides
    }

    /**************************************************************************/

    // Holder for a ScreenSize value
    [Serializable()]
    public sealed class _ScreenSize_
    : _value_
    {
        /// <summary>
        /// Requires the flag, and a missing one is reported before the ScreenSize is created.
        /// </summary>
        public _ScreenSize_(_boolean_ dirty_)
        : base(dirty_)
        {
            if (dirty == null)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = new ScreenSize();
        }

        /// <summary>
        /// Untracked holder with a null flag.
        /// </summary>
        public _ScreenSize_()
        : base((_boolean_)null)
        {
            _W = new ScreenSize();
        }

        /// <summary>
        /// New ScreenSize built from old_.W.
        /// </summary>
        public _ScreenSize_(_ScreenSize_ old_)
        : base(old_)
        {
            _W = new ScreenSize(old_.W);
        }

        public ScreenSize W
        {
            get { return (_W); }
            set
            {
                // No write and no flag when the new ScreenSize is Equal to the held one.
                if (!_W.Equals(value))
                {
                    _W.CloneInfo(value);
                    if (dirty != null) { dirty.W = true; }
                }
            }
        }

        public sealed override String ToString()
        {
            return (W.ToString());
        }
        
        /// <summary>
        /// Delegates to ScreenSize's instance TryParse on a throwaway object.
        /// </summary>
        public static Boolean TryParse(string s_, out ScreenSize result_)
        {
            return (new ScreenSize().TryParse(s_, out result_));
        }
        
        private ScreenSize _W;
    }

    // Generic base class for CRT ScreenSize
    [Serializable()]
    public abstract class SPropertySetting_ScreenSize
    : SProperty
    {
        /// <summary>
        /// HasUpdated is tied to Current and Default, and HasChanges to Requested; both flags come
        /// from the base, which runs first.
        /// </summary>
        protected SPropertySetting_ScreenSize(out _ScreenSize_ current_, out _ScreenSize_ default_
        , _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(name_, hasChanges_, hasUpdated_)
        {
            current_ = _Current = new _ScreenSize_(HasUpdated);
            default_ = _Default = new _ScreenSize_(HasUpdated);
            _Requested = new _ScreenSize_(HasChanges);
            _Client = new ScreenSize();
        }

        /// <summary>
        /// Holder objects are taken from cousin_ itself, not copied.
        /// </summary>
        protected SPropertySetting_ScreenSize(out _ScreenSize_ current_, out _ScreenSize_ default_,
        SPropertySetting_ScreenSize cousin_)
        : base(cousin_, true)
        {
            current_ = _Current = cousin_._Current;
            default_ = _Default = cousin_._Default;
            _Requested = cousin_._Requested;
            _Client = new ScreenSize();
        }

        /// <summary>
        /// Independent copies of the three holders; Client is not carried over.
        /// </summary>
        protected SPropertySetting_ScreenSize(SPropertySetting_ScreenSize old_)
        : base(old_, false)
        {
            _Current = new _ScreenSize_(old_._Current);
            _Default = new _ScreenSize_(old_._Default);
            _Requested = new _ScreenSize_(old_._Requested);
            _Client = new ScreenSize();
        }

        /// <summary>
        /// Accepts every ScreenSize unless a subclass overrides it, and SScreenSize_Control does
        /// not.
        /// </summary>
        protected virtual Boolean Validate(ScreenSize source_)
        {
            return (true);
        }

        public virtual ScreenSize Current
        {
            get { return (_Current.W); }
        }

        public virtual ScreenSize Default
        {
            get { return (_Default.W); }
        }

        public virtual ScreenSize Client
        {
            get { return (_Client); }
            set
            {
                if (Validate(value))
                {
                    _Client.CloneInfo(value);
                }
            }
        }

        /// <summary>
        /// A request that passes Validate and differs from the held value raises HasChanges.
        /// </summary>
        public virtual ScreenSize Requested
        {
            get { return (_Requested.W); }
            set
            {
                if (Validate(value))
                {
                    _Requested.W = value;
                }
            }
        }

        /// <summary>
        /// Reports a pending request while Requested and Current differ under ScreenSize's ==
        /// operator.
        /// </summary>
        public sealed override Boolean UnApplied()
        {
            return (!(Current == Requested));
        }
        public sealed override Boolean AtDefault()
        {
            return (Default == Requested);
        }

        #region IDataObject overrides
        // <current>
        public override String CurrentValue
        {
            get { return (Current.ToString()); }
        }

        // <default>
        public override String DefaultValue
        {
            get { return (Default.ToString()); }
        }

        // <client>
        public override String ClientValue
        {
            get { return (Client.ToString()); }
        }

        // <requested>
        public sealed override String RequestedValue
        {
            get { return (_Requested.ToString()); }
            set
            {
                ScreenSize result;
                // A failed parse keeps the earlier request.
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._ScreenSize_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }
        
        // Reference the _value_.ToString() method
        public override string Value
        {
            // Returns the text of the Requested holder, via RequestedValue.
            get { return (RequestedValue); }
            set
            {
                ScreenSize result;
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._ScreenSize_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }

        private _ScreenSize_ _Current;
        private _ScreenSize_ _Default;
        /// <summary>
        /// Plain field with no change tracking.
        /// </summary>
        private ScreenSize _Client;
        private _ScreenSize_ _Requested;
        
        #endregion IDataObject overrides
    }

    /**************************************************************************/

    // Holder for a Sync value
    [Serializable()]
    public sealed class _Sync_
    : _value_
    {
        /// <summary>
        /// The flag must be present; otherwise it is reported before the Sync is created.
        /// </summary>
        public _Sync_(_boolean_ dirty_)
        : base(dirty_)
        {
            if (dirty == null)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = new Sync();
        }

        /// <summary>
        /// Null flag, so changes are never marked.
        /// </summary>
        public _Sync_()
        : base((_boolean_)null)
        {
            _W = new Sync();
        }

        /// <summary>
        /// Builds a new Sync from old_.W.
        /// </summary>
        public _Sync_(_Sync_ old_)
        : base(old_)
        {
            _W = new Sync(old_.W);
        }

        public Sync W
        {
            get { return (_W); }
            set
            {
                // Skips equal values, so setting the same Sync twice marks the flag at most once.
                if (!_W.Equals(value))
                {
                    _W.CloneInfo(value);
                    if (dirty != null) { dirty.W = true; }
                }
            }
        }

        public sealed override String ToString()
        {
            return (W.ToString());
        }
        
        /// <summary>
        /// Parsing goes through a temporary Sync instance.
        /// </summary>
        public static Boolean TryParse(string s_, out Sync result_)
        {
            return (new Sync().TryParse(s_, out result_));
        }
        
        private Sync _W;
    }

    // Generic base class for CRT Sync
    [Serializable()]
    public abstract class SPropertySetting_Sync
    : SProperty
    {
        /// <summary>
        /// Builds the three tracked holders plus an untracked Client, handing Current and Default
        /// back to the creator.
        /// </summary>
        protected SPropertySetting_Sync(out _Sync_ current_, out _Sync_ default_
        , _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(name_, hasChanges_, hasUpdated_)
        {
            current_ = _Current = new _Sync_(HasUpdated);
            default_ = _Default = new _Sync_(HasUpdated);
            _Requested = new _Sync_(HasChanges);
            _Client = new Sync();
        }

        /// <summary>
        /// Aliases the cousin's holders, so both properties read and write the same Sync holders.
        /// </summary>
        protected SPropertySetting_Sync(out _Sync_ current_, out _Sync_ default_,
        SPropertySetting_Sync cousin_)
        : base(cousin_, true)
        {
            current_ = _Current = cousin_._Current;
            default_ = _Default = cousin_._Default;
            _Requested = cousin_._Requested;
            _Client = new Sync();
        }

        /// <summary>
        /// Separate holder copies; Client reset.
        /// </summary>
        protected SPropertySetting_Sync(SPropertySetting_Sync old_)
        : base(old_, false)
        {
            _Current = new _Sync_(old_._Current);
            _Default = new _Sync_(old_._Default);
            _Requested = new _Sync_(old_._Requested);
            _Client = new Sync();
        }

        /// <summary>
        /// Always true here; SSync_Control keeps this default.
        /// </summary>
        protected virtual Boolean Validate(Sync source_)
        {
            return (true);
        }

        public virtual Sync Current
        {
            get { return (_Current.W); }
        }

        public virtual Sync Default
        {
            get { return (_Default.W); }
        }

        public virtual Sync Client
        {
            get { return (_Client); }
            set
            {
                if (Validate(value))
                {
                    _Client.CloneInfo(value);
                }
            }
        }

        /// <summary>
        /// Validated writes go to the holder, which marks HasChanges only on a change.
        /// </summary>
        public virtual Sync Requested
        {
            get { return (_Requested.W); }
            set
            {
                if (Validate(value))
                {
                    _Requested.W = value;
                }
            }
        }

        /// <summary>
        /// Pending while Current and Requested differ under Sync's == operator.
        /// </summary>
        public sealed override Boolean UnApplied()
        {
            return (!(Current == Requested));
        }
        public sealed override Boolean AtDefault()
        {
            return (Default == Requested);
        }

        #region IDataObject overrides
        // <current>
        public override String CurrentValue
        {
            get { return (Current.ToString()); }
        }

        // <default>
        public override String DefaultValue
        {
            get { return (Default.ToString()); }
        }

        // <client>
        public override String ClientValue
        {
            get { return (Client.ToString()); }
        }

        // <requested>
        public sealed override String RequestedValue
        {
            get { return (_Requested.ToString()); }
            set
            {
                Sync result;
                // Nothing changes when the text does not parse.
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._Sync_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }
        
        // Reference the _value_.ToString() method
        public override string Value
        {
            // Mirrors RequestedValue in both directions.
            get { return (RequestedValue); }
            set
            {
                Sync result;
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._Sync_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }

        private _Sync_ _Current;
        private _Sync_ _Default;
        /// <summary>
        /// Not tracked by any flag.
        /// </summary>
        private Sync _Client;
        private _Sync_ _Requested;
        
        #endregion IDataObject overrides
    }

    /**************************************************************************/

    // Holder for a TroubleShoot value
    [Serializable()]
    public sealed class _TroubleShoot_
    : _value_
    {
        /// <summary>
        /// A missing flag is reported before the TroubleShoot is created.
        /// </summary>
        public _TroubleShoot_(_boolean_ dirty_)
        : base(dirty_)
        {
            if (dirty == null)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = new TroubleShoot();
        }

        /// <summary>
        /// Untracked holder with a null flag.
        /// </summary>
        public _TroubleShoot_()
        : base((_boolean_)null)
        {
            _W = new TroubleShoot();
        }

        public _TroubleShoot_(_TroubleShoot_ old_)
        : base(old_)
        {
            // Assigns old_.W directly, where the other holders' copy constructors build a new
            // value from it.
            _W = old_.W;
        }

        public TroubleShoot W
        {
            get { return (_W); }
            set
            {
                // Writes only when the value is not Equal to the held one, then marks the flag if
                // there is one.
                if (!_W.Equals(value))
                {
                    _W.CloneInfo(value);
                    if (dirty != null) { dirty.W = true; }
                }
            }
        }

        public sealed override String ToString()
        {
            return (W.ToString());
        }
        
        /// <summary>
        /// The parsed TroubleShoot comes back only through result_.
        /// </summary>
        public static Boolean TryParse(string s_, out TroubleShoot result_)
        {
            return (new TroubleShoot().TryParse(s_, out result_));
        }
        
        private TroubleShoot _W;
    }

    // Generic base class for CRT TroubleShoot
    [Serializable()]
    public abstract class SPropertySetting_TroubleShoot
    : SProperty
    {
        /// <summary>
        /// Current and Default mark HasUpdated, Requested marks HasChanges, and the Current and
        /// Default holders are returned through out parameters.
        /// </summary>
        protected SPropertySetting_TroubleShoot(out _TroubleShoot_ current_, out _TroubleShoot_ default_
        , _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(name_, hasChanges_, hasUpdated_)
        {
            current_ = _Current = new _TroubleShoot_(HasUpdated);
            default_ = _Default = new _TroubleShoot_(HasUpdated);
            _Requested = new _TroubleShoot_(HasChanges);
            _Client = new TroubleShoot();
        }

        /// <summary>
        /// Shares cousin_'s holder objects; only Client is new.
        /// </summary>
        protected SPropertySetting_TroubleShoot(out _TroubleShoot_ current_, out _TroubleShoot_ default_,
        SPropertySetting_TroubleShoot cousin_)
        : base(cousin_, true)
        {
            current_ = _Current = cousin_._Current;
            default_ = _Default = cousin_._Default;
            _Requested = cousin_._Requested;
            _Client = new TroubleShoot();
        }

        /// <summary>
        /// Each holder is rebuilt through _TroubleShoot_'s copy constructor above, so how the value
        /// is carried over is decided there.
        /// </summary>
        protected SPropertySetting_TroubleShoot(SPropertySetting_TroubleShoot old_)
        : base(old_, false)
        {
            _Current = new _TroubleShoot_(old_._Current);
            _Default = new _TroubleShoot_(old_._Default);
            _Requested = new _TroubleShoot_(old_._Requested);
            _Client = new TroubleShoot();
        }

        /// <summary>
        /// Accepts every value; STroubleShoot_Control does not override it.
        /// </summary>
        protected virtual Boolean Validate(TroubleShoot source_)
        {
            return (true);
        }

        public virtual TroubleShoot Current
        {
            get { return (_Current.W); }
        }

        public virtual TroubleShoot Default
        {
            get { return (_Default.W); }
        }

        public virtual TroubleShoot Client
        {
            get { return (_Client); }
            set
            {
                if (Validate(value))
                {
                    _Client.CloneInfo(value);
                }
            }
        }

        /// <summary>
        /// Validated, then written through the holder so that HasChanges reflects a real change.
        /// </summary>
        public virtual TroubleShoot Requested
        {
            get { return (_Requested.W); }
            set
            {
                if (Validate(value))
                {
                    _Requested.W = value;
                }
            }
        }

        /// <summary>
        /// True while Current and Requested differ under TroubleShoot's == operator.
        /// </summary>
        public sealed override Boolean UnApplied()
        {
            return (!(Current == Requested));
        }
        public sealed override Boolean AtDefault()
        {
            return (Default == Requested);
        }

        #region IDataObject overrides
        // <current>
        public override String CurrentValue
        {
            get { return (Current.ToString()); }
        }

        // <default>
        public override String DefaultValue
        {
            get { return (Default.ToString()); }
        }

        // <client>
        public override String ClientValue
        {
            get { return (Client.ToString()); }
        }

        // <requested>
        public sealed override String RequestedValue
        {
            get { return (_Requested.ToString()); }
            set
            {
                TroubleShoot result;
                // Unparsable input leaves Requested untouched.
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._TroubleShoot_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }
        
        // Reference the _value_.ToString() method
        public override string Value
        {
            // Same path as RequestedValue.
            get { return (RequestedValue); }
            set
            {
                TroubleShoot result;
                if (VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared._TroubleShoot_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }

        private _TroubleShoot_ _Current;
        private _TroubleShoot_ _Default;
        /// <summary>
        /// Client is held bare, without change tracking.
        /// </summary>
        private TroubleShoot _Client;
        private _TroubleShoot_ _Requested;
        
        #endregion IDataObject overrides
    }

    #region Property Specializations
    /// <summary>
    /// Concrete MonitorInfo property whose constructors are internal, so only code in this assembly
    /// can create one; each constructor only forwards to the matching base constructor.
    /// </summary>
    [Serializable]
    public sealed class SMonitorInfo_Control
    : SPropertySetting_MonitorInfo
    {
        internal SMonitorInfo_Control(out _MonitorInfo_ current_, out _MonitorInfo_ default_,
        _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        /// <summary>
        /// Cousin form, typed so that only another SMonitorInfo_Control can be shared with.
        /// </summary>
        internal SMonitorInfo_Control(out _MonitorInfo_ current_, out _MonitorInfo_ default_,
        SMonitorInfo_Control cousin_)
        : base(out current_, out default_, cousin_)
        {
        }

        internal SMonitorInfo_Control(SMonitorInfo_Control old_)
        : base(old_)
        {
        }
    }

    /// <summary>
    /// Concrete MonitorAttr property; its internal constructors forward to the base unchanged.
    /// </summary>
    [Serializable]
    public sealed class SMonitorAttr_Control
    : SPropertySetting_MonitorAttr
    {
        internal SMonitorAttr_Control(out _MonitorAttr_ current_, out _MonitorAttr_ default_,
        _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SMonitorAttr_Control(out _MonitorAttr_ current_, out _MonitorAttr_ default_,
        SMonitorAttr_Control cousin_)
        : base(out current_, out default_, cousin_)
        {
        }

        internal SMonitorAttr_Control(SMonitorAttr_Control old_)
        : base(old_)
        {
        }
    }

    /// <summary>
    /// Concrete ScreenPosition property with internal, forwarding constructors.
    /// </summary>
    [Serializable]
    public sealed class SScreenPosition_Control
    : SPropertySetting_ScreenPosition
    {
        internal SScreenPosition_Control(out _ScreenPosition_ current_, out _ScreenPosition_ default_,
        _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SScreenPosition_Control(out _ScreenPosition_ current_, out _ScreenPosition_ default_,
        SScreenPosition_Control cousin_)
        : base(out current_, out default_, cousin_)
        {
        }

        internal SScreenPosition_Control(SScreenPosition_Control old_)
        : base(old_)
        {
        }
    }

    /// <summary>
    /// Concrete ScreenSize property with internal, forwarding constructors.
    /// </summary>
    [Serializable]
    public sealed class SScreenSize_Control
    : SPropertySetting_ScreenSize
    {
        internal SScreenSize_Control(out _ScreenSize_ current_, out _ScreenSize_ default_,
        _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SScreenSize_Control(out _ScreenSize_ current_, out _ScreenSize_ default_,
        SScreenSize_Control cousin_)
        : base(out current_, out default_, cousin_)
        {
        }

        internal SScreenSize_Control(SScreenSize_Control old_)
        : base(old_)
        {
        }
    }

    /// <summary>
    /// Concrete Sync property with internal, forwarding constructors.
    /// </summary>
    [Serializable]
    public sealed class SSync_Control
    : SPropertySetting_Sync
    {
        internal SSync_Control(out _Sync_ current_, out _Sync_ default_,
        _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SSync_Control(out _Sync_ current_, out _Sync_ default_,
        SSync_Control cousin_)
        : base(out current_, out default_, cousin_)
        {
        }

        internal SSync_Control(SSync_Control old_)
        : base(old_)
        {
        }
    }

    /// <summary>
    /// Concrete TroubleShoot property with internal, forwarding constructors; it inherits the
    /// base's always-true Validate.
    /// </summary>
    [Serializable]
    public sealed class STroubleShoot_Control
    : SPropertySetting_TroubleShoot
    {
        internal STroubleShoot_Control(out _TroubleShoot_ current_, out _TroubleShoot_ default_,
        _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
        : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal STroubleShoot_Control(out _TroubleShoot_ current_, out _TroubleShoot_ default_,
        STroubleShoot_Control cousin_)
        : base(out current_, out default_, cousin_)
        {
        }

        /// <summary>
        /// Copy form; holder copying is done by SPropertySetting_TroubleShoot's copy constructor.
        /// </summary>
        internal STroubleShoot_Control(STroubleShoot_Control old_)
        : base(old_)
        {
        }
    }
    #endregion Property Specializations
}
