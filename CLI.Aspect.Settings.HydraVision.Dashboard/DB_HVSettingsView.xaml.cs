/*
 * Code-behind for a settings view that shows a preview picture beside five combo boxes. Each box's
 * mouse-enter handler passes a resource key to UpdateHVSettingsImage to show the picture, and its
 * mouse-leave handler passes the same key to hide it. The showPicture flag records whether the
 * picture is visible, so calls that would not change that state do nothing. The view's minimum
 * height follows the settings panel's height when the panel loads and whenever it resizes.
 */
namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Dashboard
{
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using System;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for DB_HVSettingsView.xaml。
    /// </summary>
    public partial class DB_HVSettingsView
    {
        /// <summary>
        /// Defaults to false, so the first call with toShow true sets the template and makes the
        /// picture visible.
        /// </summary>
        bool showPicture;
        public DB_HVSettingsView()
        {
            InitializeComponent();

            HVSettingsPanel.Loaded += HVSettingsPanel_Loaded;
            HVSettingsPanel.SizeChanged += HVSettingsPanel_SizeChanged;
        }

        private void HVSettingsPanel_Loaded( object sender, RoutedEventArgs e )
        {
            // Copies the panel's rendered height into the view's MinHeight, then measures with a
            // zero-size constraint so the layout measure pass runs again with the new minimum.
            MinHeight = HVSettingsPanel.ActualHeight;
            Measure( new Size() );

        }

        private void HVSettingsPanel_SizeChanged( object sender, SizeChangedEventArgs e )
        {
            // Same update as on load, repeated on every size change of the panel.
            MinHeight = HVSettingsPanel.ActualHeight;
            Measure( new Size() );

        }

        private void UpdateHVSettingsImage( String imageName, bool toShow )
        {
            // Returns early when the requested state equals the current one. For example, an enter
            // while the picture is already shown keeps the template that is already set, and a
            // leave while nothing is shown does nothing.
            if( toShow != this.showPicture )
            {
                if( toShow )
                {
                    // The template is changed only when showing, and hiding just collapses the
                    // element. The as cast yields null if the found resource is not a
                    // DataTemplate.
                    HVSettingsImage.ContentTemplate = DBUI.FindResource( imageName ) as DataTemplate;
                }
                HVSettingsImage.Visibility = ( toShow ) ? Visibility.Visible : Visibility.Collapsed;

                showPicture = toShow;
            }
        }

        private void AttachtoHydraGridComboBox_MouseEnter( object sender, MouseEventArgs e )
        {
            UpdateHVSettingsImage( "DB_HVSettingsGraphics_grid", true );
        }

        private void AttachtoHydraGridComboBox_MouseLeave( object sender, MouseEventArgs e )
        {
            UpdateHVSettingsImage( "DB_HVSettingsGraphics_grid", false );
        }


        private void EntireDesktopComboBox_MouseEnter( object sender, MouseEventArgs e )
        {
            UpdateHVSettingsImage( "DB_HVSettingsGraphics_desktop2", true );
        }

        private void EntireDesktopComboBox_MouseLeave( object sender, MouseEventArgs e )
        {
            UpdateHVSettingsImage( "DB_HVSettingsGraphics_desktop2", false );
        }

        private void WindowsCornersComboBox_MouseEnter( object sender, MouseEventArgs e )
        {
            UpdateHVSettingsImage( "DB_HVSettingsGraphics_corners", true );
        }

        private void WindowsCornersComboBox_MouseLeave( object sender, MouseEventArgs e )
        {
            UpdateHVSettingsImage( "DB_HVSettingsGraphics_corners", false );
        }

        private void SingleDisplayComboBox_MouseEnter( object sender, MouseEventArgs e )
        {
            UpdateHVSettingsImage( "DB_HVSettingsGraphics_single", true );
        }

        private void SingleDisplayComboBox_MouseLeave( object sender, MouseEventArgs e )
        {
            UpdateHVSettingsImage( "DB_HVSettingsGraphics_single", false );
        }

        private void MaxToMainComboBox_MouseEnter( object sender, MouseEventArgs e )
        {
            // The same visible-and-enabled check guards both MaxToMain handlers, so this box
            // changes the picture only while it is visible and enabled.
            if( MaxToMainComboBox.IsVisible == true && MaxToMainComboBox.IsEnabled == true )
            {
                UpdateHVSettingsImage( "DB_HVSettingsGraphics_main", true );
            }
        }

        private void MaxToMainComboBox_MouseLeave( object sender, MouseEventArgs e )
        {
            if( MaxToMainComboBox.IsVisible == true && MaxToMainComboBox.IsEnabled == true )
            {
                UpdateHVSettingsImage( "DB_HVSettingsGraphics_main", false );
            }
        }
    }
}
