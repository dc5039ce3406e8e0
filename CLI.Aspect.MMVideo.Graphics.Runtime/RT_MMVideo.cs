/*
 * Holds the state of the video settings aspect and runs a helper process that is loaded ahead of
 * time. Each setting is split into Secured holders for its current value, default, limits, step,
 * adjustability and usability. The class also keeps DEM driver interface references, cached and
 * queried capability structs, and fixed usability values. LaunchMMApp starts loadMMAppRoutine
 * asynchronously under LockLoadMMApp, sets MMAppStarted and resets MMAppEvent. EndMMApp, which
 * fits the AsyncCallback signature, clears the flag and signals the event. CleanMMApp waits on
 * that event and clears the flag before killing the helper, and StartMMApp launches the helper
 * executable once.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;

using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;

using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
	/// <summary>
	/// Class made for implementing "Overlay" properties
	/// </summary>
	/// 
	internal sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo
	{
		#region security variables
		/// <summary>
		/// Usability of the whole aspect, kept in a Secured holder like the other settings.
		/// </summary>
		readonly Secured<Usability, Value_Usability> aspectUsability = new Secured<Usability, Value_Usability>();

#region Name of conventioned setting items
		/// <summary>
		/// Main set selection: the current index and its default are stored as ints, and
		/// mainSetUsability decides whether the main set can be used.
		/// </summary>
		readonly Secured<int, Value_int> MainSet_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> MainSet_Default = new Secured<int, Value_int>();
		readonly Secured<Usability, Value_Usability> mainSetUsability = new Secured<Usability, Value_Usability>();
#endregion 

		#region Setting item with discrete values [Begin]
		/// <summary>
		/// Slider settings use six holders each: the current value, the default, the lower and
		/// upper limits, the step, and an adjustable flag. Contrast, Saturation and Hue below
		/// follow the same pattern.
		/// </summary>
		readonly Secured<float, Value_float> Brightness_Current = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Brightness_Default = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Brightness_MinValue = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Brightness_MaxValue = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Brightness_Step = new Secured<float, Value_float>();
		readonly Secured<bool, Value_bool> Brightness_Adjustable = new Secured<bool, Value_bool>();

		/// <summary>
		/// Contrast slider holders, with the same six roles as the Brightness group.
		/// </summary>
		readonly Secured<float, Value_float> Contrast_Current = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Contrast_Default = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Contrast_MinValue = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Contrast_MaxValue = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Contrast_Step = new Secured<float, Value_float>();
		readonly Secured<bool, Value_bool> Contrast_Adjustable = new Secured<bool, Value_bool>();

		/// <summary>
		/// Saturation slider holders, with the same six roles as the Brightness group.
		/// </summary>
		readonly Secured<float, Value_float> Saturation_Current = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Saturation_Default = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Saturation_MinValue = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Saturation_MaxValue = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Saturation_Step = new Secured<float, Value_float>();
		readonly Secured<bool, Value_bool> Saturation_Adjustable = new Secured<bool, Value_bool>();
		/// <summary>
		/// Hue slider holders. They sit directly after Saturation with no blank line, but they form
		/// a separate group.
		/// </summary>
		readonly Secured<float, Value_float> Hue_Current = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Hue_Default = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Hue_MinValue = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Hue_MaxValue = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> Hue_Step = new Secured<float, Value_float>();
		readonly Secured<bool, Value_bool> Hue_Adjustable = new Secured<bool, Value_bool>();
		// In Advanced Section
		readonly Secured<bool, Value_bool> AppDecide_Current = new Secured<bool, Value_bool>();
		/// <summary>
		/// AppDecide has only a current value and a default, with no limits. overlayUsability on
		/// the next line is a separate usability holder.
		/// </summary>
		readonly Secured<bool, Value_bool> AppDecide_Default = new Secured<bool, Value_bool>();
		readonly Secured<Usability, Value_Usability> overlayUsability = new Secured<Usability, Value_Usability>();

#region Display Manager [Begin]
		/// <summary>
		/// Display manager state: one OverlayDisplay value plus a display mode index with its
		/// default.
		/// </summary>
		readonly Secured<OverlayDisplay, Value_OverlayDisplay> DisplayMngrMode_Current = new Secured<OverlayDisplay, Value_OverlayDisplay>();
		readonly Secured<int, Value_int> DisplayMode_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DisplayMode_Default = new Secured<int, Value_int>();
#endregion Display Manager [End]

#region Theater mode [Begin]
		/// <summary>
		/// Theater mode settings are stored as int values and gated by theaterUsability.
		/// </summary>
		readonly Secured<int, Value_int> TheaterSettings_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> TheaterSettings_Default = new Secured<int, Value_int>();
		readonly Secured<Usability, Value_Usability> theaterUsability = new Secured<Usability, Value_Usability>();
#endregion Theater mode [End]

#region Deinterlacing [Begin]		
		/// <summary>
		/// Deinterlacing keeps a method index, a separate enable flag, the reported capability
		/// value, and its own usability holder.
		/// </summary>
		readonly Secured<int, Value_int> Deinterlacing_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> Deinterlacing_Default = new Secured<int, Value_int>();
		readonly Secured<bool, Value_bool> EnableDeinterlacing_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> EnableDeinterlacing_Default = new Secured<bool, Value_bool>();
		/// <summary>
		/// Stores the deinterlace capabilities as a VIDEOCAPS_DEINTERLACE value. Compare
		/// deinterlaceCapsStatic further down, which is a plain field rather than a Secured holder.
		/// </summary>
		readonly Secured<VIDEOCAPS_DEINTERLACE, Value_DeinterlaceCaps> DeinterlaceCaps_Current = new Secured<VIDEOCAPS_DEINTERLACE, Value_DeinterlaceCaps>();
		readonly Secured<Usability, Value_Usability> deinterlacingUsability = new Secured<Usability, Value_Usability>();
#endregion Deinterlacing [End]

#region Video acceleration & playback
		/// <summary>
		/// Video acceleration on/off, its default, and usability.
		/// </summary>
		readonly Secured<bool, Value_bool> VideoAcceleration_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> VideoAcceleration_Default = new Secured<bool, Value_bool>();
		readonly Secured<Usability, Value_Usability> accelerationUsability = new Secured<Usability, Value_Usability>();		
		
		/// <summary>
		/// Video playback on/off, its default, and usability. Its usability field name starts with
		/// a capital letter, unlike most of its siblings.
		/// </summary>
		readonly Secured<bool, Value_bool> VideoPlayback_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> VideoPlayback_Default = new Secured<bool, Value_bool>();
		readonly Secured<Usability, Value_Usability> VideoPlaybackUsability = new Secured<Usability, Value_Usability>();
#endregion

#region Pull Down (External table) [Begin]
		/// <summary>
		/// Pull-down on/off, its default, and usability.
		/// </summary>
		readonly Secured<bool, Value_bool> PullDown_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> PullDown_Default = new Secured<bool, Value_bool>();
		readonly Secured<Usability, Value_Usability> pullDownUsability = new Secured<Usability, Value_Usability>();
#endregion Pull Down (External table) [End]

#region Advanced
#region Dynamic contrast [Begin]
		/// <summary>
		/// Dynamic contrast on/off, its default, and usability.
		/// </summary>
		readonly Secured<bool, Value_bool> DynamicContrast_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> DynamicContrast_Default = new Secured<bool, Value_bool>();
		readonly Secured<Usability, Value_Usability> dynamicContrastUsability = new Secured<Usability, Value_Usability>();
#endregion Dynamic contrast [End]

#region Image Quality
#region Flesh Tone [Begin]
		/// <summary>
		/// Flesh tone has an enable flag plus an int slider with its own limits and step, so it can
		/// be switched off without losing the slider value.
		/// </summary>
		readonly Secured<Usability, Value_Usability> FleshToneUsability = new Secured<Usability, Value_Usability>();
		readonly Secured<bool, Value_bool> EnableFleshTone_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> EnableFleshTone_Default = new Secured<bool, Value_bool>();

		/// <summary>
		/// Int slider holders for flesh tone, with current, default, limits and step.
		/// </summary>
		readonly Secured<int, Value_int> FleshTone_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> FleshTone_Default = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> FleshTone_MinValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> FleshTone_MaxValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> FleshTone_Step = new Secured<int, Value_int>();
#endregion Flesh Tone [End]

#region Vibrance [Begin]
		/// <summary>
		/// Vibrance follows the same layout as flesh tone: an enable flag plus an int slider.
		/// </summary>
		readonly Secured<Usability, Value_Usability> VibranceUsability = new Secured<Usability, Value_Usability>();
		readonly Secured<bool, Value_bool> EnableVibrance_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> EnableVibrance_Default = new Secured<bool, Value_bool>();

		readonly Secured<int, Value_int> Vibrance_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> Vibrance_Default = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> Vibrance_MinValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> Vibrance_MaxValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> Vibrance_Step = new Secured<int, Value_int>();
#endregion Vibrance [End]

#region Static gamma [Begin]
		/// <summary>
		/// Static gamma has an enable flag, an IsGammaOrStaticGamma holder, and a float slider
		/// rather than an int one.
		/// </summary>
		readonly Secured<Usability, Value_Usability> StaticGammaUsability = new Secured<Usability, Value_Usability>();
		readonly Secured<bool, Value_bool> EnableStaticGamma_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> EnableStaticGamma_Default = new Secured<bool, Value_bool>();
		/// <summary>
		/// Kept as a bool next to the enable flag. Its meaning is set wherever it is assigned, not
		/// in this declaration.
		/// </summary>
		readonly Secured<bool, Value_bool> IsGammaOrStaticGamma = new Secured<bool, Value_bool>();

		/// <summary>
		/// Float slider holders for static gamma, with current, default, limits and step.
		/// </summary>
		readonly Secured<float, Value_float> StaticGamma_Current = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> StaticGamma_Default = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> StaticGamma_MinValue = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> StaticGamma_MaxValue = new Secured<float, Value_float>();
		readonly Secured<float, Value_float> StaticGamma_Step = new Secured<float, Value_float>();
#endregion Static gamma [End]
#endregion	Image Quality

#region Dynamic range [Begin]
		/// <summary>
		/// Dynamic range has an enable flag plus an int current value and default, with no limits
		/// or step.
		/// </summary>
		readonly Secured<Usability, Value_Usability> DynamicRangeUsability = new Secured<Usability, Value_Usability>();
		readonly Secured<bool, Value_bool> EnableDynamicRange_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> EnableDynamicRange_Default = new Secured<bool, Value_bool>();

		readonly Secured<int, Value_int> DynamicRange_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DynamicRange_Default = new Secured<int, Value_int>();
#endregion Dynamic range [End]

#region Display Demo Mode [Begin]
		/// <summary>
		/// Demo mode has an enable flag, an int value with its default, and two capability holders.
		/// </summary>
		readonly Secured<Usability, Value_Usability> DemoModeUsability = new Secured<Usability, Value_Usability>();
		readonly Secured<bool, Value_bool> EnableDemoMode_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> EnableDemoMode_Default = new Secured<bool, Value_bool>();

		readonly Secured<int, Value_int> DemoMode_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DemoMode_Default = new Secured<int, Value_int>();

		/// <summary>
		/// Both demo mode capability holders share the VIDEOCAPS_GENERIC type and
		/// Value_DemoModeCaps; they differ only by the S and A in their names.
		/// </summary>
		readonly Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> DemoModeSCaps_Current
			= new Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps>();

		readonly Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> DemoModeACaps_Current
			= new Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps>();

#region De-interlacing edge [Begin]
		/// <summary>
		/// The De-interlacing edge group has an enable flag plus an int slider with current,
		/// default, limits and step.
		/// </summary>
		readonly Secured<Usability, Value_Usability> DIEdgeUsability = new Secured<Usability, Value_Usability>();
		readonly Secured<bool, Value_bool> EnableDIEdge_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> EnableDIEdge_Default = new Secured<bool, Value_bool>();

		readonly Secured<int, Value_int> DIEdge_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIEdge_Default = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIEdge_MinValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIEdge_MaxValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIEdge_Step = new Secured<int, Value_int>();
#endregion De-interlacing edge [End]

#region De-interlacing denoise [Begin]
		/// <summary>
		/// The denoise group uses the same enable-flag-plus-int-slider layout as the edge group.
		/// </summary>
		readonly Secured<Usability, Value_Usability> DIDenoiseUsability = new Secured<Usability, Value_Usability>();
		readonly Secured<bool, Value_bool> EnableDIDenoise_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> EnableDIDenoise_Default = new Secured<bool, Value_bool>();

		readonly Secured<int, Value_int> DIDenoise_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIDenoise_Default = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIDenoise_MinValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIDenoise_MaxValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIDenoise_Step = new Secured<int, Value_int>();
#endregion De-interlacing denoise [End]

#region De-interlacing mosquito noise removal [Begin]
		/// <summary>
		/// The mosquito noise removal group uses the same enable-flag-plus-int-slider layout.
		/// </summary>
		readonly Secured<Usability, Value_Usability> DIMosquitoNoiseRemovalUsability = new Secured<Usability, Value_Usability>();
		readonly Secured<bool, Value_bool> EnableDIMosquitoNoiseRemoval_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> EnableDIMosquitoNoiseRemoval_Default = new Secured<bool, Value_bool>();

		readonly Secured<int, Value_int> DIMosquitoNoiseRemoval_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIMosquitoNoiseRemoval_Default = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIMosquitoNoiseRemoval_MinValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIMosquitoNoiseRemoval_MaxValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIMosquitoNoiseRemoval_Step = new Secured<int, Value_int>();
#endregion De-interlacing mosquito noise removal [End]

#region De-interlacing blocking [Begin]
		/// <summary>
		/// The deblocking group uses the same enable-flag-plus-int-slider layout.
		/// </summary>
		readonly Secured<Usability, Value_Usability> DIDeblockingUsability = new Secured<Usability, Value_Usability>();
		readonly Secured<bool, Value_bool> EnableDIDeblocking_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> EnableDIDeblocking_Default = new Secured<bool, Value_bool>();

		readonly Secured<int, Value_int> DIDeblocking_Current = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIDeblocking_Default = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIDeblocking_MinValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIDeblocking_MaxValue = new Secured<int, Value_int>();
		readonly Secured<int, Value_int> DIDeblocking_Step = new Secured<int, Value_int>();
#endregion De-interlacing blocking [End]
#endregion 

#region Video Quality
#region Blue stretch [Begin]
		/// <summary>
		/// Blue stretch on/off, its default, and usability.
		/// </summary>
		readonly Secured<bool, Value_bool> BlueStretch_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> BlueStretch_Default = new Secured<bool, Value_bool>();
		readonly Secured<Usability, Value_Usability> blueStretchUsability = new Secured<Usability, Value_Usability>();
#endregion Blue stretch [End]

#region Internet video [Begin]
		/// <summary>
		/// Internet video on/off, its default, and usability.
		/// </summary>
		readonly Secured<bool, Value_bool> InternetVideo_Current = new Secured<bool, Value_bool>();
		readonly Secured<bool, Value_bool> InternetVideo_Default = new Secured<bool, Value_bool>();
		readonly Secured<Usability, Value_Usability> InternetVideoUsability = new Secured<Usability, Value_Usability>();
#endregion Internet video [End]
#endregion

#endregion Advanced
		/// <summary>
		/// Unlike the other holders it has no initializer here, so it holds whatever a constructor
		/// assigns, or null if nothing does.
		/// </summary>
		readonly Secured<bool, Value_bool> _AdjustableValue;// Used by Advance Settings XML window.
#endregion Setting item with discrete values [End]

		/// <summary>
		/// Both fields are readonly, so they can only be set in a constructor. The IComponent field
		/// has the same name as its type.
		/// </summary>
		readonly SMMVideo mmVideoSettings;
		readonly IComponent IComponent;

		/* Security variables communicates directly with XML files */

		const string umdRegistryPath = "umd";
		/// <summary>
		/// The escaped backslash gives the two-level path umd\dxva, a subkey below the path held by
		/// umdRegistryPath.
		/// </summary>
		const string dxvaRegistryPath = "umd\\dxva";
		const string diMethod = "DI_METHOD";
		/// <summary>
		/// Fixed controller and display indexes, both zero. Together with VAinternalModeChgReq
		/// (false) they form constant arguments.
		/// </summary>
		const int VAcontrollerIndex = 0, VAdisplayIndex = 0;
		const bool VAinternalModeChgReq = false;
