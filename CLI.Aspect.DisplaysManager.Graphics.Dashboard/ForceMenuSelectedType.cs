/*
 * Identifies which display setting, or resolution and refresh rate together, a forced menu choice
 * targets.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal enum ForceMenuSelectedType
    {
        Resolution,
        ColorDepth,
        RefreshRate,
        Orientation,
        ResolutionRefreshRate
    }
}
