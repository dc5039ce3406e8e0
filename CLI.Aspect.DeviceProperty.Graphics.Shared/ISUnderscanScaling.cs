using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	/// <summary>
	/// Gives access to the underscan scaling feature alongside device information.
	/// </summary>
	public interface ISUnderscanScaling : IDeviceInfo
	{
		/// <summary>
		/// Gets the get underscan scaling.
		/// </summary>
		/// <value>
		/// The get underscan scaling.
		/// </value>
		UnderscanScaling_Feature GetUnderscanScaling { get; }
	}
}
