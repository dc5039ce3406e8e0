/*
 * Keeps one screen-size setting, with per-axis limits and current values, in four slots:
 * device-reported current, default, a client copy and requested. The derived class receives the
 * current and default holders through out parameters and fills them, which raises HasUpdated.
 * Accepted writes to requested raise HasChanges. Parsed text from Value or RequestedValue goes
 * through Validate into requested, and UnApplied and AtDefault compare requested field by field
 * with current and default.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    /// <summary>
    /// ScreenSize property for GraphicsSettings
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_ScreenSize : SProperty
    {
        private _ScreenSize_ _Current;
        private _ScreenSize_ _Default;
        private ScreenSize _Client;
        private _ScreenSize_ _Requested;

        protected SPropertySetting_ScreenSize(out _ScreenSize_ current_, out _ScreenSize_ default_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_) :
            base(name_, hasChanges_, hasUpdated_)
        {
            // The holders are built after the base constructor has run, so they bind to the
            // HasUpdated and HasChanges members it has set up.
            _Current = new _ScreenSize_(HasUpdated);
            current_ = _Current;
            _Default = new _ScreenSize_(HasUpdated);
            default_ = _Default;
            _Requested = new _ScreenSize_(HasChanges);
            _Client = new ScreenSize();
        }

        protected SPropertySetting_ScreenSize(out _ScreenSize_ current_, out _ScreenSize_ default_,
            SPropertySetting_ScreenSize cousin_)
            :
            base(cousin_, true)
        {
            // The cousin and this object end up with the same holder instances. Setting Requested
            // on one changes it on the other and sets the flag that holder was created with.
            _Current = cousin_._Current;
            current_ = _Current;
            _Default = cousin_._Default;
            default_ = _Default;
            _Requested = cousin_._Requested;
            _Client = new ScreenSize();
        }

        protected SPropertySetting_ScreenSize(SPropertySetting_ScreenSize old_) :
            base(old_, false)
        {
            // Deep-copies the three holders, so the new object and old_ no longer share values.
            // Client is not carried over.
            _Current = new _ScreenSize_(old_._Current);
            _Default = new _ScreenSize_(old_._Default);
            _Requested = new _ScreenSize_(old_._Requested);
            _Client = new ScreenSize();
        }

        protected virtual bool Validate(ScreenSize Source)
        {
            // Returns true here, so every value is accepted unless a derived class overrides this.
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
                    // A rejected value leaves the client copy unchanged, and no error is reported.
                    _Client.CloneInfo(value);
                }
            }
        }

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

        public sealed override bool UnApplied()
        {
            // Compares by value through ScreenSize's overloaded operator. True means requested
            // differs from current in at least one field.
            return (Current != Requested);
        }

        public sealed override bool AtDefault()
        {
            return (Default == Requested);
        }

        public override string CurrentValue
        {
            get { return (Current.ToString()); }
        }

        public override string DefaultValue
        {
            get { return (Default.ToString()); }
        }

        public override string ClientValue
        {
            get { return (Client.ToString()); }
        }

        public sealed override string RequestedValue
        {
            get { return (_Requested.ToString()); }
            set
            {
                ScreenSize ss;
                if (_ScreenSize_.TryParse(value, out ss))
                {
                    Requested = ss;
                }
            }
        }

        public override string Value
        {
            // RequestedValue is already a string, so the ToString call returns the same text.
            get { return (RequestedValue.ToString()); }
            set
            {
                ScreenSize ss;
                if (_ScreenSize_.TryParse(value, out ss))
                {
                    Requested = ss;
                }
            }
        }
    }

}
