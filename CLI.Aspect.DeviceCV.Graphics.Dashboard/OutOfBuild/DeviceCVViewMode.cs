namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    /// <summary>
    /// Enumeration of the Mode types used in the DeviceCV.
    /// </summary>
    internal enum DeviceCVViewMode
    {
        /// <summary>
        /// Format view mode
        /// </summary>
        Formats,

        /// <summary>
        /// Adjustments view mode
        /// </summary>
        Adjustments,

        /// <summary>
        /// Advanced timing view mode.
        /// </summary>
        AdvancedTimings
    }
}
