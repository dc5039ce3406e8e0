/*
 * Keeps a troubleshoot value as current, default, requested and client copies. _TroubleShoot_
 * holds one value and raises its dirty flag only when a different value is cloned in.
 * SPropertySetting_TroubleShoot wires current and default to HasUpdated and requested to
 * HasChanges, and its protected constructors are reached through STroubleShoot_Control. Strings
 * reach Requested through TryParse, and Validate lets every parsed value through.
 */
using System;
using VELVIVEX.CLI.Foundation;
using System.Security.Permissions;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable()]
    public sealed class _TroubleShoot_ : _value_
    {
        private TroubleShoot _W;

        public _TroubleShoot_(_boolean_ dirty_)
            : base((_boolean_)dirty_)
        {
            // Reports a missing flag through Services; the parameterless constructor is the one
            // for untracked holders.
            if (dirty == null) Services.ReportNullArgumentAndThrowException("dirty");

            _W = new TroubleShoot();
        }

        public _TroubleShoot_() :
            base((_boolean_)null)
        {
            _W = new TroubleShoot();
        }

        public _TroubleShoot_(_TroubleShoot_ old_) :
            base((_value_)old_)
        {
            _W = new TroubleShoot(old_.W);
        }


        public TroubleShoot W
        {
            get { return _W; }
            set
            {
                // Compares before copying, so re-assigning an equal value raises no flag; with
                // dirty null the copy still happens without notice. Example: setting the request
                // holder to a new value sets HasChanges.W to true.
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

        public static bool TryParse(String s_, out TroubleShoot result_)
        {
            return TroubleShoot.TryParse(s_, out result_);
        }
    }

    //**********************************************
    [Serializable()]
    public abstract class SPropertySetting_TroubleShoot : SProperty
    {
        /// <summary>
        /// The current and default holders share the HasUpdated flag, the request holder uses
        /// HasChanges, and client carries no flag.
        /// </summary>
        private _TroubleShoot_ _Current;
        private _TroubleShoot_ _Default;
        private TroubleShoot _Client;
        private _TroubleShoot_ _Requested;

        protected SPropertySetting_TroubleShoot(out _TroubleShoot_ current_, out _TroubleShoot_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            // Returned through current_ and default_ so callers can change these values by writing
            // W, as Current and Default expose getters only.
            current_ = _Current = new _TroubleShoot_(HasUpdated);
            default_ = _Default = new _TroubleShoot_(HasUpdated);
            _Requested = new _TroubleShoot_(HasChanges);
            _Client = new TroubleShoot();
        }

        /// <summary>
        /// Reuses all three of the cousin's holders, so both settings read and write the same
        /// current, default and request; client is new.
        /// </summary>
        protected SPropertySetting_TroubleShoot(out _TroubleShoot_ current_, out _TroubleShoot_ default_, SPropertySetting_TroubleShoot cousin_)
            : base((SProperty)cousin_, true)
        {
            _Current = cousin_._Current;
            current_ = _Current;
            _Default = cousin_._Default;
            default_ = _Default;
            _Requested = cousin_._Requested;
            _Client = new TroubleShoot();
        }

        /// <summary>
        /// Builds independent holders from old_'s values; client is reset rather than copied.
        /// </summary>
        protected SPropertySetting_TroubleShoot(SPropertySetting_TroubleShoot old_) :
            base((SProperty)old_, false)
        {
            _Current = new _TroubleShoot_(old_._Current);
            _Default = new _TroubleShoot_(old_._Default);
            _Requested = new _TroubleShoot_(old_._Requested);
            _Client = new TroubleShoot();
        }

        /// <summary>
        /// Always true, so Client and Requested accept any TroubleShoot.
        /// </summary>
        private bool Validate(TroubleShoot Source)
        {
            bool bRet = true;
            return bRet;
        }

        public virtual TroubleShoot Current
        {
            get
            {
                return _Current.W;
            }
        }

        public virtual TroubleShoot Default
        {
            get
            {
                return _Default.W;
            }
        }

        public virtual TroubleShoot Client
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

        public virtual TroubleShoot Requested
        {
            get
            {
                return _Requested.W;
            }
            set
            {
                // Goes through the holder's W setter, which is what raises HasChanges.
                if (Validate(value)) _Requested.W = value;
            }
        }


        /// <summary>
        /// True while current and requested differ by TroubleShoot's != operator.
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
                TroubleShoot temp;
                // An unparseable string changes nothing and reports nothing.
                if (_TroubleShoot_.TryParse(value, out temp))
                    Requested = temp;
            }
        }

        public override string Value
        {
            get
            {
                // Delegates to RequestedValue, so Value reads and writes the request.
                return RequestedValue.ToString();
            }
            set
            {
                TroubleShoot temp;
                if (_TroubleShoot_.TryParse(value, out temp))
                    Requested = temp;
            }
        }
    }
    /// <summary>
    /// Sealed setting whose internal constructors let only this assembly build it and reach the
    /// protected base constructors.
    /// </summary>
    [Serializable()]
    public sealed class STroubleShoot_Control : SPropertySetting_TroubleShoot
    {
        internal STroubleShoot_Control(out _TroubleShoot_ current_, out _TroubleShoot_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) : base(out current_, out default_, hasChanges_, hasUpdated_, name_) { }

        internal STroubleShoot_Control(out _TroubleShoot_ current_, out _TroubleShoot_ default_, STroubleShoot_Control cousin_) : base(out current_, out default_, (SPropertySetting_TroubleShoot)cousin_) { }

        internal STroubleShoot_Control(STroubleShoot_Control old_) :
            base((SPropertySetting_TroubleShoot)old_) { }
    }
}
