/*
 * Runs an external stress process and, on a one-second timer, steps the requested clocks upward,
 * checking each candidate pair through the aspect. The fields core, memoryClock and memory hold
 * the search state: core rises until a try fails, then memory is set and memoryClock rises the
 * same way. Closing by any path stops the timer and kills the stress process if it still runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Dashboard
{
    /// <summary>
    /// The auto-clock diagnostics: with the 3D stress program loading the card, the core clock and then the
    /// memory clock are raised a tenth of their range at a time, each tried (IAspect_OverDrive3.Apply as a
    /// test) until the card fails one; the highest clocks that passed are left requested and applied, and the
    /// dialog closes with DialogResult.OK. Cancel stops the diagnostics (DialogResult.Cancel). The stress program
    /// is looked for in the folder given, or in the current folder when none is.
    /// </summary>
    sealed class OverDrive3ProgressDlg : Form
    {
        /// <summary>
        /// Passed as the stress program's only command-line argument.
        /// </summary>
        private const int StressSeconds = 600;
        /// <summary>
        /// Each clock's step is at least a tenth of its range, and the progress bar gives each
        /// clock this many ticks.
        /// </summary>
        private const int Tries = 10;

        private readonly SOverDrive3 sOverDrive3;
        private readonly IAspect_OverDrive3 iRTAspect;
        private readonly string stressProgram;
        private Process stress;
        private bool memory;
        /// <summary>
        /// Last clocks that passed, seeded from the current requested values.
        /// </summary>
        private int core, memoryClock;

        private Label lbTesting;
        private ProgressBar pbProgress;
        private Button btnCancel;
        private Timer tmTest;

        internal OverDrive3ProgressDlg(SOverDrive3 sOverDrive3_, string path_, string file_)
        {
            if (sOverDrive3_ == null)
                LogMessages.ReportNullArgumentAndThrowException("sOverDrive3");

            sOverDrive3 = sOverDrive3_;
            iRTAspect = sOverDrive3.IAspect as IAspect_OverDrive3;
            // A null path becomes empty, so a relative file resolves against the current folder.
            stressProgram = Path.GetFullPath(Path.Combine(path_ ?? string.Empty, file_));
            core = sOverDrive3.CoreClock.Control.Requested;
            memoryClock = sOverDrive3.MemoryClock.Control.Requested;
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
            pbProgress.Maximum = 2 * Tries;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // If starting fails, the timer never starts and the dialog closes with Abort.
                stress = Process.Start(new ProcessStartInfo(stressProgram, StressSeconds.ToString()) { UseShellExecute = false });
                tmTest.Start();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex, "The 3D stress program " + stressProgram + " cannot be started");
                this.DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>Tries the next clock; the first that fails ends that clock's search at the one before.</summary>
        private void tmTest_Tick(object sender, EventArgs e)
        {
            Clock_Control control = memory ? sOverDrive3.MemoryClock.Control : sOverDrive3.CoreClock.Control;
            // Example: limits 300 to 900, Step 5, core 700 gives steps of 60: 760, 820, 880, then
            // 900 by the clamp.
            int next = Math.Min(control.MaxLimit, (memory ? memoryClock : core) + Math.Max(control.Step, (control.MaxLimit - control.MinLimit) / Tries));
            // Once a clock sits at MaxLimit, next equals it, so Try is skipped and the step counts
            // as failed; the other clock stays at its last passing value.
            bool passed = next > (memory ? memoryClock : core) && Try(memory ? core : next, memory ? next : memoryClock);
            if (passed)
            {
                if (memory) { memoryClock = next; } else { core = next; }
                pbProgress.Value = Math.Min(pbProgress.Maximum, pbProgress.Value + 1);
                return;
            }
            if (!memory)
            {
                memory = true;
                // Jumps to halfway however many core steps passed.
                pbProgress.Value = Tries;
                return;
            }
            tmTest.Stop();
            // The failed try left the failing clocks applied, so the last passing pair is applied
            // again; its result is ignored.
            Try(core, memoryClock);
            this.DialogResult = DialogResult.OK;
        }

        private bool Try(int coreClock_, int memoryClock_)
        {
            sOverDrive3.CoreClock.Control.Requested = coreClock_;
            sOverDrive3.MemoryClock.Control.Requested = memoryClock_;
            sOverDrive3.IAspect.Put(sOverDrive3);
            // Put must come first so Apply sees the new requested clocks; both the apply and the
            // test must succeed.
            return iRTAspect.Apply(true, true) && iRTAspect.GetTestResult();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            tmTest.Stop();
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stops ticks from trying clocks after the dialog closes.
            tmTest.Stop();
            if (stress != null && !stress.HasExited)
            {
                stress.Kill();
            }
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverDrive3ProgressDlg));
            this.lbTesting = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tmTest = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            resources.ApplyResources(this.lbTesting, "lbTesting");
            this.lbTesting.Name = "lbTesting";
            resources.ApplyResources(this.pbProgress, "pbProgress");
            this.pbProgress.Name = "pbProgress";
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.tmTest.Interval = 1000;
            this.tmTest.Tick += new System.EventHandler(this.tmTest_Tick);
            this.Controls.Add(this.lbTesting);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            resources.ApplyResources(this, "$this");
            this.Name = "OverDrive3ProgressDlg";
            this.ResumeLayout(false);
        }
    }
}
