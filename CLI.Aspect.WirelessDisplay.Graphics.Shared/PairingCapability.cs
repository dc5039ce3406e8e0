namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    /// <summary>
    /// Capability of Wireless Display device
    /// </summary>
    public enum PairingCapability
    {
        /// <summary>
        /// Undefined capability
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Pincode capability - pincode should be supplied by the user
        /// </summary>
        PinNumber = 1,

        /// <summary>
        /// Push button capability
        /// </summary>
        PushButton = 2
    }
}
