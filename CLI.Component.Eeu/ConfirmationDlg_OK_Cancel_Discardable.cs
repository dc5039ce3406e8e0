/*
 * Shows a topmost confirmation dialog where the user picks the CrossDisplay or MultipleAdapter
 * mode, with a preview image matched to the platform, and can tick a box to stop the message
 * appearing again. The constructor fills in the texts, preselects a radio button from the last
 * choice and draws the first preview. Switching the radio buttons redraws the preview and shows or
 * hides the second message. When the form closes, the checkbox and the chosen radio button are
 * copied into HideMessage and CurrentUserAction for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Component.Eeu
{
    public class ConfirmationDlg_OK_Cancel_Discardable : Form
    {
        private Platform Platform_;
        internal bool HideMessage;
        internal XDMode CurrentUserAction;
        private Button btnOK;
        private PictureBox pbWarning;
        private Label lbWarningMessage1;
        private CheckBox cbDiscardable;
        private RadioButton rBtnEnableMD;
        private RadioButton rBtnEnableXD;
        private Label lbWarningMessage2;
        private IContainer components;
        /// <summary>
        /// pbCrossDisplayMode shows the preview; the four boxes below are read only for their
        /// BackgroundImage, which ShowModeImage copies into it.
        /// </summary>
        internal PictureBox pbCrossDisplayMode;
        internal PictureBox pbXDModeOnMobile;
        internal PictureBox pbMDModeOnDesktop;
        internal PictureBox pbMDModeOnMobile;
        internal PictureBox pbXDModeOnDesktop;
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

        internal ConfirmationDlg_OK_Cancel_Discardable(Platform platform, XDMode lastUserAction, string title, string message1, string message2)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
            this.Text = title;
            lbWarningMessage1.Text = message1;
            lbWarningMessage2.Text = message2;
            this.Platform_ = platform;

            // OK is the default result until a button click changes it.
            DialogResult = DialogResult.OK;
            HideMessage = false;

            List<PictureBox> imageControls = new List<PictureBox>();
            imageControls.Add(pbWarning);
            imageControls.Add(pbCrossDisplayMode);

            // Any value other than CrossDisplay, including one never set, starts the dialog on the
            // MD option.
            rBtnEnableXD.Checked = (XDMode.CrossDisplay == lastUserAction) ? true : false;
            rBtnEnableMD.Checked = !rBtnEnableXD.Checked;
            // Drawn here directly because the CheckedChanged handler is attached to rBtnEnableMD
            // only and need not fire if its state doesn't change.
            ShowModeImage(rBtnEnableXD.Checked);
        }


        private void btnAction_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            // Matches by control name, so renaming btnOK in the designer would leave DialogResult
            // unchanged on click.
            if (btn.Name.Equals("btnOK", StringComparison.InvariantCulture))
            {
                DialogResult = DialogResult.OK;
            }
            else if (btn.Name.Equals("btnCancel", StringComparison.InvariantCulture))
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Wired only to rBtnEnableMD; both radio buttons sit in the same container, so switching
        /// either one flips rBtnEnableMD and reaches this handler. lbWarningMessage2 is visible
        /// only while XD is chosen.
        /// </summary>
        private void rBtn_CheckedChanged(object sender, EventArgs e)
        {
            lbWarningMessage2.Visible = rBtnEnableXD.Checked;
            bool xdMode = rBtnEnableXD.Checked ? true : false;
            ShowModeImage(xdMode);
        }

        private void ConfirmationDlg_OK_Cancel_Discardable_Load(object sender, EventArgs e)
        {
            User32API.SetWindowPos(this.Handle, new IntPtr(-1), 0, 0, 0, 0, 539); 
        }

        private void ConfirmationDlg_OK_Cancel_Discardable_FormClosing(object sender, FormClosingEventArgs e)
        {
            HideMessage = cbDiscardable.Checked;
            CurrentUserAction = rBtnEnableXD.Checked ? XDMode.CrossDisplay : XDMode.MultipleAdapter;
        }

        private void EEUDialogShown(object sender, EventArgs e)
        {
            User32API.SetWindowPos(this.Handle, new IntPtr(-2), 0, 0, 0, 0, 539);
        }

        /// <summary>
        /// Mobile uses the two mobile images and Desktop the two desktop images; any other platform
        /// keeps the current image and logs an error.
        /// </summary>
        private void ShowModeImage(bool xdMode)
        {
            if (Platform.Mobile == Platform_)
            {
                pbCrossDisplayMode.Image = xdMode ? pbXDModeOnMobile.BackgroundImage : pbMDModeOnMobile.BackgroundImage;
            }
            else if (Platform.Desktop == Platform_)
            {
                pbCrossDisplayMode.Image = xdMode ? pbXDModeOnDesktop.BackgroundImage : pbMDModeOnDesktop.BackgroundImage;
            }
            else
            {
                LogMessages.LogError("This is unknonw platform!");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfirmationDlg_OK_Cancel_Discardable));
            this.pbWarning = new PictureBox();
            this.lbWarningMessage1 = new Label();
            this.cbDiscardable = new CheckBox();
            this.btnOK = new Button();
            this.rBtnEnableMD = new RadioButton();
            this.rBtnEnableXD = new RadioButton();
            this.lbWarningMessage2 = new Label();
            this.pbCrossDisplayMode = new PictureBox();
            this.pbXDModeOnMobile = new PictureBox();
            this.pbMDModeOnDesktop = new PictureBox();
            this.pbMDModeOnMobile = new PictureBox();
            this.pbXDModeOnDesktop = new PictureBox();
            ((ISupportInitialize)(this.pbWarning)).BeginInit();
            ((ISupportInitialize)(this.pbCrossDisplayMode)).BeginInit();
            ((ISupportInitialize)(this.pbXDModeOnMobile)).BeginInit();
            ((ISupportInitialize)(this.pbMDModeOnDesktop)).BeginInit();
            ((ISupportInitialize)(this.pbMDModeOnMobile)).BeginInit();
            ((ISupportInitialize)(this.pbXDModeOnDesktop)).BeginInit();
            this.SuspendLayout();
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // lbWarningMessage1
            // 
            this.lbWarningMessage1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage1, "lbWarningMessage1");
            this.lbWarningMessage1.Name = "lbWarningMessage1";
            // 
            // cbDiscardable
            // 
            resources.ApplyResources(this.cbDiscardable, "cbDiscardable");
            this.cbDiscardable.Name = "cbDiscardable";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnAction_Click);
            // 
            // rBtnEnableMD
            // 
            resources.ApplyResources(this.rBtnEnableMD, "rBtnEnableMD");
            this.rBtnEnableMD.Name = "rBtnEnableMD";
            this.rBtnEnableMD.TabStop = true;
            this.rBtnEnableMD.UseVisualStyleBackColor = true;
            this.rBtnEnableMD.CheckedChanged += new EventHandler(this.rBtn_CheckedChanged);
            // 
            // rBtnEnableXD
            // 
            resources.ApplyResources(this.rBtnEnableXD, "rBtnEnableXD");
            this.rBtnEnableXD.Name = "rBtnEnableXD";
            this.rBtnEnableXD.TabStop = true;
            this.rBtnEnableXD.UseVisualStyleBackColor = true;
            // 
            // lbWarningMessage2
            // 
            this.lbWarningMessage2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage2, "lbWarningMessage2");
            this.lbWarningMessage2.Name = "lbWarningMessage2";
            // 
            // pbCrossDisplayMode
            // 
            resources.ApplyResources(this.pbCrossDisplayMode, "pbCrossDisplayMode");
            this.pbCrossDisplayMode.Name = "pbCrossDisplayMode";
            this.pbCrossDisplayMode.TabStop = false;
            // 
            // pbXDModeOnMobile
            // 
            resources.ApplyResources(this.pbXDModeOnMobile, "pbXDModeOnMobile");
            this.pbXDModeOnMobile.Name = "pbXDModeOnMobile";
            this.pbXDModeOnMobile.TabStop = false;
            // 
            // pbMDModeOnDesktop
            // 
            resources.ApplyResources(this.pbMDModeOnDesktop, "pbMDModeOnDesktop");
            this.pbMDModeOnDesktop.Name = "pbMDModeOnDesktop";
            this.pbMDModeOnDesktop.TabStop = false;
            // 
            // pbMDModeOnMobile
            // 
            resources.ApplyResources(this.pbMDModeOnMobile, "pbMDModeOnMobile");
            this.pbMDModeOnMobile.Name = "pbMDModeOnMobile";
            this.pbMDModeOnMobile.TabStop = false;
            // 
            // pbXDModeOnDesktop
            // 
            resources.ApplyResources(this.pbXDModeOnDesktop, "pbXDModeOnDesktop");
            this.pbXDModeOnDesktop.Name = "pbXDModeOnDesktop";
            this.pbXDModeOnDesktop.TabStop = false;
            // 
            // ConfirmationDlg_OK_Cancel_Discardable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.pbMDModeOnDesktop);
            this.Controls.Add(this.pbXDModeOnMobile);
            this.Controls.Add(this.pbMDModeOnMobile);
            this.Controls.Add(this.pbXDModeOnDesktop);
            this.Controls.Add(this.pbCrossDisplayMode);
            this.Controls.Add(this.lbWarningMessage2);
            this.Controls.Add(this.rBtnEnableXD);
            this.Controls.Add(this.rBtnEnableMD);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lbWarningMessage1);
            this.Controls.Add(this.cbDiscardable);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmationDlg_OK_Cancel_Discardable";
            this.TopMost = true;
            this.Load += new EventHandler(this.ConfirmationDlg_OK_Cancel_Discardable_Load);
            this.Shown += new EventHandler(this.EEUDialogShown);
            this.FormClosing += new FormClosingEventHandler(this.ConfirmationDlg_OK_Cancel_Discardable_FormClosing);
            ((ISupportInitialize)(this.pbWarning)).EndInit();
            ((ISupportInitialize)(this.pbCrossDisplayMode)).EndInit();
            ((ISupportInitialize)(this.pbXDModeOnMobile)).EndInit();
            ((ISupportInitialize)(this.pbMDModeOnDesktop)).EndInit();
            ((ISupportInitialize)(this.pbMDModeOnMobile)).EndInit();
            ((ISupportInitialize)(this.pbXDModeOnDesktop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
