using System;
 
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
        /// <summary>
        /// Defines the types of Generic Capablities that can be suported by the graphics driver
        /// </summary>
        [Flags]
        public enum VIDEOCAPS_GENERIC
        {
            /// <summary>
            /// Specifies Override Colormanagement
            /// </summary>
            MMCAPS_GENERIC_OVERRIDECM = 0x01,

            /// <summary>
            /// Specifies Show full screen Video
            /// </summary>
            MMCAPS_GENERIC_DEMOMODE_FULLSCREEN = 0x02,

            /// <summary>
            /// Specifies show split preview 
            /// </summary>
            MMCAPS_GENERIC_DEMOMODE_SPLIT_VIDEOPREVIEW = 0x04,

            /// <summary>
            /// Specifies iVideo / Internet Video
            /// </summary>
            MMCAPS_GENERIC_INTERNETVIDEO = 0x08,

            /// <summary>
            /// Demo mode caps (SDemoModeCapsProperty): the driver's demo mode bit, and its split preview bit
            /// </summary>
            DMC_DEMOMODE = MMCAPS_GENERIC_DEMOMODE_FULLSCREEN,
            DMC_DISP_SETTINGS = MMCAPS_GENERIC_DEMOMODE_SPLIT_VIDEOPREVIEW,
            DemoSupported = DMC_DEMOMODE,

            // The names the runtime and the pages use: the demo mode and split screen bits of the
            // driver's caps (DemoModeACaps), and the same bits as the supported set (DemoModeSCaps).
            VIDEOCAPS_GENERIC_NOCAPS = 0,
            VIDEOCAPS_GENERIC_DEMOMODE = MMCAPS_GENERIC_DEMOMODE_FULLSCREEN,
            VIDEOCAPS_GENERIC_DEMOHAVEWATERMARK = MMCAPS_GENERIC_DEMOMODE_SPLIT_VIDEOPREVIEW,
            VIDEOCAPS_GENERIC_SUPPORTED = DMC_DEMOMODE,
            VIDEOCAPS_GENERIC_MULTICONFIG = DMC_DISP_SETTINGS,
            DEMOMODE_SPLITSCREEN = MMCAPS_GENERIC_DEMOMODE_SPLIT_VIDEOPREVIEW

        }
        
}
