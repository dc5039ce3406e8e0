/*
 * Holds one screen-overscan setting as four values: current, default, requested and a client
 * value. Constructors that take out parameters hand the current and default wrappers back, so the
 * caller keeps the very objects the getters read. The cousin constructor shares all three wrappers
 * with another instance, while the copy constructor builds new ones. Writes to Requested and
 * Client pass Validate first, and string input is parsed by _ScreenOverscan_.TryParse and routed
 * into Requested.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_ScreenOverscan : SProperty
    {
        #region Local objects

        private _ScreenOverscan_ _Current;
        private _ScreenOverscan_ _Default;

        /// <summary>
        /// Client is never shared: every constructor makes a fresh ScreenOverscan, even the cousin
        /// one that shares the other three fields.
        /// </summary>
        private ScreenOverscan _Client;
        private _ScreenOverscan_ _Requested;

        #endregion Local objects

        #region Constructors/destructors

        protected SPropertySetting_ScreenOverscan(out _ScreenOverscan_ current_, out _ScreenOverscan_ default_,
            _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) :
            base(name_, hasChanges_, hasUpdated_)
        {
            // Current and default wrappers get the inherited HasUpdated, while the requested
            // wrapper below gets HasChanges.
            _Current   = new _ScreenOverscan_(HasUpdated);
            current_   = _Current;

            _Default   = new _ScreenOverscan_(HasUpdated );
            default_   = _Default;

            _Requested = new _ScreenOverscan_(HasChanges );

            _Client    = new ScreenOverscan();
        }

        /// <summary>
        /// Shares the cousin's current, default and requested wrapper objects by reference, so a
        /// value written to Requested on either instance is read back by both. Base is called with
        /// true here and false in the copy constructor.
        /// </summary>
        protected SPropertySetting_ScreenOverscan(out _ScreenOverscan_ current_, out _ScreenOverscan_ default_, SPropertySetting_ScreenOverscan cousin_) :
            base(cousin_, true)
        {
            _Current   = cousin_._Current;
            current_   = _Current;

            _Default   = cousin_._Default;
            default_   = _Default;

            _Requested = cousin_._Requested;

            _Client    = new ScreenOverscan();
        }

        protected SPropertySetting_ScreenOverscan(SPropertySetting_ScreenOverscan old_) :
            base(old_, false)
        {
            // Builds new wrappers from the old instance's ones instead of sharing them, so later
            // writes here do not reach the old instance's objects.
            _Current   = new _ScreenOverscan_(old_._Current);

            _Default   = new _ScreenOverscan_(old_._Default);

            _Requested = new _ScreenOverscan_(old_._Requested);

            _Client    = new ScreenOverscan();
        }

        #endregion Constructors/destructors

        #region Utility methods

        /// <summary>
        /// Accepts every value by default; an override that returns false makes the Client and
        /// Requested setters drop the value without any error.
        /// </summary>
        protected virtual bool Validate(ScreenOverscan Source)
        {
            return true;
        }

        #endregion Utility methods

        #region Standard property features

        public virtual ScreenOverscan Current
        {
            get
            {
                return _Current.W;
            }
        }

        public virtual ScreenOverscan Default
        {
            get
            {
                return _Default.W;
            }
        }

        public virtual ScreenOverscan Client
        {
            get
            {
                return _Client;
            }

            set
            {
                if (Validate(value))
                {
                    // Hands the value to CloneInfo on the existing _Client object instead of
                    // replacing the field, so a reference taken earlier from the getter is still
                    // the object this property holds.
                    _Client.CloneInfo(value);
                }
            }
        }

        public virtual ScreenOverscan Requested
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

        #endregion Standard property features

        #region Setting property features

                /// <summary>
        /// Does the current requested differ from the local current?
        /// </summary>
        /// <returns>
        /// Is there a difference.
        /// </returns>
        public override bool UnApplied()
        {
            // Uses ScreenOverscan's != operator, which is reference inequality unless the type
            // overloads it; AtDefault below relies on == in the same way.
            return this.Current != this.Requested;
        }

        /// <summary>
        /// Is the current requested the same as the local default?
        /// </summary>
        /// <returns>
        /// Is there no difference.
        /// </returns>
        public override bool AtDefault()
        {
            return this.Default == this.Requested;
        }

        /// <summary>
        /// Gets the string representation of the property's current value.
        /// </summary>
        public override string CurrentValue
        {
            get
            {
                return this.Current.ToString();
            }
        }

        /// <summary>
        /// Gets the string representation of the property's default value.
        /// </summary>
        public override string DefaultValue
        {
            get
            {
                return this.Default.ToString();
            }
        }

        /// <summary>
        /// Gets the string representation of the property's client value.
        /// </summary>
        public override string ClientValue
        {
            get
            {
                return this.Client.ToString();
            }
        }

        /// <summary>
        /// Gets the string representation of the property's requested value.
        /// </summary>
        public sealed override string RequestedValue
        {
            get
            {
                // Formats the _Requested wrapper itself, not the unwrapped ScreenOverscan that the
                // Requested getter returns, so the text comes from the wrapper's ToString.
                return this._Requested.ToString();
            }

            set
            {
                ScreenOverscan n;

                // Text that fails to parse is ignored. A parsed value still goes through the
                // Requested setter and so through Validate, and sealing keeps subclasses from
                // changing this path.
                if (_ScreenOverscan_.TryParse(value, out n))
                {
                    this.Requested = n;
                }
            }
        }

        /// <summary>
        /// Gets or sets the property's value as a string.
        /// </summary>
        public override string Value
        {
            get
            {
                // Reads the requested value, not the current one; ToString on a string returns the
                // same text.
                return this.RequestedValue.ToString();
            }

            set
            {
                ScreenOverscan n;

                // Same parse-and-assign path as the RequestedValue setter, so writing Value
                // changes Requested and leaves Current alone.
                if (_ScreenOverscan_.TryParse(value, out n))
                {
                    this.Requested = n;
                }
            }
        }

        #endregion
    }
}
