namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Enum that represents the supported video playback items which can be manipulated through Diface UI
    /// </summary>
    public enum OVERLAYITEMS
    {
        /// <summary>
        /// Values run 0 to 4 in order; inserting a member shifts every later value.
        /// </summary>
        CONTROLLER_OVERLAY_BRIGHTNESS = 0,
        CONTROLLER_OVERLAY_CONTRAST,
        CONTROLLER_OVERLAY_HUE,
        CONTROLLER_OVERLAY_SATURATION,
        CONTROLLER_OVERLAY_GAMMA,
    }
}
