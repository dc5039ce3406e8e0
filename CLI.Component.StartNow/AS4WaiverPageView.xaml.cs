/*
 * Code-behind for a page control whose only work is loading its XAML in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Component.StartNow
{
    /// <summary>
    /// Interaction logic for AS4WaiverPageView.xaml
    /// </summary>
    public partial class AS4WaiverPageView : UserControl
    {
        public AS4WaiverPageView()
        {
            this.InitializeComponent();
        }
    }
}
