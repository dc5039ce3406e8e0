using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	/// <summary>
	/// Implementers expose both the feature and a separate usability for the coordinated brightness
	/// and contrast adjustments.
	/// </summary>
	public interface ISColourCorrection : IDeviceInfo
	{
		/// <summary>
		/// Gets the get colour correction.
		/// </summary>
		/// <value>
		/// The get colour correction.
		/// </value>
		ColourCorrection_Feature GetColourCorrection { get; }

		/// <summary>
		/// Checks for sticky settings since Brightness and Contrast have both the Global Control and ChannelAdjustment that must be coordinated.
		/// </summary>
		Usability GetColorAdjustmentsUsability { get; }
	}
}
