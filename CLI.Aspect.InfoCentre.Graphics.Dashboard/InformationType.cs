namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
    /// <summary>
    /// Types of information display
    /// </summary>
    internal enum InformationType
    {
        /// <summary>
        /// GraphicsSoftware is 0 and GraphicsHardware is 1, so reordering swaps their numeric
        /// values.
        /// </summary>
        GraphicsSoftware,
        GraphicsHardware
    }
}
