/*
 * Keeps the page's MinHeight equal to the rendered height of MultiVPU4StackPanel, so the control
 * never lays out shorter than that panel's content. The loaded event and both size-change events
 * run the same two steps: copy the panel's ActualHeight into MinHeight, then request a fresh
 * measure pass so the new minimum takes effect.
 */
using System.Windows;
using System.Windows.Controls;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_MultiVPU4PageView.xaml
    /// </summary>
    public partial class DB_MultiVPU4PageView : UserControl
    {
        public DB_MultiVPU4PageView()
        {
            InitializeComponent();
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            MinHeight = MultiVPU4StackPanel.ActualHeight;
            Measure(new Size());
        }

        void UserControl_SizeChanged(object sender, RoutedEventArgs e)
        {
            MinHeight = MultiVPU4StackPanel.ActualHeight;
            Measure(new Size());
        }

        void MultiVPU4StackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            MinHeight = MultiVPU4StackPanel.ActualHeight;
            Measure(new Size());
        }

    }// End of class DB_MultiVPU4PageView
}
