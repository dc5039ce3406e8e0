/*
 * A fixed-border dialog with a warning picture, a note and OK, Help and Cancel buttons, whose
 * texts all come from the caller. OK and Cancel set DialogResult and close, so a caller using
 * ShowDialog reads the choice from its return value. Help opens context help for HELP_FILE_NAME in
 * the current UI culture without closing the dialog.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.PCKGHLP.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Create group dialog.
    /// </summary>
    public class SLSCreateGroupDialog : Form
    {
        /// <summary>
        /// Help topic name passed to PckgWorker.ShowHelp together with the current UI culture name.
        /// </summary>
        private const string HELP_FILE_NAME = "cot1281982743258";

        /// <summary>
        /// Icon file that Brandings.GetIcon looks up in BRANDING_ICON_PACKAGE to set the form icon.
        /// </summary>
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private PictureBox pbWarning;
        private Label lblNote;
        private Button btnOK;
        private Button btnHelp;
        private Button btnCancel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SLSCreateGroupDialog"/> class.
        /// </summary>
        /// <param name="titleText">title text</param>
        /// <param name="noteText">note text</param>
        /// <param name="btnCancelText">cancel button text</param>
        /// <param name="btnOKText">OK button text</param>
        /// <param name="btnHelpText">help button text</param>
        public SLSCreateGroupDialog(string titleText, string noteText, string btnCancelText, string btnOKText, string btnHelpText)
        {
            // Required designer support.
            this.InitializeComponent();

            // Sets the title text.
            this.Text = titleText;

            // Each occurrence of StringHolder1.BSlash_BSlash_n in noteText is replaced with
            // StringHolder1.BSlash_n before display; a null noteText makes Replace throw a
            // NullReferenceException.
            this.lblNote.Text = noteText.Replace(StringHolder1.BSlash_BSlash_n, StringHolder1.BSlash_n);

            // Sets buttons text.
            this.btnCancel.Text = btnCancelText;
            this.btnOK.Text = btnOKText;
            this.btnHelp.Text = btnHelpText;

            // Runs after the caller's texts are assigned, so whatever it sets on these controls
            // takes effect last.
            ResourceManager.ApplyResources(this);

            // sets Icon bitmap
            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            // Make the pictureBox transparent
            ((System.Drawing.Bitmap)this.pbWarning.Image).MakeTransparent(System.Drawing.Color.Red);
        }

        #region Event handlers

        /// <summary>
        /// OK button click event handler.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // ShowDialog returns OK to the caller; closing right after keeps the dialog from
            // staying open when it is shown modelessly.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Help button click event handler.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            // Get current language
            string currentLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();

            // Show contexthelp
            PckgWorker.ShowHelp(HELP_FILE_NAME, currentLanguage, true, this.Parent);
        }

        /// <summary>
        /// Cancel button click event handler.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The designer already gives btnCancel DialogResult.Cancel; this handler sets it again
            // and closes explicitly.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose and only if it exists; child
            // controls are disposed by base.Dispose.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify.
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SLSCreateGroupDialog));
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // pbWarning
            // 
            this.pbWarning.Image = ((System.Drawing.Image)(resources.GetObject("pbWarning.Image")));
            this.pbWarning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbWarning.Location = new System.Drawing.Point(8, 8);
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.Size = new System.Drawing.Size(32, 32);
            this.pbWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbWarning.TabIndex = 23;
            this.pbWarning.TabStop = false;
            // 
            // lblNote
            // 
            this.lblNote.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblNote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNote.Location = new System.Drawing.Point(54, 8);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(339, 74);
            this.lblNote.TabIndex = 24;
            this.lblNote.Text = "Create group";
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(193, 94);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(102, 24);
            this.btnOK.TabIndex = 25;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.btnHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnHelp.Location = new System.Drawing.Point(85, 94);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(102, 24);
            this.btnHelp.TabIndex = 26;
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(301, 94);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(102, 24);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SLSCreateGroupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(415, 130);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.pbWarning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SLSCreateGroupDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Group";
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
