namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// The connector a flat panel is attached by. HDMI is 2: the runtime offers pixel formats only
    /// where (int)ConnectorType is 2. DisplayPort is the dashboard's name for DP.
    /// </summary>
    public enum Connector
    {
        InvalidConnectorType = -1,
        NONE = 0,
        DVI = 1,
        HDMI = 2,
        DP = 3,
        DisplayPort = DP,
    }
}
