/*
 * A Windows Forms dialog that asks the user to confirm with Yes or No, offers a checkbox, and
 * leaves the answer in DialogResult and HideMessage for the caller to read after it closes. Its
 * control texts and layout come from resources, and it stays on top without a taskbar entry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Foundation;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    public class DeviceDFPHDTVWarningDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Becomes true only when Yes is clicked with the checkbox ticked. No resets it to false,
        /// and any other close leaves it unchanged.
        /// </summary>
        private bool            _hideMessage;

        private System.Windows.Forms.PictureBox pbWarning;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblContinue;
        private System.Windows.Forms.CheckBox chbDisplayMessage;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;

        private System.ComponentModel.Container components = null;

        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";

        private static readonly string BRANDING_ICON_PACKAGE   = "Core-Static";

        public bool HideMessage
        {
            get
            {
                return this._hideMessage;
            }
        }

        public DeviceDFPHDTVWarningDialog()
        {
            this.InitializeComponent();
            ResourceManager.ApplyResources(this);

            // This runs after InitializeComponent, because that method sets Icon to null.
            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
        }

        private void btnYes_Click(object sender, System.EventArgs e)
        {
            this._hideMessage = this.chbDisplayMessage.Checked;
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnNo_Click(object sender, System.EventArgs e)
        {
            // Declining always clears the flag, whatever the checkbox shows.
            this._hideMessage = false;
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceDFPHDTVWarningDialog));
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblContinue = new System.Windows.Forms.Label();
            this.chbDisplayMessage = new System.Windows.Forms.CheckBox();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // pbWarning
            // 
            this.pbWarning.AccessibleDescription = null;
            this.pbWarning.AccessibleName = null;
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.BackgroundImage = null;
            this.pbWarning.Font = null;
            this.pbWarning.ImageLocation = null;
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // lblNote
            // 
            this.lblNote.AccessibleDescription = null;
            this.lblNote.AccessibleName = null;
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblNote.Font = null;
            this.lblNote.Name = "lblNote";
            // 
            // lblContinue
            // 
            this.lblContinue.AccessibleDescription = null;
            this.lblContinue.AccessibleName = null;
            resources.ApplyResources(this.lblContinue, "lblContinue");
            this.lblContinue.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblContinue.Font = null;
            this.lblContinue.Name = "lblContinue";
            // 
            // chbDisplayMessage
            // 
            this.chbDisplayMessage.AccessibleDescription = null;
            this.chbDisplayMessage.AccessibleName = null;
            resources.ApplyResources(this.chbDisplayMessage, "chbDisplayMessage");
            this.chbDisplayMessage.BackgroundImage = null;
            this.chbDisplayMessage.Font = null;
            this.chbDisplayMessage.Name = "chbDisplayMessage";
            // 
            // btnYes
            // 
            this.btnYes.AccessibleDescription = null;
            this.btnYes.AccessibleName = null;
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.BackgroundImage = null;
            this.btnYes.Font = null;
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.AccessibleDescription = null;
            this.btnNo.AccessibleName = null;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.BackgroundImage = null;
            this.btnNo.Font = null;
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // DeviceDFPHDTVWarningDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.chbDisplayMessage);
            this.Controls.Add(this.lblContinue);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.pbWarning);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceDFPHDTVWarningDialog";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
