namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
	/// <summary>
	/// Actions the Wireless Connectivity Caste can perform which are not available via the UI
	/// </summary>
	public enum WDRTAction
	{
		/// <summary>
		/// Undefined action 
		/// </summary>
		Undefined,

		/// <summary>
		/// The wireless display connection should disconnect automatically (caused by physical disconnection of the Transmitter)
		/// </summary>
		AutomaticallyDisconnect
	}
}
