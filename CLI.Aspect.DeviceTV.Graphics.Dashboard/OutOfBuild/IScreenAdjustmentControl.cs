/*
 * Callbacks for screen adjustment: one passes X and Y to the UI, two bracket a position change.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    public interface IScreenAdjustmentControl
    {
        void NotifyScreenAdjustmentToUI(int nX, int nY);
        void NotifyScreenAdjustmentToDem();
        void NotifyPositionChangeStart();
        void NotifyPositionChangeDone();
    }
}
