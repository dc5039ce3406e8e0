/*
 * Reverts pending Radeon3D graphics-setting edits by copying each setting's Current value back
 * into its Requested value. This is done only for settings whose UnApplied() check reports true.
 * The work happens in the DoCancel override, which walks one fixed list of settings held on
 * sRadeon3D, covering the main switch, anti-aliasing, filtering, tessellation and related options.
 * Afterwards it marks the aspect's HasChanges state dirty.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public sealed partial class RT_Radeon3D :
        RT_GraphicsAspect
    {
        /// <summary>
        /// Cancel is done one setting at a time rather than by resetting the whole sRadeon3D
        /// object. Each block reads and writes only the one setting it names, so a setting left out
        /// of this method keeps its pending request after a cancel.
        /// </summary>
        protected override void DoCancel()
        {
            // Guarding on UnApplied() means a setting with no pending request is not written at
            // all. Only settings reporting an unapplied request get Requested overwritten.
            if (sRadeon3D.Main.Control.UnApplied())
            {
                // Worked case: with Current at 4 and Requested at 8, UnApplied() is consulted and,
                // if true, Requested becomes 4, so the pending 8 is dropped.
                sRadeon3D.Main.Control.Requested = sRadeon3D.Main.Control.Current;
            }

            if (sRadeon3D.AA.Control.UnApplied())
            {
                sRadeon3D.AA.Control.Requested = sRadeon3D.AA.Control.Current;
            }

            // Sample-count settings are reverted separately from their matching Control setting,
            // so a pending sample change is undone even when the control itself was not changed.
            if (sRadeon3D.AA.Samples.UnApplied())
            {
                sRadeon3D.AA.Samples.Requested = sRadeon3D.AA.Samples.Current;
            }

            if (sRadeon3D.EQAA.Control.UnApplied())
            {
                sRadeon3D.EQAA.Control.Requested = sRadeon3D.EQAA.Control.Current;
            }

            if (sRadeon3D.AAF.Filter.UnApplied())
            {
                sRadeon3D.AAF.Filter.Requested = sRadeon3D.AAF.Filter.Current;
            }

            // The AF group has three members that are each checked on their own: hqControl,
            // Control and Samples.
            if (sRadeon3D.AF.hqControl.UnApplied())
            {
                sRadeon3D.AF.hqControl.Requested = sRadeon3D.AF.hqControl.Current;
            }

            if (sRadeon3D.AF.Control.UnApplied())
            {
                sRadeon3D.AF.Control.Requested = sRadeon3D.AF.Control.Current;
            }

            if (sRadeon3D.AF.Samples.UnApplied())
            {
                sRadeon3D.AF.Samples.Requested = sRadeon3D.AF.Samples.Current;
            }

            if (sRadeon3D.TL.Control.UnApplied())
            {
                sRadeon3D.TL.Control.Requested = sRadeon3D.TL.Control.Current;
            }

            if (sRadeon3D.VS_OGL.Control.UnApplied())
            {
                sRadeon3D.VS_OGL.Control.Requested = sRadeon3D.VS_OGL.Control.Current;
            }

            if (sRadeon3D.H3D.Control.UnApplied())
            {
                sRadeon3D.H3D.Control.Requested = sRadeon3D.H3D.Control.Current;
            }

            if (sRadeon3D.TB_OGL.Control.UnApplied())
            {
                sRadeon3D.TB_OGL.Control.Requested = sRadeon3D.TB_OGL.Control.Current;
            }

            if (sRadeon3D.TAA_D3D.Control.UnApplied())
            {
                sRadeon3D.TAA_D3D.Control.Requested = sRadeon3D.TAA_D3D.Control.Current;
            }

            // Each remaining block follows the same check-then-copy pattern; a new setting added
            // to sRadeon3D needs its own block here to take part in cancel.
            if (sRadeon3D.MorphologicalFiltering.Control.UnApplied())
            {
                sRadeon3D.MorphologicalFiltering.Control.Requested = sRadeon3D.MorphologicalFiltering.Control.Current;
            }

            if (sRadeon3D.CrossFireXPowerSettings.Control.UnApplied())
            {
                sRadeon3D.CrossFireXPowerSettings.Control.Requested = sRadeon3D.CrossFireXPowerSettings.Control.Current;
            }


            if (sRadeon3D.SurfaceFormatReplacements.Control.UnApplied())
            {
                sRadeon3D.SurfaceFormatReplacements.Control.Requested = sRadeon3D.SurfaceFormatReplacements.Control.Current;
            }

            if (sRadeon3D.TextureFilteringQuality.Control.UnApplied())
            {
                sRadeon3D.TextureFilteringQuality.Control.Requested = sRadeon3D.TextureFilteringQuality.Control.Current;
            }

            if (sRadeon3D.CAI.Control.UnApplied())
            {
                sRadeon3D.CAI.Control.Requested = sRadeon3D.CAI.Control.Current;
            }
            if (sRadeon3D.GI_D3D.Control.UnApplied())
            {
                sRadeon3D.GI_D3D.Control.Requested = sRadeon3D.GI_D3D.Control.Current;
            }
            // All four AAA members are reverted independently: the control, the method and both
            // level values.
            if (sRadeon3D.AAA.AAAControl.UnApplied())
            {
                sRadeon3D.AAA.AAAControl.Requested = sRadeon3D.AAA.AAAControl.Current;
            }
            if (sRadeon3D.AAA.AAAMethod.UnApplied())
            {
                sRadeon3D.AAA.AAAMethod.Requested = sRadeon3D.AAA.AAAMethod.Current;
            }
            if (sRadeon3D.AAA.SSAAALevel.UnApplied())
            {
                sRadeon3D.AAA.SSAAALevel.Requested = sRadeon3D.AAA.SSAAALevel.Current;
            }
            if (sRadeon3D.AAA.MSAAALevel.UnApplied())
            {
                sRadeon3D.AAA.MSAAALevel.Requested = sRadeon3D.AAA.MSAAALevel.Current;
            }
            // The three AAMode values are handled the same way, each with its own UnApplied()
            // check.
            if (sRadeon3D.AAMode.ASTTValue.UnApplied())
            {
                sRadeon3D.AAMode.ASTTValue.Requested = sRadeon3D.AAMode.ASTTValue.Current;
            }
            if (sRadeon3D.AAMode.ASDValue.UnApplied())
            {
                sRadeon3D.AAMode.ASDValue.Requested = sRadeon3D.AAMode.ASDValue.Current;
            }
            if (sRadeon3D.AAMode.ASEValue.UnApplied())
            {
                sRadeon3D.AAMode.ASEValue.Requested = sRadeon3D.AAMode.ASEValue.Current;
            }
            if (sRadeon3D.MultiVPULogo.Control.UnApplied())
            {
                sRadeon3D.MultiVPULogo.Control.Requested = sRadeon3D.MultiVPULogo.Control.Current;
            }

            // The tessellation group reverts its LanletraControl, UseAppControl and Samples
            // members, each checked on its own.
            if (sRadeon3D.TessellationPerformance.LanletraControl.UnApplied())
            {
                sRadeon3D.TessellationPerformance.LanletraControl.Requested = sRadeon3D.TessellationPerformance.LanletraControl.Current;
            }
            if (sRadeon3D.TessellationPerformance.UseAppControl.UnApplied())
            {
                sRadeon3D.TessellationPerformance.UseAppControl.Requested = sRadeon3D.TessellationPerformance.UseAppControl.Current;
            }
            if (sRadeon3D.TessellationPerformance.Samples.UnApplied())
            {
                sRadeon3D.TessellationPerformance.Samples.Requested = sRadeon3D.TessellationPerformance.Samples.Current;
            }

            // This runs unconditionally, so HasChanges is marked dirty after every cancel, even
            // when no setting reported an unapplied request and nothing was reverted.
            HasChanges.Dirty = true;
        }
    }
}
