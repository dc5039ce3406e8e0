/*
 * Keeps the page's minimum height equal to its main panel's rendered height, refreshing it when
 * the panel loads and whenever the main or grid panel changes size.
 */
using System.Windows.Controls;
using System.Windows;


namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_UpdateNotificationPageView.xaml
    /// </summary>
    public partial class DB_UpdateNotificationPageView : UserControl
    {
        public DB_UpdateNotificationPageView()
        {
            InitializeComponent();

            MainPanel.Loaded += MainPanel_Loaded;
            MainPanel.SizeChanged += MainPanel_SizeChanged;
            GridPanel.SizeChanged += MainPanel_SizeChanged;
        }

        private void MainPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Measuring against a zero size makes the control recompute its desired size, which
            // the new MinHeight now bounds from below.
            MinHeight = MainPanel.ActualHeight;
            Measure(new Size(0, 0));
        }

        private void MainPanel_Loaded(object sender, RoutedEventArgs e)
        {
            MinHeight = MainPanel.ActualHeight;
            Measure(new Size(0, 0));
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }
    }
}
