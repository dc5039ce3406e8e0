namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared
{
    public enum ModeType
    {
        m720p60,
        m720p50,
        m1080i30,
        m1080i25,
        m1080p60,
        /// <summary>
        /// Used for a current mode that matches none of the listed formats.
        /// </summary>
        mNotSupported
    }
}
