/*
 * Defines an internal enum of five display settings, including a combined
 * resolution-and-refresh-rate value.
 */
using System.Windows;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal enum ForceMenuSelectedType
    {
        Resolution, ColorDepth, RefreshRate, Orientation, ResolutionRefreshRate
    }
}
