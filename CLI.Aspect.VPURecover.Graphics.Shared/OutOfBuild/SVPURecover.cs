/*
 * Assembles the VPURecover aspect from two features, EnableSubmission and DisableSmartSave, and
 * lists them in _SFeatures in that order. Each constructor first runs the SAspect base, then
 * builds both features by the same route: fresh, from the matching features of a cousin aspect, or
 * as copies of an old aspect. The long out parameter lists hand each feature's current, default
 * and latest values and its usability back to the caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using VELVIVEX.CLI.Foundation;

namespace       VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    [Serializable]
    public sealed partial class                 SVPURecover : SAspect
    {
        static                                  SVPURecover()
        {
            AspectName = "VPURecover";
        }
        /// <summary>
        /// The base constructor fills usabilityAspect_, hasChanges_ and hasUpdated_. Because it
        /// runs before the body, those two flags already hold values when they are passed on to
        /// both features below.
        /// </summary>
        public                                  SVPURecover(IAspect iAspect_, out _Usability_ usabilityAspect_,  out _boolean_ hasChanges_,  out _boolean_ hasUpdated_, out _DE_ enableSubmission_Current_, out _DE_ enableSubmission_Default_, out _DE_ enableSubmission_Latest_, out _ED_ disableSmartSave_Current_, out _ED_ disableSmartSave_Default_, out _ED_ disableSmartSave_Latest_, out _Usability_ usabilityEnableSubmission_, out _Usability_ usabilityDisableSmartSave_)
            : base(AspectName, iAspect_, out usabilityAspect_, out hasChanges_, out hasUpdated_)
        {
            EnableSubmission = new SEnableSubmission(out enableSubmission_Current_, out enableSubmission_Default_, out enableSubmission_Latest_, out usabilityEnableSubmission_, hasChanges_, hasUpdated_, SEnableSubmission.FeatureName);
            DisableSmartSave = new SDisableSmartSave(out disableSmartSave_Current_, out disableSmartSave_Default_, out disableSmartSave_Latest_, out usabilityDisableSmartSave_, hasChanges_, hasUpdated_, SDisableSmartSave.FeatureName);
            _SFeatures = new SFeature[] { EnableSubmission, DisableSmartSave };
            // Only this fresh constructor sets _SupportProfile in this class; the cousin and copy
            // constructors do not assign it here.
            _SupportProfile = true;
        }
        
        public                                  SVPURecover(IAspect iAspect_, out _Usability_ usabilityAspect_,  out _boolean_ hasChanges_,  out _boolean_ hasUpdated_, out _DE_ enableSubmission_Current_, out _DE_ enableSubmission_Default_, out _DE_ enableSubmission_Latest_, out _ED_ disableSmartSave_Current_, out _ED_ disableSmartSave_Default_, out _ED_ disableSmartSave_Latest_, out _Usability_ usabilityEnableSubmission_, out _Usability_ usabilityDisableSmartSave_,
                                                    SVPURecover cousin_)
            : base(AspectName, iAspect_, out usabilityAspect_, out hasChanges_, out hasUpdated_, cousin_)
        {
            // Each feature is built from the cousin's feature of the same kind, so a null cousin_
            // cannot get through.
            EnableSubmission = new SEnableSubmission(out enableSubmission_Current_, out enableSubmission_Default_, out enableSubmission_Latest_, out usabilityEnableSubmission_, cousin_.EnableSubmission);
            DisableSmartSave = new SDisableSmartSave(out disableSmartSave_Current_, out disableSmartSave_Default_, out disableSmartSave_Latest_, out usabilityDisableSmartSave_, cousin_.DisableSmartSave);
            _SFeatures = new SFeature[] { EnableSubmission, DisableSmartSave };
        }
       
        public                                  SVPURecover(SVPURecover old_)
            : base(old_)
        {
            EnableSubmission = new SEnableSubmission(old_.EnableSubmission);
            DisableSmartSave = new SDisableSmartSave(old_.DisableSmartSave);
            _SFeatures = new SFeature[] { EnableSubmission, DisableSmartSave };
        }
    }
}
