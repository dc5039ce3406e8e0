/*
 * Declares an LCD device aspect that adds one panel-settings toggle operation.
 */
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    public interface IDeviceLCD : IAspect, ICCAAFP, IMBRO, ICCAA
    {
        void TogglePanelSettings();
    }
}
