/*
 * Wraps a display ModeInfo as a property setting with current, default, requested and client
 * values, and exposes it as a feature with one property. _ModeInfo_ holds one ModeInfo and accepts
 * only a Low, Medium or High colour depth together with a Landscape, RotateRight, Rotate180 or
 * RotateLeft orientation, raising its dirty flag on change. SPropertySetting_ModeInfo wires
 * current and default to hasUpdated and requested to hasChanges. It parses text through
 * ModeInfo.TryParse and checks values again with Validate before storing them. SModeInfo creates
 * one SModeInfo_Control and returns its current and default wrappers through out parameters.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable()]
    public sealed class _ModeInfo_ : VELVIVEX.CLI.Foundation._value_
    {
        private ModeInfo _W;
        /// <summary>
        /// The new value is initialized before use; dirty_ is raised on later changes.
        /// </summary>
        public _ModeInfo_(VELVIVEX.CLI.Foundation._boolean_ dirty_)
            : base(dirty_)
        {
            this._W = new ModeInfo();
            this._W.Initialize();
        }
        /// <summary>
        /// The cast selects the _boolean_ form of the base constructor. With a null flag, no change
        /// is ever flagged.
        /// </summary>
        public _ModeInfo_()
            : base((VELVIVEX.CLI.Foundation._boolean_)null)
        {
            this._W = new ModeInfo();
            this._W.Initialize();
        }
        public _ModeInfo_(_ModeInfo_ old_)
            : base(old_)
        {
            this._W = new ModeInfo();
            this._W = old_.W;
        }
        public ModeInfo W
        {
            get { return this._W; }
            // A value outside the listed depths or orientations is dropped without error, leaving
            // the old value and the flag unchanged. For example, a mode with depth High and
            // orientation Rotate180 is stored if it differs, while any other depth is ignored. The
            // check uses the one-argument Equals.
            set
            {
                if (Bpp.Low == value.ColourDepth || Bpp.Medium == value.ColourDepth || Bpp.High == value.ColourDepth)
                {
                    if (Angle.Landscape == value.Orientation || Angle.RotateRight == value.Orientation || Angle.Rotate180 == value.Orientation || Angle.RotateLeft == value.Orientation)
                    {
                        if (!this._W.Equals(value)) { this._W = value; if (this.dirty != null) { this.dirty.W = true; } }
                    }
                }
            }
        }
        public sealed override string ToString()
        {
            return W.ToString();
        }
        /// <summary>
        /// The parser used by the RequestedValue setter.
        /// </summary>
        public static bool TryParse(string s_, out ModeInfo result_)
        {
            return ModeInfo.TryParse(s_, out result_);
        }
    }

    /// <summary>
    /// Tracks one ModeInfo setting as Current, Default and Requested wrappers plus a Client value.
    /// </summary>
    [Serializable()]
    public abstract class SPropertySetting_ModeInfo : VELVIVEX.CLI.Foundation.SProperty
    {
        private _ModeInfo_ _Current;
        private _ModeInfo_ _Default;
        /// <summary>
        /// A public field with no wrapper and no flag, so writes to it are neither validated nor
        /// flagged.
        /// </summary>
        public ModeInfo Client;
        private _ModeInfo_ _Requested;
        private readonly IGraphicsAdapter IGA;
        /// <summary>
        /// Fresh setting. The out parameters receive the stored wrappers, so writes through them
        /// raise hasUpdated.
        /// </summary>
        protected SPropertySetting_ModeInfo(out _ModeInfo_ current_, out _ModeInfo_ default_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGA_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            this._Current = new _ModeInfo_(hasUpdated_);
            current_ = _Current;
            this._Default = new _ModeInfo_(hasUpdated_);
            default_ = _Default;
            this._Requested = new _ModeInfo_(hasChanges_);
            this.Client = new ModeInfo();
            this.IGA = iGA_;
        }
        /// <summary>
        /// Cousin form. It shares the cousin's wrappers by reference and takes the cousin's Client
        /// value.
        /// </summary>
        protected SPropertySetting_ModeInfo(out _ModeInfo_ current_, out _ModeInfo_ default_, SPropertySetting_ModeInfo cousin_)
            : base(cousin_, true)
        {
            this._Current = cousin_._Current;
            current_ = _Current;
            this._Default = cousin_._Default;
            default_ = _Default;
            this._Requested = cousin_._Requested;
            this.Client = cousin_.Client;
            this.IGA = cousin_.IGA;
        }
        /// <summary>
        /// Copy form. It creates new wrappers from old_'s and assigns old_.Client.
        /// </summary>
        protected SPropertySetting_ModeInfo(SPropertySetting_ModeInfo old_)
            : base(old_, false)
        {
            this._Current = new _ModeInfo_(old_._Current);
            this._Default = new _ModeInfo_(old_._Default);
            this._Requested = new _ModeInfo_(old_._Requested);
            this.Client = old_.Client;
            this.IGA = old_.IGA;
        }
        /// <summary>
        /// Applies the same depth and orientation test as _ModeInfo_.W, so a mode whose orientation
        /// is outside the four angles returns false and never reaches the wrapper. An override can
        /// reject more values, but the wrapper's own test still applies.
        /// </summary>
        protected virtual bool Validate(ModeInfo source_)
        {
            bool result = false;
            if (Bpp.Low == source_.ColourDepth || Bpp.Medium == source_.ColourDepth || Bpp.High == source_.ColourDepth)
            {
                if (Angle.Landscape == source_.Orientation || Angle.RotateRight == source_.Orientation || Angle.Rotate180 == source_.Orientation || Angle.RotateLeft == source_.Orientation)
                {
                    result = true;
                }
            }
            return result;
        }
        public ModeInfo Current
        {
            get { return this._Current.W; }
        }
        public ModeInfo Default
        {
            get { return this._Default.W; }
        }
        public ModeInfo Requested
        {
            get { return this._Requested.W; }
            // A value that passes Validate still goes through the wrapper's check, which raises
            // hasChanges only on a difference.
            set { if (Validate(value)) { this._Requested.W = value; } }
        }

        /// <summary>
        /// When the adapter's Active feature reports true, Current and Requested are compared with
        /// Equals(…, true); otherwise with Equals(…, false). Unlike the MappingInfo setting, a
        /// difference can therefore be reported in either case.
        /// </summary>
        public override bool UnApplied()
        {
            bool result = false;
            SGraphicsAdapter GA = IGA.GetSAdapter() as SGraphicsAdapter;
            if (GA.DisplaysManagerInfo.Active.Control.Current)
            {
                ModeInfo tmp = this.Current;
                result = !tmp.Equals(Requested, true);
            }
            else
            {
                result = !this.Current.Equals(Requested, false);
            }
            return result;
        }
        /// <summary>
        /// Compares Default with Requested using the true form of Equals.
        /// </summary>
        public override bool AtDefault()
        {
            return this.Default.Equals(Requested, true);
        }

        public sealed override string Value
        {
            get { return RequestedValue; }
            set { RequestedValue = value; }
        }
        public sealed override string CurrentValue
        {
            get { return this._Current.ToString(); }
        }
        public sealed override string DefaultValue
        {
            get { return this._Default.ToString(); }
        }
        public sealed override string ClientValue
        {
            get { return this.Client.ToString(); }
        }
        public sealed override string RequestedValue
        {
            get
            {
                return this._Requested.ToString();
            }
            set
            {
                ModeInfo result;
                // Text that does not parse leaves Requested untouched.
                if (_ModeInfo_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }
    }

    [Serializable()]
    public sealed class SModeInfo_Control : SPropertySetting_ModeInfo
    {
        internal SModeInfo_Control(out _ModeInfo_ current_, out _ModeInfo_ default_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGA_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_, iGA_)
        { }
        internal SModeInfo_Control(out _ModeInfo_ current_, out _ModeInfo_ default_, SModeInfo_Control cousin_)
            : base(out current_, out default_, cousin_)
        { }
        internal SModeInfo_Control(SModeInfo_Control old_)
            : base(old_)
        { }
    }

    /// <summary>
    /// A feature whose only property is Control, also the single entry of _SProperties.
    /// </summary>
    [Serializable()]
    public sealed class SModeInfo : VELVIVEX.CLI.Foundation.SFeature
    {
        public readonly SModeInfo_Control Control;

        public static readonly string FeatureName = "ModeInfo";
        /// <summary>
        /// current_ and default_ come from the new control; usability_ comes from SFeature.
        /// </summary>
        internal SModeInfo(out _ModeInfo_ current_, out _ModeInfo_ default_, out VELVIVEX.CLI.Foundation._Usability_ usability_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGA_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SModeInfo_Control(out current_, out default_, hasChanges_, hasUpdated_, name_, iGA_);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
        /// <summary>
        /// Builds the control from cousin_.Control, so both share the same wrappers.
        /// </summary>
        internal SModeInfo(out _ModeInfo_ current_, out _ModeInfo_ default_, out VELVIVEX.CLI.Foundation._Usability_ usability_, SModeInfo cousin_)
            : base(out usability_, cousin_)
        {
            Control = new SModeInfo_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
        /// <summary>
        /// Copy form: the control gets its own wrappers copied from old_.Control.
        /// </summary>
        internal SModeInfo(SModeInfo old_)
            : base(old_)
        {
            Control = new SModeInfo_Control(old_.Control);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
    }
}
