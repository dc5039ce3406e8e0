/*
 * A modal drop-down dialog that lists the given adapter names, preselects one by position and
 * reports which one the user picked. The constructor builds the controls, fills the list, and sets
 * the default result to No. Both buttons share one click handler. It copies the current selection
 * into index, sets the result to Yes only for OK, and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static VELVIVEX.CLI.Component.Dashboard.Shared.DBUI;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Dashboard
{
    sealed class MultiVPUAdvanceWarningEnableDlg : Form
    {
        private Button btnCancel;
        private Button btnOK;
        private Label lbWarningMessage1;
        private Label lbWarningMessage2;
        private Label lbWarningMessage3;
        private ComboBox comboBoxSlaves;
        private PictureBox pbInfo;
        private Container components;

        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        /// <summary>
        /// Starts as the constructor's index and is overwritten with the list's SelectedIndex
        /// whenever either button is clicked.
        /// </summary>
        internal int index;
        internal MultiVPUAdvanceWarningEnableDlg(List<string> possibleAdapters_, int indexIn_)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);

            this.Icon = Brandings.GetIcon(MultiVPUAdvanceWarningEnableDlg.BRANDING_ICON_PACKAGE, MultiVPUAdvanceWarningEnableDlg.BRANDING_ICON_FILE_NAME);
            comboBoxSlaves.Items.Clear();
            for (int i = 0; i < possibleAdapters_.Count; i++)
            {
                comboBoxSlaves.Items.Add( possibleAdapters_[i]);
            }
            index = indexIn_;
            // Must be -1 or within the list's bounds, or ComboBox throws; with three adapters,
            // values 0 to 2 work.
            comboBoxSlaves.SelectedIndex = indexIn_;
            // Stays No unless OK is pressed.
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
        private void Buttons_Click(object sender_, EventArgs e_)
        {
            Button button = sender_ as Button;
            try
            {
                if ("btnOK" == button.Name)
                {
                    index = comboBoxSlaves.SelectedIndex;
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    // Index is updated here too, so only DialogResult tells the caller which
                    // button was pressed.
                    index = comboBoxSlaves.SelectedIndex;
                    DialogResult = DialogResult.No;
                }
                Close();
            }
            catch (Exception ex_)
            {
                LogMessages.Exception(ex_);
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiVPUAdvanceWarningEnableDlg));
            this.pbInfo = new PictureBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lbWarningMessage1 = new Label();
            this.lbWarningMessage2 = new Label();
            this.comboBoxSlaves = new ComboBox();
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
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.Buttons_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.Buttons_Click);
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
            // comboBoxSlaves
            // 
            resources.ApplyResources(this.comboBoxSlaves, "comboBoxSlaves");
            this.comboBoxSlaves.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSlaves.Name = "comboBoxSlaves";
            // 
            // lbWarningMessage3
            // 
            this.lbWarningMessage3.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage3, "lbWarningMessage3");
            this.lbWarningMessage3.Name = "lbWarningMessage3";
            // 
            // MultiVPUAdvanceWarningEnableDlg
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lbWarningMessage3);
            this.Controls.Add(this.comboBoxSlaves);
            this.Controls.Add(this.lbWarningMessage2);
            this.Controls.Add(this.pbInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbWarningMessage1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiVPUAdvanceWarningEnableDlg";
            ((ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);
        }
   }
}
