using System.Windows;
using System.Windows.Controls;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Dashboard {
    /// <summary>
    /// Interaction logic for DB_PowerPlayDPPEPageView.xaml
    /// </summary>
    public partial class DB_PowerPlayDPPEPageView : UserControl {
        public DB_PowerPlayDPPEPageView() {
            InitializeComponent();
        }

        /// <summary>
        /// On loading assign stack panel height to the minimum height,
        /// else taskbar layout, group drag and drop window arrangement is impossible.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DB_PowerPlayDPPEPage_Loaded(object sender, RoutedEventArgs e) {
            // Before layout has run, ActualHeight is zero, so MinHeight stays zero until a later
            // SizeChanged updates it.
            this.MinHeight = StackPanelPowerPlayDPPEPage.ActualHeight;
            // Measuring with a zero-size constraint makes the control lay itself out again, so the
            // new MinHeight applies at once.
            this.Measure(new Size());
        }

        /// <summary>
        /// On size changed of the size of the stack panel,
        /// it assigns to the minimum height,
        /// else taskbar layout, group drag and drop window
        /// arrangement is impossible.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DB_PowerPlayDPPEPage_SizeChanged(object sender, RoutedEventArgs e) {
            // This runs when either the control or its inner stack panel changes size, so
            // MinHeight follows the content height.
            this.MinHeight = StackPanelPowerPlayDPPEPage.ActualHeight;
            this.Measure(new Size());
        }
    }
}
