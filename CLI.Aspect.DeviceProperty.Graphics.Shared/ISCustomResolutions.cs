using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	/// <summary>
	/// Gives access to the custom-resolution feature, and to device information through
	/// IDeviceInfo.
	/// </summary>
	public interface ISCustomResolutions : IDeviceInfo
	{
		/// <summary>
		/// Gets the get custom resolutions.
		/// </summary>
		/// <value>
		/// The get custom resolutions.
		/// </value>
		CustomResolutionsFeature GetCustomResolutions { get; }
	}
}
