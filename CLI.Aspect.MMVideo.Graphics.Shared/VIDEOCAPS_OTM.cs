using System;
 
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Defines the types of OTM - Overlay TextureMapping Capabilities that can be supported by the graphics driver
    /// </summary>
    [Flags]
    public enum VIDEOCAPS_OTM
    {
        /// <summary>
        /// Specifies Overlay Capability
        /// </summary>
        MMCAPS_OTM_OVERLAY = 0x01,

        /// <summary>
        /// Specifies VMR - Video Mixing Renderer Capability
        /// </summary>
        MMCAPS_OTM_VMR = 0x02

       
    }
}
