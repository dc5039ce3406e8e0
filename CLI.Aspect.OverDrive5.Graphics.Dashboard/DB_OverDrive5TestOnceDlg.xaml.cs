/*
 * A dialog that runs a one-time test on one GPU through the shared SOverDrive5 state and lets the
 * user keep or roll back the result. Loading the dialog requests the test for the chosen GPU and
 * resets its result. Accept clears both and closes. Restore also copies every GPU's current clock
 * values into their requested slots before closing. Each path writes the state back with
 * IAspect.Put and then calls DBUI.Runtime.Apply, in that order. Alt+F4 is swallowed so that key
 * combination does not close the dialog.
 */
using System;
using System.Windows;
using System.Windows.Interop;

using VELVIVEX.LOG.Foundation;

using DBUI = VELVIVEX.CLI.Component.Dashboard.Shared.DBUI;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    public partial class DB_OverDrive5TestOnceDlg : Window
    {
        private static readonly string[] _db_Prefixes = new string[] { "Dashboard" };

        /// <summary>
        /// Write-only setters that push text or enabled state straight onto the dialog's controls;
        /// nothing in this class reads them back.
        /// </summary>
        internal string TestOnceResult { set { lbTestOnceResult.Text = value; } }
        internal bool AcceptEnable { set { btnAccept.IsEnabled = value; } }
        internal bool RestoreEnable { set { btnRestore.IsEnabled = value; } }

        /// <summary>
        /// Set once in the constructor; GPUIndex picks which GPU's test request and result slots
        /// Load, Accept and Restore touch.
        /// </summary>
        SOverDrive5 SOverDrive5_;
        int GPUIndex;
        bool AltDown = false;

        internal DB_OverDrive5TestOnceDlg(SOverDrive5 sOverDrive5, int gpuIndex)
        {
            InitializeComponent();

            SOverDrive5_ = sOverDrive5;
            GPUIndex = gpuIndex;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                WindowInteropHelper wndHelper = new WindowInteropHelper(this);

                IntPtr exStyle = User32APIs.GetWindowLongPtr(wndHelper.Handle, -16);

                // Clears the masked bits from the style value read at index -16 and writes it
                // back; any failure is only logged, and the test request below still runs.
                User32APIs.SetWindowLongPtr(wndHelper.Handle, -16, new IntPtr(exStyle.ToInt64() & ~524289L));
            }
            catch (Exception error)
            {
                LogMessages.LogError("ProgressForm_Load failed: " + error.Message);
            }

            // TestOnce
            SOverDrive5_.GetTestOnceRequest(GPUIndex).Want.Requested = true;
            // The result is reset to None together with the request, so both reach the aspect in
            // the same Put.
            SOverDrive5_.GetTestOnceResults(GPUIndex).Want.Requested = Result.None;
            SOverDrive5_.IAspect.Put(SOverDrive5_);
            DBUI.Runtime.Apply();
        }

        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            SOverDrive5_.GetTestOnceResults(GPUIndex).Want.Requested = Result.None;
            SOverDrive5_.GetTestOnceRequest(GPUIndex).Want.Requested = false;
            SOverDrive5_.IAspect.Put(SOverDrive5_);
            DBUI.Runtime.Apply();

            Close();
        }

        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            SOverDrive5_.GetTestOnceResults(GPUIndex).Want.Requested = Result.None;
            SOverDrive5_.GetTestOnceRequest(GPUIndex).Want.Requested = false;

            // set clock to qualified value
            for (int gpu = 0; gpu < SOverDrive5_.NumberOfGPUs.Value.Current; ++gpu)
            {
                // Covers every GPU, not only GPUIndex: with 2 GPUs and 3 performance levels each,
                // 6 core and 6 memory requested values are set back to their current ones.
                for (int psKey = 0; psKey < SOverDrive5_.GetPerformanceLevel(gpu).Value.Current; ++psKey)
                    SOverDrive5_.GetCoreClockTarget(gpu).GetWant(psKey).Requested = SOverDrive5_.GetCoreClockTarget(gpu).GetWant(psKey).Current;
                for (int psKey = 0; psKey < SOverDrive5_.GetPerformanceLevel(gpu).Value.Current; ++psKey)
                    SOverDrive5_.GetMemoryClockTarget(gpu).GetWant(psKey).Requested = SOverDrive5_.GetMemoryClockTarget(gpu).GetWant(psKey).Current;
            }

            // let watcher to apply
            SOverDrive5_.IAspect.Put(SOverDrive5_);
            DBUI.Runtime.Apply();

            Close();
        }

        // Override Alt+F4 keys
        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (System.Windows.Input.Key.LeftAlt == e.SystemKey || System.Windows.Input.Key.RightAlt == e.SystemKey)
            {
                AltDown = true;
                return;
            }
            // While Alt is held, F4 is reported in SystemKey; marking it handled stops Alt+F4 from
            // closing the window.
            if (System.Windows.Input.Key.F4 == e.SystemKey && AltDown)
            {
                e.Handled = true;
                return;
            }
        }

        private void Window_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Releasing either Alt key resets the flag, so a later F4 is not treated as Alt+F4.
            if (System.Windows.Input.Key.LeftAlt == e.SystemKey || System.Windows.Input.Key.RightAlt == e.SystemKey)
                AltDown = false;
        }
    }
}
