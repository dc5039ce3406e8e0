namespace VELVIVEX.CLI.Aspect.Fets.Fuel.Dashboard
{
    #region Class : DB_FuelFetsView
    /// <summary>
    /// Interaction logic for DB_FuelFetsView.xaml
    /// </summary>
    public partial class DB_FuelFetsView
    {
        #region Normal Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public DB_FuelFetsView()
        {
            // Loads the XAML markup for this view.
            InitializeComponent();
        }
        #endregion
    }
    #endregion
}
