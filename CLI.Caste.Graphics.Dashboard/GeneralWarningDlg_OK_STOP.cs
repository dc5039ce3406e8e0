/*
 * Shows a fixed-size warning dialog with an icon, a message label and one OK button. The
 * constructor builds the controls, applies resources, swaps in a branding icon, and sets the title
 * and message. It then records the form's size. The Load and Paint handlers put that recorded size
 * back whenever it has changed. The form and the button both default to DialogResult.Cancel, so
 * the dialog reports Cancel whichever way it is dismissed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    internal sealed class GeneralWarningDlg_OK_STOP : Form
    {
        #region Reference
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        #endregion
        #region Attributes
        private Size originalSize;
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private PictureBox pbIcon;
        private Label lbWarningMessage;
        #endregion

        #region Constructors/Destructor
        internal GeneralWarningDlg_OK_STOP(string title, string Message)
            : base()
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            // This replaces the icon that InitializeComponent loaded from the form's resources, so
            // it must run after that call.
            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
            this.Text = title;
            this.lbWarningMessage.Text = Message;
            // The size is taken after resources are applied. The size enforced later is whatever
            // the form has at this point.
            originalSize = this.Size;
            List<PictureBox> dependencies = new List<PictureBox>();
            dependencies.Add(this.pbIcon);
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Overrides
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Event handlers
        private void GeneralWarningDlg_OK_STOP_Load(object sender, EventArgs e)
        {
            this.Size = originalSize;
        }
        #endregion

        #region Event handlers
        private void GeneralWarningDlg_OK_STOP_Paint(object sender, PaintEventArgs e)
        {
            // Width and height are compared as a pair. If either one differs, both are reset to
            // the recorded size.
            if (!this.Size.Equals(this.originalSize))
            {
                this.Size = originalSize;
            }
        }

        private void GeneralWarningDlg_OK_STOP_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        #endregion

        #region Designer
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralWarningDlg_OK_STOP));
            this.btnOK = new Button();
            this.pbIcon = new PictureBox();
            this.lbWarningMessage = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.FlatStyle = FlatStyle.Standard;
            this.btnOK.Location = new Point(179, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // pbIcon
            // 
            this.pbIcon.Image = ((Image)(resources.GetObject("pbIcon.Image")));
            this.pbIcon.Location = new Point(8, 8);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new Size(48, 48);
            this.pbIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbIcon.TabIndex = 1;
            this.pbIcon.TabStop = false;
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = FlatStyle.Standard;
            this.lbWarningMessage.Location = new Point(76, 10);
            this.lbWarningMessage.Name = "lbWarningMessage";
            this.lbWarningMessage.Size = new Size(352, 72);
            this.lbWarningMessage.TabIndex = 2;
            // 
            // GeneralWarningDlg_OK_STOP
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(125F, 125F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(438, 130);
            this.Controls.Add(this.lbWarningMessage);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.btnOK);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GeneralWarningDlg_OK_STOP";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Paint += new PaintEventHandler(this.GeneralWarningDlg_OK_STOP_Paint);
            this.FormClosing += new FormClosingEventHandler(this.GeneralWarningDlg_OK_STOP_FormClosing);
            this.Load += new EventHandler(this.GeneralWarningDlg_OK_STOP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
