/*
 * Ties the SPropertySetting_ED logic to the smart-save feature and adds no state of its own. Each
 * constructor passes its arguments straight to the matching base constructor, which creates,
 * shares or copies the applied, initial and target value objects.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    [Serializable]
    public sealed class SDisableSmartSave_Control : SPropertySetting_ED
    {

        //──────────────────────────────────────────────
        #region Construction and related
        //──────────────────────────────────────────────

        internal SDisableSmartSave_Control
        (
            out EnableDisableValue C_,
            out EnableDisableValue D_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_
        )
            :
            base
            (
                out C_,
                out D_,
                hasChanges_,
                hasUpdated_,
                name_
            )
        {
        }

        /// <summary>
        /// The base makes this control use the cousin's own value objects and returns those same
        /// objects in C_ and D_.
        /// </summary>
        internal SDisableSmartSave_Control
        (
            out EnableDisableValue C_,
            out EnableDisableValue D_,

            SDisableSmartSave_Control cousin_
        )
            :
            base(out C_, out D_, cousin_)
        {
        }

        internal SDisableSmartSave_Control(SDisableSmartSave_Control old_)
            : base(old_)
        {
        }

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────

    }
}
