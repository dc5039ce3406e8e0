/*
 * Four fixed-border warning forms, whose text comes entirely from resources, return the user's
 * answer through DialogResult. Each constructor builds its controls in InitializeComponent,
 * applies shared resources and a branding icon, presets DialogResult and reskins the info picture.
 * A shared Buttons_Click handler in each form maps the clicked button's Name to Yes, No or, in the
 * disable-reboot form only, Cancel, and then closes the form. The two forms with a checkbox copy
 * its state into the internal hideWarning field whenever it changes, so the value can be read from
 * the instance after it closes.
 */
using System;
using System.Drawing;

using System.ComponentModel;
using System.Windows.Forms;

using static VELVIVEX.CLI.Component.Dashboard.Shared.DBUI;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;


namespace VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Dashboard
{
    /// <summary>
    /// Warning form with a Yes/No answer and a checkbox whose state is exposed through hideWarning;
    /// the caller passes in the checkbox's starting state.
    /// </summary>
    sealed class MultiVPUGeneralWarningDisableDlg : Form
    {
        private CheckBox cbNoWarning;
        private Button btnNo;
        private Button btnYes;
        private Label lbWarningMessage;
        private PictureBox pbInfo;
        private Container components;
        private Label lbWarningMessage3;
        private Label lbWarningMessage4;

        /// <summary>
        /// Written by the constructor and by every CheckedChanged; it is the only field code
        /// elsewhere in the assembly can read, since all the others are private.
        /// </summary>
        internal bool hideWarning;

        /// <summary>
        /// Package and file name passed to Brandings.GetIcon; all four forms use the same pair.
        /// </summary>
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        internal MultiVPUGeneralWarningDisableDlg(bool hideWarningIn_)
        {
            InitializeComponent();

            // Called after InitializeComponent, so every control already exists when it runs
            // against the form.
            ResourceManager.ApplyResources(this);

            this.Icon = Brandings.GetIcon(MultiVPUGeneralWarningDisableDlg.BRANDING_ICON_PACKAGE, MultiVPUGeneralWarningDisableDlg.BRANDING_ICON_FILE_NAME);

            // Checked is set after hideWarning, so if CheckedChanged fires it writes back the same
            // value.
            hideWarning = hideWarningIn_;
            cbNoWarning.Checked = hideWarning;
            // Preset so that closing with the X button reports No.
            DialogResult = DialogResult.No;

            IDBForm.ReSkinPictureBox(pbInfo);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            // components is released only on an explicit Dispose, not from a finalizer; the base
            // Form then disposes the child controls.
            if (disposing_)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing_);
        }
        /// <summary>
        /// Both buttons are wired here, and Enter (AcceptButton btnYes) and Escape (CancelButton
        /// btnNo) perform the same clicks, so every button answer passes through this handler. A
        /// Button applies its own DialogResult to the form before raising Click, which is why the
        /// assignments below take effect over the designer values.
        /// </summary>
        private void Buttons_Click(object sender_, EventArgs e_)
        {
            Button button = sender_ as Button;
            try
            {
                // Branching is on the control Name string, so a renamed btnYes would fall through
                // to No.
                if ("btnYes" == button.Name)
                {
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    // Overrides btnNo's designer DialogResult of Cancel, so No and Escape both
                    // report No.
                    DialogResult = DialogResult.No;
                }
                Close();
            }
            catch (Exception ex_)
            {
                // A non-Button sender throws inside try and is only logged, leaving the dialog
                // open.
                LogMessages.Exception(ex_);
            }
        }
        private void cbNoWarning_CheckedChanged(object sender_, EventArgs e_)
        {
            // Updated on every toggle, not only on Yes, so a change is kept even when the user
            // answers No.
            hideWarning = cbNoWarning.Checked;
        }

