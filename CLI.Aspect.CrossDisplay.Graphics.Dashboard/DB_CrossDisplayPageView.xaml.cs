/*
 * Code-behind for the WPF cross-display page view; it only loads its XAML.
 */
using System.Windows.Controls;


namespace VELVIVEX.CLI.Aspect.CrossDisplay.Graphics.Dashboard
{
    public partial class DB_CrossDisplayPageView : UserControl
    {
        public DB_CrossDisplayPageView()
        {
            InitializeComponent();
        }
    }
}
