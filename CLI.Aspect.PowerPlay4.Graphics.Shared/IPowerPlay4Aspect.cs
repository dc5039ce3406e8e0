/*
 * Declares the PowerPlay4 aspect interface and two enums. SPowerPlay4 casts FeatureOptions values
 * to index its two-slot Options array, so only the first two members, 0 and 1, serve as indices
 * there.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Shared
{
    #region Helper Types

    public enum VariBrightVersion
    {
        VariBrightVer1 = 1,
        VariBrightVer2 = 2
    };

    public enum FeatureOptions
    {
        AUTO_COLOR_DEPTH_REDUCTION,
        REFRESH_RATE_REDUCTION,
        VARI_BRIGHT
    };

    #endregion

    public interface IPowerPlay4Aspect : IAspect, ICCAAFP, IMBRO, ICCAA
    {
        Boolean GetPowerStateSettings(int demAdapterIndex_, ref bool powerPlaySupported_, ref bool powerPlayEnabled_);
        void SetDefaults();
        void RequestRefresh();
    }
}
