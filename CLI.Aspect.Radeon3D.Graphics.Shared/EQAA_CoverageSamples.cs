/*
 * Chooses EQAA coverage samples: None is 0 and Enhance is 1.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    public enum EQAA_CoverageSamples
    {
        None,
        Enhance
    }
}
