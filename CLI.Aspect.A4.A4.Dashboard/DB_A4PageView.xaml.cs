/*
 * Keeps the dashboard control's minimum height equal to the content panel's rendered height,
 * copying it on load and whenever the content or grid panel resizes, then measuring the control
 * again so layout sees the new minimum.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.A4.A4.Dashboard
{
    /// <summary>
    /// Page of dashboard
    /// </summary>
	public partial class DB_A4PageView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the DB_A4PageView class.
        /// </summary>
        public DB_A4PageView()
        {
            InitializeComponent();

            ContentPanel.Loaded += ContentPanel_Loaded;
            ContentPanel.SizeChanged += ContentPanel_SizeChanged;
            
            // Grid panel resizes reuse the content handler, so the height still comes from
            // ContentPanel.
            GridPanel.SizeChanged += ContentPanel_SizeChanged;
        }

        private void ContentPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.MinHeight = ContentPanel.ActualHeight;
            // Measures with a zero available size, so the desired height comes from MinHeight.
            this.Measure(new Size());
        }

        private void ContentPanel_Loaded(object sender, RoutedEventArgs e)
        {
            this.MinHeight = ContentPanel.ActualHeight;
            this.Measure(new Size());
        }

    }
}
