/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public partial class DB_GraphicsDisplayImageView : System.Windows.Controls.UserControl
    {
        public DB_GraphicsDisplayImageView()
        {
            InitializeComponent();
        }
    }
}
