/*
 * Keeps this user control's minimum height equal to the rendered height of its inner panel. The
 * minimum is set once the panel has loaded and again whenever the panel's size changes.
 */
namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Dashboard
{
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Caste.HydraVision.Shared;
    using System.Windows;
    using System.Windows.Controls;

    public partial class DB_HVDeskManView : UserControl
    {
        public DB_HVDeskManView()
        {
            this.InitializeComponent();
            HydraVisionDeskManPanel.Loaded += HydraVisionDeskManPanel_Loaded;
            HydraVisionDeskManPanel.SizeChanged += HydraVisionDeskManPanel_SizeChanged;
        }

        private void HydraVisionDeskManPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // Measuring again with a zero available size makes layout recompute this control's
            // desired size using the new MinHeight.
            this.MinHeight = HydraVisionDeskManPanel.ActualHeight;
            this.Measure(new Size());
        }

        private void HydraVisionDeskManPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // This repeats the load-time update so that the minimum keeps following the panel as
            // it grows or shrinks.
            this.MinHeight = HydraVisionDeskManPanel.ActualHeight;
            this.Measure(new Size());
        }

    }
}
