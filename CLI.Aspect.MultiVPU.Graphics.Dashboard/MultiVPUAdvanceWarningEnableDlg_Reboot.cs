/*
 * Lets the user pick one adapter from a caller-supplied list, with a given position preselected,
 * and reports the pick through the index field and the dialog result. The constructor fills the
 * combo box and preselects an entry. Either button copies the current selection into index, sets
 * Yes or No, and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static VELVIVEX.CLI.Component.Dashboard.Shared.DBUI;
using VELVIVEX.LOCALIZATION.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU.Graphics.Dashboard
{
    internal sealed partial class MultiVPUAdvanceWarningEnableDlg_Reboot : Form
    {
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";

        /// <summary>
        /// Starts as indexIn_ and is overwritten with the combo box selection by either button, so
        /// a No answer still carries the current selection.
        /// </summary>
        internal int index;

        internal MultiVPUAdvanceWarningEnableDlg_Reboot(List<string> possibleAdapters_, int indexIn_)
        {
            InitializeComponent();

            LOCALIZATION.Foundation.Private.Localization.Localize(this);

            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            comboBoxSlaves.Items.Clear();
            for (int i = 0; i < possibleAdapters_.Count; i++)
            {
                comboBoxSlaves.Items.Add(possibleAdapters_[i]);
            }
            index = indexIn_;
            // indexIn_ must be a valid position in possibleAdapters_ or -1; any other value makes
            // ComboBox throw ArgumentOutOfRangeException.
            comboBoxSlaves.SelectedIndex = indexIn_;

            DialogResult = DialogResult.No;
            IDBForm.ReSkinPictureBox(pbInfo);
        }

        protected override void Dispose(bool disposing_)
        {
            if (disposing_ && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing_);
        }

        private void Buttons_Click(object sender_, EventArgs e_)
        {
            Button oButton = sender_ as Button;

            try
            {
                // Buttons are told apart by their designer-set Name, so renaming btnYes would send
                // it down the No branch.
                if ("btnYes" == oButton.Name)
                {
                    index = comboBoxSlaves.SelectedIndex;
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    index = comboBoxSlaves.SelectedIndex;
                    DialogResult = DialogResult.No;
                }

                Close();
            }
            catch (Exception oException)
            {
                LogMessages.Exception(oException);
            }
        }
    }
}
