/*
 * Declares a serializable aspect that passes the name "HotkeysHandling" to its SAspect base, with
 * no features and profile support turned off.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
{
    [Serializable]
    public sealed class SHotkeysHandling : SAspect
    {
        public SHotkeysHandling(IAspect iAspect)
            : base("HotkeysHandling", iAspect) 
        { 
            // An empty array rather than null, so the feature list exists but holds no entries.
            _SFeatures = new SFeature[]
            {
            };
            supportProfile = false;
        }
    }
}
