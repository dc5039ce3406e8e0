/*
 * Keeps one screen-position setting in four slots: the device-reported current value, a default, a
 * client copy and a requested value. Current and default live in holders tied to the base's
 * HasUpdated flag. Requested lives in one tied to HasChanges, so each accepted write to it raises
 * that flag. Text set through the base property interface is parsed, passed through Validate and
 * stored as requested. UnApplied and AtDefault then compare requested by value with current and
 * default.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    /// <summary>
    /// ScreenPosition property for GraphicsSettings
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_ScreenPosition : SProperty
    {
        private _ScreenPosition_ _Current;
        private _ScreenPosition_ _Default;
        private ScreenPosition _Client;
        private _ScreenPosition_ _Requested;

        /// <summary>
        /// Builds fresh holders. The out parameters give the derived class the same current and
        /// default holder objects this class reads, so its writes show up in Current and Default.
        /// </summary>
        protected SPropertySetting_ScreenPosition(out _ScreenPosition_ current_, out _ScreenPosition_ default_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_) :
            base(name_, hasChanges_, hasUpdated_)
        {
            _Current = new _ScreenPosition_(HasUpdated);
            current_ = _Current;
            _Default = new _ScreenPosition_(HasUpdated);
            default_ = _Default;
            _Requested = new _ScreenPosition_(HasChanges);
            _Client = new ScreenPosition();
        }

        /// <summary>
        /// Shares the cousin's current, default and requested holders by reference, so a write
        /// through either object is seen by both. Only the client value is new.
        /// </summary>
        protected SPropertySetting_ScreenPosition(out _ScreenPosition_ current_, out _ScreenPosition_ default_,
            SPropertySetting_ScreenPosition cousin_)
            :
            base(cousin_, true)
        {
            _Current = cousin_._Current;
            current_ = _Current;
            _Default = cousin_._Default;
            default_ = _Default;
            _Requested = cousin_._Requested;
            _Client = new ScreenPosition();
        }

        /// <summary>
        /// Copies each holder into a new one, so later writes here leave old_ untouched. The client
        /// value starts fresh and is not copied.
        /// </summary>
        protected SPropertySetting_ScreenPosition(SPropertySetting_ScreenPosition old_) :
            base(old_, false)
        {
            _Current = new _ScreenPosition_(old_._Current);
            _Default = new _ScreenPosition_(old_._Default);
            _Requested = new _ScreenPosition_(old_._Requested);
            _Client = new ScreenPosition();
        }

        /// <summary>
        /// Hook for derived classes. A false result makes the Client and Requested setters drop the
        /// value without notice.
        /// </summary>
        protected virtual bool Validate(ScreenPosition Source)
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
                    // Copies the fields into the existing object, so a reference taken earlier
                    // from the getter sees the change.
                    _Client.CloneInfo(value);
                }
            }
        }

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

        public sealed override bool UnApplied()
        {
            // Uses the overloaded != on ScreenPosition, so the check compares field values, not
            // references.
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
                ScreenPosition sp;
                if (_ScreenPosition_.TryParse(value, out sp))
                {
                    Requested = sp;
                }
            }
        }

        public override string Value
        {
            get { return (RequestedValue); }
            set
            {
                ScreenPosition sp;
                if (_ScreenPosition_.TryParse(value, out sp))
                {
                    Requested = sp;
                }
            }
        }
    }

}
