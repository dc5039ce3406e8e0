/*
 * Keeps the runtime copy of the Radeon 3D settings in step with values handed in from a client,
 * and re-reads it from the source on refresh or reconstruct. DoPut copies each incoming requested
 * value into the stored sRadeon3D field, but only where it differs. Two settings also trigger
 * further work: the adaptive anti-aliasing method and the main control mode. DoReconstruct and
 * DoRefresh both call RefreshSettings, and DoReconstruct also pushes the multi-VPU state to the
 * driver when the refresh changed it. DoPreNotify marks the stored settings as changed and
 * publishes a new SRadeon3D built from them as SAspect.
 */
using System;
using System.Linq;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public sealed partial class RT_Radeon3D /*Runtime*/ :RT_GraphicsAspect
    {
        #region Internal_Method
        /// <summary>
        /// Merges a client-supplied settings object into the stored sRadeon3D, touching only the
        /// Requested part of each setting; no other part of the incoming settings is read.
        /// </summary>
        protected override void DoPut(SCCAA /*Runtime*/ clientSAspect)
        {
            // The override takes the base SCCAA type, so anything that is not an SRadeon3D becomes
            // null here and is handled by the check below.
            SRadeon3D /*Runtime*/ newsRadeon3D = clientSAspect as SRadeon3D /*Runtime*/;
            if (newsRadeon3D == null)
            {
                // The message names the cast expression, so a wrong aspect type and a null
                // argument produce the same report.
                ACE.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SRadeon3D");
            }
            #region AntiAliasingMode,Value_OAO
            // Each block below follows the same pattern: compare stored and incoming Requested
            // values and assign only on a difference, so unchanged settings are never written. For
            // example, a stored AA control equal to the incoming one is left as it is.
            if (sRadeon3D.AA.Control.Requested != newsRadeon3D.AA.Control.Requested)
            {
                sRadeon3D.AA.Control.Requested = newsRadeon3D.AA.Control.Requested;
            }
            #endregion

            #region int,Value_int
            if (sRadeon3D.AA.Samples.Requested != newsRadeon3D.AA.Samples.Requested)
            {
                sRadeon3D.AA.Samples.Requested = newsRadeon3D.AA.Samples.Requested;
            }
            #endregion
            
            #region EQAA_CoverageSamples,Value_EQAA_CoverageSamples
            if (sRadeon3D.EQAA.Control.Requested != newsRadeon3D.EQAA.Control.Requested)
            {
                sRadeon3D.EQAA.Control.Requested = newsRadeon3D.EQAA.Control.Requested;
            }
            #endregion

            #region string,Value_string
            if (sRadeon3D.AAF.Filter.Requested != newsRadeon3D.AAF.Filter.Requested)
            {
                sRadeon3D.AAF.Filter.Requested = newsRadeon3D.AAF.Filter.Requested;
            }
            #endregion
            
            #region AnisotropicMode,Value_APQ
            if (sRadeon3D.AF.Control.Requested != newsRadeon3D.AF.Control.Requested)
            {
                sRadeon3D.AF.Control.Requested = newsRadeon3D.AF.Control.Requested;
            }
            #endregion

            #region int,Value_int
            if (sRadeon3D.AF.Samples.Requested != newsRadeon3D.AF.Samples.Requested)
            {
                sRadeon3D.AF.Samples.Requested = newsRadeon3D.AF.Samples.Requested;
            }
            #endregion

            #region ToggleState,Value_DE
            if (sRadeon3D.AF.hqControl.Requested != newsRadeon3D.AF.hqControl.Requested)
            {
                sRadeon3D.AF.hqControl.Requested = newsRadeon3D.AF.hqControl.Requested;
            }
            #endregion

            #region ToggleState,Value_DE
            if (sRadeon3D.AAA.AAAControl.Requested != newsRadeon3D.AAA.AAAControl.Requested)
            {
                sRadeon3D.AAA.AAAControl.Requested = newsRadeon3D.AAA.AAAControl.Requested;
            }
            #endregion

            #region AAAMethod,Value_AAA
            if (sRadeon3D.AAA.AAAMethod.Requested != newsRadeon3D.AAA.AAAMethod.Requested)
            {
                // Unlike the other settings, the AAA method is also pushed into
                // AAA_Method_Current, before the stored value is updated. A change therefore
                // reaches that holder in the same call.
                AAA_Method_Current.SetValue(newsRadeon3D.AAA.AAAMethod.Requested);
                sRadeon3D.AAA.AAAMethod.Requested =  newsRadeon3D.AAA.AAAMethod.Requested;
            }
            #endregion

            #region SupersampleLevel,Value_SSAAA
            if (sRadeon3D.AAA.SSAAALevel.Requested != newsRadeon3D.AAA.SSAAALevel.Requested)
            {
                sRadeon3D.AAA.SSAAALevel.Requested = newsRadeon3D.AAA.SSAAALevel.Requested;
            }
            #endregion

            #region MultisampleLevel,Value_MSAAA
            if (sRadeon3D.AAA.MSAAALevel.Requested != newsRadeon3D.AAA.MSAAALevel.Requested)
            {
                sRadeon3D.AAA.MSAAALevel.Requested = newsRadeon3D.AAA.MSAAALevel.Requested;
            }
            #endregion
            #region ToggleState,Value_DE
            if (sRadeon3D.AAMode.ASTTValue.Requested != newsRadeon3D.AAMode.ASTTValue.Requested)
            {
                sRadeon3D.AAMode.ASTTValue.Requested = newsRadeon3D.AAMode.ASTTValue.Requested;
            }
            #endregion

            #region SupersampleLevel,Value_SSAAA
            if (sRadeon3D.AAMode.ASDValue.Requested != newsRadeon3D.AAMode.ASDValue.Requested)
            {
                sRadeon3D.AAMode.ASDValue.Requested = newsRadeon3D.AAMode.ASDValue.Requested;
            }
            #endregion

            #region AAMode,Value_AAMode
            if (sRadeon3D.AAMode.ASEValue.Requested != newsRadeon3D.AAMode.ASEValue.Requested)
            {
                sRadeon3D.AAMode.ASEValue.Requested = newsRadeon3D.AAMode.ASEValue.Requested;
            }
            #endregion

            #region AdaptiveAntiAliasingControlState,Value_DEE
            if (sRadeon3D.CAI.Control.Requested != newsRadeon3D.CAI.Control.Requested)
            {
                sRadeon3D.CAI.Control.Requested = newsRadeon3D.CAI.Control.Requested;
            }
            #endregion

            #region ToggleState,Value_DE
            if (sRadeon3D.GI_D3D.Control.Requested != newsRadeon3D.GI_D3D.Control.Requested)
            {
                sRadeon3D.GI_D3D.Control.Requested = newsRadeon3D.GI_D3D.Control.Requested;
            }
            #endregion

            #region AdaptiveAntiAliasingControlState,Value_DEE
            if (sRadeon3D.TAA_D3D.Control.Requested != newsRadeon3D.TAA_D3D.Control.Requested)
            {
                sRadeon3D.TAA_D3D.Control.Requested = newsRadeon3D.TAA_D3D.Control.Requested;
            }
            #endregion
            
            #region ToggleState,Value_DE
            if (sRadeon3D.MorphologicalFiltering.Control.Requested != newsRadeon3D.MorphologicalFiltering.Control.Requested)
            {
                sRadeon3D.MorphologicalFiltering.Control.Requested = newsRadeon3D.MorphologicalFiltering.Control.Requested;
            }
            #endregion   

            #region ToggleState,Value_DE
            if (sRadeon3D.CrossFireXPowerSettings.Control.Requested != newsRadeon3D.CrossFireXPowerSettings.Control.Requested)
            {
                sRadeon3D.CrossFireXPowerSettings.Control.Requested = newsRadeon3D.CrossFireXPowerSettings.Control.Requested;
            }
            #endregion
         
            #region ToggleState,Value_DE
            if (sRadeon3D.SurfaceFormatReplacements.Control.Requested != newsRadeon3D.SurfaceFormatReplacements.Control.Requested)
            {
                sRadeon3D.SurfaceFormatReplacements.Control.Requested = newsRadeon3D.SurfaceFormatReplacements.Control.Requested;
            }
            #endregion 

            #region TextureFilterQuality,Value_TFQ_HQP
            if (sRadeon3D.TextureFilteringQuality.Control.Requested != newsRadeon3D.TextureFilteringQuality.Control.Requested)
            {
                sRadeon3D.TextureFilteringQuality.Control.Requested = newsRadeon3D.TextureFilteringQuality.Control.Requested;
            }
            #endregion

            #region ToggleState,Value_DE
            if (sRadeon3D.H3D.Control.Requested != newsRadeon3D.H3D.Control.Requested)
            {
                sRadeon3D.H3D.Control.Requested = newsRadeon3D.H3D.Control.Requested;
            }
            #endregion

            #region ToggleState,Value_DE
            if (sRadeon3D.TB_OGL.Control.Requested != newsRadeon3D.TB_OGL.Control.Requested)
            {
                sRadeon3D.TB_OGL.Control.Requested = newsRadeon3D.TB_OGL.Control.Requested;
            }
            #endregion

            #region TessellationMode,Value_HQPH
            if (sRadeon3D.TL.Control.Requested != newsRadeon3D.TL.Control.Requested)
            {
                sRadeon3D.TL.Control.Requested = newsRadeon3D.TL.Control.Requested;
            }
            #endregion

            #region VertexShaderOglMode,Value_OPQO
            if (sRadeon3D.VS_OGL.Control.Requested != newsRadeon3D.VS_OGL.Control.Requested)
            {
                sRadeon3D.VS_OGL.Control.Requested = newsRadeon3D.VS_OGL.Control.Requested;
            }
            #endregion
            
            #region MainControlMode,Value_COPBQO
            // The main control mode is the only setting whose change runs follow-up processing on
            // the stored settings.
            if (sRadeon3D.Main.Control.Requested != newsRadeon3D.Main.Control.Requested)
            {
                sRadeon3D.Main.Control.Requested = newsRadeon3D.Main.Control.Requested;
                // The field is passed by ref, so Main3DPostProcessing may adjust it or replace the
                // reference itself. Because this runs partway through the sequence, it already
                // sees the incoming values for every setting above. For MultiVPULogo and the
                // tessellation settings below, it still sees the old stored values.
                Main3DPostProcessing(ref sRadeon3D);                    
            }
            #endregion 

            #region bool,Value_bool
            if (sRadeon3D.MultiVPULogo.Control.Requested != newsRadeon3D.MultiVPULogo.Control.Requested)
            {
                sRadeon3D.MultiVPULogo.Control.Requested = newsRadeon3D.MultiVPULogo.Control.Requested;
            }
            #endregion

            #region int,Value_int
            // The three tessellation-performance values are copied independently, so any mix of
            // sample count and toggle states may be stored.
            if (sRadeon3D.TessellationPerformance.Samples.Requested != newsRadeon3D.TessellationPerformance.Samples.Requested)
            {
                sRadeon3D.TessellationPerformance.Samples.Requested = newsRadeon3D.TessellationPerformance.Samples.Requested;
            }
            #endregion

            #region ToggleState,Value_DE
            if (sRadeon3D.TessellationPerformance.LanletraControl.Requested != newsRadeon3D.TessellationPerformance.LanletraControl.Requested)
            {
                sRadeon3D.TessellationPerformance.LanletraControl.Requested = newsRadeon3D.TessellationPerformance.LanletraControl.Requested;
            }
            #endregion

            #region ToggleState,Value_DE
            if (sRadeon3D.TessellationPerformance.UseAppControl.Requested != newsRadeon3D.TessellationPerformance.UseAppControl.Requested)
            {
                sRadeon3D.TessellationPerformance.UseAppControl.Requested = newsRadeon3D.TessellationPerformance.UseAppControl.Requested;
            }
            #endregion
        }

        /// <summary>
        /// Re-reads all settings, then reports the multi-VPU state to the driver only when the
        /// refresh changed it.
        /// </summary>
        protected override void DoReconstruct()
        {
            //Refresh settings
            //If after refresh the MVPU state differs from the state prior to refresh
            //we need to update the MVPU state

            bool oldEnableState = isMVPUEnabled;
            // Both flags are captured before RefreshSettings, because the refresh is what may
            // overwrite them.
            bool oldSupportState = isMVPUSupported;

            RefreshSettings();

            // A change in either flag is enough. For example, enabled staying true while supported
            // goes from false to true still triggers the update.
            if (oldEnableState != isMVPUEnabled ||
                 oldSupportState != isMVPUSupported)
            {
                // Skipped when neither flag moved, so a plain reconstruct with an unchanged
                // multi-VPU setup sends nothing to the driver.
                UpdateMVPUState2Driver();
            }
        }

        /// <summary>
        /// Same re-read as DoReconstruct, but without comparing or pushing the multi-VPU state.
        /// </summary>
        protected override void DoRefresh()
        {
            RefreshSettings();
        }

        /// <summary>
        /// Prepares the aspect that observers will receive after changes to the stored settings.
        /// </summary>
        protected override void DoPreNotify()
        {
            // NoteChange runs on the stored object before the snapshot is built, so the published
            // object is constructed from the already-noted state.
            sRadeon3D.NoteChange();
            // SAspect gets a new SRadeon3D built from the stored one rather than the stored
            // reference itself, so later writes through sRadeon3D go to a different object than
            // the one published here.
            SAspect = new SRadeon3D(sRadeon3D);
        }

        /// <summary>
        /// Reports whether applied settings need a reboot to take effect.
        /// </summary>
        protected override Boolean DoIsRebootRequire()
        {
            // The answer is read from the nested Value of RebootRequire.
            return RebootRequire.Value.Value;
        }
        #endregion
    }
}
