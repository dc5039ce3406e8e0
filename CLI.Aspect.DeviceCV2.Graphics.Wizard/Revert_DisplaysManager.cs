/*
 * Shows a topmost modal dialog that asks the user to confirm a display-manager change, counting
 * down once per second. If nobody answers in time, the dialog answers No. Revert_DM first asks the
 * logging services whether this prompt is dismissed; if so, it returns false without showing
 * anything. Otherwise it shows the form with 15 seconds and returns true for any answer but Yes.
 * The Load handler writes the first countdown text and starts the one-second timer. The timer
 * keeps going until a button, the countdown or closing the form stops it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using System.Threading;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
    internal sealed class Revert_DisplaysManager : Form
    {
        /// <summary>
        /// Placeholder inside the label's resource text that is replaced by the seconds left.
        /// </summary>
        private const string TIMER_SYMBOL = "%s";
        private const string BRANDING_ICON_FILE_NAME = "branding.ico";
        private const string HideDisplaysManagerReverting = "HideDisplaysManagerReverting";
        private const string GRAPHICS_NAME = "Graphics";
        private const string DisplaysManager_AspectName = "DisplaysManager";
        // How long do we have to wait until we close the dialog.
        private const int TIMER_SECONDS = 15;
        /// <summary>
        /// Keeps the unreplaced label text, because after the first update the label itself no
        /// longer contains the placeholder.
        /// </summary>
        string originalTimerMessage = "";
        // The last value of the countdown, in seconds.
        private int timerSeconds;

        private StringHolder stringHolder;

        private PictureBox pbWarning;
        private System.Windows.Forms.Timer timerClose;
        private Label lbTimerMessage;
        private Button btnNo;
        private Button btnYes;
        private Label lbWarningMessage;
        private IContainer components;

        internal Revert_DisplaysManager(int timerSecondsInput_)
        {
            InitializeComponent();
            Visible = false;
            this.stringHolder = new StringHolder();
          
            // Must follow InitializeComponent, which loads the label text from resources.
            this.originalTimerMessage = this.lbTimerMessage.Text;
            this.timerSeconds = timerSecondsInput_;
            // Starts as No; Revert_DM reads every result other than Yes as a request to revert.
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Load the icon by the following order:
        ///  1) Try to load the icon by file name (branding.ico)
        ///  2) If failed, try to get the existing icon (for backward compatibility)
        ///  3) If failed, return null
        /// </summary>
        /// <param name="resources_"></param>
        /// <returns></returns>
        private Icon GetBrandingIcon(ResourceManager resources_)
        {
            Icon icon = null;
            try
            {
                string settingDirectory = Environment.CurrentDirectory;
                // The path comes from the process's current working directory, so which file is
                // found depends on where the process was started.
                string iconPath = settingDirectory + @"\" + BRANDING_ICON_FILE_NAME;
                if (File.Exists(iconPath))
                {
                    icon = new Icon(iconPath);
                }
                else if (resources_ != null)
                {
                    icon = (Icon)resources_.GetObject("$this.Icon");
                }
            }
            catch (Exception exc)
            {
                // Any failure, such as an unreadable icon file, is logged and null is returned.
                Services.Exception(exc);
            }
            return icon;
        }

        /// <summary>
        /// Handles closing this instance when requested to.
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            if (isDisposing_ && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(isDisposing_);
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            // Stop the timer.
            timerClose.Stop();

            // Close the dialog.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            // Stop the timer.
            timerClose.Stop();

            // Close the dialog.
            DialogResult = DialogResult.No;
            Close();
        }

        private void Revert_DisplaysManager_Load(object sender, EventArgs e)
        {
            TimerMessageWrite(this.timerSeconds);
            timerClose.Start();
        }

        /// <summary>
        /// Occurs on every tick of the countdown timer.
        /// </summary>
        private void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            // The timer is stopped while a tick is handled and restarted only if the countdown
            // continues. Starting from 15, ticks show 14 down to 1, and the fifteenth tick reaches
            // 0 and answers No.
            timerClose.Stop();
            // Update the time left in seconds.
            this.timerSeconds--;

            // When the countdown is over, answer no.
            if (this.timerSeconds == 0)
            {
                // The No handler ignores its arguments, so nulls are passed.
                this.btnNo_Click(null, null);
            }
            else
            {
                //Display the new time left by updating the Time Left label.
                TimerMessageWrite(this.timerSeconds);
                timerClose.Start();
            }
        }

        /// <summary>
        /// Rebuilds the label from the saved text each time, putting the given seconds in place of
        /// the placeholder; errors are logged, not thrown.
        /// </summary>
        private void TimerMessageWrite(int second)
        {
            try
            {
                string text = this.originalTimerMessage;
                lbTimerMessage.Text = text.Replace(TIMER_SYMBOL, second.ToString());
            }
            catch (Exception ex)
            {
                VELVIVEX.LOG.Foundation.Services.Exception(ex);
            }
        }

        private void Revert_DisplaysManager_Closed(object sender, EventArgs e)
        {
            // Stops the timer so no tick fires against a closed form.
            timerClose.Stop();
        }

        /// <summary>
        /// Revert to original DM
        /// </summary>
        /// <param name="owner_"></param>
        /// <returns>The user intent to revert to original DM</returns>
        public static bool Revert_DM(IWin32Window owner_)
        {
            string[] dispMsg = { "Reverting" };
            // A true result for this key skips the dialog, and false means no revert is requested.
            if (VELVIVEX.LOG.Foundation.Services.ReadDismissable(dispMsg, HideDisplaysManagerReverting))
            {
                return false;
            }
            // Create the dialog that asks the user to confirm keeping the changes.
            using (Revert_DisplaysManager confirmDownload = new Revert_DisplaysManager(TIMER_SECONDS))
            {
                confirmDownload.ShowDialog(owner_);
                // True unless the user explicitly pressed Yes, so a timeout or closing the window
                // both revert.
                return (!(confirmDownload.DialogResult == DialogResult.Yes));
            }
        }

        /// <summary>
        /// The timer interval of 1000 ms makes each tick one second of the countdown, and btnNo is
        /// also the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Revert_DisplaysManager));
            this.pbWarning = new PictureBox();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.lbTimerMessage = new Label();
            this.btnNo = new Button();
            this.btnYes = new Button();
            this.lbWarningMessage = new Label();
            ((ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // timerClose
            // 
            this.timerClose.Interval = 1000;
            this.timerClose.Tick += new EventHandler(this.TimerEventProcessor);
            // 
            // lbTimerMessage
            // 
            this.lbTimerMessage.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbTimerMessage, "lbTimerMessage");
            this.lbTimerMessage.Name = "lbTimerMessage";
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new EventHandler(this.btnNo_Click);
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage, "lbWarningMessage");
            this.lbWarningMessage.Name = "lbWarningMessage";
            // 
            // Revert_DisplaysManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btnNo;
            this.Controls.Add(this.lbTimerMessage);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lbWarningMessage);
            this.Controls.Add(this.pbWarning);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Revert_DisplaysManager";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Closed += new EventHandler(this.Revert_DisplaysManager_Closed);
            this.Load += new EventHandler(this.Revert_DisplaysManager_Load);
            ((ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
