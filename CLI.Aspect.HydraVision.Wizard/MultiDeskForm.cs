/*
 * Edits the multi-desktop settings of one aspect object: the constructor fills the desktop-count
 * list with 2 to MaxDeskCount and registers tooltips, and Populate stores an SMDProp and copies
 * its requested values into the controls through UpdateUI. Each click or selection handler writes
 * one requested value back into that object and calls its IAspect.Put. The populating flag and a
 * null check on sMD make the handlers do nothing while UpdateUI runs, before Populate and after
 * Destroy.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
    public partial class MultiDeskForm : UserControl
    {
        #region Variable Declarations

        /// <summary>
        /// The combo box offers counts 2 to this value, which is 8 entries, so a list index always
        /// equals the desk count minus 2.
        /// </summary>
        static readonly int MaxDeskCount = 9;
        private IWZAspect iWZAspect;	//our direct communication to the parent dialog

        private StringHolder stringHolder;		//The default string space holder


        /// <summary>
        /// The aspect being edited. It is null until Populate runs and again after Destroy.
        /// </summary>
        private SMDProp sMD;
        /// <summary>
        /// Set to true only while UpdateUI writes to the controls, so handlers do not send back
        /// values just read from sMD.
        /// </summary>
        private bool populating;

        #endregion
        #region Constructor
        // Constructor
        internal MultiDeskForm(IWZAspect _iWZAspect, StringHolder sh)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            populating = false;

            iWZAspect = _iWZAspect;
            stringHolder = sh;
            // Runs after stringHolder is assigned, because the tooltip texts are read from it.
            LoadTooltipResources();

            IWZForm iForm = WZUI.IWZForm;
            iForm.ReSkinPictureBox(pictureBox1);

            cmbUsedDeskNumber.Items.Clear();
            for (int i = 2; i <= MaxDeskCount; ++i)
            {
                cmbUsedDeskNumber.Items.Add(i);
            }
        }
        #endregion

        #region Public/Protected Methods

        // Method to close and release this form if ever necessary
        internal void Destroy()
        {
            Visible = false;
            Hide();

            sMD = null;
            iWZAspect = null;
        }

        // Method to populate this form with a specified multi-desk aspect
        internal void Populate(SMDProp s, bool showControls)
        {
            sMD = s;
            UpdateUI();

            Visible = showControls;
            BringToFront();
            Show();
        }

        internal void Populate(SCCAA newSAspect)
        {
            // With the "as" cast, any aspect that is not an SMDProp leaves sMD null. UpdateUI then
            // changes nothing and the handlers stay inactive.
            sMD = newSAspect as SMDProp;
            UpdateUI();

            Visible = true;
            Show();
        }
        #endregion
        #region Private Methods
        // Update the UI
        private void UpdateUI()
        {
            try
            {
                populating = true;
                if (sMD != null)
                {
                    chkMouseWheel.Checked = sMD.MousewheelFeature.Control.Requested;
                    chkPreserveSettings.Checked = sMD.PreserveSettingsFeature.Control.Requested;
                    chkShowTrayIcon.Checked = sMD.ShowIconFeature.Control.Requested;
                    // For example, a count of 4 gives index 2, which selects item 4. A count of 10
                    // gives index 8, which is past the last index of 7, so it throws; the
                    // exception is caught and logged below.
                    cmbUsedDeskNumber.SelectedIndex = (int)sMD.DeskCountFeature.Control.Requested - 2;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            finally
            {
                // Runs in finally so that an exception in the copy cannot leave the handlers
                // permanently disabled.
                populating = false;
            }
        }

        // Load resources for the tooltips for these controls
        private void LoadTooltipResources()
        {
            // If a tooltip fails, the error is logged and construction continues.
            try
            {
                WZUI.IWZForm.AddToolTip(cmbUsedDeskNumber, stringHolder.lblstrTTNumberDesktops.Text);
                WZUI.IWZForm.AddToolTip(chkMouseWheel, stringHolder.lblstrTTMouseWheel.Text);
                WZUI.IWZForm.AddToolTip(chkPreserveSettings, stringHolder.lblstrTTPreserveDisplaySettings.Text);
                WZUI.IWZForm.AddToolTip(chkShowTrayIcon, stringHolder.lblstrTTShowIcon.Text);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        #endregion
        #region Private Event Handlers
        // The mouse wheel check has been clicked
        private void chkMouseWheel_Click(object sender, EventArgs e)
        {
            if (!populating && sMD != null)
            {
                sMD.MousewheelFeature.Control.Requested = chkMouseWheel.Checked;
                // The whole aspect is put back after every single change.
                sMD.IAspect.Put(sMD);
            }
        }

        // The preserve settings check has been clicked
        private void chkPreserveSettings_Click(object sender, EventArgs e)
        {
            if (!populating && sMD != null)
            {
                sMD.PreserveSettingsFeature.Control.Requested = chkPreserveSettings.Checked;
                sMD.IAspect.Put(sMD);
            }
        }

        // The show tray icon check has been clicked
        private void chkShowTrayIcon_Click(object sender, EventArgs e)
        {
            if (!populating && sMD != null)
            {
                sMD.ShowIconFeature.Control.Requested = chkShowTrayIcon.Checked;
                sMD.IAspect.Put(sMD);
            }
        }

        // The number of used desktops has been changed
        private void cmbUsedDeskNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!populating && sMD != null)
            {
                // In DropDownList style the Text is the selected item's number, for example "5".
                // The range check keeps counts outside 2 to 9 from being stored.
                int tmpReq = Convert.ToInt32(cmbUsedDeskNumber.Text);
                if (tmpReq >= 2 && tmpReq <= MaxDeskCount)
                {
                    sMD.DeskCountFeature.Control.Requested = tmpReq;
                    sMD.IAspect.Put(sMD);
                }
            }
        }
        #endregion
    }
}
