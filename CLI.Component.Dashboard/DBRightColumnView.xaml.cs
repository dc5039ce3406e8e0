/*
 * Code-behind for a user control defined wholly by its XAML. The constructor only loads that
 * markup.
 */
using System.Windows;

using System.Windows.Controls;

using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// Interaction logic for DBRightColumnView.xaml
    /// </summary>
    public partial class DBRightColumnView : UserControl
    {
        public DBRightColumnView()
        {
            InitializeComponent();
        }
    }
}
