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
        mNotSupported,
        // the names the older flat panel's HDTV support page (198) uses
        ModeType_720p60 = m720p60, ModeType_720p50 = m720p50, ModeType_1080i30 = m1080i30, ModeType_1080i25 = m1080i25,
        ModeType_1080p60 = m1080p60, ModeType_NOT_SUPPORTED = mNotSupported
    }
}
