/*
 * Cancelling on an RT_Radeon3D graphics aspect throws away pending setting edits by copying each
 * setting's Current value back into its Requested value. DoCancel handles the main, antialiasing,
 * filtering, tessellation and other 3D settings held in sRadeon3D, one guarded assignment per
 * setting. The CrossFire mode settings are handled separately by DoCancelCrossFireMode, which
 * DoCancel calls on every aspect returned by GetNotCousinable3DAspects. Afterwards DoCancel marks
 * HasChanges as dirty.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect, IRadeon3DApplicationProfilesAspect
    {
        // ----- VistaDRE Interface Requirements -----

        protected override void DoCancel()
        {
            // Each setting is reverted only when its UnApplied() reports true, so settings it does
            // not flag keep their Requested value. For example, a setting with Current X and
            // Requested Y becomes Requested X after this step.
            if (sRadeon3D.Main.Control.UnApplied()) { sRadeon3D.Main.Control.Requested = sRadeon3D.Main.Control.Current; }

            // Antialiasing mode and sample count are separate settings with separate checks, so
            // either one can be reverted without the other.
            if (sRadeon3D.AA.Control.UnApplied()) { sRadeon3D.AA.Control.Requested = sRadeon3D.AA.Control.Current; }
            if (sRadeon3D.AA.Samples.UnApplied()) { sRadeon3D.AA.Samples.Requested = sRadeon3D.AA.Samples.Current; }

            if (sRadeon3D.EQAA.Control.UnApplied()) { sRadeon3D.EQAA.Control.Requested = sRadeon3D.EQAA.Control.Current; }

            if (sRadeon3D.AAF.Filter.UnApplied()) { sRadeon3D.AAF.Filter.Requested = sRadeon3D.AAF.Filter.Current; }

            // The three anisotropic filtering settings are checked and reverted one at a time,
            // like every other setting here.
            if (sRadeon3D.AF.hqControl.UnApplied()) { sRadeon3D.AF.hqControl.Requested = sRadeon3D.AF.hqControl.Current; }
            if (sRadeon3D.AF.Control.UnApplied()) { sRadeon3D.AF.Control.Requested = sRadeon3D.AF.Control.Current; }
            if (sRadeon3D.AF.Samples.UnApplied()) { sRadeon3D.AF.Samples.Requested = sRadeon3D.AF.Samples.Current; }

            if (sRadeon3D.TL.Control.UnApplied()) { sRadeon3D.TL.Control.Requested = sRadeon3D.TL.Control.Current; }

            if (sRadeon3D.VS_OGL.Control.UnApplied()) { sRadeon3D.VS_OGL.Control.Requested = sRadeon3D.VS_OGL.Control.Current; }

            if (sRadeon3D.H3D.Control.UnApplied()) { sRadeon3D.H3D.Control.Requested = sRadeon3D.H3D.Control.Current; }

            if (sRadeon3D.TB_OGL.Control.UnApplied()) { sRadeon3D.TB_OGL.Control.Requested = sRadeon3D.TB_OGL.Control.Current; }

            if (sRadeon3D.TAA_D3D.Control.UnApplied()) { sRadeon3D.TAA_D3D.Control.Requested = sRadeon3D.TAA_D3D.Control.Current; }

            if (sRadeon3D.MorphologicalFiltering.Control.UnApplied()) { sRadeon3D.MorphologicalFiltering.Control.Requested = sRadeon3D.MorphologicalFiltering.Control.Current; }

            if (sRadeon3D.SurfaceFormatReplacements.Control.UnApplied()) { sRadeon3D.SurfaceFormatReplacements.Control.Requested = sRadeon3D.SurfaceFormatReplacements.Control.Current; }

            if (sRadeon3D.TextureFilteringQuality.Control.UnApplied()) { sRadeon3D.TextureFilteringQuality.Control.Requested = sRadeon3D.TextureFilteringQuality.Control.Current; }

            if (sRadeon3D.CAI.Control.UnApplied()) { sRadeon3D.CAI.Control.Requested = sRadeon3D.CAI.Control.Current; }

            if (sRadeon3D.GI_D3D.Control.UnApplied()) { sRadeon3D.GI_D3D.Control.Requested = sRadeon3D.GI_D3D.Control.Current; }

            // All four settings under AAA are reverted independently, so a pending change to one
            // level does not touch the others.
            if (sRadeon3D.AAA.AAAControl.UnApplied()) { sRadeon3D.AAA.AAAControl.Requested = sRadeon3D.AAA.AAAControl.Current; }
            if (sRadeon3D.AAA.AAAMethod.UnApplied()) { sRadeon3D.AAA.AAAMethod.Requested = sRadeon3D.AAA.AAAMethod.Current; }
            if (sRadeon3D.AAA.SSAAALevel.UnApplied()) { sRadeon3D.AAA.SSAAALevel.Requested = sRadeon3D.AAA.SSAAALevel.Current; }
            if (sRadeon3D.AAA.MSAAALevel.UnApplied()) { sRadeon3D.AAA.MSAAALevel.Requested = sRadeon3D.AAA.MSAAALevel.Current; }

            // The three AAMode values follow the same per-setting pattern.
            if (sRadeon3D.AAMode.ASTTValue.UnApplied()) { sRadeon3D.AAMode.ASTTValue.Requested = sRadeon3D.AAMode.ASTTValue.Current; }
            if (sRadeon3D.AAMode.ASDValue.UnApplied()) { sRadeon3D.AAMode.ASDValue.Requested = sRadeon3D.AAMode.ASDValue.Current; }
            if (sRadeon3D.AAMode.ASEValue.UnApplied()) { sRadeon3D.AAMode.ASEValue.Requested = sRadeon3D.AAMode.ASEValue.Current; }

            if (sRadeon3D.MultiVPULogo.Control.UnApplied()) { sRadeon3D.MultiVPULogo.Control.Requested = sRadeon3D.MultiVPULogo.Control.Current; }

            // Tessellation has three separate settings, and each keeps or loses its pending value
            // on its own UnApplied() result.
            if (sRadeon3D.TessellationPerformance.LanletraControl.UnApplied()) { sRadeon3D.TessellationPerformance.LanletraControl.Requested = sRadeon3D.TessellationPerformance.LanletraControl.Current; }
            if (sRadeon3D.TessellationPerformance.UseAppControl.UnApplied()) { sRadeon3D.TessellationPerformance.UseAppControl.Requested = sRadeon3D.TessellationPerformance.UseAppControl.Current; }
            if (sRadeon3D.TessellationPerformance.Samples.UnApplied()) { sRadeon3D.TessellationPerformance.Samples.Requested = sRadeon3D.TessellationPerformance.Samples.Current; }

            if (sRadeon3D.AntiStuttering.Control.UnApplied()) { sRadeon3D.AntiStuttering.Control.Requested = sRadeon3D.AntiStuttering.Control.Current; }

            // CrossFire mode is reverted through the aspects returned by
            // GetNotCousinable3DAspects, not through this instance's own sRadeon3D. Because
            // DoCancelCrossFireMode is private to RT_Radeon3D, this is the call path that reaches
            // it on those instances.
            foreach (RT_Radeon3D rt_radeon3d in GetNotCousinable3DAspects()) { rt_radeon3d.DoCancelCrossFireMode(); }
            // The flag is set even when no setting was reverted.
            HasChanges.Dirty = true;
        }

        /// <summary>
        /// This applies the same UnApplied-guarded copy of Current into Requested to both CrossFire
        /// mode settings of the instance it is called on.
        /// </summary>
        private void DoCancelCrossFireMode()
        {
            if (sRadeon3D.CrossFireMode.CrossFireMode_Control.UnApplied()) { sRadeon3D.CrossFireMode.CrossFireMode_Control.Requested = sRadeon3D.CrossFireMode.CrossFireMode_Control.Current; }
            // This setting is guarded separately from CrossFireMode_Control above, so each is
            // reverted only on its own UnApplied() result.
            if (sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.UnApplied()) { sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.Requested = sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.Current; }
        }
    }
}
