using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics
{
    /// <summary>
    /// The Displays Manager 2 wizard's strings: those of the Displays Manager wizard (161), and the descriptions its
    /// tasks show where they aren't offered (a display group, split display, more than two displays on).
    /// </summary>
    internal sealed class StringHolder : VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.StringHolder
    {
        internal Label lblStrTaskDescriptionSLSModeEnabled = new Label { Text = "lblStrTaskDescriptionSLSModeEnabled" };
        internal Label lblDisplayConfigTaskWhenSplitDisplayEnabled = new Label { Text = "lblDisplayConfigTaskWhenSplitDisplayEnabled" };
        internal Label lblDesktopModeSelectionTaskWhenSplitDisplayEnabled = new Label { Text = "lblDesktopModeSelectionTaskWhenSplitDisplayEnabled" };
        internal Label lblStrTaskDescriptionMoreThan2EnabledDisplays = new Label { Text = "lblStrTaskDescriptionMoreThan2EnabledDisplays" };
    }
}
