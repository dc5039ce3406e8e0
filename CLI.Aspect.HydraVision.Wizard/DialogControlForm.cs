/*
 * A user control that shows and edits the dialog placement settings held in an SDeskMan object.
 * The wizard hands that object in through either Populate overload, and UpdateUI copies its
 * requested values into the checkbox, the three radio buttons and the display combo box. It
 * enables those controls only when more than one display exists and repositioning is checked. The
 * click and selection handlers write the user's choice back into the same requested values and
 * send the whole object through IAspect.Put. The populating flag stays true while UpdateUI sets
 * controls, so the handlers ignore those programmatic changes.
 */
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
    /// <summary>  Wizard desktop management dialog position settings  </summary>
    public partial class DialogControlForm : UserControl
    {
        IWZAspect iWZAspect = null;
        StringHolder stringHolder = null;
        SDeskMan sDesk = null;
        /// <summary>
        /// True only while UpdateUI is writing to the controls; every handler checks it before
        /// changing sDesk.
        /// </summary>
        bool populating = false;
        /// <summary>
        /// Stays 1 until the two-argument Populate counts the screens, so until then every
        /// placement control is disabled.
        /// </summary>
        int NumberOfDisplays = 1;

        public DialogControlForm(IWZAspect _iWZAspect, StringHolder sh)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);

            populating = false;

            iWZAspect = _iWZAspect;
            stringHolder = sh;
            LoadTooltipResources();
        }

        /// <summary>
        ///   This method is called from the Wizard to destroy this form.
        /// </summary>
        internal void Destroy()
        {
            this.Visible = false;
            this.Hide();
            sDesk = null;
            iWZAspect = null;
        }

        /// <summary>
        ///   This method is called from the Wizard on first load of the feature.
        /// </summary>
        /// <param name="s">  SCCAA object  </param>
        internal void Populate(SDeskMan s, bool showControls)
        {
            // The display count is read only here; the one-argument Populate keeps whatever count
            // was set last.
            NumberOfDisplays = Screen.AllScreens.Length;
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
            // If the object is not an SDeskMan, sDesk becomes null, UpdateUI leaves the controls
            // as they are and the handlers do nothing.
            sDesk = newSAspect as SDeskMan;
            UpdateUI();
            this.Visible = true;
            this.Show();
        }

        private void UpdateUI()
        {
            try
            {
                populating = true;
                if (sDesk != null)
                {
                    bool MultipleDisplays = (NumberOfDisplays > 1);

                    // Prepopulate the monitor combo box with a list of display numbers.
                    cmbDisplayNumber.Items.Clear();
                    // The items are the integers 1 to N, so the combo text reads "1".."N" and the
                    // handlers parse it back to a number.
                    for (int i = 1; i <= NumberOfDisplays; i++)
                    {
                        cmbDisplayNumber.Items.Add(i);
                    }

                    // Get the display number and place in the combo box
                    cmbDisplayNumber.SelectedIndex = sDesk.DialogMonitorNumberFeature.Control.Requested;

                    // Enable or disable the UI
                    chkEnableReposition.Enabled = MultipleDisplays;

                    // Get the state of the checkbox
                    chkEnableReposition.Checked = sDesk.DialogPositionEnabledFeature.Control.Requested;

                    // Get the radio button selection
                    if (sDesk.DialogPositionControlFeature.Control.Requested == 0)
                    {
                        rdShowOnApplication.Checked = true;
                    }
                    else if (1 == sDesk.DialogPositionControlFeature.Control.Requested)
                    {
                        rdShowAtCursor.Checked = true;
                    }
                    else if (sDesk.DialogPositionControlFeature.Control.Requested >= 3)
                    {
                        rdShowOnMonitor.Checked = true;
                    }

                    // Enable/Disable the radio buttons.
                    rdShowOnApplication.Enabled = MultipleDisplays && chkEnableReposition.Checked;
                    rdShowAtCursor.Enabled = MultipleDisplays && chkEnableReposition.Checked;
                    rdShowOnMonitor.Enabled = MultipleDisplays && chkEnableReposition.Checked;

                    // Enable/Disable the monitor number combo box exclusive with the radio button state.
                    cmbDisplayNumber.Enabled = MultipleDisplays && chkEnableReposition.Checked && rdShowOnMonitor.Checked;
                }
                populating = false;
            }
            catch (Exception e)
            {
                // Clearing the flag here keeps the handlers working after a failure, such as a
                // stored index outside the list.
                populating = false;
                LogMessages.Exception(e);
            }
        }

        private void LoadTooltipResources()
        {
            try
            {
                // A failure while adding tooltips is logged, and construction of the control still
                // completes.
                WZUI.IWZForm.AddToolTip(chkEnableReposition, stringHolder.lblstrTTEnableDialog.Text);
                WZUI.IWZForm.AddToolTip(rdShowAtCursor, stringHolder.lblstrTTToCursor.Text);
                WZUI.IWZForm.AddToolTip(rdShowOnApplication, stringHolder.lblstrTTToApplication.Text);
                WZUI.IWZForm.AddToolTip(rdShowOnMonitor, stringHolder.lblstrTTToMonitor.Text);
                WZUI.IWZForm.AddToolTip(cmbDisplayNumber, stringHolder.lblstrTTShowOnMonitor.Text);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private void chkEnableReposition_Click(object sender, EventArgs e)
        {
            if (!populating && (sDesk != null))
            {
                sDesk.DialogPositionEnabledFeature.Control.Requested = chkEnableReposition.Checked;
                // The whole settings object is sent back each time a single value changes.
                sDesk.IAspect.Put(sDesk);
            }
        }

        private void rdShowOnMonitor_Click(object sender, EventArgs e)
        {
            if (!populating && (sDesk != null) && (rdShowOnMonitor.Checked))
            {
                // Worked example: with display 2 selected, the code becomes 2 + 2 = 4, the same
                // value the combo handler writes for that display.
                sDesk.DialogPositionControlFeature.Control.Requested = 2 + Convert.ToInt32(cmbDisplayNumber.Text);
                sDesk.IAspect.Put(sDesk);
            }
        }

        private void rdShowOnApplication_Click(object sender, EventArgs e)
        {
            if (!populating && (sDesk != null) && (rdShowOnApplication.Checked))
            {
                sDesk.DialogPositionControlFeature.Control.Requested = 0;
                sDesk.IAspect.Put(sDesk);
            }
        }

        private void rdShowAtCursor_Click(object sender, EventArgs e)
        {
            if (!populating && (sDesk != null) && (rdShowAtCursor.Checked))
            {
                sDesk.DialogPositionControlFeature.Control.Requested = 1;
                sDesk.IAspect.Put(sDesk);
            }
        }

        private void cmbDisplayNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!populating && (sDesk != null))
            {
                // Worked example: picking "2" stores monitor 1 (zero-based) and placement code 3 +
                // 1 = 4. Changing the display therefore also switches placement to that monitor.
                sDesk.DialogMonitorNumberFeature.Control.Requested = Convert.ToInt32(cmbDisplayNumber.Text)-1;
                sDesk.DialogPositionControlFeature.Control.Requested = 3 + sDesk.DialogMonitorNumberFeature.Control.Requested;
                sDesk.IAspect.Put(sDesk);
            }
        }
    }
}
