/*
 * Turns user changes on the no-preview Radeon 3D page into requested values on sRadeon3D and
 * pushes the whole object through sRadeon3D.IAspect.Put. The combo box and check box handlers
 * share one pattern. They return at once while isEventHandling is set, pick a case by the sender's
 * Name, set Requested fields and the page's enabled flags, then call SetMainControl before Put.
 * Saved user settings on dbNoPreviewController.dbRadeon3DContoller supply indices for restoring
 * AA, AF, AI and TAA values when a feature is turned back on. SetAASample and the TAA check box
 * write those settings back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    internal sealed partial class NoPreviewForm : UserControl, IDBPageForm
    {
        void comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // While isEventHandling is true, nothing is requested and Put is not called, so
            // selection changes made in that state leave sRadeon3D untouched.
            if (isEventHandling)
            {
                return;
            }

            Int32 i;
            var comboBox = (ComboBox)sender;
            Int32 index = 0;
            String strAASettings;

            // A name that matches no case still reaches SetMainControl and Put below, with no
            // field changed.
            switch (comboBox.Name)
            {
                case ("comboBoxAAFilter_NP"):
                    // Scans every entry without breaking, so if several entries share the selected
                    // name the last one wins; if none matches, Filter.Requested keeps its old
                    // value.
                    for (i = 0; i < sRadeon3D.AAF.ValueSet.Current.ValueSet.Count; i++)
                    {
                        if (sRadeon3D.AAF.ValueSet.Current.ValueSet[i].filterName.Equals(comboBox.SelectedItem))
                        {
                            // The filter value is requested in its string form.
                            sRadeon3D.AAF.Filter.Requested = sRadeon3D.AAF.ValueSet.Current.ValueSet[i].filterValue.ToString();
                        }
                    }

                    break;

                case ("comboBoxAASettingsType_NP"):
                    // index stays 0 here, so entries 0, 1 and 2 of PreviewForm.strAASettingsType
                    // are the three modes compared below.
                    strAASettings = comboBoxAASettingsType_NP.SelectedItem.ToString();
                    if (!string.IsNullOrEmpty(strAASettings))
                    {
                        // First mode: AA samples 0 with no EQAA coverage, and AA control handed to
                        // the application.
                        if (PreviewForm.strAASettingsType[index] == strAASettings)
                        {
                            AAEnabled = false;
                            sRadeon3D.AA.Samples.Requested = 0;
                            sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                            sRadeon3D.AA.Control.Requested = OAO.App;
                        }
                        else if (PreviewForm.strAASettingsType[index + 1] == strAASettings)
                        {
                            AAEnabled = false;
                            sRadeon3D.AA.Samples.Requested = 0;
                            sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.Enhance;
                            sRadeon3D.AA.Control.Requested = OAO.App;
                        }
                        else if (PreviewForm.strAASettingsType[index + 2] == strAASettings)
                        {
                            AAEnabled = true;
                            if (dbNoPreviewController.dbRadeon3DContoller.userSettings.aaSamples > DisplayAASet.Count - 1)
                            {
                                SetAASample(DisplayAASet.Count - 1);
                            }
                            else
                            {
                                SetAASample(dbNoPreviewController.dbRadeon3DContoller.userSettings.aaSamples);
                            }

                            // Set after SetAASample, which also requests OAO.On, so the
                            // control ends up page-driven whichever branch ran.
                            sRadeon3D.AA.Control.Requested = OAO.On;
                        }
                        else
                        {
                            // Unknown text is only logged; the AF request below still runs.
                            LogMessages.LogError("Invalid entriy in comboBoxAASettingsType_NP");
                        }

                        //Important Note: If we move from Customized to System Controlled, then Aniosotropic Filtering must be in Application controlled state
                        sRadeon3D.AF.Control.Requested = APQ.App;
                    }
                    else
                    {
                        LogMessages.LogError("No item is selected in comboBoxAASettingsType_NP");
                    }

                    break;
                case ("comboBoxAAA_NP"):
                    // Two separate ifs, not else-if: text matching neither entry leaves the
                    // requested method unchanged.
                    if (comboBoxAAA_NP.Text == strAAAMethod[0])
                    {
                        sRadeon3D.AAA.AAAMethod.Requested = AAAMethod.MultiSample;
                    }

                    if (comboBoxAAA_NP.Text == strAAAMethod[1])
                    {
                        sRadeon3D.AAA.AAAMethod.Requested = AAAMethod.SuperSample;
                    }

                    break;
            }

            // Runs after every case, so Put always sends the full current sRadeon3D state.
            SetMainControl();
            sRadeon3D.IAspect.Put(sRadeon3D);
        }

        /// <summary>
        /// Shared Click/Checked handler for every check box on the page; the sender must be a
        /// CheckBox or the cast throws.
        /// </summary>
        void buttonEvent(Object sender, EventArgs e)
        {
            if (isEventHandling)
            {
                return;
            }

            var checkBox = (CheckBox)sender;

            switch (checkBox.Name)
            {
                case ("checkBoxAIDisabled_NP"):
                    // Checked turns AI off; unchecking restores the saved aiSettings, converted to
                    // an integer and cast to DEE.
                    if (checkBox.Checked)
                    {
                        AIEnabled = false;
                        sRadeon3D.CAI.Control.Requested = DEE.Disable;
                    }
                    else
                    {
                        AIEnabled = true;
                        sRadeon3D.CAI.Control.Requested = (DEE)Convert.ToInt32(dbNoPreviewController.dbRadeon3DContoller.userSettings.aiSettings);
                    }

                    break;

                // Besides the on/off state, the method is re-requested from the current combo
                // text, so toggling also syncs the method.
                case ("checkBoxAAAEnabled_NP"):
                    if (checkBox.Checked)
                    {
                        sRadeon3D.AAA.AAAControl.Requested = DE.Enable;
                    }
                    else
                    {
                        sRadeon3D.AAA.AAAControl.Requested = DE.Disable;
                    }

                    if (comboBoxAAA_NP.Text == strAAAMethod[0])
                    {
                        sRadeon3D.AAA.AAAMethod.Requested = AAAMethod.MultiSample;
                    }

                    if (comboBoxAAA_NP.Text == strAAAMethod[1])
                    {
                        sRadeon3D.AAA.AAAMethod.Requested = AAAMethod.SuperSample;
                    }

                    break;
                case ("checkBoxApplicationAF_NP"):
                    // Checked hands AF to the application with 0 samples; unchecked re-enables
                    // page control and restores a sample count from the AF sample set.
                    if (checkBox.Checked)
                    {
                        sRadeon3D.AF.Samples.Requested = 0;
                        AFEnabled = false;
                        AFApplication = true;
                    }
                    else
                    {
                        AFApplication = false;
                        AFEnabled = true;
                        // Set holds the available AF sample counts; the saved value indexes into
                        // it.
                        Int32[] AFSamples = sRadeon3D.AF.Samples.Set;
                        // The saved afSamples is used as an index into the sample set, clamped to
                        // the last entry as in the AA paths.
                        Int32 afIndex = dbNoPreviewController.dbRadeon3DContoller.userSettings.afSamples;
                        if (afIndex > AFSamples.Length - 1)
                        {
                            afIndex = AFSamples.Length - 1;
                        }

                        sRadeon3D.AF.Samples.Requested = AFSamples[afIndex];
                    }

                    // Both branches request APQ.App as the AF control.
                    sRadeon3D.AF.Control.Requested = APQ.App;
                    break;
                // This case and the MLF, surface format, GI and TB cases each map Checked straight
                // to DE.Enable or DE.Disable on one field, with no other state.
                case ("cbHighQualityAF_NP"):
                    if (checkBox.Checked)
                    {
                        sRadeon3D.AF.hqControl.Requested = DE.Enable;
                    }
                    else
                    {
                        sRadeon3D.AF.hqControl.Requested = DE.Disable;
                    }

                    break;
                case ("checkBoxMLF_NP"):
                    if (checkBox.Checked)
                    {
                        sRadeon3D.MorphologicalFiltering.Control.Requested = DE.Enable;
                    }
                    else
                    {
                        sRadeon3D.MorphologicalFiltering.Control.Requested = DE.Disable;
                    }

                    break;
                case ("checkBoxSurfaceFormatReplacements_NP"):
                    if (checkBox.Checked)
                    {
                        sRadeon3D.SurfaceFormatReplacements.Control.Requested = DE.Enable;
                    }
                    else
                    {
                        sRadeon3D.SurfaceFormatReplacements.Control.Requested = DE.Disable;
                    }

                    break;
                case ("checkBoxApplication_NP"):
                    if (checkBox.Checked)
                    {
                        //Important Note: Whenever we move from Customized AA Settings to System Controlled state, make sure that AA mode is in Disbale mode
                        AAEnabled = false;
                        sRadeon3D.AA.Samples.Requested = 0;
                        sRadeon3D.AA.Control.Requested = OAO.App;
                        // Handing AA to the application also switches TAA off.
                        sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    }
                    else
                    {
                        AAEnabled = true;
                        // Clamps the saved aaSamples against AASet, not DisplayAASet, and requests
                        // the AASet value directly. Unlike SetAASample, this path leaves the EQAA
                        // request and the saved aaSamples unchanged.
                        if (dbNoPreviewController.dbRadeon3DContoller.userSettings.aaSamples > AASet.Count - 1)
                        {
                            sRadeon3D.AA.Samples.Requested = AASet[AASet.Count - 1];
                        }
                        else
                        {
                            sRadeon3D.AA.Samples.Requested = AASet[dbNoPreviewController.dbRadeon3DContoller.userSettings.aaSamples];
                        }

                        sRadeon3D.AA.Control.Requested = OAO.On;
                        // TAA comes back from the saved taaSettings, which the checkBoxTA_NP case
                        // keeps current.
                        sRadeon3D.TAA_D3D.Control.Requested = (DEE)Convert.ToInt32(dbNoPreviewController.dbRadeon3DContoller.userSettings.taaSettings);
                    }

                    break;
                case ("checkBoxTA_NP"):
                    if (checkBox.Checked)
                    {
                        sRadeon3D.TAA_D3D.Control.Requested = DEE.Enable;
                    }
                    else
                    {
                        sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    }

                    // Saves the new TAA request so a later uncheck of checkBoxApplication_NP can
                    // restore it.
                    dbNoPreviewController.dbRadeon3DContoller.userSettings.taaSettings = (int)sRadeon3D.TAA_D3D.Control.Requested;

                    break;

                case ("checkBoxGI"):
                    if (checkBox.Checked)
                    {
                        sRadeon3D.GI_D3D.Control.Requested = DE.Enable;
                    }
                    else
                    {
                        sRadeon3D.GI_D3D.Control.Requested = DE.Disable;
                    }

                    break;

                case ("checkBoxTB"):
                    if (checkBox.Checked)
                    {
                        sRadeon3D.TB_OGL.Control.Requested = DE.Enable;
                    }
                    else
                    {
                        sRadeon3D.TB_OGL.Control.Requested = DE.Disable;
                    }

                    break;

                case ("cbLanletraCtrl_NP"):
                    // Lanletra and use-app control exclude each other: checking this box also
                    // disables use-app control, while unchecking leaves use-app control as it was.
                    if (checkBox.Checked)
                    {
                        sRadeon3D.TessellationPerformance.LanletraControl.Requested = DE.Enable;
                        sRadeon3D.TessellationPerformance.UseAppControl.Requested = DE.Disable;
                    }
                    else
                    {
                        sRadeon3D.TessellationPerformance.LanletraControl.Requested = DE.Disable;
                    }

                    // The use-app box is usable only while Lanletra is off. The sample control is
                    // usable only when both are off; e.g. checking Lanletra disables both, and
                    // unchecking it with use-app already off enables both.
                    TessellationUseAppControlEnabled = DE.Disable == sRadeon3D.TessellationPerformance.LanletraControl.Requested;
                    TessellationSampleEnabled = ((sRadeon3D.TessellationPerformance.LanletraControl.Requested == DE.Disable) && (DE.Disable == sRadeon3D.TessellationPerformance.UseAppControl.Requested));
                    break;

                case ("cbUseAppCtrl_NP"):
                    // Mirror of the Lanletra case: checking use-app control forces Lanletra off.
                    if (checkBox.Checked)
                    {
                        sRadeon3D.TessellationPerformance.UseAppControl.Requested = DE.Enable;
                        sRadeon3D.TessellationPerformance.LanletraControl.Requested = DE.Disable;
                    }
                    else
                    {
                        sRadeon3D.TessellationPerformance.UseAppControl.Requested = DE.Disable;
                    }

                    TessellationLanletraControlEnabled = DE.Disable == sRadeon3D.TessellationPerformance.UseAppControl.Requested;
                    TessellationSampleEnabled = ((sRadeon3D.TessellationPerformance.LanletraControl.Requested == DE.Disable) && (DE.Disable == sRadeon3D.TessellationPerformance.UseAppControl.Requested));
                    break;
            }

            SetMainControl();
            sRadeon3D.IAspect.Put(sRadeon3D);
        }

        private void trackBarNP_KeyUp(object sender, KeyEventArgs e)
        {
            // Only arrow, Home and End releases reach trackBarEventHandling; other keys are
            // ignored.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                trackBarEventHandling(sender, e);
            }
        }


        /// <summary>
        /// A position at or past DisplayAASet.Count is ignored entirely, with no request and no
        /// save.
        /// </summary>
        private void SetAASample(Int32 trackbarPosition)
        {
            if (trackbarPosition < DisplayAASet.Count)
            {
                String strSamples = DisplayAASet[trackbarPosition];
                Int32 i = -1;
                String str = String.Empty;

                // IndexOf > 0 means the EQAA suffix follows at least one character. A label with
                // no EQAA suffix, or with the suffix at position 0, takes the plain AA branch.
                if (strSamples.IndexOf(PreviewForm.EQAASuffix) > 0)
                {
                    // With the suffix stripped, a label such as "4" plus the EQAA suffix parses to
                    // 4 samples with EQAA Enhance.
                    str = strSamples.Replace(PreviewForm.EQAASuffix, String.Empty);
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.Enhance;
                    // If parsing fails, the sample count stays unchanged, but AA control is still
                    // set to On and the position is still saved.
                    if (Int32.TryParse(str, out i))
                    {
                        sRadeon3D.AA.Samples.Requested = i;
                    }
                }
                else
                {
                    str = strSamples.Replace(PreviewForm.AASuffix, String.Empty);
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;

                    if (Int32.TryParse(str, out i))
                    {
                        sRadeon3D.AA.Samples.Requested = i;
                    }
                }

                sRadeon3D.AA.Control.Requested = OAO.On;
                // Stores the track bar position, not the sample count, which is why callers treat
                // aaSamples as an index and clamp it.
                dbNoPreviewController.dbRadeon3DContoller.userSettings.aaSamples = trackbarPosition;
            }
        }
    }
}
