using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using System;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
    /// <summary>  Wizard desktop management application position and size settings  </summary>
    public partial class PreserveAppPosSizeForm : UserControl
    {
        IWZAspect iWZAspect = null;
        StringHolder stringHolder = null;
        SDeskMan sDesk = null;
        /// <summary>
        /// True while UpdateUI sets the checkbox, so the click handler does not save that value
        /// back.
        /// </summary>
        bool populating = false;

        internal PreserveAppPosSizeForm(IWZAspect _iWZAspect, StringHolder sh)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);

            populating = false;

            iWZAspect = _iWZAspect;
            stringHolder = sh;
            // Must run after stringHolder is assigned, because it supplies the tooltip text.
            LoadTooltipResources();
            WZUI.IWZForm.ReSkinPictureBox(pbPreserveAppPosSize);
        }

        /// <summary>
        ///   This method is called from the Wizard to destroy this form.
        /// </summary>
        internal void Destroy()
        {
            this.Visible = false;
            this.Hide();
            // With sDesk null, the click handler skips saving.
            sDesk = null;
            iWZAspect = null;
        }

        /// <summary>
        ///   This method is called from the Wizard on first load of the feature.
        /// </summary>
        /// <param name="s">  SCCAA object  </param>
        internal void Populate(SDeskMan s, bool showControls)
        {
            sDesk = s;
            UpdateUI();
            this.Visible = showControls;
            this.BringToFront();
            this.Show();
        }

        /// <summary>
        ///   This method is called from the Wizard to update the interface
        /// </summary>
        /// <param name="newSAspect">  SCCAA object  </param>
        internal void Populate(SCCAA newSAspect)
        {
            // A settings object of another type gives null, and UpdateUI then leaves the checkbox
            // unchanged.
            sDesk = newSAspect as SDeskMan;
            UpdateUI();
            this.Visible = true;
            this.Show();
        }

        private void UpdateUI()
        {
            try
            {
                // Set before the checkbox is written and cleared after, so the programmatic change
                // is never saved.
                populating = true;
                if (sDesk != null)
                {
                    chkPreserveAppPostSize.Checked = sDesk.PreserveAPSFeature.Control.Requested;
                }
                populating = false;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private void LoadTooltipResources()
        {
            try
            {
                WZUI.IWZForm.AddToolTip(chkPreserveAppPostSize, stringHolder.lblstrTTEnablePreserveAPS.Text);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private void chkPreserveAppPostSize_Click(object sender, EventArgs e)
        {
            if (!populating && (sDesk != null))
            {
                // Every user click is written and saved through the aspect at once.
                sDesk.PreserveAPSFeature.Control.Requested = chkPreserveAppPostSize.Checked;
                sDesk.IAspect.Put(sDesk);
            }
        }
    }
}
