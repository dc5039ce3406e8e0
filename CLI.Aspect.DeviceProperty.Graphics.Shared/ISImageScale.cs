using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	/// <summary>
	/// Gives access to the image-scale feature alongside device information.
	/// </summary>
	public interface ISImageScale : IDeviceInfo
	{
		/// <summary>
		/// Gets the current setting for scaling mode.
		/// </summary>
		/// <value>
		/// The get image scale.
		/// </value>
		ImageScale_Feature GetImageScale { get; }
	}
}
