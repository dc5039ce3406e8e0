/*
 * A settings panel for a grid feature, with two checkboxes and nine preset-layout buttons, plus a
 * highlight picture box placed behind the chosen preset. Populate stores a SHydraGrid state object
 * and calls UpdateUI, which copies its requested values into the controls while the populating
 * flag is set. The click handlers work the other way: they write the user's choice into that same
 * object and send the whole object back through its IAspect.Put. Until Populate supplies a
 * non-null object, and again after Destroy clears it, every handler does nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;

using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;

using VELVIVEX.CLI.Caste.HydraVision.Shared;

using VELVIVEX.ResourceManagement.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
    public partial class GridForm : UserControl
    {
        IWZAspect iWZAspect;
        /// <summary>
        /// Source of the tooltip texts read by LoadTooltipResources; it must be set before that
        /// method runs.
        /// </summary>
        StringHolder stringHolder = null;
        /// <summary>
        /// State object shared by UpdateUI and all click handlers; null before Populate, after
        /// Destroy, or when Populate receives an SCCAA that is not a SHydraGrid.
        /// </summary>
        SHydraGrid sHydraGrid;
        /// <summary>
        /// Set to true by UpdateUI while it writes into the controls; each click handler checks it
        /// first and does nothing while it is true.
        /// </summary>
        bool populating = false;

        internal GridForm(IWZAspect _iWZAspect, StringHolder sh)
        {
            // Controls must exist before ResourceManager.ApplyResources can set their properties,
            // so InitializeComponent runs first.
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            populating = false;
            this.iWZAspect = _iWZAspect;
            this.stringHolder = sh;

            // Called only after stringHolder is assigned, because the tooltip texts come from it.
            LoadTooltipResources();

            IWZForm iWZForm = WZUI.IWZForm;
            // The wizard form reskins pictureBox1 here; pictureBoxBlue is not passed and keeps its
            // designer image.
            iWZForm.ReSkinPictureBox(pictureBox1);
        }
        internal void Destroy()
        {
            // Clearing sHydraGrid and iWZAspect below makes any later click fall through the null
            // checks without sending anything.
            this.Visible = false;
            this.Hide();
            sHydraGrid = null;
            iWZAspect = null;
            WZ_StepHVGrid.Cleanup();
        }

        internal void Populate(SHydraGrid s, bool showControls)
        {
            // The object is stored before UpdateUI runs, since UpdateUI reads the field rather
            // than a parameter.
            this.sHydraGrid = s;
            UpdateUI();
            // showControls sets the visibility first, and then the panel is raised above its
            // sibling controls.
            this.Visible = showControls;
            this.BringToFront();
            this.Show();
        }
        internal void Populate(SCCAA newSAspect)
        {
            // The as cast yields null for any SCCAA that is not a SHydraGrid; UpdateUI then leaves
            // the controls unchanged and the handlers stay inactive.
            this.sHydraGrid = newSAspect as SHydraGrid;
            UpdateUI();
            this.Visible = true;
            this.Show();
        }

        private void UpdateUI()
        {
            try
            {
                populating = true;

                // With no state object, the controls keep their current values and the flag is
                // simply cleared again.
                if (null != sHydraGrid)
                {
                    chkShowGridMoving.Checked = sHydraGrid.ShowGridFeature.Control.Requested;
                    chkShowIconOnTray.Checked = sHydraGrid.ShowIconFeature.Control.Requested;

                    // The requested preset is compared with each layout value in turn, and the
                    // highlight is moved to sit 6 pixels above and to the left of the matching
                    // button so that it frames it. For example, a button at (100, 50) puts the
                    // highlight at (94, 44). If no layout matches, the highlight stays where it
                    // was.
                    int prl = sHydraGrid.PresetLayoutFeature.Control.Requested;
                    if ((int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_HORIZONTAL == prl)
                        pictureBoxBlue.Location = new Point(btnGridHorizontal.Left-6, btnGridHorizontal.Top-6);
                    if ((int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_VERTICAL == prl)
                        pictureBoxBlue.Location = new Point(btnGridVertical.Left - 6, btnGridVertical.Top - 6);
                    if ((int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_2SQUARELEFT == prl)
                        pictureBoxBlue.Location = new Point(btnGrid2SquareLeft.Left - 6, btnGrid2SquareLeft.Top - 6);
                    if ((int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_2SQUARERIGHT == prl)
                        pictureBoxBlue.Location = new Point(btnGrid2SquareRight.Left - 6, btnGrid2SquareRight.Top - 6);
                    if ((int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_2SQUARETOP == prl)
                        pictureBoxBlue.Location = new Point(btnGrid2SquareTop.Left - 6, btnGrid2SquareTop.Top - 6);
                    if ((int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_2SQUAREBOTTOM == prl)
                        pictureBoxBlue.Location = new Point(btnGrid2SquareBottom.Left - 6, btnGrid2SquareBottom.Top - 6);
                    if ((int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_3HORIZONTAL == prl)
                        pictureBoxBlue.Location = new Point(btnGrid3Horizontal.Left - 6, btnGrid3Horizontal.Top - 6);
                    if ((int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_3VERTICAL == prl)
                        pictureBoxBlue.Location = new Point(btnGrid3Vertical.Left - 6, btnGrid3Vertical.Top - 6);
                    if ((int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_4PANE == prl)
                        pictureBoxBlue.Location = new Point(btnGrid4Pane.Left - 6, btnGrid4Pane.Top - 6);
                }
                populating = false;
            }
            catch (Exception e)
            {
                // Exceptions are only logged, so a failure here leaves the panel on screen, partly
                // updated.
                LogMessages.Exception(e);
            }
        }

        private void LoadTooltipResources()
        {
            try
            {
                // Tooltips go through the wizard form's AddToolTip; any exception, such as one
                // from a null stringHolder, is logged and swallowed.
                WZUI.IWZForm.AddToolTip(chkShowGridMoving, stringHolder.lblstrTTShowHydraGridWhileMoving.Text);
                WZUI.IWZForm.AddToolTip(chkShowIconOnTray, stringHolder.lblstrTTShowGridIcon.Text);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private void chkShowIconOnTray_Click(object sender, EventArgs e)
        {
            if (!populating)
            {
                if (null != sHydraGrid)
                {
                    // The object is sent only when the checkbox differs from the stored request,
                    // so clicking without a change in state sends nothing.
                    if (sHydraGrid.ShowIconFeature.Control.Requested != chkShowIconOnTray.Checked)
                    {
                        sHydraGrid.ShowIconFeature.Control.Requested = chkShowIconOnTray.Checked;
                        sHydraGrid.IAspect.Put(sHydraGrid);
                    }
                }
            }
        }

        private void chkShowGridMoving_Click(object sender, EventArgs e)
        {
            if (!populating)
            {
                if (null != sHydraGrid)
                {
                    // This follows the same rule as the tray icon checkbox: the object is updated
                    // and sent only when the stored value differs.
                    if (sHydraGrid.ShowGridFeature.Control.Requested != chkShowGridMoving.Checked)
                    {
                        sHydraGrid.ShowGridFeature.Control.Requested = chkShowGridMoving.Checked;
                        sHydraGrid.IAspect.Put(sHydraGrid);
                    }
                }
            }
        }

        /// <summary>
        /// Each layout button records its preset and sends the object on every click, even when
        /// that preset is already the one requested. The highlight is not moved here; it moves only
        /// when UpdateUI runs again through Populate.
        /// </summary>
        private void btnGridVertical_Click(object sender, EventArgs e)
        {
            if (!populating)
            {
                if (null != sHydraGrid)
                {
                    sHydraGrid.PresetLayoutFeature.Control.Requested = (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_VERTICAL;
                    sHydraGrid.IAspect.Put(sHydraGrid);
                }
            }
        }
        private void btnGridHorizontal_Click(object sender, EventArgs e)
        {
            if (!populating)
            {
                if (null != sHydraGrid)
                {
                    sHydraGrid.PresetLayoutFeature.Control.Requested = (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_HORIZONTAL;
                    sHydraGrid.IAspect.Put(sHydraGrid);
                }
            }
        }
        /// <summary>
        /// The remaining layout handlers below differ only in the preset value they store before
        /// Put.
        /// </summary>
        private void btnGrid2SquareLeft_Click(object sender, EventArgs e)
        {
            if (!populating)
            {
                if (null != sHydraGrid)
                {
                    sHydraGrid.PresetLayoutFeature.Control.Requested = (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_2SQUARELEFT;
                    sHydraGrid.IAspect.Put(sHydraGrid);
                }
            }
        }

        private void btnGrid2SquareRight_Click(object sender, EventArgs e)
        {
            if (!populating)
            {
                if (null != sHydraGrid)
                {
                    sHydraGrid.PresetLayoutFeature.Control.Requested = (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_2SQUARERIGHT;
                    sHydraGrid.IAspect.Put(sHydraGrid);
                }
            }
        }
        private void btnGrid2SquareTop_Click(object sender, EventArgs e)
        {
            if (!populating)
            {
                if (null != sHydraGrid)
                {
                    sHydraGrid.PresetLayoutFeature.Control.Requested = (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_2SQUARETOP;
                    sHydraGrid.IAspect.Put(sHydraGrid);
                }
            }
        }
        private void btnGrid2SquareBottom_Click(object sender, EventArgs e)
        {
            if (!populating)
            {
                if (null != sHydraGrid)
                {
                    sHydraGrid.PresetLayoutFeature.Control.Requested = (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_2SQUAREBOTTOM;
                    sHydraGrid.IAspect.Put(sHydraGrid);
                }
            }
        }
        private void btnGrid3Horizontal_Click(object sender, EventArgs e)
        {
            if (!populating)
            {
                if (null != sHydraGrid)
                {
                    sHydraGrid.PresetLayoutFeature.Control.Requested = (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_3HORIZONTAL;
                    sHydraGrid.IAspect.Put(sHydraGrid);
                }
            }
        }
        private void btnGrid3Vertical_Click(object sender, EventArgs e)
        {
            if (!populating)
            {
                if (null != sHydraGrid)
                {
                    sHydraGrid.PresetLayoutFeature.Control.Requested = (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_3VERTICAL;
                    sHydraGrid.IAspect.Put(sHydraGrid);
                }
            }
        }
        /// <summary>
        /// The 4-pane handler stores LAYOUT_4PANE and sends the object, following the same guards
        /// as the other layout handlers.
        /// </summary>
        private void btnGrid4Pane_Click(object sender, EventArgs e)
        {
            if (!populating)
            {
                if (null != sHydraGrid)
                {
                    sHydraGrid.PresetLayoutFeature.Control.Requested = (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_4PANE;
                    sHydraGrid.IAspect.Put(sHydraGrid);
                }
            }
        }

    }
}
