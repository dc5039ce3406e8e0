using System;
 
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Defines the types of Postprocessing / CSC that can be supported by the graphics driver
    /// </summary>
    [Flags]
    public enum VIDEOCAPS_CSC
    {
        /// <summary>
        /// Specifies Dynamic range control
        /// </summary>
        MMCAPS_CSC_DYNAMICRANGE  = 0x01,
    }
}
