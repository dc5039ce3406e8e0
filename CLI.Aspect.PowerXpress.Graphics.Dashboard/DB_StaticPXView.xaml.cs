using System.Windows;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_StaticPXView.xaml
    /// </summary>
    public partial class DB_StaticPXView
    {
        public DB_StaticPXView()
        {
            InitializeComponent();
            StaticPXPanel.Loaded += StaticPXPanel_Loaded;
            StaticPXPanel.SizeChanged += StaticPXPanel_SizeChanged;
            MainGrid.SizeChanged += StaticPXPanel_SizeChanged;
        }

        private void StaticPXPanel_Loaded(object sender, RoutedEventArgs e)
        {
            MinHeight = StaticPXPanel.ActualHeight;
            Measure(new Size());
        }

        private void StaticPXPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            MinHeight = StaticPXPanel.ActualHeight;
            Measure(new Size());
        }
    }
}
