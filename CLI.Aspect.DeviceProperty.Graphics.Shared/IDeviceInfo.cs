using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	/// <summary>
	/// The base contract that every per-display settings interface here extends.
	/// </summary>
	public interface IDeviceInfo
	{
		/// <summary>
		/// Gets the get device information.
		/// </summary>
		/// <value>
		/// The get device information.
		/// </value>
		DeviceInfo GetDeviceInfo { get; }
	}
}
