using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation.Controls
{
    /// <summary>
    /// The checked list box of the program's pages (the very large desktop's participants, the component video formats).
    /// </summary>
    public class CustomCheckedListBox : CheckedListBox
    {
    }
}
