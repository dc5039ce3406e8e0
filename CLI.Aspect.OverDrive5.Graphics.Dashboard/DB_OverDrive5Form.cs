/*
 * Shows one adapter's overclocking aspect snapshot on a WinForms page and writes the user's edits
 * back by setting Want.Requested values on that snapshot and calling IAspect.Put. The page holds
 * requested clock, memory, fan and power sliders, the actual clocks, and temperature, activity and
 * fan gauges. Show takes the shared string holder, builds the view model and subscribes
 * AspectValueChanges, and each notification then goes to Populate, or to the auto-tune dialog
 * while that dialog is open. Populate keeps only newer snapshots, recomputes gpuIndex and the top
 * performance level, and runs ArrangeUI and then AtDefault; ArrangeUI sets bArrangeUI so the
 * control events it raises are not taken as user input. A slider move becomes a changed flag in
 * handleTrackBarScrollEvent and a write plus Put in handleTrackBarMouseUpEvent, and Hide and
 * Dispose both end in CleanUp, which hides the page, drops the snapshot and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    /// <summary>
    /// The host drives this page through the IDBPageForm members Show, Hide, SetDefaults and
    /// ShowDefault. The constructor and UpdateAdpaterIndex decide which adapter the page serves,
    /// and the rest of the class reacts to aspect notifications and control events on that
    /// adapter's snapshot.
    /// </summary>
    internal sealed class DB_OverDrive5Form : UserControl
        , IDBPageForm
    {
        //constants
        private static readonly String FORM_NAME = "DB_OverDrive5Form";
        /// <summary>
        /// Key passed to iRunTime.GetSCaste in ArrangeUI and GetGPUIndex. The caste it returns
        /// resolves adapter indexes to SAdapter objects and lists an adapter's cousins.
        /// </summary>
        private static readonly String GRAPHICS_NAME = "Graphics";
        /// <summary>
        /// Used only in UpdateOverdriveSettingsGroupTitle, and only when the enable checkbox is
        /// visible. The localized title is trimmed first, so these blanks are the title's only
        /// leading whitespace.
        /// </summary>
        private static readonly String Space_Padding = "     "; // Add blank before enable overclocking
        /// <summary>
        /// Looked up by name on the page's adapter in FindPowerPlayAspects. A non-null aspect under
        /// either this name or the next one counts as PowerPlay being present.
        /// </summary>
        private static readonly string PowerPlay4_AspectName = "PowerPlay4";
        /// <summary>
        /// Second aspect name checked alongside the one above. Either one alone is enough to show
        /// the extra PowerPlay warning during unlock.
        /// </summary>
        private static readonly string PowerPlayDPPE_AspectName = "PowerPlayDPPE";
        
        //TemperatureLevelLookup
        private readonly RangedCollection<float, int> TemperatureLevelLookup;
        /// <summary>
        /// Upper bounds of the temperature gauge bands, in ascending order. Each bound's position
        /// in the list (0 to 12) becomes the gauge level. A temperature below a bound takes that
        /// bound's level. For example, 50 is at or above 47 and below 53, so it gets level 1.
        /// Single.MaxValue is the last bound, so any reading at or above 123 still lands on level
        /// 12.
        /// </summary>
        private static readonly List<float> OD5TemperatureRanges = new List<float>() {47,53,60,67,73,81,87.5f,95,102.5f,111,117,123,Single.MaxValue};
        /// <summary>
        /// Lower clamp shared by the temperature gauge and the activity gauge. Any level computed
        /// below it is raised to it before an image is picked.
        /// </summary>
        private static readonly int MinTemperatureLevel = 0;
        /// <summary>
        /// Highest gauge level. It matches the 13 bounds above and the 13 pbOverdrive images. The
        /// activity gauge reuses it as its scale too.
        /// </summary>
        private static readonly int MaxTemperatureLevel = 12;

        // FanSpeedLevelLookup
        private static readonly int MinFanSpeedLevel = 0;
        /// <summary>
        /// Highest fan gauge level. It matches the six pbFanSpeed images (levels 0 to 5).
        /// </summary>
        private static readonly int MaxFanSpeedLevel = 5;

        // Form members
        private bool showing;
        /// <summary>
        /// Set once, at the start of Dispose, and never cleared. Populate, Default, Show, Hide and
        /// the event handlers test it first and throw rather than touch disposed controls.
        /// </summary>
        private bool disposed;

        //members
        private SOverDrive5 sOverDrive5;
        /// <summary>
        /// Set by Show from the tree page and cleared by CleanUp. CleanUp needs it to unsubscribe,
        /// and FindPowerPlayAspects reaches the adapter through it.
        /// </summary>
        private IDBAspect iDBAspect;

        //States
        private bool FromManualChange = true;

        // passed from supervising presenter
        private IComponent iRunTime = DBUI.Runtime;

        // Shared delegates
        private readonly NotifyCCAA OverDrive5NotifyAspectValueChanges;

        // Local Resources
        private StringHolder stringHolder;

        //CoreClockTargetFrequency
        private bool bArrangeUI;
        /// <summary>
        /// Set by a scroll and cleared only once the value has been written into sOverDrive5.
        /// Together they mark which slider still has an unsent value.
        /// </summary>
        private bool bCoreClockChanged;
        /// <summary>
        /// Same role as bCoreClockChanged, for the memory clock slider. handleTrackBarMouseUpEvent
        /// handles it only when the core clock flag is clear.
        /// </summary>
        private bool bMemClockChanged;
        /// <summary>
        /// Pending-change flag for the fan slider. Its write also picks the percent or RPM target
        /// and may change the protocol request.
        /// </summary>
        private bool bFanSpeedChanged;
        /// <summary>
        /// Pending-change flag for the power control slider. It is cleared after a commit attempt
        /// even when the power feature is not visible and nothing is written.
        /// </summary>
        private bool bPCChanged;

        /// <summary>
        /// Non-null only while btnAutoTune_Click is showing the dialog modally. AspectValueChanges
        /// tests it to decide whether a snapshot goes to the dialog or to Populate.
        /// </summary>
        private OverDrive5AutoTuneDlg odAutoTuneProgress;
        /// <summary>
        /// Non-null only during btnTestOnce_Click. ArrangeUI writes the result text and the Accept
        /// and Restore enable states into it while it is open.
        /// </summary>
        private DB_OverDrive5TestOnceDlg odTestOnceDialog;

        /// <summary>
        /// The last gauge level drawn, so the image is swapped only when the level changes. -1
        /// forces the first draw.
        /// </summary>
        private int curTemperatureLevel = -1;
        /// <summary>
        /// Last activity gauge level drawn, with the same -1 start as the temperature level. The
        /// activity image is therefore set on the first pass that shows the gauge.
        /// </summary>
        private int curActivityLevel = -1;
        /// <summary>
        /// Index into sOverDrive5's per-GPU features. It stays -1 until GetGPUIndex finds a GPU
        /// whose primary controller belongs to the selected adapter or its cousins.
        /// </summary>
        private int gpuIndex = -1;
        /// <summary>
        /// The adapter this page belongs to, set by the constructor and UpdateAdpaterIndex.
        /// ArrangeUI always lists it as entry 0 of the GPU combo box.
        /// </summary>
        private int myAdapterIndex = -1;
        /// <summary>
        /// The adapter chosen in the GPU combo box. It starts equal to myAdapterIndex and is reset
        /// to it by UpdateAdpaterIndex, and gpuIndex is always derived from it through GetGPUIndex.
        /// </summary>
        private int selectedAdapterIndex = -1;
        /// <summary>
        /// Index of the top performance level, i.e. the level count minus one. The clock sliders
        /// read and write only this level.
        /// </summary>
        private int hightestPerformanceLevel = -1;

        /// <summary>
        /// Implementation reference to the View Model
        /// </summary>
        private Component.Dashboard.Shared.Private.DBPageWinformHostViewModel myViewModel_;

        #region Constructors
        /// <summary>
        /// Builds the page hidden. It stays hidden until Show connects it to an aspect. The gauge
        /// lookup is filled here because it is instance data built from the static bounds.
        /// </summary>
        internal DB_OverDrive5Form(int myAdapterIndex_, Component.Dashboard.Shared.Private.DBPageWinformHostViewModel viewModel_)
        {
            // Both indexes start at the page's own adapter. Until the user picks another entry in
            // the combo box, GetGPUIndex searches with this adapter.
            myAdapterIndex = myAdapterIndex_;
            selectedAdapterIndex = myAdapterIndex_;
            // Held only until Show, which replaces it with a view model created by the tree page's
            // controller.
            myViewModel_ = viewModel_;

            // showing stays false until DBAspectConnect runs. Until then Default does nothing and
            // AtDefault returns true without reading any snapshot.
            this.showing = false;

            // Create delegate instances
            this.OverDrive5NotifyAspectValueChanges = new NotifyCCAA(this.AspectValueChanges);

            // Required method for Windows Form Designer support
            this.InitializeComponent();
            // Called after InitializeComponent, once the designer has created every control.
            ResourceManager.ApplyResources(this);
            // Kept hidden until Show(IDBTreePage) is called, so no control appears before
            // sOverDrive5 is known.
            this.Hide();

            //mapping to new index 0-12

            TemperatureLevelLookup = new RangedCollection<float,int>();
            // Levels count up from 0 in the same order as the bounds, which RangedCollection keeps
            // sorted by key.
            int index = MinTemperatureLevel;
            // Bounds are read in list order, and each one takes the next level number starting at
            // MinTemperatureLevel.
            foreach(var range in OD5TemperatureRanges)
            {
                float fRange = range;
                // index++ hands out 0, 1, 2 and so on, so the bound 47 gets 0, 53 gets 1, and
                // Single.MaxValue gets 12. SortedList.Add throws on a duplicate key, so the bounds
                // list must not repeat a value.
                TemperatureLevelLookup.Add(fRange,index++);
            }
        }
        #endregion

        #region Populate
        /// <summary>
        /// Takes in a new snapshot of the aspect and redraws. Snapshots that are not newer than the
        /// current one are ignored, so a late notification cannot roll the page back.
        /// </summary>
        private void Populate(SAspect newSAspect_)
        {
            // A notification that arrives after Dispose throws here instead of redrawing disposed
            // controls.
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // A null snapshot is reported as a null argument before any cast or comparison.
            if (null == newSAspect_)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // The as-cast gives null for an aspect of any other type, so a snapshot of the wrong
            // type is reported like a missing one just below.
            SOverDrive5 newOverDrive5 = newSAspect_ as SOverDrive5;

            if (null == newOverDrive5)
            {
                LogMessages.ReportNullObjectAndThrowException("newSOverDrive5");
            }

            // On the first call sOverDrive5 is null. The first snapshot is therefore always
            // accepted only if IsNewerThan treats null as older.
            if (newOverDrive5.IsNewerThan(this.sOverDrive5))
            {
                // Both values must be read before sOverDrive5 is replaced. They let the check
                // below see a transition into Running, rather than a result that was already
                // Running.
                bool QInitialState = (null == this.sOverDrive5);
                // The old result is read with the old gpuIndex, before gpuIndex is recomputed for
                // the new snapshot. On the first call Unknown is used, and QInitialState already
                // rules that case out.
                Result QStateChange = (null != this.sOverDrive5) ? this.sOverDrive5.GetTestOnceResults(this.gpuIndex).Want.Requested : Result.Unknown;
                // From this point every helper and handler reads the new snapshot, including the
                // slider handlers that fire while ArrangeUI runs.
                this.sOverDrive5 = newOverDrive5;
                // The GPU index is recomputed on every snapshot, because the number of GPUs and
                // their controllers come from the snapshot.
                this.gpuIndex = GetGPUIndex(this.selectedAdapterIndex);
                // For example, a performance level count of 3 makes level 2 the one the sliders
                // edit.
                this.hightestPerformanceLevel = this.sOverDrive5.GetPerformanceLevel(this.gpuIndex).Value.Current-1;
                // Runs with the new gpuIndex and top level. If it throws, the exception leaves
                // Populate after sOverDrive5 has already been replaced, and AtDefault is not
                // reached.
                this.ArrangeUI();
                //Show AC unplugged dialog if Autotune feature is running during the runtime.
                if (!QInitialState && Result.Running == this.sOverDrive5.GetTestOnceResults(this.gpuIndex).Want.Requested && QStateChange != this.sOverDrive5.GetTestOnceResults(this.gpuIndex).Want.Requested)
                {
                    // The dialog is modal, so AtDefault below runs only after the user closes it.
                    // For example, a result going from Unknown to Running on a later snapshot
                    // shows the dialog once, and a later snapshot that is still Running does not
                    // show it again.
                    ShowOD5WarningForACUnplug();
                }
                // Run after ArrangeUI so the Default button state matches the snapshot just drawn.
                AtDefault();
            }
        }
        #endregion

        #region UI Load
        /// <summary>
        /// Needs stringHolder for both the images and the tool tip texts. When stringHolder is
        /// null, the image block is skipped. The tool tip block still dereferences it.
        /// </summary>
        private void LoadResources()
        {
            // Read once here. A null host form means the tool tips are skipped, while the images
            // can still be made transparent.
            IDBForm iDBForm = DBUI.IDBForm;

            // Yellow is the key color in these gauge bitmaps. Making it transparent changes the
            // shared Bitmap objects in place, so the gauge images swapped in later are already
            // transparent.
            if (null != stringHolder)
            {
                // Make Image Transparent
                List<PictureBox> GetAllPictureBox = new List<PictureBox>();

                ((Bitmap)this.pbGPUTemperature.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(pbGPUTemperature);

                ((Bitmap)this.pbGPUActivity.Image).MakeTransparent(Color.Yellow); 
                GetAllPictureBox.Add(pbGPUActivity);

                ((Bitmap)this.pbFanSpeed.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(pbFanSpeed);

                ((Bitmap)this.stringHolder.pbOverdrive01.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive01);
                ((Bitmap)this.stringHolder.pbOverdrive02.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive02);
                ((Bitmap)this.stringHolder.pbOverdrive03.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive03);
                ((Bitmap)this.stringHolder.pbOverdrive04.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive04);
                ((Bitmap)this.stringHolder.pbOverdrive05.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive05);
                ((Bitmap)this.stringHolder.pbOverdrive06.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive06);
                ((Bitmap)this.stringHolder.pbOverdrive07.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive07);
                ((Bitmap)this.stringHolder.pbOverdrive08.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive08);
                ((Bitmap)this.stringHolder.pbOverdrive09.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive09);
                ((Bitmap)this.stringHolder.pbOverdrive10.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive10);
                ((Bitmap)this.stringHolder.pbOverdrive11.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive11);
                ((Bitmap)this.stringHolder.pbOverdrive12.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive12);
                ((Bitmap)this.stringHolder.pbOverdrive13.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbOverdrive13);

                ((Bitmap)this.stringHolder.pbFanSpeed1.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbFanSpeed1);
                ((Bitmap)this.stringHolder.pbFanSpeed2.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbFanSpeed2);
                ((Bitmap)this.stringHolder.pbFanSpeed3.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbFanSpeed3);
                ((Bitmap)this.stringHolder.pbFanSpeed4.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbFanSpeed4);
                ((Bitmap)this.stringHolder.pbFanSpeed5.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbFanSpeed5);
                ((Bitmap)this.stringHolder.pbFanSpeed6.Image).MakeTransparent(Color.Yellow);
                GetAllPictureBox.Add(stringHolder.pbFanSpeed6);
            }

            // Tool tips are attached only when the host form exists.
            if (null != iDBForm)
            {
                // Each tool tip text is read from a label in stringHolder, so each control's tip
                // follows the holder's localized strings. AddToolTip is called again with the same
                // texts on every Show.
                iDBForm.AddToolTip(btnAutoTune, stringHolder.lblstrTTDiagnostic.Text);
                iDBForm.AddToolTip(tbRequestedGPUClock, stringHolder.lblstrTTtbCoreClock.Text);
                iDBForm.AddToolTip(tbRequestedMemoryClock, stringHolder.lblstrTTtbMemoryClock.Text);
                iDBForm.AddToolTip(btnTestOnce, stringHolder.lblstrTTTestOnce.Text);
                iDBForm.AddToolTip(checkboxEnableOD5Settings, stringHolder.lblstrTTcheckboxRequestedClockSettings.Text);
                iDBForm.AddToolTip(cbEnableFanSpeed, stringHolder.lblstrTTcbFanSpeed.Text);
                iDBForm.AddToolTip(tbRequestedFanSpeed, stringHolder.lblstrTTtbFanSpeed.Text);
                iDBForm.AddToolTip(tbRequestedPC, stringHolder.lblstrTTtbPC.Text);
            }
        }
        #endregion

        #region UI Update
        /// <summary>
        /// Redraws the whole page from sOverDrive5 for the current gpuIndex. The order is
        /// visibility first, then enabled state, then values. If anything throws, every control is
        /// hidden, "not available" is shown, and the exception is passed on.
        /// </summary>
        private void ArrangeUI()
        {
            // Re-entry guard. Setting control values below raises Scroll and CheckedChanged, and
            // those can call back into code that ends up here.
            if (this.bArrangeUI == true)
            {
                // A nested call returns at once. The outer call finishes the redraw with whatever
                // sOverDrive5 holds at that point.
                return;
            }

            try
            {
                // From here until it is reset, the track bar handlers ignore the events they
                // receive.
                this.bArrangeUI = true;

                // Hidden at the start of every pass. The catch block shows it again if any step of
                // the redraw fails.
                lbNotAvailable.Hide();

                // The unlock button's visibility follows the Unlocked feature alone, locked or
                // not. Its Enabled state, image and tool tip are set further down.
                this.btnAgree.Visible = this.sOverDrive5.Unlocked.VisibleToPRIRETIA;

                // When there are no slave GPUs, the GPU picker is hidden and the combo box block
                // further down is skipped.
                int[] GPUSlaveLookup = this.sOverDrive5.GetSlaveGPUs(this.gpuIndex);

                if( 0 < GPUSlaveLookup.Length)
                {
                    this.lbGPUSelection.Visible = true;
                    // The picker is shown whenever the current GPU has at least one slave. The
                    // list itself is built further down only if the picker is visible.
                    this.cbGPUSelection.Visible = true;
                }
                else
                {
                    this.lbGPUSelection.Visible = false;
                    this.cbGPUSelection.Visible = false;
                }

                // Auto-tune needs both the per-GPU request feature and global support for the
                // feature.
                btnAutoTune.Visible = this.sOverDrive5.GetAutoTuneRequest(this.gpuIndex).VisibleToPRIRETIA &&
                                      this.sOverDrive5.AutoTuneSupportFeature.Usability.Supported;

                // Each feature is fetched once here for the current gpuIndex. The same objects
                // then drive visibility, enabled state and the values shown below.
                IntegerListStepsFeature QCoreClockTargetFrequency = this.sOverDrive5.GetCoreClockTarget(this.gpuIndex);
                IntegerRangeFeature QCoreClockActual = this.sOverDrive5.GetCoreClockActual(this.gpuIndex);

// Memory overclocking
                IntegerListStepsFeature MemClockTargetFrequency = this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex);
                IntegerRangeFeature MemClockActual = this.sOverDrive5.GetMemoryClockActual(this.gpuIndex);

// Power Control
                IntegerStepsFeature QPowerControlTargetFrequency = this.sOverDrive5.GetPowerControlTarget(this.gpuIndex);

// GPU temperature
                IntegerImmutableFeature QTemperature = this.sOverDrive5.GetTemperature(this.gpuIndex);

// GPU activity
                IntegerImmutableFeature QActivityLevel = this.sOverDrive5.GetActivityLevel(this.gpuIndex);

// Fan Speed -------------------------------------------
                FanSpeedAlgorithmFeature QSpeedAlgorithm = this.sOverDrive5.GetFanSpeedAlgorithm(this.gpuIndex);
                // The protocol picks the unit suffix, percent or RPM, for both the requested label
                // and the actual label, and picks which actual-speed label is shown.
                FanSpeedProtocolFeature QSpeedProtocol = this.sOverDrive5.GetFanSpeedProtocol(this.gpuIndex);

                // Uses the percent target when the adapter exposes it, otherwise the RPM target.
                // The same slider serves either, and the handlers pick the matching feature the
                // same way.
                IntegerStepsFeature QFanSpeedPercentTargetFrequency = (this.sOverDrive5.GetFanSpeedPercentTarget(this.gpuIndex).VisibleToPRIRETIA) ? this.sOverDrive5.GetFanSpeedPercentTarget(this.gpuIndex) : this.sOverDrive5.GetFanSpeedRPMTarget(this.gpuIndex);
                // Same percent-or-RPM choice for the actual reading. The fan gauge later takes its
                // Min, Max and Now from whichever feature is picked here.
                IntegerRangeFeature    QFanSpeedPercentActual        = (this.sOverDrive5.GetFanSpeedPercentActual(this.gpuIndex).VisibleToPRIRETIA) ? this.sOverDrive5.GetFanSpeedPercentActual(this.gpuIndex) : this.sOverDrive5.GetFanSpeedRPMActual(this.gpuIndex);

//------------------------------------------------------
                this.gbRequestedSettings.Visible = QCoreClockTargetFrequency.VisibleToPRIRETIA || MemClockTargetFrequency.VisibleToPRIRETIA || QFanSpeedPercentTargetFrequency.VisibleToPRIRETIA || QPowerControlTargetFrequency.VisibleToPRIRETIA;

                if( this.gbRequestedSettings.Visible )
                {
                    // The group title and the enable checkbox follow the visibility of
                    // OverclockEnabled, not the visibility of the rows inside the group.
                    UpdateOverdriveSettingsGroupTitle(this.sOverDrive5.OverclockEnabled.VisibleToPRIRETIA);

                    // Each row's caption, min label, slider, max label and number label share one
                    // flag, so a row appears or disappears as a whole.
                    lbRequestedGPUClock.Visible = QCoreClockTargetFrequency.VisibleToPRIRETIA;
                    lbMinGPUClock.Visible = QCoreClockTargetFrequency.VisibleToPRIRETIA;
                    tbRequestedGPUClock.Visible = QCoreClockTargetFrequency.VisibleToPRIRETIA;
                    lbMaxGPUClock.Visible = QCoreClockTargetFrequency.VisibleToPRIRETIA;
                    lbNumRequestGPUClock.Visible = QCoreClockTargetFrequency.VisibleToPRIRETIA;

                    // Memory clock row, gated on its own target feature in the same way as the
                    // core clock row.
                    lbRequestedMemoryClock.Visible = MemClockTargetFrequency.VisibleToPRIRETIA;
                    lbMinMemoryClock.Visible = MemClockTargetFrequency.VisibleToPRIRETIA;
                    tbRequestedMemoryClock.Visible = MemClockTargetFrequency.VisibleToPRIRETIA;
                    lbMaxMemoryClock.Visible = MemClockTargetFrequency.VisibleToPRIRETIA;
                    lbNumRequestedMemoryClock.Visible = MemClockTargetFrequency.VisibleToPRIRETIA;

                    // Test once applies only to clock settings, so it needs a visible clock row as
                    // well as a visible request feature.
                    btnTestOnce.Visible = (QCoreClockTargetFrequency.VisibleToPRIRETIA || MemClockTargetFrequency.VisibleToPRIRETIA) && sOverDrive5.GetTestOnceRequest(this.gpuIndex).VisibleToPRIRETIA;

                    // Fan row, gated on whichever fan target was chosen above. The slider stays
                    // visible even when the custom-behavior box is unchecked, and it is only
                    // disabled then.
                    cbEnableFanSpeed.Visible = QFanSpeedPercentTargetFrequency.VisibleToPRIRETIA;
                    lbMinFanSpeed.Visible = QFanSpeedPercentTargetFrequency.VisibleToPRIRETIA;
                    tbRequestedFanSpeed.Visible = QFanSpeedPercentTargetFrequency.VisibleToPRIRETIA;
                    lbMaxFanSpeed.Visible = QFanSpeedPercentTargetFrequency.VisibleToPRIRETIA;
                    lbNumRequestedFanSpeed.Visible = QFanSpeedPercentTargetFrequency.VisibleToPRIRETIA;

                    bool visible = QPowerControlTargetFrequency.VisibleToPRIRETIA;
                    // Power control row. The same five-control pattern is driven from a local
                    // flag.
                    this.lbRequestedPowerControl.Visible = visible;
                    this.lbMinPC.Visible = visible;
                    this.tbRequestedPC.Visible = visible;
                    this.lbMaxPC.Visible = visible;
                    this.lbNumRequestedPC.Visible = visible;

                }

                // The actual group is shown when at least one actual clock is visible. Inside it,
                // each clock row follows its own feature.
                this.gbActualSettings.Visible = QCoreClockActual.VisibleToPRIRETIA || MemClockActual.VisibleToPRIRETIA;

                if( this.gbActualSettings.Visible )
                {
                    // The caption and number of the actual core clock share one visibility flag.
                    lbActualGPUClock.Visible = QCoreClockActual.VisibleToPRIRETIA;
                    lbNumActualGPUClock.Visible = QCoreClockActual.VisibleToPRIRETIA;

                    lbActualMemoryClock.Visible = MemClockActual.VisibleToPRIRETIA;
                    lbNumActualMemoryClock.Visible = MemClockActual.VisibleToPRIRETIA;
                }

                // Gauge, caption and number share the feature's visibility. The value blocks near
                // the end of this method test these same controls' Visible properties before they
                // write anything.
                pbGPUTemperature.Visible = QTemperature.VisibleToPRIRETIA;
                lbGPUTemperature.Visible = QTemperature.VisibleToPRIRETIA;
                lbNumGPUTemperature.Visible = QTemperature.VisibleToPRIRETIA;

                // Activity gauge controls follow the activity feature in the same way.
                pbGPUActivity.Visible = QActivityLevel.VisibleToPRIRETIA;
                lbGPUActivity.Visible = QActivityLevel.VisibleToPRIRETIA;
                lbNumGPUActivity.Visible = QActivityLevel.VisibleToPRIRETIA;

                // Fan gauge and caption follow the actual fan feature chosen above.
                pbFanSpeed.Visible = QFanSpeedPercentActual.VisibleToPRIRETIA;
                lbFanSpeed.Visible = QFanSpeedPercentActual.VisibleToPRIRETIA;

                lbNumFanSpeedRPM.Visible = false;
                // Only the percent label is shown at this point. The fan block near the end swaps
                // the percent and RPM labels according to the protocol.
                lbNumFanSpeedPercent.Visible = QFanSpeedPercentActual.VisibleToPRIRETIA;

                // Should be last because disabled will effect visible
                btnAgree.Enabled = this.sOverDrive5.Unlocked.Active;
                // Idle means no test result is pending and no test is requested. Most inputs below
                // are disabled while a test is pending or running, so values cannot change under a
                // running test.
                bool QTestOnceIdle = ((this.sOverDrive5.GetTestOnceResults(this.gpuIndex).Want.Requested == Result.Unknown) && !(this.sOverDrive5.GetTestOnceRequest(this.gpuIndex).Want.Requested));

                // Enabled states are computed from features only while unlocked. When locked, the
                // block further down forces almost everything off instead.
                if (this.sOverDrive5.Unlocked.Want.Current)
                {
                    // Auto-tune is enabled only when its feature is active and no test is in
                    // progress.
                    this.btnAutoTune.Enabled = (this.sOverDrive5.GetAutoTuneRequest(this.gpuIndex).Active)?QTestOnceIdle:false;
                    this.gbRequestedSettings.Enabled             = QCoreClockTargetFrequency.Active || MemClockTargetFrequency.Active || QFanSpeedPercentTargetFrequency.Active || QPowerControlTargetFrequency.Active;

                    if( this.gbRequestedSettings.Enabled )
                    {
                        // Each clock control is enabled only when its feature is Active and the
                        // test is idle, and is false otherwise. For example, an Active core clock
                        // with a pending test result disables the whole core clock row.
                        this.lbRequestedGPUClock.Enabled = (QCoreClockTargetFrequency.Active) ? QTestOnceIdle : false;
                        this.lbMinGPUClock.Enabled = (QCoreClockTargetFrequency.Active)?QTestOnceIdle:false;
                        this.tbRequestedGPUClock.Enabled = (QCoreClockTargetFrequency.Active) ? QTestOnceIdle : false;
                        this.lbMaxGPUClock.Enabled = (QCoreClockTargetFrequency.Active) ? QTestOnceIdle : false;
                        this.lbNumRequestGPUClock.Enabled = (QCoreClockTargetFrequency.Active) ? QTestOnceIdle : false;

                        // Memory row uses the same Active-and-idle rule as the core clock row.
                        this.lbRequestedMemoryClock.Enabled = (MemClockTargetFrequency.Active) ? QTestOnceIdle : false;
                        this.lbMinMemoryClock.Enabled = (MemClockTargetFrequency.Active) ? QTestOnceIdle : false;
                        this.tbRequestedMemoryClock.Enabled = (MemClockTargetFrequency.Active) ? QTestOnceIdle : false;
                        this.lbMaxMemoryClock.Enabled = (MemClockTargetFrequency.Active) ? QTestOnceIdle : false;
                        this.lbNumRequestedMemoryClock.Enabled = (MemClockTargetFrequency.Active) ? QTestOnceIdle : false;

                        // Fan row uses the same rule. The fan slider and its labels are set again
                        // further down from the custom-behavior checkbox, so this value is only a
                        // first pass.
                        this.cbEnableFanSpeed.Enabled = (QFanSpeedPercentTargetFrequency.Active) ? QTestOnceIdle : false;
                        this.lbMinFanSpeed.Enabled = (QFanSpeedPercentTargetFrequency.Active) ? QTestOnceIdle : false;
                        this.tbRequestedFanSpeed.Enabled = (QFanSpeedPercentTargetFrequency.Active) ? QTestOnceIdle : false;
                        this.lbMaxFanSpeed.Enabled = (QFanSpeedPercentTargetFrequency.Active) ? QTestOnceIdle : false;
                        this.lbNumRequestedFanSpeed.Enabled = (QFanSpeedPercentTargetFrequency.Active) ? QTestOnceIdle : false;

                        // The power control row is not gated by test state. It can be changed
                        // while a test is pending.
                        this.lbRequestedPowerControl.Enabled = QPowerControlTargetFrequency.Active;
                        this.lbMinPC.Enabled = QPowerControlTargetFrequency.Active;
                        this.tbRequestedPC.Enabled = QPowerControlTargetFrequency.Active;
                        this.lbMaxPC.Enabled = QPowerControlTargetFrequency.Active;
                        this.lbNumRequestedPC.Enabled = QPowerControlTargetFrequency.Active;

                        bool QTestOnceActiveVisible;
                        // This first assignment only captures the Active flag. The next line
                        // overwrites Enabled with the full condition.
                        this.btnTestOnce.Enabled = QTestOnceActiveVisible = sOverDrive5.GetTestOnceRequest(this.gpuIndex).Active;
                        bool QTestOnceVisibleActive = QTestOnceActiveVisible;
                        // Test once also stays disabled while an auto-tune resume is pending.
                        this.btnTestOnce.Enabled = QTestOnceVisibleActive && QTestOnceIdle && !this.sOverDrive5.AutoTuneResume.Want.Current;

                        // The test dialog exists only while btnTestOnce_Click is showing it
                        // modally. Its buttons follow the result: Accept only after a pass,
                        // Restore after a pass, a fail or while running.
                        if (null != this.odTestOnceDialog)
                        {
                            // Accept needs the button disabled and the result Successed. For
                            // example, after a pass while the test is still requested, Accept is
                            // on and the test button is off.
                            this.odTestOnceDialog.AcceptEnable = QTestOnceVisibleActive && !this.btnTestOnce.Enabled && this.sOverDrive5.GetTestOnceResults(this.gpuIndex).Want.Requested == Result.Successed;
                            // Restore needs the button disabled and a result of Successed, Failed
                            // or Running, so an Unknown result leaves Restore off.
                            this.odTestOnceDialog.RestoreEnable = QTestOnceVisibleActive && (!this.btnTestOnce.Enabled && (this.sOverDrive5.GetTestOnceResults(this.gpuIndex).Want.Requested == Result.Successed || this.sOverDrive5.GetTestOnceResults(this.gpuIndex).Want.Requested == Result.Failed || this.sOverDrive5.GetTestOnceResults(this.gpuIndex).Want.Requested == Result.Running));
                        }
                    }
                    // The enable checkbox follows OverclockEnabled's Active flag on its own,
                    // outside the requested group's gate. It is still turned off by the locked
                    // block below.
                    checkboxEnableOD5Settings.Enabled = this.sOverDrive5.OverclockEnabled.Active;

                    // The actual group is enabled when at least one actual clock is Active. Inside
                    // it, each row follows its own feature.
                    this.gbActualSettings.Enabled = QCoreClockActual.Active || MemClockActual.Active;

                    if( this.gbActualSettings.Enabled )
                    {
                        this.lbActualGPUClock.Enabled = QCoreClockActual.Active;
                        this.lbNumActualGPUClock.Enabled = QCoreClockActual.Active;

                        this.lbActualMemoryClock.Enabled = MemClockActual.Active;
                        this.lbNumActualMemoryClock.Enabled = MemClockActual.Active;
                    }

                    // Gauge controls take the feature's Active flag directly and do not depend on
                    // the test state.
                    this.pbGPUTemperature.Enabled = QTemperature.Active;
                    this.lbGPUTemperature.Enabled = QTemperature.Active;
                    this.lbNumGPUTemperature.Enabled = QTemperature.Active;
               
                    this.pbGPUActivity.Enabled = QActivityLevel.Active;
                    this.lbGPUActivity.Enabled = QActivityLevel.Active;
                    this.lbNumGPUActivity.Enabled = QActivityLevel.Active;

                    // Both fan number labels share the actual fan feature's Active flag, whichever
                    // of them is visible.
                    this.pbFanSpeed.Enabled = QFanSpeedPercentActual.Active;
                    this.lbFanSpeed.Enabled = QFanSpeedPercentActual.Active;
                    this.lbNumFanSpeedRPM.Enabled = QFanSpeedPercentActual.Active;
                    this.lbNumFanSpeedPercent.Enabled = QFanSpeedPercentActual.Active;

                }

                // Only assigned when it differs. Each assignment raises CheckedChanged, which
                // writes OverclockEnabled and Puts the aspect.
                if (this.checkboxEnableOD5Settings.Checked != this.sOverDrive5.OverclockEnabled.Want.Requested)
                {
                    this.checkboxEnableOD5Settings.Checked = this.sOverDrive5.OverclockEnabled.Want.Requested;
                }

                if (this.cbGPUSelection.Visible)
                {
                    // Suppresses cbGPUSelection_SelectedIndexChanged while the list is replaced.
                    // It is set back to true after SelectedIndex is assigned.
                    this.FromManualChange = false;
                    // icaste turns adapter indexes into SAdapter objects for the combo box
                    // entries.
                    ICaste icaste = this.iRunTime.GetSCaste( GRAPHICS_NAME ).ICaste;
                    List<GpuSelectionListItem> myListSource = new List<GpuSelectionListItem>();
                    int QIndexToSelected = 0;

                    // The page's own adapter is always entry 0. It is selected when the selected
                    // adapter matches none of the slave entries.
                    myListSource.Add(new GpuSelectionListItem(icaste.GetSAdapter(myAdapterIndex), stringHolder));

                    // Slave entries are listed only when the aspect reports more than one GPU.
                    if (1 < this.sOverDrive5.NumberOfGPUs.Value.Current)
                    {
                        // GPUSlaveLookup holds GPU indexes. Each index is turned into its primary
                        // controller's adapter index before the adapter is looked up.
                        for (int i = 0; i < GPUSlaveLookup.Length; ++i )
                        {
                            var QSAdapter = icaste.GetSAdapter( this.sOverDrive5.GetPrimaryController(GPUSlaveLookup[i]).Value.Current );
                            myListSource.Add(new GpuSelectionListItem(QSAdapter, stringHolder));
                            if (this.selectedAdapterIndex == QSAdapter.Index)
                            {
                                // The entry index is recorded as it is added, so it lines up with
                                // its position in the data source.
                                QIndexToSelected = myListSource.Count - 1;
                            }
                        }
                    }

                    // Assigning DataSource and SelectedIndex raises SelectedIndexChanged, and with
                    // FromManualChange false that handler does nothing.
                    this.cbGPUSelection.DataSource = myListSource;
                    // The name must match the GpuSelectionListItem.FriendlyName property, which
                    // supplies the localized text shown in the list.
                    this.cbGPUSelection.DisplayMember = "FriendlyName";
                    this.cbGPUSelection.SelectedIndex = QIndexToSelected;
                    // Chained assignment: the label and the combo box both take QTestOnceIdle, so
                    // the GPU cannot be switched while a test is pending. The locked block below
                    // can still turn both off.
                    this.cbGPUSelection.Enabled = this.lbGPUSelection.Enabled = QTestOnceIdle;
                    // Restored once the list and its selection are in place, so user choices reach
                    // the handler again.
                    this.FromManualChange = true;
                }
                
                // While locked, everything except the unlock button is disabled, whatever the
                // enabled state computed above.
                if (!this.sOverDrive5.Unlocked.Want.Current)
                {
                    // These assignments override anything set above, including the combo box
                    // enabled state that was set just before.
                    this.lbGPUSelection.Enabled = false;
                    this.cbGPUSelection.Enabled = false;
                    this.btnAutoTune.Enabled = false;
                    this.gbRequestedSettings.Enabled = false;
                    this.checkboxEnableOD5Settings.Enabled = false;
                    this.gbActualSettings.Enabled = false;
                    this.pbGPUTemperature.Enabled = false;
                    this.lbGPUTemperature.Enabled = false;
                    this.lbNumGPUTemperature.Enabled = false;
                    this.pbGPUActivity.Enabled = false;
                    this.lbGPUActivity.Enabled = false;
                    this.lbNumGPUActivity.Enabled = false;
                    this.pbFanSpeed.Enabled = false;
                    this.lbFanSpeed.Enabled = false;
                    this.lbNumFanSpeedRPM.Enabled = false;
                    this.lbNumFanSpeedPercent.Enabled = false;

                    // The unlock button's tool tip shows the locked text, or the unlocked text
                    // followed by the unlock time.
                    DBUI.IDBForm.AddToolTip(btnAgree, stringHolder.lblStrLocked.Text);
                }
                else
                {
                    // Only the unlocked branch sets the button image, using the first ilUnlock
                    // entry. The locked branch leaves the image unchanged.
                    btnAgree.Image = ilUnlock.Images[0];
                    DBUI.IDBForm.AddToolTip(btnAgree, stringHolder.lblStrUnlocked.Text + " " + this.sOverDrive5.TimeUnlocked.When.Current);
                }

                if (lbRequestedGPUClock.Visible)
                {
                    // Clock values are divided by 100 for display and shown with three digits. For
                    // example, 85000 shows as 850 and 5000 as 050.
                    this.lbMinGPUClock.Text = Math.Round(QCoreClockTargetFrequency.GetMinList(hightestPerformanceLevel).Current / 100.0).ToString("000");
                    // Positions count steps from the minimum clock, so Minimum is 0. Maximum must
                    // be set before Value, because TrackBar rejects a Value above Maximum.
                    this.tbRequestedGPUClock.Minimum = 0;
                    // The slider counts steps from the minimum clock, rounded up so the maximum is
                    // always reachable. For example, min 50000, max 90250 and step 500 give
                    // Ceiling(80.5) = 81 positions.
                    this.tbRequestedGPUClock.Maximum = (int)Math.Ceiling((double)(QCoreClockTargetFrequency.GetMaxList(hightestPerformanceLevel).Current - QCoreClockTargetFrequency.GetMinList(hightestPerformanceLevel).Current) / QCoreClockTargetFrequency.Step.Current);
                    // A request at or above the maximum sits on the last position. Otherwise the
                    // position is (requested - min) / step, truncated. For example, 61200 with min
                    // 50000 and step 500 gives position 22.
                    this.tbRequestedGPUClock.Value = (QCoreClockTargetFrequency.GetWant(hightestPerformanceLevel).Requested >= QCoreClockTargetFrequency.GetMaxList(hightestPerformanceLevel).Current) ? this.tbRequestedGPUClock.Maximum : (QCoreClockTargetFrequency.GetWant(hightestPerformanceLevel).Requested - QCoreClockTargetFrequency.GetMinList(hightestPerformanceLevel).Current) / QCoreClockTargetFrequency.Step.Current;
                    // The max label rounds a double with Math.Round, whose default also sends
                    // half-way values to the even neighbour.
                    this.lbMaxGPUClock.Text = Math.Round(QCoreClockTargetFrequency.GetMaxList(hightestPerformanceLevel).Current / 100.0).ToString("000");
                    // Rounds half-way values as decimal.Round does, to even by default. For
                    // example, 85050 / 100 = 850.5 becomes 850.
                    this.lbNumRequestGPUClock.Text = Math.Round((decimal)QCoreClockTargetFrequency.GetWant(hightestPerformanceLevel).Requested / 100.00M).ToString("000") + this.stringHolder.lblstrMHz.Text;
                }

                if (lbRequestedMemoryClock.Visible)
                {
                    // Same display rule as the core clock: divide by 100, round, and pad to three
                    // digits.
                    this.lbMinMemoryClock.Text = Math.Round(MemClockTargetFrequency.GetMinList(hightestPerformanceLevel).Current / 100.0).ToString("000");
                    this.tbRequestedMemoryClock.Minimum = 0;
                    // Same step mapping as the core clock slider, using the memory clock range and
                    // step.
                    this.tbRequestedMemoryClock.Maximum = (int)Math.Ceiling((double)(MemClockTargetFrequency.GetMaxList(hightestPerformanceLevel).Current - MemClockTargetFrequency.GetMinList(hightestPerformanceLevel).Current) /MemClockTargetFrequency.Step.Current);
                    // Position rule as for the core clock: a request at or above the maximum sits
                    // on the last position, and otherwise (requested minus min) divided by step,
                    // truncated, gives the position.
                    this.tbRequestedMemoryClock.Value = (MemClockTargetFrequency.GetWant(hightestPerformanceLevel).Requested >= MemClockTargetFrequency.GetMaxList(hightestPerformanceLevel).Current) ? this.tbRequestedMemoryClock.Maximum : ((MemClockTargetFrequency.GetWant(hightestPerformanceLevel).Requested - MemClockTargetFrequency.GetMinList(hightestPerformanceLevel).Current) / MemClockTargetFrequency.Step.Current);
                    this.lbMaxMemoryClock.Text = Math.Round(MemClockTargetFrequency.GetMaxList(hightestPerformanceLevel).Current / 100.0).ToString("000");
                    // The requested memory label uses decimal rounding, like the core clock label,
                    // so it can differ from a label computed with the double formula in the scroll
                    // handler only at exact half-way values.
                    this.lbNumRequestedMemoryClock.Text = Math.Round((decimal)MemClockTargetFrequency.GetWant(hightestPerformanceLevel).Requested / 100.00M).ToString("000") + this.stringHolder.lblstrMHz.Text;
                }

                if (cbEnableFanSpeed.Visible)
                {
                    // Checked is written only when it differs, so the CheckedChanged handler does
                    // not Put an unchanged algorithm.
                    if (cbEnableFanSpeed.Checked != (QSpeedAlgorithm.Want.Requested == Algorithm.CustomBehavior)) cbEnableFanSpeed.Checked = (QSpeedAlgorithm.Want.Requested == Algorithm.CustomBehavior);
                    // The fan slider and its labels can be used only while the custom-behavior box
                    // is both enabled and checked.
                    this.tbRequestedFanSpeed.Enabled = this.cbEnableFanSpeed.Enabled && this.cbEnableFanSpeed.Checked;
                    this.lbMinFanSpeed.Enabled = this.cbEnableFanSpeed.Enabled && this.cbEnableFanSpeed.Checked;
                    this.lbMaxFanSpeed.Enabled = this.cbEnableFanSpeed.Enabled && this.cbEnableFanSpeed.Checked;
                    this.lbNumRequestedFanSpeed.Enabled = this.cbEnableFanSpeed.Enabled && this.cbEnableFanSpeed.Checked;
                    // Fan limits are shown as raw numbers. Unlike the clock limits, they are not
                    // divided or padded.
                    lbMinFanSpeed.Text = QFanSpeedPercentTargetFrequency.Min.Current.ToString();
                    // TrackBar.Value throws when it is outside Minimum..Maximum. The bounds must
                    // therefore be set before Value.
                    tbRequestedFanSpeed.Minimum = QFanSpeedPercentTargetFrequency.Min.Current;
                    tbRequestedFanSpeed.Maximum = QFanSpeedPercentTargetFrequency.Max.Current;
                    // An out-of-range request shows the default position instead, while the number
                    // label still shows the raw request.
                    if (QFanSpeedPercentTargetFrequency.Want.Requested < tbRequestedFanSpeed.Minimum ||
                        QFanSpeedPercentTargetFrequency.Want.Requested > tbRequestedFanSpeed.Maximum)
                    {
                        // For example, with min 20, max 100 and a request of 10, the thumb sits on
                        // Default while the number label below still shows 10.
                        tbRequestedFanSpeed.Value = QFanSpeedPercentTargetFrequency.Want.Default;
                    }
                    else
                    {
                        tbRequestedFanSpeed.Value = QFanSpeedPercentTargetFrequency.Want.Requested;
                    }
                    lbMaxFanSpeed.Text = QFanSpeedPercentTargetFrequency.Max.Current.ToString();
                    // The unit suffix follows the current protocol, percent or RPM.
                    lbNumRequestedFanSpeed.Text = QFanSpeedPercentTargetFrequency.Want.Requested.ToString() + ((QSpeedProtocol.Want.Current == Protocol.Percent) ? stringHolder.lblstrPercent.Text : stringHolder.lblstrRPM.Text);
                }

                if (lbRequestedPowerControl.Visible)
                {
                    // Power limits are also shown raw, and the slider holds the real value rather
                    // than a step count.
                    lbMinPC.Text = QPowerControlTargetFrequency.Min.Current.ToString();
                    tbRequestedPC.Minimum = QPowerControlTargetFrequency.Min.Current;
                    tbRequestedPC.Maximum = QPowerControlTargetFrequency.Max.Current;
                    // The same out-of-range rule as the fan slider, so setting Value cannot throw.
                    if (QPowerControlTargetFrequency.Want.Requested < tbRequestedPC.Minimum ||
                        QPowerControlTargetFrequency.Want.Requested > tbRequestedPC.Maximum)
                    {
                        tbRequestedPC.Value = QPowerControlTargetFrequency.Want.Default;
                    }
                    else
                    {
                        tbRequestedPC.Value = QPowerControlTargetFrequency.Want.Requested;
                    }
                    lbMaxPC.Text = QPowerControlTargetFrequency.Max.Current.ToString();
                    // The power label always uses the percent suffix, whatever the fan protocol
                    // is.
                    lbNumRequestedPC.Text = QPowerControlTargetFrequency.Want.Requested.ToString() + stringHolder.lblstrPercent.Text;
                }

                // The test dialog's text is refreshed only while a test is requested and the
                // dialog is open. Running is shown with the failed text.
                if (this.sOverDrive5.GetTestOnceRequest(this.gpuIndex).Want.Requested && null != this.odTestOnceDialog)
                {
                    // Any result other than these four leaves the dialog text as it was.
                    switch (this.sOverDrive5.GetTestOnceResults(this.gpuIndex).Want.Requested)
                    {
                        case Result.Unknown: this.odTestOnceDialog.TestOnceResult = this.stringHolder.lblStrTesting.Text;
                            break;
                        case Result.Successed: this.odTestOnceDialog.TestOnceResult = this.stringHolder.lblStrPassed.Text;
                            break;
                        case Result.Failed:
                        case Result.Running:  this.odTestOnceDialog.TestOnceResult = this.stringHolder.lblStrFailed.Text;
                            break;
                    }
                }

                // Actual clocks use the same divide-by-100 decimal rounding and three-digit
                // padding as the requested labels.
                if (lbNumActualGPUClock.Visible)
                {
                    this.lbNumActualGPUClock.Text = Math.Round((decimal)QCoreClockActual.Now.Current / 100.00M).ToString("000") + this.stringHolder.lblstrMHz.Text;
                }

                if (lbNumActualMemoryClock.Visible)
                {
                    this.lbNumActualMemoryClock.Text = Math.Round((decimal)MemClockActual.Now.Current / 100.00M).ToString("000") + this.stringHolder.lblstrMHz.Text;
                }

                if (pbGPUTemperature.Visible)
                {
                    // The reading is divided by 1000 before lookup. For example, 65500 becomes 65,
                    // which falls between 60 and 67 and gives level 3.
                    int TempLevel = TemperatureLevelLookup.FindValueInRange(QTemperature.Value.Current / 1000);

                    // The lookup result is clamped to the gauge range before it is used.
                    if (TempLevel < MinTemperatureLevel) TempLevel = MinTemperatureLevel;
                    if (TempLevel > MaxTemperatureLevel) TempLevel = MaxTemperatureLevel;

                    // The image is swapped only when the level changes, while the number label is
                    // rewritten on every pass.
                    if (curTemperatureLevel != TempLevel)
                    {
                        pbGPUTemperature.Image = LoadGaugeImages(TempLevel);
                        curTemperatureLevel = TempLevel;
                    }

                    // Shows the integer quotient followed by the lblstrC text. For example, 65500
                    // displays as 65.
                    lbNumGPUTemperature.Text = (QTemperature.Value.Current / 1000).ToString() + stringHolder.lblstrC.Text;
                }

                if (pbGPUActivity.Visible)
                {
                    // Scales 0–100 onto 13 levels. With integer values, 50 gives 50 * 13 / 101 =
                    // 6, and 100 gives 1300 / 101 = 12.
                    int level = (int)(QActivityLevel.Value.Current * (MaxTemperatureLevel + 1) / 101 + 0.5);

                    // Clamps both ways. For example, a reading of 110 gives 1430 / 101 = 14, which
                    // becomes 12.
                    if (level < MinTemperatureLevel) level = MinTemperatureLevel;
                    if (level > MaxTemperatureLevel) level = MaxTemperatureLevel;

                    // Same change-only swap as the temperature gauge, tracked by its own last
                    // level.
                    if (curActivityLevel != level)
                    {
                        pbGPUActivity.Image = LoadGaugeImages(level);
                        curActivityLevel = level;
                    }

                    // The activity number uses a literal percent sign rather than the string
                    // holder's percent text.
                    lbNumGPUActivity.Text = QActivityLevel.Value.Current.ToString() + "%";
                }

                if (pbFanSpeed.Visible)
                {
                    // Only one of the percent and RPM labels is visible at a time, chosen by the
                    // current protocol.
                    if (Protocol.Percent == QSpeedProtocol.Want.Current)
                    {
                        // Percent protocol: the actual reading is shown with the percent text and
                        // the RPM label is hidden.
                        lbNumFanSpeedPercent.Visible = true;
                        lbNumFanSpeedRPM.Visible = false;
                        lbNumFanSpeedPercent.Text = QFanSpeedPercentActual.Now.Current.ToString() + stringHolder.lblstrPercent.Text;
                    }
                    else
                    {
                        // Any protocol other than Percent is shown as RPM.
                        lbNumFanSpeedPercent.Visible = false;
                        lbNumFanSpeedRPM.Visible = true;
                        lbNumFanSpeedRPM.Text = QFanSpeedPercentActual.Now.Current.ToString() + stringHolder.lblstrRPM.Text;
                    }

                    // A reading of zero or below always shows level 0.
                    int fanSpeedLevel = MinFanSpeedLevel;
                    // The span of the actual fan range. It is split into MaxFanSpeedLevel equal
                    // bands.
                    int diff = QFanSpeedPercentActual.Max.Current - QFanSpeedPercentActual.Min.Current;

                    if (QFanSpeedPercentActual.Now.Current > 0)
                    {
                        if (diff > 0)
                        {
                            // One level per band above the minimum, plus one. For example, min 0,
                            // max 100 and now 50 give bands of 20, so 1 + 50/20 = 3. Now 100 gives
                            // 6, which is clamped to 5.
                            fanSpeedLevel = 1 + (QFanSpeedPercentActual.Now.Current - QFanSpeedPercentActual.Min.Current) / (diff / MaxFanSpeedLevel);
                            if (fanSpeedLevel < MinFanSpeedLevel) fanSpeedLevel = MinFanSpeedLevel;
                            if (fanSpeedLevel > MaxFanSpeedLevel) fanSpeedLevel = MaxFanSpeedLevel;
                        }
                        else
                        {
                            // With a fixed range (max equal to min), any running fan shows the
                            // full gauge.
                            fanSpeedLevel = MaxFanSpeedLevel;
                        }
                    }

                    // The fan image is assigned on every pass, unlike the two gauges above, which
                    // keep track of their last level.
                    pbFanSpeed.Image = LoadFanSpeedImages(fanSpeedLevel);
                }

                // Reset here and in the catch block. Otherwise one failure would block every later
                // redraw.
                this.bArrangeUI = false;
            }
            catch (Exception e)
            {
                // Failure path: lbNotAvailable is shown and the controls and groups listed below
                // are hidden, so stale values are not left on screen.
                lbNotAvailable.Show();

                btnAgree.Hide();
                lbGPUSelection.Hide();
                cbGPUSelection.Hide();
                btnAutoTune.Hide();
                gbRequestedSettings.Hide();
                gbActualSettings.Hide();

                pbGPUTemperature.Hide();
                lbGPUTemperature.Hide();
                lbNumGPUTemperature.Hide();
                pbGPUActivity.Hide();
                lbGPUActivity.Hide();
                lbNumGPUActivity.Hide();
                pbFanSpeed.Hide();
                lbFanSpeed.Hide();
                lbNumFanSpeedRPM.Hide();
                lbNumFanSpeedPercent.Hide();

                bArrangeUI = false;

                // The flag is reset before this call because the exception is thrown again from
                // here.
                LogMessages.ReportExceptionAndThrowException(e);
            }
        }

        /// <summary>
        /// Maps level 0–12 to images 01–13. Any other value falls back to the first image.
        /// </summary>
        private System.Drawing.Image LoadGaugeImages(int overdriveLevel_)
        {
            Image myImage = stringHolder.pbOverdrive01.Image;

            switch (overdriveLevel_)
            {
                case 1:  myImage = stringHolder.pbOverdrive02.Image; break;
                case 2:  myImage = stringHolder.pbOverdrive03.Image; break;
                case 3:  myImage = stringHolder.pbOverdrive04.Image; break;
                case 4:  myImage = stringHolder.pbOverdrive05.Image; break;
                case 5:  myImage = stringHolder.pbOverdrive06.Image; break;
                case 6:  myImage = stringHolder.pbOverdrive07.Image; break;
                case 7:  myImage = stringHolder.pbOverdrive08.Image; break;
                case 8:  myImage = stringHolder.pbOverdrive09.Image; break;
                case 9:  myImage = stringHolder.pbOverdrive10.Image; break;
                case 10: myImage = stringHolder.pbOverdrive11.Image; break;
                case 11: myImage = stringHolder.pbOverdrive12.Image; break;
                case 12: myImage = stringHolder.pbOverdrive13.Image; break;
            }

            return myImage;
        }

        /// <summary>
        /// Maps level 0–5 to images 1–6. Any other value falls back to the first image.
        /// </summary>
        private System.Drawing.Image LoadFanSpeedImages(int fanspeedLevel_)
        {
            Image myImage = stringHolder.pbFanSpeed1.Image;
            switch (fanspeedLevel_)
            {
                case 1: myImage = stringHolder.pbFanSpeed2.Image; break;
                case 2: myImage = stringHolder.pbFanSpeed3.Image; break;
                case 3: myImage = stringHolder.pbFanSpeed4.Image; break;
                case 4: myImage = stringHolder.pbFanSpeed5.Image; break;
                case 5: myImage = stringHolder.pbFanSpeed6.Image; break;
            }

            return myImage;
        }

        /// <summary>
        /// Returns the first GPU whose primary controller is the adapter or one of its cousins. It
        /// returns -1 if there is no snapshot or nothing matches.
        /// </summary>
        private int GetGPUIndex(int adapterIndex)
        {
            // The result stays -1 unless a GPU matches.
            int gpuIndex_ = -1;
            if (null != this.sOverDrive5)
            {
                // The graphics caste supplies the cousins of the given adapter. They are searched
                // together with the adapter itself.
                IGraphicsCaste gCaste = this.iRunTime.GetSCaste(GRAPHICS_NAME).ICaste as IGraphicsCaste;
                List<int> cousins;
                gCaste.GetAllCousins(adapterIndex, out cousins);

                // Used only as a set of adapter indexes. Assigning through the indexer lets an
                // adapter that also appears among its cousins go in twice without throwing.
                Dictionary<int, int> QDict = new Dictionary<int, int>();
                QDict[adapterIndex] = 0;
                foreach (int cousin in cousins)
                {
                    QDict[cousin] = 0;
                }

                // GPUs are scanned in index order and the first match wins. For example, if
                // adapterIndex is 3 and GPU 0's primary controller is adapter 3, the result is 0
                // even if GPU 1 also matches.
                for (int i = 0; i < this.sOverDrive5.NumberOfGPUs.Value.Current; i++)
                {
                    if (QDict.ContainsKey(this.sOverDrive5.GetPrimaryController(i).Value.Current))
                    {
                        gpuIndex_ = i;
                        break;
                    }
                }
            }

            return gpuIndex_;
        }
        
        /// <summary>
        /// True when the adapter has either PowerPlay aspect. Unlocking then shows an extra
        /// warning.
        /// </summary>
        private bool FindPowerPlayAspects()
        {
            bool bHasPowerPlay = false;
            // A null adapter gives false without any aspect lookup.
            SAdapter sAdp = this.iDBAspect.Adapter.SAdapter;
            if (null != sAdp)
            {
                SAspect sPP4 = sAdp.IAdapter.GetSAspect(PowerPlay4_AspectName);
                SAspect sDPPE = sAdp.IAdapter.GetSAspect(PowerPlayDPPE_AspectName);

                bHasPowerPlay = (null != sPP4 || null != sDPPE);
            }

            return bHasPowerPlay;
        }

        /// <summary>
        /// Shows the enable checkbox when overclocking can be switched. The title then becomes the
        /// padded enable-overdrive text. Otherwise the plain requested-settings title is used.
        /// </summary>
        private void UpdateOverdriveSettingsGroupTitle(bool visibleToPRIRETIA)
        {
            checkboxEnableOD5Settings.Visible = visibleToPRIRETIA;

            if (checkboxEnableOD5Settings.Visible)
            {
                // Trim strips any whitespace from the localized text, so Space_Padding alone
                // supplies the leading blanks.
                gbRequestedSettings.Text = Space_Padding + stringHolder.lblstrGBTitleEnablePRIRETIAOverdrive.Text.Trim();
            }
            else
            {
                // The plain title is used when the enable checkbox is hidden, and it is not
                // trimmed or padded.
                gbRequestedSettings.Text = stringHolder.lblstrGBTitleRequestedClockSettings.Text;
            }
        }

        /// <summary>
        /// Modal OK dialog with the PowerPlay-mode warning, owned by this page. Its result is not
        /// read, so closing it never cancels the unlock.
        /// </summary>
        private void ShowUnlockWarningForPowerPlay()
        {
            AutoTuneWarningOkDialog odWarageDialog = new AutoTuneWarningOkDialog(stringHolder.lblstrMsgOD5WarningTitle.Text, stringHolder.lblstrMsgOD5WarningPPMode.Text);
            odWarageDialog.ShowDialog(this);
        }

        /// <summary>
        /// Modal OK dialog for the AC-unplugged case, raised from Populate when a test result turns
        /// Running.
        /// </summary>
        private void ShowOD5WarningForACUnplug()
        {
            AutoTuneWarningOkDialog odACUnpluggedDialog = new AutoTuneWarningOkDialog(this.stringHolder.lblstrMsgOD5ConfigurationTitle.Text, this.stringHolder.lblstrMsgOD5WarningACUnplugged.Text);
            odACUnpluggedDialog.ShowDialog(this);
        }


        #endregion

        #region Events

        #region TrackBar
        /// <summary>
        /// Keyboard moves do not raise MouseUp, so releasing a navigation key commits the slider
        /// value.
        /// </summary>
        private void trackbar_KeyUp(object sender, KeyEventArgs e)
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Only these six navigation keys commit on release. Page Up and Page Down are not in
            // the list, so releasing them does not commit here.
            if (e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home ||
                e.KeyCode == Keys.End)
            {
                handleTrackBarMouseUpEvent();
            }
        }

        /// <summary>
        /// Compares the typed character, as a one-character string, with the names of navigation
        /// keys. On a match it calls only the scroll handler, which sets the changed flag and the
        /// label but writes nothing.
        /// </summary>
        private void trackbar_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            String temp = e.KeyChar.ToString();
            if (temp == Keys.Up.ToString() ||
                temp == Keys.Right.ToString() ||
                temp == Keys.Down.ToString() ||
                temp == Keys.Left.ToString() ||
                temp == Keys.Home.ToString() ||
                temp == Keys.End.ToString())
            {
                handleTrackBarScrollEvent(sender);
            }
        }

        /// <summary>
        /// Each Scroll updates the label and then commits the value, so dragging writes as it goes.
        /// </summary>
        private void trackbar_Scroll(object sender, EventArgs e)
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // The order matters: the scroll handler must set the changed flag before the commit
            // step that follows looks for it.
            this.handleTrackBarScrollEvent(sender);

            // trackbar_MouseUp is not triggered if only dragged the thumb, need to handle it too
            this.handleTrackBarMouseUpEvent();
        }

        /// <summary>
        /// Only updates the number label and marks which slider changed. The value is written later
        /// by handleTrackBarMouseUpEvent. The switch keys on control names, so renaming a track bar
        /// breaks it.
        /// </summary>
        private void handleTrackBarScrollEvent(Object sender)
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Events raised while ArrangeUI sets Minimum, Maximum or Value are dropped here. A
            // redraw therefore neither marks a slider as changed nor overwrites its label.
            if (this.bArrangeUI == true)
            {
                return;
            }

            try
            {
                // The cast expects one of the four track bars that InitializeComponent wires to
                // these handlers.
                TrackBar QTrackBar = (TrackBar)sender;
                double QRequested = 0;

                // A track bar with any other name falls through the switch and changes nothing.
                switch (QTrackBar.Name)
                {
                    case "tbRequestedGPUClock":
                        this.bCoreClockChanged = true;
                        // Converts the position back to a clock and clamps it to the maximum. With
                        // min 50000, step 500 and max 90250, the last position 81 gives 90500,
                        // which becomes 90250. The commit code below repeats the same formula, and
                        // the two must stay in step.
                        QRequested = (this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).GetMaxList(this.hightestPerformanceLevel).Current <= (this.tbRequestedGPUClock.Value * this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).Step.Current + this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).GetMinList(this.hightestPerformanceLevel).Current)) ? this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).GetMaxList(this.hightestPerformanceLevel).Current : (this.tbRequestedGPUClock.Value * this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).Step.Current + this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).GetMinList(this.hightestPerformanceLevel).Current);
                        this.lbNumRequestGPUClock.Text = Math.Round(QRequested / 100.0).ToString("000") + this.stringHolder.lblstrMHz.Text;
                        break;

                    // The memory clock uses the same position-to-clock formula and clamp as the
                    // core clock, with the memory range and step.
                    case "tbRequestedMemoryClock":
                        this.bMemClockChanged = true;
                        QRequested = (this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).GetMaxList(this.hightestPerformanceLevel).Current <= (this.tbRequestedMemoryClock.Value * this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).Step.Current + this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).GetMinList(this.hightestPerformanceLevel).Current)) ? this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).GetMaxList(this.hightestPerformanceLevel).Current : (this.tbRequestedMemoryClock.Value * this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).Step.Current + this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).GetMinList(this.hightestPerformanceLevel).Current);
                        this.lbNumRequestedMemoryClock.Text = Math.Round(QRequested / 100.0).ToString("000") + this.stringHolder.lblstrMHz.Text;
                        break;

                    // Fan and power sliders hold the real value, so their labels show Value
                    // directly with no conversion or rounding.
                    case "tbRequestedFanSpeed":
                        this.bFanSpeedChanged = true;
                        this.lbNumRequestedFanSpeed.Text = this.tbRequestedFanSpeed.Value.ToString() + (Protocol.Percent == this.sOverDrive5.GetFanSpeedProtocol(this.gpuIndex).Want.Current ? this.stringHolder.lblstrPercent.Text : this.stringHolder.lblstrRPM.Text);
                        break;
                    
                    case "tbRequestedPC":
                        this.bPCChanged = true;
                        this.lbNumRequestedPC.Text = this.tbRequestedPC.Value.ToString() + this.stringHolder.lblstrPercent.Text;
                        break;
                }
            }
            catch (Exception exp)
            {
                // Errors take the same LogMessages route as the other handlers.
                LogMessages.ReportExceptionAndThrowException(exp);
            }
        }

        /// <summary>
        /// Mouse release after a click or drag commits any pending slider change.
        /// </summary>
        private void trackbar_MouseUp(object sender, MouseEventArgs e)
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            this.handleTrackBarMouseUpEvent();
        }

        /// <summary>
        /// Writes one changed slider per call, in the order core clock, memory clock, fan speed,
        /// power. Any other flag still set is written on a later call. Put is called only if
        /// something changed.
        /// </summary>
        private void handleTrackBarMouseUpEvent()
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            
            // Skipped while ArrangeUI runs, so nothing is written while the page mirrors the
            // snapshot.
            if (this.bArrangeUI == true)
            {
                return;
            }

            try
            {
                // Nothing is Put when no flag is set, for example on a MouseUp with no Scroll
                // before it.
                if (this.bCoreClockChanged || this.bMemClockChanged || this.bFanSpeedChanged ||this.bPCChanged)
                {
                    if (this.bCoreClockChanged)
                    {
                        // Example: position 22, step 500, min 50000 and max 90250 give 22 × 500 +
                        // 50000 = 61000. That is below the maximum, so 61000 is written for the
                        // top performance level only.
                        this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).GetWant(this.hightestPerformanceLevel).Requested = (this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).GetMaxList(this.hightestPerformanceLevel).Current <= (this.tbRequestedGPUClock.Value * this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).Step.Current + this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).GetMinList(this.hightestPerformanceLevel).Current)) ? this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).GetMaxList(this.hightestPerformanceLevel).Current : (this.tbRequestedGPUClock.Value * this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).Step.Current + this.sOverDrive5.GetCoreClockTarget(this.gpuIndex).GetMinList(this.hightestPerformanceLevel).Current);
                        // The flag is cleared only after the write. If the write throws, the flag
                        // stays set and the next call tries again.
                        this.bCoreClockChanged = false;
                    }
                    else if (this.bMemClockChanged)
                    {
                        this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).GetWant(this.hightestPerformanceLevel).Requested = (this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).GetMaxList(this.hightestPerformanceLevel).Current <= (this.tbRequestedMemoryClock.Value * this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).Step.Current + this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).GetMinList(this.hightestPerformanceLevel).Current)) ? this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).GetMaxList(this.hightestPerformanceLevel).Current : (this.tbRequestedMemoryClock.Value * this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).Step.Current + this.sOverDrive5.GetMemoryClockTarget(this.gpuIndex).GetMinList(this.hightestPerformanceLevel).Current);
                        this.bMemClockChanged = false;
                    }
                    else if (this.bFanSpeedChanged)
                    {
                        Protocol newProtocol;
                        // Writes to the percent or RPM target using the same choice ArrangeUI made
                        // for the slider.
                        if (this.sOverDrive5.GetFanSpeedPercentTarget(this.gpuIndex).VisibleToPRIRETIA)
                        {
                            newProtocol = Protocol.Percent;
                            // The slider value is written as it is, since ArrangeUI set the slider
                            // bounds from this same target's Min and Max.
                            this.sOverDrive5.GetFanSpeedPercentTarget(this.gpuIndex).Want.Requested = this.tbRequestedFanSpeed.Value;
                        }
                        else
                        {
                            newProtocol = Protocol.RPM;
                            this.sOverDrive5.GetFanSpeedRPMTarget(this.gpuIndex).Want.Requested = this.tbRequestedFanSpeed.Value;
                        }
                        // The protocol request is written only when it would change.
                        if (newProtocol != this.sOverDrive5.GetFanSpeedProtocol(this.gpuIndex).Want.Current)
                        {
                            this.sOverDrive5.GetFanSpeedProtocol(this.gpuIndex).Want.Requested = newProtocol;
                        }
                        this.bFanSpeedChanged = false;
                    }
                    else if (this.bPCChanged)
                    {
                        // The power value is written only if the feature is visible. The flag is
                        // cleared either way.
                        if (this.sOverDrive5.GetPowerControlTarget(this.gpuIndex).VisibleToPRIRETIA)
                        {
                            this.sOverDrive5.GetPowerControlTarget(this.gpuIndex).Want.Requested = this.tbRequestedPC.Value;
                        }
                        this.bPCChanged = false;
                    }

                    // A single Put per call carries whichever value was written above.
                    this.sOverDrive5.IAspect.Put(this.sOverDrive5);
                }
            }
            catch (Exception exp)
            {
                LogMessages.ReportExceptionAndThrowException(exp);
            }
        }
        #endregion

        /// <summary>
        /// Shows the auto-tune dialog modally. While it is open, AspectValueChanges sends snapshots
        /// to the dialog instead of this page.
        /// </summary>
        private void btnAutoTune_Click(object sender, EventArgs e)
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // A pending resume starts the dialog in its error state.
            AutoTuneStates autoTuneState = (this.sOverDrive5.AutoTuneResume.Active)?AutoTuneStates.IdleWithAutoTuneErrors:AutoTuneStates.IdleWithoutFailures;
            // The dialog receives the current snapshot and the shared string holder. Later
            // snapshots reach it through Populate while it is open.
            this.odAutoTuneProgress = new OverDrive5AutoTuneDlg(this.sOverDrive5, this.stringHolder, autoTuneState);
            if (null != this.odAutoTuneProgress)
            {
                this.odAutoTuneProgress.TopMost = true;
                // Owned by this page, and TopMost keeps it above other windows too. ShowDialog
                // blocks this handler until the dialog closes.
                this.odAutoTuneProgress.ShowDialog(this);
                // After the dialog closes, focus goes back to the host form rather than to this
                // page.
                DBUI.IDBForm.Form.Focus();
                // Cleared after the modal dialog closes, so later snapshots go to this page again.
                this.odAutoTuneProgress = null;
            }            
        }

        /// <summary>
        /// Unlocking needs OK on the warning dialog. The PowerPlay notice is only informational and
        /// does not cancel. The request is then Put and applied to the runtime.
        /// </summary>
        private void btnAgree_Click(object sender, EventArgs e)
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Clicking while already unlocked does nothing.
            if (!this.sOverDrive5.Unlocked.Want.Current)
            {
                OverDrive5WarningDlg odWarageDialog = new OverDrive5WarningDlg(true);
                // Any result other than OK leaves the Unlocked request untouched and skips Put and
                // Apply.
                if (null != odWarageDialog && System.Windows.Forms.DialogResult.OK == odWarageDialog.ShowDialog(this))
                {
                    if (this.FindPowerPlayAspects())
                    {
                        this.ShowUnlockWarningForPowerPlay();
                    }
                    
                    // The request is set on the snapshot before Put, so the change travels in that
                    // Put, and Apply follows it.
                    this.sOverDrive5.Unlocked.Want.Requested = true;
                    this.sOverDrive5.IAspect.Put(this.sOverDrive5);
                    this.iRunTime.Apply();
                }
            }
        }

        #region ComboBox
        /// <summary>
        /// Responds only to user choices. ArrangeUI clears FromManualChange while it fills the
        /// list.
        /// </summary>
        private void cbGPUSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.FromManualChange)
            {
                // No ValueMember is set, so SelectedValue is the list item itself.
                GpuSelectionListItem selectedGpu = this.cbGPUSelection.SelectedValue as GpuSelectionListItem; 
                SAdapter QAdapter = selectedGpu.Adapter;
                // The choice is stored even when it maps to the same GPU, so the next ArrangeUI
                // keeps this entry selected.
                this.selectedAdapterIndex = QAdapter.Index;

                // The page is redrawn only if the chosen adapter maps to a different GPU.
                if (this.gpuIndex != GetGPUIndex(this.selectedAdapterIndex))
                {
                    this.gpuIndex = GetGPUIndex(this.selectedAdapterIndex);
                    // The top performance level is recomputed because the new GPU can have a
                    // different level count.
                    this.hightestPerformanceLevel = this.sOverDrive5.GetPerformanceLevel(this.gpuIndex).Value.Current - 1;
                    // Only the redraw runs here. AtDefault is not called, so the Default button
                    // state waits for the next snapshot.
                    this.ArrangeUI();
                }
            }
        }
        #endregion
        #region checkbox
        /// <summary>
        /// Also fires when ArrangeUI syncs Checked, which is why ArrangeUI assigns only on a
        /// change.
        /// </summary>
        private void checkboxRequestedClockSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Overclock enable is a single setting for the whole aspect, so gpuIndex plays no part
            // here.
            this.sOverDrive5.OverclockEnabled.Want.Requested = this.checkboxEnableOD5Settings.Checked;
            this.sOverDrive5.IAspect.Put(this.sOverDrive5);
        }

        private void cbEnableFanSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Checked maps to CustomBehavior and unchecked to DefaultBehavior, for the current GPU
            // only, followed by an immediate Put.
            this.sOverDrive5.GetFanSpeedAlgorithm(this.gpuIndex).Want.Requested = this.cbEnableFanSpeed.Checked ? Algorithm.CustomBehavior : Algorithm.DefaultBehavior;
            this.sOverDrive5.IAspect.Put(this.sOverDrive5);
        }

        #endregion
        /// <summary>
        /// Opens the test dialog for the current snapshot and GPU.
        /// </summary>
        private void btnTestOnce_Click(object sender, EventArgs e)
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // The dialog is kept in a field while it is open, so ArrangeUI can update its result
            // and buttons.
            this.odTestOnceDialog = new DB_OverDrive5TestOnceDlg(this.sOverDrive5, this.gpuIndex);
            if (null != this.odTestOnceDialog)
            {
                // Shown without an owner, unlike the other dialogs. The field is cleared once it
                // closes so ArrangeUI stops updating it.
                this.odTestOnceDialog.ShowDialog();
                this.odTestOnceDialog = null;
            }
        }
        #endregion

        #region Disposal
        /// <summary>
        /// Runs once. disposed is set first, so every public entry throws ObjectDisposedException
        /// afterwards. base.Dispose runs even if CleanUp throws.
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            if (false == this.disposed)
            {
                this.disposed = true;

                try
                {
                    // Managed cleanup runs only on the Dispose() path, not from a finalizer.
                    if (isDisposing_)
                    {
                        // Clean up everything
                        this.CleanUp();

                        // components owns the ImageList the designer created with it.
                        if (null != components)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(isDisposing_);
                }
            }
        }
        #endregion

        #region IDBPageForm Members

        /// <summary>
        /// Order matters. The string holder must exist before any snapshot arrives, and the view
        /// model must be set before connecting, because AtDefault writes the Default button state
        /// into it.
        /// </summary>
        public void Show(IDBTreePage nodeToShow_)
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == nodeToShow_)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            this.CreateStringHolder();

            // Kept so CleanUp can disconnect later and FindPowerPlayAspects can reach the adapter.
            this.iDBAspect = nodeToShow_.IDBAspect;

            //  Use the controller to get the view model to bind the view to
            //  We could potentially have different views depending on what sort of data is available
            //  e.g. for hybridCrossfire we might not have as much info as for a master card
            //  But create will automatically throw if we pass anything other than a DB_GraphicsAspectVMController
            //  to avoid unnecessary complexity
            this.myViewModel_ = (DBPageWinformHostViewModel)((BaseViewModelController<DBPageViewModel>)(nodeToShow_.IDBAspectViewModelController as DB_GraphicsAspectVMController)).Create();
            // The page becomes visible before it subscribes, so the first Populate draws on a
            // control that is already shown.
            base.Show();
            
            
            // Subscribing last means notifications, and so Populate, only start once the page is
            // set up.
            this.DBAspectConnect(this.iDBAspect);
        }

        /// <summary>
        /// The page to hide is ignored; this overload only forwards to Show(nodeToShow_).
        /// </summary>
        public void Show(IDBTreePage nodeToShow_, IDBTreePage nodeToHide_)
        {
            this.Show(nodeToShow_);
        }

        /// <summary>
        /// The tree page argument is only checked for null. Hiding means CleanUp.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide_)
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == nodeToHide_)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            
            // CleanUp also unsubscribes and clears showing, so a later Show can connect again
            // without the double-connect error.
            this.CleanUp();
        }

        /// <summary>
        /// The page to show is ignored; this overload only forwards to Hide(nodeToHide_).
        /// </summary>
        public void Hide(IDBTreePage nodeToHide_, IDBTreePage nodeToShow_)
        {
            this.Hide(nodeToHide_);
        }

        /// <summary>
        /// Resets each writable setting that is not at its default. Per-GPU settings are reset for
        /// the current GPU only, then the global ones, with a single Put at the end. Nothing
        /// happens while the page is not connected.
        /// </summary>
        internal void Default()
        {
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (this.showing)
            {
                // Default Aspect Settings
                for (int gpuIdx = 0; gpuIdx < this.sOverDrive5.NumberOfGPUs.Value.Current; ++gpuIdx)
                {
                    // For example, with two GPUs and gpuIndex 1, the pass for GPU 0 does nothing.
                    if (gpuIdx == gpuIndex)
                    {

                        Usability usability = this.sOverDrive5.GetCoreClockTarget(gpuIdx).Usability;
                        // A ReadOnly feature is never written, and a feature already at default is
                        // left alone.
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetCoreClockTarget(gpuIdx).AtDefault())
                        {
                            // Clock and voltage targets are reset at every performance level, not
                            // only the one the sliders edit.
                            for (int i = 0; i < this.sOverDrive5.GetPerformanceLevel(gpuIdx).Value.Current; i++)
                            {
                                this.sOverDrive5.GetCoreClockTarget(gpuIdx).GetWant(i).Requested = this.sOverDrive5.GetCoreClockTarget(gpuIdx).GetWant(i).Default;
                            }
                        }

                        usability = this.sOverDrive5.GetMemoryClockTarget(gpuIdx).Usability;
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetMemoryClockTarget(gpuIdx).AtDefault())
                        {
                            for (int i = 0; i < this.sOverDrive5.GetPerformanceLevel(gpuIdx).Value.Current; i++)
                            {
                                this.sOverDrive5.GetMemoryClockTarget(gpuIdx).GetWant(i).Requested = this.sOverDrive5.GetMemoryClockTarget(gpuIdx).GetWant(i).Default;
                            }
                        }

                        usability = this.sOverDrive5.GetCoreVoltageTarget(gpuIdx).Usability;
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetCoreVoltageTarget(gpuIdx).AtDefault())
                        {
                            for (int i = 0; i < this.sOverDrive5.GetPerformanceLevel(gpuIdx).Value.Current; i++)
                            {
                                this.sOverDrive5.GetCoreVoltageTarget(gpuIdx).GetWant(i).Requested = this.sOverDrive5.GetCoreVoltageTarget(gpuIdx).GetWant(i).Default;
                            }
                        }

                        usability = this.sOverDrive5.GetMemoryVoltageTarget(gpuIdx).Usability;
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetMemoryVoltageTarget(gpuIdx).AtDefault())
                        {
                            for (int i = 0; i < this.sOverDrive5.GetPerformanceLevel(gpuIdx).Value.Current; i++)
                            {
                                this.sOverDrive5.GetMemoryVoltageTarget(gpuIdx).GetWant(i).Requested = this.sOverDrive5.GetMemoryVoltageTarget(gpuIdx).GetWant(i).Default;
                            }
                        }
                
                        usability = this.sOverDrive5.GetFanSpeedPercentTarget(gpuIdx).Usability;
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetFanSpeedPercentTarget(gpuIdx).AtDefault())
                        {
                            this.sOverDrive5.GetFanSpeedPercentTarget(gpuIdx).Want.Requested = this.sOverDrive5.GetFanSpeedPercentTarget(gpuIdx).Want.Default;
                        }

                        usability = this.sOverDrive5.GetFanSpeedRPMTarget(gpuIdx).Usability;
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetFanSpeedRPMTarget(gpuIdx).AtDefault())
                        {
                            this.sOverDrive5.GetFanSpeedRPMTarget(gpuIdx).Want.Requested = this.sOverDrive5.GetFanSpeedRPMTarget(gpuIdx).Want.Default;
                        }

                        usability = this.sOverDrive5.GetFanSpeedProtocol(gpuIdx).Usability;
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetFanSpeedProtocol(gpuIdx).AtDefault())
                        {
                            this.sOverDrive5.GetFanSpeedProtocol(gpuIdx).Want.Requested = this.sOverDrive5.GetFanSpeedProtocol(gpuIdx).Want.Default;
                        }

                        usability = this.sOverDrive5.GetFanSpeedAlgorithm(gpuIdx).Usability;
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetFanSpeedAlgorithm(gpuIdx).AtDefault())
                        {
                            this.sOverDrive5.GetFanSpeedAlgorithm(gpuIdx).Want.Requested = this.sOverDrive5.GetFanSpeedAlgorithm(gpuIdx).Want.Default;
                        }

                        usability = this.sOverDrive5.GetPowerControlTarget(gpuIdx).Usability;
                        // Power control checks its Want's AtDefault rather than the feature's own
                        // AtDefault.
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetPowerControlTarget(gpuIdx).Want.AtDefault())
                        {
                            this.sOverDrive5.GetPowerControlTarget(gpuIdx).Want.Requested = this.sOverDrive5.GetPowerControlTarget(gpuIdx).Want.Default;
                        }

                        usability = this.sOverDrive5.GetTestOnceRequest(gpuIdx).Usability;
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetTestOnceRequest(gpuIdx).AtDefault())
                        {
                            this.sOverDrive5.GetTestOnceRequest(gpuIdx).Want.Requested = this.sOverDrive5.GetTestOnceRequest(gpuIdx).Want.Default;
                        }

                        usability = this.sOverDrive5.GetTestOnceResults(gpuIdx).Usability;
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetTestOnceResults(gpuIdx).AtDefault())
                        {
                            this.sOverDrive5.GetTestOnceResults(gpuIdx).Want.Requested = this.sOverDrive5.GetTestOnceResults(gpuIdx).Want.Default;
                        }

                        usability = this.sOverDrive5.GetAutoTuneRequest(gpuIdx).Usability;
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetAutoTuneRequest(gpuIdx).AtDefault())
                        {
                            this.sOverDrive5.GetAutoTuneRequest(gpuIdx).Want.Requested = this.sOverDrive5.GetAutoTuneRequest(gpuIdx).Want.Default;
                        }

                        usability = this.sOverDrive5.GetLoadFactor(gpuIdx).Usability;
                        if (usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.GetLoadFactor(gpuIdx).Want.AtDefault())
                        {
                            this.sOverDrive5.GetLoadFactor(gpuIdx).Want.Requested = this.sOverDrive5.LoadFactor.Want.Default;
                        }
                    }
                }

                // Global features follow, outside the GPU loop, and are reset whatever gpuIndex
                // is.
                Usability QAutoTuneAbortUsability = this.sOverDrive5.AutoTuneAbort.Usability;
                if (QAutoTuneAbortUsability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.AutoTuneAbort.Want.AtDefault())
                {
                    this.sOverDrive5.AutoTuneAbort.Want.Requested = this.sOverDrive5.AutoTuneAbort.Want.Default;
                }

                Usability QAutoTuneResumeUsability = this.sOverDrive5.AutoTuneResume.Usability;
                if (QAutoTuneResumeUsability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.AutoTuneResume.Want.AtDefault())
                {
                    this.sOverDrive5.AutoTuneResume.Want.Requested = this.sOverDrive5.AutoTuneResume.Want.Default;
                }

                Usability PollingRateUsability = this.sOverDrive5.PollingRate.Usability;
                if (PollingRateUsability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.PollingRate.Want.AtDefault())
                {
                    this.sOverDrive5.PollingRate.Want.Requested = this.sOverDrive5.PollingRate.Want.Default;
                }

                if (this.sOverDrive5.OverclockEnabled.Usability.Accessible != Privilege.ReadOnly && !this.sOverDrive5.OverclockEnabled.Want.AtDefault())
                {
                    this.sOverDrive5.OverclockEnabled.Want.Requested = this.sOverDrive5.OverclockEnabled.Want.Default;
                }

                // One Put sends every reset together. It is called whenever the page is connected,
                // even if nothing was changed above.
                this.sOverDrive5.IAspect.Put(this.sOverDrive5);

            }
        }

        /// <summary>
        /// Interface entry for the Default button; it only calls Default.
        /// </summary>
        public void SetDefaults()
        {
            Default();
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool ShowDefault()
        {
            return true;
        }
        
        /// <summary>
        /// Moves the page to another adapter. The selection resets to that adapter and the GPU
        /// index is recomputed from the current snapshot, which gives -1 if none is loaded.
        /// </summary>
        internal void UpdateAdpaterIndex(int adapterIndex)
        {
            myAdapterIndex = adapterIndex;
            selectedAdapterIndex = myAdapterIndex;
            // hightestPerformanceLevel is not recomputed here. The next Populate sets it together
            // with a fresh gpuIndex.
            gpuIndex = GetGPUIndex(selectedAdapterIndex);
        }
        #endregion

        #region Private methods

        private void DBAspectConnect(IDBAspect myIDBAspect_)
        {
            if (null == myIDBAspect_)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            // Connecting twice is reported as an error, so the handler can never be subscribed
            // twice.
            if (!this.showing)
            {
                // showing is set before subscribing. CleanUp and DBAspectDisconnect test the same
                // flag.
                this.showing = true;
                // From here on, each ValueChanges notification runs AspectValueChanges on this
                // page.
                myIDBAspect_.ValueChanges += this.OverDrive5NotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect_)
        {
            if (null == myIDBAspect_)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (this.showing)
            {
                this.showing = false;
                // The same delegate instance created in the constructor is removed, so this -=
                // matches the earlier +=.
                myIDBAspect_.ValueChanges -= this.OverDrive5NotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        /// <summary>
        /// The runtime is refreshed on each notification because CleanUp clears it.
        /// </summary>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA_)
        {
            this.iRunTime = DBUI.Runtime;

            // A sender object that is not an SAspect gives null and is reported below, after the
            // disposed check.
            SAspect newSAdapter = newSCCAA_ as SAspect;

            if (true == this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == newSAdapter)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }
            
            // Notifications that arrive after disconnect are ignored.
            if (this.showing)
            {
                // While auto-tune is open, the dialog takes the snapshots and this page is not
                // redrawn.
                if (null != this.odAutoTuneProgress)
                {
                    this.odAutoTuneProgress.Populate(newSAdapter);
                }
                else
                {
                    this.Populate(newSAdapter);
                }
            }
        }

        /// <summary>
        /// Hides the page and drops all references. The aspect is read into a local before its
        /// field is cleared, because disconnecting still needs it.
        /// </summary>
        private void CleanUp()
        {
            // base.Hide is the control's own Hide, not this class's IDBPageForm Hide overloads.
            base.Hide();            
            
            this.myViewModel_ = null;
            // With sOverDrive5 null, the next Populate treats the next snapshot as a first one, so
            // the AC-unplug warning is not shown for it.
            this.sOverDrive5 = null;

            IDBAspect myIDBAspect = this.iDBAspect;
            this.iDBAspect   = null;

            this.iRunTime = null;

            // Disconnect runs only while connected, so CleanUp after Hide and again from Dispose
            // does not report a second disconnect.
            if (this.showing)
            {
                this.DBAspectDisconnect(myIDBAspect);
            }
        }

        /// <summary>
        /// The strings come from the DB_OverDrive5 static holder. If that is null, resources and
        /// the title are not set.
        /// </summary>
        private void CreateStringHolder()
        {
            // Every instance of this form reads the same static holder, so they share its label
            // texts and the bitmaps that LoadResources makes transparent.
            this.stringHolder = DB_OverDrive5.stringHolder;
  
            if (null != stringHolder)
            {
                // Load Resources ----------------   
                this.LoadResources();
                // Called with true because no snapshot is known yet. The enable checkbox shows and
                // the padded title is used until ArrangeUI sets the real visibility.
                this.UpdateOverdriveSettingsGroupTitle(true);
            }
        }

        /// <summary>
        /// Checks the same settings that Default resets, but only those that are active and
        /// visible. It stops at the first difference. The result enables the Default button and is
        /// true while the page is not connected.
        /// </summary>
        private bool AtDefault()
        {
            // Starts true and only ever turns false. Once a difference is found, every later check
            // is skipped.
            bool atDefault = true;
            if(this.showing)
            {
                for (int gpuIdx = 0; gpuIdx < this.sOverDrive5.NumberOfGPUs.Value.Current; ++gpuIdx)
                {
                    if (gpuIdx == this.gpuIndex)
                    {
                        Usability usability = this.sOverDrive5.GetCoreClockTarget(gpuIdx).Usability;
                        // Unlike Default, a setting counts only when it is Active and visible, so
                        // a changed value that is hidden does not enable the button.
                        if (usability.Active && this.sOverDrive5.GetCoreClockTarget(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetCoreClockTarget(gpuIdx).AtDefault())
                        {
                            atDefault = false;
                        }

                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetMemoryClockTarget(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetMemoryClockTarget(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetMemoryClockTarget(gpuIdx).AtDefault())
                            {
                                atDefault = false;
                            }
                        }

                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetCoreVoltageTarget(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetCoreVoltageTarget(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetCoreVoltageTarget(gpuIdx).AtDefault())
                            {
                                atDefault = false;
                            }
                        }

                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetMemoryVoltageTarget(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetMemoryVoltageTarget(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetMemoryVoltageTarget(gpuIdx).AtDefault())
                            {
                                atDefault = false;
                            }
                        }

                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetFanSpeedPercentTarget(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetFanSpeedPercentTarget(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetFanSpeedPercentTarget(gpuIdx).AtDefault())
                            {
                                atDefault = false;
                            }
                        }

                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetFanSpeedRPMTarget(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetFanSpeedRPMTarget(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetFanSpeedRPMTarget(gpuIdx).AtDefault())
                            {
                                atDefault = false;
                            }
                        }

                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetFanSpeedProtocol(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetFanSpeedProtocol(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetFanSpeedProtocol(gpuIdx).AtDefault())
                            {
                                atDefault = false;
                            }
                        }

                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetFanSpeedAlgorithm(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetFanSpeedAlgorithm(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetFanSpeedAlgorithm(gpuIdx).AtDefault())
                            {
                                atDefault = false;
                            }
                        }

                        
                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetPowerControlTarget(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetPowerControlTarget(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetPowerControlTarget(gpuIdx).AtDefault())
                            {
                                atDefault = false;
                            }
                        }

                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetTestOnceRequest(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetTestOnceRequest(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetTestOnceRequest(gpuIdx).AtDefault())
                            {
                                atDefault = false;
                            }
                        }

                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetTestOnceResults(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetTestOnceResults(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetTestOnceResults(gpuIdx).AtDefault())
                            {
                                atDefault = false;
                            }
                        }

                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetAutoTuneRequest(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetAutoTuneRequest(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetAutoTuneRequest(gpuIdx).AtDefault())
                            {
                                atDefault = false;
                            }
                        }

                        if (atDefault)
                        {
                            usability = this.sOverDrive5.GetLoadFactor(gpuIdx).Usability;
                            if (usability.Active && this.sOverDrive5.GetLoadFactor(gpuIdx).VisibleToPRIRETIA && !this.sOverDrive5.GetLoadFactor(gpuIdx).Want.AtDefault())
                            {
                                atDefault = false;
                            }
                        }
                        // Leaves the GPU loop as soon as the selected GPU differs from its
                        // defaults.
                        if (!atDefault)
                        {
                            break;
                        }
                    }
                }

                // Global checks run only if the selected GPU's checks all passed.
                if (atDefault)
                {
                    Usability usability = this.sOverDrive5.AutoTuneAbort.Usability;
                    if (usability.Active && this.sOverDrive5.AutoTuneAbort.VisibleToPRIRETIA && !this.sOverDrive5.AutoTuneAbort.Want.AtDefault())
                    {
                        atDefault = false;
                    }
                }

                if (atDefault)
                {
                    Usability usability = this.sOverDrive5.AutoTuneResume.Usability;
                    if (usability.Active && this.sOverDrive5.AutoTuneResume.VisibleToPRIRETIA && !this.sOverDrive5.AutoTuneResume.Want.AtDefault())
                    {
                        atDefault = false;
                    }
                }

                if (atDefault)
                {
                    Usability usability = this.sOverDrive5.PollingRate.Usability;
                    if (usability.Active && this.sOverDrive5.PollingRate.VisibleToPRIRETIA && !this.sOverDrive5.PollingRate.Want.AtDefault())
                    {
                        atDefault = false;
                    }
                }

                if (atDefault)
                {
                    if (this.sOverDrive5.OverclockEnabled.Usability.Active && this.sOverDrive5.OverclockEnabled.VisibleToPRIRETIA && !this.sOverDrive5.OverclockEnabled.Want.AtDefault())
                    {
                        atDefault = false;
                    }
                }
            }

            // The view model is null before Show and after CleanUp. The result is still returned
            // in that case.
            if (this.myViewModel_ != null)
            {
                // The Default button is enabled exactly when something differs. For example, a
                // raised core clock gives atDefault false and turns the button on.
                this.myViewModel_.Default_Button_IsEnabled = !atDefault;
            }

            return atDefault;
        }

        // Sorted list whose keys are the upper bounds of ranges
        private class RangedCollection<TKey, TValue> : SortedList<TKey, TValue> where TKey : IComparable
        {
            /// <summary>
            /// Constructors only pass through to SortedList.
            /// </summary>
            public RangedCollection()
            {
            }

            public RangedCollection(int capacity) : base(capacity)
            {
            }

            public RangedCollection(IDictionary<TKey, TValue> dictionary) : base(dictionary)
            {
            }

            /// <summary>
            /// Returns the value of the first bound greater than lookup. An empty collection gives
            /// default(TValue), and a lookup past every bound gives the last value.
            /// </summary>
            public TValue FindValueInRange(TKey lookup)
            {
                if (Count == 0)
                {
                    return default(TValue);
                }

                // Keys come in ascending order, so the first bound above lookup is the lowest
                // matching band. For example, 47 is not below 47, so it moves on to 53 and returns
                // level 1.
                foreach (TKey upperBound in Keys)
                {
                    if (lookup.CompareTo(upperBound) < 0)
                    {
                        return this[upperBound];
                    }
                }

                // Reached when lookup is at or above every key. The value of the highest bound is
                // returned.
                return Values[Values.Count - 1];
            }
        }

        /// <summary>
        /// Combo box entry for one adapter. FriendlyName is its display member, so the property
        /// name must match the string set in ArrangeUI.
        /// </summary>
        private class GpuSelectionListItem
        {
            private StringHolder stringHolder;
            private SAdapter SAdapter_;
            /// <summary>
            /// Read by cbGPUSelection_SelectedIndexChanged to get the chosen adapter's index.
            /// </summary>
            public SAdapter Adapter { get { return SAdapter_; } }
            public String FriendlyName
            {
                get     
                {
                    // Rebuilt on every read from the adapter's current FriendlyName, so the stored
                    // adapter name is not changed.
                    String localizedAapterName = SAdapter_.FriendlyName;
                    this.ReplaceUnlocalizedDefaultName(ref localizedAapterName);
                    return localizedAapterName;
                }
            }

            public GpuSelectionListItem(SAdapter sAdapter, StringHolder stringHolder_)
            {
                this.stringHolder = stringHolder_;
                this.SAdapter_ = sAdapter;
            }

            /// <summary>
            /// Replaces each placeholder with its localized name and repeats until none is left.
            /// The more specific placeholders are tested before "default", which each of them
            /// contains. An empty localized name ends the loop, so a missing translation cannot
            /// keep the same match forever.
            /// </summary>
            private void ReplaceUnlocalizedDefaultName(ref String localizedAapterName)
            {
                String QDefaultName = String.Empty;
                String QLocalizedName = String.Empty;

                while (true)
                {
                    // IndexOf(string) is case-sensitive, so only lower-case placeholders are
                    // replaced.
                    if (-1 != localizedAapterName.IndexOf("defaultcrt"))
                    {
                        QDefaultName = "defaultcrt";
                        QLocalizedName = stringHolder.lblstrDefault_CRT_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf("defaultdfp"))
                    {
                        QDefaultName = "defaultdfp";
                        QLocalizedName = stringHolder.lblstrDefault_DFP_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf("defaultlcd"))
                    {
                        QDefaultName = "defaultlcd";
                        QLocalizedName = stringHolder.lblstrDefault_LCD_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf("defaultcv"))
                    {
                        QDefaultName = "defaultcv";
                        QLocalizedName = stringHolder.lblstrDefault_CV_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf("defaulttv"))
                    {
                        QDefaultName = "defaulttv";
                        QLocalizedName = stringHolder.lblstrDefault_TV_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf("default"))
                    {
                        QDefaultName = "default";
                        QLocalizedName = stringHolder.lblstrDefault_Device_Name.Text;
                    }
                    else
                        break;

                    //Replace English name via localized name, if name is not empty.
                    if (QLocalizedName != null && !QLocalizedName.Equals(String.Empty))
                    {
                        // Replace swaps every occurrence at once. For example, "defaultcrt 2"
                        // becomes the CRT name followed by " 2", and the loop then checks the new
                        // text again.
                        localizedAapterName = localizedAapterName.Replace(QDefaultName, QLocalizedName);
                    }
                    else
                    {
                        break;
                    }
                };
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for the designer's non-control components, such as ilUnlock. Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbRequestedSettings;
        private System.Windows.Forms.Label lbGPUTemperature;
        private System.Windows.Forms.Label lbNumGPUTemperature;
        private System.Windows.Forms.PictureBox pbGPUTemperature;
        private System.Windows.Forms.Button btnAutoTune;
        private System.Windows.Forms.Button btnAgree;
        /// <summary>
        /// Shown only by the failure path in ArrangeUI and hidden again at the start of each
        /// redraw.
        /// </summary>
        private System.Windows.Forms.Label lbNotAvailable;
        /// <summary>
        /// Images for the unlock button. ArrangeUI uses the first entry once the aspect is
        /// unlocked.
        /// </summary>
        private System.Windows.Forms.ImageList ilUnlock;
        private System.Windows.Forms.Label lbGPUSelection;
        private System.Windows.Forms.PictureBox pbGPUActivity;
        private System.Windows.Forms.Label lbGPUActivity;
        private System.Windows.Forms.Label lbNumGPUActivity;
        /// <summary>
        /// Filled by ArrangeUI with GpuSelectionListItem entries. Its SelectedIndexChanged handler
        /// switches gpuIndex.
        /// </summary>
        private System.Windows.Forms.ComboBox cbGPUSelection;
        /// <summary>
        /// Raises checkboxRequestedClockSettings_CheckedChanged, which Puts the OverclockEnabled
        /// request.
        /// </summary>
        private System.Windows.Forms.CheckBox checkboxEnableOD5Settings;
        private System.Windows.Forms.Label lbNumFanSpeedRPM;
        private System.Windows.Forms.PictureBox pbFanSpeed;
        private System.Windows.Forms.Label lbFanSpeed;
        private System.Windows.Forms.Label lbNumFanSpeedPercent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelODgroupbox;
        private System.Windows.Forms.Panel panel10;
        /// <summary>
        /// Raises cbEnableFanSpeed_CheckedChanged, which Puts the fan algorithm request. Its state
        /// also gates the fan slider.
        /// </summary>
        private System.Windows.Forms.CheckBox cbEnableFanSpeed;
        private System.Windows.Forms.Label lbNumRequestedFanSpeed;
        private System.Windows.Forms.Label lbMinFanSpeed;
        private System.Windows.Forms.Label lbMaxFanSpeed;
        /// <summary>
        /// Holds the real fan value; its bounds come from the fan target's Min and Max.
        /// </summary>
        private System.Windows.Forms.TrackBar tbRequestedFanSpeed;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label lbNumRequestedPC;
        /// <summary>
        /// Holds the real power value; its bounds come from the power target's Min and Max.
        /// </summary>
        private System.Windows.Forms.TrackBar tbRequestedPC;
        private System.Windows.Forms.Label lbMaxPC;
        private System.Windows.Forms.Label lbMinPC;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnTestOnce;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label lbRequestedMemoryClock;
        private System.Windows.Forms.Label lbMinMemoryClock;
        /// <summary>
        /// Holds a step count from the memory clock minimum, not a clock value.
        /// </summary>
        private System.Windows.Forms.TrackBar tbRequestedMemoryClock;
        private System.Windows.Forms.Label lbMaxMemoryClock;
        private System.Windows.Forms.Label lbNumRequestedMemoryClock;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label lbRequestedGPUClock;
        private System.Windows.Forms.Label lbNumRequestGPUClock;
        private System.Windows.Forms.Label lbMaxGPUClock;
        /// <summary>
        /// Holds a step count from the core clock minimum, not a clock value.
        /// </summary>
        private System.Windows.Forms.TrackBar tbRequestedGPUClock;
        private System.Windows.Forms.Label lbMinGPUClock;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox gbActualSettings;
        private System.Windows.Forms.Label lbActualMemoryClock;
        private System.Windows.Forms.Label lbActualGPUClock;
        private System.Windows.Forms.Label lbNumActualGPUClock;
        private System.Windows.Forms.Label lbNumActualMemoryClock;
        private System.Windows.Forms.Label lbRequestedPowerControl;

        /// <summary>
        /// Builds the controls, applies their localized resources, and wires each of the four track
        /// bars to the shared Scroll, KeyPress, KeyUp and MouseUp handlers. The buttons, checkboxes
        /// and combo box are wired to their own handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DB_OverDrive5Form));
            this.gbRequestedSettings = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelODgroupbox = new System.Windows.Forms.TableLayoutPanel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.cbEnableFanSpeed = new System.Windows.Forms.CheckBox();
            this.lbNumRequestedFanSpeed = new System.Windows.Forms.Label();
            this.lbMinFanSpeed = new System.Windows.Forms.Label();
            this.lbMaxFanSpeed = new System.Windows.Forms.Label();
            this.tbRequestedFanSpeed = new System.Windows.Forms.TrackBar();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lbRequestedPowerControl = new System.Windows.Forms.Label();
            this.lbNumRequestedPC = new System.Windows.Forms.Label();
            this.tbRequestedPC = new System.Windows.Forms.TrackBar();
            this.lbMaxPC = new System.Windows.Forms.Label();
            this.lbMinPC = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnTestOnce = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lbMaxMemoryClock = new System.Windows.Forms.Label();
            this.lbRequestedMemoryClock = new System.Windows.Forms.Label();
            this.lbMinMemoryClock = new System.Windows.Forms.Label();
            this.tbRequestedMemoryClock = new System.Windows.Forms.TrackBar();
            this.lbNumRequestedMemoryClock = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lbRequestedGPUClock = new System.Windows.Forms.Label();
            this.lbNumRequestGPUClock = new System.Windows.Forms.Label();
            this.lbMaxGPUClock = new System.Windows.Forms.Label();
            this.tbRequestedGPUClock = new System.Windows.Forms.TrackBar();
            this.lbMinGPUClock = new System.Windows.Forms.Label();
            this.checkboxEnableOD5Settings = new System.Windows.Forms.CheckBox();
            this.pbGPUTemperature = new System.Windows.Forms.PictureBox();
            this.lbGPUTemperature = new System.Windows.Forms.Label();
            this.lbNumGPUTemperature = new System.Windows.Forms.Label();
            this.btnAutoTune = new System.Windows.Forms.Button();
            this.btnAgree = new System.Windows.Forms.Button();
            this.lbNotAvailable = new System.Windows.Forms.Label();
            this.ilUnlock = new System.Windows.Forms.ImageList(this.components);
            this.lbGPUSelection = new System.Windows.Forms.Label();
            this.pbGPUActivity = new System.Windows.Forms.PictureBox();
            this.lbGPUActivity = new System.Windows.Forms.Label();
            this.lbNumGPUActivity = new System.Windows.Forms.Label();
            this.cbGPUSelection = new System.Windows.Forms.ComboBox();
            this.lbNumFanSpeedRPM = new System.Windows.Forms.Label();
            this.pbFanSpeed = new System.Windows.Forms.PictureBox();
            this.lbFanSpeed = new System.Windows.Forms.Label();
            this.lbNumFanSpeedPercent = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbActualSettings = new System.Windows.Forms.GroupBox();
            this.lbActualMemoryClock = new System.Windows.Forms.Label();
            this.lbActualGPUClock = new System.Windows.Forms.Label();
            this.lbNumActualGPUClock = new System.Windows.Forms.Label();
            this.lbNumActualMemoryClock = new System.Windows.Forms.Label();
            this.gbRequestedSettings.SuspendLayout();
            this.tableLayoutPanelODgroupbox.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbRequestedFanSpeed)).BeginInit();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbRequestedPC)).BeginInit();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbRequestedMemoryClock)).BeginInit();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbRequestedGPUClock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGPUTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGPUActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbActualSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRequestedSettings
            // 
            resources.ApplyResources(this.gbRequestedSettings, "gbRequestedSettings");
            this.gbRequestedSettings.Controls.Add(this.tableLayoutPanelODgroupbox);
            this.gbRequestedSettings.Controls.Add(this.checkboxEnableOD5Settings);
            this.gbRequestedSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbRequestedSettings.Name = "gbRequestedSettings";
            this.gbRequestedSettings.TabStop = false;
            // 
            // tableLayoutPanelODgroupbox
            // 
            resources.ApplyResources(this.tableLayoutPanelODgroupbox, "tableLayoutPanelODgroupbox");
            this.tableLayoutPanelODgroupbox.Controls.Add(this.panel10, 0, 4);
            this.tableLayoutPanelODgroupbox.Controls.Add(this.panel9, 0, 3);
            this.tableLayoutPanelODgroupbox.Controls.Add(this.panel8, 0, 2);
            this.tableLayoutPanelODgroupbox.Controls.Add(this.panel7, 0, 1);
            this.tableLayoutPanelODgroupbox.Controls.Add(this.panel6, 0, 0);
            this.tableLayoutPanelODgroupbox.Name = "tableLayoutPanelODgroupbox";
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Controls.Add(this.cbEnableFanSpeed);
            this.panel10.Controls.Add(this.lbNumRequestedFanSpeed);
            this.panel10.Controls.Add(this.lbMinFanSpeed);
            this.panel10.Controls.Add(this.lbMaxFanSpeed);
            this.panel10.Controls.Add(this.tbRequestedFanSpeed);
            this.panel10.Name = "panel10";
            // 
            // cbEnableFanSpeed
            // 
            resources.ApplyResources(this.cbEnableFanSpeed, "cbEnableFanSpeed");
            this.cbEnableFanSpeed.Name = "cbEnableFanSpeed";
            this.cbEnableFanSpeed.UseVisualStyleBackColor = true;
            this.cbEnableFanSpeed.CheckedChanged += new System.EventHandler(this.cbEnableFanSpeed_CheckedChanged);
            // 
            // lbNumRequestedFanSpeed
            // 
            resources.ApplyResources(this.lbNumRequestedFanSpeed, "lbNumRequestedFanSpeed");
            this.lbNumRequestedFanSpeed.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumRequestedFanSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumRequestedFanSpeed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbNumRequestedFanSpeed.Name = "lbNumRequestedFanSpeed";
            // 
            // lbMinFanSpeed
            // 
            this.lbMinFanSpeed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMinFanSpeed, "lbMinFanSpeed");
            this.lbMinFanSpeed.Name = "lbMinFanSpeed";
            // 
            // lbMaxFanSpeed
            // 
            this.lbMaxFanSpeed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMaxFanSpeed, "lbMaxFanSpeed");
            this.lbMaxFanSpeed.Name = "lbMaxFanSpeed";
            // 
            // tbRequestedFanSpeed
            // 
            resources.ApplyResources(this.tbRequestedFanSpeed, "tbRequestedFanSpeed");
            this.tbRequestedFanSpeed.Name = "tbRequestedFanSpeed";
            this.tbRequestedFanSpeed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbRequestedFanSpeed.Scroll += new System.EventHandler(this.trackbar_Scroll);
            this.tbRequestedFanSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbRequestedFanSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
            this.tbRequestedFanSpeed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
            // 
            // panel9
            // 
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Controls.Add(this.lbRequestedPowerControl);
            this.panel9.Controls.Add(this.lbNumRequestedPC);
            this.panel9.Controls.Add(this.tbRequestedPC);
            this.panel9.Controls.Add(this.lbMaxPC);
            this.panel9.Controls.Add(this.lbMinPC);
            this.panel9.Name = "panel9";
            // 
            // lbRequestedPowerControl
            // 
            this.lbRequestedPowerControl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbRequestedPowerControl, "lbRequestedPowerControl");
            this.lbRequestedPowerControl.Name = "lbRequestedPowerControl";
            // 
            // lbNumRequestedPC
            // 
            resources.ApplyResources(this.lbNumRequestedPC, "lbNumRequestedPC");
            this.lbNumRequestedPC.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumRequestedPC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumRequestedPC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbNumRequestedPC.Name = "lbNumRequestedPC";
            // 
            // tbRequestedPC
            // 
            resources.ApplyResources(this.tbRequestedPC, "tbRequestedPC");
            this.tbRequestedPC.Name = "tbRequestedPC";
            this.tbRequestedPC.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbRequestedPC.Scroll += new System.EventHandler(this.trackbar_Scroll);
            this.tbRequestedPC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbRequestedPC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
            this.tbRequestedPC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
            // 
            // lbMaxPC
            // 
            this.lbMaxPC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMaxPC, "lbMaxPC");
            this.lbMaxPC.Name = "lbMaxPC";
            // 
            // lbMinPC
            // 
            this.lbMinPC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMinPC, "lbMinPC");
            this.lbMinPC.Name = "lbMinPC";
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Controls.Add(this.btnTestOnce);
            this.panel8.Name = "panel8";
            // 
            // btnTestOnce
            // 
            resources.ApplyResources(this.btnTestOnce, "btnTestOnce");
            this.btnTestOnce.Name = "btnTestOnce";
            this.btnTestOnce.Click += new System.EventHandler(this.btnTestOnce_Click);
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Controls.Add(this.lbMaxMemoryClock);
            this.panel7.Controls.Add(this.lbRequestedMemoryClock);
            this.panel7.Controls.Add(this.lbMinMemoryClock);
            this.panel7.Controls.Add(this.tbRequestedMemoryClock);
            this.panel7.Controls.Add(this.lbNumRequestedMemoryClock);
            this.panel7.Name = "panel7";
            // 
            // lbMaxMemoryClock
            // 
            this.lbMaxMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMaxMemoryClock, "lbMaxMemoryClock");
            this.lbMaxMemoryClock.Name = "lbMaxMemoryClock";
            // 
            // lbRequestedMemoryClock
            // 
            this.lbRequestedMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbRequestedMemoryClock, "lbRequestedMemoryClock");
            this.lbRequestedMemoryClock.Name = "lbRequestedMemoryClock";
            // 
            // lbMinMemoryClock
            // 
            this.lbMinMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMinMemoryClock, "lbMinMemoryClock");
            this.lbMinMemoryClock.Name = "lbMinMemoryClock";
            // 
            // tbRequestedMemoryClock
            // 
            resources.ApplyResources(this.tbRequestedMemoryClock, "tbRequestedMemoryClock");
            this.tbRequestedMemoryClock.Name = "tbRequestedMemoryClock";
            this.tbRequestedMemoryClock.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbRequestedMemoryClock.Scroll += new System.EventHandler(this.trackbar_Scroll);
            this.tbRequestedMemoryClock.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbRequestedMemoryClock.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
            this.tbRequestedMemoryClock.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
            // 
            // lbNumRequestedMemoryClock
            // 
            resources.ApplyResources(this.lbNumRequestedMemoryClock, "lbNumRequestedMemoryClock");
            this.lbNumRequestedMemoryClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumRequestedMemoryClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumRequestedMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbNumRequestedMemoryClock.Name = "lbNumRequestedMemoryClock";
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.lbRequestedGPUClock);
            this.panel6.Controls.Add(this.lbNumRequestGPUClock);
            this.panel6.Controls.Add(this.lbMaxGPUClock);
            this.panel6.Controls.Add(this.tbRequestedGPUClock);
            this.panel6.Controls.Add(this.lbMinGPUClock);
            this.panel6.Name = "panel6";
            // 
            // lbRequestedGPUClock
            // 
            this.lbRequestedGPUClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbRequestedGPUClock, "lbRequestedGPUClock");
            this.lbRequestedGPUClock.Name = "lbRequestedGPUClock";
            // 
            // lbNumRequestGPUClock
            // 
            resources.ApplyResources(this.lbNumRequestGPUClock, "lbNumRequestGPUClock");
            this.lbNumRequestGPUClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumRequestGPUClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumRequestGPUClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbNumRequestGPUClock.Name = "lbNumRequestGPUClock";
            // 
            // lbMaxGPUClock
            // 
            this.lbMaxGPUClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMaxGPUClock, "lbMaxGPUClock");
            this.lbMaxGPUClock.Name = "lbMaxGPUClock";
            // 
            // tbRequestedGPUClock
            // 
            resources.ApplyResources(this.tbRequestedGPUClock, "tbRequestedGPUClock");
            this.tbRequestedGPUClock.Name = "tbRequestedGPUClock";
            this.tbRequestedGPUClock.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbRequestedGPUClock.Scroll += new System.EventHandler(this.trackbar_Scroll);
            this.tbRequestedGPUClock.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbRequestedGPUClock.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
            this.tbRequestedGPUClock.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
            // 
            // lbMinGPUClock
            // 
            this.lbMinGPUClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMinGPUClock, "lbMinGPUClock");
            this.lbMinGPUClock.Name = "lbMinGPUClock";
            // 
            // checkboxEnableOD5Settings
            // 
            resources.ApplyResources(this.checkboxEnableOD5Settings, "checkboxEnableOD5Settings");
            this.checkboxEnableOD5Settings.BackColor = System.Drawing.SystemColors.Control;
            this.checkboxEnableOD5Settings.Name = "checkboxEnableOD5Settings";
            this.checkboxEnableOD5Settings.UseVisualStyleBackColor = false;
            this.checkboxEnableOD5Settings.CheckedChanged += new System.EventHandler(this.checkboxRequestedClockSettings_CheckedChanged);
            // 
            // pbGPUTemperature
            // 
            resources.ApplyResources(this.pbGPUTemperature, "pbGPUTemperature");
            this.pbGPUTemperature.Name = "pbGPUTemperature";
            this.pbGPUTemperature.TabStop = false;
            // 
            // lbGPUTemperature
            // 
            this.lbGPUTemperature.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbGPUTemperature, "lbGPUTemperature");
            this.lbGPUTemperature.Name = "lbGPUTemperature";
            // 
            // lbNumGPUTemperature
            // 
            resources.ApplyResources(this.lbNumGPUTemperature, "lbNumGPUTemperature");
            this.lbNumGPUTemperature.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumGPUTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumGPUTemperature.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbNumGPUTemperature.Name = "lbNumGPUTemperature";
            // 
            // btnAutoTune
            // 
            resources.ApplyResources(this.btnAutoTune, "btnAutoTune");
            this.btnAutoTune.Name = "btnAutoTune";
            this.btnAutoTune.Click += new System.EventHandler(this.btnAutoTune_Click);
            // 
            // btnAgree
            // 
            resources.ApplyResources(this.btnAgree, "btnAgree");
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Click += new System.EventHandler(this.btnAgree_Click);
            // 
            // lbNotAvailable
            // 
            this.lbNotAvailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNotAvailable, "lbNotAvailable");
            this.lbNotAvailable.Name = "lbNotAvailable";
            // 
            // ilUnlock
            // 
            this.ilUnlock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilUnlock.ImageStream")));
            this.ilUnlock.TransparentColor = System.Drawing.Color.Transparent;
            this.ilUnlock.Images.SetKeyName(0, "");
            // 
            // lbGPUSelection
            // 
            this.lbGPUSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbGPUSelection, "lbGPUSelection");
            this.lbGPUSelection.Name = "lbGPUSelection";
            // 
            // pbGPUActivity
            // 
            resources.ApplyResources(this.pbGPUActivity, "pbGPUActivity");
            this.pbGPUActivity.Name = "pbGPUActivity";
            this.pbGPUActivity.TabStop = false;
            // 
            // lbGPUActivity
            // 
            this.lbGPUActivity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbGPUActivity, "lbGPUActivity");
            this.lbGPUActivity.Name = "lbGPUActivity";
            // 
            // lbNumGPUActivity
            // 
            resources.ApplyResources(this.lbNumGPUActivity, "lbNumGPUActivity");
            this.lbNumGPUActivity.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumGPUActivity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumGPUActivity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbNumGPUActivity.Name = "lbNumGPUActivity";
            // 
            // cbGPUSelection
            // 
            this.cbGPUSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbGPUSelection, "cbGPUSelection");
            this.cbGPUSelection.FormattingEnabled = true;
            this.cbGPUSelection.Name = "cbGPUSelection";
            this.cbGPUSelection.SelectedIndexChanged += new System.EventHandler(this.cbGPUSelection_SelectedIndexChanged);
            // 
            // lbNumFanSpeedRPM
            // 
            resources.ApplyResources(this.lbNumFanSpeedRPM, "lbNumFanSpeedRPM");
            this.lbNumFanSpeedRPM.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumFanSpeedRPM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumFanSpeedRPM.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbNumFanSpeedRPM.Name = "lbNumFanSpeedRPM";
            // 
            // pbFanSpeed
            // 
            resources.ApplyResources(this.pbFanSpeed, "pbFanSpeed");
            this.pbFanSpeed.Name = "pbFanSpeed";
            this.pbFanSpeed.TabStop = false;
            // 
            // lbFanSpeed
            // 
            this.lbFanSpeed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbFanSpeed, "lbFanSpeed");
            this.lbFanSpeed.Name = "lbFanSpeed";
            // 
            // lbNumFanSpeedPercent
            // 
            resources.ApplyResources(this.lbNumFanSpeedPercent, "lbNumFanSpeedPercent");
            this.lbNumFanSpeedPercent.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumFanSpeedPercent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumFanSpeedPercent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbNumFanSpeedPercent.Name = "lbNumFanSpeedPercent";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gbActualSettings, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gbRequestedSettings, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gbActualSettings
            // 
            this.gbActualSettings.Controls.Add(this.lbActualMemoryClock);
            this.gbActualSettings.Controls.Add(this.lbActualGPUClock);
            this.gbActualSettings.Controls.Add(this.lbNumActualGPUClock);
            this.gbActualSettings.Controls.Add(this.lbNumActualMemoryClock);
            this.gbActualSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbActualSettings, "gbActualSettings");
            this.gbActualSettings.Name = "gbActualSettings";
            this.gbActualSettings.TabStop = false;
            // 
            // lbActualMemoryClock
            // 
            this.lbActualMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbActualMemoryClock, "lbActualMemoryClock");
            this.lbActualMemoryClock.Name = "lbActualMemoryClock";
            // 
            // lbActualGPUClock
            // 
            this.lbActualGPUClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbActualGPUClock, "lbActualGPUClock");
            this.lbActualGPUClock.Name = "lbActualGPUClock";
            // 
            // lbNumActualGPUClock
            // 
            this.lbNumActualGPUClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumActualGPUClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumActualGPUClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumActualGPUClock, "lbNumActualGPUClock");
            this.lbNumActualGPUClock.Name = "lbNumActualGPUClock";
            // 
            // lbNumActualMemoryClock
            // 
            this.lbNumActualMemoryClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumActualMemoryClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumActualMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumActualMemoryClock, "lbNumActualMemoryClock");
            this.lbNumActualMemoryClock.Name = "lbNumActualMemoryClock";
            // 
            // DB_OverDrive5Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lbNumFanSpeedPercent);
            this.Controls.Add(this.lbNumFanSpeedRPM);
            this.Controls.Add(this.lbNumGPUActivity);
            this.Controls.Add(this.lbNumGPUTemperature);
            this.Controls.Add(this.cbGPUSelection);
            this.Controls.Add(this.lbGPUSelection);
            this.Controls.Add(this.btnAutoTune);
            this.Controls.Add(this.lbNotAvailable);
            this.Controls.Add(this.btnAgree);
            this.Controls.Add(this.pbFanSpeed);
            this.Controls.Add(this.pbGPUActivity);
            this.Controls.Add(this.pbGPUTemperature);
            this.Controls.Add(this.lbFanSpeed);
            this.Controls.Add(this.lbGPUTemperature);
            this.Controls.Add(this.lbGPUActivity);
            this.Name = "DB_OverDrive5Form";
            this.gbRequestedSettings.ResumeLayout(false);
            this.gbRequestedSettings.PerformLayout();
            this.tableLayoutPanelODgroupbox.ResumeLayout(false);
            this.tableLayoutPanelODgroupbox.PerformLayout();
            this.panel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbRequestedFanSpeed)).EndInit();
            this.panel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbRequestedPC)).EndInit();
            this.panel8.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbRequestedMemoryClock)).EndInit();
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbRequestedGPUClock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGPUTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGPUActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbActualSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
