using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_SwitchPXView.xaml
    /// </summary>
    public partial class DB_SwitchPXView : UserControl
    {
        public DB_SwitchPXView()
        {
            InitializeComponent();
            PXSwitchContentPanel.SizeChanged += PXSwitchContentPanel_SizeChanged;
            PXSwitchContentPanel.Loaded += PXSwitchContentPanel_Loaded;
        }

        private void PXSwitchContentPanel_Loaded(object sender, RoutedEventArgs e)
        {
            MinHeight = PXSwitchContentPanel.ActualHeight;
            Measure(new Size());
        }

        private void PXSwitchContentPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            MinHeight = PXSwitchContentPanel.ActualHeight;
            Measure(new Size());
        }
    }
}
