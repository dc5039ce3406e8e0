/*
 * Runs a WPF dialog that starts, tracks, resumes or aborts an auto-tune run on one or more GPUs
 * held in an SOverDrive5 snapshot. The constructor picks the layout from the given state: in
 * Initial the user picks GPUs from a combo box, and in Resume the GPUs are taken from requests
 * already set in the snapshot. Both paths fill selectedGPU, which Run writes back as per-GPU
 * requests before pushing the snapshot and applying it. Populate then takes newer snapshots to
 * update the progress readout and switches to a terminated view on completion or on a power-unplug
 * failure. Cancel clears the requests, sets abort, applies and closes.
 */
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard {
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Input;

    using VELVIVEX.Localization.Foundation.Private;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
    using DBUI = VELVIVEX.CLI.Component.Dashboard.Shared.DBUI;

    public partial class DB_OverDrive5AutoTuneDlg : Window {
        private static readonly string[] _db_Prefixes = {"Dashboard"};
        /// <summary>
        /// Key passed to DBUI.Runtime.GetSCaste to reach the adapters used for friendly names and
        /// the active check.
        /// </summary>
        private static readonly string GRAPHICS_NAME = "Graphics";

        /// <summary>
        /// Zero-based GPU indices in SOverDrive5 for this run, in test order; Populate uses
        /// AutoTuneProgress as a position in this list, so order and count must match what was
        /// requested.
        /// </summary>
        private List<int> selectedGPU = new List<int>();

        /// <summary>
        /// Current snapshot; Populate replaces it only with a newer one while a run is in progress,
        /// and every read and Put goes through it.
        /// </summary>
        private SOverDrive5 SOverDrive5_;
        /// <summary>
        /// Drives which panels are shown; moves to Progress on Run and to Completed or
        /// FailedOnPowerUnplug from Populate.
        /// </summary>
        private AutoTuneStates AutoTuneState_;

        /// <summary>
        /// Set only by the constructor; when true, Run also sets AutoTuneResume.
        /// </summary>
        private bool inResumeState = false;
        /// <summary>
        /// Remembers between key events that Alt is held, so a following F4 can be recognised.
        /// </summary>
        private bool AltDown;

        /// <summary>
        /// Combo box entry whose ToString supplies the shown text; Index is one-based, with 0 kept
        /// for the "all" entry, so handlers subtract 1 to get the GPU index.
        /// </summary>
        private sealed class GpuSelectionItem {
            private string FriendlyName_;
            private int Ix_;

            public int Index {
                get { return Ix_; }
            }

            public GpuSelectionItem(string friendlyName, int index) {
                FriendlyName_ = friendlyName;
                Ix_ = index;
            }
            public override string ToString() {
                return FriendlyName_;
            }
        }

        /// <summary>
        /// States other than Initial and Resume leave the layout as declared in the markup. In
        /// Resume, selectedGPU is rebuilt from GPUs whose auto-tune request is set, e.g. 3 GPUs
        /// with requests on 0 and 2 give [0, 2], and the buttons become Resume and Abort.
        /// </summary>
        internal DB_OverDrive5AutoTuneDlg(SOverDrive5 sOverDrive5, AutoTuneStates autoTuneState) {
            InitializeComponent();
            SOverDrive5_ = sOverDrive5;
            AutoTuneState_ = autoTuneState;

            if (AutoTuneStates.Initial == AutoTuneState_) {
                InitGPUSelection();
                this.AutoTuneInstructionPanel.Visibility = Visibility.Visible;
                this.lbAutoTuneResumeMessage.Visibility = System.Windows.Visibility.Collapsed;
                this.cbGPUSelection.Visibility = System.Windows.Visibility.Visible;
                this.AutoTuneProgressGrid.Visibility = System.Windows.Visibility.Collapsed;
                this.lbAutoTuneCompletedMessage.Visibility = System.Windows.Visibility.Collapsed;
                inResumeState = false;
            }
            else if (AutoTuneStates.Resume == AutoTuneState_) {
                this.AutoTuneInstructionPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.lbAutoTuneResumeMessage.Visibility = System.Windows.Visibility.Visible;
                this.cbGPUSelection.Visibility = System.Windows.Visibility.Collapsed;
                this.AutoTuneProgressGrid.Visibility = System.Windows.Visibility.Collapsed;
                this.lbAutoTuneCompletedMessage.Visibility = System.Windows.Visibility.Collapsed;

                selectedGPU.Clear();
                for (int ix = 0; ix < sOverDrive5.NumberOfGPUs.Value.Current; ix++) {
                    if (sOverDrive5.GetAutoTuneRequest(ix).Want.Requested) {
                        selectedGPU.Add(ix);
                    }
                }
                btnRunText.Text = Common.Alt_Resume;
                btnCancelText.Text = Common.Alt_Abort;
                inResumeState = true;
            }
        }

        /// <summary>
        /// Marks F4 as handled while Alt is down, so Alt+F4 does not close the dialog; WPF reports
        /// keys pressed with Alt through SystemKey.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (Key.LeftAlt == e.SystemKey || Key.RightAlt == e.SystemKey) {
                this.AltDown = true;
            }
            else if (Key.F4 == e.SystemKey && this.AltDown) {
                e.Handled = true;
            }
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e) {
            if (Key.LeftAlt == e.SystemKey || Key.RightAlt == e.SystemKey) {
                this.AltDown = false;
            }
        }

        /// <summary>
        /// Throws through the logging helper on null or on a non-SOverDrive5 aspect; otherwise
        /// ignores snapshots that are not newer or arrive outside the Progress state.
        /// </summary>
        internal void Populate(SAspect newSAspect_) {
            if (null == newSAspect_) LogMessages.ReportNullArgumentAndThrowException("newSAspect");

            SOverDrive5 newSOD5 = newSAspect_ as SOverDrive5;
            if (null == newSOD5) LogMessages.ReportNullObjectAndThrowException("newSOD5");

            if ((newSOD5.IsNewerThan(SOverDrive5_)) && AutoTuneStates.Progress == AutoTuneState_) {
                // Captured before the swap so the unplug view is entered only when the result
                // changes to FailedOnPowerUnplug, not on every later snapshot that still carries
                // it.
                Result oldResult = SOverDrive5_.AutoTuneResult.Want.Requested;

                SOverDrive5_ = newSOD5;

                if (Result.FailedOnPowerUnplug == SOverDrive5_.AutoTuneResult.Want.Requested
                    && oldResult != SOverDrive5_.AutoTuneResult.Want.Requested) {
                    AutoTuneState_ = AutoTuneStates.FailedOnPowerUnplug;
                    TransformIntoTerminated();
                }

                if (SOverDrive5_.AutoTuneProgress.VisibleToPRIRETIA) {
                    // AutoTuneProgress counts finished GPUs, so it is a valid position in
                    // selectedGPU until it reaches the count. With selectedGPU [0, 2] and progress
                    // 1, GPU 2 is shown as "2 of 2", the bar sits at 1 and the text reads 1*100/2
                    // = 50%.
                    if (SOverDrive5_.AutoTuneProgress.Value.Current < selectedGPU.Count) {
                        int gpuTestedIndex = SOverDrive5_.AutoTuneProgress.Value.Current + 1;
                        int gpu;
                        if (1 == selectedGPU.Count) {
                            gpu = selectedGPU[0];
                        }
                        else {
                            gpu = selectedGPU[SOverDrive5_.AutoTuneProgress.Value.Current];
                        }
                        // The performance level is one-based here: the clock targets below are
                        // read at level minus one.
                        int testedSetting = SOverDrive5_.GetPerformanceLevel(gpu).Value.Current;

                        tbCurrentTestedGPU.Text = gpuTestedIndex.ToString();
                        tbTotalTestedGPU.Text = this.selectedGPU.Count.ToString();

                        if (1 < this.selectedGPU.Count) {
                            pbProgress.Value = gpuTestedIndex - 1;
                            tbProgressPercent.Text = ((gpuTestedIndex - 1) * 100 / this.selectedGPU.Count).ToString() + "%";
                        }
                        // Temperature is divided by 1000 and clocks by 100 before display.
                        tbGPUTemperature.Text = (SOverDrive5_.GetTemperature(gpu).Value.Current / 1000).ToString() + OverDrive5.lblstrC;
                        tbGPUActivity.Text = SOverDrive5_.GetActivityLevel(gpu).Value.Current.ToString() + "%";
                        tbCoreClock.Text = (SOverDrive5_.GetCoreClockTarget(gpu).GetWant(testedSetting - 1).Requested / 100).ToString();
                        tbMemoryClock.Text = (SOverDrive5_.GetMemoryClockTarget(gpu).GetWant(testedSetting - 1).Requested / 100).ToString();
                        if (false == SOverDrive5_.GetActivityLevel(gpu).VisibleToPRIRETIA) {
                            this.lbGPUActivity.Visibility = System.Windows.Visibility.Collapsed;
                            this.tbGPUActivity.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                    else {
                        // Progress equal to or above the count means every selected GPU has been
                        // tested.
                        AutoTuneState_ = AutoTuneStates.Completed;
                        TransformIntoTerminated();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the completion label, swapping in the power-unplug warning only for that state,
        /// hides the other panels and relabels the cancel button as OK or Done; that button still
        /// runs btnCancel_Click.
        /// </summary>
        private void TransformIntoTerminated() {
            this.lbAutoTuneCompletedMessage.Visibility = System.Windows.Visibility.Visible;

            if (AutoTuneStates.FailedOnPowerUnplug == AutoTuneState_) {
                this.lbAutoTuneCompletedMessage.Text = OverDrive5.lblstrMsgOD5WarningACUnplugged;
            }

            this.AutoTuneInstructionPanel.Visibility = System.Windows.Visibility.Collapsed;
            this.lbAutoTuneResumeMessage.Visibility = System.Windows.Visibility.Collapsed;
            this.cbGPUSelection.Visibility = System.Windows.Visibility.Collapsed;
            this.AutoTuneProgressGrid.Visibility = System.Windows.Visibility.Collapsed;
            btnCancelText.Text = (AutoTuneStates.FailedOnPowerUnplug == AutoTuneState_) ? Common.Alt_OK : Common.Alt_Done;
        }

        /// <summary>
        /// Builds the combo list: an "all" entry with index 0, then one entry per GPU whose
        /// auto-tune request is visible, with index sAdapterIdx + 1, and finally selects the "all"
        /// entry.
        /// </summary>
        private void InitGPUSelection() {
            this.cbGPUSelection.Items.Clear();
            this.cbGPUSelection.Items.Add(new GpuSelectionItem(OverDrive5.lblStrAll, 0));

            ICaste sCaste = DBUI.Runtime.GetSCaste(GRAPHICS_NAME).ICaste;

            // It is on purpose SOverDrive5_.NumberOfGPUs.Value.Current and 
            // not SOverDrive5_.NumberOfGPUs.Value.Current-1 because we shall count the last one
            for (int sAdapterIdx = 0; sAdapterIdx < SOverDrive5_.NumberOfGPUs.Value.Current; sAdapterIdx++) {
                int masterGPU = SOverDrive5_.GetMasterGPU(sAdapterIdx);
                // A GPU with no master (-1) is checked through its primary controller's adapter;
                // GPUs that report a master skip this active check.
                if (-1 == masterGPU)
                {
                    int primaryAdapter = SOverDrive5_.GetPrimaryController(sAdapterIdx).Value.Current;
                    if (!sCaste.GetSAdapter(primaryAdapter).Active)
                    {
                        // Skip inactive GPUs, we shall not test inactive GPU !
                        continue;
                    }
                }

                if (SOverDrive5_.GetAutoTuneRequest(sAdapterIdx).VisibleToPRIRETIA) {
                    SAdapter sAdapter = sCaste.GetSAdapter(SOverDrive5_.GetPrimaryController(sAdapterIdx).Value.Current);

                    string adapterName = sAdapter.FriendlyName as string;
                    // Adapter names may carry "default..." tokens that are swapped for localized
                    // device names.
                    ReplaceUnlocalizedDefaultName(ref adapterName);

                    GpuSelectionItem cbItem = new GpuSelectionItem(adapterName, sAdapterIdx + 1);

                    this.cbGPUSelection.Items.Add(cbItem);
                }
            }

            this.cbGPUSelection.SelectedIndex = 0;
        }

        /// <summary>
        /// Clears each selected request, turns off resume and sets abort, then pushes the snapshot
        /// with Put before DBUI.Runtime.Apply, and closes. The same path runs when the button reads
        /// Done or OK.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e) {

            for (int ix = 0; ix < selectedGPU.Count; ix++) {
                SOverDrive5_.GetAutoTuneRequest(selectedGPU[ix]).Want.Requested = false;
            }

            SOverDrive5_.AutoTuneResume.Want.Requested = false;
            SOverDrive5_.AutoTuneAbort.Want.Requested = true;

            SOverDrive5_.IAspect.Put(SOverDrive5_);
            DBUI.Runtime.Apply();

            Close();
        }

        /// <summary>
        /// Does nothing while no GPU is selected. With several GPUs a bar from 0 to the count and a
        /// "0%" label are shown; with one GPU both are hidden and "1 of 1" is set directly, as
        /// Populate does not update the bar in that case.
        /// </summary>
        private void btnRun_Click(object sender, RoutedEventArgs e) {
            if (0 < selectedGPU.Count) {
                AutoTuneState_ = AutoTuneStates.Progress;

                this.AutoTuneInstructionPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.lbAutoTuneResumeMessage.Visibility = System.Windows.Visibility.Collapsed;
                this.cbGPUSelection.Visibility = System.Windows.Visibility.Collapsed;
                this.btnRun.Visibility = System.Windows.Visibility.Collapsed;
                this.AutoTuneProgressGrid.Visibility = System.Windows.Visibility.Visible;

                if (1 < selectedGPU.Count) {
                    this.pbProgress.Visibility = System.Windows.Visibility.Visible;
                    this.tbProgressPercent.Visibility = System.Windows.Visibility.Visible;
                    pbProgress.Minimum = 0;
                    pbProgress.Maximum = selectedGPU.Count;
                    pbProgress.SmallChange = 1;
                    this.tbProgressPercent.Visibility = System.Windows.Visibility.Visible;
                    this.tbProgressPercent.Text = "0%";
                }
                else {
                    this.pbProgress.Visibility = System.Windows.Visibility.Collapsed;
                    this.tbProgressPercent.Visibility = System.Windows.Visibility.Collapsed;
                    tbCurrentTestedGPU.Text = "1";
                    tbTotalTestedGPU.Text = "1";
                }

                int sAdapterIndex = 0;
                // The first clock readout is taken from GPU index 0 at level minus one, while
                // temperature and activity come from selectedGPU[0].
                int testedSetting = SOverDrive5_.GetPerformanceLevel(sAdapterIndex).Value.Current - 1;
                tbCoreClock.Text = (SOverDrive5_.GetCoreClockTarget(sAdapterIndex).GetWant(testedSetting).Requested / 100).ToString();
                tbMemoryClock.Text = (SOverDrive5_.GetMemoryClockTarget(sAdapterIndex).GetWant(testedSetting).Requested / 100).ToString();
                tbGPUTemperature.Text = (SOverDrive5_.GetTemperature(selectedGPU[0]).Value.Current / 1000).ToString() + OverDrive5.lblstrC;

                if (false == SOverDrive5_.GetActivityLevel(selectedGPU[0]).VisibleToPRIRETIA) {
                    this.lbGPUActivity.Visibility = System.Windows.Visibility.Collapsed;
                    this.tbGPUActivity.Visibility = System.Windows.Visibility.Collapsed;
                }

                tbGPUActivity.Text = SOverDrive5_.GetActivityLevel(selectedGPU[0]).Value.Current.ToString() + "%";

                int index;
                for (index = 0; index < selectedGPU.Count; index++) {
                    // Requests are set only for the selected GPUs; others keep whatever value the
                    // snapshot already holds.
                    SOverDrive5_.GetAutoTuneRequest(selectedGPU[index]).Want.Requested = true;
                }

                if (inResumeState) {
                    SOverDrive5_.AutoTuneResume.Want.Requested = true;
                }

                // Resetting the result to None gives Populate a baseline for spotting a change to
                // FailedOnPowerUnplug.
                SOverDrive5_.AutoTuneResult.Want.Requested = Result.None;

                // Put stores the edited snapshot and Apply then commits it; Put must come first or
                // Apply would not see the new requests.
                SOverDrive5_.IAspect.Put(SOverDrive5_);
                DBUI.Runtime.Apply();
            }
        }

        /// <summary>
        /// Rewrites the name in place. For "defaultlcd 1" the "defaultlcd" token is replaced by the
        /// localized LCD name; matching is case-sensitive, so "Default" is left alone.
        /// </summary>
        private void ReplaceUnlocalizedDefaultName(ref string localizedAapterName) {
            string toBeReplaced = String.Empty;
            string toBeUsed = String.Empty;

            // The loop runs until no token is left. A token is checked before the shorter
            // "default" token that it contains, so "defaultcrt" is not turned into the generic
            // device name first. If the localized string for a token is empty, that token is never
            // replaced, and the loop stops at that point.
            while(true) {
                if (-1 != localizedAapterName.IndexOf("defaultcrt")) {
                    toBeReplaced = "defaultcrt";
                    toBeUsed = OverDrive5.lblstrDefault_CRT_Name;
                }
                else if (-1 != localizedAapterName.IndexOf("defaultdfp")) {
                    toBeReplaced = "defaultdfp";
                    toBeUsed = OverDrive5.lblstrDefault_DFP_Name;
                }
                else if (-1 != localizedAapterName.IndexOf("defaultlcd")) {
                    toBeReplaced = "defaultlcd";
                    toBeUsed = OverDrive5.lblstrDefault_LCD_Name;
                }
                else if (-1 != localizedAapterName.IndexOf("defaultcv")) {
                    toBeReplaced = "defaultcv";
                    toBeUsed = OverDrive5.lblstrDefault_CV_Name;
                }
                else if (-1 != localizedAapterName.IndexOf("defaulttv")) {
                    toBeReplaced = "defaulttv";
                    toBeUsed = OverDrive5.lblstrDefault_TV_Name;
                }
                else if (-1 != localizedAapterName.IndexOf("default")) {
                    toBeReplaced = "default";
                    toBeUsed = OverDrive5.lblstrDefault_Device_Name;
                }
                else {
                    break;
                }

                if (null != toBeUsed && !toBeUsed.Equals(String.Empty)) {
                    localizedAapterName = localizedAapterName.Replace(toBeReplaced, toBeUsed);
                }
                else {
                    break;
                }
            }
        }

        /// <summary>
        /// Win32 index of the window style in GetWindowLongPtr and the style bit that gives the
        /// title bar its system menu and close button.
        /// </summary>
        const int GWL_STYLE = -16;
        const int WS_SYSMENU = 0x80000;

        /// <summary>
        /// Rebuilds selectedGPU on each change. Choosing the "all" entry adds every listed GPU,
        /// e.g. items [All, index 1, index 3] give [0, 2]; any other entry adds just its own
        /// zero-based index.
        /// </summary>
        private void cbGPUSelection_SelectedIndexChanged(object sender, RoutedEventArgs e) {
            this.selectedGPU.Clear();

            if (0 == cbGPUSelection.SelectedIndex) {
                for (int itemIdx = 1; itemIdx < cbGPUSelection.Items.Count; itemIdx++) {
                    GpuSelectionItem gpuItem = cbGPUSelection.Items[itemIdx] as GpuSelectionItem;
                    selectedGPU.Add(gpuItem.Index - 1);
                }
            }
            else {
                GpuSelectionItem gpuItem = cbGPUSelection.Items[cbGPUSelection.SelectedIndex] as GpuSelectionItem;
                selectedGPU.Add(gpuItem.Index - 1);
            }
        }

        /// <summary>
        /// Clears the system-menu bit from the native window style once the handle exists, removing
        /// the close button; a failure is only logged and the dialog stays open.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            try {
                WindowInteropHelper wndHelper = new WindowInteropHelper(this);
                IntPtr windowStyle = User32APIs.GetWindowLongPtr(wndHelper.Handle, GWL_STYLE);
                User32APIs.SetWindowLongPtr(wndHelper.Handle, GWL_STYLE, (IntPtr)(windowStyle.ToInt64() & ~WS_SYSMENU));
            }
            catch (Exception ex) {
                LogMessages.LogError("ProgressForm_Load failed: " + ex.Message);
            }
        }
    }
}