#endregion Validation


		#region VIDEO
		private const int _SUCCESS = 0;//Same in DEM, only here for porting purposes.
		/// <summary>
		/// Constant names used when looking up whether a preview exists and which preview image or
		/// key to use.
		/// </summary>
		private const string noPreviewName = "VideoNoPreview";
		private const string mmVideoPreview = "priretia.jpg";
		private const string previewRegistry = "Video_Preview";
		private const string previewNameKeySuffix = "PXDiscrete";
		
		/// <summary>
		/// Constant names used to read acceleration, video name suffix, same-on-all and
		/// theater-type values.
		/// </summary>
		private const string videoAccelerationReg = "DXVA_WMV";
		private const string videoNameSuffixReg = "VIDEO_NAME_SUFFIX";
		private const string sameOnAllAsStandardReg = "SameOnAllUsingStandardInVideoTheaterCloneMode";
		private const string OvlTheaterModeTypeRegDEF = "OvlTheaterModeType_DEF";
		private const string _LogDebugMsg = "LogDebugMsg"; // App Profile -> Config bit "LogDebugMsg": 

		/* From DEM added for porting */
		/// <summary>
		/// Used by MMVideo for setting values.
		/// </summary>
		private const float Bmin = -100, Bmax = 100, Bstep = 1;
		/// <summary>
		/// Each group spans (max - min) / step + 1 values. The one above gives (100 - -100) / 1 + 1
		/// = 201, and this one gives (2 - 0) / 0.01 + 1 = 201.
		/// </summary>
		private const float Cmin = 0, Cmax = 2, Cstep = 0.01f;
		/// <summary>
		/// (30 - -30) / 0.5 + 1 = 121 discrete values.
		/// </summary>
		private const float Hmin = -30, Hmax = 30, Hstep = 0.5f;
		/// <summary>
		/// (2 - 0) / 0.01 + 1 = 201 discrete values.
		/// </summary>
		private const float Smin = 0, Smax = 2, Sstep = 0.01f;
		/// <summary>
		/// (6 - -1) / 1 + 1 = 8 discrete values.
		/// </summary>
		private const float Gmin = -1, Gmax = 6, Gstep = 1;
		//Changes for sharpness
		private const float stepMultiplier = 5;// To keep the number of discrete values low

		/// <summary>
		/// Lifecycle flags for the aspect. They are plain bools and default to false, except
		/// isSet2Driver, which starts as true.
		/// </summary>
		private bool FirstMMVideoClientLaunch;
		private bool ReqLoadVideoDriver;
		private bool aspectAvailable;
		/// <summary>
		/// Check if it comes from XP or Longhorn
		/// </summary>
		private bool systemLonghorn;
		private bool isFirstTime;
		/// <summary>
		/// Starts as true, unlike the other lifecycle flags, which default to false.
		/// </summary>
		private bool isSet2Driver = true;
		/// <summary>
		/// Reading Debug Settings
		/// </summary>
		private bool _LogDebugMsgOn = false;
		/// <summary>
		/// for DEM, GD communication
		/// </summary>
		private IGraphicsAdapter graphicsAdapter;
		/// <summary>
		/// DEM and graphics interface references. Each stays null until assigned somewhere in the
		/// class, so callers must allow for a missing interface.
		/// </summary>
		private IGraphicsCaste graphicsCaste;
		private IDEMDriverSettings_0601 demDriverSettings;
		private IDEMVideoTheaterModeSettings_0601 demTheaterModeSettings;
		private IDEMMMDeIntLacingSettings_0601 demDeIntLacingSettings;
		private IDEMGraphicsVideoCaps_0906 demGraphicsVideoCaps0906;
		private IDEMMMVideoSettings_0804 demMMVideoSettings0804;
		private IDEMMMDeIntLacingSettings_1010 demDeIntLacingSettings1010;
		private IDEMGraphicsVideoCaps_1010 demGraphicsVideoCaps1010;
		private IDEMMMVideoSettings_1010 demVideoSettings1010;

		/// <summary>
		/// Video data array. Compare the one-element array on the next line, which is allocated
		/// once with the field.
		/// </summary>
		private MMVideoDataStruct[] VideoData;
		/// <summary>
		/// One-element output buffer created with the field, so the same array is reused rather
		/// than allocated per query.
		/// </summary>
		private MMVideoDataStruct[] videoDataItemOut = new MMVideoDataStruct[1];
		private bool appDecideVideoColor;
		private MMDeIntLacingDataStruct deinterlacingData;
		/// <summary>
		/// Deinterlace capabilities in plain fields, plus a bool that records whether all of them
		/// are available.
		/// </summary>
		private VIDEOCAPS_DEINTERLACE deinterlaceCapsStatic;
		private bool deinterlaceCapsStaticAllAvailable;

		private BDFDataStruct bdfDataStruct;

		/*Don't support getting max numbers of main set in 066 & 0504 graphics driver
		 * For CCC beta build, override main set.
		 * 
		 */
		/// <summary>
		/// List of main sets
		/// </summary>
		private string[] mainSetList;
		/// <summary>
		/// Used for display items
		/// </summary>
		private string[] mainTableList;
		/// <summary>
		/// Check if it is defining Preview image
		/// </summary>
		private readonly bool isNoPreviewAvailable;
		/// <summary>
		/// Variable where the "standard graphics" value when resolution and cloning was done.
		/// </summary>
		private readonly string videoName;
		/// <summary>
		/// Check if it is "same on all" of standard
		/// </summary>
		private readonly bool sameOnAllAsStandard;
		/// <summary>
		/// Store _PFname/_PNname
		/// </summary>
		private readonly string previewName;

		/// <summary>
		/// Readonly, so it must be assigned in a constructor. It is used together with OldSAdapter
		/// and adapterNotifyAdded.
		/// </summary>
		readonly NotifyCCAA MMVideoNotifyAdapterValueUpdated;

		/// <summary>
		/// The adapter last seen, plus a flag that starts false and records whether the
		/// notification has been added.
		/// </summary>
		SAdapter OldSAdapter;
		bool adapterNotifyAdded = false;
		
		/// <summary>
		/// Store SVideoAspectName
		/// </summary>
		private string SVideoAspectName;
		//PowerXpress 3.0. OvlAspect needs to support this.
		private bool dGPUlinkedMode;

		//Performance
		private PrivateAction PrivateGDAction_;
		/// <summary>
		/// PrivateAction and PrivateEvent pairs. A second action/event pair is kept separately for
		/// queries of video values.
		/// </summary>
		private PrivateEvent privateGDEvent_;
		private PrivateEvent powerPlayGDEvent_;

		private PrivateAction PrivateGDAction4QueryVideoValues_;
		private PrivateEvent privateGDEvent4QueryVideoValues_;

		/// <summary>
		/// Capabilities are kept twice: a cached copy and a freshly queried copy, so the two can be
		/// compared or either one used.
		/// </summary>
		MMVideoCapsStruct sdVideoCapsCached;
		MMVideoGenericCapsStruct genericCapsCached;
		MMVideoCapsStruct sdVideoCapsQueried;
		MMVideoGenericCapsStruct genericCapsQueried;

		/// <summary>
		/// Fixed usability values. Eight are constructed with true (theater, pull-down, dynamic
		/// contrast, deinterlacing, static gamma, blue stretch, playback, internet video) and eight
		/// with false.
		/// </summary>
		Usability theaterUsabilityStatic = new Usability(true);
		Usability pullDownUsabilityStatic = new Usability(true);
		Usability dynamicContrastUsabilityStatic = new Usability(true);
		Usability deinterlacingUsabilityStatic = new Usability(true);
		Usability VibranceUsabilityStatic = new Usability(false);
		Usability StaticGammaUsabilityStatic = new Usability(true);
		Usability DynamicRangeUsabilityStatic = new Usability(false);
		Usability DemoModeUsabilityStatic = new Usability(false);
		Usability FleshToneUsabilityStatic = new Usability(false);
		Usability DIEdgeUsabilityStatic = new Usability(false);
		Usability DIDenoiseUsabilityStatic = new Usability(false);
		Usability MosquitoNoiseRemovalUsabilityStatic = new Usability(false);
		Usability DeblockingUsabilityStatic = new Usability(false);
		Usability blueStretchUsabilityStatic = new Usability(true);
		Usability VideoPlaybackUsabilityStatic = new Usability(true);
		Usability InternetVideoUsabilityStatic = new Usability(true);
		#endregion

		/// <summary>
		/// Reference to the runtime castes, used elsewhere in the class.
		/// </summary>
		RTCaste rtCastes;

		/// <summary>
		/// LockLoadMMApp guards MMAppStarted. loadMMAppRoutine is run with BeginInvoke, and
		/// loadMMAppCallback is passed as its completion callback.
		/// </summary>
		readonly object LockLoadMMApp = new object();
		readonly LoadMMAppRoutine loadMMAppRoutine;
		readonly AsyncCallback loadMMAppCallback;
		bool MMAppStarted;

		/// <summary>
		/// Readonly and may be null. Every use in the methods below checks it first.
		/// </summary>
		readonly ManualResetEvent MMAppEvent;
		/// <summary>
		/// Stays null until StartMMApp starts the helper. StartMMApp only starts a new process
		/// while this is still null.
		/// </summary>
		Process loadDrvProcess;

		
		#region Proactive loading mmApp [begin]
		/// <summary>
		/// Starts the helper load at most once at a time: MMAppStarted is tested and set inside the
		/// lock, so concurrent callers cannot both reach BeginInvoke.
		/// </summary>
		private void LaunchMMApp() {
			lock (LockLoadMMApp)
				if (!MMAppStarted) {
					MMAppStarted = true;

					// Reset before the asynchronous start so that CleanMMApp, which waits on this
					// event, blocks until the run finishes. If loadMMAppRoutine is null, the flag
					// stays set and the event stays reset.
					if (MMAppEvent != null)
						MMAppEvent.Reset();

					// The routine itself is passed as the state object. Its completion is reported
					// through loadMMAppCallback.
					if (loadMMAppRoutine != null)
						loadMMAppRoutine.BeginInvoke(null, loadMMAppCallback, (LoadMMAppRoutine)loadMMAppRoutine);
				}
		}

		/// <summary>
		/// The arguments parameter is not read. The executable name depends on whether
		/// dGPUlinkedMode equals pxAAPlatform and the link method is FixedGPU; only that
		/// combination selects the PXDiscrete name.
		/// </summary>
		private void StartMMApp(object[] arguments) {
			try {
				if (dGPUlinkedMode == pxAAPlatform && pxLinkMethods == PowerXpressLinkMethods.FixedGPU) {
					loadDrvPreviewName = loadDrvPreviewNamePXDiscrete;
				}
				else {
					loadDrvPreviewName = loadDrvPreviewNameNormal;
				}

				// An empty name or an existing process skips the start, so repeated calls launch
				// the helper only once while loadDrvProcess is held.
				if (loadDrvPreviewName != string.Empty && loadDrvProcess == null) {
					if (_LogDebugMsgOn)
						LogMessages.LogError("RT_MMVideo::StartMMApp");

					// Runs the helper with the single argument -h. With UseShellExecute off, the
					// name is started directly as an executable file rather than through the
					// shell.
					string args = "-h"; 
					ProcessStartInfo psi = new ProcessStartInfo(loadDrvPreviewName, args);
					psi.UseShellExecute = false;
					loadDrvProcess = Process.Start(psi);
				}
			}
			catch (Exception exc) {
				// Any exception is logged and swallowed. In that case loadDrvProcess keeps its
				// previous value.
				LogMessages.LogError("RT_MMVideo StartMMApp Failed: " + exc.Message);
			}
		}
		/// <summary>
		/// Matches the AsyncCallback signature. It clears MMAppStarted under the lock so
		/// LaunchMMApp can start again, then signals the event that CleanMMApp waits on.
		/// </summary>
		private void EndMMApp(IAsyncResult target) {
			lock (LockLoadMMApp)
				MMAppStarted = false;

			if (MMAppEvent != null)
				MMAppEvent.Set();
		}

		private void CleanMMApp() {
			if (MMAppEvent != null) {
				// Waits up to 6000 ms (6 seconds). The result is ignored, so a timeout is handled
				// the same way as completion.
				MMAppEvent.WaitOne(6000,false);
				// Clears the flag and signals the event so that later waits do not block. This
				// happens even when the wait timed out.
				lock (LockLoadMMApp)
					MMAppStarted = false;

				MMAppEvent.Set();
			}

			// Always called, whether or not MMAppEvent exists.
			KillLoadDriverApp();
		}

		/// <summary>
		/// Finds the helper window by class name MMLoadDrv and title MMLOADDRV, then posts WM_CLOSE
		/// to it. PostMessage queues the message and does not wait for the window to handle it.
		/// </summary>
		private void CloseMMLoadDrvApp()
		{
			IntPtr hWnd = (IntPtr)User32API.FindWindow("MMLoadDrv", "MMLOADDRV");
			User32API.PostMessage(hWnd, User32API.WM_CLOSE, 0, 0);
		}
		#endregion
	}
}
