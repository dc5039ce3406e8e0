using System.Windows.Forms;

namespace VELVIVEX.CLI.Component.SingleTaskWizard
{
    /// <summary>
    /// A flat button that shows only its bitmap (the adapter selection button of the task page).
    /// </summary>
    internal sealed class BitmapButton : Button
    {
        internal BitmapButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }
    }
}
