/*
 * Shows a fixed-size, topmost modal warning with one OK button and a dismiss check box. The caller
 * calls ShowFormatSelectionWarningDialog, which blocks until the form closes, and then reads
 * HideMessage to learn whether the box was ticked.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard
{
    /// <summary>
    /// Modal warning box. HideMessage tells the caller whether the user asked not to see it again.
    /// </summary>
    internal sealed partial class CustomFormatSelectionWarningDialogImpl : Form, ICustomFormatSelectionWarningDialog
    {
        private Button btnOK;
        private CheckBox chbDismiss;
        private Label lblWarningText;
        private PictureBox pictureBox1;
        private System.ComponentModel.Container components;

        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
     
        public CustomFormatSelectionWarningDialogImpl()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the controls it localizes already exist. The
            // branding icon is set last and replaces any icon the resources gave the form.
            ResourceManager.ApplyResources(this);
            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
        }

        public DialogResult ShowFormatSelectionWarningDialog()
        {
            // Returns whatever DialogResult the form holds when ShowDialog returns.
            return ShowDialog();
        }

        /// <summary>
        /// Read after the dialog closes. Storing this choice is left to the caller.
        /// </summary>
        public bool HideMessage
        {
            // Reads the check box live, so the value reflects its state at the moment of the call.
            get { return chbDismiss.Checked; }
        }
        /// <summary>
        /// OK is the only way the form sets a result. Closing it by other means leaves the result
        /// at its default.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFormatSelectionWarningDialogImpl));
            this.btnOK = new System.Windows.Forms.Button();
            this.chbDismiss = new System.Windows.Forms.CheckBox();
            this.lblWarningText = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chbDismiss
            // 
            resources.ApplyResources(this.chbDismiss, "chbDismiss");
            this.chbDismiss.Name = "chbDismiss";
            // 
            // lblWarningText
            // 
            this.lblWarningText.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblWarningText, "lblWarningText");
            this.lblWarningText.Name = "lblWarningText";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // CustomFormatSelectionWarningDialogImpl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chbDismiss);
            this.Controls.Add(this.lblWarningText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomFormatSelectionWarningDialogImpl";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
