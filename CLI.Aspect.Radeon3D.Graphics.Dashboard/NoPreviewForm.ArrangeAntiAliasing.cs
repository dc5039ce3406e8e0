/*
 * Fills the no-preview anti-aliasing page from the sRadeon3D settings object: each Arrange method
 * reads requested and current values, then sets track bars, combo boxes, labels, check boxes and
 * enable flags. ArrangeGenericAA or ArrangeEQAA rebuilds AASet, EQAASet and DisplayAASet.
 * ArrangeAAF indexes into those lists and reads the track bar they configure, so one of the two
 * must run before it. ArrangeTAA and ArrangeAAF read AAApplication, which only ArrangeGenericAA
 * assigns here. Where a stored value is missing from the driver's tables, some methods write a
 * replacement back into sRadeon3D, and ArrangeAAF also pushes it through IAspect.Put.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    internal sealed partial class NoPreviewForm : System.Windows.Forms.UserControl, IDBPageForm
    {
        /// <summary>
        /// Rebuilds AASet (raw sample counts, in source order) and DisplayAASet (each count plus
        /// AASuffix, then sorted with sortAALevel). Because only DisplayAASet is sorted, a position
        /// in one list need not match the same position in the other; all index lookups below go
        /// through DisplayAASet.
        /// </summary>
        private void ArrangeGenericAA()
        {
            AASet.Clear();
            DisplayAASet.Clear();
            for (int i = 0; i < sRadeon3D.AA.AASet.Current.aaSet.Count; i++)
            {
                AASet.Add(sRadeon3D.AA.AASet.Current.aaSet[i]); 
                DisplayAASet.Add(sRadeon3D.AA.AASet.Current.aaSet[i] + PreviewForm.AASuffix);
            }
            DisplayAASet.Sort(new sortAALevel());
            int index = -1;
            string s = string.Empty;

            s = sRadeon3D.AA.Samples.Requested + PreviewForm.AASuffix;

            index = DisplayAASet.IndexOf(s);

            // When the requested count has no entry, for example requested 6 with a set of
            // {2,4,8}, Requested is overwritten with the last AASet entry in source order, here 8,
            // and looked up again. AASet must be non-empty at this point.
            if (index < 0)
            {   // set to current max
                sRadeon3D.AA.Samples.Requested = AASet[AASet.Count - 1];
                s = sRadeon3D.AA.Samples.Requested + PreviewForm.AASuffix;
                index = DisplayAASet.IndexOf(s);
            }

            // The track bar spans every display index except 0, because its minimum is 1.
            trackBarAASamples_NP.Maximum = DisplayAASet.Count - 1;
            trackBarAASamples_NP.Minimum = 1;

            // Off and App are both treated as application-controlled. Only On stores the resolved
            // display index in userSettings.aaSamples; the other cases keep whatever was stored
            // before.
            switch (sRadeon3D.AA.Control.Requested)
            {
                case OAO.Off:
                case OAO.App:
                    AAEnabled = false;
                    AAApplication = true;
                    break;

                case OAO.On:
                    AAEnabled = true;
                    AAApplication = false;
                    dbNoPreviewController.dbRadeon3DContoller.userSettings.aaSamples = index;
                    break;
            }

            AASamples = dbNoPreviewController.dbRadeon3DContoller.userSettings.aaSamples;

            // In application mode the label follows the track bar's current position; otherwise it
            // shows the entry resolved from the requested count.
            if (AAApplication)
            {
                labelAASample_NP.Text = DisplayAASet[trackBarAASamples_NP.Value];
            }
            else
            {
                labelAASample_NP.Text = DisplayAASet[index];
            }
        }

        /// <summary>
        /// Same as ArrangeGenericAA, but EQAA coverage counts are merged into the same display list
        /// with EQAASuffix. One track bar therefore covers both kinds, and the sort interleaves
        /// them.
        /// </summary>
        private void ArrangeEQAA()
        {
            AASet.Clear();
            EQAASet.Clear();
            DisplayAASet.Clear();
            for (int i = 0; i < sRadeon3D.AA.AASet.Current.aaSet.Count; i++)
            {
                AASet.Add(sRadeon3D.AA.AASet.Current.aaSet[i]);
                DisplayAASet.Add(sRadeon3D.AA.AASet.Current.aaSet[i] + PreviewForm.AASuffix);
            }
            for (int i = 0; i < sRadeon3D.EQAA.EQAASet.Current.aaSet.Count; i++)
            {
                EQAASet.Add(sRadeon3D.EQAA.EQAASet.Current.aaSet[i]);
                DisplayAASet.Add(sRadeon3D.EQAA.EQAASet.Current.aaSet[i] + PreviewForm.EQAASuffix);
            }
            DisplayAASet.Sort(new sortAALevel());
            int index = -1;
            string s = string.Empty;

            // The lookup key's suffix follows the EQAA mode. Requested 4 with Enhance gives 4 plus
            // EQAASuffix; any other mode gives 4 plus AASuffix.
            if (sRadeon3D.EQAA.Control.Requested == EQAA_CoverageSamples.Enhance)
            {
                s = sRadeon3D.AA.Samples.Requested + PreviewForm.EQAASuffix;
            }
            else
            {
                s = sRadeon3D.AA.Samples.Requested + PreviewForm.AASuffix;
            }

            index = DisplayAASet.IndexOf(s);

            // The fallback takes the last entry of EQAASet when Enhance is requested, otherwise
            // the last entry of AASet, so that list must be non-empty.
            if (index < 0)
            {   // Old settings not found in table
                if (sRadeon3D.EQAA.Control.Requested == EQAA_CoverageSamples.Enhance)
                {
                    sRadeon3D.AA.Samples.Requested = EQAASet[EQAASet.Count - 1];
                    s = sRadeon3D.AA.Samples.Requested + PreviewForm.EQAASuffix;
                }
                else
                {
                    sRadeon3D.AA.Samples.Requested = AASet[AASet.Count - 1];
                    s = sRadeon3D.AA.Samples.Requested + PreviewForm.AASuffix;
                }
                index = DisplayAASet.IndexOf(s);
            }

            trackBarAASamples_NP.Maximum = DisplayAASet.Count - 1;
            trackBarAASamples_NP.Minimum = 2;

            comboBoxAASettingsType_NP.Items.Clear();
            // The selections below assume strAASettingsType supplies at least three entries.
            comboBoxAASettingsType_NP.Items.AddRange(PreviewForm.strAASettingsType);

            // Branch order matters. AA App or Off with EQAA None gives 0. AA App with Enhance
            // gives 1. AA Off with any other EQAA mode also gives 0. Everything else gives 2, the
            // only case that enables the sample slider and stores the resolved index.
            if ((sRadeon3D.AA.Control.Requested == OAO.App || sRadeon3D.AA.Control.Requested == OAO.Off) && sRadeon3D.EQAA.Control.Requested == EQAA_CoverageSamples.None)
            {
                comboBoxAASettingsType_NP.SelectedIndex = 0;
                AAEnabled = false;
            }
            else if (sRadeon3D.AA.Control.Requested == OAO.App && sRadeon3D.EQAA.Control.Requested == EQAA_CoverageSamples.Enhance)
            {
                comboBoxAASettingsType_NP.SelectedIndex = 1;
                AAEnabled = false;
            }
            else if (sRadeon3D.AA.Control.Requested == OAO.Off)
            {
                comboBoxAASettingsType_NP.SelectedIndex = 0;
                AAEnabled = false;
            }
            else
            {
                comboBoxAASettingsType_NP.SelectedIndex = 2;
                AAEnabled = true;
                dbNoPreviewController.dbRadeon3DContoller.userSettings.aaSamples = index;
            }

            AASamples = dbNoPreviewController.dbRadeon3DContoller.userSettings.aaSamples;

            // The value is written back only if reading AASamples after assigning it returns
            // something different from what is stored.
            if (dbNoPreviewController.dbRadeon3DContoller.userSettings.aaSamples != AASamples)
            {
                dbNoPreviewController.dbRadeon3DContoller.userSettings.aaSamples = AASamples;
            }

            // As in ArrangeGenericAA, the resolved entry is shown only in the user-controlled case
            // (index 2); otherwise the label follows the track bar.
            if (comboBoxAASettingsType_NP.SelectedIndex == 2)
            {
                labelAASample_NP.Text = DisplayAASet[index];
            }
            else
            {
                labelAASample_NP.Text = DisplayAASet[trackBarAASamples_NP.Value];
            }
        }

        /// <summary>
        /// The check box is ticked for any requested value other than Disable, regardless of
        /// whether the feature is active.
        /// </summary>
        private void ArrangeMLF()
        {
            MLFEnabled = sRadeon3D.MorphologicalFiltering.Active;
            checkBoxMLF_NP.Checked = sRadeon3D.MorphologicalFiltering.Control.Requested != DE.Disable;
        }

        /// <summary>
        /// AAApplication holds whatever the last ArrangeGenericAA call left.
        /// </summary>
        private void ArrangeTAA()
        {
            if (AAApplication)
            {   // Disable temporal AA for application
                checkBoxTA_NP.Checked = false;
                TAAEnabled = false;
            }
            else
            {
                bool tempAAMode = false;
                // disable temporal AA in multi-gpu mode
                if (sRadeon3D.AA.MultiVPU.Current >= 1)
                {   // if MultiVPU is support
                    int i = 0;
                    // Scans for a mapping whose DisplayAA equals the requested count. The first
                    // match with MVPU above 1 forces temporal AA off and records the requested TAA
                    // control in userSettings.taaSettings. Matches with MVPU of 1 or less do not
                    // stop the scan.
                    for (i = 0; i < sRadeon3D.AA.MappingSet.Current.MappingSet.Count; i++)
                    {
                        if (sRadeon3D.AA.MappingSet.Current.MappingSet[i].DisplayAA == sRadeon3D.AA.Samples.Requested)
                        {   // find the requested AA 
                            if (sRadeon3D.AA.MappingSet.Current.MappingSet[i].MVPU > 1)
                            {   // Not a single VPU mode
                                // Temporal AA is enabled only in single VPU mode
                                dbNoPreviewController.dbRadeon3DContoller.userSettings.taaSettings = (int)sRadeon3D.TAA_D3D.Control.Requested;
                                checkBoxTA_NP.Checked = false;
                                TAAEnabled = false;
                                tempAAMode = true;
                                break;
                            }
                        }
                    }
                }
                // With no multi-GPU match, Enable2 ticks the box, Disable clears it, and Enable
                // leaves it as it was. TAAEnabled is not changed on this path.
                if (tempAAMode == false)
                {
                    switch (sRadeon3D.TAA_D3D.Control.Requested)
                    {
                        case DEE.Enable2:
                            checkBoxTA_NP.Checked = true;
                            break;
                        case DEE.Enable:
                            break;
                        case DEE.Disable:
                            checkBoxTA_NP.Checked = false;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void ArrangeAAF()
        {
            int aaIndex = 0;
            // EQAASet is used only when EQAA is both supported and set to Enhance.
            // AACoverageSamples then refers to that same list rather than a copy.
            bool EQAA_Enabled = (isEQAASupported && sRadeon3D.EQAA.Control.Requested == EQAA_CoverageSamples.Enhance);
            List<int> AACoverageSamples = new List<int>();
            if (EQAA_Enabled)
            {
                AACoverageSamples = EQAASet;
            }
            else
            {
                AACoverageSamples = AASet;
            }

            // The requested count must be in the chosen list. If aaIndex were -1, the indexing
            // inside the loop would throw as soon as the mapping set has rows.
            aaIndex = AACoverageSamples.IndexOf(sRadeon3D.AA.Samples.Requested);

            bool isAnyFilterEnabled = false;
            comboBoxAAFilter_NP.Items.Clear();
            // A mapping row's filter name is offered only if its AALevel equals the requested
            // count and the name also appears in ValueSet.
            for (int i = 0; i < sRadeon3D.AAF.MappingSet.Current.MappingSet.Count; i++)
            {
                if (sRadeon3D.AAF.MappingSet.Current.MappingSet[i].AALevel == AACoverageSamples[aaIndex])
                {
                    for (int j = 0; j < sRadeon3D.AAF.ValueSet.Current.ValueSet.Count; j++)
                    {
                        if (sRadeon3D.AAF.ValueSet.Current.ValueSet[j].filterName.Equals(sRadeon3D.AAF.MappingSet.Current.MappingSet[i].FilterName))
                        {
                            comboBoxAAFilter_NP.Items.Add(sRadeon3D.AAF.MappingSet.Current.MappingSet[i].FilterName);
                            isAnyFilterEnabled = true;
                            break;
                        }
                    }
                }
            }

            AAFilterEnabled = isAnyFilterEnabled;
            if (isAnyFilterEnabled == false)
            {
                comboBoxAAFilter_NP.Items.Clear();
                comboBoxAAFilter_NP.Text = string.Empty;
            }

            bool bIsDefaultFilter = true;
            // Selects the item whose ValueSet entry has filterValue equal to the requested filter
            // parsed as an integer; int.Parse throws on a non-numeric string. If nothing matches,
            // the first item is selected and its value is written back to Requested and pushed
            // with IAspect.Put.
            if (comboBoxAAFilter_NP.Items.Count > 0)
            {
                comboBoxAAFilter_NP.Text = string.Empty;
                for (int i = 0; i < sRadeon3D.AAF.ValueSet.Current.ValueSet.Count; i++)
                {
                    if (sRadeon3D.AAF.ValueSet.Current.ValueSet[i].filterValue == int.Parse(sRadeon3D.AAF.Filter.Requested))
                    {
                        if (comboBoxAAFilter_NP.Items.Contains(sRadeon3D.AAF.ValueSet.Current.ValueSet[i].filterName))
                        {
                            for (int j = 0; j < comboBoxAAFilter_NP.Items.Count; j++)
                            {
                                if (comboBoxAAFilter_NP.Items[j].ToString() == sRadeon3D.AAF.ValueSet.Current.ValueSet[i].filterName)
                                {
                                    bIsDefaultFilter = false;
                                    comboBoxAAFilter_NP.SelectedIndex = j;
                                }
                            }
                        }
                    }
                }
                if (bIsDefaultFilter)
                {
                    comboBoxAAFilter_NP.SelectedIndex = 0;
                    for (int i = 0; i < sRadeon3D.AAF.ValueSet.Current.ValueSet.Count; i++)
                    {
                        if (sRadeon3D.AAF.ValueSet.Current.ValueSet[i].filterName.Equals(comboBoxAAFilter_NP.SelectedItem))
                        {
                            sRadeon3D.AAF.Filter.Requested = sRadeon3D.AAF.ValueSet.Current.ValueSet[i].filterValue.ToString();
                            sRadeon3D.IAspect.Put(sRadeon3D);
                            break;
                        }
                    }
                }
            }

            // The label starts as the display entry at the track bar position. Outside application
            // mode it is replaced by the EffectiveAA of the row matching both the selected filter
            // name and the requested level. For example, a row with AALevel 4 and EffectiveAA 8,
            // with EQAA off, shows 8 plus AASuffix.
            labelAAEffective_NP.Text = DisplayAASet[trackBarAASamples_NP.Value];

            if (AAApplication)
            {
                labelAAEffective_NP.Enabled = false;
            }
            else
            {
                for (int i = 0; i < sRadeon3D.AAF.MappingSet.Current.MappingSet.Count; i++)
                {
                    if (sRadeon3D.AAF.MappingSet.Current.MappingSet[i].FilterName.Equals(comboBoxAAFilter_NP.Text))
                    {
                        if (sRadeon3D.AAF.MappingSet.Current.MappingSet[i].AALevel == AACoverageSamples[aaIndex])
                        {
                            if (EQAA_Enabled)
                            {
                                labelAAEffective_NP.Text = sRadeon3D.AAF.MappingSet.Current.MappingSet[i].EffectiveAA + PreviewForm.EQAASuffix;
                            }
                            else
                            {
                                labelAAEffective_NP.Text = sRadeon3D.AAF.MappingSet.Current.MappingSet[i].EffectiveAA + PreviewForm.AASuffix;
                            }
                        }
                    }
                }
            }
        }

        private void ArrangeAAA()
        {// Adaptive aa setting
            if (!isAAASupported)
            {
                groupBoxAAA.Visible = false;
                return;
            }
            else
            {
                groupBoxAAA.Visible = true;
            }

            // Items are added only while the combo is empty, so later calls keep the first call's
            // list. Supersample is offered when the SS default is not -1, and multisample when the
            // MS default is not -1.
            if (comboBoxAAA_NP.Items.Count == 0)
            {
                if ((int)sRadeon3D.AAA.SSAAALevel.Default != -1)
                {
                    comboBoxAAA_NP.Items.Add(strAAAMethod[(int)AAAMethod.SuperSample]);
                }

                if ((int)sRadeon3D.AAA.MSAAALevel.Default != -1)
                {
                    comboBoxAAA_NP.Items.Add(strAAAMethod[(int)AAAMethod.MultiSample]);
                }
            }

            // With both items present, the requested method's integer value is used directly as
            // the index, so the enum order must match the order items were added. With a single
            // item, index 0 is used, so at least one item must exist.
            if (comboBoxAAA_NP.Items.Count > 1)
            {
                comboBoxAAA_NP.SelectedIndex = (int)sRadeon3D.AAA.AAAMethod.Requested;
            }
            else
            {
                comboBoxAAA_NP.SelectedIndex = 0;
            }

            if (sRadeon3D.AAA.AAAControl.Requested == DE.Disable)
            {
                AAAEnabled = false;
                checkBoxAAAEnabled_NP.Checked = false;
            }
            else
            {
                AAAEnabled = true;
                checkBoxAAAEnabled_NP.Checked = true;
            }
            AAAVisible = true;
            
            // A single method leaves nothing to choose, so the combo and its label are hidden.
            // They are not shown again on later calls.
            if (comboBoxAAA_NP.Items.Count == 1)
            {
                comboBoxAAA_NP.Hide();
                labelAAAMethod_NP.Hide();
            }

            if ((int)sRadeon3D.AAA.SSAAALevel.Current != -1)
            {
                // Disabled maps to position 1; any other level maps to 2 minus its integer value,
                // so a value of 0 gives 2 and a value of 1 gives 1. The guard checks Current, but
                // the position comes from Requested.
                trackBarSSAAA_NP.Value = (sRadeon3D.AAA.SSAAALevel.Requested == SSAAA.Disabled) ? 1 : 2 - (int)sRadeon3D.AAA.SSAAALevel.Requested;
            }


            if ((int)sRadeon3D.AAA.MSAAALevel.Current != -1)
            {
                // The multisample track bar takes the requested level's integer value as its
                // position without conversion.
                trackBarMSAAA_NP.Value = (int)sRadeon3D.AAA.MSAAALevel.Requested;
            }
        }
    }
}
