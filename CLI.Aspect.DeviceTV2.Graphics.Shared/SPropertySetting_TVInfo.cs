/*
 * Keeps one TV-information setting as current, default, client and requested TVInfo values.
 * Current and default holders are shared with the derived class through out parameters and raise
 * HasUpdated, while requested raises HasChanges. String input is parsed with _TVInfo_.TryParse,
 * checked by Validate and stored as requested.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_TVInfo : SProperty
    {
        private _TVInfo_ _Current;
        private _TVInfo_ _Default;
        private TVInfo _Client;
        private _TVInfo_ _Requested;

        /// <summary>
        /// The out parameters return the very holder objects stored in _Current and _Default. This
        /// is how the derived class writes device data into this setting.
        /// </summary>
        public SPropertySetting_TVInfo(out _TVInfo_ current_, out _TVInfo_ default_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_) :
            base(name_, hasChanges_, hasUpdated_)
        {
            _Current = new _TVInfo_(HasUpdated);
            current_ = _Current;
            _Default = new _TVInfo_(HasUpdated);
            default_ = _Default;
            _Requested = new _TVInfo_(HasChanges);
            _Client = new TVInfo();
        }

        /// <summary>
        /// All three holders are shared with cousin_ by reference; only Client is separate.
        /// </summary>
        public SPropertySetting_TVInfo(out _TVInfo_ current_, out _TVInfo_ default_,
            SPropertySetting_TVInfo cousin_) :
            base(cousin_, true)
        {
            _Current = cousin_._Current;
            current_ = _Current;
            _Default = cousin_._Default;
            default_ = _Default;
            _Requested = cousin_._Requested;
            _Client = new TVInfo();
        }

        /// <summary>
        /// Each holder is copied into a new holder of its own, so this copy can diverge from old_.
        /// </summary>
        public SPropertySetting_TVInfo(SPropertySetting_TVInfo old_) :
            base(old_, false)
        {
            _Current = new _TVInfo_(old_._Current);
            _Default = new _TVInfo_(old_._Default);
            _Requested = new _TVInfo_(old_._Requested);
            _Client = new TVInfo();
        }

        /// <summary>
        /// Override point. Returning false makes the Client and Requested setters ignore the value.
        /// </summary>
        protected virtual bool Validate(TVInfo Source)
        {
            return (true);
        }

        public virtual TVInfo Current
        {
            get { return (_Current.W); }
        }

        public virtual TVInfo Default
        {
            get { return (_Default.W); }
        }

        public virtual TVInfo Client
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

        public virtual TVInfo Requested
        {
            get { return (_Requested.W); }
            set
            {
                if (Validate(value))
                {
                    // Goes through the holder's W setter. That setter copies the fields into its
                    // stored TVInfo and sets HasChanges even when the value equals the one already
                    // held.
                    _Requested.W = value;
                }
            }
        }

        /// <summary>
        /// Not sealed here, so a derived class may replace this comparison.
        /// </summary>
        public override bool UnApplied()
        {
            return (Current != Requested);
        }

        public override bool AtDefault()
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

        public override string RequestedValue
        {
            get { return (_Requested.ToString()); }
            set
            {
                TVInfo ti;
                if (_TVInfo_.TryParse(value, out ti))
                {
                    Requested = ti;
                }
            }
        }

        public override string Value
        {
            get { return (RequestedValue.ToString()); }
            set
            {
                TVInfo ti;
                if (_TVInfo_.TryParse(value, out ti))
                {
                    Requested = ti;
                }
            }
        }
    }
}
