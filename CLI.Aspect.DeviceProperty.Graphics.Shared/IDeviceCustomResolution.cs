using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	/// <summary>
	/// Adds a restore-resolution check on top of IAspect and ICCAAFP, and does not extend
	/// IDeviceInfo.
	/// </summary>
	public interface IDeviceCustomResolution : IAspect, ICCAAFP
	{
		/// <summary>
		/// Determines whether [is restore resolution available].
		/// </summary>
		/// <returns>
		///   <c>true</c> if [is restore resolution available]; otherwise, <c>false</c>.
		/// </returns>
		bool IsRestoreResolutionAvailable();
	}
}
