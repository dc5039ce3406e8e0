/*
 * Fills the no-preview settings page from the requested values of sRadeon3D and turns user actions
 * back into requests. ArrangeUI sets every control while isEventHandling is true, so the handlers
 * those changes fire return at once. A moving slider only updates its label; trackBarEventHandling
 * writes the request and puts the whole aspect when the slider is released. Several sliders map to
 * enum values reversed or combined, and each mapping in ArrangeUI must stay the inverse of the one
 * in the handler. The profile list, the CrossFire mode and the built-in application search go
 * through the aspect only when it implements IRadeon3DApplicationProfilesAspect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// The page's arrangement from the aspect (Populate) and the handlers its controls are wired to
    /// (NoPreviewForm.5): a slider's label follows it while it moves, and its value is requested when it
    /// is let go; the application profiles and the CrossFire list of the page.
    /// </summary>
    internal sealed partial class NoPreviewForm
    {
        /// <summary>
        /// Write-only; showing or hiding the adaptive AA group is all this property does.
        /// </summary>
        private bool AAAVisible
        {
            set { this.groupBoxAAA.Visible = value; }
        }

        /// <summary>
        /// Sets every group from the requested values of the aspect, and shows only the groups the
        /// driver offers.
        /// </summary>
        private void ArrangeUI()
        {
            // Setting control values below fires the handlers of this page; this flag makes
            // trackBarEventHandling and comboBoxCFM_SelectedIndexChanged return without requesting
            // anything.
            this.isEventHandling = true;
            try
            {
                this.groupBoxAA.Visible = this.isAASupported;
                // The AA controls are arranged only when AA is supported and the set of AA levels
                // is not empty; ArrangeAAA below runs in every case.
                if (this.isAASupported && this.sRadeon3D.AA.AASet.Current.aaSet.Count > 0)
                {
                    if (this.isEQAASupported)
                    {
                        this.ArrangeEQAA();
                    }
                    else
                    {
                        this.ArrangeGenericAA();
                    }
                    this.ArrangeTAA();
                    this.ArrangeMLF();
                    this.ArrangeAAF();
                }
                this.ArrangeAAA();

                this.groupBoxAAMode.Visible = this.isAAModeSupported;
                this.AAModeEnabled = this.sRadeon3D.AAMode.Active;
                // Slider 0 means ASTT is disabled, 2 means ASE is SS, and 1 covers everything
                // else; trackBarEventHandling writes the inverse of this mapping.
                this.trackBarAAMode_NP.Value = this.sRadeon3D.AAMode.ASTTValue.Requested == DE.Disable ? 0 : (this.sRadeon3D.AAMode.ASEValue.Requested == AAMode.SS ? 2 : 1);

                this.groupBoxAF.Visible = this.isAFSupported;
                int[] afSet = this.sRadeon3D.AF.Samples.Set;
                // IndexOf gives -1 when the requested value is not in the set; both -1 and 0 count
                // as "application controlled", so only a positive index turns the slider on.
                int afIndex = Array.IndexOf(afSet, this.sRadeon3D.AF.Samples.Requested);
                this.AFApplication = afIndex <= 0;
                this.AFEnabled = afIndex > 0;
                // For example, if Requested equals Set[2], the slider and userSettings get 2. When
                // the index is -1 or 0, AFSamples keeps its previous value, and the label uses
                // that value.
                if (afIndex > 0)
                {
                    this.AFSamples = afIndex;
                    this.dbNoPreviewController.dbRadeon3DContoller.userSettings.afSamples = afIndex;
                }
                // An AFSamples value past the end of the set gives an empty label instead of an
                // index error.
                this.labelAFSample_NP.Text = afSet.Length > this.AFSamples ? afSet[this.AFSamples] + "X" : string.Empty;
                this.cbHighQualityAF_NP.Visible = this.sRadeon3D.AF.hqControl.isAvailable;
                this.cbHighQualityAF_NP.Checked = this.sRadeon3D.AF.hqControl.Requested == DE.Enable;

                this.groupBoxTL.Visible = this.isTLSupported;
                // The slider runs opposite to the enum: a requested value of 0 puts the slider at
                // 3. The handler converts back with 3 - value.
                this.TLSamples = 3 - (int)this.sRadeon3D.TL.Control.Requested;
                this.TLText = PreviewForm.strPerformanceLevel[this.TLSamples];

                this.groupBoxVS.Visible = this.isVSSupported && this.isOGLSpecificSupported;
                // The VSync slider position is the enum's number itself, and it also indexes
                // strVSync.
                this.VSync = (int)this.sRadeon3D.VS_OGL.Control.Requested;
                this.labelVS_NP.Text = this.strVSync[this.VSync];

                this.groupBoxAI.Visible = this.isAISupported || this.isTFQSupported;
                this.AIDisabled = this.sRadeon3D.CAI.Control.Requested == DEE.Disable;
                this.AIEnabled = !this.AIDisabled;
                // When AI is disabled, AIMode keeps its previous value, so the slider still shows
                // the last mode the user chose.
                if (!this.AIDisabled)
                {
                    this.AIMode = (int)this.sRadeon3D.CAI.Control.Requested;
                    this.dbNoPreviewController.dbRadeon3DContoller.userSettings.aiSettings = this.AIMode;
                }
                // AI slider values start at 1, so the text index is AIMode - 1.
                this.AIText = this.strCatalystAI[this.AIMode - 1];
                this.trackBarTFQ_NP.Visible = this.isTFQSupported;
                this.trackBarTFQ_NP.Value = (int)this.sRadeon3D.TextureFilteringQuality.Control.Requested;
                this.labelTFQLevel_NP.Text = PreviewForm.strTFQLevel[this.trackBarTFQ_NP.Value];
                this.checkBoxSurfaceFormatReplacements_NP.Visible = this.isSurfaceFormatReplacementsSupported;
                this.checkBoxSurfaceFormatReplacements_NP.Checked = this.sRadeon3D.SurfaceFormatReplacements.Control.Requested == DE.Enable;

                this.groupBoxD3D.Visible = this.isGISupported;
                this.checkBoxGI.Checked = this.sRadeon3D.GI_D3D.Control.Requested == DE.Enable;
                this.groupBoxOGL.Visible = this.isTBSupported && this.isOGLSpecificSupported;
                this.checkBoxTB.Checked = this.sRadeon3D.TB_OGL.Control.Requested == DE.Enable;

                this.groupBoxTessellation.Visible = this.isTessellationSupported;
                List<int> levels = this.sRadeon3D.TessellationPerformance.Sets.Current.tessSet;
                // Maximum follows the number of tessellation levels; for an empty list it is 0
                // instead of -1.
                this.trackBarTessellationSamples_NP.Maximum = Math.Max(0, levels.Count - 1);
                // The slider position is the index of the requested level within tessSet.
                this.TessellationSamples = levels.IndexOf(this.sRadeon3D.TessellationPerformance.Samples.Requested);
                this.labelTessellationSamples_NP.Text = levels.Count > 0 ? levels[this.TessellationSamples] + "X" : string.Empty;
                this.cbLanletraCtrl_NP.Checked = this.sRadeon3D.TessellationPerformance.LanletraControl.Requested == DE.Enable;
                this.cbUseAppCtrl_NP.Checked = this.sRadeon3D.TessellationPerformance.UseAppControl.Requested == DE.Enable;
                // The two tessellation checkboxes exclude each other: each is enabled only while
                // the other is unchecked.
                this.TessellationLanletraControlEnabled = !this.cbUseAppCtrl_NP.Checked;
                this.TessellationUseAppControlEnabled = !this.cbLanletraCtrl_NP.Checked;
                this.TessellationSampleEnabled = this.TessellationSampleEnabled;

                this.ArrangeAppProfiles();
                this.groupBoxCFM.Visible = this.sRadeon3D.CrossFireMode.VisibleToPRIRETIA;
            }
            finally
            {
                // Runs even if arranging throws, so the page's handlers are never left switched
                // off.
                this.isEventHandling = false;
            }
        }

        /// <summary>
        /// Lists the applications that have a 3D profile.
        /// </summary>
        private void ArrangeAppProfiles()
        {
            this.groupBoxAppProfile.Visible = this.sRadeon3D.Application3DList.VisibleToPRIRETIA;
            // Rebuilds the list from scratch so that repeated calls do not duplicate entries.
            this.comboBoxAppProfileList.Items.Clear();
            foreach (Application3D application in this.sRadeon3D.Application3DList.AppList.Current.Application3DProfiles)
            {
                // A null path or file name counts as empty; with an empty path, Combine gives just
                // the file name.
                this.comboBoxAppProfileList.Items.Add(Path.Combine(application.Path ?? string.Empty, application.FileName ?? string.Empty));
            }
            // Saving needs a chosen application, so the button is enabled only when the list has
            // entries, and the first entry is selected.
            this.button_SaveProfile.Enabled = this.comboBoxAppProfileList.Items.Count > 0;
            if (this.comboBoxAppProfileList.Items.Count > 0)
            {
                this.comboBoxAppProfileList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The label of a slider shows the level it is moved to.
        /// </summary>
        private void scrollBar_Scroll(object sender, EventArgs e)
        {
            // All sliders share this handler; it changes labels only, and values are requested
            // when the slider is released.
            TrackBar trackBar = (TrackBar)sender;
            // The AA and AF branches check the position against the length of their list, because
            // the designer's fixed ranges can exceed it.
            if (trackBar == this.trackBarAASamples_NP && trackBar.Value < this.DisplayAASet.Count)
            {
                this.labelAASample_NP.Text = this.DisplayAASet[trackBar.Value];
            }
            else if (trackBar == this.trackBarAFSamples_NP && trackBar.Value < this.sRadeon3D.AF.Samples.Set.Length)
            {
                this.labelAFSample_NP.Text = this.sRadeon3D.AF.Samples.Set[trackBar.Value] + "X";
            }
            else if (trackBar == this.trackbarMipmap_NP)
            {
                this.TLText = PreviewForm.strPerformanceLevel[trackBar.Value];
            }
            else if (trackBar == this.trackBarVS_NP)
            {
                this.labelVS_NP.Text = this.strVSync[trackBar.Value];
            }
            else if (trackBar == this.trackBarAI_NP)
            {
                // Same offset as in ArrangeUI: AI positions start at 1.
                this.AIText = this.strCatalystAI[trackBar.Value - 1];
            }
            else if (trackBar == this.trackBarTFQ_NP)
            {
                this.labelTFQLevel_NP.Text = PreviewForm.strTFQLevel[trackBar.Value];
            }
            else if (trackBar == this.trackBarAAMode_NP)
            {
                this.labelAAMode_NP.Text = this.strAAMode[trackBar.Value];
            }
        }

        private void trackBarNP_MouseUp(object sender, MouseEventArgs e)
        {
            // A mouse release on any slider goes through the common handler below.
            this.trackBarEventHandling(sender, e);
        }

        /// <summary>
        /// Requests the level a slider was let go at, then puts the whole aspect once.
        /// </summary>
        private void trackBarEventHandling(object sender, EventArgs e)
        {
            // Releases caused by ArrangeUI setting the sliders must not be sent back as requests.
            if (this.isEventHandling)
            {
                return;
            }

            TrackBar trackBar = (TrackBar)sender;
            int value = trackBar.Value;
            if (trackBar == this.trackBarAASamples_NP)
            {
                this.SetAASample(value);
            }
            else if (trackBar == this.trackBarAFSamples_NP)
            {
                // Requests the sample count at that slider position and stores the position itself
                // in userSettings.
                this.sRadeon3D.AF.Samples.Requested = this.sRadeon3D.AF.Samples.Set[value];
                this.dbNoPreviewController.dbRadeon3DContoller.userSettings.afSamples = value;
            }
            else if (trackBar == this.trackbarMipmap_NP)
            {
                // Inverse of ArrangeUI's 3 - value mapping: slider 3 requests 0.
                this.sRadeon3D.TL.Control.Requested = (HQPH)(3 - value);
            }
            else if (trackBar == this.trackBarVS_NP)
            {
                this.sRadeon3D.VS_OGL.Control.Requested = (OPQO)value;
            }
            else if (trackBar == this.trackBarAI_NP)
            {
                this.sRadeon3D.CAI.Control.Requested = (DEE)value;
                this.dbNoPreviewController.dbRadeon3DContoller.userSettings.aiSettings = value;
            }
            else if (trackBar == this.trackBarTFQ_NP)
            {
                this.sRadeon3D.TextureFilteringQuality.Control.Requested = (TFQ_HQP)value;
            }
            else if (trackBar == this.trackBarSSAAA_NP)
            {
                // This slider is reversed as well: position 0 requests 2, and position 1 requests
                // 1.
                this.sRadeon3D.AAA.SSAAALevel.Requested = (SSAAA)(2 - value);
            }
            else if (trackBar == this.trackBarMSAAA_NP)
            {
                this.sRadeon3D.AAA.MSAAALevel.Requested = (MSAAA)value;
            }
            else if (trackBar == this.trackBarAAMode_NP)
            {
                // Position 0 gives Disable, Disabled and MS; 1 gives Enable, Quality and MS; 2
                // gives Enable, Quality and SS. ArrangeUI reads this back through ASTT and ASE.
                this.sRadeon3D.AAMode.ASTTValue.Requested = value == 0 ? DE.Disable : DE.Enable;
                this.sRadeon3D.AAMode.ASDValue.Requested = value == 0 ? SSAAA.Disabled : SSAAA.Quality;
                this.sRadeon3D.AAMode.ASEValue.Requested = value == 2 ? AAMode.SS : AAMode.MS;
            }
            else if (trackBar == this.trackBarTessellationSamples_NP)
            {
                this.sRadeon3D.TessellationPerformance.Samples.Requested = this.sRadeon3D.TessellationPerformance.Sets.Current.tessSet[value];
            }

            // This runs after any branch, so even a slider matched by none of them leads to one
            // Put of the whole aspect.
            this.SetMainControl();
            this.sRadeon3D.IAspect.Put(this.sRadeon3D);
        }

        /// <summary>
        /// Saves the settings the page shows into the profile of the chosen application.
        /// </summary>
        private void buttonSaveProfile_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is chosen, and then nothing is saved.
            string application = this.comboBoxAppProfileList.SelectedItem as string;
            IRadeon3DApplicationProfilesAspect profiles = this.sRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;
            if (!string.IsNullOrEmpty(application) && profiles != null)
            {
                profiles.Update3DApplicationProfile(application);
            }
        }

        /// <summary>
        /// The CrossFire mode chosen for all applications without a profile of their own.
        /// </summary>
        private void comboBoxCFM_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 after the list is cleared or loses its selection; that case
            // requests nothing.
            if (this.isEventHandling || this.comboBoxCFM.SelectedIndex < 0)
            {
                return;
            }
            List<int> modes = this.sRadeon3D.CrossFireMode.CrossFireMode_PredefinedModesSet.Current.CrossFireModes;
            // Combo positions match the order of the predefined modes. A position past the list is
            // ignored, and Put runs only when a mode was requested.
            if (this.comboBoxCFM.SelectedIndex < modes.Count)
            {
                this.sRadeon3D.CrossFireMode.CrossFireMode_Control.Requested = (PredefinedCrossFireMode)modes[this.comboBoxCFM.SelectedIndex];
                this.sRadeon3D.IAspect.Put(this.sRadeon3D);
            }
        }

        /// <summary>
        /// Shows the built-in applications whose name contains the text searched for.
        /// </summary>
        private void textBoxCFMSearch_TextChanged(object sender, EventArgs e)
        {
            // Italic marks the grey prompt, so putting the prompt in does not start a search. For
            // this to work, LostFocus sets the font before the text.
            if (this.isEventHandling || this.textBoxCFMSearch.Font.Italic)
            {
                return;
            }
            IRadeon3DApplicationProfilesAspect profiles = this.sRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;
            // The list is cleared before the aspect is checked, so it stays empty when the aspect
            // offers no built-in applications.
            this.listViewCFMSearch.Items.Clear();
            if (profiles == null)
            {
                return;
            }
            foreach (BuiltIn3DApplication application in profiles.GetBuiltIn3DApplications())
            {
                // The row shows the friendly name, falling back to the file name and then to
                // empty.
                string name = application.FriendlyName ?? application.FileName ?? string.Empty;
                // A case-insensitive "contains" test; empty text matches every application, so
                // clearing the box in GotFocus lists them all.
                if (name.IndexOf(this.textBoxCFMSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    ListViewItem item = new ListViewItem(new[] { name, application.FileName });
                    // The row keeps the application object itself, not just its names.
                    item.Tag = application;
                    this.listViewCFMSearch.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// The search box holds a grey prompt until it is entered, and again when it is left empty.
        /// </summary>
        private void textBoxCFMSearch_GotFocus(object sender, EventArgs e)
        {
            if (this.textBoxCFMSearch.Font.Italic)
            {
                // The font becomes regular before the text is cleared, so the TextChanged raised
                // by clearing runs a real search.
                this.textBoxCFMSearch.Font = new System.Drawing.Font(this.textBoxCFMSearch.Font, System.Drawing.FontStyle.Regular);
                this.textBoxCFMSearch.ForeColor = System.Drawing.SystemColors.WindowText;
                this.textBoxCFMSearch.Text = string.Empty;
            }
        }

        private void textBoxCFMSearch_LostFocus(object sender, EventArgs e)
        {
            if (this.textBoxCFMSearch.Text.Length == 0)
            {
                // The font turns italic before the prompt text is set, so TextChanged ignores the
                // prompt.
                this.textBoxCFMSearch.Font = new System.Drawing.Font(this.textBoxCFMSearch.Font, System.Drawing.FontStyle.Italic);
                this.textBoxCFMSearch.ForeColor = System.Drawing.Color.Gray;
                this.textBoxCFMSearch.Text = DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.PredefinedTableSearch);
            }
        }

        /// <summary>
        /// A click on a column sorts by it, the other way round on a second click.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // A click on the same column reverses the order; a click on a new column sorts it
            // ascending.
            if (e.Column == this.cfmListViewSorter.SortColumn)
            {
                this.cfmListViewSorter.Order = this.cfmListViewSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            }
            else
            {
                this.cfmListViewSorter.SortColumn = e.Column;
                this.cfmListViewSorter.Order = SortOrder.Ascending;
            }
            // Sort applies the column and order just set on cfmListViewSorter.
            this.listViewCFMSearch.Sort();
        }
    }
}
