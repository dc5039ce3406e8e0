/*
 * Defines a serializable aspect named HotkeysHandling, built around a given IAspect, that starts
 * with no features and no profile support.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
{
    [Serializable]
    public sealed class SHotkeysHandling : SAspect
    {
        public SHotkeysHandling(IAspect iAspect):
            base("HotkeysHandling", iAspect)
        {
            // An empty array keeps the inherited feature field non-null while holding zero
            // features.
            _SFeatures = new SFeature[0];
            _supportProfile = false;
        }
    }
}
