using System;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Component.StartNow
{
    /// <summary>
    /// Interaction logic for GraphicsView.xaml
    /// </summary>
    public partial class GraphicsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicsView"/> class.
        /// </summary>
        public GraphicsView()
        {
            this.InitializeComponent();
            this.Loaded += this.GraphicsView_Loaded;
        }

        /// <summary>
        /// Event handler for the view has been loaded
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">Event Args</param>
        private void GraphicsView_Loaded(object sender, RoutedEventArgs e)
        {
            // On load, a 10x10 area at the top-left corner is brought into view, so the enclosing
            // scroll viewer starts at the top of this page.
            this.BringIntoView(new System.Windows.Rect(new System.Windows.Size(10, 10)));
        }

        /// <summary>
        /// OnClick event handler for HelpToggle button in View.
        /// </summary>
        /// <param name="sender">event sender (btnVideoSettingsHelp Button)</param>
        /// <param name="e">Event Args (Generic Event Args)</param>
        private void btnVideoSettingsHelp_Click(object sender, RoutedEventArgs e)
        {
            // IsVisible is false whenever the panel or any ancestor is hidden, so in that case a
            // click opens the panel instead of closing it.
            if (this.VideoSettingsHelpPanelBorder.IsVisible)
            {
                this.VideoSettingsHelpPanelBorder.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.VideoSettingsHelpPanelBorder.Visibility = Visibility.Visible;
                // After opening, the settings panel is scrolled into view so the expanded help is
                // on screen.
                this.PanelVideoSettings.BringIntoView();
            }
        }

        /// <summary>
        /// OnClick event handler for Help Panel dismiss button in View.
        /// </summary>
        /// <param name="sender">event sender (btnVideoSettingsDismissHelp Button)</param>
        /// <param name="e">Event Args (Generic Event Args)</param>
        private void btnVideoSettingsDismissHelp_Click(object sender, RoutedEventArgs e)
        {
            this.VideoSettingsHelpPanelBorder.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// OnClick event handler for HelpToggle button in View.
        /// </summary>
        /// <param name="sender">event sender (btnDisplaySettingsHelp Button)</param>
        /// <param name="e">Event Args (Generic Event Args)</param>
        private void btnDisplaySettingsHelp_Click(object sender, RoutedEventArgs e)
        {
            // Same toggle rule as video help: any panel that is not rendered counts as closed.
            if (this.DisplaySettingsHelpPanelBorder.IsVisible)
            {
                this.DisplaySettingsHelpPanelBorder.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.DisplaySettingsHelpPanelBorder.Visibility = Visibility.Visible;
                // After opening, the display settings panel is scrolled into view.
                this.PanelDisplaySettings.BringIntoView();
            }
        }

        /// <summary>
        /// OnClick event handler for Help Panel dismiss button in View.
        /// </summary>
        /// <param name="sender">event sender (btnDisplaySettingsDismissHelp Button)</param>
        /// <param name="e">Event Args (Generic Event Args)</param>
        private void btnDisplaySettingsDismissHelp_Click(object sender, RoutedEventArgs e)
        {
            this.DisplaySettingsHelpPanelBorder.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// OnClick event handler for HelpToggle button in View.
        /// </summary>
        /// <param name="sender">event sender (btn3DSettingsHelp Button)</param>
        /// <param name="e">Event Args (Generic Event Args)</param>
        private void btn3DSettingsHelp_Click(object sender, RoutedEventArgs e)
        {
            // The 3D help toggle works on the gaming settings panel and follows the same
            // open/close rule.
            if (this.GamingSettingsHelpPanelBorder.IsVisible)
            {
                this.GamingSettingsHelpPanelBorder.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.GamingSettingsHelpPanelBorder.Visibility = Visibility.Visible;
                // After opening, the gaming settings panel is scrolled into view.
                this.PanelGamingSettings.BringIntoView();
            }
        }

        /// <summary>
        /// OnClick event handler for Help Panel dismiss button in View.
        /// </summary>
        /// <param name="sender">event sender (btnDismissHelp Button)</param>
        /// <param name="e">Event Args (Generic Event Args)</param>
        private void btn3DSettingsDismissHelp_Click(object sender, RoutedEventArgs e)
        {
            this.GamingSettingsHelpPanelBorder.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// OnClick event handler for Preview Region Expanded
        /// </summary>
        /// <param name="sender">event sender (Video Preview Expander)</param>
        /// <param name="e">Event Args (Generic Event Args)</param>
        private void PreviewRegion_Expanded(object sender, RoutedEventArgs e)
        {
            // Playback runs only while the preview region is expanded. Collapsing it stops the
            // video.
            this.videoPreview.Play();
        }

        /// <summary>
        /// OnClick event handler for Preview Region Collapsed
        /// </summary>
        /// <param name="sender">event sender (Video Preview Expander)</param>
        /// <param name="e">Event Args (Generic Event Args)</param>
        private void PreviewRegion_Collapsed(object sender, RoutedEventArgs e)
        {
            this.videoPreview.Stop();
        }

        /// <summary>
        /// OnIsEnabledChanged event handler for video preview
        /// </summary>
        /// <param name="sender">event sender (Video Preview MediaElement)</param>
        /// <param name="e">Event Args (IsEnabled Changed)</param>
        private void videoPreview_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Disabling the preview stops playback. Enabling it again does not resume, so playback
            // waits for the next expand.
            if (!this.videoPreview.IsEnabled)
            {
                this.videoPreview.Stop();
            }
        }

        /// <summary>
        /// Event handler for when preview video is finished
        /// </summary>
        /// <param name="sender">event sender (Video Preview MediaElement)</param>
        /// <param name="e">Event Args (Generic Event Args</param>
        private void videoPreview_MediaEnded_1(object sender, RoutedEventArgs e)
        {
            // Rewinding to zero and playing again loops the preview for as long as it stays
            // expanded.
            this.videoPreview.Position = new System.TimeSpan(0);
            this.videoPreview.Play();
        }
    }
}
