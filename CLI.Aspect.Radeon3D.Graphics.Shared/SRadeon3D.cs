/*
 * Holds the full set of 3D features of one aspect as readonly fields and lists them in Features.
 * The first constructor creates every feature from scratch. It hands each feature the two change
 * trackers the base call produces, plus one or more name strings, and the feature's value holders
 * go back to the caller through out parameters. The second constructor builds each feature from
 * the matching feature of an existing instance. The third makes a copy with new feature objects.
 * All three fill Features with the same twenty-two features in the same order.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// The shared settings of the 3D aspect: one feature per 3D setting. The runtime aspect builds
    /// it with the first constructor (or the second, from the cousin aspect of the other GPU under
    /// PowerXpress, sharing its values) and receives the value holders through the out parameters;
    /// clients work on copies, change Requested and Put them back.
    /// </summary>
    [Serializable]
    public sealed class SRadeon3D : SAspect
    {
        /// <summary>
        /// Every constructor passes AspectName plus aspectNameExtra to the base. With an extra of
        /// IGPUFName the name is "Radeon3DIGPUFName"; with an empty extra it is "Radeon3D".
        /// </summary>
        public static readonly string AspectName = "Radeon3D";
        /// <summary>Name suffixes of the aspects of the integrated and the discrete GPU.</summary>
        public static readonly string IGPUFName = "IGPUFName";
        public static readonly string DGPUFName = "DGPUFName";
        /// <summary>
        /// The first constructor passes this to CrossFireMode as two of its name arguments, and
        /// with "_EXE" appended, giving "CrossFireModeName_EXE", as a third.
        /// </summary>
        public static readonly string CrossFireModeName = "CrossFireModeName";
        /// <summary>
        /// The name the first constructor gives the AntiStuttering feature; it is public, so other
        /// code can refer to the same string.
        /// </summary>
        public static readonly string AntiStutteringName = "AntiStutteringName";

        /// <summary>
        /// Each feature field is readonly and set only in a constructor, so the feature objects are
        /// fixed after construction and only their contents change; PreviewForm, for example,
        /// assigns Main.Control.Requested and then Puts the aspect. Because the class is
        /// Serializable, every feature type must also be serializable for the runtime formatter to
        /// write an instance.
        /// </summary>
        public readonly SMain3D Main;
        public readonly SAA AA;
        public readonly SEQAA EQAA;
        public readonly SAF AF;
        public readonly STL TL;
        public readonly SVS VS_OGL;
        public readonly SH3D H3D;
        public readonly STB TB_OGL;
        public readonly STAA TAA_D3D;
        public readonly MLF MorphologicalFiltering;
        public readonly SSurfaceFormatReplacements SurfaceFormatReplacements;
        public readonly TFQ TextureFilteringQuality;
        public readonly AI CAI;
        public readonly GI GI_D3D;
        public readonly SAAA AAA;
        public readonly SAAMode AAMode;
        public readonly SAAF AAF;
        public readonly MultiVPULogo_Feature MultiVPULogo;
        public readonly STessellation TessellationPerformance;
        public readonly CrossFireMode_Feature CrossFireMode;
        public readonly Application3DList_Feature Application3DList;
        public readonly AntiStuttering_Feature AntiStuttering;

        /// <summary>
        /// Unlike the features, these are plain public fields that can be reassigned after
        /// construction. All three constructors set them, and the third takes them from old.
        /// </summary>
        public string SmoothVision_Name;
        public bool isOGLSpecificSupported;
        public bool isAPISpecificSupported;
        public bool isNoPreviewSupported;
        /// <summary>
        /// Readonly, so it is set once per constructor; the copy constructor takes old's value.
        /// </summary>
        public readonly CurrentAvailability currentAvailability;

        /// <summary>
        /// The out parameters come in one group per feature, and each group ends with that
        /// feature's usability holder. Every out parameter must be assigned before the constructor
        /// returns. Each one is assigned by passing it on as an out argument to its feature's
        /// constructor. Adding a feature means adding its group here and in the cousin constructor,
        /// and building it in all three bodies.
        /// </summary>
        public SRadeon3D(IAspect iAspect_, string aspectNameExtra, out Secured<Usability, Value_Usability> usability, ProfileControllingOptions profileOptions, bool nulldriver,
            string smoothVisionName, bool isOGLSpecificSupported_, bool isAPISpecificSupported_, bool isNoPreviewSupported_, CurrentAvailability currentAvailability_,
            out Tracking hasChanges, out Tracking hasUpdated,
            out Secured<COPBQO, Value_COPBQO> main3D_Current, out Secured<COPBQO, Value_COPBQO> main3D_Default, out Secured<Usability, Value_Usability> usabilityMain3D,
            out Secured<OAO, Value_OAO> AA_Current, out Secured<OAO, Value_OAO> AA_Default, out Secured<int, Value_int> AA_Samples_Current, out Secured<int, Value_int> AA_Samples_Default, out Secured<AASet, Value_AASet> AA_Set, out Secured<AAMappingSet, Value_AAMappingSet> AA_Mapping_Set, out Secured<int, Value_int> AA_MVPU_Current, out Secured<Usability, Value_Usability> usabilityAA,
            out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> EQAA_Current, out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> EQAA_Default, out Secured<AASet, Value_AASet> EQAA_Set, out Secured<AAMappingSet, Value_AAMappingSet> EQAA_Mapping_Set, out Secured<Usability, Value_Usability> usabilityEQAA,
            out Secured<APQ, Value_APQ> AF_Current, out Secured<APQ, Value_APQ> AF_Default, out Secured<int, Value_int> AF_Samples_Current, out Secured<int, Value_int> AF_Samples_Default, out Secured<DE, Value_DE> HQAF_Current, out Secured<DE, Value_DE> HQAF_Default, out List<int> AFSet, out Secured<Usability, Value_Usability> usabilityAF,
            out Secured<HQPH, Value_HQPH> TL_Current, out Secured<HQPH, Value_HQPH> TL_Default, out Secured<Usability, Value_Usability> usabilityTL,
            out Secured<OPQO, Value_OPQO> VS_Current, out Secured<OPQO, Value_OPQO> VS_Default, out Secured<Usability, Value_Usability> usabilityVS,
            out Secured<DE, Value_DE> H3D_Current, out Secured<DE, Value_DE> H3D_Default, out Secured<Usability, Value_Usability> usabilityH3D,
            out Secured<DE, Value_DE> TB_Current, out Secured<DE, Value_DE> TB_Default, out Secured<Usability, Value_Usability> usabilityTB,
            out Secured<DEE, Value_DEE> TAA_Current, out Secured<DEE, Value_DEE> TAA_Default, out Secured<Usability, Value_Usability> usabilityTAA,
            out Secured<DE, Value_DE> MLF_Current, out Secured<DE, Value_DE> MLF_Default, out Secured<Usability, Value_Usability> usabilityMLF,
            out Secured<DE, Value_DE> SurfaceFormatReplacements_Current, out Secured<DE, Value_DE> SurfaceFormatReplacements_Default, out Secured<Usability, Value_Usability> usabilitySurfaceFormatReplacements,
            out Secured<TFQ_HQP, Value_TFQ_HQP> TFQ_Current, out Secured<TFQ_HQP, Value_TFQ_HQP> TFQ_Default, out Secured<Usability, Value_Usability> usabilityTFQ,
            out Secured<DEE, Value_DEE> AI_Current, out Secured<DEE, Value_DEE> AI_Default, out Secured<Usability, Value_Usability> usabilityAI,
            out Secured<DE, Value_DE> GI_Current, out Secured<DE, Value_DE> GI_Default, out Secured<Usability, Value_Usability> usabilityGI,
            out Secured<DE, Value_DE> AAA_Current, out Secured<DE, Value_DE> AAA_Default, out Secured<AAAMethod, Value_AAA> AAA_Method_Current, out Secured<AAAMethod, Value_AAA> AAA_Method_Default, out Secured<SSAAA, Value_SSAAA> SSAAA_Level_Current, out Secured<SSAAA, Value_SSAAA> SSAAA_Level_Default, out Secured<MSAAA, Value_MSAAA> MSAAA_Level_Current, out Secured<MSAAA, Value_MSAAA> MSAAA_Level_Default, out Secured<Usability, Value_Usability> usabilityAAA,
            out Secured<DE, Value_DE> ASTT_Value_Current, out Secured<DE, Value_DE> ASTT_Value_Default, out Secured<SSAAA, Value_SSAAA> ASD_Value_Current, out Secured<SSAAA, Value_SSAAA> ASD_Value_Default, out Secured<AAMode, Value_AAMode> ASE_Value_Current, out Secured<AAMode, Value_AAMode> ASE_Value_Default, out Secured<Usability, Value_Usability> usabilityAAMode,
            out Secured<string, Value_string> AAF_Filter_Current, out Secured<string, Value_string> AAF_Filter_Default, out Secured<AAFValueSet, Value_AAFValueSet> AAF_Value_Set, out Secured<AAFMappingSet, Value_AAFMappingSet> AAF_Mapping_Set, out Secured<Usability, Value_Usability> usabilityAAF,
            out Secured<bool, Value_bool> MultiVPULogo_Current, out Secured<bool, Value_bool> MultiVPULogo_Default, out Secured<Usability, Value_Usability> usabilityMultiVPULogo,
            out Secured<DE, Value_DE> TessellationLanletraCtrl_Current, out Secured<DE, Value_DE> TessellationLanletraCtrl_Default, out Secured<DE, Value_DE> TessellationUseAppCtrl_Current, out Secured<DE, Value_DE> TessellationUseAppCtrl_Default, out Secured<int, Value_int> Tessellation_Samples_Current, out Secured<int, Value_int> Tessellation_Samples_Default, out Secured<TessellationSet, Value_TessellationSet> TessellationSet, out Secured<Usability, Value_Usability> usabilityTessellation,
            out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> CrossFireModeControl_Current, out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> CrossFireModeControl_Default, out Secured<string, Value_string> CrossFireModeOtherApp_Current, out Secured<string, Value_string> CrossFireModeOtherApp_Default, out Secured<CrossFireModeSet, Value_CrossFireModeSet> CrossFireModes, out Secured<Usability, Value_Usability> usabilityCrossFireMode,
            out Secured<Application3DList, Value_Application3DList> application3DList, out Secured<Usability, Value_Usability> usabilityApplication3DList,
            out Secured<DE, Value_DE> AntiStuttering_Current, out Secured<DE, Value_DE> AntiStuttering_Default, out Secured<Usability, Value_Usability> usabilityAntiStuttering)
            : base(AspectName + aspectNameExtra, iAspect_, out usability, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // Stored as given; nothing in this class reads these values except the copy
            // constructor, which carries them over.
            SmoothVision_Name = smoothVisionName;
            isOGLSpecificSupported = isOGLSpecificSupported_;
            isAPISpecificSupported = isAPISpecificSupported_;
            isNoPreviewSupported = isNoPreviewSupported_;
            currentAvailability = currentAvailability_;

            // hasChanges and hasUpdated were already assigned by the base call before this body
            // ran. So every feature built below receives the same two Tracking objects, which the
            // base also holds.
            Main = new SMain3D(out main3D_Current, out main3D_Default, out usabilityMain3D, hasChanges, hasUpdated, "Main");
            // Besides the trackers, AA takes five name strings, while the others take one or more.
            AA = new SAA(out AA_Current, out AA_Default, out AA_Samples_Current, out AA_Samples_Default, out AA_Set, out AA_Mapping_Set, out AA_MVPU_Current, out usabilityAA, hasChanges, hasUpdated, "AntiAlias", "AntiAliasSamples", "MultiVPU", "AASet", "AAMappingSet");
            EQAA = new SEQAA(out EQAA_Current, out EQAA_Default, out EQAA_Set, out EQAA_Mapping_Set, out usabilityEQAA, hasChanges, hasUpdated, "EQAA", "EQAASet", "EQAAMappingSet");
            // AF also fills AFSet, a plain List<int> rather than a Secured holder.
            AF = new SAF(out AF_Current, out AF_Default, out AF_Samples_Current, out AF_Samples_Default, out HQAF_Current, out HQAF_Default, out AFSet, out usabilityAF, hasChanges, hasUpdated, "AnisoType", "AnisoDegree", "HQAF");
            TL = new STL(out TL_Current, out TL_Default, out usabilityTL, hasChanges, hasUpdated, "TextureLod");
            VS_OGL = new SVS(out VS_Current, out VS_Default, out usabilityVS, hasChanges, hasUpdated, "VSyncControl");
            H3D = new SH3D(out H3D_Current, out H3D_Default, out usabilityH3D, hasChanges, hasUpdated, "ForceHigh3DClocks");
            TB_OGL = new STB(out TB_Current, out TB_Default, out usabilityTB, hasChanges, hasUpdated, "EnableTripleBuffering");
            TAA_D3D = new STAA(out TAA_Current, out TAA_Default, out usabilityTAA, hasChanges, hasUpdated, "TemporalAAMultiplier");
            MorphologicalFiltering = new MLF(out MLF_Current, out MLF_Default, out usabilityMLF, hasChanges, hasUpdated, "MorphologicalFiltering");
            SurfaceFormatReplacements = new SSurfaceFormatReplacements(out SurfaceFormatReplacements_Current, out SurfaceFormatReplacements_Default, out usabilitySurfaceFormatReplacements, hasChanges, hasUpdated, "SurfaceFormatReplacements");
            TextureFilteringQuality = new TFQ(out TFQ_Current, out TFQ_Default, out usabilityTFQ, hasChanges, hasUpdated, "TextureFilteringQuality");
            CAI = new AI(out AI_Current, out AI_Default, out usabilityAI, hasChanges, hasUpdated, "CAI");
            GI_D3D = new GI(out GI_Current, out GI_Default, out usabilityGI, hasChanges, hasUpdated, "GI");
            // AAA and AAMode each carry several values, with one current and default pair per
            // value plus a single usability holder, matching their out groups.
            AAA = new SAAA(out AAA_Current, out AAA_Default, out AAA_Method_Current, out AAA_Method_Default, out SSAAA_Level_Current, out SSAAA_Level_Default, out MSAAA_Level_Current, out MSAAA_Level_Default, out usabilityAAA, hasChanges, hasUpdated, "AAA", "AdaptiveAAMethod", "SSAAA", "MSAAA");
            AAMode = new SAAMode(out ASTT_Value_Current, out ASTT_Value_Default, out ASD_Value_Current, out ASD_Value_Default, out ASE_Value_Current, out ASE_Value_Default, out usabilityAAMode, hasChanges, hasUpdated, "ASTT", "ASD", "ASE");
            AAF = new SAAF(out AAF_Filter_Current, out AAF_Filter_Default, out AAF_Value_Set, out AAF_Mapping_Set, out usabilityAAF, hasChanges, hasUpdated, "AAF", "AAFValueSet", "AAFMappingSet");
            // MultiVPULogo_Feature takes the trackers first and the out parameters after them,
            // with no name string.
            MultiVPULogo = new MultiVPULogo_Feature(hasChanges, hasUpdated, out usabilityMultiVPULogo, out MultiVPULogo_Current, out MultiVPULogo_Default);
            TessellationPerformance = new STessellation(out TessellationLanletraCtrl_Current, out TessellationLanletraCtrl_Default, out TessellationUseAppCtrl_Current, out TessellationUseAppCtrl_Default, out Tessellation_Samples_Current, out Tessellation_Samples_Default, out TessellationSet, out usabilityTessellation, hasChanges, hasUpdated, "TessellationLANLETRA", "TessellationUseApp", "Tessellation");
            // The name arguments work out to "CrossFireModeName", "CrossFireModeName_EXE",
            // "CrossFireModes" and "CrossFireModeName" again.
            CrossFireMode = new CrossFireMode_Feature(out CrossFireModeControl_Current, out CrossFireModeControl_Default, out CrossFireModeOtherApp_Current, out CrossFireModeOtherApp_Default, out CrossFireModes, out usabilityCrossFireMode, hasChanges, hasUpdated, CrossFireModeName, CrossFireModeName + "_EXE", "CrossFireModes", CrossFireModeName);
            // Unlike the other features, Application3DList receives only hasUpdated, not
            // hasChanges, and gets the string "Application3DList" twice.
            Application3DList = new Application3DList_Feature(out application3DList, hasUpdated, out usabilityApplication3DList, "Application3DList", "Application3DList");
            AntiStuttering = new AntiStuttering_Feature(out AntiStuttering_Current, out AntiStuttering_Default, out usabilityAntiStuttering, hasChanges, hasUpdated, AntiStutteringName);

            // Lists each feature field exactly once, in declaration order. The cousin and copy
            // constructors build the same list, so keep all three in step when a feature is added
            // or removed.
            Features = new Feature[] { Main, AA, EQAA, AF, TL, VS_OGL, H3D, TB_OGL, TAA_D3D, MorphologicalFiltering, SurfaceFormatReplacements, TextureFilteringQuality, CAI, GI_D3D, AAA, AAMode, AAF, MultiVPULogo, TessellationPerformance, CrossFireMode, Application3DList, AntiStuttering };
        }

        /// <summary>
        /// Takes the same parameters as the first constructor, except that nulldriver is gone and
        /// cousin is added at the end. The base call receives cousin in place of nulldriver.
        /// </summary>
        public SRadeon3D(IAspect iAspect_, string aspectNameExtra, out Secured<Usability, Value_Usability> usability, ProfileControllingOptions profileOptions,
            string smoothVisionName, bool isOGLSpecificSupported_, bool isAPISpecificSupported_, bool isNoPreviewSupported_, CurrentAvailability currentAvailability_,
            out Tracking hasChanges, out Tracking hasUpdated,
            out Secured<COPBQO, Value_COPBQO> main3D_Current, out Secured<COPBQO, Value_COPBQO> main3D_Default, out Secured<Usability, Value_Usability> usabilityMain3D,
            out Secured<OAO, Value_OAO> AA_Current, out Secured<OAO, Value_OAO> AA_Default, out Secured<int, Value_int> AA_Samples_Current, out Secured<int, Value_int> AA_Samples_Default, out Secured<AASet, Value_AASet> AA_Set, out Secured<AAMappingSet, Value_AAMappingSet> AA_Mapping_Set, out Secured<int, Value_int> AA_MVPU_Current, out Secured<Usability, Value_Usability> usabilityAA,
            out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> EQAA_Current, out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> EQAA_Default, out Secured<AASet, Value_AASet> EQAA_Set, out Secured<AAMappingSet, Value_AAMappingSet> EQAA_Mapping_Set, out Secured<Usability, Value_Usability> usabilityEQAA,
            out Secured<APQ, Value_APQ> AF_Current, out Secured<APQ, Value_APQ> AF_Default, out Secured<int, Value_int> AF_Samples_Current, out Secured<int, Value_int> AF_Samples_Default, out Secured<DE, Value_DE> HQAF_Current, out Secured<DE, Value_DE> HQAF_Default, out List<int> AFSet, out Secured<Usability, Value_Usability> usabilityAF,
            out Secured<HQPH, Value_HQPH> TL_Current, out Secured<HQPH, Value_HQPH> TL_Default, out Secured<Usability, Value_Usability> usabilityTL,
            out Secured<OPQO, Value_OPQO> VS_Current, out Secured<OPQO, Value_OPQO> VS_Default, out Secured<Usability, Value_Usability> usabilityVS,
            out Secured<DE, Value_DE> H3D_Current, out Secured<DE, Value_DE> H3D_Default, out Secured<Usability, Value_Usability> usabilityH3D,
            out Secured<DE, Value_DE> TB_Current, out Secured<DE, Value_DE> TB_Default, out Secured<Usability, Value_Usability> usabilityTB,
            out Secured<DEE, Value_DEE> TAA_Current, out Secured<DEE, Value_DEE> TAA_Default, out Secured<Usability, Value_Usability> usabilityTAA,
            out Secured<DE, Value_DE> MLF_Current, out Secured<DE, Value_DE> MLF_Default, out Secured<Usability, Value_Usability> usabilityMLF,
            out Secured<DE, Value_DE> SurfaceFormatReplacements_Current, out Secured<DE, Value_DE> SurfaceFormatReplacements_Default, out Secured<Usability, Value_Usability> usabilitySurfaceFormatReplacements,
            out Secured<TFQ_HQP, Value_TFQ_HQP> TFQ_Current, out Secured<TFQ_HQP, Value_TFQ_HQP> TFQ_Default, out Secured<Usability, Value_Usability> usabilityTFQ,
            out Secured<DEE, Value_DEE> AI_Current, out Secured<DEE, Value_DEE> AI_Default, out Secured<Usability, Value_Usability> usabilityAI,
            out Secured<DE, Value_DE> GI_Current, out Secured<DE, Value_DE> GI_Default, out Secured<Usability, Value_Usability> usabilityGI,
            out Secured<DE, Value_DE> AAA_Current, out Secured<DE, Value_DE> AAA_Default, out Secured<AAAMethod, Value_AAA> AAA_Method_Current, out Secured<AAAMethod, Value_AAA> AAA_Method_Default, out Secured<SSAAA, Value_SSAAA> SSAAA_Level_Current, out Secured<SSAAA, Value_SSAAA> SSAAA_Level_Default, out Secured<MSAAA, Value_MSAAA> MSAAA_Level_Current, out Secured<MSAAA, Value_MSAAA> MSAAA_Level_Default, out Secured<Usability, Value_Usability> usabilityAAA,
            out Secured<DE, Value_DE> ASTT_Value_Current, out Secured<DE, Value_DE> ASTT_Value_Default, out Secured<SSAAA, Value_SSAAA> ASD_Value_Current, out Secured<SSAAA, Value_SSAAA> ASD_Value_Default, out Secured<AAMode, Value_AAMode> ASE_Value_Current, out Secured<AAMode, Value_AAMode> ASE_Value_Default, out Secured<Usability, Value_Usability> usabilityAAMode,
            out Secured<string, Value_string> AAF_Filter_Current, out Secured<string, Value_string> AAF_Filter_Default, out Secured<AAFValueSet, Value_AAFValueSet> AAF_Value_Set, out Secured<AAFMappingSet, Value_AAFMappingSet> AAF_Mapping_Set, out Secured<Usability, Value_Usability> usabilityAAF,
            out Secured<bool, Value_bool> MultiVPULogo_Current, out Secured<bool, Value_bool> MultiVPULogo_Default, out Secured<Usability, Value_Usability> usabilityMultiVPULogo,
            out Secured<DE, Value_DE> TessellationLanletraCtrl_Current, out Secured<DE, Value_DE> TessellationLanletraCtrl_Default, out Secured<DE, Value_DE> TessellationUseAppCtrl_Current, out Secured<DE, Value_DE> TessellationUseAppCtrl_Default, out Secured<int, Value_int> Tessellation_Samples_Current, out Secured<int, Value_int> Tessellation_Samples_Default, out Secured<TessellationSet, Value_TessellationSet> TessellationSet, out Secured<Usability, Value_Usability> usabilityTessellation,
            out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> CrossFireModeControl_Current, out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> CrossFireModeControl_Default, out Secured<string, Value_string> CrossFireModeOtherApp_Current, out Secured<string, Value_string> CrossFireModeOtherApp_Default, out Secured<CrossFireModeSet, Value_CrossFireModeSet> CrossFireModes, out Secured<Usability, Value_Usability> usabilityCrossFireMode,
            out Secured<Application3DList, Value_Application3DList> application3DList, out Secured<Usability, Value_Usability> usabilityApplication3DList,
            out Secured<DE, Value_DE> AntiStuttering_Current, out Secured<DE, Value_DE> AntiStuttering_Default, out Secured<Usability, Value_Usability> usabilityAntiStuttering,
            SRadeon3D cousin)
            : base(AspectName + aspectNameExtra, iAspect_, out usability, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // cousin must not be null, since the body reads cousin.Main and every other feature of
            // it.
            SmoothVision_Name = smoothVisionName;
            isOGLSpecificSupported = isOGLSpecificSupported_;
            isAPISpecificSupported = isAPISpecificSupported_;
            isNoPreviewSupported = isNoPreviewSupported_;
            currentAvailability = currentAvailability_;

            // Each feature is built from the same-named feature of cousin. No trackers or name
            // strings are passed, so the hasChanges and hasUpdated from the base call reach none
            // of the features here.
            Main = new SMain3D(out main3D_Current, out main3D_Default, out usabilityMain3D, cousin.Main);
            AA = new SAA(out AA_Current, out AA_Default, out AA_Samples_Current, out AA_Samples_Default, out AA_Set, out AA_Mapping_Set, out AA_MVPU_Current, out usabilityAA, cousin.AA);
            EQAA = new SEQAA(out EQAA_Current, out EQAA_Default, out EQAA_Set, out EQAA_Mapping_Set, out usabilityEQAA, cousin.EQAA);
            AF = new SAF(out AF_Current, out AF_Default, out AF_Samples_Current, out AF_Samples_Default, out HQAF_Current, out HQAF_Default, out AFSet, out usabilityAF, cousin.AF);
            TL = new STL(out TL_Current, out TL_Default, out usabilityTL, cousin.TL);
            VS_OGL = new SVS(out VS_Current, out VS_Default, out usabilityVS, cousin.VS_OGL);
            H3D = new SH3D(out H3D_Current, out H3D_Default, out usabilityH3D, cousin.H3D);
            TB_OGL = new STB(out TB_Current, out TB_Default, out usabilityTB, cousin.TB_OGL);
            TAA_D3D = new STAA(out TAA_Current, out TAA_Default, out usabilityTAA, cousin.TAA_D3D);
            MorphologicalFiltering = new MLF(out MLF_Current, out MLF_Default, out usabilityMLF, cousin.MorphologicalFiltering);
            SurfaceFormatReplacements = new SSurfaceFormatReplacements(out SurfaceFormatReplacements_Current, out SurfaceFormatReplacements_Default, out usabilitySurfaceFormatReplacements, cousin.SurfaceFormatReplacements);
            TextureFilteringQuality = new TFQ(out TFQ_Current, out TFQ_Default, out usabilityTFQ, cousin.TextureFilteringQuality);
            CAI = new AI(out AI_Current, out AI_Default, out usabilityAI, cousin.CAI);
            GI_D3D = new GI(out GI_Current, out GI_Default, out usabilityGI, cousin.GI_D3D);
            AAA = new SAAA(out AAA_Current, out AAA_Default, out AAA_Method_Current, out AAA_Method_Default, out SSAAA_Level_Current, out SSAAA_Level_Default, out MSAAA_Level_Current, out MSAAA_Level_Default, out usabilityAAA, cousin.AAA);
            AAMode = new SAAMode(out ASTT_Value_Current, out ASTT_Value_Default, out ASD_Value_Current, out ASD_Value_Default, out ASE_Value_Current, out ASE_Value_Default, out usabilityAAMode, cousin.AAMode);
            AAF = new SAAF(out AAF_Filter_Current, out AAF_Filter_Default, out AAF_Value_Set, out AAF_Mapping_Set, out usabilityAAF, cousin.AAF);
            // As in the first constructor, MultiVPULogo takes its source first and its out
            // parameters after it.
            MultiVPULogo = new MultiVPULogo_Feature(cousin.MultiVPULogo, out usabilityMultiVPULogo, out MultiVPULogo_Current, out MultiVPULogo_Default);
            TessellationPerformance = new STessellation(out TessellationLanletraCtrl_Current, out TessellationLanletraCtrl_Default, out TessellationUseAppCtrl_Current, out TessellationUseAppCtrl_Default, out Tessellation_Samples_Current, out Tessellation_Samples_Default, out TessellationSet, out usabilityTessellation, cousin.TessellationPerformance);
            CrossFireMode = new CrossFireMode_Feature(out CrossFireModeControl_Current, out CrossFireModeControl_Default, out CrossFireModeOtherApp_Current, out CrossFireModeOtherApp_Default, out CrossFireModes, out usabilityCrossFireMode, cousin.CrossFireMode);
            // Application3DList takes its out parameters first and cousin last.
            Application3DList = new Application3DList_Feature(out application3DList, out usabilityApplication3DList, cousin.Application3DList);
            AntiStuttering = new AntiStuttering_Feature(out AntiStuttering_Current, out AntiStuttering_Default, out usabilityAntiStuttering, cousin.AntiStuttering);

            // The same list and order as the first constructor, now holding the features built
            // from cousin.
            Features = new Feature[] { Main, AA, EQAA, AF, TL, VS_OGL, H3D, TB_OGL, TAA_D3D, MorphologicalFiltering, SurfaceFormatReplacements, TextureFilteringQuality, CAI, GI_D3D, AAA, AAMode, AAF, MultiVPULogo, TessellationPerformance, CrossFireMode, Application3DList, AntiStuttering };
        }

        /// <summary>
        /// Has no out parameters, so no value holders are handed to a caller. Every feature is
        /// rebuilt from old's.
        /// </summary>
        public SRadeon3D(SRadeon3D old)
            : base(old)
        {
            SmoothVision_Name = old.SmoothVision_Name;
            isOGLSpecificSupported = old.isOGLSpecificSupported;
            isAPISpecificSupported = old.isAPISpecificSupported;
            isNoPreviewSupported = old.isNoPreviewSupported;
            currentAvailability = old.currentAvailability;

            // Each field gets a new feature object, so the copy and old never hold the same
            // feature instance.
            Main = new SMain3D(old.Main);
            AA = new SAA(old.AA);
            EQAA = new SEQAA(old.EQAA);
            AF = new SAF(old.AF);
            TL = new STL(old.TL);
            VS_OGL = new SVS(old.VS_OGL);
            H3D = new SH3D(old.H3D);
            TB_OGL = new STB(old.TB_OGL);
            TAA_D3D = new STAA(old.TAA_D3D);
            MorphologicalFiltering = new MLF(old.MorphologicalFiltering);
            SurfaceFormatReplacements = new SSurfaceFormatReplacements(old.SurfaceFormatReplacements);
            TextureFilteringQuality = new TFQ(old.TextureFilteringQuality);
            CAI = new AI(old.CAI);
            GI_D3D = new GI(old.GI_D3D);
            AAA = new SAAA(old.AAA);
            AAMode = new SAAMode(old.AAMode);
            AAF = new SAAF(old.AAF);
            MultiVPULogo = new MultiVPULogo_Feature(old.MultiVPULogo);
            TessellationPerformance = new STessellation(old.TessellationPerformance);
            CrossFireMode = new CrossFireMode_Feature(old.CrossFireMode);
            Application3DList = new Application3DList_Feature(old.Application3DList);
            // AntiStuttering is the last of the twenty-two. All of them must be built before
            // Features is filled, or the array would hold nulls.
            AntiStuttering = new AntiStuttering_Feature(old.AntiStuttering);

            // Rebuilt here so that Features refers to this copy's own features, while old.Features
            // keeps referring to old's.
            Features = new Feature[] { Main, AA, EQAA, AF, TL, VS_OGL, H3D, TB_OGL, TAA_D3D, MorphologicalFiltering, SurfaceFormatReplacements, TextureFilteringQuality, CAI, GI_D3D, AAA, AAMode, AAF, MultiVPULogo, TessellationPerformance, CrossFireMode, Application3DList, AntiStuttering };
        }
    }
}
