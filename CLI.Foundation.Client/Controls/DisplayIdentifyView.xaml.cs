/*
 * Code-behind for a WPF window that loads its XAML layout and hands other code the text block
 * named displaySurfaceIndex.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// Interaction logic for DisplayIdentifyView.xaml
    /// </summary>
    public partial class DisplayIdentifyView : Window
    {
        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public DisplayIdentifyView()
        {
            // Until this runs, the displaySurfaceIndex field is unset and the property below
            // returns null.
            InitializeComponent();
        }

        /// <summary>
        /// Returns the TextBlock itself, so callers change its content directly.
        /// </summary>
        public TextBlock DisplaySurfaceIndex
        {
            get { return displaySurfaceIndex; }
        }

        #endregion // Public Methods
    }

}
