using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	/// <summary>
	/// Gives access to the GPU-scaling-enabled feature, and to device information through
	/// IDeviceInfo.
	/// </summary>
	public interface ISGPUScalingEnabled : IDeviceInfo
	{
		/// <summary>
		/// Gets the get GPU scaling enabled.
		/// </summary>
		/// <value>
		/// The get GPU scaling enabled.
		/// </value>
		GPUScalingEnabled_Feature GetGPUScalingEnabled { get; }
	}
}
