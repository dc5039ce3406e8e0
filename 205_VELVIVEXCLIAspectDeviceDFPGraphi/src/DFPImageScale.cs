using VELVIVEX.CLI.Foundation;
using System.Security.Permissions;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// Only these two members pass image scale validation.
    /// </summary>
    public enum DFPIMAGESCALE { ScaleFullPanelSize = 0, UseCenterTiming = 1 }
}
