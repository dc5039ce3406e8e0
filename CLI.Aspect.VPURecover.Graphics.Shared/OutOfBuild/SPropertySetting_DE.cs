/*
 * Implements a setting with two DE states on top of SProperty, using four DisableEnableValue
 * objects: applied (_C), initial (_D), target (_T) and local (_L). In the fresh constructor,
 * applied and initial report changes through hasUpdated and target through hasChanges; local
 * reports through nothing. Text written to Value or Tvalue is parsed by
 * DisableEnableValue.TryParse and ends up in Target. UnApplied compares Target with Applied, and
 * AtDefault compares it with Initial.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_DE : SProperty
    {

        //──────────────────────────────────────────────
        #region Class Members
        //──────────────────────────────────────────────

        DisableEnableValue _C;
        DisableEnableValue _D;
        DisableEnableValue _T;
        /// <summary>
        /// Built without a dirty object, so setting Local never marks anything. No constructor
        /// shares or copies _L, so every instance starts with its own Local at DE.Disable.
        /// </summary>
        DisableEnableValue _L = new DisableEnableValue();

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────


        //──────────────────────────────────────────────
        #region Construction and related
        //──────────────────────────────────────────────

        protected SPropertySetting_DE
        (
            out DisableEnableValue C,
            out DisableEnableValue D,
            _boolean_ hasChanges,
            _boolean_ hasUpdated,
            string name
        )
            :
            base(name, hasChanges, hasUpdated)
        {
            // Applied and Initial are read-only, so the objects returned in C and D are how the
            // applied and initial states get set from outside.
            _C = new DisableEnableValue(hasUpdated);
            C = _C;
            _D = new DisableEnableValue(hasUpdated);
            D = _D;
            // The target reports through hasChanges while applied and initial report through
            // hasUpdated, so editing the target and updating the other states are tracked
            // separately.
            _T = new DisableEnableValue(hasChanges);
        }

        protected SPropertySetting_DE
        (
            out DisableEnableValue C,
            out DisableEnableValue D,
            SPropertySetting_DE cousin
        )
            :
            base(cousin, true)
        {
            // Shares the cousin's objects instead of copying them: setting Target on either
            // instance changes both, and C and D return the cousin's own objects.
            _C = cousin._C;
            C = _C;
            _D = cousin._D;
            D = _D;
            _T = cousin._T;
        }

        protected SPropertySetting_DE
        (
            SPropertySetting_DE old
        )
            :
            base(old, false)
        {
            // Each value is a fresh copy of old's state, so later changes to either instance do
            // not reach the other's applied, initial or target values.
            _C = new DisableEnableValue(old._C);
            _D = new DisableEnableValue(old._D);
            _T = new DisableEnableValue(old._T);
        }

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────


        //──────────────────────────────────────────────
        #region Protected Methods
        //──────────────────────────────────────────────

        protected bool Validate(DE Source)
        {
            bool result = false;

            // Any DE other than the two named values fails here, and Local and Target then ignore
            // it.
            if ((DE.Disable == Source) || (DE.Enable == Source))
            {
                result = true;
            }

            return result;
        }

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────


        //──────────────────────────────────────────────
        #region Public Properties
        //──────────────────────────────────────────────

        public DE Applied
        {
            get
            {
                return _C.State;
            }
        }

        public DE Initial
        {
            get
            {
                return _D.State;
            }
        }

        public DE Local
        {
            get
            {
                return _L.State;
            }
            set
            {
                if (Validate(value)) _L.State = value;
            }
        }

        public DE Target
        {
            get
            {
                return _T.State;
            }
            set
            {
                if (Validate(value)) _T.State = value;
            }
        }

        public sealed override bool UnApplied()
        {
            // For example, with Applied at Disable and Target at Enable this returns true, and it
            // stays true until the applied value reaches Target.
            return Applied != Target;
        }

        public override bool AtDefault()
        {
            // Compares the target with the initial state, not with the applied one.
            return Initial == Target;
        }

        public sealed override string Value
        {
            get
            {
                // Value reads and writes the target as text, just like Tvalue.
                return Tvalue;
            }
            set
            {
                DE candidate = DE.Disable;
                // Text that TryParse rejects, such as "maybe", leaves Target unchanged and raises
                // no error.
                if (DisableEnableValue.TryParse(value, out candidate))
                {
                    Target = candidate;
                }
            }
        }

        public sealed override string Cvalue
        {
            get
            {
                return _C.ToString();
            }
        }

        public sealed override string Dvalue
        {
            get
            {
                return _D.ToString();
            }
        }

        public sealed override string Lvalue
        {
            get
            {
                return _L.ToString();
            }
        }

        public sealed override string Tvalue
        {
            get
            {
                return _T.ToString();
            }
            set
            {
                DE candidate = DE.Disable;
                // Parses the same way as Value, so "x=Enable" sets Target to DE.Enable.
                if (DisableEnableValue.TryParse(value, out candidate))
                {
                    Target = candidate;
                }
            }
        }

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────

    }
}
