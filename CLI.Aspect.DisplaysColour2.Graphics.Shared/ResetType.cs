namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    /// <summary>
    /// Specifies the type of reset.
    /// </summary>
    public enum ResetType
    {
        /// <summary>
        /// current all.
        /// </summary>
        CurrentAll = 0,

        /// <summary>
        /// current gamma.
        /// </summary>
        CurrentGamma = 1,

        /// <summary>
        /// current brightness.
        /// </summary>
        CurrentBrightness = 2,

        /// <summary>
        /// current contrast.
        /// </summary>
        CurrentContrast = 3
    }
}
