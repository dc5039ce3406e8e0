using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.FPS.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_FPSPageView.xaml
    /// </summary>
    public partial class DB_FPSPageView : UserControl
    {
        public DB_FPSPageView()
        {
            // This loads the XAML layout. Bindings come from the DataContext set by the dashboard.
            InitializeComponent();
        }
    }
}
