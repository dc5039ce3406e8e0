using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	/// <summary>
	/// Gives access to the split-display feature, and to device information through IDeviceInfo.
	/// </summary>
	public interface ISSplitDisplay : IDeviceInfo
	{
		/// <summary>
		/// Gets the split display containing the split display mode. 
		/// </summary>
		/// <value>
		/// The get split display.
		/// </value>
		SplitDisplayFeature GetSplitDisplay { get; }
	}
}
