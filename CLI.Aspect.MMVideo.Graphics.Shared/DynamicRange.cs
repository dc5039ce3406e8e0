namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Enum that represents the supported video player dynamic range control mechanism 
    /// </summary>
    public enum DynamicRange
    {
        /// <summary>
        /// NotSupported is 0, so a default-initialized value reads as no dynamic range control.
        /// </summary>
        NotSupported,
        Limited,
        Full
    }
}
