/*
 * Resets the Radeon 3D settings to their defaults and clears the 3D application profiles, then
 * applies the result. DoFactory first calls DoCancel, then visits each setting group on sRadeon3D
 * whose Usability.Accessible is not Privilege.Nobody and sets Requested to Default on each of its
 * controls. Most controls are changed only when AtDefault reports false; the watermark logo
 * control is assigned without that check. After the settings, every profile in Application3DList
 * is deleted, the list is replaced with a freshly constructed one and synced to the other 3D
 * aspects, and DoApply runs once at the end.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public sealed partial class RT_Radeon3D : 
        RT_GraphicsAspect,
        IRadeon3DApplicationProfilesAspect
    {
        /// <summary>
        /// Setting Requested only stages a value; nothing reaches the settings until the DoApply
        /// call at the end of this method, so all resets below go out in a single apply.
        /// </summary>
        protected override void DoFactory()
        {
            // This runs before any Requested value is set, so whatever DoCancel does cannot undo
            // the defaults requested below.
            DoCancel();

            // 3D > Basic Settings > Main setting

            if (sRadeon3D.Main.Usability.Accessible != Privilege.Nobody)
            {
                // A group whose Accessible privilege is Nobody is skipped as a whole, so its
                // controls keep their current values. Inside a visible group, a control already at
                // its default gets no assignment, so only changed controls receive a new Requested
                // value.
                if (!sRadeon3D.Main.Control.AtDefault())
                    sRadeon3D.Main.Control.Requested = sRadeon3D.Main.Control.Default;
            }

            // 3D > Anti-Aliasing > Standard AA 
            if (sRadeon3D.AA.Usability.Accessible != Privilege.Nobody)
            {
                // Each control in a group is checked on its own. For example, if Control is
                // already at its default but Samples is not, only Samples gets a new Requested
                // value.
                if (!sRadeon3D.AA.Control.AtDefault())
                    sRadeon3D.AA.Control.Requested = sRadeon3D.AA.Control.Default;
                if (!sRadeon3D.AA.Samples.AtDefault())
                    sRadeon3D.AA.Samples.Requested = sRadeon3D.AA.Samples.Default;
            }


            // 3D > Anti-Aliasing > EQAA
            if (sRadeon3D.EQAA.Usability.Accessible != Privilege.Nobody)
            {
                // Same pattern for the EQAA group: the gate is on the group's Usability, and the
                // reset is on its single Control.
                if (!sRadeon3D.EQAA.Control.AtDefault())
                    sRadeon3D.EQAA.Control.Requested = sRadeon3D.EQAA.Control.Default;
            }

            // 3D > Anti-Aliasing > Anti-Aliasing Filter
            if (sRadeon3D.AAF.Usability.Accessible != Privilege.Nobody)
            {
                // The AAF group exposes Filter rather than Control, but it is reset the same way.
                if (!sRadeon3D.AAF.Filter.AtDefault())
                    sRadeon3D.AAF.Filter.Requested = sRadeon3D.AAF.Filter.Default;
            }

            // 3D > Anisotropic Filtering > AF
            if (sRadeon3D.AF.Usability.Accessible != Privilege.Nobody)
            {
                // The AF group holds three controls. All three sit behind the same Usability gate,
                // so when AF is hidden none of them is touched.
                if (!sRadeon3D.AF.Control.AtDefault())
                    sRadeon3D.AF.Control.Requested = sRadeon3D.AF.Control.Default;
                if (!sRadeon3D.AF.Samples.AtDefault())
                    sRadeon3D.AF.Samples.Requested = sRadeon3D.AF.Samples.Default;

                // hqControl is reset independently of Control and Samples, so it returns to its
                // default even if the other two already match theirs.
                if (!sRadeon3D.AF.hqControl.AtDefault())
                    sRadeon3D.AF.hqControl.Requested = sRadeon3D.AF.hqControl.Default;
            }


            // 3D > TL
            if (sRadeon3D.TL.Usability.Accessible != Privilege.Nobody)
            {
                // Each single-control group from here on follows the same check-then-request
                // pattern under its own Usability gate.
                if (!sRadeon3D.TL.Control.AtDefault())
                    sRadeon3D.TL.Control.Requested = sRadeon3D.TL.Control.Default;
            }


            // 3D > VS_OGL
            if (sRadeon3D.VS_OGL.Usability.Accessible != Privilege.Nobody)
            {
                if (!sRadeon3D.VS_OGL.Control.AtDefault())
                    sRadeon3D.VS_OGL.Control.Requested = sRadeon3D.VS_OGL.Control.Default;
            }

            // 3D > H3D
            if (sRadeon3D.H3D.Usability.Accessible != Privilege.Nobody)
            {
                if (!sRadeon3D.H3D.Control.AtDefault())
                    sRadeon3D.H3D.Control.Requested = sRadeon3D.H3D.Control.Default;
            }

            // 3D > TB_OGL
            if (sRadeon3D.TB_OGL.Usability.Accessible != Privilege.Nobody)
            {
                if (!sRadeon3D.TB_OGL.Control.AtDefault())
                    sRadeon3D.TB_OGL.Control.Requested = sRadeon3D.TB_OGL.Control.Default;
            }

            // 3D > TAA_D3D
            if (sRadeon3D.TAA_D3D.Usability.Accessible != Privilege.Nobody)
            {
                if (!sRadeon3D.TAA_D3D.Control.AtDefault())
                    sRadeon3D.TAA_D3D.Control.Requested = sRadeon3D.TAA_D3D.Control.Default;
            }

            // 3D > Morphological Filtering
            if (sRadeon3D.MorphologicalFiltering.Usability.Accessible != Privilege.Nobody)
            {
                // MorphologicalFiltering, SurfaceFormatReplacements and TextureFilteringQuality
                // each have their own gate, so hiding one does not stop the others from being
                // reset.
                if (!sRadeon3D.MorphologicalFiltering.Control.AtDefault())
                    sRadeon3D.MorphologicalFiltering.Control.Requested = sRadeon3D.MorphologicalFiltering.Control.Default;
            }

            // 3D > Surface Format Replacements
            if (sRadeon3D.SurfaceFormatReplacements.Usability.Accessible != Privilege.Nobody)
            {
                if (!sRadeon3D.SurfaceFormatReplacements.Control.AtDefault())
                    sRadeon3D.SurfaceFormatReplacements.Control.Requested = sRadeon3D.SurfaceFormatReplacements.Control.Default;
            }

            // 3D > Texture Filtering Quality
            if (sRadeon3D.TextureFilteringQuality.Usability.Accessible != Privilege.Nobody)
            {
                if (!sRadeon3D.TextureFilteringQuality.Control.AtDefault())
                    sRadeon3D.TextureFilteringQuality.Control.Requested = sRadeon3D.TextureFilteringQuality.Control.Default;
            }

            // 3D > CAI
            if (sRadeon3D.CAI.Usability.Accessible != Privilege.Nobody)
            {
                if (!sRadeon3D.CAI.Control.AtDefault())
                    sRadeon3D.CAI.Control.Requested = sRadeon3D.CAI.Control.Default;
            }

            // 3D > GI_D3D
            if (sRadeon3D.GI_D3D.Usability.Accessible != Privilege.Nobody)
            {
                if (!sRadeon3D.GI_D3D.Control.AtDefault())
                    sRadeon3D.GI_D3D.Control.Requested = sRadeon3D.GI_D3D.Control.Default;
            }

            // 3D > AAA
            if (sRadeon3D.AAA.Usability.Accessible != Privilege.Nobody)
            {
                // The four AAA controls are reset one by one. A group where, say, only MSAAALevel
                // differs from its default ends up with just that one Requested assignment.
                if (!sRadeon3D.AAA.AAAControl.AtDefault())
                    sRadeon3D.AAA.AAAControl.Requested = sRadeon3D.AAA.AAAControl.Default;
                if (!sRadeon3D.AAA.AAAMethod.AtDefault())
                    sRadeon3D.AAA.AAAMethod.Requested = sRadeon3D.AAA.AAAMethod.Default;
                if (!sRadeon3D.AAA.SSAAALevel.AtDefault())
                    sRadeon3D.AAA.SSAAALevel.Requested = sRadeon3D.AAA.SSAAALevel.Default;
                if (!sRadeon3D.AAA.MSAAALevel.AtDefault())
                    sRadeon3D.AAA.MSAAALevel.Requested = sRadeon3D.AAA.MSAAALevel.Default;
            }

            // 3D > AAMode
            if (sRadeon3D.AAMode.Usability.Accessible != Privilege.Nobody)
            {
                // The three AAMode values are reset under the AAMode gate, independently of the
                // AAA and AA groups above.
                if (!sRadeon3D.AAMode.ASTTValue.AtDefault())
                    sRadeon3D.AAMode.ASTTValue.Requested = sRadeon3D.AAMode.ASTTValue.Default;
                if (!sRadeon3D.AAMode.ASDValue.AtDefault())
                    sRadeon3D.AAMode.ASDValue.Requested = sRadeon3D.AAMode.ASDValue.Default;
                if (!sRadeon3D.AAMode.ASEValue.AtDefault())
                    sRadeon3D.AAMode.ASEValue.Requested = sRadeon3D.AAMode.ASEValue.Default;
            }

            // 3D > MultiGPU logo in watermark
            if (sRadeon3D.MultiVPULogo.Usability.Accessible != Privilege.Nobody)
                sRadeon3D.MultiVPULogo.Control.Requested = sRadeon3D.MultiVPULogo.Control.Default;


            // 3D > Tessellation performance
            if (sRadeon3D.TessellationPerformance.Usability.Accessible != Privilege.Nobody)
            {
                // The three tessellation controls are reset separately under one gate.
                // UseAppControl and Samples are restored even when LanletraControl already matches
                // its default.
                if (!sRadeon3D.TessellationPerformance.LanletraControl.AtDefault())
                    sRadeon3D.TessellationPerformance.LanletraControl.Requested = sRadeon3D.TessellationPerformance.LanletraControl.Default;
                if (!sRadeon3D.TessellationPerformance.UseAppControl.AtDefault())
                    sRadeon3D.TessellationPerformance.UseAppControl.Requested = sRadeon3D.TessellationPerformance.UseAppControl.Default;
                if (!sRadeon3D.TessellationPerformance.Samples.AtDefault())
                    sRadeon3D.TessellationPerformance.Samples.Requested = sRadeon3D.TessellationPerformance.Samples.Default;
            }
            
            // 3D > CrossFire (Compatibility)
            if (sRadeon3D.CrossFireMode.Usability.Accessible != Privilege.Nobody)
            {
                // Both CrossFire controls share the CrossFireMode gate and are reset independently
                // of each other.
                if (!sRadeon3D.CrossFireMode.CrossFireMode_Control.AtDefault())
                    sRadeon3D.CrossFireMode.CrossFireMode_Control.Requested = sRadeon3D.CrossFireMode.CrossFireMode_Control.Default;
                if (!sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.AtDefault())
                    sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.Requested = sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.Default;
            }

            // 3D > AntiStuttering
            if (sRadeon3D.AntiStuttering.Usability.Accessible != Privilege.Nobody)
            {
                // AntiStuttering is the last setting group reset before profile removal starts.
                if (!sRadeon3D.AntiStuttering.Control.AtDefault())
                    sRadeon3D.AntiStuttering.Control.Requested = sRadeon3D.AntiStuttering.Control.Default;

            }

            {

                // remove 3D applications profiles 
                foreach (var profile in Application3DList.Value.Value.Application3DProfiles)
                {
                    // The full profile path is built by joining Path and FileName with a
                    // backslash. The second argument is passed as false for every profile.
                    this.DoDelete3DApplicationProfile(profile.Path + "\\" + profile.FileName, false);
                }

                // The current list is replaced with a freshly constructed Application3DList once
                // every profile in the old one has been passed to DoDelete3DApplicationProfile.
                Application3DList.SetValue(new CLI.Aspect.Radeon3D.Graphics.Shared.Application3DList());

                // This must run after SetValue so the other 3D aspects receive the replaced list
                // rather than the old one.
                SyncApplication3DListToAll3DAspects();

                // DoApply comes last, after both the setting resets and the list replacement, so a
                // single apply covers everything this method requested.
                DoApply();
            }
        }		
    }
}
