/*
 * Shows a fixed-size warning dialog that needs an answer before it closes. Agree closes it with
 * DialogResult.OK, and Disagree closes it with Cancel. The constructor builds the controls from
 * the form's resources, applies the resource manager, and sets the branding icon. The temperature
 * label is shown only when the caller passes true.
 */
using System;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Dashboard
{
    /// <summary>
    /// The warning that unlocks the OverDrive3 clocks: running the card above its clocks is at the user's risk;
    /// the note on the temperature shows where the card reports its temperature. Agree is DialogResult.OK.
    /// </summary>
    sealed class OverDrive3WarningDlg : Form
    {
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";

        private PictureBox pbWarning;
        private Label lbWarning;
        private Label lbTemperature;
        private Button btnAgree;
        private Button btnDisagree;

        internal OverDrive3WarningDlg(bool temperatureAvailable_)
        {
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
            lbTemperature.Visible = temperatureAvailable_;
        }

        private void Buttons_Click(Object sender, EventArgs e)
        {
            // Both buttons share this handler, and any sender other than btnAgree yields Cancel.
            this.DialogResult = sender == btnAgree ? DialogResult.OK : DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// AcceptButton is btnDisagree, so pressing Enter answers Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverDrive3WarningDlg));
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.lbWarning = new System.Windows.Forms.Label();
            this.lbTemperature = new System.Windows.Forms.Label();
            this.btnAgree = new System.Windows.Forms.Button();
            this.btnDisagree = new System.Windows.Forms.Button();
            this.SuspendLayout();
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            resources.ApplyResources(this.lbWarning, "lbWarning");
            this.lbWarning.Name = "lbWarning";
            resources.ApplyResources(this.lbTemperature, "lbTemperature");
            this.lbTemperature.Name = "lbTemperature";
            resources.ApplyResources(this.btnAgree, "btnAgree");
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Click += new System.EventHandler(this.Buttons_Click);
            resources.ApplyResources(this.btnDisagree, "btnDisagree");
            this.btnDisagree.Name = "btnDisagree";
            this.btnDisagree.Click += new System.EventHandler(this.Buttons_Click);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lbWarning);
            this.Controls.Add(this.lbTemperature);
            this.Controls.Add(this.btnAgree);
            this.Controls.Add(this.btnDisagree);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnDisagree;
            resources.ApplyResources(this, "$this");
            this.Name = "OverDrive3WarningDlg";
            this.ResumeLayout(false);
        }
    }
}
