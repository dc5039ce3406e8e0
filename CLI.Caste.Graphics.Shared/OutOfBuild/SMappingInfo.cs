/*
 * Wraps a display-manager MappingInfo value as a settable property with current, default,
 * requested and client copies, and exposes it as a feature with one property. _MappingInfo_ holds
 * one MappingInfo and raises a shared dirty flag when a different value is stored.
 * SPropertySetting_MappingInfo keeps three such wrappers, wiring current and default to the
 * hasUpdated flag and requested to the hasChanges flag. Text written through Value or
 * RequestedValue is parsed, checked by Validate and then stored in the requested wrapper.
 * SMappingInfo builds one SMappingInfo_Control, lists it as its only property, and hands the
 * current and default wrappers back to its caller through out parameters.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable()]
    public sealed class _MappingInfo_ : VELVIVEX.CLI.Foundation._value_
    {
        /// <summary>
        /// The wrapped value. Constructors assign it; after that the W setter only overwrites it in
        /// place through CloneInfo and never reassigns the field.
        /// </summary>
        private MappingInfo _W;
        /// <summary>
        /// The dirty_ flag passed here is set to true whenever W receives a value that differs from
        /// the held one.
        /// </summary>
        public _MappingInfo_(VELVIVEX.CLI.Foundation._boolean_ dirty_)
            : base(dirty_)
        {
            this._W = new MappingInfo();
        }
        /// <summary>
        /// With a null flag, changes are still stored but nothing is flagged.
        /// </summary>
        public _MappingInfo_()
            : base(null)
        {
            this._W = new MappingInfo();
        }
        /// <summary>
        /// Builds a new MappingInfo from old_.W rather than reusing old_'s object.
        /// </summary>
        public _MappingInfo_(_MappingInfo_ old_)
            : base(old_)
        {
            this._W = new MappingInfo(old_.W);
        }
        public MappingInfo W
        {
            get { return this._W; }
            // Comparison uses Equals(value, true). Only when it reports a difference is the value
            // copied into the held object by CloneInfo and the flag raised, so storing an equal
            // value leaves the flag untouched.
            set { if (!this._W.Equals(value, true)) { this._W.CloneInfo(value); if (this.dirty != null) { this.dirty.W = true; } } }
        }

        public sealed override string ToString()
        {
            return W.ToString();
        }
        /// <summary>
        /// Delegates to MappingInfo.TryParse; this is the parser used by the RequestedValue setter.
        /// </summary>
        public static bool TryParse(string s_, out MappingInfo result_)
        {
            return MappingInfo.TryParse(s_, out result_);
        }
    }

    /// <summary>
    /// Tracks one MappingInfo setting in four copies: Current and Default, flagged through
    /// hasUpdated; Requested, flagged through hasChanges; and Client, which has no flag at all.
    /// </summary>
    [Serializable()]
    public abstract class SPropertySetting_MappingInfo : VELVIVEX.CLI.Foundation.SProperty
    {
        private _MappingInfo_ _Current;
        private _MappingInfo_ _Default;
        private _MappingInfo_ _Requested;
        private readonly IGraphicsAdapter IGA;
        /// <summary>
        /// Every constructor gives Client a fresh MappingInfo, including the cousin and copy
        /// constructors, so it is never shared between instances.
        /// </summary>
        private MappingInfo _Client;
        /// <summary>
        /// Fresh setting. current_ and default_ receive the same wrapper objects stored here, so
        /// the creator can write reported values into them and raise hasUpdated.
        /// </summary>
        protected SPropertySetting_MappingInfo(out _MappingInfo_ current_, out _MappingInfo_ default_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGA_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            this._Current = new _MappingInfo_(hasUpdated_);
            current_ = _Current;
            this._Default = new _MappingInfo_(hasUpdated_);
            default_ = _Default;
            this._Requested = new _MappingInfo_(hasChanges_);
            this._Client = new MappingInfo();
            this.IGA = iGA_;
        }
        /// <summary>
        /// Cousin form. It reuses the cousin's current, default and requested wrappers by
        /// reference, so a value set through either object is seen by both, while Client starts
        /// new.
        /// </summary>
        protected SPropertySetting_MappingInfo(out _MappingInfo_ current_, out _MappingInfo_ default_, SPropertySetting_MappingInfo cousin_)
            : base(cousin_, true)
        {
            this._Current = cousin_._Current;
            current_ = _Current;
            this._Default = cousin_._Default;
            default_ = _Default;
            this._Requested = cousin_._Requested;
            this._Client = new MappingInfo();
            this.IGA = cousin_.IGA;
        }
        /// <summary>
        /// Copy form. It builds new wrappers from old_'s, so Current, Default and Requested no
        /// longer follow old_.
        /// </summary>
        protected SPropertySetting_MappingInfo(SPropertySetting_MappingInfo old_)
            : base(old_, false)
        {
            this._Current = new _MappingInfo_(old_._Current);
            this._Default = new _MappingInfo_(old_._Default);
            this._Requested = new _MappingInfo_(old_._Requested);
            this._Client = new MappingInfo();
            this.IGA = old_.IGA;
        }
        /// <summary>
        /// Accepts every value by default. The Client and Requested setters drop a value only when
        /// an override returns false, and SMappingInfo_Control does not override this.
        /// </summary>
        protected virtual bool Validate(MappingInfo source_)
        {
            return true;
        }
        public MappingInfo Current
        {
            get { return this._Current.W; }
        }
        public MappingInfo Default
        {
            get { return this._Default.W; }
        }
        public virtual MappingInfo Client
        {
            get { return this._Client; }
            // Copies into the existing client object; client changes raise no flag.
            set { if (Validate(value)) { this._Client.CloneInfo(value); } }
        }
        public MappingInfo Requested
        {
            get { return this._Requested.W; }
            // Validate runs first; the wrapper then decides whether the value differs and raises
            // hasChanges.
            set { if (Validate(value)) { this._Requested.W = value; } }
        }

        /// <summary>
        /// Reads the adapter's Active feature. Only when its current value is true can a difference
        /// between Current and Requested be reported; otherwise this returns false.
        /// </summary>
        public override bool UnApplied()
        {
            bool result = false;
            SGraphicsAdapter GA = IGA.GetSAdapter() as SGraphicsAdapter;
            if (GA.DisplaysManagerInfo.Active.Control.Current)
            {
                result = !this.Current.Equals(Requested, true);
            }
            return result;
        }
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
            get { return this._Client.ToString(); }
        }
        public sealed override string RequestedValue
        {
            get
            {
                return this._Requested.ToString();
            }
            set
            {
                MappingInfo result;
                // Text that fails to parse is ignored without error and leaves Requested
                // unchanged.
                if (_MappingInfo_.TryParse(value, out result))
                {
                    Requested = result;
                }
            }
        }
    }

    [Serializable()]
    public sealed class SMappingInfo_Control : SPropertySetting_MappingInfo
    {
        internal SMappingInfo_Control(out _MappingInfo_ current_, out _MappingInfo_ default_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGA_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_, iGA_)
        { }
        internal SMappingInfo_Control(out _MappingInfo_ current_, out _MappingInfo_ default_, SMappingInfo_Control cousin_)
            : base(out current_, out default_, cousin_)
        { }
        internal SMappingInfo_Control(SMappingInfo_Control old_)
            : base(old_)
        { }
    }

    /// <summary>
    /// A feature whose single property is Control, which is also the only entry of _SProperties.
    /// </summary>
    [Serializable()]
    public sealed class SMappingInfo : VELVIVEX.CLI.Foundation.SFeature
    {
        public readonly SMappingInfo_Control Control;

        public static readonly string FeatureName = "MappingInfo";
        /// <summary>
        /// current_ and default_ come from the new control, usability_ from SFeature.
        /// </summary>
        internal SMappingInfo(out _MappingInfo_ current_, out _MappingInfo_ default_, out VELVIVEX.CLI.Foundation._Usability_ usability_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGA_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SMappingInfo_Control(out current_, out default_, hasChanges_, hasUpdated_, name_, iGA_);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
        /// <summary>
        /// Builds the control from the cousin's control, so both features share the same wrappers.
        /// </summary>
        internal SMappingInfo(out _MappingInfo_ current_, out _MappingInfo_ default_, out VELVIVEX.CLI.Foundation._Usability_ usability_, SMappingInfo cousin_)
            : base(out usability_, cousin_)
        {
            Control = new SMappingInfo_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
        /// <summary>
        /// Copy form: the control gets its own wrappers copied from old_.Control.
        /// </summary>
        internal SMappingInfo(SMappingInfo old_)
            : base(old_)
        {
            Control = new SMappingInfo_Control(old_.Control);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
    }
}
