/*
 * Shows an always-on-top modal dialog that counts down and closes itself with a No result when the
 * count reaches zero, unless the user presses Yes or No first. Revert_DM is the entry point. It
 * returns false without showing anything when a dismissable setting is set. Otherwise it shows the
 * dialog for TIMER_SECONDS and reports whether Yes was avoided. The Load handler writes the first
 * message and starts a one-second timer. Each tick then decrements timerSeconds, rewrites the
 * label from the saved template and restarts the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using static VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    internal sealed partial class Revert_DisplaysManager : Form
    {
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        /// <summary>
        /// Placeholder in the label's resource text that TimerMessageWrite replaces with the
        /// remaining seconds.
        /// </summary>
        private const string TIMER_SYMBOL = "%s";
        private const string HideDisplaysManagerReverting = "HideDisplaysManagerReverting";
        private const string GRAPHICS_NAME = "Graphics";
        private const string DisplaysManager_AspectName = "DisplaysManager";
        private const int TIMER_SECONDS = 15;
        private int timerSeconds;
        private StringHolder stringHolder;
        /// <summary>
        /// Holds the unformatted label text captured in the constructor, so each rewrite
        /// substitutes into the template rather than into an already-substituted string.
        /// </summary>
        private string originalTimerMessage = "";

        internal Revert_DisplaysManager(int timerSecondsInput_)
        {
            this.InitializeComponent();

            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            this.Visible = false;

            this.Icon = VELVIVEX.LOG.Foundation.Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            this.stringHolder = new StringHolder();

            this.originalTimerMessage = this.lbTimerMessage.Text;

            this.timerSeconds = timerSecondsInput_;

            // Starts as No, so the result can only be Yes if btnYes_Click sets it.
            DialogResult = DialogResult.No;

            // The image does not have transparent information in metadata. The transparent color has to be defined in code 
            ((Bitmap)this.pbWarning.Image).MakeTransparent(Color.Red);

            IWZForm.ReSkinPictureBox(pbWarning);
        }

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
            this.timerClose.Stop();
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            this.timerClose.Stop();
            DialogResult = DialogResult.No;
            Close();
        }

        private void Revert_DisplaysManager_Load(object sender, EventArgs e)
        {
            TimerMessageWrite(timerSeconds);
            timerClose.Start();
        }

        private void TimerEventProcessor(Object myObject_, EventArgs myEventArgs_)
        {
            // Stopped while the tick is handled and restarted only when seconds remain, so no
            // further tick fires once the countdown ends.
            timerClose.Stop();

            --timerSeconds;

            // Example with 15: the label shows 15 on load, and ticks show 14 down to 1. The
            // fifteenth tick reaches 0 and closes the dialog.
            if (timerSeconds == 0)
            {
                // Reuses the No handler, so a timeout gives the same DialogResult.No as pressing
                // No.
                btnNo_Click(null, null);
            }
            else
            {
                TimerMessageWrite(timerSeconds);
                timerClose.Start();
            }
        }

        private void TimerMessageWrite(int second_)
        {
            try
            {
                string timerMessage = originalTimerMessage;

                this.lbTimerMessage.Text = timerMessage.Replace(TIMER_SYMBOL, second_.ToString());
            }
            catch (Exception exception)
            {
                // Formatting failures are logged, not thrown, and the label keeps its previous
                // text.
                LogMessages.Exception(exception);
            }
        }

        private void Revert_DisplaysManager_Closed(object sender, EventArgs e)
        {
            this.timerClose.Stop();
        }

        public static bool Revert_DM(IWin32Window owner_)
        {
            string[] customSubgroups = { "Reverting" };

            if (Settings.ReadDismissable(customSubgroups, Revert_DisplaysManager.HideDisplaysManagerReverting))
            {
                return false;
            }
            else
            {
                using (Revert_DisplaysManager bootOptionsManager = new Revert_DisplaysManager(Revert_DisplaysManager.TIMER_SECONDS))
                {
                    bootOptionsManager.ShowDialog(owner_);

                    // True for No, timeout or any other way of closing; false only when Yes was
                    // pressed.
                    return bootOptionsManager.DialogResult != DialogResult.Yes;
                }
            }
        }
    }
}
