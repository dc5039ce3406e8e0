using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
	#region Properties and IDs

	/// <summary>
	/// Anti-aliasing quality/performance modes
	/// </summary>
    public enum QP
	{
		/// <summary>
		/// Quality
		/// </summary>
		QualityMode,

		/// <summary>
		/// Performance
		/// </summary>
		PerformanceMode
	}

	/// <summary>
	/// Texture filtering modes
	/// </summary>
	public enum APQ
	{
		/// <summary>
		/// App controlled
		/// </summary>
		App,

		/// <summary>
		/// Performance
		/// </summary>
		Performance,

		/// <summary>
		/// Quality
		/// </summary>
		Quality
	}

	/// <summary>
	/// Texture optimization modes
	/// </summary>
	public enum HQPH
	{
		/// <summary>
		/// High quality
		/// </summary>
		HiQuality,

		/// <summary>
		/// Quality
		/// </summary>
		Quality,

		/// <summary>
		/// Performance
		/// </summary>
		Performance,

		/// <summary>
		/// High performance
		/// </summary>
		HiPerformance
	}

	/// <summary>
	/// Truform modes
	/// </summary>
    public enum OA
    {
        /// <summary>
        /// The order of members sets their numeric values, with Off as 0, so new members belong at
        /// the end.
        /// </summary>
        Off,
        App
    };
	/// <summary>
	/// Anti-aliasing control modes
	/// </summary>
    public enum OAO
    {
        /// <summary>
        /// Off
        /// </summary>
        Off,

        /// <summary>
        /// Application controlled
        /// </summary>
        App,

		/// <summary>
		/// On
		/// </summary>
        On
    };

	/// <summary>
	/// VSync control modes
	/// </summary>
    public enum OPQO
    {
		/// <summary>
		/// Off
		/// </summary>
                Off,

		/// <summary>
		/// Application controlled performance
		/// </summary>
                AppPerformance,

		/// <summary>
		/// Application controlled quality
		/// </summary>
                AppQuality,

		/// <summary>
		/// On
		/// </summary>
                On
    };

	/// <summary>
	/// Swap effects
	/// </summary>
   public enum SE
   {

	/// <summary>
	/// None
	/// </summary>
       NoEffect,

	   /// <summary>
	   /// Black and white
	   /// </summary>
           BlackWhite,

	   /// <summary>
	   /// Classic
	   /// </summary>
           Classic,

	   /// <summary>
	   /// Inverse colour
	   /// </summary>
           InverseColour,

	   /// <summary>
	   /// Port hole
	   /// </summary>
           PortHole,

	   /// <summary>
	   /// Sketch
	   /// </summary>
           Sketch,

	   /// <summary>
	   /// White ASCII
	   /// </summary>
           WhiteASCII,

	   /// <summary>
	   /// Green ASCII
	   /// </summary>
           GreenASCII,

	   /// <summary>
	   /// RGB
	   /// </summary>
           RGB,

	   /// <summary>
	   /// STY black and white
	   /// </summary>
           StyBlackWhite,

	   /// <summary>
	   /// Not supported
	   /// </summary>
           NotSupport,

	   /// <summary>
	   /// STY colour
	   /// </summary>
           StyColour,

	   /// <summary>
	   /// EX blur
	   /// </summary>
           ExBlur,

	   /// <summary>
	   /// Blur
	   /// </summary>
           Blur,

	   /// <summary>
	   /// Sharpen
	   /// </summary>
           Sharpen,

	   /// <summary>
	   /// Emboss
	   /// </summary>
           EmBoss,

	   /// <summary>
	   /// Etch
	   /// </summary>
           Etch,

	   /// <summary>
	   /// Contour
	   /// </summary>
           Contour
   };


	/// <summary>
	/// Dither alpha modes.
	/// </summary>
	public enum EO
	{
		/// <summary>
		/// Error diffusion
		/// </summary>
		ErrorDiffusion,

		/// <summary>
		/// Ordered
		/// </summary>
		Ordered
	}


   public enum DE
   {
           /// <summary>
           /// Enable2 is a third value after Enable; members count up from 0, so their order must
           /// not change.
           /// </summary>
           Disable,
           Enable,
           Enable2
   }

   public enum ZF
   {
       /// <summary>
       /// Off and On are set to explicit values rather than counting from zero, so these numbers
       /// must be kept as they are when members are added or reordered.
       /// </summary>
       Off  = 0x0007,
       On = 0x00F
   };

   public enum ZB
   {
       Disable,
       /// <summary>
       /// Force_16Bit and Force_24Bit equal the forced depth in bits, while Disable is 0.
       /// </summary>
       Force_16Bit = 16,
       Force_24Bit = 24
   };


	/// <summary>
	/// Anti-aliasing property
	/// </summary>
    [System.Serializable]
    public sealed class SAA_Control : SPropertySetting_OAO
	{
        #region ctor

		/// <summary>
		/// ctor
		/// </summary>
        public SAA_Control(SProperty_OAO R) : base(R, "AntiAliasMode") {}

		#endregion ctor
	}

	/// <summary>
	/// Anti-aliasing feature
	/// </summary>
    [System.Serializable]
    public sealed class SAA : SFeature
	{
        #region Fields

		/// <summary>
		/// AA property.
		/// </summary>
        public SAA_Control Control;

		/// <summary>
		/// AA sample number property
		/// </summary>
		public SAA_Samples Samples;

		/// <summary>
		/// AA quality mode property
		/// </summary>
		public SAA_PerfMode PerfMode;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="AA_C">AA control setting</param>
		/// <param name="AA_S">AA sample number control setting</param>
		/// <param name="Si">number of associated samples</param>
		/// <param name="AA_P">AA quality mode control setting</param>
        public SAA(SProperty_OAO AA_C, SProperty_Int AA_S, int[] Si, SProperty_QP AA_P)
            : base("AntiAliasMode")
		{
            Control = new SAA_Control(AA_C);
            Samples = new SAA_Samples(AA_S, Si);
            PerfMode = new SAA_PerfMode(AA_P);

			// The property array is what the base feature works with, so any property held in a
			// field but left out of it is not part of the feature.
			_SProperties = new SProperty[] { Control, Samples, PerfMode };
		}

		#endregion ctor
	}

	/// <summary>
	/// Anisotropic filtering property
	/// </summary>
    [System.Serializable]
    public sealed class SAF_Control : SPropertySetting_APQ
	{
        #region ctor

		/// <summary>
		/// ctor
		/// </summary>
        public SAF_Control(SProperty_APQ R) : base(R, "AnisoType") {}

		#endregion ctor
    }

	/// <summary>
	/// Anisotropic filtering feature
	/// </summary>
    [System.Serializable]
    public sealed class SAF : SFeature
	{
        #region Fields

		/// <summary>
		/// Anisotropic filtering control property
		/// </summary>
		public SAF_Control Control;

		/// <summary>
		/// Anisotropic filtering sample property
		/// </summary>
		public SAF_Samples Samples;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="AF_C">anisotropic filtering control setting</param>
		/// <param name="AF_S">anisotropic filtering sample number setting</param>
		/// <param name="S">anisotropic filtering associated samples</param>
        public SAF(SProperty_APQ AF_C, SProperty_Int AF_S, int[] S)
            : base("AnisoType")
		{
            Control = new SAF_Control(AF_C);
            Samples = new SAF_Samples(AF_S, S);

			// Control and Samples are both listed, so the sample count setting is handled along
			// with the filtering mode.
			_SProperties = new SProperty[] { Control, Samples };
		}

		#endregion ctor
	}

	/// <summary>
	/// Texture optimization property
	/// </summary>
    [System.Serializable]
    public sealed class STO_Control : SPropertySetting_HQPH
	{
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public STO_Control(SProperty_HQPH R) : base(R, "TextureOpt") {}

		#endregion ctor
	}

	/// <summary>
	/// Texture optimization feature
	/// </summary>
	[System.Serializable]
	public sealed class STO : SFeature
	{
		#region Fields

		/// <summary>
		/// Texture optimization control property
		/// </summary>
		public STO_Control Control;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		public STO(SProperty_HQPH TO_C) : base("TextureOpt") 
		{
			Control = new STO_Control(TO_C);

			_SProperties = new SProperty[] { Control };
		}

		#endregion ctor
	}

	/// <summary>
	/// Texture lod property
	/// </summary>
    [System.Serializable]
    public sealed class STL_Control : SPropertySetting_HQPH
	{
        #region ctor

		/// <summary>
		/// ctor
		/// </summary>
        public STL_Control(SProperty_HQPH R) : base(R, "TextureLod") {}

		#endregion ctor
	}

	/// <summary>
	/// Texture lod feature
	/// </summary>
    [System.Serializable]
    public sealed class STL : SFeature
	{
        #region Fields

		/// <summary>
		/// Texture lod control property
		/// </summary>
		public STL_Control Control;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="TL_C">texture lod control setting</param>
		public STL(SProperty_HQPH TL_C) : base("TextureLod") 
		{
			Control = new STL_Control(TL_C);

			_SProperties = new SProperty[] { Control };
		}

		#endregion ctor
	}

	/// <summary>
	/// Truefrom mode property
	/// </summary>
    [System.Serializable]
    public sealed class STM_Control : SPropertySetting_OA
	{
        #region ctor

		/// <summary>
		/// ctor
		/// </summary>
        public STM_Control(SProperty_OA R) : base(R, "TruformMode") {}

		#endregion ctor
	}

	/// <summary>
	/// Truefrom mode feature
	/// </summary>
    [System.Serializable]
    public sealed class STM : SFeature
	{
        #region Fields

		/// <summary>
		/// Truefrom mode control property
		/// </summary>
		public STM_Control Control;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="TM_C">Truefrom mode control setting</param>
		public STM(SProperty_OA TM_C) : base("TruformMode") 
		{
			Control = new STM_Control(TM_C);

			_SProperties = new SProperty[] { Control };
		}

		#endregion ctor
	}

	/// <summary>
	/// VSync control property
	/// </summary>
    [System.Serializable]
    public sealed class SVS_Control : SPropertySetting_OPQO
	{
        #region ctor

		/// <summary>
		/// ctor
		/// </summary>
        public SVS_Control(SProperty_OPQO R) : base(R, "VSyncControl") {}

		#endregion ctor
	}

	/// <summary>
	/// VSync control feature
	/// </summary>
    [System.Serializable]
    public sealed class SVS : SFeature
	{
        #region Fields

		/// <summary>
		/// VSync control property
		/// </summary>
		public SVS_Control Control;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="VS_C">VSync control control setting</param>
		public SVS(SProperty_OPQO VS_C) : base("VSyncControl") 
		{
			Control = new SVS_Control(VS_C);

			_SProperties = new SProperty[] { Control };
		}

		#endregion ctor
	}

	/// <summary>
	/// Swap effect property
	/// </summary>
    [System.Serializable]
    public sealed class SSE_Control : SPropertySetting_SE
	{
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
		/// <param name="R">swap effect reference property</param>
		/// <param name="D3D_S">DirectX supported swap effect references</param>
		/// <param name="OGL_S">OpenGL supported swap effect references</param>
		/// <param name="N">Set property name, usually swap effect</param>
		public SSE_Control(SProperty_SE R, SE[] D3D_S, SE[] OGL_S, string N)
            : base(R, D3D_S, OGL_S, N) {}

		#endregion ctor
	}

	/// <summary>
	/// Swap effect feature
	/// </summary>
	[System.Serializable]
	public sealed class SSE : SFeature
	{
        #region Fields

		/// <summary>
		/// Swap effect property
		/// </summary>
		public SSE_Control Control;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
        /// <param name="SE_C">A group of swap effect settings</param>
        /// <param name="D3D_S">DirectX supported swap effect references</param>
        /// <param name="OGL_S">OpenGL supported swap effect references</param>
        /// <param name="N">Feature name</param>
        public SSE(SProperty_SE SE_C, SE[] D3D_S, SE[] OGL_S, string N) : base(N) 
		{
            // The feature name N is passed on as the property name too, so the feature and its
            // single property share one name.
            Control = new SSE_Control(SE_C, D3D_S, OGL_S, N);

			_SProperties = new SProperty[] { Control };
		}

		#endregion ctor
	}

	/// <summary>
	/// Dither alpha property
	/// </summary>
	[System.Serializable]
	public sealed class SAD_Control : SPropertySetting_EO
	{
        #region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="R">reference setting</param>
		public SAD_Control(SProperty_EO R) : base(R, "DitherAlpha") {}

		#endregion ctor
	}

	/// <summary>
	/// Dither alpha feature
	/// </summary>
	[System.Serializable]
	public sealed class SAD : SFeature
	{
        #region Fields

		/// <summary>
		/// Dither alpha control property
		/// </summary>
        public SAD_Control Control;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
        /// <param name="AD_C">dither alpha setting</param>
        public SAD(SProperty_EO AD_C) : base("DitherAlpha") 
		{
			Control = new SAD_Control(AD_C);
 
			_SProperties = new SProperty[] { Control };
		}

		#endregion ctor
	}

	/// <summary>
	/// Enable DXT for D3D property
	/// </summary>
	[System.Serializable]
	public sealed class SDXT_Control : SPropertySetting_DE
	{
		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="R">reference setting</param>
		public SDXT_Control(SProperty_DE R) : base(R, "ExportCompressedTex") {}

		#endregion ctor
	}

	/// <summary>
	/// Enable DXT for D3D feature
	/// </summary>
	[System.Serializable]
	public sealed class SDXT : SFeature
	{
		#region Fields

		/// <summary>
		/// DXT control setting
		/// </summary>
        public SDXT_Control Control;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="DXT_C">DXT setting</param>
		public SDXT(SProperty_DE DXT_C) : base("ExportCompressedTex")
		{
			Control = new SDXT_Control(DXT_C);

			_SProperties = new SProperty[] { Control };
		}

		#endregion ctor
	}

	/// <summary>
	/// Z format property
	/// </summary>
	[System.Serializable]
	public sealed class SZF_Control : SPropertySetting_ZF
	{
		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="R">reference setting</param>
		public SZF_Control(SProperty_ZF R) : base(R, "ZFormats") {}

		#endregion ctor
	}

	/// <summary>
	/// Z format feature
	/// </summary>
	[System.Serializable]
	public sealed class SZF : SFeature
	{
		#region Fields

		/// <summary>
		/// Z format control setting
		/// </summary>
		public SZF_Control Control;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="ZF_C">Z format setting</param>
		public SZF(SProperty_ZF ZF_C) : base("ZFormats") 
		{
			Control = new SZF_Control(ZF_C);

			_SProperties = new SProperty[] { Control };
		}

		#endregion ctor
	}

	/// <summary>
	/// Z buffer depth property
	/// </summary>
	[System.Serializable]
	public sealed class SZB_Control : SPropertySetting_ZB
	{
		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="R">reference setting</param>
		public SZB_Control(SProperty_ZB R) : base(R, "ForceZBufferDepth") {}

		#endregion ctor
	}

	/// <summary>
	/// Z buffer depth feature
	/// </summary>
	[System.Serializable]
	public sealed class SZB : SFeature
	{
		#region Fields

		/// <summary>
		/// Z buffer depth property
		/// </summary>
		public SZB_Control Control;

		#endregion Fields

		#region ctor
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="ZB_C">Z buffer depth setting</param>
		public SZB(SProperty_ZB ZB_C) : base("ForceZBufferDepth") 
		{
			Control = new SZB_Control(ZB_C);

			_SProperties = new SProperty[] { Control };
		}

		#endregion ctor
	}

	/// <summary>
	/// Enable triple buffering property
	/// </summary>
	[System.Serializable]
	public sealed class STB_Control : SPropertySetting_DE
	{
		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="R">reference setting</param>
		public STB_Control(SProperty_DE R) : base(R, "EnableTripleBuffering") {}

		#endregion ctor
	}

	/// <summary>
	/// Enable triple buffering feature
	/// </summary>
	[System.Serializable]
	public sealed class STB : SFeature
	{
		#region Fields

		/// <summary>
		/// Triple buffering control setting
		/// </summary>
        public STB_Control Control;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="TB_C">triple buffering setting</param>
		public STB(SProperty_DE TB_C) : base("EnableTripleBuffering")
		{
			Control = new STB_Control(TB_C);

			_SProperties = new SProperty[] { Control };
		}

		#endregion ctor
	}

	/// <summary>
	/// Enable pixel center
	/// </summary>
	[System.Serializable]
	public sealed class SPC_Control : SPropertySetting_DE
	{
		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="R">reference setting</param>
		public SPC_Control(SProperty_DE R) : base(R, "PixelCenter") { }

		#endregion ctor
	}

	/// <summary>
	/// Pixel center feature
	/// </summary>
	[System.Serializable]
	public sealed class SPC : SFeature
	{
		#region Fields

		/// <summary>
		/// Pixel center setting
		/// </summary>
        public SPC_Control Control;

		#endregion Fields

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="PC_C">Pixel center setting</param>
		public SPC(SProperty_DE PC_C) : base("PixelCenter")
		{
			Control = new SPC_Control(PC_C);

			_SProperties = new SProperty[] { Control };
		}

		#endregion ctor
	}

	#endregion Properties and IDs

	#region Primary Aspect

	#region Aspect definitions

	/// <summary>
	/// The Radeon 3D Legacy settings aspect
	/// </summary>
	[System.Serializable]
    public sealed class SRadeon3DLegacy : SAspect
	{
        #region Fields

		/// <summary>
		/// Aspect name
		/// </summary>
		/// <remarks>
		/// Will be used as a unique identifier for the Radeon3D Legacy aspect
		/// when added to a hardware object
		/// </remarks>
        public const string AspectName = "Radeon3DLegacy";

		/// <summary>
		/// Number of shader effects
		/// </summary>
		public const int NUM_SHADEREFFECT = 17;

		/// <summary>
		/// Set once in each constructor and fixed after that; the copy constructor takes it from
		/// its source.
		/// </summary>
		public readonly string SmoothVision_Name;
        /// <summary>
        /// This flag and the two below are set from constructor arguments, or copied from the
        /// source aspect, and cannot change after construction.
        /// </summary>
        public readonly bool isOGLSpecificSupported;
        public readonly bool isAPISpecificSupported;
        public readonly bool isNoPreviewSupported;

		/// <summary>
		/// Anti-aliasing feature
		/// </summary>
		public readonly SAA AA;

		/// <summary>
		/// Anisotropic filtering feature
		/// </summary>
		public readonly SAF AF;

		/// <summary>
		/// Texture optimization feature
		/// </summary>
		public readonly STO TO;

		/// <summary>
		/// Texture lod feature
		/// </summary>
		public readonly STL TL;

		/// <summary>
		/// Truefrom mode feature
		/// </summary>
		public readonly STM TM;

		/// <summary>
		/// VSync control feature
		/// </summary>
		public readonly SVS VS_D3D;

		/// <summary>
		/// VSync control feature
		/// </summary>
		public readonly SVS VS_OGL;

		/// <summary>
		/// Swap effect feature
		/// </summary>
		public readonly SSE SE_3D;

		/// <summary>
		/// Dither alpha feature
		/// </summary>
		public readonly SAD AD;

		/// <summary>
		/// Enable DXT for D3D feature
		/// </summary>
		public readonly SDXT DXT_D3D;

		/// <summary>
		/// Pixel center feature
		/// </summary>
		public readonly SPC PC_D3D;

		/// <summary>
		/// Z format feature
		/// </summary>
		public readonly SZF ZF_D3D;

		/// <summary>
		/// Z buffer depth feature
		/// </summary>
		public readonly SZB ZB_OGL;

		/// <summary>
		/// Enable triple buffering feature
		/// </summary>
		public readonly STB TB_OGL;

		#endregion Fields

		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="SRadeon3DLegacy"/> class for iAspect
		/// </summary>
		/// <param name="iAspect">Radeon3DLegacy interface.</param>
		/// <param name="AA_C">AA setting</param>
		/// <param name="AA_S">AA number of samples setting</param>
		/// <param name="AA_Set">AA set of sample numbers</param>
		/// <param name="AA_P">AA quality/performance setting</param>
		/// <param name="AF_C">AF setting</param>
		/// <param name="AF_S">AF number of samples setting</param>
		/// <param name="AF_Set">AF set of sample numbers</param>
		/// <param name="TO_C">texture optimization setting</param>
		/// <param name="TL_C">texture lod setting</param>
		/// <param name="TM_C">truefrom mode setting</param>
		/// <param name="SE_3D_C">swap effect setting</param>
		/// <param name="SE_D3D_Set">DirectX supportted swap effect setting set</param>
		/// <param name="SE_OGL_Set">OpenGL supportted swap effect setting set</param>
		/// <param name="AD_C">dither alpha setting</param>
		/// <param name="DXT_C">enable DXT for D3D setting</param>
		/// <param name="PC_C">pixel center setting</param>
		/// <param name="ZF_C">Z format setting</param>
		/// <param name="ZB_C">Z buffer depth setting</param>
		/// <param name="TB_C">enable triple buffering</param>
        public SRadeon3DLegacy(IAspect iAspect,
                               string inSmoothVision_Name, bool isOGLSpecificSupported,
                               bool isAPISpecificSupported, bool isNoPreviewSupported,
            SProperty_OAO AA_C, SProperty_Int AA_S, int[] AA_Set, SProperty_QP AA_P,
            SProperty_APQ AF_C, SProperty_Int AF_S, int[] AF_Set,
            SProperty_HQPH TO_C, SProperty_HQPH TL_C, SProperty_OA TM_C,
            SProperty_OPQO VSOGL_C, SProperty_SE SE_3D_C, SE[] SE_D3D_Set,
            SE[] SE_OGL_Set, SProperty_EO AD_C, SProperty_DE DXT_C,
            SProperty_DE PC_C, SProperty_ZF ZF_C, SProperty_ZB ZB_C, SProperty_DE TB_C) :
            base(AspectName, iAspect)
		{
            // A null name falls back to "SMOOTHVISION"; any other value, including an empty
            // string, is kept as given.
            SmoothVision_Name = inSmoothVision_Name == null? "SMOOTHVISION" : inSmoothVision_Name;
            this.isOGLSpecificSupported = isOGLSpecificSupported;
            this.isAPISpecificSupported = isAPISpecificSupported;
            this.isNoPreviewSupported = isNoPreviewSupported;

			// Each feature wraps its own setting, and the order of these calls only matters if the
			// feature constructors have side effects; the stored order comes from the array below.
			AA = new SAA(AA_C, AA_S, AA_Set, AA_P);
            AF = new SAF(AF_C, AF_S, AF_Set);
            TO = new STO(TO_C);
            TL = new STL(TL_C);
            TM = new STM(TM_C);
            // Only the OpenGL vsync feature is built here; VS_D3D is never assigned by either
            // constructor and stays null, so code reading it must check for null.
            VS_OGL = new SVS(VSOGL_C);
            // The swap effect feature is always named "SwapEffect" here, unlike the other features
            // whose names are fixed inside their own classes.
            SE_3D = new SSE(SE_3D_C, SE_D3D_Set, SE_OGL_Set, "SwapEffect");
            AD = new SAD(AD_C);
            DXT_D3D = new SDXT(DXT_C);
            PC_D3D = new SPC(PC_C);
            ZF_D3D = new SZF(ZF_C);
            ZB_OGL = new SZB(ZB_C);
            TB_OGL = new STB(TB_C);

			// This array sets which features the base aspect sees and in what order; a feature
			// added as a field but left out here is not part of the aspect's feature set.
			_SFeatures = new SFeature[] { AA, AF, TO, TL, TM, VS_OGL, SE_3D, AD, DXT_D3D,PC_D3D, ZF_D3D, ZB_OGL, TB_OGL};

            // Every aspect built by this constructor has profile support on; the copy constructor
            // takes the flag from its source instead.
            supportProfile = true;
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="s3D">The aspect to copy from.</param>
		/// <param name="iAspect">Radeon3DLegacy interface</param>
        public SRadeon3DLegacy(SRadeon3DLegacy s3D, IAspect iAspect)
            : base( AspectName, iAspect)
		{		
			// The copy shares feature objects with the source instead of cloning them, so a change
			// made through either aspect's features is seen by both.
			AA = s3D.AA;
			AF = s3D.AF;
			TO = s3D.TO;
			TL = s3D.TL;
			TM = s3D.TM;
			VS_OGL = s3D.VS_OGL;
			SE_3D = s3D.SE_3D;
			AD = s3D.AD;
			DXT_D3D = s3D.DXT_D3D;
            PC_D3D = s3D.PC_D3D;
			ZF_D3D = s3D.ZF_D3D;
			ZB_OGL = s3D.ZB_OGL;
			TB_OGL = s3D.TB_OGL;

            // The feature list is taken from the source as well, so it holds the same objects
            // assigned to the fields above and stays in step with them.
            _SFeatures = s3D.SFeatures;

            // These values are read from the source aspect, so the copy needs a fully built source
            // and fails if s3D is null.
            SmoothVision_Name = s3D.SmoothVision_Name;
            isOGLSpecificSupported = s3D.isOGLSpecificSupported;
            isAPISpecificSupported = s3D.isAPISpecificSupported;
            isNoPreviewSupported = s3D.isNoPreviewSupported;

            // The flag is copied rather than set to true, so a copy keeps whatever value its
            // source has at that time.
            supportProfile = s3D.supportProfile;
		}

		#endregion ctor
	}

	#endregion Aspect definitions

	#region Aspect designer interface definitions

	/// <summary>
	/// Radeon3DLegacy aspect interface.
	/// </summary>
    public interface IRadeon3DLegacyAspect : IAspect, VELVIVEX.CLI.Foundation.ICCAAFP, VELVIVEX.LOG.Foundation.IMBRO
    {
		/// <summary>
		/// The names stand as given; what each reset applies is set by the implementing class.
		/// </summary>
		void SetDefault_NP();
        void SetDefault_AS();
    }

    #endregion Aspect designer interface definitions
    #endregion Primary Aspect
}
