namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Enum that represents different multiple display(MD) mode for overlay playback
    /// </summary>
    public enum OverlayDisplay
    {
        /// <summary>
        /// Single is 0 and so is the default when no mode is set.
        /// </summary>
        Single,
        Extended,
        Clone,

        // The names the runtime and the pages use for the same modes (XFIRE: the older name of a cloned desktop).
        SINGLE = Single,
        None = Single,
        Off = Single,
        OverlayOnly = Single,
        MULTIPLE = Extended,
        Extend = Extended,
        Cloning = Clone,
        XFIRE = Clone
    }
}
