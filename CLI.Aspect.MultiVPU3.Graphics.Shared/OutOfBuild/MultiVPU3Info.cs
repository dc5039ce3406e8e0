/*
 * Wraps a MultiVPU3Info value so it can be exposed as a settings feature. _MultiVPU3Info_ holds
 * one instance and raises a shared dirty flag when it is given a different value.
 * SPropertySetting_MultiVPU3Info keeps four values, C, D, L and T. C and D are handed back through
 * out parameters so the creator can fill them, while T is written through the property setters and
 * the string setters. SMultiVPU3Info builds one SMultiVPU3Info_Control and lists it as its only
 * property. Each level has a cousin constructor that shares the C, D and T wrappers and a copy
 * constructor that clones them.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Shared
{
    [Serializable]
    public sealed class _MultiVPU3Info_ : _value_
    {
        /// <summary>
        /// The setter calls CloneInfo on this instance instead of reassigning the field, so the
        /// reference stays the same after construction.
        /// </summary>
        private MultiVPU3Info _W;
        
        public _MultiVPU3Info_(_boolean_ dirty_)
            : base(dirty_)
        {
            // A null flag is rejected here, so use the parameterless constructor to build a
            // wrapper without a flag.
            if (this.dirty == null)
                Services.ReportNullArgumentAndThrowException("dirty");

            this._W = new MultiVPU3Info();
        }

        public _MultiVPU3Info_()
            : base(null)
        {
            this._W = new MultiVPU3Info();
        }

        public _MultiVPU3Info_(_MultiVPU3Info_ old_)
            : base(old_)
        {
            // Builds a separate MultiVPU3Info from the old wrapper's value, so the copy and the
            // original do not share the held instance.
            this._W = new MultiVPU3Info(old_.W);
        }

        public MultiVPU3Info W
        {
            get
            {
                return this._W;
            }
            set
            {
                // Assigning an equal value does nothing, so the dirty flag is raised only by a
                // real change. A wrapper made without a flag updates silently.
                if (!this._W.Equals(value))
                {
                    this._W.CloneInfo(value);
                    if (this.dirty != null)
                        this.dirty.W = true;
                }
            }
        }

        public sealed override string ToString()
        {
            return this.W.ToString();
        }

        public static bool TryParse(string s, out MultiVPU3Info result)
        {
            return MultiVPU3Info.TryParse(s, out result);
        }
    }


    [Serializable]
    public abstract class SPropertySetting_MultiVPU3Info : SProperty
    {
        private _MultiVPU3Info_ _C;
        private _MultiVPU3Info_ _D;
        private MultiVPU3Info _L;
        private _MultiVPU3Info_ _T;

        protected SPropertySetting_MultiVPU3Info(out _MultiVPU3Info_ C_, out _MultiVPU3Info_ D_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, hasChanges_, hasUpdated_)
        {
            // C and D report to hasUpdated and T reports to hasChanges. Writes to T therefore mark
            // pending changes, and writes through the C_ and D_ out references mark an update. L
            // has no flag.
            this._C = new _MultiVPU3Info_(this.hasUpdated);
            C_ = this._C;
            this._D = new _MultiVPU3Info_(this.hasUpdated);
            D_ = this._D;
            this._T = new _MultiVPU3Info_(this.hasChanges);
            this._L = new MultiVPU3Info();
        }

        protected SPropertySetting_MultiVPU3Info(out _MultiVPU3Info_ C_, out _MultiVPU3Info_ D_, SPropertySetting_MultiVPU3Info cousin_)
            : base(cousin_, true)
        {
            // Shares the cousin's C, D and T wrapper objects, so a value written through either
            // setting is seen by both. Only L is separate.
            this._C = cousin_._C;
            C_ = this._C;
            this._D = cousin_._D;
            D_ = this._D;
            this._T = cousin_._T;
            this._L = new MultiVPU3Info();
        }

        protected SPropertySetting_MultiVPU3Info(SPropertySetting_MultiVPU3Info old_)
            : base(old_, false)
        {
            // Clones each wrapper so the new setting is independent. L starts as a new default
            // instance rather than a copy of old_'s L.
            this._C = new _MultiVPU3Info_(old_._C);
            this._D = new _MultiVPU3Info_(old_._D);
            this._T = new _MultiVPU3Info_(old_._T);
            this._L = new MultiVPU3Info();
        }

        /// <summary>
        /// Accepts every value here. The L and T setters silently drop any value an override
        /// rejects.
        /// </summary>
        protected virtual bool Validate(MultiVPU3Info Source)
        {
            bool valid = true;          
            return valid;
        }

        /// <summary>
        /// C and D are read-only here, and their values are set through the wrappers handed out by
        /// the constructor.
        /// </summary>
        public virtual MultiVPU3Info C
        {
            get
            {
                return this._C.W;
            }
        }

        public virtual MultiVPU3Info D
        {
            get
            {
                return this._D.W;
            }
        }

		public virtual MultiVPU3Info L
		{
			get
			{
				return this._L;
			}
			set
			{
                if (this.Validate(value))
                    this._L.CloneInfo(value);
			}
		}

        public virtual MultiVPU3Info T
        {
            get
            {
                return this._T.W;
            }

            set
            {
                // Goes through the wrapper's W setter, so an unequal value sets the hasChanges
                // flag.
                if (this.Validate(value))
                    this._T.W= value;
            }
        }

        public override bool UnApplied()
        {
            // True while T differs from C, compared with the two-argument Equals overload, unlike
            // AtDefault.
            return !this.C.Equals(this.T, true);
        }

        public override bool AtDefault()
        {
            return this.D.Equals(this.T);
        }

        public sealed override string Value
        {
            get
            {
                return this.Tvalue;
            }

            set
            {
                MultiVPU3Info aimsInfo;
                // A string that fails to parse leaves T unchanged and raises no error.
                if (_MultiVPU3Info_.TryParse(value, out aimsInfo))
                    this.T = aimsInfo;
            }
        }

        public sealed override string Cvalue
        {
            get
            {
                return this._C.ToString();
            }
        }

        public sealed override string Dvalue
        {
            get
            {
                return this._D.ToString();
            }
        }

        public sealed override string Lvalue
        {
            get
            {
                return this._L.ToString();
            }
        }

        public sealed override string Tvalue
        {
            get
            {
                return this._T.ToString();
            }

            set
            {
                MultiVPU3Info aimsInfo;
                // Uses the same parse-and-assign as the Value setter, so both string setters pass
                // through Validate.
                if (_MultiVPU3Info_.TryParse(value, out aimsInfo))
                    this.T = aimsInfo;
            }
        }
    }


    [Serializable]
    public sealed class SMultiVPU3Info_Control : SPropertySetting_MultiVPU3Info
    {
        internal SMultiVPU3Info_Control(out _MultiVPU3Info_ C_, out _MultiVPU3Info_ D_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out C_, out D_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SMultiVPU3Info_Control(out _MultiVPU3Info_ C_, out _MultiVPU3Info_ D_, SMultiVPU3Info_Control cousin_)
            : base(out C_, out D_, cousin_)
        {
        }

        internal SMultiVPU3Info_Control(SMultiVPU3Info_Control old_)
            : base(old_)
        {
        }
    }


    [Serializable]
    public sealed class SMultiVPU3Info : SFeature
    {
        public static readonly string FeatureName = "MultiVPU3Info";

        public readonly SMultiVPU3Info_Control Control;

        internal SMultiVPU3Info(out _MultiVPU3Info_ C_, out _MultiVPU3Info_ D_, out _bool_ available_, out _bool_ supported_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, out available_, out supported_, hasChanges_, hasUpdated_)
        {
            // The control gets this feature's own flags from the base, so changes to its C, D and
            // T are recorded on the feature. C_ and D_ come out of the control's constructor.
            this.Control = new SMultiVPU3Info_Control(out C_, out D_, this.hasChanges, this.hasUpdated, name_);

            // The control is the only property this feature lists.
            this._SProperties = new SProperty[] { this.Control };
        }

        internal SMultiVPU3Info(out _MultiVPU3Info_ C_, out _MultiVPU3Info_ D_, out _bool_ available_, out _bool_ supported_, SMultiVPU3Info cousin_)
            : base(out available_, out supported_, cousin_)
        {
            // Shares the cousin control's C, D and T wrappers rather than creating new ones.
            this.Control = new SMultiVPU3Info_Control(out C_, out D_, cousin_.Control);

            this._SProperties = new SProperty[] { this.Control };
        }

        internal SMultiVPU3Info(SMultiVPU3Info old_)
            : base(old_)
        {
            // Deep-copies the old control, so this feature's values no longer track old_.
            this.Control = new SMultiVPU3Info_Control(old_.Control);

            this._SProperties = new SProperty[] { this.Control };
        }
    }

}
