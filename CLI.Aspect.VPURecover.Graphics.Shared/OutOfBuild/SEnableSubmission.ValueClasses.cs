/*
 * Makes a feature that holds exactly one SEnableSubmission_Control, built first and then stored as
 * the only entry of _SProperties. The fresh constructor returns the control's applied and initial
 * DisableEnableValue objects through C_ and D_. The cousin constructor hands back objects shared
 * with another instance, and the copy constructor gives the feature independent copies.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    [Serializable]
    public sealed class SEnableSubmission : SFeature
    {

        //──────────────────────────────────────────────
        #region Class Members
        //──────────────────────────────────────────────

        public readonly SEnableSubmission_Control Control;

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────


        //──────────────────────────────────────────────
        #region Construction and related
        //──────────────────────────────────────────────

        internal SEnableSubmission
        (
            out DisableEnableValue C_,
            out DisableEnableValue D_,
            out _bool_ available_,
            out _bool_ supported_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_
        )
            :
            base
            (
                name_,
                out available_,
                out supported_,
                hasChanges_,
                hasUpdated_
            )
        {
            // Gives the control the base's hasChanges and hasUpdated members rather than the
            // hasChanges_ and hasUpdated_ parameters.
            Control = new SEnableSubmission_Control(out C_, out D_, hasChanges, hasUpdated, name_);
            // Must follow the Control assignment, or the array would keep null as its single
            // property.
            _SProperties = new SProperty[] { Control };
        }

        internal SEnableSubmission
        (
            out DisableEnableValue C_,
            out DisableEnableValue D_,
            out _bool_ available_,
            out _bool_ supported_,

            SEnableSubmission cousin_
        )
            :
            base(out available_, out supported_, cousin_)
        {
            // The out values are the very objects held by cousin_.Control, so both instances see
            // each other's changes.
            Control = new SEnableSubmission_Control(out C_, out D_, cousin_.Control);
            _SProperties = new SProperty[] { Control };
        }

        internal SEnableSubmission(SEnableSubmission old_)
            : base(old_)
        {
            // Returns nothing through out parameters; the new control copies the values of
            // old_.Control into objects of its own.
            Control = new SEnableSubmission_Control(old_.Control);
            _SProperties = new SProperty[] { Control };
        }

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────

    }
}
