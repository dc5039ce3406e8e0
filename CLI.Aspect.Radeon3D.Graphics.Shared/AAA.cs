namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// The modes of anti-aliasing of interest
    /// </summary>
    public enum AAA
    {
        /// <summary>
        /// Values are implicit (0, 1); reordering changes stored numbers.
        /// </summary>
        SuperSample,
        MultiSample
    };
} // namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
