using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU.Graphics.Shared
{
    [Serializable]
    public sealed class _MultiVPUInfo_ : _value_
    {
        private MultiVPUInfo _W;

        /// <summary>
        /// Default _MultiVPUInfo_ constructor
        /// </summary>
        /// <param name="dirty_"></param>
        public _MultiVPUInfo_(_boolean_ dirty_)
            : base(dirty_)
        {
            // The base constructor has already stored dirty_, so the check runs on the stored
            // flag. A null flag throws here, while the parameterless constructor deliberately
            // allows null.
            if (null == (object)dirty) { Services.ReportNullArgumentAndThrowException("dirty"); }
            // W is created once and then only updated in place by the setter, so callers holding
            // the W reference always see later updates.
            _W = new MultiVPUInfo();
        }

        /// <summary>
        /// Default _MultiVPUInfo_ constructor
        /// </summary>
        public _MultiVPUInfo_()
            : base((_boolean_)null)
        {
            _W = new MultiVPUInfo();
        }

        /// <summary>
        /// Copy _MultiVPUInfo_ object.
        /// </summary>
        /// <param name="old_"></param>
        public _MultiVPUInfo_(_MultiVPUInfo_ old_)
            : base(old_)
        {
            // This is a separate MultiVPUInfo, so changing the copy's W never touches old_.W.
            _W = new MultiVPUInfo(old_.W);
        }

        public MultiVPUInfo W
        {
            get
            {
                return _W;
            }

            set
            {
                // The dirty flag is raised only on a real change. Assigning an equal value leaves
                // it untouched.
                if (!_W.Equals(value))
                {
                    // The value is copied into the existing instance rather than replacing the
                    // reference. This keeps the object returned earlier by W (and by Current,
                    // Default or Requested) live.
                    _W.CloneInfo(value);
                    // The flag is null when built by the parameterless constructor, and then no
                    // change is reported.
                    if (null != (object)dirty) { dirty.W = true; }
                }
            }
        }

        /// <summary>
        /// overriding value.ToString() virtual function.
        /// </summary>
        /// <returns></returns>
        public sealed override String ToString()
        {
            return W.ToString();
        }

        /// <summary>
        /// Pass back a property as MultiVPUInfo type
        /// </summary>
        /// <param name="s_"></param>
        /// <param name="result_"></param>
        /// <returns></returns>
        public static bool TryParse(string s_, out MultiVPUInfo result_)
        {
            return MultiVPUInfo.TryParse(s_, out result_);
        }
    }

    [Serializable]
    public abstract class SPropertySetting_MultiVPUInfo : SProperty
    {
        private _MultiVPUInfo_ _Current;
        private _MultiVPUInfo_ _Default;
        private MultiVPUInfo _Client;
        private _MultiVPUInfo_ _Requested;

        /// <summary>
        /// SPropertySetting_MultiVPUInfo constructor.  out parameters are read only.
        /// </summary>
        /// <param name="current_"></param>
        /// <param name="default_"></param>
        /// <param name="hasChanges_"></param>
        /// <param name="hasUpdated_"></param>
        /// <param name="name_"></param>
        protected SPropertySetting_MultiVPUInfo(out _MultiVPUInfo_ current_, out _MultiVPUInfo_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            // Current and default both report to hasUpdated_, while requested reports to
            // hasChanges_. A service-side write to current_ or default_ therefore marks an update,
            // and a client request marks a change.
            _Current = new _MultiVPUInfo_(hasUpdated_);
            // The out parameters hand the owner the same wrappers this property reads. Writing
            // through them is how Current and Default get filled.
            current_ = _Current;
            _Default = new _MultiVPUInfo_(hasUpdated_);
            default_ = _Default;
            _Requested = new _MultiVPUInfo_(hasChanges_);
            // Client is never tied to a dirty flag, so editing it marks nothing.
            _Client = new MultiVPUInfo();
        }

        /// <summary>
        /// SPropertySetting_MultiVPUInfo constructor.  out parameters are read only.
        /// </summary>
        /// <param name="current_"></param>
        /// <param name="default_"></param>
        /// <param name="cousin_"></param>
        protected SPropertySetting_MultiVPUInfo(out _MultiVPUInfo_ current_, out _MultiVPUInfo_ default_, SPropertySetting_MultiVPUInfo cousin_)
            : base(cousin_, true)
        {
            // A cousin shares current, default and requested with cousin_, so a request made
            // through either one is seen by both. Only Client stays private to each instance.
            _Current = cousin_._Current;
            current_ = _Current;
            _Default = cousin_._Default;
            default_ = _Default;
            _Requested = cousin_._Requested;
            _Client = new MultiVPUInfo();
        }

        /// <summary>
        /// Copy SPropertySetting_MultiVPUInfo constructor.
        /// </summary>
        /// <param name="old_"></param>
        protected SPropertySetting_MultiVPUInfo(SPropertySetting_MultiVPUInfo old_)
            : base(old_, false)
        {
            // Unlike the cousin constructor, this one copies every wrapper, so the new property is
            // fully independent of old_.
            _Current = new _MultiVPUInfo_(old_._Current);
            _Default = new _MultiVPUInfo_(old_._Default);
            _Requested = new _MultiVPUInfo_(old_._Requested);
            _Client = new MultiVPUInfo();
        }

        /// <summary>
        /// Returns true by default. A derived class returning false makes the Client and Requested
        /// setters silently drop the value, with no exception.
        /// </summary>
        protected virtual bool Validate(MultiVPUInfo Source) { return true; }

        /// <summary>
        /// CGet at the service value of this  property
        /// </summary>
        public virtual MultiVPUInfo Current { get { return _Current.W; } }

        /// <summary>
        /// CGet at the hardware default value of this  property
        /// </summary>
        public virtual MultiVPUInfo Default { get { return _Default.W; } }

        /// <summary>
        /// Used by a client shell to hold a speculative value of this control property while a dialog is open.
        /// </summary>
        public virtual MultiVPUInfo Client
        {
            get { return _Client; }
            set
            {
                // A rejected value leaves Client unchanged.
                if (Validate(value))
                {
                    // The value is copied, so later edits to the caller's object do not reach
                    // Client.
                    _Client.CloneInfo(value);
                }
            }
        }

        /// <summary>
        /// Set this to modify this control property. The client will receive a PostServe to the Neighbors of this control property for which a server is registered.
        /// </summary>
        public virtual MultiVPUInfo Requested
        {
            get { return _Requested.W; }
            set
            {
                if (Validate(value))
                {
                    // The value goes through the wrapper setter, which raises hasChanges_ only
                    // when it differs from the current request.
                    _Requested.W = value;
                }
            }
        }

        /// <summary>
        /// Is true if current does not match requested.
        /// </summary>
        /// <returns></returns>
        public override bool UnApplied()
        {
            // This uses the two-argument Equals while AtDefault uses the one-argument form. The
            // two checks may compare differently, so check both overloads before swapping one for
            // the other.
            return !Current.Equals(Requested, true);
        }

        /// <summary>
        /// Is true if default matches requested.
        /// </summary>
        /// <returns></returns>
        public override bool AtDefault()
        {
            return Default.Equals(Requested);
        }

        /// <summary>
        /// Shell may set this value to expose or populate the test spec on a command line or batch file
        /// </summary>
        public sealed override string Value
        {
            // Reading returns the requested value's text, so Value reads back what was set through
            // it.
            get { return RequestedValue; }
            set
            {
                MultiVPUInfo vout;
                // Text that fails to parse is ignored and the previous request stays in place. A
                // bad command-line value gives no error here.
                if (_MultiVPUInfo_.TryParse(value, out vout))
            { Requested = vout; }
            }
        }

        /// <summary>
        /// Use to display the value of the control.current type
        /// </summary>
        public sealed override string CurrentValue
        {
            get
            {
                return _Current.ToString();
            }
        }

        /// <summary>
        /// Use to display the value of the control.default type
        /// </summary>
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

        /// <summary>
        /// Use to display the value of the control.requested type
        /// </summary>
        public sealed override string RequestedValue
        {
            get
            {
                return _Requested.ToString();
            }
            set
            {
                MultiVPUInfo vout;
                // Same parsing rule as Value. Unparseable text leaves Requested unchanged.
                if (_MultiVPUInfo_.TryParse(value, out vout))
            { Requested = vout; }
            }
        }
    }

    [Serializable]
    public sealed class SMultiVPUInfo_Control : SPropertySetting_MultiVPUInfo
    {
        /// <summary>
        /// Use to construct a SMultiVPUInfo_Control property.  out parameters are read only.
        /// </summary>
        /// <param name="current_"></param>
        /// <param name="default_"></param>
        /// <param name="hasChanges_"></param>
        /// <param name="hasUpdated_"></param>
        /// <param name="name_"></param>
        internal SMultiVPUInfo_Control
            (
            out _MultiVPUInfo_ current_,
            out _MultiVPUInfo_ default_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_)
            :
            base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        { }

        /// <summary>
        /// Copy constructor, but current and default are out parameters
        /// </summary>
        /// <param name="current_"></param>
        /// <param name="default_"></param>
        /// <param name="cousin_"></param>
        internal SMultiVPUInfo_Control
            (
            out _MultiVPUInfo_ current_,
            out _MultiVPUInfo_ default_,
            SMultiVPUInfo_Control cousin_)
            :
            base(out current_, out default_, cousin_)
        { }


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="old_"></param>
        internal SMultiVPUInfo_Control
            (
            SMultiVPUInfo_Control old_
            )
            :
            base(old_)
        { }
    }

    [Serializable]
    public sealed class SMultiVPUInfo : SFeature
    {
        /// <summary>
        /// Public constant text of FeatureName
        /// </summary>
        public static readonly string FeatureName = "MultiVPUInfo";

        /// <summary>
        /// Get at the control of this property
        /// </summary>
        public readonly SMultiVPUInfo_Control Control;

        /// <summary>
        /// Use to construct a SMultiVPUInfo property
        /// </summary>
        /// <param name="current_"></param>
        /// <param name="default_"></param>
        /// <param name="usability_"></param>
        /// <param name="hasChanges_"></param>
        /// <param name="hasUpdated_"></param>
        /// <param name="name_"></param>
        internal SMultiVPUInfo
            (
            out _MultiVPUInfo_ current_,
            out _MultiVPUInfo_ default_,
            out _Usability_ usability_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_) :
            base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            // The feature passes its own flags down, so the control's wrappers report to the same
            // hasChanges_ and hasUpdated_ as the feature.
            Control = new SMultiVPUInfo_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
            // Control is the only property this feature exposes.
            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// Copy constructor, but with current, default having out read-only access
        /// </summary>
        /// <param name="current_"></param>
        /// <param name="default_"></param>
        /// <param name="usability_"></param>
        /// <param name="cousin_"></param>
        internal SMultiVPUInfo
            (
            out _MultiVPUInfo_ current_,
            out _MultiVPUInfo_ default_,
            out _Usability_ usability_,
            SMultiVPUInfo cousin_) :
            base(out usability_, cousin_)
        {
            // A cousin feature shares the control's current, default and requested wrappers with
            // cousin_.Control.
            Control = new SMultiVPUInfo_Control(out current_, out default_, cousin_.Control);
            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="old_"></param>
        internal SMultiVPUInfo(SMultiVPUInfo old_)
            : base(old_)
        {
            // A copied feature gets its own independent copy of the control's values.
            Control = new SMultiVPUInfo_Control(old_.Control);
            _SProperties = new SProperty[] { Control };

        }
    }
}
