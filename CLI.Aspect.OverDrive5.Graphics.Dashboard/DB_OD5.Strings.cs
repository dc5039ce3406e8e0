/*
 * Provides two modal AutoTune warning dialogs. Each sets its branding icon and makes the red
 * border of its warning image transparent after its resources load. AutoTuneWarningOkDialog shows
 * a title and message supplied by the caller and returns DialogResult.OK from its single button.
 * AutoTuneWarningDialog shows fixed resource text, saves the state of its do-not-show check box to
 * the Dashboard settings under HideAutoTuneWarning on every click, and closes with
 * DialogResult.Cancel from its single button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard;


namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    // Inherit from the Form class
    public class AutoTuneWarningOkDialog : Form
    {
        static readonly private string BRANDING_ICON_FILE_NAME = "branding.ico";
        static readonly private string BRANDING_ICON_PACKAGE = "Core-Static";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox pbWarning;
        private System.Windows.Forms.Label lbWarningMessage;

        /// <summary>
        /// The warning image loaded from resources must be a Bitmap, because the constructor casts
        /// it to Bitmap before calling MakeTransparent.
        /// </summary>
        public AutoTuneWarningOkDialog(string dlgTitle, string dlgMessage)
        {
            InitializeComponent();

            // Applying the correct resources to all controls 
            ResourceManager.ApplyResources(this);

            // Set the form Icon
            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            // The warning bitmap on the toggle dialog has a transparent pixel surrounding the image.
            // That pixel needs to be the same color as the background of the dialog.  It is red in the
            // .resx file.  In the actual toggle dialog it is set as follows:
            ((Bitmap)pbWarning.Image).MakeTransparent(Color.Red);

            // Set after both resource passes, so the caller's title and message are what remain,
            // not any text applied from resources.
            this.Text = dlgTitle;
            this.lbWarningMessage.Text = dlgMessage;                
        }

        // Click event handler is on a single line.
        // "OK" --> Ok to proceed with AutoTune
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The designer already gives btnOK a DialogResult of OK. Setting it again here and
            // then closing makes ShowDialog return OK either way.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ControlBox is false and btnOK is the only button, so the dialog has no close box and
        /// offers only the OK path among its own controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoTuneWarningOkDialog));
            this.btnOK = new System.Windows.Forms.Button();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.lbWarningMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage, "lbWarningMessage");
            this.lbWarningMessage.Name = "lbWarningMessage";
            // 
            // AutoTuneWarningOkDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.lbWarningMessage);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoTuneWarningOkDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

    // Inherit from the Form class
    internal sealed class AutoTuneWarningDialog : Form
    {
        /// <summary>
        /// Internal, so other code in the assembly can use the same settings key that
        /// DoNotShowCheckBox__Click writes.
        /// </summary>
        internal static readonly string HIDE_AUTOTUNE_WARNING = "HideAutoTuneWarning";

        static readonly private string BRANDING_ICON_FILE_NAME = "branding.ico";
        static readonly private string BRANDING_ICON_PACKAGE = "Core-Static";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pbWarning;
        private System.Windows.Forms.Button OkButton_;
        private System.Windows.Forms.CheckBox DoNotShowCheckBox_;
        private System.Windows.Forms.Label WarningText1Label_;
        private System.Windows.Forms.Label WarningText2Label_;

        public AutoTuneWarningDialog()            
        {            
            InitializeComponent();

            // Applying the correct resources to all controls 
            ResourceManager.ApplyResources(this);

            // Set the form Icon
            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            // The warning bitmap on the toggle dialog has a transparent pixel surrounding the image.
            // That pixel needs to be the same color as the background of the dialog.  It is red in the
            // .resx file.  In the actual toggle dialog it is set as follows:
            ((Bitmap)pbWarning.Image).MakeTransparent(Color.Red);
        }

        // Click event handler is on a single line.
        // "DO_NOT_SHOW_AUTOTUNE" --> Save preference to hidden settings
        private void DoNotShowCheckBox__Click(object sender, EventArgs e)
        {
            // Writes on every click rather than on close, so the stored value always matches the
            // check box's latest checked or cleared state. The single category "Dashboard" scopes
            // the key.
            string[] catgories = new string[] { "Dashboard" };
            VELVIVEX.LOG.Foundation.Private.Settings.WriteDismissable(catgories,
                                                                     HIDE_AUTOTUNE_WARNING,
                                                                     DoNotShowCheckBox_.Checked);
        }

        // Click event handler is on a single line.
        // "OK" --> Ok to proceed with AutoTune
        private void OkButton__Click(object sender, EventArgs e)
        {
            // OkButton_ has DialogResult.Cancel and is both the AcceptButton and the CancelButton.
            // Enter, Esc and a click therefore all end the dialog with Cancel.
            this.Close();
        }

        #region Windows Form Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoTuneWarningDialog));
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.OkButton_ = new System.Windows.Forms.Button();
            this.DoNotShowCheckBox_ = new System.Windows.Forms.CheckBox();
            this.WarningText1Label_ = new System.Windows.Forms.Label();
            this.WarningText2Label_ = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // OkButton_
            // 
            this.OkButton_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.OkButton_, "OkButton_");
            this.OkButton_.Name = "OkButton_";
            this.OkButton_.UseVisualStyleBackColor = true;
            this.OkButton_.Click += new System.EventHandler(this.OkButton__Click);
            // 
            // DoNotShowCheckBox_
            // 
            resources.ApplyResources(this.DoNotShowCheckBox_, "DoNotShowCheckBox_");
            this.DoNotShowCheckBox_.Name = "DoNotShowCheckBox_";
            this.DoNotShowCheckBox_.UseVisualStyleBackColor = true;
            this.DoNotShowCheckBox_.Click += new System.EventHandler(this.DoNotShowCheckBox__Click);
            // 
            // WarningText1Label_
            // 
            this.WarningText1Label_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.WarningText1Label_, "WarningText1Label_");
            this.WarningText1Label_.Name = "WarningText1Label_";
            // 
            // WarningText2Label_
            // 
            this.WarningText2Label_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.WarningText2Label_, "WarningText2Label_");
            this.WarningText2Label_.Name = "WarningText2Label_";
            // 
            // AutoTuneWarningDialog
            // 
            this.AcceptButton = this.OkButton_;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.OkButton_;
            this.ControlBox = false;
            this.Controls.Add(this.WarningText2Label_);
            this.Controls.Add(this.WarningText1Label_);
            this.Controls.Add(this.DoNotShowCheckBox_);
            this.Controls.Add(this.OkButton_);
            this.Controls.Add(this.pbWarning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoTuneWarningDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
