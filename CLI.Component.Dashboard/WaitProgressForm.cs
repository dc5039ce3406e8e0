/*
 * Shows a small progress form that closes itself after a fixed time and can stay invisible for an
 * initial delay. A 250 ms timer drives everything: on each tick it stops, adds the interval to
 * Elapsed, and either closes the form or advances the progress bar. When the bar reaches Maximum
 * it wraps back to zero, and then the timer restarts. While the form is hidden its opacity is 0
 * and the wait cursor is shown; both are reset when it is revealed or closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Component
{
    public sealed class WaitProgressForm : Form
    {
        /// <summary>
        /// Time in milliseconds for the bar to travel from Minimum to Maximum; OneDelta is derived
        /// from it.
        /// </summary>
        private static readonly int FullPaseTime = 1000; // 1 sec
        private int OneDelta=0;
        private readonly int AutoCloseTime;
        private int Elapsed=0;
        private readonly int ShowTime;

        private readonly string Title;
        private readonly string Label;
        private bool hidden;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label ProgressLabel_;
        private System.Windows.Forms.ProgressBar ProgressBar_;
        private System.Windows.Forms.Timer MyTimer;

        /// <summary>
        /// Closes after 9000 ms and is visible from the first tick.
        /// </summary>
        public WaitProgressForm(string title, string message) : this(title, message, 9000, 0)
        {
        }

        public WaitProgressForm(string title, string message, int autoCloseTime, int showTime)
        {
            Title = title;
            Label = message;
            AutoCloseTime = autoCloseTime;
            ShowTime = showTime;

            // With a ShowTime of 0 the form is never hidden. If ShowTime is at least
            // AutoCloseTime, the form closes before it is ever shown.
            if (ShowTime > 0)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                Hidden = true;
            }

            InitializeComponent();
            ResourceManager.ApplyResources(this);
        }
        internal DialogResult ShowAtPoint(IWin32Window owner, Point center)
        {
            StartPosition = FormStartPosition.Manual;
            this.Left = center.X - this.Width / 2;
            this.Top = center.Y - this.Height / 2;

            return this.ShowDialog(owner);
        }

        private void ProgressForm_Load(object sender, System.EventArgs e)
        {
            // A null title or message keeps the text loaded from resources.
            if (Title != null)
                this.Text = Title;
            if (Label != null)
                ProgressLabel_.Text = Label;

            try
            {
                if (MyTimer != null)
                {
                    MyTimer.Tick += TimerEventProcessor;
                    MyTimer.Interval = 250; // millisecond
                    MyTimer.Start();
                    // Multiplying before dividing keeps integer precision. For a 0 to 100 range:
                    // 100*250/1000 = 25, so the bar fills in four ticks (one second). Dividing
                    // first would give 250/1000 = 0.
                    OneDelta = (ProgressBar_.Maximum - ProgressBar_.Minimum) * MyTimer.Interval/ FullPaseTime;
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError("ProgressForm_Load failed: " + ex.Message);
            }
        }

        private void TimerEventProcessor(Object myOb, EventArgs myArgs)
        {
            try
            {
                if (MyTimer != null)
                {
                    // Stopping during the tick keeps ticks from piling up while this handler runs.
                    // The timer restarts at the end only if the form was not closed.
                    MyTimer.Stop();
                    Elapsed += MyTimer.Interval;
                    // The close check comes before the reveal check, so auto-close wins when both
                    // limits are reached on the same tick.
                    if (Elapsed >= AutoCloseTime)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        this.Close();
                        return;
                    }
                    else
                    {
                        if (Hidden && Elapsed >= ShowTime)
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            Hidden = false;
                        }
                        if (!Hidden)
                        {
                            int current = ProgressBar_.Value;
                            if (ProgressBar_.Value.Equals(ProgressBar_.Maximum))
                                current = 0;
                            else
                            {
                                current += OneDelta;
                                // Snaps to Maximum when within half a step. For example, with
                                // 0..90 and OneDelta 22: 88 > 90-11, so the value becomes 90, and
                                // the next tick wraps it to 0.
                                if (current > ProgressBar_.Maximum - (OneDelta / 2))
                                    current = ProgressBar_.Maximum;
                            }
                            ProgressBar_.Value = current;
                        }
                    }
                    MyTimer.Start();
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError("TimerEventProcessor failed: " + ex.Message);
            }
        }

        private bool Hidden
        {
            get { return hidden; }
            set
            {
                hidden = value;
                if (hidden)
                    this.Opacity = 0;
                else
                    this.Opacity = 1;
            }
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // The timer was created inside components, so disposing components also disposes
                // it.
                components.Dispose();
            }
            base.Dispose(disposing);
            if (MyTimer != null)
            {
                if (MyTimer.Enabled)
                    MyTimer.Stop();
                MyTimer.Dispose();
                // Clearing the field makes the null checks in the tick handler skip any later
                // work.
                MyTimer = null;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitProgressForm));
            this.ProgressLabel_ = new System.Windows.Forms.Label();
            this.ProgressBar_ = new System.Windows.Forms.ProgressBar();
            this.MyTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // ProgressLabel_
            // 
            this.ProgressLabel_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.ProgressLabel_, "ProgressLabel_");
            this.ProgressLabel_.Name = "ProgressLabel_";
            // 
            // ProgressBar_
            // 
            resources.ApplyResources(this.ProgressBar_, "ProgressBar_");
            this.ProgressBar_.Name = "ProgressBar_";
            this.ProgressBar_.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // WaitProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.ProgressBar_);
            this.Controls.Add(this.ProgressLabel_);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ProgressForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
