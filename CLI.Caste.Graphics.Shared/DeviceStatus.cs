namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using VELVIVEX.LOG.Foundation;

    /// <summary>
    /// This enum was defined in order to expose device status as ints.
    /// </summary>
    public enum DeviceStatus
    {
        DEVICE_STATE_ACTIVE = 1,
        DEVICE_STATE_DISABLE = 2,
        DEVICE_STATE_NOTPRESENT = 4,
        DEVICE_STATE_UNPLUGGED = 8,
        /// <summary>
        /// Equals 1|2|4|8, the combination of every state above; the single states are bit flags.
        /// </summary>
        DEVICE_STATEMASK_ALL = 15,
    }
}
