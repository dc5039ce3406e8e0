/*
 * Connects the SPropertySetting_DE logic to the submission feature without adding any state. Each
 * constructor forwards its arguments unchanged to the matching base constructor, which creates,
 * shares or copies the applied, initial and target values.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    [Serializable]
    public sealed class SEnableSubmission_Control : SPropertySetting_DE
    {

        //──────────────────────────────────────────────
        #region Construction and related
        //──────────────────────────────────────────────

        internal SEnableSubmission_Control
        (
            out DisableEnableValue C_,
            out DisableEnableValue D_,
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
        /// The base reuses the cousin's value objects and hands those same objects out as C_ and
        /// D_.
        /// </summary>
        internal SEnableSubmission_Control
        (
            out DisableEnableValue C_,
            out DisableEnableValue D_,

            SEnableSubmission_Control cousin_
        )
            :
            base(out C_, out D_, cousin_)
        {
        }

        internal SEnableSubmission_Control(SEnableSubmission_Control old_)
            : base(old_)
        {
        }

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────

    }
}
