using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// Interaction logic for DBPreferencesMenuView.xaml
    /// </summary>
    public partial class DBPreferencesMenuView : UserControl
    {
        public DBPreferencesMenuView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Popup is opening set focus on content
        /// </summary>
        /// <param name="sender">Popup</param>
        /// <param name="e">eventsargs</param>
        private void Popup_Opened(object sender, EventArgs e)
        {
            // The popup child gets keyboard focus as soon as it opens, so keys reach the content
            // at once. The "as" cast gives null if this handler is attached to anything but a
            // Popup.
            Keyboard.Focus((sender as Popup).Child);
        }
    }
}
