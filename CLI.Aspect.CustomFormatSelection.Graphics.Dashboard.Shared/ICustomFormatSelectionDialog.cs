/*
 * Contract for the format dialog; the factory calls Initialize before returning it.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared
{
    public interface ICustomFormatSelectionDialog
    {
       void Initialize(CustomFormatSelectionDialogArgs args);
       DialogResult ShowFormatSelectionDialog();
       CustomModeInfo GetAcceptedCustomFormat();

       void ForceClose();
    }
}
