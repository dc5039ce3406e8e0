using System;
using System.Windows;
using System.Windows.Interop;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Eeu
{   
    /// <summary>
    /// Interaction logic for EEU_43View.xaml
    /// </summary>
    public partial class EEU_43View : Window
    {
        public EEU_43View()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once the native handle exists. If this fails it is only logged, and the window
        /// shows with its title-bar buttons.
        /// </summary>
        private void EEU_43_Loaded(object sender, RoutedEventArgs e)
        {
            // this removes all buttons from the Title-Bar without break
            // the window REF: http://stackoverflow.com/questions/334591/how-do-you-change-the-system-menu-in-wpf
            try
            {
                WindowInteropHelper wih = new WindowInteropHelper(this);
                IntPtr Style = User32APIs.GetWindowLongPtr(wih.Handle, -16);    // -16 = GWL_STYLE
                // Clears only the system-menu bit and keeps every other style bit.
                User32APIs.SetWindowLongPtr(wih.Handle, -16, new IntPtr(Style.ToInt64() & ~0x00080000L));  // 0x00080000L = WS_SYSMENU
            }
            catch (Exception ex) {
                LogMessages.LogError("EEU_43_Loaded failed: " + ex.Message);
            }
        }

        /// <summary>
        /// The choice has already reached the view model through the two-way bindings. OK only
        /// closes the window.
        /// </summary>
        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

    } // class
}
