/*
 * Declares a device aspect contract that adds a check of whether a customized component video mode
 * is valid.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Runtime.Shared
{
    public interface IDeviceCV:IAspect ,ICCAAFP ,IMBRO
    {
        bool IsComponentVideoCustomizedModeValid(ComponentVideoDisplayCustomizedModeStruct customizedMode);
    }
}
