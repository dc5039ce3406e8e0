/*
 * Builds the feature that SVPURecover stores as EnableSubmission, holding one
 * SEnableSubmission_Control whose values use the _DE_ type. A fresh constructor takes a name and
 * change flags, a second derives from a cousin feature's control, and a third copies an old
 * instance; each ends with Control as the only item in _SProperties.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using VELVIVEX.CLI.Foundation;

namespace       VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    [Serializable]
    public sealed partial class                 SEnableSubmission : SFeature
    {
        static                                  SEnableSubmission()
        {
            // The static constructor sets this value, and SVPURecover passes it as name_ when it
            // builds the feature fresh.
            FeatureName = "VPUEnableSubmissionBox";
        }
        internal                                SEnableSubmission(out _DE_ current_, out _DE_ default_, out _DE_ latest_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SEnableSubmission_Control(out current_, out default_, out latest_, hasChanges_, hasUpdated_, name_);
            _SProperties = new SProperty[] { Control };
        }

        internal                                SEnableSubmission(out _DE_ current_, out _DE_ default_, out _DE_ latest_, out _Usability_ usability_, SEnableSubmission cousin_)
            : base(out usability_, cousin_)
        {
            Control = new SEnableSubmission_Control(out current_, out default_, out latest_, cousin_.Control);
            _SProperties = new SProperty[] { Control };
        }

        internal                                SEnableSubmission(SEnableSubmission old_)
            : base(old_)
        {
            Control = new SEnableSubmission_Control(old_.Control);
            _SProperties = new SProperty[] { Control };
        }
    }
}
