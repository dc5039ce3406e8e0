/*
 * Gets and puts the 3D settings state held in sRadeon3D for this graphics aspect. DoGet hands out
 * a new SRadeon3D built from the held state, while DoRealGet hands out the held instance itself.
 * DoPut takes a client state and copies the Requested value of each listed setting into the held
 * state when it differs. Two settings need extra work: a change in the AAA method first calls
 * AAA_Method_Current.SetValue, and a change in Main runs Main3DPostProcessing. After that, the
 * client state is forwarded to each sibling aspect returned by GetNotCousinable3DAspects.
 */
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect, IRadeon3DApplicationProfilesAspect
    {
        #region ICCAAP members

        protected override SCCAA DoGet()
        {
            // The caller gets a separately constructed object rather than the held reference.
            // Callers that must act on the held state itself use DoRealGet or DoPut instead.
            return new SRadeon3D(sRadeon3D);
        }

        protected sealed override SCCAA DoRealGet()
        {
            // Returns the same reference that DoPut writes into, so callers see and share the live
            // held state. Because of the sealed modifier, no derived class can replace this
            // behaviour.
            return sRadeon3D;
        }

        protected override void DoPut(SCCAA clientSAspect)
        {
            // The as cast yields null both for a null argument and for an argument of another
            // SCCAA type, so both cases go to the report below.
            SRadeon3D aRadeon3D = clientSAspect as SRadeon3D;

            if (aRadeon3D == null)
            {
                // Reached only when the cast above produced null.
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SRadeon3D");
            }

            /// AntiAliasing
            if (sRadeon3D.AA.Control.Requested != aRadeon3D.AA.Control.Requested)
            {
                // Every setting below follows the same rule: its Requested value is written only
                // when it differs from the held one. For example, a held value of 4 against a
                // supplied 4 is skipped, while a supplied 2 is written. Only Requested is taken
                // from the client; other members of each held setting keep their values.
                sRadeon3D.AA.Control.Requested = aRadeon3D.AA.Control.Requested;
            }

            if (sRadeon3D.AA.Samples.Requested != aRadeon3D.AA.Samples.Requested)
            {
                sRadeon3D.AA.Samples.Requested = aRadeon3D.AA.Samples.Requested;
            }

            if (sRadeon3D.EQAA.Control.Requested != aRadeon3D.EQAA.Control.Requested)
            {
                sRadeon3D.EQAA.Control.Requested = aRadeon3D.EQAA.Control.Requested;
            }

            if (sRadeon3D.AAF.Filter.Requested != aRadeon3D.AAF.Filter.Requested)
            {
                sRadeon3D.AAF.Filter.Requested = aRadeon3D.AAF.Filter.Requested;
            }

            /// AnisotropicFiltering
            if (sRadeon3D.AF.Control.Requested != aRadeon3D.AF.Control.Requested)
            {
                // The three anisotropic filtering members are compared and copied independently,
                // so a client may change one without affecting the others.
                sRadeon3D.AF.Control.Requested = aRadeon3D.AF.Control.Requested;
            }

            if (sRadeon3D.AF.Samples.Requested != aRadeon3D.AF.Samples.Requested)
            {
                sRadeon3D.AF.Samples.Requested = aRadeon3D.AF.Samples.Requested;
            }

            if (sRadeon3D.AF.hqControl.Requested != aRadeon3D.AF.hqControl.Requested)
            {
                sRadeon3D.AF.hqControl.Requested = aRadeon3D.AF.hqControl.Requested;
            }

            /// AAA
            if (sRadeon3D.AAA.AAAControl.Requested != aRadeon3D.AAA.AAAControl.Requested)
            {
                sRadeon3D.AAA.AAAControl.Requested = aRadeon3D.AAA.AAAControl.Requested;
            }

            if (sRadeon3D.AAA.AAAMethod.Requested != aRadeon3D.AAA.AAAMethod.Requested)
            {
                // The new method is passed to AAA_Method_Current before the held Requested is
                // updated. Therefore SetValue runs only when the method actually changes, and at
                // that point the held state still carries the previous method.
                AAA_Method_Current.SetValue(aRadeon3D.AAA.AAAMethod.Requested);

                sRadeon3D.AAA.AAAMethod.Requested = aRadeon3D.AAA.AAAMethod.Requested;
            }

            if (sRadeon3D.AAA.SSAAALevel.Requested != aRadeon3D.AAA.SSAAALevel.Requested)
            {
                sRadeon3D.AAA.SSAAALevel.Requested = aRadeon3D.AAA.SSAAALevel.Requested;
            }

            if (sRadeon3D.AAA.MSAAALevel.Requested != aRadeon3D.AAA.MSAAALevel.Requested)
            {
                sRadeon3D.AAA.MSAAALevel.Requested = aRadeon3D.AAA.MSAAALevel.Requested;
            }

            if (sRadeon3D.AAMode.ASTTValue.Requested != aRadeon3D.AAMode.ASTTValue.Requested)
            {
                // The three AAMode values are separate settings, each compared on its own.
                sRadeon3D.AAMode.ASTTValue.Requested = aRadeon3D.AAMode.ASTTValue.Requested;
            }

            if (sRadeon3D.AAMode.ASDValue.Requested != aRadeon3D.AAMode.ASDValue.Requested)
            {
                sRadeon3D.AAMode.ASDValue.Requested = aRadeon3D.AAMode.ASDValue.Requested;
            }

            if (sRadeon3D.AAMode.ASEValue.Requested != aRadeon3D.AAMode.ASEValue.Requested)
            {
                sRadeon3D.AAMode.ASEValue.Requested = aRadeon3D.AAMode.ASEValue.Requested;
            }

            /// CatalystAI
            if (sRadeon3D.CAI.Control.Requested != aRadeon3D.CAI.Control.Requested)
            {
                sRadeon3D.CAI.Control.Requested = aRadeon3D.CAI.Control.Requested;
            }

            if (sRadeon3D.GI_D3D.Control.Requested != aRadeon3D.GI_D3D.Control.Requested)
            {
                sRadeon3D.GI_D3D.Control.Requested = aRadeon3D.GI_D3D.Control.Requested;
            }

            if (sRadeon3D.TAA_D3D.Control.Requested != aRadeon3D.TAA_D3D.Control.Requested)
            {
                sRadeon3D.TAA_D3D.Control.Requested = aRadeon3D.TAA_D3D.Control.Requested;
            }

            /// MorphologicalFiltering
            if (sRadeon3D.MorphologicalFiltering.Control.Requested != aRadeon3D.MorphologicalFiltering.Control.Requested)
            {
                sRadeon3D.MorphologicalFiltering.Control.Requested = aRadeon3D.MorphologicalFiltering.Control.Requested;
            }

            /// SurfaceFormatReplacements
            if (sRadeon3D.SurfaceFormatReplacements.Control.Requested != aRadeon3D.SurfaceFormatReplacements.Control.Requested)
            {
                sRadeon3D.SurfaceFormatReplacements.Control.Requested = aRadeon3D.SurfaceFormatReplacements.Control.Requested;
            }

            /// TextureFilteringQuality
            if (sRadeon3D.TextureFilteringQuality.Control.Requested != aRadeon3D.TextureFilteringQuality.Control.Requested)
            {
                sRadeon3D.TextureFilteringQuality.Control.Requested = aRadeon3D.TextureFilteringQuality.Control.Requested;
            }

            /// HQP Hints
            if (sRadeon3D.H3D.Control.Requested != aRadeon3D.H3D.Control.Requested)
            {
                sRadeon3D.H3D.Control.Requested = aRadeon3D.H3D.Control.Requested;
            }

            if (sRadeon3D.TB_OGL.Control.Requested != aRadeon3D.TB_OGL.Control.Requested)
            {
                sRadeon3D.TB_OGL.Control.Requested = aRadeon3D.TB_OGL.Control.Requested;
            }

            if (sRadeon3D.TL.Control.Requested != aRadeon3D.TL.Control.Requested)
            {
                sRadeon3D.TL.Control.Requested = aRadeon3D.TL.Control.Requested;
            }

            if (sRadeon3D.VS_OGL.Control.Requested != aRadeon3D.VS_OGL.Control.Requested)
            {
                sRadeon3D.VS_OGL.Control.Requested = aRadeon3D.VS_OGL.Control.Requested;
            }

            if (sRadeon3D.Main.Control.Requested != aRadeon3D.Main.Control.Requested)
            {
                // The new Main value is stored first, so that the post-processing below sees it.
                sRadeon3D.Main.Control.Requested = aRadeon3D.Main.Control.Requested;


                // sRadeon3D is passed by ref, so the call may change or replace the held state. It
                // runs before MultiVPULogo, tessellation and anti-stuttering are compared, and
                // those later comparisons use whatever state it leaves behind.
                Main3DPostProcessing(ref sRadeon3D);
            }

            if (sRadeon3D.MultiVPULogo.Control.Requested != aRadeon3D.MultiVPULogo.Control.Requested)
            {
                sRadeon3D.MultiVPULogo.Control.Requested = aRadeon3D.MultiVPULogo.Control.Requested;
            }

            /// TessellationPerformance
            if (sRadeon3D.TessellationPerformance.Samples.Requested != aRadeon3D.TessellationPerformance.Samples.Requested)
            {
                // The three tessellation members are copied independently of one another.
                sRadeon3D.TessellationPerformance.Samples.Requested = aRadeon3D.TessellationPerformance.Samples.Requested;
            }

            if (sRadeon3D.TessellationPerformance.LanletraControl.Requested != aRadeon3D.TessellationPerformance.LanletraControl.Requested)
            {
                sRadeon3D.TessellationPerformance.LanletraControl.Requested = aRadeon3D.TessellationPerformance.LanletraControl.Requested;
            }

            if (sRadeon3D.TessellationPerformance.UseAppControl.Requested != aRadeon3D.TessellationPerformance.UseAppControl.Requested)
            {
                sRadeon3D.TessellationPerformance.UseAppControl.Requested = aRadeon3D.TessellationPerformance.UseAppControl.Requested;
            }

            /// Anti-Stuttering
            if (sRadeon3D.AntiStuttering.Control.Requested != aRadeon3D.AntiStuttering.Control.Requested)
            {
                // This is the last setting copied. Every held setting is updated before the
                // siblings are reached.
                sRadeon3D.AntiStuttering.Control.Requested = aRadeon3D.AntiStuttering.Control.Requested;
            }

            //
            // Get all my 3D aspect cousins that are NOT Cousinable3D-ed;
            // those that ARE will be DoPutCrossFireMode-ed by the one who gets initially DoPut
            //
            foreach (RT_Radeon3D aR3DAsp in GetNotCousinable3DAspects())
            {
                // Each sibling receives the client state aPassed in, not the held sRadeon3D. This
                // happens on every DoPut, even when no setting above differed.
                aR3DAsp.DoPutCrossFireMode(aRadeon3D);
            }
        }
        #endregion  
    }
}
