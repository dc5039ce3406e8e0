/*
 * Declares the "PowerPlay3" aspect, which passes its name and interface to SAspect and has no
 * features.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared
{
    #region Class: SPowerPlay3

    [Serializable]
    public sealed class SPowerPlay3 : SAspect
    {
        public SPowerPlay3(IAspect iAspect)
            : base("PowerPlay3", iAspect)
        {
            // The feature array is empty rather than null, so it holds zero entries.
            this._SFeatures = new SFeature[] {};
        }
    }

    #endregion
}
