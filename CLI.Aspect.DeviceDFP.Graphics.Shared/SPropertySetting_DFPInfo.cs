/*
 * Keeps DFP information as four values: current, default, requested and a client copy. _DFPInfo_
 * holds one value and raises its dirty flag only when a different value is cloned into it. The
 * property ties current and default to HasUpdated and requested to HasChanges, so editing the
 * request and receiving a new current value are tracked apart. Unlike the image-scale setting, no
 * value is filtered: Validate accepts everything and W has no mode check.
 */
using System;
using VELVIVEX.CLI.Foundation;
using System.Security.Permissions;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable()]
    public sealed class _DFPInfo_ : _value_
    {
        private DFPInfo _W;

        public _DFPInfo_(_boolean_ dirty_)
            : base((_boolean_)dirty_)
        {
            // Requires a flag; use the parameterless constructor for a holder that never reports
            // changes.
            if (dirty == null) Services.ReportNullArgumentAndThrowException("dirty");

            _W = new DFPInfo();
        }

        public _DFPInfo_() :
            base((_boolean_)null)
        {
            _W = new DFPInfo();
        }

        public _DFPInfo_(_DFPInfo_ old_) :
            base((_value_)old_)
        {
            _W = new DFPInfo(old_.W);
        }


        public DFPInfo W
        {
            get { return _W; }
            set
            {
                // An equal value is skipped, so assigning the held value again leaves the dirty
                // flag alone; a holder without a flag takes the new value quietly.
                if (!_W.Equals(value))
                {
                    _W.CloneInfo(value);

                    if (null != dirty)
                        dirty.W = true;
                }
            }
        }

        public sealed override string ToString()
        {
            return W.ToString();
        }

        public static bool TryParse(String s_, out DFPInfo result_)
        {
            return DFPInfo.TryParse(s_, out result_);
        }
    }

    //**********************************************
    [Serializable()]
    public abstract class SPropertySetting_DFPInfo : SProperty
    {
        /// <summary>
        /// Current and default raise HasUpdated and requested raises HasChanges; client is a bare
        /// value with no flag.
        /// </summary>
        private _DFPInfo_ _Current;
        private _DFPInfo_ _Default;
        private DFPInfo _Client;
        private _DFPInfo_ _Requested;

        public SPropertySetting_DFPInfo(out _DFPInfo_ current_, out _DFPInfo_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            // Hands the same holders out through current_ and default_. Since Current and Default
            // have no setters, code that wants to change them writes W on these holders.
            current_ = _Current = new _DFPInfo_(HasUpdated);
            default_ = _Default = new _DFPInfo_(HasUpdated);
            _Requested = new _DFPInfo_(HasChanges);
            _Client = new DFPInfo();
        }

        /// <summary>
        /// Shares current, default and requested with the cousin, so changes through either show in
        /// both; client starts fresh and stays per instance.
        /// </summary>
        public SPropertySetting_DFPInfo(out _DFPInfo_ current_, out _DFPInfo_ default_, SPropertySetting_DFPInfo cousin_)
            : base((SProperty)cousin_, true)
        {
            _Current = cousin_._Current;
            current_ = _Current;
            _Default = cousin_._Default;
            default_ = _Default;
            _Requested = cousin_._Requested;
            _Client = new DFPInfo();
        }

        /// <summary>
        /// Separate holders are built from old_'s values, so later edits do not reach old_; client
        /// is not copied.
        /// </summary>
        public SPropertySetting_DFPInfo(SPropertySetting_DFPInfo old_) :
            base((SProperty)old_, false)
        {
            _Current = new _DFPInfo_(old_._Current);
            _Default = new _DFPInfo_(old_._Default);
            _Requested = new _DFPInfo_(old_._Requested);
            _Client = new DFPInfo();
        }

        /// <summary>
        /// Accepts every DFPInfo, so the Client and Requested setters take any value.
        /// </summary>
        private bool Validate(DFPInfo Source)
        {
            bool bRet = true;
            return bRet;
        }

        public virtual DFPInfo Current
        {
            get
            {
                return _Current.W;
            }
        }

        public virtual DFPInfo Default
        {
            get
            {
                return _Default.W;
            }
        }

        public virtual DFPInfo Client
        {
            get
            {
                return _Client;
            }
            set
            {
                if (Validate(value)) _Client.CloneInfo(value);
            }
        }

        public virtual DFPInfo Requested
        {
            get
            {
                return _Requested.W;
            }
            set
            {
                if (Validate(value)) _Requested.W = value;
            }
        }


        /// <summary>
        /// True while requested and current differ under DFPInfo's != operator.
        /// </summary>
        public override bool UnApplied()
        {
            return (Current != Requested);
        }

        /// <summary>
        /// Returns true when Requested equals Default.
        /// </summary>
        public override bool AtDefault()
        {
            return (Default == Requested);
        }

        public override String CurrentValue
        {
            get
            {
                return Current.ToString();
            }
        }

        public override String DefaultValue
        {
            get
            {
                return Default.ToString();
            }
        }

        public override String ClientValue
        {
            get
            {
                return Client.ToString();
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
                DFPInfo temp;
                // A parse failure is dropped silently, leaving Requested as it was; a parsed value
                // is cloned in and raises HasChanges if it differs.
                if (_DFPInfo_.TryParse(value, out temp))
                    Requested = temp;
            }
        }

        public override string Value
        {
            get
            {
                // Same text as RequestedValue, and both setters parse the same way.
                return RequestedValue.ToString();
            }
            set
            {
                DFPInfo temp;
                if (_DFPInfo_.TryParse(value, out temp))
                    Requested = temp;
            }
        }
    }
    /// <summary>
    /// Sealed concrete setting with internal constructors, each forwarding to the matching base
    /// constructor.
    /// </summary>
    [Serializable()]
    public sealed class SDFPInfo_Control : SPropertySetting_DFPInfo
    {
        internal SDFPInfo_Control(out _DFPInfo_ current_, out _DFPInfo_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) : base(out current_, out default_, hasChanges_, hasUpdated_, name_) { }

        internal SDFPInfo_Control(out _DFPInfo_ current_, out _DFPInfo_ default_, SDFPInfo_Control cousin_) : base(out current_, out default_, (SPropertySetting_DFPInfo)cousin_) { }

        internal SDFPInfo_Control(SDFPInfo_Control old_) :
            base((SPropertySetting_DFPInfo)old_) { }
    }
}
