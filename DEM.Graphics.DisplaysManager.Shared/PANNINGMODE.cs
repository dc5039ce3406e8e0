namespace VELVIVEX.DEM.Graphics.DisplaysManager.Shared
{
    /// <summary>
    /// Panning possibilities
    /// </summary>
    public enum PANNINGMODE
    {
        /// <summary>
        /// No panning
        /// </summary>
        NO_PANNING,

        /// <summary>
        /// At least one display do not support panning 
        /// </summary>
        AT_LEAST_ONE_NO_PANNING,

        /// <summary>
        /// All displays support panning
        /// </summary>
        MAY_ALL_PANNING
    }
}
