namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
	/// <summary>
	/// Generic actions for the Wireless Display Caste
	/// </summary>
	public enum GenericAction
	{
		/// <summary>
		/// Undefined action
		/// </summary>
		Undefined,

		/// <summary>
		/// Start to scan for new Wireless Display devices
		/// </summary>
		StartScanning,

		/// <summary>
		/// Stop scanning for new Wireless Display devices
		/// </summary>
		StopScanning
	}
}
