/*
 * Shows a modal dialog for choosing the display language: either follow the operating system or
 * pick one language from a list. The constructor stores the IDB source and wires one
 * CheckedChanged handler to both radio buttons. On Load, PopulateUI reads the stored choice and
 * fills the list from IDB_.Languages, selecting the entry whose text matches the current language.
 * After the dialog closes, the caller reads UseOSLanguage and SelectedLanguageIndex.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// Summary description for LangSelectionDlg.
    /// </summary>
    internal sealed class LangSelectionDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Last index selected through SetSelection; it is only written in this class, never read.
        /// </summary>
        private int CurLangIdx_;
        IDB IDB_;
        /// <summary>
        /// Tracks whether LanguageSettingEH_ is attached, so register and deregister each act at
        /// most once and the handler is never attached twice.
        /// </summary>
        bool EventRegistered_;
        /// <summary>
        /// One delegate, created in the constructor, that both radio buttons share for adding and
        /// removing.
        /// </summary>
        EventHandler LanguageSettingEH_;
        private System.Windows.Forms.ListBox lbLangSel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private System.Windows.Forms.RadioButton rbOSSetting;
        private System.Windows.Forms.RadioButton rbAppSetting;
        private System.Windows.Forms.Label lblDisplayLanguage;

        private void LangSelectionDlg_Load(object sender, System.EventArgs e)
        {
            // A failure while filling the dialog is logged and the dialog still opens, possibly
            // with an empty list.
            try { PopulateUI(); } catch (Exception exc) { LogMessages.Exception(exc); }
        }

        private void RegisterEvents()
        {
            if (!EventRegistered_)
            {
                rbOSSetting.CheckedChanged += LanguageSettingEH_;
                rbAppSetting.CheckedChanged += LanguageSettingEH_;
                EventRegistered_ = true;
            }
        }
        private void DeRegisterEvents()
        {
            if (EventRegistered_)
            {
                rbOSSetting.CheckedChanged -= LanguageSettingEH_;
                rbAppSetting.CheckedChanged -= LanguageSettingEH_;
                EventRegistered_ = false;
            }
        }
        private void SetLanguage()
        {
            // Languages are matched by their ToString text. If nothing matches, no entry is
            // selected and SelectedIndex stays -1. If several entries match, the last one is
            // selected.
            string strCurLang = IDB_.Language.ToString(); // localization
            for (int i = 0; i < IDB_.Languages.Length; i++)
            {
                string sameName  = IDB_.Languages[i].ToString();
                // Items are appended to whatever the list already holds, and the returned index
                // (-1 on failure) is ignored.
                AddSelection(sameName);
                if (strCurLang == sameName)
                    SetSelection(i);
            }
        }
        private void PopulateUI()
        {
            try
            {
                // Detaches the handler so the Checked assignments below do not run it while the
                // state is being loaded.
                DeRegisterEvents(); // just to make sure
                {
                    rbOSSetting.Checked = IDB_.IRuntime.UseOSLanguage;
                    rbAppSetting.Checked = !IDB_.IRuntime.UseOSLanguage;
                    // The list can be used only when the application setting, not the OS setting,
                    // is chosen.
                    lbLangSel.Enabled = rbAppSetting.Checked;
                    SetLanguage();
                }
                RegisterEvents();
            }
            catch (Exception exc) { LogMessages.Exception(exc); }

        }
        private int AddSelection(string selName)
        {
            int index = 0;
            try
            {
                index = lbLangSel.Items.Add(selName);
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
                return -1;
            }
            return index;
        }
        private void rbLanguageSetting_CheckedChanged(object sender, System.EventArgs e)
        {
            // Keeps the list enabled only while the application setting is selected; the handler
            // runs for both radio buttons.
            lbLangSel.Enabled = rbAppSetting.Checked;

        }
        private void SetSelection(int index)
        {
            try
            {
                lbLangSel.SelectedIndex = index;
                CurLangIdx_ = lbLangSel.SelectedIndex;
            }
            catch (Exception exc) { LogMessages.Exception(exc); }

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Index into the list, which matches IDB_.Languages order when the list was filled once;
        /// -1 when nothing is selected.
        /// </summary>
        internal int SelectedLanguageIndex
        {
            get
            {
                return lbLangSel.SelectedIndex;
            }
        }
        internal bool UseOSLanguage
        {
            get
            {
                return rbOSSetting.Checked;
            }
        }
       #region Windows Form Designer generated code
        internal LangSelectionDlg(IDB iDB)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                
                ResourceManager.ApplyResources(this);
                Icon = Brandings.GetIcon(LangSelectionDlg.BRANDING_ICON_PACKAGE, LangSelectionDlg.BRANDING_ICON_FILE_NAME );
                // Closing the dialog any other way than OK reports Cancel.
                DialogResult = DialogResult.Cancel;
                IDB_ = iDB;
                LanguageSettingEH_ = new System.EventHandler(rbLanguageSetting_CheckedChanged);
                // Attaches the handler early; PopulateUI later detaches and reattaches it around
                // its own updates.
                RegisterEvents();
                
                lblDisplayLanguage.Text = VELVIVEX.Localization.Foundation.Private.Dashboard.DisplayLanguage;

                btnOK.DialogResult = DialogResult.OK;
                btnCancel.DialogResult = DialogResult.Cancel;
            }
            catch (Exception exc) { LogMessages.Exception(exc); }
        }

        internal DialogResult ShowAtPoint(IWin32Window owner, Point center)
        {
            StartPosition = FormStartPosition.Manual;
            // Centres the dialog on the given point. For example, a width of 300 with center.X 500
            // gives Left 350.
            this.Left = center.X - this.Width / 2;
            this.Top = center.Y - this.Height / 2;

            return this.ShowDialog(owner);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LangSelectionDlg));
            this.lbLangSel = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rbOSSetting = new System.Windows.Forms.RadioButton();
            this.rbAppSetting = new System.Windows.Forms.RadioButton();
            this.lblDisplayLanguage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbLangSel
            // 
            resources.ApplyResources(this.lbLangSel, "lbLangSel");
            this.lbLangSel.Name = "lbLangSel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // rbOSSetting
            // 
            resources.ApplyResources(this.rbOSSetting, "rbOSSetting");
            this.rbOSSetting.Name = "rbOSSetting";
            this.rbOSSetting.TabStop = true;
            this.rbOSSetting.UseVisualStyleBackColor = true;
            // 
            // rbAppSetting
            // 
            resources.ApplyResources(this.rbAppSetting, "rbAppSetting");
            this.rbAppSetting.Name = "rbAppSetting";
            this.rbAppSetting.TabStop = true;
            this.rbAppSetting.UseVisualStyleBackColor = true;
            // 
            // lblDisplayLanguage
            // 
            this.lblDisplayLanguage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDisplayLanguage, "lblDisplayLanguage");
            this.lblDisplayLanguage.Name = "lblDisplayLanguage";
            // 
            // LangSelectionDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.lblDisplayLanguage);
            this.Controls.Add(this.rbAppSetting);
            this.Controls.Add(this.rbOSSetting);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbLangSel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LangSelectionDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.LangSelectionDlg_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
