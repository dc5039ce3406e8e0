/*
 * A dialog window that cancels every close attempt while AllowClose is false. When it loads, it
 * adds or removes the system menu style, which carries the title bar close box, according to
 * AllowClose at that moment.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;

namespace VELVIVEX.CLI.Component.CCCMessageBox.Views
{
    public partial class MainWindowView : Window
    {
        /// <summary>
        /// Win32 GetWindowLong index for the window style and the style bit for the system menu.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000;

        public bool AllowClose { get; set; }

        public MainWindowView()
        {
            InitializeComponent();

        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (this.AllowClose == false)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// AllowClose is read only here. A later change to AllowClose does not restore the close
        /// box, although Window_Closing still obeys the new value.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            WindowInteropHelper helper = new WindowInteropHelper(this);
            int currentStyle = User32API.GetWindowLong(helper.Handle, GWL_STYLE);
            if (this.AllowClose)
            {
                User32API.SetWindowLong(helper.Handle, GWL_STYLE, currentStyle | WS_SYSMENU);
            }
            else
            {
                User32API.SetWindowLong(helper.Handle, GWL_STYLE, currentStyle & ~WS_SYSMENU);
            }
        }
    }
}
