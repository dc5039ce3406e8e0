using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    // The demo mode values and caps bits under the names the pages give them: the mode the runtime
    // writes (VIDEO_DEMOMODE: 1 split screen, 2 full screen with the enhancements on, 3 with them
    // off) and the driver's split screen caps bit.

    internal enum VideoDemoModes
    {
        Off = VIDEO_DEMOMODE.DEMO_MODE_OFF,
        SplitScreen = VIDEO_DEMOMODE.DEMO_MODE_SPLIT_VIDEOPREVIEW,
        EnhanceVideoOn = VIDEO_DEMOMODE.DEMO_MODE_ENHANCED_FEATURES_ENABLED,
        EnhanceVideoOff = VIDEO_DEMOMODE.DEMO_MODE_ENHANCED_FEATURES_DISABLED
    }

    internal enum DemoModeModes
    {
        SPLIT_SIGN_ON_OFF = VIDEO_DEMOMODE.DEMO_MODE_SPLIT_VIDEOPREVIEW,
        FULL_SCREEN_SIGN_ON = VIDEO_DEMOMODE.DEMO_MODE_ENHANCED_FEATURES_ENABLED,
        FULL_SCREEN_SIGN_OFF = VIDEO_DEMOMODE.DEMO_MODE_ENHANCED_FEATURES_DISABLED
    }

    internal enum DemoModeMode
    {
        SplitScreen = VIDEO_DEMOMODE.DEMO_MODE_SPLIT_VIDEOPREVIEW,
        FullScreenEnhancedVideoOn = VIDEO_DEMOMODE.DEMO_MODE_ENHANCED_FEATURES_ENABLED,
        FullScreenEnhancedVideoOff = VIDEO_DEMOMODE.DEMO_MODE_ENHANCED_FEATURES_DISABLED
    }

    internal enum DemoModeCaps
    {
        Right = VIDEOCAPS_GENERIC.DEMOMODE_SPLITSCREEN,
        DMCAPS_SUPPORT_SIGN_ON_OFF_ON_AND_ENHANCEMENT_ON = VIDEOCAPS_GENERIC.DEMOMODE_SPLITSCREEN
    }
}
