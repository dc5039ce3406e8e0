namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
	#region Type Enums

    /// <summary>
    /// Type enum for adjustment controls
    /// </summary>
    internal enum AdjustmentType
    {
        /// <summary>
        /// Members take default values from zero, so reordering changes the stored number of each
        /// member.
        /// </summary>
        Brightness,
        Contrast,
        Saturation
    }

    /// <summary>
    /// Type enum for the user controls of the page
    /// </summary>
    internal enum DeviceCVUserType
    {
        /// <summary>
        /// Reordering shifts the numeric values of later members.
        /// </summary>
        Formats,
        Adjustments,
        AdvancedTimings
    }
	#endregion
}
