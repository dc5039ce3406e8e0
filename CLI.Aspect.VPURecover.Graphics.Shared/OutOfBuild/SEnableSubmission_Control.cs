/*
 * Setting control for the EnableSubmission feature; it adds no fields or logic, so all three
 * constructors pass their arguments unchanged to SPropertySetting_DE, and any out values come back
 * from that base.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using VELVIVEX.CLI.Foundation;
using LOG.Foundation;

namespace       VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    [Serializable]
    public sealed class                         SEnableSubmission_Control : SPropertySetting_DE
    {
        internal                                SEnableSubmission_Control(out _DE_ current_, out _DE_ default_, out _DE_ latest_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, out latest_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal                                SEnableSubmission_Control(out _DE_ current_, out _DE_ default_, out _DE_ latest_, SEnableSubmission_Control cousin_)
            : base(out current_, out default_, out latest_, cousin_)
        {
        }

        /// <summary>
        /// Copy path used when SEnableSubmission is copied from an old instance.
        /// </summary>
        internal                                SEnableSubmission_Control(SEnableSubmission_Control old_)
            : base(old_)
        {
        }
    }
}
