using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Component.StartNow
{
    /// <summary>
    /// Interaction logic for AS4View.xaml
    /// </summary>
    public partial class AS4View : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AS4View"/> class.
        /// </summary>
        public AS4View()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(this.AS4View_Loaded);
        }

        /// <summary>
        /// Event handler for the view has been loaded
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">Event Args</param>
        private void AS4View_Loaded(object sender, RoutedEventArgs e)
        {
            // On load, a 10x10 area at the view's top-left corner is brought into view, so the
            // enclosing scroll viewer shows the start of the page.
            this.BringIntoView(new System.Windows.Rect(new System.Windows.Size(10, 10)));
        }

        /// <summary>
        /// OnClick event handler for HelpToggle button in View.
        /// </summary>
        /// <param name="sender">event sender (btnLANLETRASmartSleepHelp Button)</param>
        /// <param name="e">Event Args (Generic Event Args)</param>
        private void btnLANLETRASmartSleepHelp_Click(object sender, RoutedEventArgs e)
        {
            // Visibility is decided by IsVisible, so the panel counts as closed whenever it is not
            // rendered, including when an ancestor is hidden. A click then opens it.
            if (this.HelpPanelBorder.IsVisible)
            {
                this.HelpPanelBorder.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.HelpPanelBorder.Visibility = Visibility.Visible;
                // After opening, the main content is scrolled into view so the expanded area is on
                // screen.
                this.MainContentPanel.BringIntoView();
            }
        }

        /// <summary>
        /// OnClick event handler for Help Panel dismiss button in View.
        /// </summary>
        /// <param name="sender">event sender (btnDismissHelp Button)</param>
        /// <param name="e">Event Args (Generic Event Args)</param>
        private void btnDismissHelp_Click(object sender, RoutedEventArgs e)
        {
            // Dismiss only hides the panel. A later toggle click opens it again.
            this.HelpPanelBorder.Visibility = Visibility.Collapsed;
        }
    }
}
