/*
 * A modal confirmation dialog with a countdown that chooses "No" by itself when the count runs
 * out. Revert_DM skips the dialog when the "Reverting" dismissable setting is set. Otherwise it
 * shows the form with a 15-second count and returns true unless the user pressed Yes. On load, the
 * form writes the starting count into the timer label and starts a one-second timer. Each tick
 * lowers the count and rewrites the label, and closes the dialog as No once the count reaches
 * zero.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal sealed class Revert_DisplaysManager : Form
    {        
        /// <summary>
        /// Placeholder in the resource-loaded timer label text, replaced by the remaining seconds
        /// on every write.
        /// </summary>
        private static readonly string TIMER_SYMBOL = "%s";
        private const string HideDisplaysManagerReverting = "HideDisplaysManagerReverting";
        private const string GRAPHICS_NAME = "Graphics";
        private const string DisplaysManager_AspectName = "DisplaysManager";
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private const int         TIMER_SECONDS               = 15;
        private int timerSeconds;
        /// <summary>
        /// Holds the untouched template, so each write substitutes into a fresh copy; after the
        /// first write the live label would no longer contain the placeholder.
        /// </summary>
        private string originalTimerMessage = "";
        private VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1 stringHolder;
        private System.Windows.Forms.Label lbTimerMessage;
        private System.Windows.Forms.Label lbWarningMessage;
        private System.Windows.Forms.PictureBox pbWarning;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Timer timerClose;
        private System.ComponentModel.IContainer components;
        internal Revert_DisplaysManager(int timerSecondsInput)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
            stringHolder = new StringHolder1();
            // Read after InitializeComponent and ApplyResources, so it captures the resource text
            // that still contains the placeholder.
            originalTimerMessage = lbTimerMessage.Text;
            lbWarningMessage.Text = stringHolder.lbWarningMessage_revertdm.Text.Replace(VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1.BSlash_BSlash_n, VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1.BSlash_n);
            timerSeconds = timerSecondsInput;
            // Starts as No, so closing the form any way other than Yes still reports No.
            DialogResult = DialogResult.No;
            ((Bitmap)pbWarning.Image).MakeTransparent(Color.Red);            
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Returns false without showing anything when the setting is on; otherwise true for No,
        /// Esc, timeout or closing the window, and false only for Yes.
        /// </summary>
        public static bool Revert_DM(IWin32Window owner)
        {
            if (Settings.ReadDismissable(new string[1] { "Reverting" }, HideDisplaysManagerReverting))
            {
                return false;
            }

            using (Revert_DisplaysManager form = new Revert_DisplaysManager(TIMER_SECONDS))
            {
                form.ShowDialog(owner);
                return(form.DialogResult != DialogResult.Yes); 
            }                    
        }

        private void Revert_DisplaysManager_Load(object sender, EventArgs e)
        {
            TimerMessageWrite(timerSeconds);
            timerClose.Start();
        }

        private void Revert_DisplaysManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the timer so no tick runs after the form has closed.
            timerClose.Stop();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            timerClose.Stop();
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            timerClose.Stop();
            DialogResult = DialogResult.No; 
            Close();
        }

        private void TimerEventProcessor(Object sender, EventArgs e)
        {
            // Stopped while the tick is handled and restarted at the end only if the dialog stays
            // open.
            timerClose.Stop();
            --timerSeconds;
            // With 15 seconds the label shows 15 on load, then 14 down to 1; the fifteenth tick
            // reaches 0 and closes as No without ever showing 0.
            if (timerSeconds == 0)
            {
                btnNo_Click(null, null);
                return;
            }
            TimerMessageWrite(timerSeconds);
            timerClose.Start();
        }

        private void TimerMessageWrite(int second)
        {
            try
            {
                String msg = originalTimerMessage;
                lbTimerMessage.Text = msg.Replace(TIMER_SYMBOL, second.ToString());
            }
            catch (Exception ex)
            {
                // On failure the label keeps its previous text and the countdown continues.
                LogMessages.Exception(ex); ;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {            
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Revert_DisplaysManager));
            this.lbTimerMessage = new System.Windows.Forms.Label();
            this.lbWarningMessage = new System.Windows.Forms.Label();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTimerMessage
            // 
            this.lbTimerMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbTimerMessage, "lbTimerMessage");
            this.lbTimerMessage.Name = "lbTimerMessage";
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage, "lbWarningMessage");
            this.lbWarningMessage.Name = "lbWarningMessage";
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // timerClose
            // 
            this.timerClose.Interval = 1000;
            this.timerClose.Tick += new System.EventHandler(this.TimerEventProcessor);
            // 
            // Revert_DisplaysManager
            // 
            this.AcceptButton = this.btnNo;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnNo;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lbWarningMessage);
            this.Controls.Add(this.lbTimerMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Revert_DisplaysManager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Revert_DisplaysManager_FormClosed);
            this.Load += new System.EventHandler(this.Revert_DisplaysManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
