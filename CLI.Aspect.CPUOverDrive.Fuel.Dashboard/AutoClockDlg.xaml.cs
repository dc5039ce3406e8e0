/*
 * Code-behind for the modal auto-clock dialog: the Start and Abort handlers keep exactly one of
 * the two buttons enabled, and the Cancel handler ends the dialog with a false result. An enabled
 * Abort button marks a tune as started, and the page controller reads it after ShowDialog returns.
 * On load the window's system menu is removed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard;
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_AutoClockDlg.xaml
    /// </summary>
    public partial class DB_AutoClockDlg : Window
    {
        public DB_AutoClockDlg()
        {
            InitializeComponent();
            // No tune is running when the dialog opens, so only Start is usable at first.
            btnAbort.IsEnabled = false;
        }



        private void AutoClockDlg_Loaded(object sender, RoutedEventArgs e)
        {
            try

            {
                WindowInteropHelper wndHelper = new WindowInteropHelper(this); //remove system menu (close, minimize and maximize buttons)
                IntPtr exStyle = User32APIs.GetWindowLongPtr(wndHelper.Handle, -16);
                // Index -16 is GWL_STYLE and 0x80000 is WS_SYSMENU; masking only that bit off
                // leaves the other style bits as they were.
                User32APIs.SetWindowLongPtr(wndHelper.Handle, -16, new IntPtr(exStyle.ToInt64() & ~0x80000L));

            }
            catch (Exception ex)
            {
                // A failure is only logged, and the dialog still opens with its system menu.
                LogMessages.LogError("AutoClockDlg_Loaded failed: " + ex.Message);
            }
        }


        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            // These handlers only swap which button is enabled; no start or abort request is sent
            // from this class.
            btnStart.IsEnabled = false;
            btnAbort.IsEnabled = true;
        }

        private void btnAbort_Click(object sender, RoutedEventArgs e)
        {
            btnStart.IsEnabled = true;
            btnAbort.IsEnabled = false;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // A result of exactly false, rather than null, is what the page controller tests; with
            // Abort still enabled it sends an abort for the running tune.
            DialogResult = false;
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
