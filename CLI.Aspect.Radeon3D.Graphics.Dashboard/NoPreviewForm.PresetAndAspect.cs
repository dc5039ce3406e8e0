/*
 * Keeps the settings object sRadeon3D and this form in step. SetMode writes a fixed set of
 * requested values for each named preset. SetMainControl works the other way: it marks the main
 * control as CusSelection once any tracked sub-setting is unapplied. DBAspectConnect and
 * DBAspectDisconnect pair up around the showing flag, which also decides whether incoming aspect
 * changes repopulate the form. Selecting a row in the CFM search list stores that application's
 * path and file name as a requested CrossFire value, then pushes the whole settings object through
 * IAspect.Put.
 */
using System;
using System.Windows.Forms;
using VELVIVEX;

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    internal sealed partial class NoPreviewForm : UserControl, IDBPageForm
    {

        /// <summary>
        /// Derives the main preset from the sub-settings, but only when Main is VisibleToPRIRETIA;
        /// otherwise Main.Control.Requested is left as it was.
        /// </summary>
        void SetMainControl()
        {

            if (this.sRadeon3D.Main.VisibleToPRIRETIA)
            {
                // One unapplied setting among the ten is enough: if only AF.Samples is unapplied,
                // Main becomes CusSelection even though the other nine match.
                if ((this.sRadeon3D.AA.Control.UnApplied()) ||

                    (this.sRadeon3D.AA.Samples.UnApplied()) ||

                    (this.sRadeon3D.EQAA.Control.UnApplied()) ||

                    (this.sRadeon3D.AF.Control.UnApplied()) ||

                    (this.sRadeon3D.AF.Samples.UnApplied()) ||

                    (this.sRadeon3D.VS_OGL.Control.UnApplied()) ||

                    (this.sRadeon3D.CAI.Control.UnApplied()) ||

                    (this.sRadeon3D.TL.Control.UnApplied()) ||

                    (this.sRadeon3D.TB_OGL.Control.UnApplied()) ||

                    (this.sRadeon3D.TAA_D3D.Control.UnApplied()))
                {
                    this.sRadeon3D.Main.Control.Requested = COPBQO.CusSelection;
                }
                else
                {
                    // With nothing unapplied, the request mirrors Current, so the main control
                    // shows no pending change.
                    this.sRadeon3D.Main.Control.Requested = this.sRadeon3D.Main.Control.Current;
                }
            }

        }

        /// <summary>
        /// Expands the requested main preset into requested values for the ten sub-settings; a
        /// requested value that matches no case leaves every sub-setting untouched.
        /// </summary>
        public void SetMode()
        {
            switch (this.sRadeon3D.Main.Control.Requested)
            {

                // CusSelection keeps whatever sub-settings are already requested and only sets the
                // main request again.
                case COPBQO.CusSelection:
                    this.sRadeon3D.Main.Control.Requested = COPBQO.CusSelection;
                    break;

                // From OptPerformance to OptQuality, AA samples go 0, 0, 0, 2, 4 and AF samples go
                // 0, 0, 0, 8, 16, while AF.Control, EQAA, TB_OGL and TAA_D3D stay the same in all
                // five presets.
                case COPBQO.OptPerformance:
                    this.sRadeon3D.AA.Control.Requested = OAO.App;
                    this.sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    this.sRadeon3D.AA.Samples.Requested = 0;
                    this.sRadeon3D.AF.Control.Requested = APQ.App;
                    this.sRadeon3D.AF.Samples.Requested = 0;
                    this.sRadeon3D.VS_OGL.Control.Requested = OPQO.Off;
                    this.sRadeon3D.TL.Control.Requested = HQPH.Performance;
                    this.sRadeon3D.TB_OGL.Control.Requested = DE.Disable;
                    this.sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    this.sRadeon3D.CAI.Control.Requested = DEE.Enable2;
                    break;

                // Differs from OptPerformance only in TL, which is Quality instead of Performance.
                case COPBQO.HiPerformance:
                    this.sRadeon3D.AA.Control.Requested = OAO.App;
                    this.sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    this.sRadeon3D.AA.Samples.Requested = 0;
                    this.sRadeon3D.AF.Control.Requested = APQ.App;
                    this.sRadeon3D.AF.Samples.Requested = 0;
                    this.sRadeon3D.VS_OGL.Control.Requested = OPQO.Off;
                    this.sRadeon3D.TL.Control.Requested = HQPH.Quality;
                    this.sRadeon3D.TB_OGL.Control.Requested = DE.Disable;
                    this.sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    this.sRadeon3D.CAI.Control.Requested = DEE.Enable2;
                    break;

                // Balanced turns VS_OGL on, moves TL to HiQuality and moves CAI from Enable2 to
                // Enable, while AA stays at App with zero samples.
                case COPBQO.Balanced:
                    this.sRadeon3D.AA.Control.Requested = OAO.App;
                    this.sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    this.sRadeon3D.AA.Samples.Requested = 0;
                    this.sRadeon3D.AF.Control.Requested = APQ.App;
                    this.sRadeon3D.AF.Samples.Requested = 0;
                    this.sRadeon3D.VS_OGL.Control.Requested = OPQO.On;
                    this.sRadeon3D.TL.Control.Requested = HQPH.HiQuality;
                    this.sRadeon3D.TB_OGL.Control.Requested = DE.Disable;
                    this.sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    this.sRadeon3D.CAI.Control.Requested = DEE.Enable;
                    break;

                case COPBQO.HiQuality:
                    this.sRadeon3D.AA.Control.Requested = OAO.On;
                    this.sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    this.sRadeon3D.AA.Samples.Requested = 2;
                    this.sRadeon3D.AF.Control.Requested = APQ.App;
                    this.sRadeon3D.AF.Samples.Requested = 8;
                    this.sRadeon3D.VS_OGL.Control.Requested = OPQO.On;
                    this.sRadeon3D.TL.Control.Requested = HQPH.HiQuality;
                    this.sRadeon3D.TB_OGL.Control.Requested = DE.Disable;
                    this.sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    this.sRadeon3D.CAI.Control.Requested = DEE.Enable;
                    break;

                case COPBQO.OptQuality:
                    this.sRadeon3D.AA.Control.Requested = OAO.On;
                    this.sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    this.sRadeon3D.AA.Samples.Requested = 4;
                    this.sRadeon3D.AF.Control.Requested = APQ.App;
                    this.sRadeon3D.AF.Samples.Requested = 16;
                    this.sRadeon3D.VS_OGL.Control.Requested = OPQO.On;
                    this.sRadeon3D.TL.Control.Requested = HQPH.HiQuality;
                    this.sRadeon3D.TB_OGL.Control.Requested = DE.Disable;
                    this.sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    this.sRadeon3D.CAI.Control.Requested = DEE.Enable;
                    break;

            };
        }

        /// <summary>
        /// The cast assumes the sender is a ComboBox and throws InvalidCastException otherwise;
        /// Refresh forces a redraw after the enabled state changes.
        /// </summary>
        private void listBoxMethod_NP_EnabledChanged(object sender, EventArgs e)
        {
            ((ComboBox)sender).Refresh();
        }

        private void DBAspectConnect()
        {
            // The showing flag stops a second subscription, so the handler runs once per change
            // however often connect is called.
            if (!this.showing)
            {
                this.iDBAspect.ValueChanges += this.PreviewNotifyAspectValueChanges;

                this.showing = true;
            }
        }

        private void DBAspectDisconnect()
        {
            if (this.showing)
            {
                // Clearing showing lets a later DBAspectConnect subscribe again.
                this.iDBAspect.ValueChanges -= this.PreviewNotifyAspectValueChanges;
                this.showing = false;

            }
        }

        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {

            SAspect sAspect = newSCCAA as SAspect;

            // Changes that arrive while the form is not showing are dropped instead of
            // repopulating it.
            if (this.showing)
            {

                this.Populate(sAspect, false);
            }
        }


        private void listViewCFMSearch_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Returns early while isEventHandling is set, so selection changes in that window
            // write nothing and also skip the Put below.
            if (this.isEventHandling)
            {
                return;
            }


            if (this.listViewCFMSearch.SelectedItems != null &&
                this.listViewCFMSearch.SelectedItems.Count >= 1)
            {
                BuiltIn3DApplication builtIn3DApplication = this.listViewCFMSearch.SelectedItems[0].Tag as BuiltIn3DApplication;

                if (builtIn3DApplication != null)
                {
                    // The request joins path and file name with a colon, so Path "C:\Games" and
                    // FileName "run.exe" give "C:\Games:run.exe".
                    this.sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.Requested = builtIn3DApplication.Path + ":" + builtIn3DApplication.FileName;
                }
            }

            // Runs whether or not a row was selected or carried a BuiltIn3DApplication, so the
            // current settings are pushed even when nothing changed here.
            this.sRadeon3D.IAspect.Put(sRadeon3D);

        }

    }
}
