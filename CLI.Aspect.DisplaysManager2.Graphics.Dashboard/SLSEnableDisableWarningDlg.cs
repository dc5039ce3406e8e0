using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    #region SLSEnableDisableWarningDlg Class

    // ******************************************************************

    public class SLSEnableDisableWarningDlg : Form
    {
        #region Class (Static) Fields

        /// <summary>
        /// Branding icon file and package; both constructors pass them to Brandings.GetIcon to set
        /// the window icon.
        /// </summary>
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region GUI Controls

        private Label lblNote;
        private PictureBox pbWarning;
        private Button btnYes;
        private Button btnNo;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Creates the dialog with the title and note text from the resources. Shown modally, it
        /// returns Yes, No or Abort through DialogResult.
        /// </summary>
        public SLSEnableDisableWarningDlg()
        {
            InitializeComponent();

            // Resources are applied after InitializeComponent, so they take effect once the
            // designer values are set.
            ResourceManager.ApplyResources(this);

            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            // Since the image's original background color is red, we have to manually make it transparent. Otherwise, time
            // time the very last pixel in the background would become white for some reason.
            ((System.Drawing.Bitmap)pbWarning.Image).MakeTransparent(Color.Red); 
        }

        /// <summary>
        /// Sets the title and note before ApplyResources runs. buttonText is never read, so the
        /// buttons keep their resource captions.
        /// </summary>
        public SLSEnableDisableWarningDlg(string titleText, string noteText, string buttonText)
        {
            InitializeComponent();

            this.Text = titleText;
            lblNote.Text = noteText; ;

            ResourceManager.ApplyResources(this);

            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            // Since the image's original background color is red, we have to manually make it transparent. Otherwise, time
            // time the very last pixel in the background would become white for some reason.
            ((System.Drawing.Bitmap)pbWarning.Image).MakeTransparent(Color.Red);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lets the caller close the dialog from code. The result is Abort, which the caller can
        /// tell apart from a Yes or No answer.
        /// </summary>
        public void Abort()
        {
            DialogResult = DialogResult.Abort;
            Close();
        }



        /// <summary>
        /// DialogResult is set before Close so that ShowDialog returns Yes.
        /// </summary>
        private void btnYes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Controls added to Controls are left to
            // the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SLSEnableDisableWarningDlg));
            this.lblNote = new System.Windows.Forms.Label();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // lblNote
            this.lblNote.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // pbWarning
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // btnYes
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // btnNo
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // SLSEnableDisableWarningDlg
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lblNote);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SLSEnableDisableWarningDlg";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }

    #endregion
}
