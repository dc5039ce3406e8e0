/*
 * Holds one DE state that starts at DE.Disable and accepts only DE.Disable or DE.Enable. When the
 * state really changes, it sets W on the dirty object held by the base. The State setter is the
 * only place the state changes after construction. The static TryParse turns text such as "Enable"
 * or "Mode=enable" into a DE without touching any instance, and SPropertySetting_DE uses it for
 * its string setters.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    [Serializable]
    public sealed class DisableEnableValue : _value_
    {

        //──────────────────────────────────────────────
        #region Class Members
        //──────────────────────────────────────────────

        DE _W = DE.Disable;

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────


        //──────────────────────────────────────────────
        #region Construction and related
        //──────────────────────────────────────────────

        public DisableEnableValue(_boolean_ dirty)
            : base(dirty)
        {
            // A value built here must have a dirty object; the parameterless constructor below is
            // the one to use for a value that should mark nothing when it changes.
            if (null == dirty)
            {
                Services.ReportNullArgumentAndThrowException("dirty");
            }
        }

        public DisableEnableValue()
            : base((_boolean_)null)
        {
        }

        /// <summary>
        /// Copies the state from old, which must not be null because old._W is read.
        /// </summary>
        public DisableEnableValue(DisableEnableValue old)
            : base(old)
        {
            _W = old._W;
        }

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────


        //──────────────────────────────────────────────
        #region Public Methods
        //──────────────────────────────────────────────

        public DE State
        {
            get
            {
                return _W;
            }
            set
            {
                // Assigning the current state again does nothing, so dirty.W is set only on a real
                // change; any DE outside the two named values is ignored as well.
                if (_W != value)
                {
                    if ((DE.Disable == value) || (DE.Enable == value))
                    {
                        _W = value;

                        // A value built with the parameterless constructor has no dirty object, so
                        // its changes are not recorded anywhere.
                        if (null != dirty) dirty.W = true;
                    }
                }
            }
        }

        //──────────────────────────────────────────────

        public sealed override string ToString()
        {
            return State.ToString();
        }

        //──────────────────────────────────────────────

        public static bool TryParse(string s, out DE result)
        {
            result = DE.Disable;

            try
            {
                bool found = false;
                DE candidate = DE.Disable;
                // Keeps only the text after the first '=', so "Mode=enable" becomes "enable",
                // which matches DE.Enable because the comparison ignores case. A null s fails at
                // IndexOf, and the empty catch turns that into a false return.
                int index = s.IndexOf('=');
                if (0 <= index) s = s.Substring(index + 1);
                if
                (
                    0 == string.Compare(DE.Disable.ToString(), s, true)
                )
                {
                    found = true;
                    candidate = DE.Disable;
                }
                if
                (
                    0 == string.Compare(DE.Enable.ToString(), s, true)
                )
                {
                    found = true;
                    candidate = DE.Enable;
                }
                // When nothing matches, result stays DE.Disable and false is returned, so callers
                // must check the return value and not only result.
                if (found)
                {
                    result = candidate;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────

    }
}
