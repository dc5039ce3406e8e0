using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	/// <summary>
	/// Gives access to the customized-settings feature, and to device information through
	/// IDeviceInfo.
	/// </summary>
	public interface ISCustomizedSettings : IDeviceInfo
	{
		/// <summary>
		/// Gets the get customized settings.
		/// </summary>
		/// <value>
		/// The get customized settings.
		/// </value>
		CustomizedSettings_Feature GetCustomizedSettings { get; }
	}
}
