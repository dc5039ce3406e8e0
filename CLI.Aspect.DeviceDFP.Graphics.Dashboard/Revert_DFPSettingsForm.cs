/*
 * Shows a modal countdown dialog with the pixel-format warning text and reports whether the
 * current settings should be reverted. Revert_DFPSettings is the entry point. The constructor
 * localizes the form and captures the timer label's template text. Load writes the first count and
 * starts the timer, which ticks every 1000 ms according to the designer. Each tick counts down by
 * one and rewrites the label, and reaching zero acts like pressing No. Only a Yes answer, or a
 * previously dismissed message, makes the entry point return false.
 */
#region Using Directives

using System;

using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.ResourceManagement.Foundation.Private;

#endregion

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// Revert_DFP_Settings Form
    /// </summary>
    internal sealed partial class Revert_DFPSettingsForm : Form
    {
        /// <summary>
        /// Placeholder in the timer label's localized text that receives the remaining seconds.
        /// </summary>
        private static readonly string TIMER_SYMBOL = "%s";
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        /// <summary>
        /// Setting name read by Settings.ReadDismissable; when it reads true, the dialog is
        /// skipped.
        /// </summary>
        private static readonly string HideDFPPixelFormatRevertingMsg = "HideDFPPixelFormatRevertingMsg";
        /// <summary>
        /// With the 1000 ms interval, 15 ticks give a countdown of about 15 seconds.
        /// </summary>
        private const int   TIMER_SECONDS = 15;
        /// <summary>
        /// Keeps the unreplaced template so that each rewrite starts from the placeholder rather
        /// than from the previous count.
        /// </summary>
        private string  OrgTimerMsg = "";
        private int     TimerSeconds_;
        private StringHolder StringHolder_;
        internal Revert_DFPSettingsForm(int timerSecondsInput)
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, because the controls must exist before their
            // resources are applied. The template text is read only afterwards, so it is the
            // localized version.
            ResourceManager.ApplyResources(this);

            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            StringHolder_  = new StringHolder();
            
            OrgTimerMsg = lbTimerMessage.Text;
            lbWarningMessage.Text = StringHolder_.lblWarningMessageForPixelFormat.Text;
            TimerSeconds_ = timerSecondsInput;
            this.DialogResult = DialogResult.No;
        }

        #region UI Event Logic

        private void Revert_DFPSettings_Load(object sender, EventArgs e)
        {
            TimerMessageWrite(TimerSeconds_);
            timerClose.Start();
        }

        private void Revert_DFPSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerClose.Stop();
        }
        
        private void btnYes_Click(object sender, EventArgs e)
        {
            timerClose.Stop();
            this.DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            timerClose.Stop();
            this.DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// The timer is stopped while a tick is handled and restarted only if time remains. From
        /// 15, the ticks show 14, 13 and so on down to 1, and the 15th tick reaches 0 and closes
        /// the dialog as No.
        /// </summary>
        private void TimerEventProcessor(Object sender, EventArgs e)
        {
            timerClose.Stop();
            TimerSeconds_--;
            if (0 == TimerSeconds_)
            {
                // if there is no reply in time, revert
                btnNo_Click(null, null);
            }
            else
            {
                TimerMessageWrite(TimerSeconds_);
                timerClose.Start();
            }
        }
        #endregion
        
        private void TimerMessageWrite(int second)
        {
            try
            {
                // Every occurrence of the placeholder is replaced; with 14, each "%s" becomes
                // "14". A failure is only logged, so the countdown continues.
                lbTimerMessage.Text = OrgTimerMsg.Replace(TIMER_SYMBOL, second.ToString());
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        
        /// <summary>
        /// open Revert_DFPSettingsForm
        /// </summary>
        /// <param name="owner">owner</param>
        /// <returns>return DFPPixelFormat revert privilege</returns>
        public static bool Revert_DFPSettings(IWin32Window owner)
        {
            // A dismissed message returns false without showing the dialog, the same result as
            // answering Yes.
            if (Settings.ReadDismissable(new string[] { "Reverting" }, HideDFPPixelFormatRevertingMsg) == true)
            {
                return false;
            }
            using (Revert_DFPSettingsForm form = new Revert_DFPSettingsForm(TIMER_SECONDS))
            {
                form.ShowDialog(owner);
                // Any result other than Yes, including Cancel, means revert and returns true.
                return (form.DialogResult == DialogResult.Yes) ? false : true;
            }
        }
    }
}
