namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime
{
    /// <summary>
    /// Specifies an apply mode.
    /// </summary>
    internal enum ApplyMode
    {
        /// <summary>
        /// Apply current.
        /// </summary>
        ApplyCurrent,

        /// <summary>
        /// Apply temporary.
        /// </summary>
        ApplyTemporary,
    }
}
