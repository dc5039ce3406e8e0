namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Enum that represents the supported video playback items which can be manipulated through MMD UI
    /// </summary>
    public enum VIDEOITEMS
    {
        /// <summary>
        /// Unknown video item
        /// </summary>
        CONTROLLER_VIDEO_UNKNOWN = -1,

        //Controller test case video Items
        CONTROLLER_VIDEO_BRIGHTNESS = 0,
        /// <summary>
        /// Members after BRIGHTNESS number themselves implicitly, so CONTRAST is 1 and
        /// INTERNETVIDEO is 22.
        /// </summary>
        CONTROLLER_VIDEO_CONTRAST,
        CONTROLLER_VIDEO_HUE,
        CONTROLLER_VIDEO_SATURATION,
        CONTROLLER_VIDEO_GAMMA,
        CONTROLLER_VIDEO_INVGAMMA,
        CONTROLLER_VIDEO_PULLDOWN,
        
        //Video further optimization(Bluestretch) Items
        CONTROLLER_VIDEO_TRUEWHITE,
        CONTROLLER_VIDEO_DENOISE,
        CONTROLLER_VIDEO_DETAIL,
        CONTROLLER_VIDEO_COLORVIBRANCE,
        CONTROLLER_VIDEO_FLESHTONE,
        CONTROLLER_VIDEO_DYNAMICCONTRAST,
        
        //Postprocessing Items
        CONTROLLER_VIDEO_LRTC,

        //Framerate Conversion
        CONTROLLER_VIDEO_FRAMERATECONV,

        //Bluestretch items
        CONTROLLER_VIDEO_BLUESTRETCH,

        //static gamma caps
        CONTROLLER_VIDEO_STATICGAMMA,

        //CSC value
        CONTROLLER_VIDEO_DYNAMICRANGE,

        //Override PA caps
        CONTROLLER_VIDEO_OVERRIDEPA,

        // Demo Mode
        CONTROLLER_VIDEO_DEMOMODE,

        //Deblocking Caps
        CONTROLLER_VIDEO_DEBLOCKING,

        //Removal of mesquito noise
        CONTROLLER_VIDEO_MOSQUITONOISEREMOVAL,

        //IVideo/Iternet Video
        CONTROLLER_VIDEO_INTERNETVIDEO

    }
}
