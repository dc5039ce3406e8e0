namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Type of buttons a Display could have
    /// </summary>
    public enum DisplayButtonType
    {
        /// <summary>
        /// Close the display
        /// </summary>
        Close,
        /// <summary>
        /// Open help
        /// </summary>
        Help,
        /// <summary>
        /// Sends next image to the display
        /// </summary>
        Next,
        /// <summary>
        /// Sends previous image to the display
        /// </summary>
        Prev,
        /// <summary>
        /// Selects the display
        /// </summary>
        Finish
    }
}
