namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Defines the mask value for different video capabilities
    /// </summary>
   public enum VIDEOITEMS_MASK
    {
        /// <summary>
        /// Separate bits, so both masks together give 0x03.
        /// </summary>
        ENABLE_DEFAULT_MASK = 0x01,
        ENABLE_CURRENT_MASK = 0x02
    }
}
