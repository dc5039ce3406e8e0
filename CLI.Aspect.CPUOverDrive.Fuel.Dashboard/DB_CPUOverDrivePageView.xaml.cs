/*
 * Code-behind for a WPF user control whose constructor only builds the content declared in its
 * XAML; the control keeps no state or logic of its own.
 */
using System.Windows.Controls;
using System.Windows.Interop;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared;
using System.Windows;
using VELVIVEX.Localization.Foundation.Private.Fuel;

namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard
{
    public partial class DB_CPUOverDrivePageView : UserControl
    {
        public DB_CPUOverDrivePageView()
        {
            InitializeComponent();
        }
    }
}
