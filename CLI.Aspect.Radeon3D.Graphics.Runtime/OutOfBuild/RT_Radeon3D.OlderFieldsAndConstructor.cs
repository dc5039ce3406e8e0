/*
 * Sets up the per-instance state of the Radeon 3D graphics aspect and the constructor that fills
 * it. Nearly every setting is a readonly Secured pair of current and default values, often with a
 * matching Usability entry, and the constructor passes all of them by ref to an SRadeon3D object,
 * which initializes them. Construction runs under the CCAA lock. When no cousin aspect exists, it
 * computes static capability flags and builds SRadeon3D from scratch; otherwise it reuses those
 * statics, links the new SRadeon3D to the cousin's and takes the cousin's reboot flag. DoDestroy
 * later drops the adapter, caste and driver-settings references.
 */
using VELVIVEX.CLI.Foundation ;
using VELVIVEX.CLI.Foundation.Private ;
using VELVIVEX.CLI.Foundation.Exceptions ;
using VELVIVEX.CLI.Foundation.Collections ;
using VELVIVEX.CLI.Caste.Graphics.Shared ;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private ;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared ;
using VELVIVEX.DEM.Graphics ;
using LOG = VELVIVEX.LOG.Foundation ;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
	public sealed partial class RT_Radeon3D : RT_GraphicsAspect
	{  
		# region private members
       	/// <summary>
       	/// Not assigned in the constructor; DoDestroy clears it to null.
       	/// </summary>
       	private AspectSetting[] adapterSettings ;
		
		/// <summary>
		/// Created in the constructor by one of two SRadeon3D overloads. A later instance that
		/// finds this one as its cousin reads this field and passes it to its own SRadeon3D.
		/// </summary>
		private SRadeon3D sRadeon3D ;
		
		#region OpenGL Main3D
		/// <summary>
		/// These fields are readonly, so they can be assigned only during construction. Passing
		/// them by ref to the SRadeon3D constructor, which the language allows inside this
		/// constructor, lets SRadeon3D fill them. The same current-then-default or
		/// default-then-current pattern repeats for each setting group below.
		/// </summary>
		private readonly Secured<MainControlMode , Value_COPBQO> main3D_Current ;
		private readonly Secured<MainControlMode , Value_COPBQO> main3D_Default ;
		
		/// <summary>
		/// Usability entry for the Main3D group, filled by SRadeon3D together with the value pair
		/// above.
		/// </summary>
		private readonly Secured<Usability , Value_Usability> UsabilityMain3D ;
		#endregion
		
		#region OpenGL AntiAliasing
		/// <summary>
		/// Default is declared before Current here, but the SRadeon3D call passes AA_Current first
		/// and AA_Default second, so argument order, not declaration order, decides which slot each
		/// field fills.
		/// </summary>
		private readonly Secured<AntiAliasingMode , Value_OAO> AA_Default ;
		private readonly Secured<AntiAliasingMode , Value_OAO> AA_Current ;
		
		private readonly Secured<int , Value_int> AA_Samples_Current ;
		private readonly Secured<int , Value_int> AA_Samples_Default ;
		
		/// <summary>
		/// Set and mapping objects for anti-aliasing, passed to SRadeon3D right after the
		/// sample-count pair.
		/// </summary>
		private readonly Secured<AASet , Value_AASet> AA_Set;
		private readonly Secured<AAMappingSet , Value_AAMappingSet> AA_Mapping_Set;
		
		/// <summary>
		/// Single MVPU value with no default partner; it is passed between AA_Mapping_Set and
		/// UsabilityAA.
		/// </summary>
		private readonly Secured<int , Value_int> AA_MVPU_Current ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityAA ;
		#endregion
		
		#region OpenGL EQAA
		
		/// <summary>
		/// EQAA coverage-sample pair, followed in the SRadeon3D call by its own set, mapping and
		/// Usability fields.
		/// </summary>
		private readonly Secured<EQAA_CoverageSamples , Value_EQAA_CoverageSamples> EQAA_Default ;
		private readonly Secured<EQAA_CoverageSamples , Value_EQAA_CoverageSamples> EQAA_Current ;
		
		private readonly Secured<AASet , Value_AASet> EQAA_Set; 
		private readonly Secured<AAMappingSet , Value_AAMappingSet> EQAA_Mapping_Set;
		
		private readonly Secured<Usability , Value_Usability> UsabilityEQAA ;
		#endregion
		
		#region OpenGL AnisotropicFiltering
		/// <summary>
		/// Anisotropic-filtering mode pair. It is passed together with the sample pair, the HQAF
		/// pair and AFSet as one block of the SRadeon3D call.
		/// </summary>
		private readonly Secured<AnisotropicMode , Value_APQ> AF_Current;
		private readonly Secured<AnisotropicMode , Value_APQ> AF_Default;
		
		private readonly Secured<int , Value_int> AF_Samples_Current;
		private readonly Secured<int , Value_int> AF_Samples_Default;
		
		private readonly Secured<ToggleState , Value_DE> HQAF_Current;
		private readonly Secured<ToggleState , Value_DE> HQAF_Default;
		
	    /// <summary>
	    /// Unlike its neighbours this is a plain List&lt;int&gt;, not a Secured value. It is still
	    /// passed by ref, so SRadeon3D supplies the list instance.
	    /// </summary>
	    private readonly List<int> AFSet ;
	    
		private readonly Secured<Usability , Value_Usability> UsabilityAF ;
		#endregion
        
		
		#region OpenGL TessellationLevel
		private readonly Secured<TessellationMode , Value_HQPH> TL_Current ;
		private readonly Secured<TessellationMode , Value_HQPH> TL_Default ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityTL ;
		#endregion
		
		#region OpenGL VertexShaders
		private readonly Secured<VertexShaderOglMode , Value_OPQO> VS_Current ;
		private readonly Secured<VertexShaderOglMode , Value_OPQO> VS_Default ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityVS ;
		#endregion
		#region OpenGL H3D
		private readonly Secured<ToggleState , Value_DE> H3D_Current ;
		private readonly Secured<ToggleState , Value_DE> H3D_Default ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityH3D ;
		#endregion
		
		#region OpenGL ToggleBuffering
		private readonly Secured<ToggleState , Value_DE> TB_Current;
		private readonly Secured<ToggleState , Value_DE> TB_Default;
		
		private readonly Secured<Usability , Value_Usability> UsabilityTB ;
		#endregion
		#region OpenGL TemporalAntiAliasing
		/// <summary>
		/// The second field of this pair is named taaD3D, not TAA_Default, yet it takes the default
		/// slot in the SRadeon3D call, right after TAA_Current.
		/// </summary>
		private readonly Secured<AdaptiveAntiAliasingControlState , Value_DEE> TAA_Current ;
		private readonly Secured<AdaptiveAntiAliasingControlState , Value_DEE> taaD3D ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityTAA ;
		#endregion
		
		#region OpenGL MaxLevelFiltering
		private readonly Secured<ToggleState , Value_DE> MLF_Current ;
		private readonly Secured<ToggleState , Value_DE> MLF_Default ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityMLF ;
		#endregion
		
		#region OpenGL _ CFXPowerSettings
		private readonly Secured<ToggleState , Value_DE> CFXPowerSettings_Current ;
		private readonly Secured<ToggleState , Value_DE> CFXPowerSettings_Default ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityCFXPowerSettings ;
		#endregion
		
		#region OpenGL _ OverrideSurfaceFormatReplacements
		private readonly Secured<ToggleState , Value_DE> SurfaceFormatReplacements_Current;
		private readonly Secured<ToggleState , Value_DE> SurfaceFormatReplacements_Default;
		
		private readonly Secured<Usability , Value_Usability> UsabilitySurfaceFormatReplacements ;
		#endregion
		
		#region OpenGL TextureFilteringQuality
		private readonly Secured<TextureFilterQuality , Value_TFQ_HQP> TFQ_Current ;	
		private readonly Secured<TextureFilterQuality , Value_TFQ_HQP> TFQ_Default ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityTFQ ;
		#endregion
		
		#region AI
		private readonly Secured<AdaptiveAntiAliasingControlState , Value_DEE> AI_Current ;
		private readonly Secured<AdaptiveAntiAliasingControlState , Value_DEE> AI_Default ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityAI ;
		#endregion
		
		#region GI
		private readonly Secured<ToggleState , Value_DE> GI_Current ;
		private readonly Secured<ToggleState , Value_DE> GI_Default ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityGI ;
		#endregion
		
        #region Direct3D  AlternateAFR   
		/// <summary>
		/// The Direct3D AlternateAFR block has four value pairs (toggle, method, supersample level,
		/// multisample level) and one shared UsabilityAAA entry. All are passed to SRadeon3D in
		/// that order.
		/// </summary>
		private readonly Secured<ToggleState , Value_DE> AAA_Current ;
		private readonly Secured<ToggleState , Value_DE> AAA_Default ;
		
		
		private readonly Secured<AAAMethod , Value_AAA> AAA_Method_Current;
		private readonly Secured<AAAMethod , Value_AAA> AAA_Method_Default;
		
     
		private readonly Secured<SupersampleLevel , Value_SSAAA> SSAAA_Level_Current ;
		private readonly Secured<SupersampleLevel , Value_SSAAA> SSAAA_Level_Default ;
		
		private readonly Secured<MultisampleLevel , Value_MSAAA> MSAAA_Level_Current ;
		private readonly Secured<MultisampleLevel , Value_MSAAA> MSAAA_Level_Default ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityAAA ;
		#endregion
		#region Direct3D AntiAliasingTransparencyType
		/// <summary>
		/// Toggle pair with no Usability entry of its own, passed right after the AlternateAFR
		/// block.
		/// </summary>
		private readonly Secured<ToggleState , Value_DE> ASTT_Value_Current ;
		private readonly Secured<ToggleState , Value_DE> ASTT_Value_Default ;
		#endregion
		#region AntiAliasing Method
		/// <summary>
		/// The anti-aliasing method pair and the samples pair below share the single
		/// UsabilityAAMode entry. In the SRadeon3D call the ASD samples pair comes before this ASE
		/// method pair.
		/// </summary>
		private readonly Secured<AAMode , Value_AAMode> ASE_Value_Current ;
		private readonly Secured<AAMode , Value_AAMode> ASE_Value_Default ;
		#endregion
		#region AntiAliasing Samples
		private readonly Secured<SupersampleLevel , Value_SSAAA> ASD_Value_Current ;
		private readonly Secured<SupersampleLevel , Value_SSAAA> ASD_Value_Default ;
		#endregion
		#region AntiAliasingMethod-AntiAliasingSamples
		/// <summary>
		/// Usability shared by both the ASE method pair and the ASD samples pair.
		/// </summary>
		private readonly Secured<Usability , Value_Usability> UsabilityAAMode ;
		#endregion
		#region Direct3D AntiAliasingFiltering
		/// <summary>
		/// Filter values are held as strings. AAF_Value_Set and AAF_Mapping_Set hold the value and
		/// mapping sets for this filter.
		/// </summary>
		private readonly Secured<string , Value_string> AAF_Filter_Current ;
		private readonly Secured<string , Value_string> AAF_Filter_Default ;
		
		private readonly Secured<AAFValueSet , Value_AAFValueSet> AAF_Value_Set; 
		private readonly Secured<AAFMappingSet , Value_AAFMappingSet> AAF_Mapping_Set;
		private readonly Secured<Usability , Value_Usability> UsabilityAAF ;
		#endregion
		#region MultiVPULogo
		private readonly Secured<bool , Value_bool> MultiVPULogo_Current ;
		private readonly Secured<bool , Value_bool> MultiVPULogo_Default ;
		
		private readonly Secured<Usability , Value_Usability> UsabilityMultiVPULogo ;
		#endregion
		#region Tessellation
		/// <summary>
		/// Tessellation block: two toggle pairs, a sample-count pair and TessellationSet, all under
		/// UsabilityTessellation. They form the last group of ref arguments before any cousin
		/// argument.
		/// </summary>
		private readonly Secured<ToggleState , Value_DE> TessellationLanletraCtrl_Current ;
		private readonly Secured<ToggleState , Value_DE> TessellationLanletraCtrl_Default ;
		
		private readonly Secured<ToggleState , Value_DE> TessellationUseAppCtrl_Current ;
		private readonly Secured<ToggleState , Value_DE> TessellationUseAppCtrl_Default ;
		
		private readonly Secured<int , Value_int> Tessellation_Samples_Current;
		private readonly Secured<int , Value_int> Tessellation_Samples_Default;
        private readonly Secured<TessellationSet , Value_TessellationSet> TessellationSet;
		
		private readonly Secured<Usability , Value_Usability> UsabilityTessellation ;
		#endregion
		
		/// <summary>
		/// Unlike the readonly fields this one is created at declaration and can be reassigned. The
		/// cousin branch of the constructor replaces it with the cousin's RebootRequire.
		/// </summary>
		private Secured<bool , Value_bool> RebootRequire = new Secured<bool , Value_bool>();
		
		/// <summary>
		/// Static, so shared by every RT_Radeon3D instance. It and the three flags below are
		/// written only when no cousin exists. The cousin branch reads the values left by an
		/// earlier instance.
		/// </summary>
		private static string svName;
		private static bool isAPISpecificSupported;
		private static bool isOGLSpecificSupported;
		private static bool isNoPreviewSupported;
		/// <summary>
		/// Set in the constructor from IGraphicsCaste.IsOSTypeVistaOrAbove.
		/// </summary>
		private bool isLonghornOS = false;
		private bool isMVPUSupported;
		private bool isMVPUEnabled;
		private bool isH3DInitialized = false;
		
		/// <summary>
		/// Filled from the BDF argument and used to look up AdapterIndex_ in PX dynamic mode.
		/// </summary>
		private VELVIVEX.DEM.Graphics.BDFDataStruct busDeviceFunction;

		/// <summary>
		/// Copied from the constructor argument. When true, the constructor resolves AdapterIndex_
		/// from the bus/device/function triple.
		/// </summary>
		private bool IsPXDynamicMode_;
		private int AdapterIndex_;
		/// <summary>
		/// Passed to both SRadeon3D overloads as is; not assigned in this constructor.
		/// </summary>
		private CurrentAvailability currentAvailablity;
		private IGraphicsAdapter graphicsAdapter ;
		private IGraphicsCaste graphicsCaste ;
		private IDEMDriverSettings_0601 driverSettings0601 ;
		private IDEMDriverSettings_1010 driverSettings1010;
		private IDEMMultiVPUSettings_0601 multiVpuSettings ;
		private IDEMQuadVPUSettings_0709 quadVpuSettings;
		/// <summary>
		/// Same string the base constructor receives as the aspect name. It is also the key for the
		/// Supported and Accessible queries when no cousin exists.
		/// </summary>
		private string AspectName_ = null;
		# endregion 
		
		/// <summary>
		/// Static lock object shared by all instances and handed to the base constructor.
		/// </summary>
		private static readonly object MyAspectLock = new object();
		
       	/// <summary>
       	/// The private constructor reports through cousinAspect whether it attached to an existing
       	/// cousin aspect (true) or built fresh state (false). The base receives the same combined
       	/// name stored in AspectName_, the shared static lock and the caste name.
       	/// </summary>
       	private RT_Radeon3D(HAdapter adapter, 
       	                     IGraphicsAdapter _iGA, IGraphicsCaste _iGC,
       	                     IDEMDriverSettings_0601 _iDEM_ds ,IDEMDriverSettings_1010 _iDEM_ds_1010, 
       	                     IDEMMultiVPUSettings_0601 _iDEM_MVPU, IDEMQuadVPUSettings_0709 _iDEM_QVPU, 
       	                     bool nd, string aspectNameExtra, BDF adapterBDF,
       	                     bool isPXDyanmicMode , out bool cousinAspect) : base(SRadeon3D.AspectName + aspectNameExtra , 
                                                                                     adapter,
                                                                                     MyAspectLock,
                                                                                     SGraphicsCaste.CasteName,
                                                                                     _iGC,
                                                                                     _iGA,
                                                                                     true,
                                                                                     false)
       	{
       		// An out parameter must be assigned on every path, so it starts as false. Only the
       		// cousin branch sets it to true.
       		cousinAspect = false ;
       		// The source's DeviceNo is stored in the DriverNo member; bus and function numbers are
       		// copied directly.
       		busDeviceFunction.BusNo = adapterBDF.BusNo;
       		busDeviceFunction.DriverNo = adapterBDF.DeviceNo ;
       		busDeviceFunction.FunctionNo = adapterBDF.FunctionNo;
       		
       		AspectName_ = SRadeon3D.AspectName + aspectNameExtra;
       		
       		IsPXDynamicMode_= isPXDyanmicMode;
       		graphicsAdapter = _iGA;
       		graphicsCaste = _iGC;
       		
       		
       		// The adapter index is resolved only in PX dynamic mode. Otherwise AdapterIndex_ keeps
       		// its default of zero.
       		if(IsPXDynamicMode_)
       		{
				   AdapterIndex_ = GetOneAdapterIndexbasedOnBDF(busDeviceFunction);
       		}
            
       		
       		// The four driver-settings interfaces are stored before the lock section, but they are
       		// not passed to SRadeon3D in this constructor.
       		driverSettings0601 = _iDEM_ds;
			driverSettings1010 = _iDEM_ds_1010;
			multiVpuSettings = _iDEM_MVPU;
			quadVpuSettings = _iDEM_QVPU;
			
			NullDriver = nd;
			// Enables both normal and manual applying as a bitwise flag combination, then passes
			// it to SRadeon3D.
			ProfileControlling_ = ProfileControllingOptions.NormalApplying | ProfileControllingOptions.ManualApplying;
			
			SAdapter SAdapter_ = adapter.SAdapter;
			isLonghornOS = _iGC.IsOSTypeVistaOrAbove();
			
			// Holding the CCAA lock keeps the cousin lookup and the writes to the static
			// capability fields together as one step relative to other code that locks on the same
			// object.
			lock(((CCAA)this).LockCCAA)
			{
				
				// GetCousinAspect may return another aspect type; the 'as' cast turns that into
				// null, so such a result also takes the fresh-state branch.
				RT_Radeon3D CousinAspect = GetCousinAspect() as RT_Radeon3D;
				
				AdapterList AdList_ = adapter.Caste.AdapterList;
				if(CousinAspect == null)
				{
					cousinAspect = false;				
					
				

				// These four queries run only here, and their results go into static fields. The
				// cousin branch reuses them without querying again.
				svName = GetSmoothVisionName();
				isAPISpecificSupported = GetAPISpecificAvailability();
				isOGLSpecificSupported = GetOGLSpecificAvailability();
				isNoPreviewSupported = GetNoPreviewAvailability();
				
			    // Full SRadeon3D overload. It receives the null-driver flag nd and fills every ref
			    // field, including Usability, HasChanges and HasUpdated.
			    sRadeon3D = new SRadeon3D(this, 
					      	              aspectNameExtra,
					      	              ref Usability, ProfileControlling_, nd, svName,
				      	                  isOGLSpecificSupported, isAPISpecificSupported,  isNoPreviewSupported , 
                                          currentAvailablity ,
                                          ref HasChanges , ref HasUpdated , 
					      	              ref main3D_Current, ref main3D_Default , ref UsabilityMain3D, 
                                          ref AA_Current, ref AA_Default , ref AA_Samples_Current , ref AA_Samples_Default, ref AA_Set, ref AA_Mapping_Set , ref AA_MVPU_Current , ref UsabilityAA , 
					      	              ref EQAA_Current, ref EQAA_Default, ref EQAA_Set, ref EQAA_Mapping_Set, ref UsabilityEQAA , 
					      	              ref AF_Current , ref AF_Default , ref AF_Samples_Current , ref AF_Samples_Default, ref HQAF_Current, ref HQAF_Default  , ref AFSet ,ref UsabilityAF , 
					      	              ref TL_Current , ref TL_Default , ref UsabilityTL , 
					      	              ref VS_Current , ref VS_Default , ref UsabilityVS  ,
					      	              ref H3D_Current, ref H3D_Default , ref UsabilityH3D , 
				                          ref TB_Current, ref TB_Default , ref UsabilityTB , 
				                          ref TAA_Current, ref taaD3D , ref UsabilityTAA , 
				                          ref MLF_Current , ref MLF_Default , ref UsabilityMLF ,
					      	              ref CFXPowerSettings_Current , ref CFXPowerSettings_Default ,  ref UsabilityCFXPowerSettings,
					      	              ref SurfaceFormatReplacements_Current , ref SurfaceFormatReplacements_Default , ref UsabilitySurfaceFormatReplacements , 
					      	              ref TFQ_Current, ref TFQ_Default , ref UsabilityTFQ , 
					      	              ref AI_Current, ref AI_Default , ref UsabilityAI , 
					      	              ref GI_Current , ref GI_Default , ref UsabilityGI, 
                                          ref AAA_Current, ref AAA_Default,  ref AAA_Method_Current , ref AAA_Method_Default,  ref SSAAA_Level_Current, ref SSAAA_Level_Default, ref MSAAA_Level_Current , ref MSAAA_Level_Default , ref UsabilityAAA , 
                                          ref ASTT_Value_Current,  ref ASTT_Value_Default , 
					      	              ref ASD_Value_Current, ref ASD_Value_Default, ref ASE_Value_Current, ref ASE_Value_Default , ref UsabilityAAMode,  
             		                      ref AAF_Filter_Current , ref AAF_Filter_Default, ref AAF_Value_Set, ref AAF_Mapping_Set , ref UsabilityAAF,
					      	              ref MultiVPULogo_Current , ref MultiVPULogo_Default , ref UsabilityMultiVPULogo, 
                                          ref TessellationLanletraCtrl_Current, ref TessellationLanletraCtrl_Default, ref TessellationUseAppCtrl_Current , ref TessellationUseAppCtrl_Default,
					      	              ref Tessellation_Samples_Current,ref Tessellation_Samples_Default , ref TessellationSet, ref UsabilityTessellation  
					                     );
			  
			    // Builds the aspect-level usability from the adapter: Supported comes from
			    // IGraphicsAdapter.Supported and Accessible from the IAdapter cast, both keyed by
			    // AspectName_. The result is then stored into Usability.
			    Usability TempAspectUsability = new Usability(true);
				TempAspectUsability.Supported = IGraphicsAdapter.Supported(AspectName_);
				TempAspectUsability.Accessible = ( (IAdapter)IGraphicsAdapter ).Accessible(AspectName_);
				
				Usability.SetValue(TempAspectUsability);
				// A freshly built aspect starts with no reboot required.
				RebootRequire.SetValue(false);
				}
				else
				{
				  // Cousin overload. It omits nd and appends CousinAspect.sRadeon3D as the last
				  // argument. It still fills this instance's own readonly fields by ref, using the
				  // static flags from an earlier non-cousin construction.
				  sRadeon3D = new SRadeon3D(this, 
					      	              aspectNameExtra,
					      	              ref Usability, ProfileControlling_ , svName,
				      	                  isOGLSpecificSupported, isAPISpecificSupported , isNoPreviewSupported , 
                                          currentAvailablity ,
                                          ref HasChanges , ref HasUpdated , 
					      	              ref main3D_Current, ref main3D_Default , ref UsabilityMain3D, 
                                          ref AA_Current, ref AA_Default , ref AA_Samples_Current , ref AA_Samples_Default, ref AA_Set, ref AA_Mapping_Set , ref AA_MVPU_Current , ref UsabilityAA , 
					      	              ref EQAA_Current, ref EQAA_Default, ref EQAA_Set, ref EQAA_Mapping_Set, ref UsabilityEQAA , 
					      	              ref AF_Current , ref AF_Default , ref AF_Samples_Current , ref AF_Samples_Default, ref HQAF_Current, ref HQAF_Default  , ref AFSet ,ref UsabilityAF , 
					      	              ref TL_Current , ref TL_Default , ref UsabilityTL , 
					      	              ref VS_Current , ref VS_Default , ref UsabilityVS  ,
					      	              ref H3D_Current, ref H3D_Default , ref UsabilityH3D , 
				                          ref TB_Current, ref TB_Default , ref UsabilityTB , 
				                          ref TAA_Current, ref taaD3D , ref UsabilityTAA , 
				                          ref MLF_Current , ref MLF_Default , ref UsabilityMLF ,
					      	              ref CFXPowerSettings_Current , ref CFXPowerSettings_Default ,  ref UsabilityCFXPowerSettings,
					      	              ref SurfaceFormatReplacements_Current , ref SurfaceFormatReplacements_Default , ref UsabilitySurfaceFormatReplacements , 
					      	              ref TFQ_Current, ref TFQ_Default , ref UsabilityTFQ , 
					      	              ref AI_Current, ref AI_Default , ref UsabilityAI , 
					      	              ref GI_Current , ref GI_Default , ref UsabilityGI, 
                                          ref AAA_Current, ref AAA_Default,  ref AAA_Method_Current, ref AAA_Method_Default,  ref SSAAA_Level_Current, ref SSAAA_Level_Default, ref MSAAA_Level_Current , ref MSAAA_Level_Default , ref UsabilityAAA , 
                                          ref ASTT_Value_Current,  ref ASTT_Value_Default , 
					      	              ref ASD_Value_Current, ref ASD_Value_Default, ref ASE_Value_Current, ref ASE_Value_Default  , ref UsabilityAAMode,  
                		                  ref AAF_Filter_Current , ref AAF_Filter_Default, ref AAF_Value_Set, ref AAF_Mapping_Set , ref UsabilityAAF , 
					      	              ref MultiVPULogo_Current , ref MultiVPULogo_Default , ref UsabilityMultiVPULogo,  
                                          ref TessellationLanletraCtrl_Current, ref TessellationLanletraCtrl_Default, ref TessellationUseAppCtrl_Current , ref TessellationUseAppCtrl_Default,
					      	              ref Tessellation_Samples_Current,ref Tessellation_Samples_Default , ref TessellationSet, ref UsabilityTessellation ,
					      	              CousinAspect.sRadeon3D); 
					      
					  // The new instance takes the cousin's RebootRequire value instead of
					  // starting at false.
					  RebootRequire = CousinAspect.RebootRequire;
					  cousinAspect = true;
				}
			}
            
            
       	}
       	
		  /// <summary>
		/// Destroy the managed resources associate with this object.
		/// </summary>
 		protected override void DoDestroy ()
		{
			 // DoDestroy nulls these five references; multiVpuSettings, quadVpuSettings and
			 // sRadeon3D are not touched here.
			 adapterSettings = null;
			 
			 graphicsAdapter = null;
			 graphicsCaste = null;
			 driverSettings0601 = null;
			 driverSettings1010 = null;
		}
  
        
	}
    
}
