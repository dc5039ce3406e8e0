/*
 * Keeps the display-detection setting as four DisplayDetection values (current, default, client
 * and requested), each in its own _DisplayDetection_ wrapper, and exposes it as the single
 * property of the SDisplayDetection feature. A requested value can arrive as an enum value or as
 * text parsed by _DisplayDetection_.TryParse, and both paths pass Validate. Current and Default
 * have no setter here, so the constructors hand their wrappers out through out parameters for the
 * creator to write. UnApplied and AtDefault report state by comparing Requested with Current and
 * with Default.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{

    using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public abstract class SPropertySetting_DisplayDetection : SProperty
    {
        private _DisplayDetection_ _Current;
        private _DisplayDetection_ _Default;
        /// <summary>
        /// The field initializer runs in every constructor, so Client is neither shared by the
        /// cousin constructor nor copied by the copy constructor; each instance starts with a fresh
        /// wrapper.
        /// </summary>
        private _DisplayDetection_ _Client = new _DisplayDetection_();
        private _DisplayDetection_ _Requested;

        /// <summary>
        /// Current and Default both get hasUpdated_ and Requested gets hasChanges_, which are the
        /// same flag objects the base receives.
        /// </summary>
        protected SPropertySetting_DisplayDetection(out _DisplayDetection_ current_, out _DisplayDetection_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            current_ = _Current = new _DisplayDetection_(hasUpdated_);
            default_ = _Default = new _DisplayDetection_(hasUpdated_);
            _Requested = new _DisplayDetection_(hasChanges_);
        }

        /// <summary>
        /// Shares the cousin's wrapper objects instead of copying them. A write through either
        /// instance, or through the returned out wrappers, therefore reaches the same objects.
        /// </summary>
        protected SPropertySetting_DisplayDetection(out _DisplayDetection_ current_, out _DisplayDetection_ default_, SPropertySetting_DisplayDetection cousin_)
            : base(cousin_, true)
        {
            current_ = _Current = cousin_._Current;
            default_ = _Default = cousin_._Default;
            _Requested = cousin_._Requested;
        }

        /// <summary>
        /// Copy form: it builds new wrappers from old_'s wrappers with their copy constructors
        /// instead of sharing them as the cousin form does.
        /// </summary>
        protected SPropertySetting_DisplayDetection(SPropertySetting_DisplayDetection old_)
            : base(old_, false)
        {
            _Current = new _DisplayDetection_(old_._Current);
            _Default = new _DisplayDetection_(old_._Default);
            _Requested = new _DisplayDetection_(old_._Requested);
        }

        /// <summary>
        /// Accepts only Enabled and Disabled. For any other value, the Client and Requested setters
        /// drop the assignment without error and keep the previous value.
        /// </summary>
        protected virtual bool Validate(DisplayDetection source_)
        {
            var valid = false;
            if (DisplayDetection.Enabled == source_ || DisplayDetection.Disabled == source_)
            {
                valid = true;
            }
            return valid;
        }

        public DisplayDetection Current
        {
            get
            {
                return this._Current.W;
            }
        }

        public DisplayDetection Default
        {
            get
            {
                return this._Default.W;
            }
        }

        public DisplayDetection Client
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

        public DisplayDetection Requested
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
        /// Example: Current Enabled with Requested Disabled gives true; once Current also reads
        /// Disabled, it gives false.
        /// </summary>
        public override sealed bool UnApplied()
        {
            return !(Current == Requested);
        }

        /// <summary>
        /// Only Requested is compared with Default, so a pending request for the default value
        /// already counts as at default.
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

        public override sealed string RequestedValue
        {
            get
            {
                return this._Requested.ToString();
            }

            // Text that fails to parse is ignored. A parsed value still goes through the Requested
            // setter and so through Validate.
            set
            {
                DisplayDetection temp;
                if (_DisplayDetection_.TryParse(value, out temp))
                    this.Requested = temp;
            }
        }
    }

    [Serializable]
    public sealed class SDisplayDetection_Control : SPropertySetting_DisplayDetection
    {
        internal SDisplayDetection_Control(out _DisplayDetection_ current_, out _DisplayDetection_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SDisplayDetection_Control(out _DisplayDetection_ current_, out _DisplayDetection_ default_, SDisplayDetection_Control cousin_)
            : base(out current_, out default_, cousin_)
        {
        }

        internal SDisplayDetection_Control(SDisplayDetection_Control old_)
            : base(old_)
        {
        }
    }

    /// <summary>
    /// The three constructors mirror the control's forms (fresh, shared with a cousin, copied from
    /// an old instance), and each makes Control the only entry of _SProperties.
    /// </summary>
    [Serializable]
    public sealed class SDisplayDetection : SFeature
    {
        public static readonly string FeatureName = "DisplayDetection";

        public readonly SDisplayDetection_Control Control;

        internal SDisplayDetection(out _DisplayDetection_ current_, out _DisplayDetection_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            this.Control = new SDisplayDetection_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
            this._SProperties = new SProperty[] {this.Control};
        }

        /// <summary>
        /// Out parameters are passed through, so the caller gets the cousin's shared Current and
        /// Default wrappers along with the usability filled in by the base.
        /// </summary>
        internal SDisplayDetection(out _DisplayDetection_ current_, out _DisplayDetection_ default_, out _Usability_ usability_, SDisplayDetection cousin_)
            : base(out usability_, cousin_)
        {
            this.Control = new SDisplayDetection_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new SProperty[] {this.Control};
        }

        internal SDisplayDetection(SDisplayDetection old_)
            : base(old_)
        {
            this.Control = new SDisplayDetection_Control(old_.Control);
            this._SProperties = new SProperty[] {this.Control};
        }
    }
}
