/*
 * Keeps this control's minimum height equal to its main panel's rendered height, setting it once
 * the panel loads and again on every resize, then re-measuring.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_FuelCPUPStatesView.xaml
    /// </summary>
    public partial class DB_FuelCPUPStatesView : UserControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DB_FuelCPUPStatesView()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent, because MainPanel exists only once
            // the XAML is loaded.
            MainPanel.Loaded += new RoutedEventHandler(MainPanel_Loaded);
            MainPanel.SizeChanged += new SizeChangedEventHandler(MainPanel_SizeChanged);
        }

        void MainPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.MinHeight = MainPanel.ActualHeight;
            // Measuring re-evaluates the control's desired size so the new MinHeight is applied.
            this.Measure(new Size()); //Update Layout
        }

        void MainPanel_Loaded(object sender, RoutedEventArgs e)
        {
            this.MinHeight = MainPanel.ActualHeight;
            this.Measure(new Size()); //Update Layout
        }
    }
}
