/*
 * A WinForms yes/no confirmation box whose title, message and two button captions come from the
 * caller. Continue sets the dialog result to Yes and Cancel sets it to No; both close the form.
 * With the control box removed, the title bar has no buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Component.Eeu
{
    public class XDConfirmMessage : Form
    {
        #region ** Constructor **

        public XDConfirmMessage(string title, string message, string continueTxt, string cancelTxt)
        {
            InitializeComponent();
            this.Text = title;
            this.lblMessage.Text = message;
            this.btnContinue.Text = continueTxt;
            this.btnCancel.Text = cancelTxt;
            // Set after InitializeComponent so it overrides the designer's title-bar settings.
            ControlBox = false;
        }

        #endregion

        #region ** Events Handler **

        private void btnContinue_Click(object sender, EventArgs e)
        {
            // Setting the result before closing is what a caller using ShowDialog receives.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnCancell_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        #endregion

        #region ** Windows Form Designer generated code **

        private IContainer components = null;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox pbWarning;

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a fixed-size form with the warning icon from resources at top left, the message
        /// beside it, and both buttons along the bottom right.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XDConfirmMessage));
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(227, 96);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(90, 28);
            this.btnContinue.TabIndex = 0;
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(327, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancell_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(50, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(367, 71);
            this.lblMessage.TabIndex = 2;
            // 
            // pbWarning
            // 
            this.pbWarning.Image = ((System.Drawing.Image)(resources.GetObject("pbWarning.Image")));
            this.pbWarning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbWarning.Location = new System.Drawing.Point(12, 12);
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.Size = new System.Drawing.Size(32, 32);
            this.pbWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbWarning.TabIndex = 3;
            this.pbWarning.TabStop = false;
            // 
            // XDConfirmMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 132);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnContinue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XDConfirmMessage";
            this.Text = "   ";
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
