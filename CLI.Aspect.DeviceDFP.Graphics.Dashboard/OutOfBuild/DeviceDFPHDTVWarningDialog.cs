using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// Modal confirmation with Yes/No buttons and a checkbox; the caller reads DialogResult and
    /// HideMessage after the dialog closes.
    /// </summary>
    public class DeviceDFPHDTVWarningDialog : Form
    {
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";

        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

        private bool _hideMessage;
        private PictureBox pbWarning;
        private Label lblNote;
        private Label lblContinue;
        private CheckBox chbDisplayMessage;
        private Button btnYes;
        private Button btnNo;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Gets the hide message.
        /// </summary>
        /// <value>
        /// The hide message.
        /// </value>
        public bool HideMessage
        {
            get { return _hideMessage; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDFPHDTVWarningDialog"/> class.
        /// </summary>
        public DeviceDFPHDTVWarningDialog()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it works on the controls that call creates.
            ResourceManager.ApplyResources(this);

            // Set after InitializeComponent, which sets Icon to null, so this assignment is the
            // one that stays.
            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
        }

        /// <summary>
        /// Handles the Click event of the btnYes control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnYes_Click(object sender, EventArgs e)
        {
            // HideMessage mirrors the checkbox only when the user confirms, so the choice to
            // suppress the warning takes effect just on Yes.
            _hideMessage = chbDisplayMessage.Checked;
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// Handles the Click event of the btnNo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnNo_Click(object sender, EventArgs e)
        {
            // Declining always clears HideMessage, whatever the checkbox shows, so the warning is
            // never suppressed by a No.
            _hideMessage = false;
            DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Control and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // call the appropriate dispose methods
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // allow our base class to peform any necessary clean-up operations
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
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
        #endregion
    }
}
