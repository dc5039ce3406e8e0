using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Dashboard
    {
    /// <summary>
    /// Interaction logic for DB_HydraGridPageView.xaml
    /// </summary>
    public partial class DB_HydraGridPageView : UserControl
        {
        #region Ctor/Dtor
        public DB_HydraGridPageView()
            {
            InitializeComponent();

            // setup handling the display size of the page to contain all controls
            ContentPanel.Loaded += new RoutedEventHandler(ContentPanel_Loaded);
            ContentPanel.SizeChanged += new SizeChangedEventHandler(ContentPanel_SizeChanged);
            }
        #endregion Ctor/Dtor

        private void ContentPanel_Loaded(object sender, RoutedEventArgs e)
            {
            // The minimum height follows the panel's real height, so the page's host cannot shrink
            // it enough to cut off controls.
            this.MinHeight = ContentPanel.ActualHeight;

            // update the layout after moving controls
            this.Measure(new System.Windows.Size());
            }

        /// <summary>
        /// Repeats the Loaded work whenever the panel size changes, for example after control
        /// visibility changes, so MinHeight stays current.
        /// </summary>
        private void ContentPanel_SizeChanged(object sender, SizeChangedEventArgs e)
            {
            this.MinHeight = ContentPanel.ActualHeight;

            // update the layout after moving controls
            this.Measure(new System.Windows.Size());
            }
        }
    }
