using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Caste.Graphics.Wizard
{
    /// <summary>
    /// Warning dialog that has 1 buttons
    /// </summary>
    internal sealed class GeneralWarningDlg_OK_STOP : Form
    {

        #region Constants

        private static readonly String BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly String BRANDING_ICON_PACKAGE = "Core-Static";


        #endregion Constants

        #region Public Methods and Operators

        internal GeneralWarningDlg_OK_STOP(String title, String Message)
        {
            this.InitializeComponent();
            // Resources are applied before originalSize is captured, so the stored size includes
            // any size they set.
            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
            this.Text = title;
            this.lbWarningMessage.Text = Message;
            // The Load and Paint handlers below restore the form to this size.
            this.originalSize = this.Size;

            List<PictureBox> picBoxes = new List<PictureBox>();
            picBoxes.Add(this.pbIcon);
            // btnOK also returns Cancel, so ShowDialog gives Cancel whether the user presses OK or
            // closes the window.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Force the form to appear the same size as it was when it was designed.
        /// This is required to overcome zooming issues on higher resolutions
        /// </summary>
        /// <param name="sender">Object which called this event.</param>
        /// <param name="e">Parameter(s) associated with the event.</param>
        private void GeneralWarningDlg_OK_STOP_Load(object sender, EventArgs e)
        {
            // Undoes any scaling applied before the first display.
            this.Size = this.originalSize;
        }

        /// <summary>
        /// Force the form to appear the same size as it was when it was designed.
        /// This is required to overcome zooming issues on higher resolutions
        /// </summary>
        /// <param name="sender">Object which called this event.</param>
        /// <param name="e">Parameter(s) associated with the event.</param>
        private void GeneralWarningDlg_OK_STOP_Paint(object sender, PaintEventArgs e)
        {
            // If our size does not match the original size then we have been re-sized (probably due to zooming) and
            // we want to revert back to the original size
            if (!this.Size.Equals(this.originalSize))
            {
                // Any later change of size, whether from DPI scaling or the user, is reverted on
                // the next paint.
                this.Size = this.originalSize;
            }
        }

        private void GeneralWarningDlg_OK_STOP_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion Methods

        #region Fields

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Contains the original size of the form. This is required due to zooming issues on higher DPI resolutions
        /// </summary>
        private Size originalSize;
        #endregion Fields

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralWarningDlg_OK_STOP));
            this.btnOK = new System.Windows.Forms.Button();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lbWarningMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.btnOK.Location = new System.Drawing.Point(179, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // pbIcon
            // 
            this.pbIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbIcon.Image")));
            this.pbIcon.Location = new System.Drawing.Point(8, 8);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(48, 48);
            this.pbIcon.TabIndex = 1;
            this.pbIcon.TabStop = false;
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lbWarningMessage.Location = new System.Drawing.Point(76, 16);
            this.lbWarningMessage.Name = "lbWarningMessage";
            this.lbWarningMessage.Size = new System.Drawing.Size(352, 72);
            this.lbWarningMessage.TabIndex = 2;
            // 
            // GeneralWarningDlg_OK_STOP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Controls.Add(this.lbWarningMessage);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.btnOK);
            this.Name = "GeneralWarningDlg_OK_STOP";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GeneralWarningDlg_OK_STOP_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private Button btnOK;
        private PictureBox pbIcon;

        private Label lbWarningMessage;



    }
}