        /// <summary>
        /// Creates the controls, loads their localized properties from the form's resources keyed
        /// by control name, and hooks both buttons and the checkbox to their handlers. Layout stays
        /// suspended until every control has been added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiVPUGeneralWarningDisableDlg));
            this.pbInfo = new PictureBox();
            this.cbNoWarning = new CheckBox();
            this.btnNo = new Button();
            this.btnYes = new Button();
            this.lbWarningMessage = new Label();
            this.lbWarningMessage3 = new Label();
            this.lbWarningMessage4 = new Label();
            ((ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbInfo
            // 
            resources.ApplyResources(this.pbInfo, "pbInfo");
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.TabStop = false;
            // 
            // cbNoWarning
            // 
            resources.ApplyResources(this.cbNoWarning, "cbNoWarning");
            this.cbNoWarning.Name = "cbNoWarning";
            this.cbNoWarning.CheckedChanged += new EventHandler(this.cbNoWarning_CheckedChanged);
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new EventHandler(this.Buttons_Click);
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new EventHandler(this.Buttons_Click);
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage, "lbWarningMessage");
            this.lbWarningMessage.Name = "lbWarningMessage";
            // 
            // lbWarningMessage3
            // 
            this.lbWarningMessage3.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage3, "lbWarningMessage3");
            this.lbWarningMessage3.Name = "lbWarningMessage3";
            // 
            // lbWarningMessage4
            // 
            this.lbWarningMessage4.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage4, "lbWarningMessage4");
            this.lbWarningMessage4.Name = "lbWarningMessage4";
            // 
            // MultiVPUGeneralWarningDisableDlg
            // 
            this.AcceptButton = this.btnYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btnNo;
            this.Controls.Add(this.lbWarningMessage4);
            this.Controls.Add(this.lbWarningMessage3);
            this.Controls.Add(this.pbInfo);
            this.Controls.Add(this.cbNoWarning);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lbWarningMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiVPUGeneralWarningDisableDlg";
            ((ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);
        }

    }
    /// <summary>
    /// Three-answer form, Yes, No or Cancel, with no checkbox and nothing to read back except
    /// DialogResult.
    /// </summary>
    sealed class MultiVPUGeneralWarningDisableDlg_Reboot : Form
    {
        private PictureBox pbInfo;
        private Button btnNo;
        private Button btnYes;
        private Button btnCancel;
        private Label lbWarningMessage1;
        private Label lbWarningMessage2;
        private Label lbWarningMessage3;
        private Container components;

        #region metadata

        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";

        #endregion

        /// <summary>
        /// Takes no arguments, as there is no checkbox state to seed.
        /// </summary>
        internal MultiVPUGeneralWarningDisableDlg_Reboot()
        {
            InitializeComponent();
            
            ResourceManager.ApplyResources(this);

            this.Icon = Brandings.GetIcon(MultiVPUGeneralWarningDisableDlg_Reboot.BRANDING_ICON_PACKAGE, MultiVPUGeneralWarningDisableDlg_Reboot.BRANDING_ICON_FILE_NAME);
            
            // Cancel is the default here, unlike the other dialogs, so the X button means neither
            // Yes nor No.
            DialogResult = DialogResult.Cancel;

            IDBForm.ReSkinPictureBox(pbInfo);
        }

        /// <summary>
        /// Here each button's designer DialogResult already matches what this handler assigns, so
        /// the handler only restates it before closing. Escape reaches it through btnCancel, the
        /// CancelButton.
        /// </summary>
        private void Buttons_Click(object sender_, EventArgs e_)
        {
            Button button = sender_ as Button;
            try
            {
                // Three outcomes: Yes, No, or anything else (btnCancel, Escape) as Cancel.
                // Name-based, so control names must stay in sync.
                if ("btnYes" == button.Name)
                {
                    DialogResult = DialogResult.Yes;
                }
                else if ("btnNo" == button.Name)
                {
                    DialogResult = DialogResult.No;
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
                Close();
            }
            catch (Exception ex_)
            {
                // Errors are logged only; DialogResult keeps whatever was last assigned.
                LogMessages.Exception(ex_);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            if (disposing_)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing_);
        }

        /// <summary>
        /// Follows the other forms but adds btnCancel and makes it the CancelButton, so Escape
        /// yields Cancel rather than No.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiVPUGeneralWarningDisableDlg_Reboot));
            this.pbInfo = new PictureBox();
            this.btnNo = new Button();
            this.btnYes = new Button();
            this.lbWarningMessage1 = new Label();
            this.btnCancel = new Button();
            this.lbWarningMessage2 = new Label();
            this.lbWarningMessage3 = new Label();
            ((ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbInfo
            // 
            resources.ApplyResources(this.pbInfo, "pbInfo");
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.TabStop = false;
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.No;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new EventHandler(this.Buttons_Click);
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = DialogResult.Yes;
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new EventHandler(this.Buttons_Click);
            // 
            // lbWarningMessage1
            // 
            this.lbWarningMessage1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage1, "lbWarningMessage1");
            this.lbWarningMessage1.Name = "lbWarningMessage1";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.Buttons_Click);
            // 
            // lbWarningMessage2
            // 
            this.lbWarningMessage2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage2, "lbWarningMessage2");
            this.lbWarningMessage2.Name = "lbWarningMessage2";
            // 
            // lbWarningMessage3
            // 
            this.lbWarningMessage3.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage3, "lbWarningMessage3");
            this.lbWarningMessage3.Name = "lbWarningMessage3";
            // 
            // MultiVPUGeneralWarningDisableDlg_Reboot
            // 
            this.AcceptButton = this.btnYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lbWarningMessage3);
            this.Controls.Add(this.lbWarningMessage2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pbInfo);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lbWarningMessage1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiVPUGeneralWarningDisableDlg_Reboot";
            ((ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Same behaviour as the disable form with a checkbox, with one more message label; the caller
    /// seeds the checkbox through the constructor.
    /// </summary>
    sealed class MultiVPUGeneralWarningEnableDlg : Form
    {
        private CheckBox cbNoWarning;
        private Button btnNo;
        private Button btnYes;
        private Label lbWarningMessage1;
        private Label lbWarningMessage2;
        private Label lbWarningMessage3;
        private PictureBox pbInfo;
        private Container components;
        private Label lbWarningMessage4;

        /// <summary>
        /// Mirrors cbNoWarning.Checked from construction until the form closes.
        /// </summary>
        internal bool hideWarning;

        #region metadata

        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";

        #endregion

        internal MultiVPUGeneralWarningEnableDlg(bool hideWarningIn_)
        {
            InitializeComponent();

            ResourceManager.ApplyResources(this);

            this.Icon = Brandings.GetIcon(MultiVPUGeneralWarningEnableDlg.BRANDING_ICON_PACKAGE, MultiVPUGeneralWarningEnableDlg.BRANDING_ICON_FILE_NAME);
            
            // hideWarning is assigned before Checked, so a CheckedChanged raised by the next line
            // is harmless.
            hideWarning = hideWarningIn_;
            cbNoWarning.Checked = hideWarning;
            // Default result when the window is closed without a button.
            DialogResult = DialogResult.No;

            IDBForm.ReSkinPictureBox(pbInfo);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            if (disposing_)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing_);
        }
        /// <summary>
        /// Shares the logic of the other Yes/No forms: only a control named btnYes gives Yes.
        /// </summary>
        private void Buttons_Click(object sender_, EventArgs e_)
        {
            Button button = sender_ as Button;
            try
            {
                // Decided by control Name; every button other than btnYes yields No.
                if ("btnYes" == button.Name)
                {
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    // Replaces btnNo's designer result of Cancel, so callers only ever see Yes or
                    // No.
                    DialogResult = DialogResult.No;
                }
                Close();
            }
            catch (Exception ex_)
            {
                LogMessages.Exception(ex_);
            }
        }
        /// <summary>
        /// Hooked up in InitializeComponent, so it also runs whenever the constructor changes
        /// Checked from its designer value.
        /// </summary>
        private void cbNoWarning_CheckedChanged(object sender_, EventArgs e_)
        {
            // Tracks the checkbox live; the value holds regardless of which button closes the
            // dialog.
            hideWarning = cbNoWarning.Checked;
        }

        /// <summary>
        /// Builds four labels, the picture box, the checkbox and two buttons. btnYes becomes the
        /// AcceptButton and btnNo the CancelButton, and all properties are loaded from resources by
        /// control name.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiVPUGeneralWarningEnableDlg));
            this.pbInfo = new PictureBox();
            this.cbNoWarning = new CheckBox();
            this.btnNo = new Button();
            this.btnYes = new Button();
            this.lbWarningMessage1 = new Label();
            this.lbWarningMessage2 = new Label();
            this.lbWarningMessage3 = new Label();
            this.lbWarningMessage4 = new Label();
            ((ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbInfo
            // 
            resources.ApplyResources(this.pbInfo, "pbInfo");
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.TabStop = false;
            // 
            // cbNoWarning
            // 
            resources.ApplyResources(this.cbNoWarning, "cbNoWarning");
            this.cbNoWarning.Name = "cbNoWarning";
            this.cbNoWarning.CheckedChanged += new EventHandler(this.cbNoWarning_CheckedChanged);
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new EventHandler(this.Buttons_Click);
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new EventHandler(this.Buttons_Click);
            // 
            // lbWarningMessage1
            // 
            this.lbWarningMessage1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage1, "lbWarningMessage1");
            this.lbWarningMessage1.Name = "lbWarningMessage1";
            // 
            // lbWarningMessage2
            // 
            this.lbWarningMessage2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage2, "lbWarningMessage2");
            this.lbWarningMessage2.Name = "lbWarningMessage2";
            // 
            // lbWarningMessage3
            // 
            this.lbWarningMessage3.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage3, "lbWarningMessage3");
            this.lbWarningMessage3.Name = "lbWarningMessage3";
            // 
            // lbWarningMessage4
            // 
            this.lbWarningMessage4.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage4, "lbWarningMessage4");
            this.lbWarningMessage4.Name = "lbWarningMessage4";
            // 
            // MultiVPUGeneralWarningEnableDlg
            // 
            this.AcceptButton = this.btnYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btnNo;
            this.Controls.Add(this.lbWarningMessage4);
            this.Controls.Add(this.lbWarningMessage3);
            this.Controls.Add(this.lbWarningMessage2);
            this.Controls.Add(this.pbInfo);
            this.Controls.Add(this.cbNoWarning);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lbWarningMessage1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiVPUGeneralWarningEnableDlg";
            ((ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Plain Yes/No form with no checkbox; the answer is carried only by DialogResult.
    /// </summary>
    sealed class MultiVPUGeneralWarningEnableDlg_Reboot : Form
    {
        private Label lbWarningMessage3;
        private PictureBox pbInfo;
        private Button btnNo;
        private Button btnYes;
        private Label lbWarningMessage1;
        private Container components;

        #region metadata

        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";

        #endregion

        internal MultiVPUGeneralWarningEnableDlg_Reboot()
        {
            InitializeComponent();

            ResourceManager.ApplyResources(this);

            this.Icon = Brandings.GetIcon(MultiVPUGeneralWarningEnableDlg_Reboot.BRANDING_ICON_PACKAGE, MultiVPUGeneralWarningEnableDlg_Reboot.BRANDING_ICON_FILE_NAME);
            
            // Only Yes or No are ever reported; the X button and Escape both give No.
            DialogResult = DialogResult.No;

            IDBForm.ReSkinPictureBox(pbInfo);
        }

        /// <summary>
        /// Enter on btnYes gives Yes; any other button, including btnNo reached through Escape,
        /// gives No.
        /// </summary>
        private void Buttons_Click(object sender_, EventArgs e_)
        {
            Button button = sender_ as Button;
            try
            {
                if ("btnYes" == button.Name)
                {
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    // Also reached through CancelButton (btnNo), overriding its designer Cancel
                    // result.
                    DialogResult = DialogResult.No;
                }
                Close();
            }
            catch (Exception ex_)
            {
                // A failed click is only logged and the dialog stays open.
                LogMessages.Exception(ex_);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            if (disposing_)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing_);
        }

        /// <summary>
        /// Builds two labels, the picture box and two buttons under suspended layout, with btnYes
        /// as AcceptButton and btnNo as CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiVPUGeneralWarningEnableDlg_Reboot));
            this.lbWarningMessage3 = new Label();
            this.pbInfo = new PictureBox();
            this.btnNo = new Button();
            this.btnYes = new Button();
            this.lbWarningMessage1 = new Label();
            ((ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // lbWarningMessage3
            // 
            this.lbWarningMessage3.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage3, "lbWarningMessage3");
            this.lbWarningMessage3.Name = "lbWarningMessage3";
            // 
            // pbInfo
            // 
            resources.ApplyResources(this.pbInfo, "pbInfo");
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.TabStop = false;
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new EventHandler(this.Buttons_Click);
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new EventHandler(this.Buttons_Click);
            // 
            // lbWarningMessage1
            // 
            this.lbWarningMessage1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage1, "lbWarningMessage1");
            this.lbWarningMessage1.Name = "lbWarningMessage1";
            // 
            // MultiVPUGeneralWarningEnableDlg_Reboot
            // 
            this.AcceptButton = this.btnYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btnNo;
            this.Controls.Add(this.lbWarningMessage3);
            this.Controls.Add(this.pbInfo);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lbWarningMessage1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiVPUGeneralWarningEnableDlg_Reboot";
            ((ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
