namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared {
    /// <summary>
    /// Power Modes.
    /// </summary>
    public enum PowerModes {
        /// <summary>
        /// Values start at 1, so a zero value is no defined mode.
        /// </summary>
        PlugIn = 1,
        HighDC = 2,
        LowDC = 3
    }
}
