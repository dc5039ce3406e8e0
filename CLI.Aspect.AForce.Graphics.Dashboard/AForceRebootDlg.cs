/*
 * Shows a top-most, fixed-size warning dialog with a caption, message and branded icon, and
 * reports the choice through DialogResult: Yes only from the Yes button or Enter, Cancel from No,
 * Esc or closing the window.
 */
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Dashboard {

    /// <summary>
    /// This dialog show warning message, allow/disallow close the sequence.
    /// </summary>
    internal sealed class AForceRebootDlg : Form {

        private Label lbWarningMessage;
        private PictureBox pbIcon;
        private Button btnYes;
        private Button btnNo;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Package and file name handed to Brandings.GetIcon for the window icon.
        /// </summary>
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

        /// <summary>
        /// initialize the dialog
        /// </summary>
        /// <param name="title_">title of the dialog</param>
        /// <param name="message_">display message in the dialog</param>
        internal AForceRebootDlg(string title_, string message_) {
            // Required for Windows Form Designer support
            InitializeComponent();

            // update caption and icon
            base.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
            base.Text = title_;

            lbWarningMessage.Text = message_;
            // Preset to Cancel so the result stays Cancel unless btnYes_Click runs; the next line
            // needs the resource image to be a Bitmap.
            DialogResult = DialogResult.Cancel;
            ((System.Drawing.Bitmap)pbIcon.Image).MakeTransparent(System.Drawing.Color.Yellow);
        }

        /// <summary>
        /// clean up
        /// </summary>
        /// <param name="disposing_">disposing object</param>
        protected override void Dispose(bool disposing_) {
            if (disposing_ && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing_);
        }

        private void btnYes_Click(object sender_, System.EventArgs e) {
            // Set before Close so the caller reads Yes; btnNo needs no handler because its own
            // DialogResult closes the dialog.
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// Exposes the icon control itself, not a copy.
        /// </summary>
        internal PictureBox GetPictureBox() {
            return pbIcon;
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AForceRebootDlg));
            this.pbIcon = new PictureBox();
            this.lbWarningMessage = new Label();
            this.btnYes = new Button();
            this.btnNo = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            //
            // pbIcon
            //
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            //
            // lbWarningMessage
            //
            this.lbWarningMessage.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage, "lbWarningMessage");
            this.lbWarningMessage.Name = "lbWarningMessage";
            //
            // btnYes
            //
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            //
            // btnNo
            //
            this.btnNo.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            //
            // AForceRebootDlg
            //
            this.AcceptButton = this.btnYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btnNo;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.lbWarningMessage);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AForceRebootDlg";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
