/*
 * Shows a warning dialog with a message, Yes and No buttons and an optional checkbox. It reports
 * the choice through DialogResult and the checkbox state through HideMessage. The constructor
 * fills in the title, texts and icon after InitializeComponent builds the controls, then records
 * the resulting size so the Load and Paint handlers can restore it. On closing, the checkbox is
 * copied into HideMessage, so callers should read it only after the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Eeu
{
    internal sealed class WarningDlg_Discardable_Yes_No : Form
    {
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_NOREDRAW = 0x0008;
        private const int SWP_NOOWNERZORDER = 0x0200;

        private Size OriginalSize;

        /// <summary>
        /// Stays false until the form closes; only then does it reflect the checkbox.
        /// </summary>
        internal bool HideMessage;

        private PictureBox pbWarning;
        private Label lbWarningMessage;
        private CheckBox cbDisardable;
        private Button btnYes;
        private Button btnNo;

        internal WarningDlg_Discardable_Yes_No(string title, string message, string yesBtnText, string noBtnText, bool dismissable) : base()
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
            this.Text = title;
            this.lbWarningMessage.Text = message;
            this.btnYes.Text = yesBtnText;
            this.btnNo.Text = noBtnText;

            List<PictureBox> PictureBoxesForWarnings = new List<PictureBox>();
            PictureBoxesForWarnings.Add(this.pbWarning);

            // Captured after resources are applied, so this is the laid-out size that the Load and
            // Paint handlers put back.
            OriginalSize = this.Size;
            // Starts as No until a button sets Yes or No.
            this.DialogResult = DialogResult.No;
            HideMessage = false;
            cbDisardable.Visible = dismissable;
        }

        private void WarningDlg_Discardable_Yes_Load(object sender, EventArgs e)
        {
            this.Size = this.OriginalSize;
            // Because of NOMOVE and NOSIZE the zero coordinates are ignored, so the call only
            // moves the window into the topmost z-order band.
            User32API.SetWindowPos(this.Handle, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOREDRAW | SWP_NOOWNERZORDER);
        }

        // size changed for high-DPI machine
        private void WarningDlg_Discardable_Yes_Paint(object sender_, PaintEventArgs e)
        {
            if (this.Size.Equals(this.OriginalSize) == false)
            {
                this.Size = this.OriginalSize;
            }
        }

        private void WarningDlg_Discardable_Yes_No_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.HideMessage = this.cbDisardable.Checked;
        }

        private void btns_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button != null)
            {
                // Buttons are told apart by the Name set in InitializeComponent, so renaming a
                // control without changing this string sends its clicks to the error branch.
                if ("btnYes" == button.Name)
                {
                    this.DialogResult = DialogResult.Yes;
                }
                else if ("btnNo" == button.Name)
                {
                    this.DialogResult = DialogResult.No;
                }
                else
                {
                    LogMessages.LogError("Unknown control's click event!");
                }
            }

            // Runs for every sender, which raises FormClosing and so records HideMessage.
            this.Close();
        }

        private void EEUDialogShown(object sender, EventArgs e)
        {
            /// Forces the dialog on top and gives it the keyboard focus so it is not hidden behind other windows.
            User32API.SetWindowPos(this.Handle, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOREDRAW | SWP_NOOWNERZORDER);
            User32API.SetFocus(this.Handle);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningDlg_Discardable_Yes_No));
            this.pbWarning = new PictureBox();
            this.lbWarningMessage = new Label();
            this.cbDisardable = new CheckBox();
            this.btnYes = new Button();
            this.btnNo = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage, "lbWarningMessage");
            this.lbWarningMessage.Name = "lbWarningMessage";
            // 
            // cbDisardable
            // 
            resources.ApplyResources(this.cbDisardable, "cbDisardable");
            this.cbDisardable.Name = "cbDisardable";
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = DialogResult.Yes;
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new EventHandler(this.btns_Click);
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.No;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new EventHandler(this.btns_Click);
            // 
            // WarningDlg_Discardable_Yes_No
            // 
            this.AcceptButton = this.btnYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lbWarningMessage);
            this.Controls.Add(this.cbDisardable);
            this.Controls.Add(this.btnYes);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarningDlg_Discardable_Yes_No";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.WarningDlg_Discardable_Yes_No_FormClosing);
            this.Shown += new EventHandler(this.EEUDialogShown);
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
