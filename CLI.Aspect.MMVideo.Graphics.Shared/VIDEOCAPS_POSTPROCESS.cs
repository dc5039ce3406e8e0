using System;
 
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Defines the types of Postprocessing that can be supported by the graphics driver
    /// </summary>
    [Flags]
    public enum VIDEOCAPS_POSTPROCESS
    {
    
        /// <summary>
        /// Specifies Compression Artifact removal
        /// </summary>
        MMCAPS_COMPRESSIONARTIFACT       = 0x04,

       /// <summary>
       /// Specifies Ltrc
       /// </summary>
        MMCAPS_LRTC                      = 0x10,
        
        /// <summary>
        /// Specifies FrameRate Cinversion
        /// </summary>
        MMCAPS_FRAMERATECONVERSION       = 0x20,

        /// <summary>
        /// Specifies Static Gamma
        /// </summary>
         MMCAPS_STATICGAMMA               = 0x40
    }
}
