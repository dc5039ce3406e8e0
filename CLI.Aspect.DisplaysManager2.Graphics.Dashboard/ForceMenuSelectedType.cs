using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Members carry implicit values zero through four in declaration order, so inserting or
    /// reordering entries changes the number behind every later one wherever those numbers are
    /// stored or compared.
    /// </summary>
    internal enum ForceMenuSelectedType
    {
        /// <summary>
        /// Used when switching to Resolution menu
        /// </summary>
        Resolution,
        
        /// <summary>
        /// Used when switching to Color Depth menu
        /// </summary>
        ColorDepth,
        
        /// <summary>
        /// Used when switching to Refresh Rate menu
        /// </summary>
        RefreshRate,
        
        /// <summary>
        /// Used when switching to Orientation menu
        /// </summary>
        Orientation,
        
        /// <summary>
        /// Used when switching to Resolution Refresh Rate menu
        /// </summary>
        ResolutionRefreshRate
    }
}
