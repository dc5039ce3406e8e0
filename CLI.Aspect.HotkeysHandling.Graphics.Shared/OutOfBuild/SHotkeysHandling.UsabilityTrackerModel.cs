/*
 * Builds the hotkeys aspect, either from an aspect interface, with the base reporting usability
 * and change flags, or as a copy of another instance.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared {
    [Serializable]
    public sealed partial class SHotkeysHandling : SAspect {
        public SHotkeysHandling(IAspect iAspect_, out _Usability_ usabilityAspect_,
          out _boolean_ hasChanges_, out _boolean_ hasUpdated_) :
          base(AspectName, iAspect_, out usabilityAspect_, out hasChanges_, out hasUpdated_) {
            _SFeatures = new SFeature[0];
            _SupportProfile = false;
        }  // SHotkeysHandling

        public SHotkeysHandling(SHotkeysHandling old_) : base(old_) {
            // The feature list starts empty even when copying; only the support-profile flag is
            // taken over from old_.
            _SFeatures = new SFeature[0];
            _SupportProfile = old_.SupportProfile;
        }  // SHotkeysHandling
    }  // SHotkeysHandling
}  // namespace
