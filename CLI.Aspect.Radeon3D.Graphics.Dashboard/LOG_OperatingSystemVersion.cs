using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// Windows 8 (W8_M) and later (W9), which Utilities.OSType, whose newest kind is Vista and later,
    /// numbers above its own.
    /// </summary>
    internal enum LOG_OperatingSystemVersion
    {
        W8_M = Utilities.OSType.OS_TYPE_VISTA + 1,
        W9,
    }
}
