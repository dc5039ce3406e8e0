/*
 * Keeps an image-scale setting as four values (current, default, requested and a client copy) and
 * admits only the ScaleFullPanelSize and UseCenterTiming modes. _DFPImageScale_ holds one value
 * and raises its dirty flag when a different accepted value is cloned into it.
 * SPropertySetting_DFPImageScale ties its current and default holders to HasUpdated and its
 * requested holder to HasChanges. String input goes through TryParse, then Requested, Validate and
 * finally the holder's own mode check, so a bad string or mode is dropped without error.
 */
using System;
using VELVIVEX.CLI.Foundation;
using System.Security.Permissions;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable()]
    public sealed class _DFPImageScale_ : _value_
    {
        private DFPImageScale _W;

        public _DFPImageScale_(_boolean_ dirty_)
            : base((_boolean_)dirty_)
        {
            // A flag is required here; the parameterless constructor is the one for holders that
            // never report changes.
            if (dirty == null) Services.ReportNullArgumentAndThrowException("dirty");

            _W = new DFPImageScale();
        }

        public _DFPImageScale_() :
            base((_boolean_)null)
        {
            _W = new DFPImageScale();
        }

        public _DFPImageScale_(_DFPImageScale_ old_) :
            base((_value_)old_)
        {
            _W = new DFPImageScale(old_.W);
        }


        public DFPImageScale W
        {
            get { return _W; }
            set
            {
                // Any CurrentImageScale other than ScaleFullPanelSize or UseCenterTiming is
                // ignored here, whatever Validate in the property allows. An equal value is also
                // skipped, so the flag only rises on a real change: assigning UseCenterTiming over
                // ScaleFullPanelSize clones it in and sets dirty.W to true, while assigning the
                // same mode again does nothing.
                if ((DFPIMAGESCALE.ScaleFullPanelSize == value.CurrentImageScale)
                    || (DFPIMAGESCALE.UseCenterTiming == value.CurrentImageScale))
                {
                    if (!_W.Equals(value))
                    {
                        _W.CloneInfo(value);

                        // Holders built without a flag take the new value quietly.
                        if (null != dirty)
                            dirty.W = true;
                    }
                }
            }
        }

        public sealed override string ToString()
        {
            return W.ToString();
        }

        public static bool TryParse(String s_, out DFPImageScale result_)
        {
            return DFPImageScale.TryParse(s_, out result_);
        }
    }

    //**********************************************
    [Serializable()]
    public abstract class SPropertySetting_DFPImageScale : SProperty
    {
        /// <summary>
        /// Current and default are wired to HasUpdated and requested to HasChanges; client is a
        /// bare value with no flag.
        /// </summary>
        private _DFPImageScale_ _Current;
        private _DFPImageScale_ _Default;
        private DFPImageScale _Client;
        private _DFPImageScale_ _Requested;

        public SPropertySetting_DFPImageScale(out _DFPImageScale_ current_, out _DFPImageScale_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            // The same holder objects go out through current_ and default_, so code holding them
            // can set W directly, which the getter-only Current and Default do not allow; such
            // writes raise HasUpdated.
            current_ = _Current = new _DFPImageScale_(HasUpdated);
            default_ = _Default = new _DFPImageScale_(HasUpdated);
            _Requested = new _DFPImageScale_(HasChanges);
            _Client = new DFPImageScale();
        }

        /// <summary>
        /// Shares the cousin's current, default and requested holders, so a change made through
        /// either property shows in both; the client value is not shared and starts fresh.
        /// </summary>
        public SPropertySetting_DFPImageScale(out _DFPImageScale_ current_, out _DFPImageScale_ default_, SPropertySetting_DFPImageScale cousin_)
            : base((SProperty)cousin_, true)
        {
            _Current = cousin_._Current;
            current_ = _Current;
            _Default = cousin_._Default;
            default_ = _Default;
            _Requested = cousin_._Requested;
            _Client = new DFPImageScale();
        }

        /// <summary>
        /// Builds separate holders from old_'s values, so later changes do not reach old_; the
        /// client value is not copied.
        /// </summary>
        public SPropertySetting_DFPImageScale(SPropertySetting_DFPImageScale old_) :
            base((SProperty)old_, false)
        {
            _Current = new _DFPImageScale_(old_._Current);
            _Default = new _DFPImageScale_(old_._Default);
            _Requested = new _DFPImageScale_(old_._Requested);
            _Client = new DFPImageScale();
        }

        /// <summary>
        /// Only the two supported modes pass. Overriding this changes what Client accepts, but
        /// Requested still goes through the holder's own mode check in W.
        /// </summary>
        protected virtual bool Validate(DFPImageScale source_)
        {
            bool bRet = false;

            if ((DFPIMAGESCALE.ScaleFullPanelSize == source_.CurrentImageScale)
                || (DFPIMAGESCALE.UseCenterTiming == source_.CurrentImageScale))
                bRet = true;

            return bRet;
        }

        public virtual DFPImageScale Current
        {
            get
            {
                return _Current.W;
            }
        }

        public virtual DFPImageScale Default
        {
            get
            {
                return _Default.W;
            }
        }

        public virtual DFPImageScale Client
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

        public virtual DFPImageScale Requested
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
        /// True while the requested value differs from the current one under DFPImageScale's !=
        /// operator.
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
                DFPImageScale temp;
                // A string that fails to parse leaves Requested unchanged; one that parses still
                // has to pass Validate and the mode check.
                if (_DFPImageScale_.TryParse(value, out temp))
                    Requested = temp;
            }
        }

        public override string Value
        {
            get
            {
                // Reads the requested value, so Value and RequestedValue give the same text and
                // both setters behave alike.
                return RequestedValue.ToString();
            }
            set
            {
                DFPImageScale temp;
                if (_DFPImageScale_.TryParse(value, out temp))
                    Requested = temp;
            }
        }
    }
    /// <summary>
    /// Concrete setting with internal constructors, so only this assembly creates it; each
    /// constructor forwards to the matching base constructor.
    /// </summary>
    [Serializable()]
    public sealed class SDFPImageScale_Control : SPropertySetting_DFPImageScale
    {
        internal SDFPImageScale_Control(out _DFPImageScale_ current_, out _DFPImageScale_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) : base(out current_, out default_, hasChanges_, hasUpdated_, name_) { }

        internal SDFPImageScale_Control(out _DFPImageScale_ current_, out _DFPImageScale_ default_, SDFPImageScale_Control cousin_) : base(out current_, out default_, (SPropertySetting_DFPImageScale)cousin_) { }

        internal SDFPImageScale_Control(SDFPImageScale_Control old_) :
            base((SPropertySetting_DFPImageScale)old_) { }
    }
}
