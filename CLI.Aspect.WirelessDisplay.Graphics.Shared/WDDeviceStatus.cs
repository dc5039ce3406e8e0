namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
	/// <summary>
	/// Current status of the Wireless Display device 
	/// </summary>
	public enum WDDeviceStatus
	{ 
		/// <summary>
		/// Undefined WD connection status
		/// </summary>
		Undefined, 

		/// <summary>
		/// WD connection available for connection
		/// </summary>
		AvailableForConnection,

		/// <summary>
		/// WD connection not available for connection (device is busy in another WD Connection)
		/// </summary>
		Busy, 

		/// <summary>
		/// WD connection connected to this PC (also WD device is being used by this PC)
		/// </summary>
		ConnectedByYourPC,

		/// <summary>
		/// Signal is low for this WD connection
		/// </summary>
		SignalLow
	}
}
