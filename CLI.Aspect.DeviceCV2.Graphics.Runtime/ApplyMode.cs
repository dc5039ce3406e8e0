namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Runtime
{
    /// <summary>
    /// Defines aspect apply modes.
    /// </summary>
    public enum ApplyMode
    {
        /// <summary>
        /// Set settings as current on the device.
        /// </summary>
        ApplyCurrent = 0,

        /// <summary>
        /// Set settings only as temporary one.
        /// </summary>
        ApplyTemporary,
    }
}
