/*
 * Base for a property whose values are Disable/Enable states held in four DisableEnableValue
 * objects: Current reads _C, Default reads _D, Target reads and writes _T, and Local reads and
 * writes _L. Target and Local accept only states that Validate allows. Value and Tvalue parse text
 * through DisableEnableValue.TryParse before assigning Target. UnApplied compares Target with
 * Current, and AtDefault compares it with Default.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_DE : SProperty
    {
        private DisableEnableValue _C;
        private DisableEnableValue _D;
        private DisableEnableValue _T;
        /// <summary>
        /// No constructor replaces this object, so Local starts at Disable in every instance and is
        /// neither shared nor copied. Because it has no dirty object, changing it updates nothing
        /// else.
        /// </summary>
        private DisableEnableValue _L = new DisableEnableValue();
        /// <summary>
        /// _C and _D are tied to hasUpdated and _T to hasChanges, so a change to Target reaches
        /// hasChanges. The caller receives _C and _D through the out parameters, and state changes
        /// it makes through them reach hasUpdated.
        /// </summary>
        protected SPropertySetting_DE(out DisableEnableValue C, out DisableEnableValue D, _boolean_ hasChanges, _boolean_ hasUpdated, String name)
            : base(name, hasChanges, hasUpdated)
        {
            _C = new DisableEnableValue(hasUpdated);
            C = _C;
            _D = new DisableEnableValue(hasUpdated);
            D = _D;
            _T = new DisableEnableValue(hasChanges);
        }
        /// <summary>
        /// Shares the cousin's _C, _D and _T objects rather than copying them, so a state change
        /// made through either instance is seen by both.
        /// </summary>
        protected SPropertySetting_DE(out DisableEnableValue C, out DisableEnableValue D, SPropertySetting_DE cousin)
            : base(cousin, true)
        {
            _C = cousin._C;
            C = _C;
            _D = cousin._D;
            D = _D;
            _T = cousin._T;
        }
        /// <summary>
        /// Copies each of _C, _D and _T into new objects, so later state changes here do not alter
        /// the old instance's values.
        /// </summary>
        protected SPropertySetting_DE(SPropertySetting_DE old)
            : base(old, false)
        {
            _C = new DisableEnableValue(old._C);
            _D = new DisableEnableValue(old._D);
            _T = new DisableEnableValue(old._T);
        }
        protected bool Validate(DisableEnableState Source)
        {
            bool OK = false;
            if (DisableEnableState.Disable == Source
             || DisableEnableState.Enable == Source)
            {
                OK = true; ;
            }
            return OK;
        }

        public DisableEnableState Current
        {
            get
            {
                return _C.State;
            }
        }
        public DisableEnableState Default
        {
            get
            {
                return _D.State;
            }
        }
        public DisableEnableState Local
        {
            get
            {
                return _L.State;
            }
            set
            {
                if (Validate(value))
                {
                    _L.State = value;
                }
            }
        }
        public DisableEnableState Target
        {
            get
            {
                return _T.State;
            }
            set
            {
                if (Validate(value))
                {
                    _T.State = value;
                }
            }
        }
        /// <summary>
        /// True when Target differs from Current; for example, Current Disable with Target Enable
        /// gives true.
        /// </summary>
        public sealed override bool UnApplied()
        {
            return !(((Current == Target)));
        }
        public override bool AtDefault()
        {
            return (Default == Target);
        }

        public sealed override String Value
        {
            get
            {
                return Tvalue;
            }
            // Text that fails to parse, such as "on", leaves Target unchanged and raises no error.
            set
            {
                DisableEnableState e;
                if (DisableEnableValue.TryParse(value, out e))
                {
                    Target = e;
                }
            }
        }
        public sealed override String Cvalue
        {
            get
            {
                return _C.ToString();
            }
        }
        public sealed override String Dvalue
        {
            get
            {
                return _D.ToString();
            }
        }
        public sealed override String Lvalue
        {
            get
            {
                return _L.ToString();
            }
        }
        public sealed override String Tvalue
        {
            get
            {
                return _T.ToString();
            }
            set
            {
                DisableEnableState e;
                if (DisableEnableValue.TryParse(value, out e))
                {
                    Target = e;
                }
            }
        }
    }
}
