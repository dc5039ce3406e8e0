/*
 * Contract for the warning dialog: it returns a DialogResult and exposes HideMessage.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared
{
    public interface ICustomFormatSelectionWarningDialog
    {
        bool HideMessage
        {
            get;
        }
        DialogResult ShowFormatSelectionWarningDialog();
    }
}
