namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
	/// <summary>
	/// Determines the TV2 Scan types.
	/// </summary>
	public enum TV2SCANTYPE
	{
		/// <summary>
		/// NotSupported Scan
		/// </summary>
		NotSupported = -1,
		/// <summary>
		/// Underscan
		/// </summary>
		Underscan = 0,
		/// <summary>
		/// Overscan
		/// </summary>
		Overscan = 1,
		/// <summary>
		/// Middlescan
		/// </summary>
		Middlescan = 2
	}
}
