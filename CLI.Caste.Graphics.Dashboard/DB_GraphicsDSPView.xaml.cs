/*
 * Code-behind for a WPF user control: when the mouse leaves the display selector palette, it runs
 * the command bound to TransparentButton, with no parameter.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public partial class DB_GraphicsDSPView : System.Windows.Controls.UserControl
    {
        public DB_GraphicsDSPView()
        {
            InitializeComponent();
        }

        private void DisplaySelectorPalette_MouseLeave(object sender, MouseEventArgs e)
        {
            TransparentButton.Command.Execute(null);
        }
    }
}
