/*
 * Shows one of two grids in this WPF page, chosen by a stored EULA acceptance setting: the main
 * content grid once accepted, the EULA grid otherwise. The accept button stores the acceptance and
 * switches the view, so later constructions open straight to the content. Size and load handlers
 * keep the control's MinHeight equal to the main panel's rendered height.
 */
namespace VELVIVEX.CLI.Aspect.BrateVan.Platform.Dashboard
{
    using System.Windows;
    using System.Windows.Controls;
    
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;

    /// <summary>
    /// Interaction logic for DB_BrateVanPageView.xaml
    /// </summary>
    public partial class DB_BrateVanPageView 
        : UserControl
    {
        #region DB_BrateVanPageView
        ///////////////////////////////////////////////////////////////////////////
        public DB_BrateVanPageView()
        {
            this.InitializeComponent();

            // This settings path and the "EULA_Accepted" key must match the ones written in
            // AcceptButton_Click, or an acceptance would not be found on the next load.
            string[] xPath = new string[] { "Runtime", "Platform", "BrateVan" };
            bool EulaAccepted = Services.TRUE(Settings.ReadSetting(xPath, "EULA_Accepted"));

            if (EulaAccepted)
            {
                // Exactly one grid is visible at a time; Hidden, unlike Collapsed, still reserves
                // the grid's layout space.
                this.grid2.Visibility = Visibility.Visible;
                this.grid_EULA.Visibility = Visibility.Hidden;
            }
            else
            {
                this.grid2.Visibility = Visibility.Hidden;
                this.grid_EULA.Visibility = Visibility.Visible;
            }

            // Resizes of MainPanel and of MainGrid both go to the same handler.
            this.MainPanel.SizeChanged += new SizeChangedEventHandler(this.MainPanel_SizeChanged);
            this.MainPanel.Loaded += new RoutedEventHandler(this.MainPanel_Loaded);
            this.MainGrid.SizeChanged += new SizeChangedEventHandler(this.MainPanel_SizeChanged);
        }
        #endregion DB_BrateVanPageView

        #region MainPanel_Loaded
        ///////////////////////////////////////////////////////////////////////////
        private void MainPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // MinHeight follows the panel's ActualHeight, so the control is not laid out shorter
            // than its panel; the Measure call then runs with a zero available size.
            this.MinHeight = this.MainPanel.ActualHeight;
            this.Measure(new System.Windows.Size());
        }
        #endregion MainPanel_Loaded

        #region MainPanel_SizeChanged
        ///////////////////////////////////////////////////////////////////////////
        private void MainPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.MinHeight = this.MainPanel.ActualHeight;
            this.Measure(new System.Windows.Size());
        }
        #endregion MainPanel_SizeChanged

        private void AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            string[] xPath = new string[] { "Runtime", "Platform", "BrateVan" };
            // The value is written before the grids swap, matching the accepted branch of the
            // constructor.
            Settings.WriteSetting(xPath, "EULA_Accepted", "true");
            this.grid2.Visibility = Visibility.Visible;
            this.grid_EULA.Visibility = Visibility.Hidden;

        }


    }
}
