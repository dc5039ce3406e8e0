/*
 * Contract for a selection dialog: the factory calls Initialize with the arguments, then a caller
 * shows the dialog and reads the accepted CustomModeInfo.
 */
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private
{
    public interface ICustomFormatSelectionDialog
    {
        void Initialize(CustomFormatSelectionDialogArgs args);
        DialogResult ShowFormatSelectionDialog();
        CustomModeInfo GetAcceptedCustomFormat();
        void ForceClose();
    }
}
