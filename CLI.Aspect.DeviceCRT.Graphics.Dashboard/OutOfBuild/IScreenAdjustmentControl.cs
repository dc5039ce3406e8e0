using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation.TraceControl;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Foundation.HotKeyManager;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    /// <summary>
    /// Callbacks a screen position adjustment control uses to report position changes and the start
    /// and end of dragging to the Dashboard.
    /// </summary>
    public interface IScreenAdjustmentControl
    {
        /// <summary>
        /// Reports the new screen position as X and Y values to the UI.
        /// </summary>
        void NotifyScreenAdjustmentToUI(int nX, int nY);
        /// <summary>
        /// Reports the current screen adjustment to Dem.
        /// </summary>
        void NotifyScreenAdjustmentToDem();

        // The Dashboard overloads ESC key messages in order to allow uninterrupted
        // dragging of the Screen Quad.  This notification allows the Dashboard to know
        // that dragging has just begun and to disable ESC key processing until dragging
        // is finished.
        void NotifyPositionChangeStart();
        // This notifies the Dashboard that the Screen Quad has finished its dragging and
        // that the ESC key should now be overridden by the Dashboard instead.
        void NotifyPositionChangeDone();
    }
}
