namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    #region Namespace Inclusions

    using System;
    using System.Collections.Generic;

    using VELVIVEX.CLI.Foundation;

    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Shared;

    using VELVIVEX.CLI.Component.Runtime.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;

    using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;

    using VELVIVEX.DEM.Foundation;
    using VELVIVEX.DEM.Graphics;

    using VELVIVEX.LOG.Foundation;

    using VELVIVEX.NEWAEM.Foundation;

    #endregion

    /// <summary>
    /// The 3D graphics aspect runtime object.
    /// </summary>
    public sealed partial class RT_Radeon3D :
        RT_GraphicsAspect,
        IRadeon3DApplicationProfilesAspect
    {
        #region Main 3D Structures and Secureds

        /// <summary>
        /// Current Main 3D Setting structure.
        /// </summary>
        private readonly Secured<COPBQO, Value_COPBQO> main3D_Current = new Secured<COPBQO, Value_COPBQO>();

        /// <summary>
        /// Default Main 3D Setting structure.
        /// </summary>
        private readonly Secured<COPBQO, Value_COPBQO> main3D_Default = new Secured<COPBQO, Value_COPBQO>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityMain3D = new Secured<Usability, Value_Usability>();

        #endregion

        #region Antialiasing Structures and Secureds

        /// <summary>
        /// Default Inline Anti-Aliasing Setting
        /// </summary>
        private readonly Secured<OAO, Value_OAO> AA_Default = new Secured<OAO, Value_OAO>();

        /// <summary>
        /// Current Inline Anti-Aliasing Setting
        /// </summary>
        private readonly Secured<OAO, Value_OAO> AA_Current = new Secured<OAO, Value_OAO>();

        /// <summary>
        /// The is the current AA samples value.
        /// </summary>
        private readonly Secured<int, Value_int> AA_Samples_Current = new Secured<int, Value_int>();

        /// <summary>
        /// The is the default AA samples value.
        /// </summary>
        private readonly Secured<int, Value_int> AA_Samples_Default = new Secured<int, Value_int>();

        /// <summary>
        /// AA Pre Defined Set.
        /// </summary>
        private readonly Secured<AASet, Value_AASet> AA_Set = new Secured<AASet, Value_AASet>();

        /// <summary>
        /// AA Mapping Set.
        /// </summary>
        private readonly Secured<AAMappingSet, Value_AAMappingSet> AA_Mapping_Set = new Secured<AAMappingSet, Value_AAMappingSet>();

        /// <summary>
        /// The Current MVPU.
        /// </summary>
        private readonly Secured<int, Value_int> AA_MVPU_Current = new Secured<int, Value_int>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAA = new Secured<Usability, Value_Usability>();

        #endregion

        #region EQAA Structures And Secureds

        /// <summary>
        /// Default EQAA Setting.
        /// </summary>
        private readonly Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> EQAA_Default = new Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples>();

        /// <summary>
        /// Current EQAA Setting.
        /// </summary>
        private readonly Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> EQAA_Current = new Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples>();

        /// <summary>
        /// EQAA Pre Defined Set.
        /// </summary>
        private readonly Secured<AASet, Value_AASet> EQAA_Set = new Secured<AASet, Value_AASet>();

        /// <summary>
        /// EQAA Mapping Set.
        /// </summary>
        private readonly Secured<AAMappingSet, Value_AAMappingSet> EQAA_Mapping_Set = new Secured<AAMappingSet, Value_AAMappingSet>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityEQAA = new Secured<Usability, Value_Usability>();

        #endregion

        #region Anisotropic Filter Structures And Secureds

        /// <summary>
        /// Current Anisotropic Filter class..
        /// </summary>
        private readonly Secured<APQ, Value_APQ> AF_Current = new Secured<APQ, Value_APQ>();

        /// <summary>
        /// Default Anisotropic Filter class.
        /// </summary>
        private readonly Secured<APQ, Value_APQ> AF_Default = new Secured<APQ, Value_APQ>();

        /// <summary>
        /// Current value of AF samples.
        /// </summary>
        private readonly Secured<int, Value_int> AF_Samples_Current = new Secured<int, Value_int>();

        /// <summary>
        /// Default value of AF samples.
        /// </summary>
        private readonly Secured<int, Value_int> AF_Samples_Default = new Secured<int, Value_int>();

        /// <summary>
        /// HQAF Current setting.
        /// </summary>
        private readonly Secured<DE, Value_DE> HQAF_Current = new Secured<DE, Value_DE>();

        /// <summary>
        /// HQAF Default setting.
        /// </summary>
        private readonly Secured<DE, Value_DE> HQAF_Default = new Secured<DE, Value_DE>();

        /// <summary>
        /// Unlike the other predefined sets, this is a plain list rather than a Secured value, so
        /// it does not go through the Secured wrapper. The field is readonly but its contents are
        /// not, so code can change it without assigning a new list.
        /// </summary>
        private readonly List<int> AFSet = new List<int>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAF = new Secured<Usability, Value_Usability>();

        #endregion

        #region TL Structures And Secureds

        /// <summary>
        /// Current TL setting.
        /// </summary>
        private readonly Secured<HQPH, Value_HQPH> TL_Current = new Secured<HQPH, Value_HQPH>();

        /// <summary>
        /// Default TL setting.
        /// </summary>
        private readonly Secured<HQPH, Value_HQPH> TL_Default = new Secured<HQPH, Value_HQPH>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityTL = new Secured<Usability, Value_Usability>();

        #endregion

        #region Vertical Synchronization Structures and Secureds

        /// <summary>
        /// Current setting for vertical synchronization.
        /// </summary>
        private readonly Secured<OPQO, Value_OPQO> VS_Current = new Secured<OPQO, Value_OPQO>();

        /// <summary>
        /// Default Settings for vertical synchronization.
        /// </summary>
        private readonly Secured<OPQO, Value_OPQO> VS_Default = new Secured<OPQO, Value_OPQO>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityVS = new Secured<Usability, Value_Usability>();

        #endregion

        #region High Quality HDR Structures And Secureds

        /// <summary>
        /// Current Setting of high quality HDR.
        /// </summary>
        private readonly Secured<DE, Value_DE> H3D_Current = new Secured<DE, Value_DE>();

        /// <summary>
        /// Default Settings of high quality HDR.
        /// </summary>
        private readonly Secured<DE, Value_DE> H3D_Default = new Secured<DE, Value_DE>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityH3D = new Secured<Usability, Value_Usability>();

        #endregion

        #region Texture Structures And Secureds

        /// <summary>
        /// Current state of enhanced texture filtering quality.
        /// </summary>
        private readonly Secured<DE, Value_DE> TB_Current = new Secured<DE, Value_DE>();

        /// <summary>
        /// Default state of enhanced texture filtering quality.
        /// </summary>
        private readonly Secured<DE, Value_DE> TB_Default = new Secured<DE, Value_DE>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityTB = new Secured<Usability, Value_Usability>();

        #endregion

        #region Transparency AA Structures And Secureds

        /// <summary>
        /// Current Transparency Anti-AliasingSetting.
        /// </summary>
        private readonly Secured<DEE, Value_DEE> TAA_Current = new Secured<DEE, Value_DEE>();

        /// <summary>
        /// Default Transparency Anti-Aliasing Setting.
        /// </summary>
        private readonly Secured<DEE, Value_DEE> TAA_D3D = new Secured<DEE, Value_DEE>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityTAA = new Secured<Usability, Value_Usability>();

        #endregion

        #region MipLOD Structures And Secureds

        /// <summary>
        /// Current Setting for setting  MipLOD.
        /// </summary>
        private readonly Secured<DE, Value_DE> MLF_Current = new Secured<DE, Value_DE>();

        /// <summary>
        /// Default Setting for setting  MipLOD.
        /// </summary>
        private readonly Secured<DE, Value_DE> MLF_Default = new Secured<DE, Value_DE>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityMLF = new Secured<Usability, Value_Usability>();

        #endregion

        #region Surface Format Replacements

        /// <summary>
        /// Current Setting for setting  Surface Format Replacement.
        /// </summary>
        private readonly Secured<DE, Value_DE> SurfaceFormatReplacements_Current = new Secured<DE, Value_DE>();

        /// <summary>
        /// Default Setting for setting  Surface Format Replacement.
        /// </summary>
        private readonly Secured<DE, Value_DE> SurfaceFormatReplacements_Default = new Secured<DE, Value_DE>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilitySurfaceFormatReplacements = new Secured<Usability, Value_Usability>();

        #endregion

        #region Texture Filtering Quality Structures And Secureds

        /// <summary>
        /// Current Texture Filtering Quality Settings.
        /// </summary>
        private readonly Secured<TFQ_HQP, Value_TFQ_HQP> TFQ_Current = new Secured<TFQ_HQP, Value_TFQ_HQP>();

        /// <summary>
        /// Default Texture Filtering Quality Settings.
        /// </summary>
        private readonly Secured<TFQ_HQP, Value_TFQ_HQP> TFQ_Default = new Secured<TFQ_HQP, Value_TFQ_HQP>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityTFQ = new Secured<Usability, Value_Usability>();

        #endregion

        #region Advanced Image Settings Structures And Secureds

        /// <summary>
        /// Current Advanced Image Settings. 
        /// </summary>
        private readonly Secured<DEE, Value_DEE> AI_Current = new Secured<DEE, Value_DEE>();

        /// <summary>
        /// Default Advanced Image Settings.
        /// </summary>
        private readonly Secured<DEE, Value_DEE> AI_Default = new Secured<DEE, Value_DEE>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAI = new Secured<Usability, Value_Usability>();

        #endregion

        #region Global Inline Anti-Aliasing Structure and Secureds

        /// <summary>
        /// Current Global Inline Anti-Aliasing.
        /// </summary>
        private readonly Secured<DE, Value_DE> GI_Current = new Secured<DE, Value_DE>();

        /// <summary>
        /// Default Global Inline Anti-Aliasing.
        /// </summary>
        private readonly Secured<DE, Value_DE> GI_Default = new Secured<DE, Value_DE>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityGI = new Secured<Usability, Value_Usability>();

        #endregion

        #region Adaptive Anti-Aliasing Structure and Secureds

        /// <summary>
        /// Current if adaptive anti-aliasing is enabled or not.
        /// </summary>
        private readonly Secured<DE, Value_DE> AAA_Current = new Secured<DE, Value_DE>();

        /// <summary>
        /// Default if adaptive anti-aliasing is enabled or not.
        /// </summary>
        private readonly Secured<DE, Value_DE> AAA_Default = new Secured<DE, Value_DE>();

        /// <summary>
        /// Current adaptive anti-aliasing method ( multi-sample or supersample ).
        /// </summary>
        private readonly Secured<AAAMethod, Value_AAA> AAA_Method_Current = new Secured<AAAMethod, Value_AAA>();

        /// <summary>
        /// Default adaptive anti-aliasing method ( multi-sample or supersample ).
        /// </summary>
        private readonly Secured<AAAMethod, Value_AAA> AAA_Method_Default = new Secured<AAAMethod, Value_AAA>();
        
        /// <summary>
        /// Current Adaptive Anti-Aliasing Supersample Level.
        /// </summary>
        private readonly Secured<SSAAA, Value_SSAAA> SSAAA_Level_Current = new Secured<SSAAA, Value_SSAAA>();

        /// <summary>
        /// Default Adaptive Anti-Aliasing Supersample Level.
        /// </summary>
        private readonly Secured<SSAAA, Value_SSAAA> SSAAA_Level_Default = new Secured<SSAAA, Value_SSAAA>();

        /// <summary>
        /// Current Adaptive Anti-Aliasing Multisample Level.
        /// </summary>
        private readonly Secured<MSAAA, Value_MSAAA> MSAAA_Level_Current = new Secured<MSAAA, Value_MSAAA>();

        /// <summary>
        /// Default Adaptive Anti-Aliasing Multisample Level.
        /// </summary>
        private readonly Secured<MSAAA, Value_MSAAA> MSAAA_Level_Default = new Secured<MSAAA, Value_MSAAA>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAAA = new Secured<Usability, Value_Usability>();

        #endregion

        #region Anti-Aliasing Mode Structures And Secureds

        /// <summary>
        /// Current ASTT Setting.
        /// </summary>
        private readonly Secured<DE, Value_DE> ASTT_Value_Current = new Secured<DE, Value_DE>();

        /// <summary>
        /// Default ASTT Setting.
        /// </summary>
        private readonly Secured<DE, Value_DE> ASTT_Value_Default = new Secured<DE, Value_DE>();

        /// <summary>
        /// Current AA Mode Setting.
        /// </summary>
        private readonly Secured<AAMode, Value_AAMode> ASE_Value_Current = new Secured<AAMode, Value_AAMode>();

        /// <summary>
        /// Default AA Mode Setting.
        /// </summary>
        private readonly Secured<AAMode, Value_AAMode> ASE_Value_Default = new Secured<AAMode, Value_AAMode>();

        /// <summary>
        /// Current AA Mode Setting.
        /// </summary>
        private readonly Secured<SSAAA, Value_SSAAA> ASD_Value_Current = new Secured<SSAAA, Value_SSAAA>();

        /// <summary>
        /// Default AA Mode Setting.
        /// </summary>
        private readonly Secured<SSAAA, Value_SSAAA> ASD_Value_Default = new Secured<SSAAA, Value_SSAAA>();

        /// <summary>
        /// Applicability flag for the AA mode group, covering the ASTT, ASE and ASD values above.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAAMode = new Secured<Usability, Value_Usability>();

        #endregion

        #region Anti-Aliasing Filter Structures And Secureds

        /// <summary>
        /// Current AAF filter.
        /// </summary>
        private readonly Secured<String, Value_string> AAF_Filter_Current = new Secured<String, Value_string>();

        /// <summary>
        /// Default AAF filter.
        /// </summary>
        private readonly Secured<String, Value_string> AAF_Filter_Default = new Secured<String, Value_string>();

        /// <summary>
        /// AAF Value Set.
        /// </summary>
        private readonly Secured<AAFValueSet, Value_AAFValueSet> AAF_Value_Set = new Secured<AAFValueSet, Value_AAFValueSet>();

        /// <summary>
        /// AAF Mapping Set.
        /// </summary>
        private readonly Secured<AAFMappingSet, Value_AAFMappingSet> AAF_Mapping_Set = new Secured<AAFMappingSet, Value_AAFMappingSet>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAAF = new Secured<Usability, Value_Usability>();

        #endregion

        #region Multi VPU Logo Structures And Secureds

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        private readonly Secured<bool, Value_bool> MultiVPULogo_Current = new Secured<bool, Value_bool>();

        /// <summary>
        /// Enabled/Disabled Only Used During Tests
        /// </summary>
        private readonly Secured<bool, Value_bool> MultiVPULogo_Default = new Secured<bool, Value_bool>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityMultiVPULogo = new Secured<Usability, Value_Usability>();

        #endregion

        #region Tessellation Structures And Secureds

        /// <summary>
        /// Tessellation Setting (LANLETRA TruForm)
        /// </summary>
        private readonly Secured<DE, Value_DE> TessellationLanletraCtrl_Current = new Secured<DE, Value_DE>();

        /// <summary>
        /// Tessellation Setting (LANLETRA TruForm)
        /// </summary>
        private readonly Secured<DE, Value_DE> TessellationLanletraCtrl_Default = new Secured<DE, Value_DE>();

        /// <summary>
        /// Tessellation Setting (LANLETRA TruForm)
        /// </summary>
        private readonly Secured<DE, Value_DE> TessellationUseAppCtrl_Current = new Secured<DE, Value_DE>();

        /// <summary>
        /// Tessellation Setting (LANLETRA TruForm)
        /// </summary>
        private readonly Secured<DE, Value_DE> TessellationUseAppCtrl_Default = new Secured<DE, Value_DE>();

        /// <summary>
        /// Tessellation Level
        /// </summary>
        private readonly Secured<int, Value_int> Tessellation_Samples_Current = new Secured<int, Value_int>();

        /// <summary>
        /// Tessellation Level
        /// </summary>
        private readonly Secured<int, Value_int> Tessellation_Samples_Default = new Secured<int, Value_int>();

        /// <summary>
        /// Tessellation Pre-Defined Values
        /// </summary>
        private readonly Secured<TessellationSet, Value_TessellationSet> TessellationSet = new Secured<TessellationSet, Value_TessellationSet>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityTessellation = new Secured<Usability, Value_Usability>();

        #endregion

        #region CrossFire Mode Structures And Secureds

        /// <summary>
        /// CrossFire Mode Set (Static)
        /// </summary>
        private readonly Secured<CrossFireModeSet, Value_CrossFireModeSet> CrossFireModes = new Secured<CrossFireModeSet, Value_CrossFireModeSet>();

        /// <summary>
        /// Currently set CrossFire Mode
        /// </summary>
        private readonly Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> CrossFireModeControl_Current = new Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode>();

        /// <summary>
        /// Default CrossFire Mode
        /// </summary>
        private readonly Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> CrossFireModeControl_Default = new Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode>();

        /// <summary>
        /// Currently set CrossFire Mode Provisioning block
        /// </summary>
        private readonly Secured<string, Value_string> CrossFireModeOtherApp_Current = new Secured<string, Value_string>();

        /// <summary>
        /// Default CrossFire Mode Provisioning block
        /// </summary>
        private readonly Secured<string, Value_string> CrossFireModeOtherApp_Default = new Secured<string, Value_string>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityCrossFireMode = new Secured<Usability, Value_Usability>();

        #endregion

        #region Application Profiles Structure Secureds

        /// <summary>
        /// The field has the same name as its type. Inside this class the simple name
        /// Application3DList refers to this field. Static members of the type can still be reached
        /// through the same name under the C# rule for a member named like its own type. Renaming
        /// either one changes how such uses resolve.
        /// </summary>
        private readonly Secured<Application3DList, Value_Application3DList> Application3DList = new Secured<Application3DList, Value_Application3DList>();

        /// <summary>
        /// Whether or not this setting is applicable to the current configuration
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityApplication3DList = new Secured<Usability, Value_Usability>();

        #endregion

        #region Anti-Stuttering Structures and Secureds

        /// <summary>
        /// Current state of Anti- Stuttering.
        /// </summary>
        private readonly Secured<DE, Value_DE> AntiStuttering_Current = new Secured<DE, Value_DE>();

        /// <summary>
        /// Default state of Anti-Stuttering.
        /// </summary>
        private readonly Secured<DE, Value_DE> AntiStuttering_Default = new Secured<DE, Value_DE>();

         /// <summary>
        /// Whether or not this setting is applicable to the current configuration.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAntiStuttering = new Secured<Usability, Value_Usability>();

        #endregion

        /// <summary>
        /// The application engine settings of this aspect.
        /// </summary>
        private AspectSetting[] aL = new AspectSetting[1];

        /// <summary>
        /// Current set of application profile
        /// settings private to this instance.
        /// </summary>
        private SRadeon3D sRadeon3D;

        /// <summary>
        /// The static name for this setting
        /// </summary>
        private static string svName;

        /// <summary>
        /// Whether or not the operating system is Longhorn.
        /// </summary>
        private bool isLonghornOS;

        /// <summary>
        /// Whether or not this setting is applicable to
        /// the current configuration ( is MVPU supported? )
        /// </summary>
        private bool isMVPUSupported;

        /// <summary>
        /// Whether or not this setting is applicable to
        /// the current configuration ( is MVPU enabled? )
        /// </summary>
        private bool isMVPUEnabled;

        /// <summary>
        /// Indicates if Reboot must be required or not.
        /// If this flag is set to true, that means that,
        /// the active display driver was altered and,
        /// configuring the adapter requires a reboot
        /// </summary>
        private VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> RebootRequire = new VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool>();

        /// <summary>
        /// These capability flags are plain bools rather than Secured values. They stay false until
        /// something in the class assigns them, so reading one before initialization reports the
        /// capability as unsupported.
        /// </summary>
        private bool isAPISpecificSupported;
        /// <summary>
        /// Kept separately from isAPISpecificSupported, so each can be true or false independently
        /// of the other.
        /// </summary>
        private bool isOGLSpecificSupported;
        /// <summary>
        /// Defaults to false, the same as the other plain capability flags.
        /// </summary>
        private bool isNoPreviewSupported;

        /// <summary>
        /// Tracks whether the H3D values have been set up. It is false on construction, so code
        /// that checks it will treat H3D_Current and H3D_Default as not yet populated until it is
        /// set.
        /// </summary>
        private bool isH3DInitialized;
        /// <summary>
        /// Adapter data of type BDFDataStruct, held directly on the instance rather than through a
        /// Secured wrapper.
        /// </summary>
        private BDFDataStruct BDF_;
        /// <summary>
        /// Plain flag, false until assigned. It is separate from isMVPUSupported and isMVPUEnabled,
        /// so those must not be used as a substitute.
        /// </summary>
        private bool IsPXDynamicMode_;
        /// <summary>
        /// Adapter index for this instance. An int field starts at 0 until assigned, which is also
        /// a valid-looking index, so it cannot tell an unset index apart from the first adapter.
        /// </summary>
        private int AdapterIndex_;

        /// <summary>
        /// Current availability state. The field name is spelled differently from its type, so
        /// search by the field name as written.
        /// </summary>
        private CurrentAvailability currentAvailablity;

        /// <summary>
        /// Adapter interface reference. It is null until assigned, so any use must come after
        /// initialization.
        /// </summary>
        private IGraphicsAdapter iGA;
        /// <summary>
        /// Caste interface reference. Like iGA, it is null until assigned.
        /// </summary>
        private IGraphicsCaste iGC;

        /// <summary>
        /// Driver settings interface. iDEM_ds_1010 is a separate interface type held in its own
        /// field. Neither field is set from the other here, so each can be null independently.
        /// </summary>
        private IDEMDriverSettings_0601 iDEM_ds;
        /// <summary>
        /// Second driver settings interface of a distinct type. It is null until assigned,
        /// regardless of whether iDEM_ds is set.
        /// </summary>
        private IDEMDriverSettings_1010 iDEM_ds_1010;
        /// <summary>
        /// Multi-VPU settings interface. It is null until assigned. It is independent of the
        /// isMVPUSupported and isMVPUEnabled flags, which are plain bools set separately.
        /// </summary>
        private IDEMMultiVPUSettings_0601 iDEM_MVPU;
        /// <summary>
        /// Quad-VPU settings interface of a type distinct from iDEM_MVPU. It is null until
        /// assigned.
        /// </summary>
        private IDEMQuadVPUSettings_0709 iDEM_QVPU;

        /// <summary>
        /// Action and event for VSync app registration, stored as a pair. Both are null until
        /// assigned.
        /// </summary>
        private PrivateAction VSyncAppREGAction;
        /// <summary>
        /// Event partner of VSyncAppREGAction. It is null until assigned.
        /// </summary>
        private PrivateEvent VSyncAppREGEvent;

        /// <summary>
        /// Per-instance aspect name. svName is static and therefore shared by every instance, while
        /// this field can differ between instances.
        /// </summary>
        private string AspectName_;
    }
}
