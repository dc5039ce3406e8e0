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
            DemoSupported = DMC_DEMOMODE

        }
        
}
