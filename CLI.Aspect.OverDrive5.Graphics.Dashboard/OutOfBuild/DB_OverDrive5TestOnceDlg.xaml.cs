/*
 * Dialog that runs a one-shot test for a single GPU through a shared SOverDrive5 state object,
 * then lets the user keep or roll back the outcome. On load it removes the window's system menu
 * and marks the test as requested with a cleared result. It then pushes that state through
 * IAspect.Put and applies the runtime. Accept and Restore both clear the request and result before
 * pushing again, and Restore also resets clock targets. Outside code fills in the result text and
 * the button states through the write-only properties.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    public partial class DB_OverDrive5TestOnceDlg : Window
    {
        /// <summary>
        /// Passing GWL_STYLE to Get/SetWindowLongPtr reads and writes the window style; clearing
        /// the WS_SYSMENU bit removes the title-bar system menu and its close button.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const long WS_SYSMENU = 0x80000L;

        private static readonly string[] _db_Prefixes = new string[] { "Dashboard" };

        private SOverDrive5 SOverDrive5_;
        private int GPUIndex;
        /// <summary>
        /// Set and cleared by the preview key handlers, so an F4 press can be recognised as part of
        /// Alt+F4.
        /// </summary>
        private bool AltDown;

        internal string TestOnceResult
        {
            set { lbTestOnceResult.Text = value; }
        }

        internal bool AcceptEnable
        {
            set { btnAccept.IsEnabled = value; }
        }

        internal bool RestoreEnable
        {
            set { btnRestore.IsEnabled = value; }
        }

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
                // The style change needs the native handle, which exists once Loaded fires. If it
                // fails, the error is only logged and the test request below is still sent.
                WindowInteropHelper helper = new WindowInteropHelper(this);
                IntPtr style = User32APIs.GetWindowLongPtr(helper.Handle, GWL_STYLE);
                User32APIs.SetWindowLongPtr(helper.Handle, GWL_STYLE, new IntPtr(style.ToInt64() & ~WS_SYSMENU));
            }
            catch (Exception ex)
            {
                LogMessages.LogError("ProgressForm_Load failed: " + ex.Message);
            }

            // The result is reset to None alongside the request, so the pushed state asks for a
            // fresh test with no earlier outcome.
            SOverDrive5_.GetTestOnceRequest(GPUIndex).Want.Requested = true;
            SOverDrive5_.GetTestOnceResults(GPUIndex).Want.Requested = Result.None;
            SOverDrive5_.IAspect.Put(SOverDrive5_);
            DBUI.Runtime.Apply();
        }

        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            // Ends the test by clearing both values; unlike Restore, this leaves the requested
            // clock targets untouched.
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

            // Rolls back every GPU, not only GPUIndex. For each level below that GPU's
            // performance-level count, the requested core and memory clocks are set back to their
            // current values; with a count of 3, levels 0, 1 and 2 are reset.
            for (int gpu = 0; gpu < SOverDrive5_.NumberOfGPUs.Value.Current; gpu++)
            {
                for (int level = 0; level < SOverDrive5_.GetPerformanceLevel(gpu).Value.Current; level++)
                {
                    SOverDrive5_.GetCoreClockTarget(gpu).GetWant(level).Requested = SOverDrive5_.GetCoreClockTarget(gpu).GetWant(level).Current;
                }
                for (int level = 0; level < SOverDrive5_.GetPerformanceLevel(gpu).Value.Current; level++)
                {
                    SOverDrive5_.GetMemoryClockTarget(gpu).GetWant(level).Requested = SOverDrive5_.GetMemoryClockTarget(gpu).GetWant(level).Current;
                }
            }

            SOverDrive5_.IAspect.Put(SOverDrive5_);
            DBUI.Runtime.Apply();
            Close();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (Key.LeftAlt == e.SystemKey || Key.RightAlt == e.SystemKey)
            {
                AltDown = true;
                return;
            }
            // Marking F4 as handled while Alt is held stops Alt+F4 from closing the dialog.
            if (Key.F4 == e.SystemKey && AltDown)
            {
                e.Handled = true;
            }
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Releasing either Alt key clears the flag, so a later F4 is no longer treated as part
            // of Alt+F4.
            if (Key.LeftAlt == e.SystemKey || Key.RightAlt == e.SystemKey)
            {
                AltDown = false;
            }
        }
    }
}
