/*
 * Code-behind for a user control whose layout and bindings live in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// Interaction logic for DBPreAspectView.xaml
    /// </summary>
    public partial class DBPreAspectView : UserControl
    {
        public DBPreAspectView()
        {
            // Named elements from the markup exist only after InitializeComponent has run here.
            InitializeComponent();
        }        
    }
}
