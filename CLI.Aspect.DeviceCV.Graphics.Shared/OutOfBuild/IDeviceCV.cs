/*
 * Declares what a component-video device aspect must offer: checking, adding and removing
 * customized display modes, and changing underscan, on top of four inherited interfaces.
 */
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    public interface IDeviceCV : IAspect, ICCAAFP, IMBRO, ICCAA
    {
        bool IsComponentVideoCustomizedModeValid( DisplayCustomizedMode customizedMode );

        /// <summary>
        /// The ref flag lets an implementation report a second result besides the return value.
        /// </summary>
        bool DisableUnderscanIfNeeded( ref bool isDisabled );

        bool AddCustomFormatMode( DisplayCustomizedMode customizedMode );

        bool RemoveCustomFormatMode( DisplayCustomizedMode customizedMode );

        bool RestoreUnderscan();
    }
}
