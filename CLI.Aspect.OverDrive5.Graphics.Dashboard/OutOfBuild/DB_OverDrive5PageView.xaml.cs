/*
 * Keeps the control's minimum height equal to MainPanel's rendered height. It refreshes that value
 * when the panel first loads and whenever MainPanel or MainGrid changes size, then asks layout to
 * measure the control again.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    public partial class DB_OverDrive5PageView : UserControl
    {
        public DB_OverDrive5PageView()
        {
            InitializeComponent();
            MainPanel.SizeChanged += new SizeChangedEventHandler(MainPanel_SizeChanged);
            MainPanel.Loaded += new RoutedEventHandler(MainPanel_Loaded);
            // MainGrid shares the panel's resize handler, so a resize of either element copies
            // MainPanel's current height into MinHeight.
            MainGrid.SizeChanged += new SizeChangedEventHandler(MainPanel_SizeChanged);
        }

        private void MainPanel_Loaded(object sender, RoutedEventArgs e)
        {
            this.MinHeight = MainPanel.ActualHeight;
            this.Measure(new Size());
        }

        private void MainPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.MinHeight = MainPanel.ActualHeight;
            this.Measure(new Size());
        }
    }
}
