/*
 * Keeps the panning-mode setting as current, default, client and requested PanningMode values in
 * _PanningMode_ wrappers, and exposes it as the only property of the SPanningMode feature. The
 * wrapper setter marks its dirty flag on a real change. Requested is built with hasChanges_ and
 * Current and Default with hasUpdated_, so the creator writing through the out wrappers and
 * clients writing Requested each flag their own side. Text input is parsed by
 * _PanningMode_.TryParse, then checked by Validate.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{

    using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public abstract class SPropertySetting_PanningMode : SProperty
    {
        private _PanningMode_ _Current;
        private _PanningMode_ _Default;
        /// <summary>
        /// Built by the field initializer with no dirty flag, so changing Client flags nothing, and
        /// Client is never shared or copied between instances.
        /// </summary>
        private _PanningMode_ _Client = new _PanningMode_();
        private _PanningMode_ _Requested;

        /// <summary>
        /// Current and Default share the hasUpdated_ flag object, so a change to either one sets
        /// the same flag.
        /// </summary>
        protected SPropertySetting_PanningMode(out _PanningMode_ current_, out _PanningMode_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            current_ = _Current = new _PanningMode_(hasUpdated_);
            default_ = _Default = new _PanningMode_(hasUpdated_);
            _Requested = new _PanningMode_(hasChanges_);
        }

        /// <summary>
        /// The returned out wrappers are the very objects the cousin holds, so both instances see
        /// every later write.
        /// </summary>
        protected SPropertySetting_PanningMode(out _PanningMode_ current_, out _PanningMode_ default_, SPropertySetting_PanningMode cousin_)
            : base(cousin_, true)
        {
            current_ = _Current = cousin_._Current;
            default_ = _Default = cousin_._Default;
            _Requested = cousin_._Requested;
        }

        /// <summary>
        /// Wrappers are rebuilt with _PanningMode_'s copy constructor, which copies the stored
        /// mode.
        /// </summary>
        protected SPropertySetting_PanningMode(SPropertySetting_PanningMode old_)
            : base(old_, false)
        {
            _Current = new _PanningMode_(old_._Current);
            _Default = new _PanningMode_(old_._Default);
            _Requested = new _PanningMode_(old_._Requested);
        }

        /// <summary>
        /// Unlike the display-detection setting, Null counts as valid here, so Requested can be set
        /// to Null.
        /// </summary>
        protected virtual bool Validate(PanningMode source_)
        {
            var valid = false;
            if (PanningMode.Null == source_ || PanningMode.Enabled == source_ || PanningMode.Disabled == source_)
            {
                valid = true;
            }
            return valid;
        }

        public PanningMode Current
        {
            get
            {
                return this._Current.W;
            }
        }

        public PanningMode Default
        {
            get
            {
                return this._Default.W;
            }
        }

        public PanningMode Client
        {
            get
            {
                return this._Client.W;
            }
            set
            {
                if (Validate(value))
                    this._Client.W = value;
            }
        }

        /// <summary>
        /// A value rejected by Validate is dropped silently. An accepted value equal to the current
        /// one sets no flag, because the wrapper setter ignores it.
        /// </summary>
        public PanningMode Requested
        {
            get
            {
                return this._Requested.W;
            }
            set
            {
                if (Validate(value))
                    this._Requested.W = value;
            }
        }

        /// <summary>
        /// Example: Current Enabled with Requested Null gives true until Current is also set to
        /// Null.
        /// </summary>
        public override sealed bool UnApplied()
        {
            return !(Current == Requested);
        }

        /// <summary>
        /// Checks the requested value, not the applied one, against Default.
        /// </summary>
        public override bool AtDefault()
        {
            return ((Default == Requested) ? true : false);
        }

        public override sealed string Value
        {
            get
            {
                return this.RequestedValue;
            }
            set
            {
                this.RequestedValue = value;
            }
        }

        public override sealed string CurrentValue
        {
            get
            {
                return _Current.ToString();
            }
        }

        public override sealed string DefaultValue
        {
            get
            {
                return _Default.ToString();
            }
        }

        public override sealed string ClientValue
        {
            get
            {
                return _Client.ToString();
            }
        }

        /// <summary>
        /// Returns the enum name, such as "Disabled", which TryParse turns back into the same
        /// value.
        /// </summary>
        public override sealed string RequestedValue
        {
            get
            {
                return this._Requested.ToString();
            }

            // Example: "PanningMode=null" is cut after '=' to "null" and matches Null ignoring
            // case. "Off" fails to parse and leaves Requested as it was.
            set
            {
                PanningMode temp;
                if (_PanningMode_.TryParse(value, out temp))
                    this.Requested = temp;
            }
        }
    }

    [Serializable]
    public sealed class SPanningMode_Control : SPropertySetting_PanningMode
    {
        internal SPanningMode_Control(out _PanningMode_ current_, out _PanningMode_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SPanningMode_Control(out _PanningMode_ current_, out _PanningMode_ default_, SPanningMode_Control cousin_)
            : base(out current_, out default_, cousin_)
        {
        }

        internal SPanningMode_Control(SPanningMode_Control old_)
            : base(old_)
        {
        }
    }

    /// <summary>
    /// Each constructor builds Control in the matching form and lists it as the only entry of
    /// _SProperties.
    /// </summary>
    [Serializable]
    public sealed class SPanningMode : SFeature
    {
        public static readonly string FeatureName = "PanningMode";

        public readonly SPanningMode_Control Control;

        internal SPanningMode(out _PanningMode_ current_, out _PanningMode_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            this.Control = new SPanningMode_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
            this._SProperties = new SProperty[] {this.Control};
        }

        internal SPanningMode(out _PanningMode_ current_, out _PanningMode_ default_, out _Usability_ usability_, SPanningMode cousin_)
            : base(out usability_, cousin_)
        {
            this.Control = new SPanningMode_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new SProperty[] {this.Control};
        }

        internal SPanningMode(SPanningMode old_)
            : base(old_)
        {
            this.Control = new SPanningMode_Control(old_.Control);
            this._SProperties = new SProperty[] {this.Control};
        }
    }

}
