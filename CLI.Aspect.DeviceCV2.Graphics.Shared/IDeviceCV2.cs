using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared
{
    /// <summary>
    /// Definition of DeviceCV2 management interface
    /// </summary>
	public interface IDeviceCV2 : IAspect
    {
        bool IsComponentVideoCustomizedModeValid( DisplayCustomizedMode customizedMode );
        /// <summary>
        /// Turns underscan back on after DisableUnderscanIfNeeded.
        /// </summary>
        bool RestoreUnderscan();
        /// <summary>
        /// isDisabled is passed by ref, so the call can report whether underscan was turned off.
        /// </summary>
        bool DisableUnderscanIfNeeded(ref bool isDisabled);
    } // end of interface IDeviceCV2
}
