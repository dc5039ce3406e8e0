/*
 * Groups the seven WinForms controls of one adjustment so they can be enabled or shown together.
 * SetEnabled and SetVisible push one flag to every field, so all fields must be assigned first.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared
{
    /// <summary>
    /// Helper class.  Holds collection of commonly used components.
    /// </summary>
    internal sealed class ColourCorrectionComponents
    {
        /// <summary>
        /// All fields start null and are filled by the owner. A field left null makes SetEnabled or
        /// SetVisible throw NullReferenceException.
        /// </summary>
        internal Label      min = null;
        internal Label      max = null;
        internal Label      title = null;
        internal TextBox    textBox = null;
        internal TrackBar   trackBar = null;
        internal VScrollBar vScrollBar = null;
        internal Button     resetButton = null;

        /// <summary>
        /// Writes the same value to all seven controls in turn, so the group never stays
        /// half-enabled unless a call throws partway.
        /// </summary>
        internal void SetEnabled(bool enable)
        {
            min.Enabled = enable;
            max.Enabled = enable;
            title.Enabled = enable;
            textBox.Enabled = enable;
            trackBar.Enabled = enable;
            vScrollBar.Enabled = enable;
            resetButton.Enabled = enable;
        }

        internal void SetVisible(bool visible)
        {
            min.Visible = visible;
            max.Visible = visible;
            title.Visible = visible;
            textBox.Visible = visible;
            trackBar.Visible = visible;
            vScrollBar.Visible = visible;
            resetButton.Visible = visible;
        }
    }
}
