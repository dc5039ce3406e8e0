/*
 * Code-behind for a user control whose content and behaviour come entirely from its XAML. The
 * constructor only loads that markup.
 */
using VELVIVEX.CLI.Foundation;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// Interaction logic for DBLeftColumnSearchResultsMenuView.xaml
    /// </summary>
    public partial class DBLeftColumnSearchResultsMenuView : UserControl
    {
        public DBLeftColumnSearchResultsMenuView()
        {
            InitializeComponent();
        }
    }
}
