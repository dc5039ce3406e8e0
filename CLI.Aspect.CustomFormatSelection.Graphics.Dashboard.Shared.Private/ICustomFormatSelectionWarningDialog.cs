/*
 * Contract for the warning dialog: show it, then read the read-only HideMessage flag.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private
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
