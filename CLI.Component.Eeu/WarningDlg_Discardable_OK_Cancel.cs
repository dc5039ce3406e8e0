/*
 * Shows a fixed-size topmost warning with OK and Cancel buttons and a checkbox for not showing it
 * again. The constructor sets the texts and records the form's size once resources are applied,
 * and the load and paint handlers put that size back. A button click sets DialogResult and closes
 * the form, and closing copies the checkbox into HideMessage for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Component.Eeu
{
    internal sealed class WarningDlg_Discardable_OK_Cancel : Form
    {
        /// <summary>
        /// Size after InitializeComponent and ApplyResources, used as the fixed size the form is
        /// reset to.
        /// </summary>
        private Size OriginalSize;
        internal bool HideMessage;
        private PictureBox pbWarning;
        private Label lbWarningMessage;
        private CheckBox cbDisardable;
        private Button btnOK;
        private Button btnCancel;
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

        internal WarningDlg_Discardable_OK_Cancel(string title, string message)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
            this.Text = title;
            lbWarningMessage.Text = message;
            OriginalSize = Size;            

            List<PictureBox> imageControls = new List<PictureBox>();
            imageControls.Add(pbWarning);
            // Cancel until a button sets otherwise, so a close without a recognised button reports
            // Cancel.
            DialogResult = DialogResult.Cancel;
            HideMessage = false;
        }

        private void WarningDlg_Discardable_OK_Load(object sender, EventArgs e)
        {
            Size = OriginalSize;
            // Puts the window in the topmost band when it loads; the Shown handler keeps it there
            // after it appears.
            User32API.SetWindowPos(this.Handle, new IntPtr(-1), 0, 0, 0, 0, 539);
        }

        private void WarningDlg_Discardable_OK_Paint(object sender_, System.Windows.Forms.PaintEventArgs e)
        {
            // Assigns only on a change, so an unchanged form isn't resized on every repaint.
            if (!Size.Equals(OriginalSize))
            {
                Size = OriginalSize;
            }
        }

        private void WarningDlg_Discardable_OK_Cancel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path, so the checkbox is captured however the dialog ends.
            HideMessage = cbDisardable.Checked;
        }

        private void btns_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            // A null sender skips the result update but still closes the form; an unrecognised
            // button name logs an error and keeps the earlier result.
            if (null != btn)
            {
                if ("btnOK" == btn.Name)
                {
                    DialogResult = DialogResult.OK;
                }
                else if ("btnCancel" == btn.Name)
                {
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    LogMessages.LogError("Unknown control's click event!");
                }
            }

            Close();
        }

        private void EEUDialogShown(object sender, EventArgs e)
        {
            // Once shown, the window is put in the topmost band again so other windows can't cover it.
            User32API.SetWindowPos(this.Handle, new IntPtr(-1), 0, 0, 0, 0, 539);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WarningDlg_Discardable_OK_Cancel));
            this.pbWarning = new PictureBox();
            this.lbWarningMessage = new Label();
            this.cbDisardable = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage, "lbWarningMessage");
            this.lbWarningMessage.Name = "lbWarningMessage";
            // 
            // cbDisardable
            // 
            resources.ApplyResources(this.cbDisardable, "cbDisardable");
            this.cbDisardable.Name = "cbDisardable";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btns_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btns_Click);
            // 
            // WarningDlg_Discardable_OK_Cancel
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lbWarningMessage);
            this.Controls.Add(this.cbDisardable);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarningDlg_Discardable_OK_Cancel";
            this.TopMost = true;
            this.Shown += new EventHandler(this.EEUDialogShown);
            this.FormClosing += new FormClosingEventHandler(this.WarningDlg_Discardable_OK_Cancel_FormClosing);
            ((ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
