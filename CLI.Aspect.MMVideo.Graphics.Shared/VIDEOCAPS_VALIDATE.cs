using System;
 
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Defines the video capabilities mask value
    /// </summary>
    [Flags]
    public enum VIDEOCAPS_VALIDATE
    {
        /// <summary>
        /// One bit per capability group; combine them to validate several groups at once, for
        /// example 0x01 | 0x08 = 0x09.
        /// </summary>
        DEINTERLACE_CAPS = 0x01,
        POSTPROCESSING_CAPS = 0x02,
        COLORMANAGEMENT_CAPS = 0x04,
        CSC_CAPS = 0x08,
        OTM_CAPS = 0x10
    }
}
