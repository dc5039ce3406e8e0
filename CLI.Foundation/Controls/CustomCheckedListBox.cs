using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation.Controls
{
    /// <summary>
    /// The checked list the format pages (flat panel HDTV modes, component video formats) show;
    /// its callers use the WinForms list as it is.
    /// </summary>
    public class CustomCheckedListBox : CheckedListBox
    {
    }
}
