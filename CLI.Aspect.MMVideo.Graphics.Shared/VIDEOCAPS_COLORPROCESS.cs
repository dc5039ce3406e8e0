using System;
 
 namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{           
        /// <summary>
        /// Defines the types of Colorprocesses that can be supported by the graphics driver
        /// </summary>
        [Flags]
        public enum VIDEOCAPS_COLORPROCESS
        {
            
            /// <summary>
            /// Specifies Fleshtone
            /// </summary>
            MMCAPS_COLOR_FLESHTONE = 0x02,
            
            /// <summary>
            /// Specifies Truewhite
            /// </summary>
            MMCAPS_COLOR_TRUEWHITE = 0x04,

            /// <summary>
            /// Specifies Bluestretch
            /// </summary>
            MMCAPS_COLOR_BLUESTRETCH = 0x08
        }
    }
