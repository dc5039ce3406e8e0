namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    /// <summary>
    /// Wireless display device Operation status.
    /// This will help to show the relevant information\status to the user.
    /// Operation will be triggered either by System or User
    /// </summary>
    public enum WDUserAction
    {
        /// <summary>
        /// Operation is undefined
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Connect operation is on
        /// </summary>
        Connect,

        /// <summary>
        /// Disconnect operation is on
        /// </summary>
        Disconnect
    }
}
