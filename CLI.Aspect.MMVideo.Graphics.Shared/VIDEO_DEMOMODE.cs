namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Enum represents types of demo mode supported in WDDM graphics driver
    /// </summary>
    public enum VIDEO_DEMOMODE
    {
        /// <summary>
        /// sets demo mode off
        /// </summary>
        DEMO_MODE_OFF=0,

        /// <summary>
        /// sets demo mode to play video in split mode 
        /// </summary>
        DEMO_MODE_SPLIT_VIDEOPREVIEW=1,

        /// <summary>
        /// sets demo mode whether to enhanced feature supported by Graphics or not
        /// </summary>
        DEMO_MODE_ENHANCED_FEATURES_ENABLED=2,

        /// <summary>
        /// sets demo mode whether to enhanced feature on Graphics or not
        /// </summary>
        DEMO_MODE_ENHANCED_FEATURES_DISABLED=3
    }
}
