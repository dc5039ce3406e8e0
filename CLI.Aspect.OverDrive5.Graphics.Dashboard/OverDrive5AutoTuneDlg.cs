/*
 * Shows a dialog that lets the user pick GPUs for an automatic tuning run, start or resume it,
 * follow its progress and read a final message. The constructor lays out either the start view or
 * the resume view. btnRun_Click switches to the progress view, writes auto-tune requests into the
 * shared SOverDrive5 object, and pushes it out through IAspect.Put and Apply. Populate then
 * receives newer snapshots, shows the values for the GPU being tuned, and switches to a terminated
 * view on completion or on a FailedOnUnplug result. selectedGPU is filled by the combo box
 * handler, or from pending requests when resuming, and every later step reads it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    /// <summary>
    /// A fixed-size dialog with no control box, whose controls are shown or hidden per state rather
    /// than rebuilt, so the same form can pass through the start, resume, progress and terminated
    /// views.
    /// </summary>
    internal sealed class OverDrive5AutoTuneDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// The runtime that supplies the adapter list in InitGPUSelection and commits pending
        /// changes through Apply after each Put.
        /// </summary>
        private VELVIVEX.CLI.Foundation.IComponent iRunTime = DBUI.Runtime;
        private static readonly string GRAPHICS_NAME = "Graphics";

        /// <summary>
        /// sOverDrive5 is replaced by each newer snapshot passed to Populate, so the buttons always
        /// write into the latest one; autoTuneState decides what Populate does with it.
        /// </summary>
        private SOverDrive5 sOverDrive5;
        private AutoTuneStates autoTuneState;

        /// <summary>
        /// A combo box entry whose Index is the GPU index plus one, leaving 0 for the "All" entry;
        /// ToString supplies the text the combo box displays.
        /// </summary>
        private sealed class GpuSelectionItem
        {
            private string FriendlyName_;
            private int Ix_;

            public int Index
            {
                get
                {
                    return Ix_;
                }
            }

            public GpuSelectionItem(string friendlyName, int index)
            {
                FriendlyName_ = friendlyName;
                Ix_ = index;
            }

            public override string ToString()
            {
                return FriendlyName_;
            }
        }

        private StringHolder stringHolder;

        /// <summary>
        /// Values captured before any view change: TransformIntoTerminated returns the cancel
        /// button to its original Y and halves the original height, and btnRun_Click restores the
        /// Cancel text after the resume view replaced it.
        /// </summary>
        private int orgSizeHeight;
        private int orgBtnCancelY;
        private string orgCancelText;
        /// <summary>
        /// Set only by the constructor; it tells btnRun_Click whether to also raise the
        /// AutoTuneResume request.
        /// </summary>
        private bool inResumeState;
        /// <summary>
        /// Extra pixels added below the cancel button whenever the dialog height is recomputed,
        /// chosen from the screen DPI by GetSizeForDPI.
        /// </summary>
        private int Size_DPI_Adjustment;
        /// <summary>
        /// The terminated-view size, reapplied by Populate so later snapshots keep the shrunken
        /// dialog.
        /// </summary>
        private System.Drawing.Size dialogSize;

        /// <summary>
        /// Zero-based GPU indexes in tuning order; the progress counter from the snapshot indexes
        /// into this list, and the Run button does nothing while it is empty.
        /// </summary>
        private System.Collections.Generic.List<int> selectedGPU = new System.Collections.Generic.List<int>();

        private PictureBox pbWarning;
        private Button btnCancel;
        private Label lbMessage1;
        private Label lbMessage2;
        private Label lbProgessMessage3;
        private Label lbProgess;
        private Label lbProgessMessage2;
        private Label lbProgessMessage1;
        private Label lbGPUActivity;
        private Label lbNumGPUActivity;
        private Label lbGPUTemperature;
        private Label lbNumGPUTemperature;
        private ComboBox cbGPUSelection;
        private Button btnRun;
        private Label lbProgessPercentage;
        private Label lbResumeMessage1;
        private Label lbResumeMessage2;
        private ProgressBar pbProgress;
        private Label lbCompletedMessage;
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private System.ComponentModel.Container components;
        private Label lbMemoryClock;
        private Label lbNumMemoryClock;
        private Label lbCoreClock;
        private Label lbNumCoreClock;
        private Label lbProgess2;
        private Label lbProgessLine1;
        private Label lbProgessLine2;

        /// <summary>
        /// Designer setup and resources must run before any control or size is read. In the
        /// NotStarted and Resume states the height is cut to the bottom of the cancel button plus
        /// the DPI padding, which hides the progress area laid out below it. Other states leave the
        /// designer layout as it is.
        /// </summary>
        internal OverDrive5AutoTuneDlg(SOverDrive5 sOverDrive5_, StringHolder stringHolder_, AutoTuneStates autoTuneState_)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            this.Icon = LOG.Foundation.Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            ((Bitmap)this.pbWarning.Image).MakeTransparent(Color.Red);

            this.sOverDrive5 = sOverDrive5_;
            this.autoTuneState = autoTuneState_;

            this.stringHolder = stringHolder_;

            // Captured after resources are applied, so these are the localized designer values.
            this.orgSizeHeight = this.Size.Height;
            this.orgBtnCancelY = this.btnCancel.Location.Y;
            this.orgCancelText = this.btnCancel.Text;

            stringHolder = stringHolder_;

            // CreateGraphics gives the form's horizontal DPI, rounded to an int before the lookup.
            Size_DPI_Adjustment = GetSizeForDPI(System.Convert.ToInt32(this.CreateGraphics().DpiX));

            switch (autoTuneState_)
            {
                case AutoTuneStates.NotStarted:
                    lbMessage1.Show();
                    lbMessage2.Show();
                    // Filling the combo box also fills selectedGPU through the
                    // SelectedIndexChanged handler.
                    InitGPUSelection();
                    cbGPUSelection.Show();
                    this.Size = new Size(this.Size.Width, this.btnCancel.Location.Y + this.btnCancel.Size.Height + Size_DPI_Adjustment);
                    inResumeState = false;
                    break;
                case AutoTuneStates.Resume:
                    // When resuming, the GPUs to tune are those whose auto-tune request is still
                    // set in the snapshot, in ascending index order; for example, pending requests
                    // on GPUs 0 and 2 give [0, 2].
                    selectedGPU.Clear();
                    for (int ix = 0; ix < this.sOverDrive5.NumberOfGPUs.Value.Current; ++ix)
                    {
                        if (this.sOverDrive5.GetAutoTuneRequest(ix).Want.Requested)
                            selectedGPU.Add(ix);
                    }
                    // Run becomes Resume and Cancel becomes Abort; btnRun_Click puts the original
                    // Cancel text back.
                    this.btnRun.Text = stringHolder_.lblStrResume.Text;
                    this.btnCancel.Text = stringHolder_.lblStrAbort.Text;
                    lbResumeMessage1.Show();
                    lbResumeMessage2.Show();
                    this.Size = new Size(this.Size.Width, this.btnCancel.Location.Y + this.btnCancel.Size.Height + Size_DPI_Adjustment);
                    inResumeState = true;
                    break;
            }
        }

        /// <summary>
        /// Standard form disposal: designer components are released only on an explicit dispose,
        /// then the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            if (isDisposing_)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(isDisposing_);
        }

        /// <summary>
        /// Throws on a null argument or a non-SOverDrive5 aspect, and ignores snapshots that are
        /// not newer than the one held. Only the Progress, Completed and FailedOnPowerUnplug states
        /// react; others just drop the update.
        /// </summary>
        internal void Populate(SAspect newSAspect_)
        {
            if (null == newSAspect_) { LogMessages.ReportNullArgumentAndThrowException("newSAspect"); }

            SOverDrive5 newSOverDrive5 = newSAspect_ as SOverDrive5;
            if (null == newSOverDrive5) { LogMessages.ReportNullObjectAndThrowException("newSOD5"); }

            if (newSOverDrive5.IsNewerThan(this.sOverDrive5))
            {
                switch(this.autoTuneState)
                {
                    case AutoTuneStates.Progress:
                        // The previous result is kept so that only a change into FailedOnUnplug
                        // switches the view, not a repeat of a result that was already
                        // FailedOnUnplug.
                        Result oldResult = this.sOverDrive5.AutoTuneResult.Want.Requested;
                        this.sOverDrive5 = newSOverDrive5;

                        if (Result.FailedOnUnplug == newSOverDrive5.AutoTuneResult.Want.Requested && Result.FailedOnUnplug != oldResult)
                        {
                            this.autoTuneState = AutoTuneStates.FailedOnPowerUnplug;
                            this.TransformIntoTerminated();
                        }

                        // The progress counter is the number of selected GPUs already finished.
                        // With 3 selected and a counter of 1, the view shows 2 of 3, the bar sits
                        // at 1, and the percentage is 1*100/3 = 33%. Once the counter reaches the
                        // list size, the run counts as completed.
                        if (this.sOverDrive5.AutoTuneProgress.VisibleToPRIRETIA)
                        {
                            if (this.sOverDrive5.AutoTuneProgress.Value.Current < selectedGPU.Count)
                            {
                                int ixGPU = this.sOverDrive5.AutoTuneProgress.Value.Current + 1;
                                int adapterIxGPU;
                                // With a single GPU the counter can only be 0 here, so the first
                                // entry is the one being tuned.
                                if (1 == selectedGPU.Count)
                                {
                                    adapterIxGPU = selectedGPU[0];
                                }
                                else
                                {
                                    adapterIxGPU = selectedGPU[this.sOverDrive5.AutoTuneProgress.Value.Current];
                                }

                                int ixPerfLevel = this.sOverDrive5.GetPerformanceLevel(adapterIxGPU).Value.Current;

                                lbProgessLine1.Text = ixGPU.ToString();
                                lbProgessLine2.Text = selectedGPU.Count.ToString();

                                // The bar and percentage exist only for multi-GPU runs;
                                // btnRun_Click shows them on the same condition.
                                if (1 < selectedGPU.Count)
                                {
                                    pbProgress.Value = ixGPU-1;
                                    lbProgessPercentage.Text = ((ixGPU-1) * 100 / selectedGPU.Count).ToString()+'%';
                                }
                                // Integer division by 1000 drops the remainder, so a reading of
                                // 65400 shows as 65 followed by the localized suffix.
                                lbNumGPUTemperature.Text = (this.sOverDrive5.GetTemperature(adapterIxGPU).Value.Current / 1000).ToString()+stringHolder.lblstrC.Text;
                                lbNumGPUActivity.Text = (this.sOverDrive5.GetActivityLevel(adapterIxGPU).Value.Current).ToString() + '%';

                                // The performance level is one-based, so its entry is level minus
                                // one; a requested target of 85000 at level 3 reads entry 2 and
                                // shows "850".
                                this.lbNumCoreClock.Text = ((this.sOverDrive5.GetCoreClockTarget(adapterIxGPU).GetWant(ixPerfLevel-1).Requested) / 100).ToString();
                                this.lbNumMemoryClock.Text = ((this.sOverDrive5.GetMemoryClockTarget(adapterIxGPU).GetWant(ixPerfLevel-1).Requested) / 100).ToString();

                                // Once hidden here, the activity labels stay hidden for the rest
                                // of the run, since Populate never shows them again.
                                if (!this.sOverDrive5.GetActivityLevel(adapterIxGPU).VisibleToPRIRETIA)
                                {
                                    lbGPUActivity.Hide();
                                    lbNumGPUActivity.Hide();
                                }
                            }
                            else
                            {
                                this.autoTuneState = AutoTuneStates.Completed;
                                TransformIntoTerminated();
                            }
                        }
                        break;
                    case AutoTuneStates.Completed:
                    case AutoTuneStates.FailedOnPowerUnplug:
                        // Reapplies the saved terminated size, so the shrunken dialog is not grown
                        // back while snapshots keep arriving.
                        this.Size = this.dialogSize;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the padding for a DPI value: 96 or lower gives 40, exactly 120 or 144 gives 60,
        /// and any other value, such as 110 or 192, gives 80.
        /// </summary>
        private int GetSizeForDPI(int dpi)
        {
            if (dpi <= 96)
                return 40;
            else if (dpi == 120 || dpi == 144)
                return 60;
            else
                return 80;
        }

        /// <summary>
        /// Hides every setup and progress control and leaves the completion message and the cancel
        /// button, which now reads OK after a power unplug and Done otherwise. The
        /// FailedOnPowerUnplug title and message must be set before this runs, because the state is
        /// read here.
        /// </summary>
        private void TransformIntoTerminated()
        {
            lbCompletedMessage.Show();
            if (AutoTuneStates.FailedOnPowerUnplug == autoTuneState)
            {
                this.Text = stringHolder.lblstrMsgOD5ConfigurationTitle.Text;
                this.lbCompletedMessage.Text = stringHolder.lblstrMsgOD5WarningACUnplugged.Text;
            }

            this.lbMessage1.Hide();
            this.lbMessage2.Hide();
            this.lbResumeMessage1.Hide();
            this.lbResumeMessage2.Hide();
            this.cbGPUSelection.Hide();

            this.lbProgess.Hide();
            this.lbProgess2.Hide();
            this.lbProgessLine1.Hide();
            this.lbProgessLine2.Hide();
            this.lbProgessMessage1.Hide();
            this.lbProgessMessage2.Hide();
            this.lbProgessMessage3.Hide();
            this.pbProgress.Hide();
            this.lbProgessPercentage.Hide();

            this.lbGPUTemperature.Hide();
            this.lbNumGPUTemperature.Hide();

            this.lbCoreClock.Hide();
            this.lbNumCoreClock.Hide();
            this.lbMemoryClock.Hide();
            this.lbNumMemoryClock.Hide();

            this.lbGPUActivity.Hide();
            this.lbNumGPUActivity.Hide();

            this.btnCancel.Location = new Point(this.btnCancel.Location.X, orgBtnCancelY);
            this.btnCancel.Text = (AutoTuneStates.FailedOnPowerUnplug == autoTuneState) ? stringHolder.lblStrOK.Text : stringHolder.lblStrDone.Text;

            // The chained assignment both resizes the dialog and stores the size for Populate; an
            // original height of 400 becomes 200.
            this.dialogSize = this.Size = new Size(this.Size.Width, orgSizeHeight / 2);
        }

        /// <summary>
        /// Entry 0 is "All". Each GPU index is listed only if its auto-tune request is visible, and
        /// a GPU with no master (-1) is listed only when the adapter of its primary controller is
        /// active.
        /// </summary>
        private void InitGPUSelection()
        {
            cbGPUSelection.Items.Clear();

            GpuSelectionItem item = new GpuSelectionItem(stringHolder.lblStrAll.Text, 0);
            cbGPUSelection.Items.Add(item);

            ICaste iCaste = this.iRunTime.GetSCaste(GRAPHICS_NAME).ICaste;

            for (int rebasedIx = 0; rebasedIx < this.sOverDrive5.NumberOfGPUs.Value.Current; ++rebasedIx)
            {
                // The master index is compared against -1 to pick between the unlinked case and
                // the linked case.
                int masterIxGPU = this.sOverDrive5.GetMasterGPU(rebasedIx);
                bool display;
                if (-1 == masterIxGPU)
                {
                    int primaryIxOfMasterAdapterIx = this.sOverDrive5.GetPrimaryController(rebasedIx).Value.Current;
                    if (!iCaste.GetSAdapter(primaryIxOfMasterAdapterIx).Active)
                    {
                        continue;
                    }
                    else
                    {
                        display = true;
                    }
                }
                else
                {
                    if (masterIxGPU != rebasedIx)
                    {
                        int primaryIxOfGPU = this.sOverDrive5.GetPrimaryController(rebasedIx).Value.Current;
                    }
                    display = true;
                }

                if (display && this.sOverDrive5.GetAutoTuneRequest(rebasedIx).VisibleToPRIRETIA)
                {
                    SAdapter adapter = iCaste.GetSAdapter(this.sOverDrive5.GetPrimaryController(rebasedIx).Value.Current);
                    string adapterName = adapter.FriendlyName;
                    ReplaceUnlocalizedDefaultName(ref adapterName);
                    // Stored as index plus one so that combo entry 0 stays reserved for "All".
                    GpuSelectionItem graphicAdapterItem = new GpuSelectionItem(adapterName, rebasedIx+1);
                    cbGPUSelection.Items.Add(graphicAdapterItem);
                }
            }

            // After Items.Clear the selection is -1, so setting 0 raises SelectedIndexChanged and
            // fills selectedGPU with every listed GPU.
            cbGPUSelection.SelectedIndex = 0;
        }

        /// <summary>
        /// Clears every selected request, drops any resume, raises the abort request, then commits
        /// it. Because the button's DialogResult is Cancel, the click also closes the dialog when
        /// it is shown modally.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            for (int index = 0; index < selectedGPU.Count; ++index)
            {
                this.sOverDrive5.GetAutoTuneRequest(selectedGPU[index]).Want.Requested = false;
            }
            this.sOverDrive5.AutoTuneResume.Want.Requested= false;
            this.sOverDrive5.AutoTuneAbort.Want.Requested = true;
            this.sOverDrive5.IAspect.Put(this.sOverDrive5);
            this.iRunTime.Apply();
        }

        /// <summary>
        /// Switches to the progress view and sends the run request; nothing happens if no GPU is
        /// selected.
        /// </summary>
        private void btnRun_Click(object sender, System.EventArgs e)
        {
            if (0 < selectedGPU.Count)
            {
                this.btnCancel.Text = orgCancelText;
                this.autoTuneState = AutoTuneStates.Progress;
                // Grows the dialog to its full designer height plus padding, then pins the cancel
                // button to the new bottom edge.
                this.Size = new Size(this.Size.Width, orgSizeHeight + Size_DPI_Adjustment);
                lbMessage1.Hide();
                lbMessage2.Hide();
                lbResumeMessage1.Hide();
                lbResumeMessage2.Hide();
                cbGPUSelection.Hide();
                btnRun.Hide();
                btnCancel.Location = new Point(btnCancel.Location.X, (this.Size.Height - btnCancel.Size.Height - Size_DPI_Adjustment));

                lbProgessMessage1.Show();
                lbProgessMessage2.Show();
                lbProgessMessage3.Show();
                lbProgess.Show();

                lbProgess2.Show();
                lbProgessLine1.Show();
                lbProgessLine2.Show();

                if (1 < selectedGPU.Count)
                {
                    pbProgress.Show();
                    pbProgress.Minimum = 0;
                    pbProgress.Maximum = selectedGPU.Count;
                    pbProgress.Step = 1;
                    lbProgessPercentage.Show();
                    lbProgessPercentage.Text = "0%";
                }
                else
                {
                    // A single-GPU run shows a fixed 1 of 1, since Populate does not update the
                    // bar for it.
                    lbProgessLine1.Text = '1'.ToString();
                    lbProgessLine2.Text = '1'.ToString();
                }

                int ix = 0;
                int ixPerfLevel = this.sOverDrive5.GetPerformanceLevel(ix).Value.Current - 1;
                this.lbCoreClock.Show();
                this.lbNumCoreClock.Show();
                this.lbNumCoreClock.Text = ((this.sOverDrive5.GetCoreClockTarget(ix).GetWant(ixPerfLevel).Requested) / 100).ToString();
                this.lbMemoryClock.Show();
                this.lbNumMemoryClock.Show();
                this.lbNumMemoryClock.Text = ((this.sOverDrive5.GetMemoryClockTarget(ix).GetWant(ixPerfLevel).Requested) / 100).ToString();

                lbGPUTemperature.Show();
                lbNumGPUTemperature.Show();
                lbNumGPUTemperature.Text = (this.sOverDrive5.GetTemperature(selectedGPU[0]).Value.Current / 1000).ToString() + stringHolder.lblstrC.Text;
                if (this.sOverDrive5.GetActivityLevel(selectedGPU[0]).VisibleToPRIRETIA)
                {
                    lbGPUActivity.Show();
                    lbNumGPUActivity.Show();
                }
                lbNumGPUActivity.Text = (this.sOverDrive5.GetActivityLevel(selectedGPU[0]).Value.Current).ToString() + '%';

                // Requests are raised only after the view is ready, because Apply may lead to
                // Populate calls that expect the Progress state.
                for (int index= 0; index < selectedGPU.Count; ++index)
                {
                    this.sOverDrive5.GetAutoTuneRequest(selectedGPU[index]).Want.Requested = true;
                }
                if (inResumeState)
                    this.sOverDrive5.AutoTuneResume.Want.Requested = true;

                // Resetting the result lets Populate detect a new FailedOnUnplug against an
                // Undefined previous value.
                this.sOverDrive5.AutoTuneResult.Want.Requested = Result.Undefined;

                this.sOverDrive5.IAspect.Put(this.sOverDrive5);
                this.iRunTime.Apply();
            }
        }

        /// <summary>
        /// Rebuilds the list on every change: "All" maps every GPU entry back to its zero-based
        /// index, and any other choice yields just that one GPU; for example, entries All, 1 and 3
        /// under "All" give [0, 2].
        /// </summary>
        private void cbGPUSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedGPU.Clear();

            if (0 == cbGPUSelection.SelectedIndex)
            {
                for (int index = 1; index < cbGPUSelection.Items.Count; ++index)
                {
                    GpuSelectionItem item = (cbGPUSelection.Items[index] as GpuSelectionItem);
                    selectedGPU.Add(item.Index - 1);
                }
            }
            else
            {
                GpuSelectionItem item = (cbGPUSelection.Items[cbGPUSelection.SelectedIndex] as GpuSelectionItem);
                selectedGPU.Add(item.Index - 1);
            }
        }

        /// <summary>
        /// Replaces placeholder tokens with localized names and repeats until no token remains, or
        /// until a token's localized name is empty. The
        /// specific "default..." tokens are tested before plain "default" so the shorter token does
        /// not split them. A null or empty localized string leaves the name unchanged.
        /// </summary>
        private void ReplaceUnlocalizedDefaultName(ref string localizedAapterName)
        {
            string unlocalizedString = string.Empty;
            string localizedString = string.Empty;
            while (true)
            {
                // Example: a name containing "defaultdfp" is rewritten with the DFP text, and the
                // next pass finds no token and stops, unless the inserted text itself contains a
                // token.
                if (-1 != localizedAapterName.IndexOf("defaultcrt"))
                {
                    unlocalizedString = "defaultcrt";
                    localizedString = this.stringHolder.lblstrDefault_CRT_Name.Text;
                }
                else if (-1 != localizedAapterName.IndexOf("defaultdfp"))
                {
                    unlocalizedString = "defaultdfp";
                    localizedString = this.stringHolder.lblstrDefault_DFP_Name.Text;
                }
                else if (-1 != localizedAapterName.IndexOf("defaultlcd"))
                {
                    unlocalizedString = "defaultlcd";
                    localizedString = this.stringHolder.lblstrDefault_LCD_Name.Text;
                }
                else if (-1 != localizedAapterName.IndexOf("defaultcv"))
                {
                    unlocalizedString = "defaultcv";
                    localizedString = this.stringHolder.lblstrDefault_CV_Name.Text;
                }
                else if (-1 != localizedAapterName.IndexOf("defaulttv"))
                {
                    unlocalizedString = "defaulttv";
                    localizedString = this.stringHolder.lblstrDefault_TV_Name.Text;
                }
                else if (-1 != localizedAapterName.IndexOf("default"))
                {
                    unlocalizedString = "default";
                    localizedString = this.stringHolder.lblstrDefault_Device_Name.Text;
                }
                else
                {
                    break;
                }
                // Replacement happens only with a non-empty localized text, and the loop exits
                // right after, so an empty text cannot cause endless repetition of the same match.
                if (null != localizedString)
                    if (!localizedString.Equals(string.Empty))
                        localizedAapterName = localizedAapterName.Replace(unlocalizedString, localizedString);
                if (string.IsNullOrEmpty(localizedString))
                    break;
            }
        }

        private void OverDrive5AutoTuneDlg_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Creates the controls with their layout and text from the form's resources. Setting
        /// CancelButton maps the Escape key to btnCancel, so Escape also raises the abort path.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverDrive5AutoTuneDlg));
            this.lbMessage1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbMessage2 = new System.Windows.Forms.Label();
            this.lbProgessMessage3 = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lbProgess = new System.Windows.Forms.Label();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.lbProgessMessage2 = new System.Windows.Forms.Label();
            this.lbProgessMessage1 = new System.Windows.Forms.Label();
            this.lbGPUActivity = new System.Windows.Forms.Label();
            this.lbNumGPUActivity = new System.Windows.Forms.Label();
            this.lbGPUTemperature = new System.Windows.Forms.Label();
            this.lbNumGPUTemperature = new System.Windows.Forms.Label();
            this.cbGPUSelection = new System.Windows.Forms.ComboBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.lbProgessPercentage = new System.Windows.Forms.Label();
            this.lbResumeMessage1 = new System.Windows.Forms.Label();
            this.lbResumeMessage2 = new System.Windows.Forms.Label();
            this.lbCompletedMessage = new System.Windows.Forms.Label();
            this.lbMemoryClock = new System.Windows.Forms.Label();
            this.lbNumMemoryClock = new System.Windows.Forms.Label();
            this.lbCoreClock = new System.Windows.Forms.Label();
            this.lbNumCoreClock = new System.Windows.Forms.Label();
            this.lbProgess2 = new System.Windows.Forms.Label();
            this.lbProgessLine1 = new System.Windows.Forms.Label();
            this.lbProgessLine2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // lbMessage1
            // 
            this.lbMessage1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbMessage1, "lbMessage1");
            this.lbMessage1.Name = "lbMessage1";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbMessage2
            // 
            this.lbMessage2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbMessage2, "lbMessage2");
            this.lbMessage2.Name = "lbMessage2";
            // 
            // lbProgessMessage3
            // 
            this.lbProgessMessage3.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbProgessMessage3, "lbProgessMessage3");
            this.lbProgessMessage3.Name = "lbProgessMessage3";
            // 
            // pbProgress
            // 
            resources.ApplyResources(this.pbProgress, "pbProgress");
            this.pbProgress.Name = "pbProgress";
            // 
            // lbProgess
            // 
            this.lbProgess.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbProgess, "lbProgess");
            this.lbProgess.Name = "lbProgess";
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // lbProgessMessage2
            // 
            this.lbProgessMessage2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbProgessMessage2, "lbProgessMessage2");
            this.lbProgessMessage2.Name = "lbProgessMessage2";
            // 
            // lbProgessMessage1
            // 
            this.lbProgessMessage1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbProgessMessage1, "lbProgessMessage1");
            this.lbProgessMessage1.Name = "lbProgessMessage1";
            // 
            // lbGPUActivity
            // 
            this.lbGPUActivity.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbGPUActivity, "lbGPUActivity");
            this.lbGPUActivity.Name = "lbGPUActivity";
            // 
            // lbNumGPUActivity
            // 
            resources.ApplyResources(this.lbNumGPUActivity, "lbNumGPUActivity");
            this.lbNumGPUActivity.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumGPUActivity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumGPUActivity.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lbNumGPUActivity.Name = "lbNumGPUActivity";
            // 
            // lbGPUTemperature
            // 
            this.lbGPUTemperature.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbGPUTemperature, "lbGPUTemperature");
            this.lbGPUTemperature.Name = "lbGPUTemperature";
            // 
            // lbNumGPUTemperature
            // 
            resources.ApplyResources(this.lbNumGPUTemperature, "lbNumGPUTemperature");
            this.lbNumGPUTemperature.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumGPUTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumGPUTemperature.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lbNumGPUTemperature.Name = "lbNumGPUTemperature";
            // 
            // cbGPUSelection
            // 
            this.cbGPUSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbGPUSelection, "cbGPUSelection");
            this.cbGPUSelection.FormattingEnabled = true;
            this.cbGPUSelection.Name = "cbGPUSelection";
            this.cbGPUSelection.SelectedIndexChanged += new System.EventHandler(this.cbGPUSelection_SelectedIndexChanged);
            // 
            // btnRun
            // 
            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.Name = "btnRun";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // lbProgessPercentage
            // 
            resources.ApplyResources(this.lbProgessPercentage, "lbProgessPercentage");
            this.lbProgessPercentage.BackColor = System.Drawing.SystemColors.Window;
            this.lbProgessPercentage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbProgessPercentage.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lbProgessPercentage.Name = "lbProgessPercentage";
            // 
            // lbResumeMessage1
            // 
            this.lbResumeMessage1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbResumeMessage1, "lbResumeMessage1");
            this.lbResumeMessage1.Name = "lbResumeMessage1";
            // 
            // lbResumeMessage2
            // 
            this.lbResumeMessage2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbResumeMessage2, "lbResumeMessage2");
            this.lbResumeMessage2.Name = "lbResumeMessage2";
            // 
            // lbCompletedMessage
            // 
            this.lbCompletedMessage.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbCompletedMessage, "lbCompletedMessage");
            this.lbCompletedMessage.Name = "lbCompletedMessage";
            // 
            // lbMemoryClock
            // 
            this.lbMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbMemoryClock, "lbMemoryClock");
            this.lbMemoryClock.Name = "lbMemoryClock";
            // 
            // lbNumMemoryClock
            // 
            resources.ApplyResources(this.lbNumMemoryClock, "lbNumMemoryClock");
            this.lbNumMemoryClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumMemoryClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lbNumMemoryClock.Name = "lbNumMemoryClock";
            // 
            // lbCoreClock
            // 
            this.lbCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbCoreClock, "lbCoreClock");
            this.lbCoreClock.Name = "lbCoreClock";
            // 
            // lbNumCoreClock
            // 
            resources.ApplyResources(this.lbNumCoreClock, "lbNumCoreClock");
            this.lbNumCoreClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumCoreClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lbNumCoreClock.Name = "lbNumCoreClock";
            // 
            // lbProgess2
            // 
            this.lbProgess2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbProgess2, "lbProgess2");
            this.lbProgess2.Name = "lbProgess2";
            // 
            // lbProgessLine1
            // 
            resources.ApplyResources(this.lbProgessLine1, "lbProgessLine1");
            this.lbProgessLine1.BackColor = System.Drawing.SystemColors.Window;
            this.lbProgessLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbProgessLine1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lbProgessLine1.Name = "lbProgessLine1";
            // 
            // lbProgessLine2
            // 
            resources.ApplyResources(this.lbProgessLine2, "lbProgessLine2");
            this.lbProgessLine2.BackColor = System.Drawing.SystemColors.Window;
            this.lbProgessLine2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbProgessLine2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lbProgessLine2.Name = "lbProgessLine2";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.lbProgessLine2);
            this.Controls.Add(this.lbProgessLine1);
            this.Controls.Add(this.lbProgess2);
            this.Controls.Add(this.lbNumMemoryClock);
            this.Controls.Add(this.lbMemoryClock);
            this.Controls.Add(this.lbCoreClock);
            this.Controls.Add(this.lbNumCoreClock);
            this.Controls.Add(this.lbCompletedMessage);
            this.Controls.Add(this.lbResumeMessage2);
            this.Controls.Add(this.lbResumeMessage1);
            this.Controls.Add(this.lbProgessPercentage);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.cbGPUSelection);
            this.Controls.Add(this.lbGPUActivity);
            this.Controls.Add(this.lbNumGPUActivity);
            this.Controls.Add(this.lbGPUTemperature);
            this.Controls.Add(this.lbNumGPUTemperature);
            this.Controls.Add(this.lbProgessMessage2);
            this.Controls.Add(this.lbProgessMessage1);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lbProgess);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lbProgessMessage3);
            this.Controls.Add(this.lbMessage2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbMessage1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OverDrive5AutoTuneDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OverDrive5AutoTuneDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
