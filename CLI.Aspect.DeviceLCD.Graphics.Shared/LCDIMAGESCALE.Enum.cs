namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    /// <remarks>
    /// LCD Display image scaling enums.
    /// </remarks>
    public enum LCDIMAGESCALE : int
    {
        /// <summary>
        /// Implicit values 0, 1 and 2. Validate lists each one, so any new member must be added
        /// there.
        /// </summary>
        UseCenterTiming,
        ScaleFullPanelSize,
        ScaleMaintainAspectRatio,
    };
}
