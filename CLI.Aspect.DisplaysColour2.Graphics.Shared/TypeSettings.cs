namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    /// <summary>
    /// Specifies the source of settings.
    /// </summary>
    public enum TypeSettings
    {
        /// <summary>
        /// current.
        /// </summary>
        Current = 0,

        /// <summary>
        /// requested.
        /// </summary>
        Requested = 1
    }
}
