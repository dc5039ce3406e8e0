/*
 * Base class for rotation settings backed by an SProperty_ANGLES store. C, D and L are local
 * copies, T reads and writes the store, and UnApplied and AtDefault compare C and D against T.
 * Every setter, T included, passes through Validate, which admits only the four listed ANGLES
 * members. Value converts T to and from its integer form.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_ANGLES : SProperty
    {
        private ANGLES _C;
        private ANGLES _D;
        private ANGLES _L;
        private SProperty_ANGLES _R;

        protected SPropertySetting_ANGLES(SProperty_ANGLES R, String Name)
            : base(Name)
        {
            if (R == null)
            {
                LOG.Foundation.Services.LogError("Null Parameters: ");
                throw new Exception("Null Parameters: ");
            }
            _R = R;
        }

        /// <summary>
        ///     This is an example filter
        /// </summary>
        protected virtual Boolean Validate(ANGLES Source)
        {
            // An enum variable can hold any integer. Values outside these four cases reach the
            // default branch, and the calling setter silently ignores them.
            switch (Source)
            {
                case ANGLES.Landscape:
                    break;
                case ANGLES.RotateRight:
                    break;
                case ANGLES.Rotate180:
                    break;
                case ANGLES.RotateLeft:
                    break;
                default:
                    return false;
            }
            return true;
        }


        public virtual ANGLES C
        {
            get { return _C; }
            set
            {
                if (Validate(value))
                {
                    _C = value;
                }
            }
        }

        public virtual ANGLES D
        {
            get { return _D; }
            set
            {
                if (Validate(value))
                {
                    _D = value;
                }
            }
        }


        public virtual ANGLES L
        {
            get { return _L; }
            set
            {
                if (Validate(value))
                {
                    _L = value;
                }
            }
        }

        public virtual ANGLES T
        {
            get { return _R.V; }
            set
            {
                if (Validate(value))
                {
                    _R.V = value;
                }
            }
        }

        public override Boolean UnApplied()
        {
            return (C != T);
        }

        /// <summary>
        ///         We will re-use the Strongly-Typed Property.
        /// </summary>
        public override Boolean AtDefault()
        {
            return (D == T);
        }

        /// <summary>
        ///         We will re-use the Strongly-Typed Property.
        /// </summary>
        public override String Value
        {
            // Renders the enum's underlying integer, not its member name.
            get { return ((int) T).ToString(); }
            set
            {
                try
                {
                    // Int32.Parse throws on non-numeric text, and the exception is logged. A
                    // numeric string for an integer outside the four members casts without error,
                    // but Validate in T's setter rejects it, so T keeps its old value.
                    T = (ANGLES) Int32.Parse(value);
                }
                catch (Exception e)
                {
                    LOG.Foundation.Services.Exception(e);
                }
            }
        }
    }
}
