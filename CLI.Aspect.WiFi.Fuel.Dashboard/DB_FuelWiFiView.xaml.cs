/*
 * Keeps the control's MinHeight equal to MainPanel's rendered height. It does this when the panel
 * loads and again on each size change, then runs a fresh measure of the control.
 */
using System.Windows;
using System.Windows.Controls;
using VELVIVEX.Localization.Foundation.Private.Fuel;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WiFi.Fuel.Dashboard
{
    public partial class DB_FuelWiFiView : UserControl
    {
        public DB_FuelWiFiView()
        {
            this.InitializeComponent();

            this.MainPanel.Loaded += new System.Windows.RoutedEventHandler(MainPanel_Loaded);
            this.MainPanel.SizeChanged += new SizeChangedEventHandler(MainPanel_SizeChanged);
        }

        void MainPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.MinHeight = MainPanel.ActualHeight;
            // Measures against an empty Size constraint so that layout is recomputed with the new
            // MinHeight.
            this.Measure(new Size());
        }

        void MainPanel_Loaded(object sender, RoutedEventArgs e)
        {
            this.MinHeight = MainPanel.ActualHeight;
            this.Measure(new Size());
        }
    }
}
