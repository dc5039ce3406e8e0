using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    /// <summary>
    /// DB_DynamicPXView is a panel that manages the adaptive UI in the dashboard
    /// to display detected apps and reccomendation apps
    /// </summary>
    public partial class DB_DynamicPXView : UserControl
    {
        public DB_DynamicPXView()
        {
            this.InitializeComponent();
            PXDynamicContentPanel.SizeChanged += new SizeChangedEventHandler(PXDynamicContentPanel_SizeChanged);
            // Both handlers are needed because the height is only known after layout.
            PXDynamicContentPanel.Loaded += new RoutedEventHandler(PXDynamicContentPanel_Loaded);
        }

        /// <summary>
        /// The first layout pass raises Loaded, so MinHeight is set before any later size change.
        /// </summary>
        private void PXDynamicContentPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // Update the min dashboard height
            this.MinHeight = this.PXDynamicContentPanel.ActualHeight;

            // Update the Content Presenter's height
            this.Measure(new Size());
        }

        /// <summary>
        /// Keeps MinHeight equal to the panel's rendered height whenever the content grows or
        /// shrinks, so the dashboard never clips its rows.
        /// </summary>
        private void PXDynamicContentPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Update the min dashboard height
            this.MinHeight = this.PXDynamicContentPanel.ActualHeight;

            // Update the Content Presenter's height
            this.Measure(new Size());
        }
    }
}
