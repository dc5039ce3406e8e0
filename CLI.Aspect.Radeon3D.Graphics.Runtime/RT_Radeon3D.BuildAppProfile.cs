/*
 * Builds the list of per-feature settings that make up a 3D application profile from the shared
 * sRadeon3D state, adding one FeatureSetting for each feature block whose condition holds. Each
 * entry pairs the feature's instance name with an array of name/value string properties. The
 * fCurrent flag picks Current or Requested for each control value. Supported-mode lists, mapping
 * lists and availability flags are read the same way whichever flag is passed. The anti-aliasing
 * block passes its sample count through a translation helper, and the multi-VPU sample count that
 * comes out also decides whether the AAF and TAA_D3D entries are added and what TAA_D3D carries.
 */
using System.Collections.Generic;


using VELVIVEX.DEM.Foundation;
using VELVIVEX.DEM.Graphics;

using VELVIVEX.AEM.Plugin.REG.Shared;
using VELVIVEX.ADL.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;

using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    /// <summary>
    /// 3D application profiles setting manager
    /// </summary>
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect, IRadeon3DApplicationProfilesAspect
    {
        /// <summary>
        /// Returns the feature settings in the order the blocks below run. Passing true reads each
        /// control's Current value and false reads its Requested value. The result is empty when
        /// sRadeon3D is not active, and holds no entry for a feature whose visibility test fails.
        /// </summary>
        private List<FeatureSetting> Build3DAppProfile(bool fCurrent)
        {
            // Entries are appended in block order, so the EQAA entry, when present, always comes
            // before the AA entry.
            List<FeatureSetting> a3DRequest = new List<FeatureSetting>();
            // When sRadeon3D is inactive, every block is skipped and the empty list is returned.
            if (sRadeon3D.Active)
            {
                // Seeded from MultiVPU.Current whatever fCurrent is. The AA translation below may
                // overwrite it through ref. If the AA block is skipped, this starting value is the
                // one that gates the AAF and TAA_D3D blocks.
                int SAASamples = sRadeon3D.AA.MultiVPU.Current;
                if (sRadeon3D.Main.VisibleToPRIRETIA)
                {
                    // Each array element is filled in place field by field, with no constructor
                    // call; the same pattern is used for every property array in this method.
                    PropertySetting[] MainProperty = new PropertySetting[1];
                    MainProperty[0].WriteRead.PropertyName = sRadeon3D.Main.Control.InstanceName;
                    // The enum control value is cast to int, so the profile stores its numeric
                    // value as text.
                    MainProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.Main.Control.Current).ToString() : ((int)sRadeon3D.Main.Control.Requested).ToString();
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.Main.InstanceName, MainProperty));
                }
                // The AA entry is built when either AA or EQAA is visible, so a visible EQAA alone
                // still produces an AA entry.
                if (sRadeon3D.AA.VisibleToPRIRETIA || sRadeon3D.EQAA.VisibleToPRIRETIA) // Anti-Aliasing Method
                {
                    // Stays 0 unless a translation helper sets it through ref.
                    int AAQuality = 0;
                    // The raw sample count fed to the translation helper, taken from Current or
                    // Requested according to fCurrent.
                    int AASamples = fCurrent ? sRadeon3D.AA.Samples.Current : sRadeon3D.AA.Samples.Requested;
                    // Becomes true only when EQAA is visible and its chosen coverage value is
                    // Enhance; it decides which translator runs.
                    bool EQAAMode = false;

                    if (sRadeon3D.EQAA.VisibleToPRIRETIA) // EQAA
                    {
                        // Three properties: the coverage control value, the supported EQAA mode
                        // list and the EQAA mapping list.
                        PropertySetting[] EQAAProperty = new PropertySetting[3];
                        EQAAProperty[0].WriteRead.PropertyName = sRadeon3D.EQAA.Control.InstanceName;
                        EQAAProperty[1].WriteRead.PropertyName = "EQAASet";
                        EQAAProperty[2].WriteRead.PropertyName = "EQAAMappingSet";

                        // One coverage value is read here and used twice: as the stored value and
                        // for the Enhance test below.
                        EQAA_CoverageSamples EQAA_Val = fCurrent ? sRadeon3D.EQAA.Control.Current : sRadeon3D.EQAA.Control.Requested;

                        EQAAProperty[0].WriteRead.PropertyValue = ((int)EQAA_Val).ToString();
                        // Each mode is appended followed by a comma, so a set of 2, 4 and 8 gives
                        // "2,4,8," with a trailing comma. An empty set leaves the value as it
                        // started.
                        foreach (int cSuppMode in sRadeon3D.EQAA.EQAASet.Current.aaSet)
                            EQAAProperty[1].WriteRead.PropertyValue += cSuppMode + ",";
                        // Each mapping entry is written through its own ToString and
                        // comma-terminated the same way; the list always comes from Current.
                        foreach (AAMappingStruct cMappingStruct in sRadeon3D.EQAA.MappingSet.Current.MappingSet)
                            EQAAProperty[2].WriteRead.PropertyValue += cMappingStruct.ToString() + ",";

                        // Chosen from the same value that was stored, so the translator choice
                        // below matches what the profile records for EQAA.
                        EQAAMode = (EQAA_Val == EQAA_CoverageSamples.Enhance);
                        a3DRequest.Add(new FeatureSetting(sRadeon3D.EQAA.InstanceName, EQAAProperty));
                    }

                    // AA Method with sub features
                    PropertySetting[] AAProperty = new PropertySetting[7];
                    AAProperty[0].WriteRead.PropertyName = sRadeon3D.AA.Control.InstanceName;
                    AAProperty[1].WriteRead.PropertyName = sRadeon3D.AA.Samples.InstanceName;
                    AAProperty[2].WriteRead.PropertyName = sRadeon3D.AA.MultiVPU.InstanceName;
                    AAProperty[3].WriteRead.PropertyName = "SmthVisionName";
                    AAProperty[4].WriteRead.PropertyName = "EQAASupported";
                    AAProperty[5].WriteRead.PropertyName = "AASet";
                    AAProperty[6].WriteRead.PropertyName = "AAMappingSet";

                    // The method control follows fCurrent like the other controls.
                    AAProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.AA.Control.Current).ToString() : ((int)sRadeon3D.AA.Control.Requested).ToString();

                    // Both translators take the raw sample count and write the quality level and
                    // the multi-VPU sample count through ref. That second write is why the later
                    // AAF and TAA_D3D gates depend on running this block first.
                    if (EQAAMode)
                        TranslateEQAAToDriver(AASamples, ref AAQuality, ref SAASamples);
                    else
                        TranslateAAToDriver(AASamples, ref AAQuality, ref SAASamples);
                    // The property named after the Samples control receives the translated quality
                    // value, not the raw sample count.
                    AAProperty[1].WriteRead.PropertyValue = AAQuality.ToString();
                    // Records the multi-VPU sample count after translation. This is the same value
                    // the AAF and TAA_D3D blocks below test.
                    AAProperty[2].WriteRead.PropertyValue = SAASamples.ToString();
                    AAProperty[3].WriteRead.PropertyValue = sRadeon3D.SmoothVision_Name;

                    // A bool written with ToString, so the value is "True" or "False".
                    AAProperty[4].WriteRead.PropertyValue = sRadeon3D.EQAA.VisibleToPRIRETIA.ToString();
                    // The supported mode list comes from Current whatever fCurrent is, and is
                    // comma-terminated like the EQAA list.
                    foreach (int cSuppMode in sRadeon3D.AA.AASet.Current.aaSet)
                        AAProperty[5].WriteRead.PropertyValue += cSuppMode + ",";
                    foreach (AAMappingStruct cAAMapStruct in sRadeon3D.AA.MappingSet.Current.MappingSet)
                        AAProperty[6].WriteRead.PropertyValue += cAAMapStruct.ToString() + ",";

                    a3DRequest.Add(new FeatureSetting(sRadeon3D.AA.InstanceName, AAProperty));
                }
                // Entered when AAF is visible or when more than one multi-VPU sample is in use.
                // For example, a translated count of 2 adds this entry even if AAF itself is
                // hidden.
                if (sRadeon3D.AAF.VisibleToPRIRETIA || SAASamples > 1)
                {
                    PropertySetting[] AAFProperty = new PropertySetting[3];
                    AAFProperty[0].WriteRead.PropertyName = sRadeon3D.AAF.Filter.InstanceName;
                    AAFProperty[1].WriteRead.PropertyName = "AAFMappingSet";
                    AAFProperty[2].WriteRead.PropertyName = "AAFValueSet";

                    // The filter value is already a string and is stored without a cast.
                    AAFProperty[0].WriteRead.PropertyValue = fCurrent ? sRadeon3D.AAF.Filter.Current : sRadeon3D.AAF.Filter.Requested;
                    // The mapping and value lists are both read from Current and joined with
                    // trailing commas.
                    foreach (AAFMappingStruct cAAFMapStruct in sRadeon3D.AAF.MappingSet.Current.MappingSet)
                        AAFProperty[1].WriteRead.PropertyValue += cAAFMapStruct.ToString() + ",";
                    foreach (AAFValueStruct cAAFValsStruct in sRadeon3D.AAF.ValueSet.Current.ValueSet)
                        AAFProperty[2].WriteRead.PropertyValue += cAAFValsStruct.ToString() + ",";

                    a3DRequest.Add(new FeatureSetting(sRadeon3D.AAF.InstanceName, AAFProperty));
                }

                // Four properties: the AF control, the sample count, the high-quality control and
                // whether that high-quality control is available.
                if (sRadeon3D.AF.VisibleToPRIRETIA) // Anisotropic Texture Filtering
                {
                    PropertySetting[] AFProperty = new PropertySetting[4];
                    AFProperty[0].WriteRead.PropertyName = sRadeon3D.AF.Control.InstanceName;
                    AFProperty[1].WriteRead.PropertyName = sRadeon3D.AF.Samples.InstanceName;
                    AFProperty[2].WriteRead.PropertyName = sRadeon3D.AF.hqControl.InstanceName;
                    AFProperty[3].WriteRead.PropertyName = "AFHQAvailable";

                    AFProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.AF.Control.Current).ToString() : ((int)sRadeon3D.AF.Control.Requested).ToString();
                    // The sample count is written directly with ToString rather than through an
                    // int cast.
                    AFProperty[1].WriteRead.PropertyValue = fCurrent ? sRadeon3D.AF.Samples.Current.ToString() : sRadeon3D.AF.Samples.Requested.ToString();
                    AFProperty[2].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.AF.hqControl.Current).ToString() : ((int)sRadeon3D.AF.hqControl.Requested).ToString();
                    // Availability is not tied to fCurrent; it is read the same way on both paths.
                    AFProperty[3].WriteRead.PropertyValue = sRadeon3D.AF.hqControl.isAvailable.ToString();

                    a3DRequest.Add(new FeatureSetting(sRadeon3D.AF.InstanceName, AFProperty));
                }

                // Single-property feature: one control, named by its instance name, with a value
                // taken from Current or Requested. The blocks from here down to GI_D3D mostly
                // share this shape.
                if (sRadeon3D.TL.VisibleToPRIRETIA) // Texture LOD
                {
                    PropertySetting[] TLProperty = new PropertySetting[1];
                    TLProperty[0].WriteRead.PropertyName = sRadeon3D.TL.Control.InstanceName;
                    TLProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.TL.Control.Current).ToString() : ((int)sRadeon3D.TL.Control.Requested).ToString();
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.TL.InstanceName, TLProperty));
                }
                if (sRadeon3D.VS_OGL.VisibleToPRIRETIA) // Wait for Vertical Refresh (OpenGL)
                {
                    PropertySetting[] OGL_VSProperty = new PropertySetting[1];
                    OGL_VSProperty[0].WriteRead.PropertyName = sRadeon3D.VS_OGL.Control.InstanceName;
                    OGL_VSProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.VS_OGL.Control.Current).ToString() : ((int)sRadeon3D.VS_OGL.Control.Requested).ToString();
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.VS_OGL.InstanceName, OGL_VSProperty));
                }
                // Needs both visibility and isOGLSpecificSupported; either being false leaves out
                // triple buffering.
                if (sRadeon3D.TB_OGL.VisibleToPRIRETIA && sRadeon3D.isOGLSpecificSupported) // Triple Buffering (OpenGL)
                {
                    PropertySetting[] TBProperty = new PropertySetting[1];
                    TBProperty[0].WriteRead.PropertyName = sRadeon3D.TB_OGL.Control.InstanceName;
                    TBProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.TB_OGL.Control.Current).ToString() : ((int)sRadeon3D.TB_OGL.Control.Requested).ToString();
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.TB_OGL.InstanceName, TBProperty));
                }
                // Like AAF, entered when visible or when more than one multi-VPU sample is in use.
                if (sRadeon3D.TAA_D3D.VisibleToPRIRETIA || SAASamples > 1) // Temporal Anti-Aliasing (Direct3D)
                {
                    PropertySetting[] TAA_D3DProperty = new PropertySetting[1];
                    TAA_D3DProperty[0].WriteRead.PropertyName = sRadeon3D.TAA_D3D.Control.InstanceName;
                    TAA_D3DProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.TAA_D3D.Control.Current).ToString() : ((int)sRadeon3D.TAA_D3D.Control.Requested).ToString();
                    // With a multi-VPU sample count above 1, the chosen control value is replaced
                    // by "0". For example, a count of 2 stores "0" whatever the control holds,
                    // while a count of 1 keeps the control value.
                    if (SAASamples > 1)
                        TAA_D3DProperty[0].WriteRead.PropertyValue = "0";
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.TAA_D3D.InstanceName, TAA_D3DProperty));
                }
                if (sRadeon3D.MorphologicalFiltering.VisibleToPRIRETIA) // Morphological Filtering (D3D FC)
                {
                    PropertySetting[] MorphologicalFilteringProperty = new PropertySetting[1];
                    MorphologicalFilteringProperty[0].WriteRead.PropertyName = sRadeon3D.MorphologicalFiltering.Control.InstanceName;
                    MorphologicalFilteringProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.MorphologicalFiltering.Control.Current).ToString() : ((int)sRadeon3D.MorphologicalFiltering.Control.Requested).ToString();
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.MorphologicalFiltering.InstanceName, MorphologicalFilteringProperty));
                }

                // Uses the same single-control shape as the features above it.
                if (sRadeon3D.SurfaceFormatReplacements.VisibleToPRIRETIA)
                {
                    PropertySetting[] SurfaceFormatReplacementsProperty = new PropertySetting[1];
                    SurfaceFormatReplacementsProperty[0].WriteRead.PropertyName = sRadeon3D.SurfaceFormatReplacements.Control.InstanceName;
                    SurfaceFormatReplacementsProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.SurfaceFormatReplacements.Control.Current).ToString() : ((int)sRadeon3D.SurfaceFormatReplacements.Control.Requested).ToString();
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.SurfaceFormatReplacements.InstanceName, SurfaceFormatReplacementsProperty));
                }

                if (sRadeon3D.TextureFilteringQuality.VisibleToPRIRETIA) // Texture Filtering Quality
                {
                    PropertySetting[] TextureFilteringQualityProperty = new PropertySetting[1];
                    TextureFilteringQualityProperty[0].WriteRead.PropertyName = sRadeon3D.TextureFilteringQuality.Control.InstanceName;
                    TextureFilteringQualityProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.TextureFilteringQuality.Control.Current).ToString() : ((int)sRadeon3D.TextureFilteringQuality.Control.Requested).ToString();
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.TextureFilteringQuality.InstanceName, TextureFilteringQualityProperty));
                }

                // Single-control entry read the same way as the others.
                if (sRadeon3D.CAI.VisibleToPRIRETIA) // Catalyst AI
                {
                    PropertySetting[] CAIProperty = new PropertySetting[1];
                    CAIProperty[0].WriteRead.PropertyName = sRadeon3D.CAI.Control.InstanceName;
                    CAIProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.CAI.Control.Current).ToString() : ((int)sRadeon3D.CAI.Control.Requested).ToString();
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.CAI.InstanceName, CAIProperty));
                }
                if (sRadeon3D.GI_D3D.VisibleToPRIRETIA) // Gamma Correction (D3D)
                {
                    PropertySetting[] GI_D3DProperty = new PropertySetting[1];
                    GI_D3DProperty[0].WriteRead.PropertyName = sRadeon3D.GI_D3D.Control.InstanceName;
                    GI_D3DProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.GI_D3D.Control.Current).ToString() : ((int)sRadeon3D.GI_D3D.Control.Requested).ToString();
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.GI_D3D.InstanceName, GI_D3DProperty));
                }

                // All AAA-Related Subfeatures
                if ((sRadeon3D.AAA.VisibleToPRIRETIA))
                {
                    // Seven properties: four controls read from Current or Requested, then a
                    // supported flag and the two level defaults, which are read the same way on
                    // both paths.
                    PropertySetting[] AAAProperty = new PropertySetting[7];
                    AAAProperty[0].WriteRead.PropertyName = sRadeon3D.AAA.AAAControl.InstanceName;
                    AAAProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.AAA.AAAControl.Current).ToString() : ((int)sRadeon3D.AAA.AAAControl.Requested).ToString();
                    AAAProperty[1].WriteRead.PropertyName = sRadeon3D.AAA.AAAMethod.InstanceName;
                    AAAProperty[1].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.AAA.AAAMethod.Current).ToString() : ((int)sRadeon3D.AAA.AAAMethod.Requested).ToString();
                    AAAProperty[2].WriteRead.PropertyName = sRadeon3D.AAA.MSAAALevel.InstanceName;
                    AAAProperty[2].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.AAA.MSAAALevel.Current).ToString() : ((int)sRadeon3D.AAA.MSAAALevel.Requested).ToString();
                    AAAProperty[3].WriteRead.PropertyName = sRadeon3D.AAA.SSAAALevel.InstanceName;
                    AAAProperty[3].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.AAA.SSAAALevel.Current).ToString() : ((int)sRadeon3D.AAA.SSAAALevel.Requested).ToString();
                    AAAProperty[4].WriteRead.PropertyName = "AAASupported";
                    // Written inside the visibility check, so this value is always "True" when the
                    // entry exists.
                    AAAProperty[4].WriteRead.PropertyValue = sRadeon3D.AAA.VisibleToPRIRETIA.ToString();
                    AAAProperty[5].WriteRead.PropertyName = "SSAAADef";
                    // The defaults are written with ToString directly, without the int cast used
                    // for the levels.
                    AAAProperty[5].WriteRead.PropertyValue = sRadeon3D.AAA.SSAAALevel.Default.ToString();
                    AAAProperty[6].WriteRead.PropertyName = "MSAAADef";
                    AAAProperty[6].WriteRead.PropertyValue = sRadeon3D.AAA.MSAAALevel.Default.ToString();

                    a3DRequest.Add(new FeatureSetting(sRadeon3D.AAA.InstanceName, AAAProperty));
                }
                if (sRadeon3D.AAMode.VisibleToPRIRETIA)
                {
                    // Three controls read according to fCurrent plus a supported flag.
                    PropertySetting[] AAModeProperty = new PropertySetting[4];
                    AAModeProperty[0].WriteRead.PropertyName = sRadeon3D.AAMode.ASTTValue.InstanceName;
                    AAModeProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.AAMode.ASTTValue.Current).ToString() : ((int)sRadeon3D.AAMode.ASTTValue.Requested).ToString();
                    AAModeProperty[1].WriteRead.PropertyName = sRadeon3D.AAMode.ASDValue.InstanceName;
                    AAModeProperty[1].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.AAMode.ASDValue.Current).ToString() : ((int)sRadeon3D.AAMode.ASDValue.Requested).ToString();
                    AAModeProperty[2].WriteRead.PropertyName = sRadeon3D.AAMode.ASEValue.InstanceName;
                    AAModeProperty[2].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.AAMode.ASEValue.Current).ToString() : ((int)sRadeon3D.AAMode.ASEValue.Requested).ToString();
                    AAModeProperty[3].WriteRead.PropertyName = "AAModeSupported";
                    // As with AAASupported, this is always "True" here because the block only runs
                    // when the feature is visible.
                    AAModeProperty[3].WriteRead.PropertyValue = sRadeon3D.AAMode.VisibleToPRIRETIA.ToString();

                    a3DRequest.Add(new FeatureSetting(sRadeon3D.AAMode.InstanceName, AAModeProperty));
                }
                // end Features with sub-features

                // MGPU Features
                if (sRadeon3D.MultiVPULogo.VisibleToPRIRETIA)
                {
                    PropertySetting[] MultiVPULogoProperty = new PropertySetting[1];
                    // The property is named with the feature's own instance name rather than a
                    // control's.
                    MultiVPULogoProperty[0].WriteRead.PropertyName = sRadeon3D.MultiVPULogo.InstanceName;
                    // Nested conditional: fCurrent picks Current or Requested, then the bool is
                    // stored as "1" for true and "0" for false.
                    MultiVPULogoProperty[0].WriteRead.PropertyValue = fCurrent ? sRadeon3D.MultiVPULogo.Control.Current == true ? "1" : "0" : sRadeon3D.MultiVPULogo.Control.Requested == true ? "1" : "0";
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.MultiVPULogo.InstanceName, MultiVPULogoProperty));
                }
                if (sRadeon3D.TessellationPerformance.VisibleToPRIRETIA) // Tessellation
                {
                    PropertySetting[] TessellationProperty = new PropertySetting[2];
                    // The feature name serves both as the entry name and as the prefix of the
                    // option property name.
                    string strFeatureName = sRadeon3D.TessellationPerformance.InstanceName;
                    int cTessOptionVal = 0;

                    TessellationProperty[0].WriteRead.PropertyName = strFeatureName + "_OPTION";
                    TessellationProperty[1].WriteRead.PropertyName = sRadeon3D.TessellationPerformance.Samples.InstanceName;

                    // The option value comes from Get_TessellationControlOptions, which receives
                    // the same fCurrent flag.
                    cTessOptionVal = Get_TessellationControlOptions(fCurrent);
                    TessellationProperty[0].WriteRead.PropertyValue = cTessOptionVal.ToString();
                    // The tessellation sample count follows fCurrent and is written with ToString
                    // directly.
                    TessellationProperty[1].WriteRead.PropertyValue = fCurrent ? sRadeon3D.TessellationPerformance.Samples.Current.ToString() : sRadeon3D.TessellationPerformance.Samples.Requested.ToString();
                    a3DRequest.Add(new FeatureSetting(strFeatureName, TessellationProperty));
                }
                if (sRadeon3D.CrossFireMode.VisibleToPRIRETIA) // CrossFire Mode
                {
                    PropertySetting[] CFModeProperty = new PropertySetting[2];
                    string strFeatureName = sRadeon3D.CrossFireMode.InstanceName;

                    CFModeProperty[0].WriteRead.PropertyName = strFeatureName;
                    // The second property reuses the feature name with an "_EXE" suffix.
                    CFModeProperty[1].WriteRead.PropertyName = strFeatureName + "_EXE";
                    CFModeProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.CrossFireMode.CrossFireMode_Control.Current).ToString() : ((int)sRadeon3D.CrossFireMode.CrossFireMode_Control.Requested).ToString();
                    // This value is already a string and is stored as is.
                    CFModeProperty[1].WriteRead.PropertyValue = fCurrent ? sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.Current : sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.Requested;
                    a3DRequest.Add(new FeatureSetting(strFeatureName, CFModeProperty));
                }
                // Last single-control block, read the same way as the others.
                if (sRadeon3D.AntiStuttering.VisibleToPRIRETIA)
                {
                    PropertySetting[] AntiStutteringProperty = new PropertySetting[1];
                    AntiStutteringProperty[0].WriteRead.PropertyName = sRadeon3D.AntiStuttering.Control.InstanceName;
                    AntiStutteringProperty[0].WriteRead.PropertyValue = fCurrent ? ((int)sRadeon3D.AntiStuttering.Control.Current).ToString() : ((int)sRadeon3D.AntiStuttering.Control.Requested).ToString();
                    a3DRequest.Add(new FeatureSetting(sRadeon3D.AntiStuttering.InstanceName, AntiStutteringProperty));
                }
            }
            // The list may be empty when nothing is active or visible, and it is never null.
            return a3DRequest;
        }
    }
}
