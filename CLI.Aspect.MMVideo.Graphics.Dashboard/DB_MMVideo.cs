using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using System.Threading;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using PackageHelper=VELVIVEX.LOG.Foundation.Private.Settings;
using PackageInfo=VELVIVEX.LOG.Foundation.Private.PackageInfo;
using VELVIVEX.CLI.Component.Wizard.Shared;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;


namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// This is the Dashboard implementation of the MMVideo aspect
    /// </summary>
   public sealed partial class DB_MMVideo : DB_GraphicAspects
    {
        #region Private data members
        /// <summary>
        /// This field identifies the Core-Static package name
        /// </summary>
        private static readonly string Core_Static_Name = "Core-Static";

        /// <summary>
        /// This field identifies the Graphics-Previews-Common package name
        /// </summary>
        private static readonly string Graphics_Preview_Common_Name = "Graphics-Previews-Common";

        /// <summary>
        /// This field stores the basic color leaf path pertaining to AVIVO.
        /// </summary>
        private const string ovPathAvivo = "cot1281985425658";

        /// <summary>
        /// This field stores the advanced color leaf path pertaining to AVIVO.
        /// </summary>
        private const string ovAdvPathAvivo = "cot1281985552561";

        /// <summary>
        /// This field stores the video presets leaf path pertaining to AVIVO.
        /// </summary>
        private const string stPathAvivo = "cot1281985370628";

        /// <summary>
        /// This field stores the 'Video' menu name.
        /// </summary>
        private const string menuName = "Video";
        
        /// <summary>
        /// This field stores the 'Video Quality' menu name.
        /// </summary>
        private const string diPathAvivo = "cot1281985742009";

        /// <summary>
        /// This field stores the 'Video Quality Advanced' menu name.
        /// </summary>
        private const string diAdvPathAvivo = "cot1281985848022";

        /// <summary>
        /// This field stores the 'Theater Mode' menu name.
        /// </summary>
        private const string tmPathAvivo = "cot1281985686151";

        /// <summary>
        /// This field stores the 'video process' for the 'preview'
        /// </summary>
        internal static System.Diagnostics.Process previewProcess = null;

        /// <summary>
        /// This field stores the 'No Preview' menu name.
        /// </summary>
        private const string npPathAvivo = "cot1284567010322";
        
        /// <summary>
        /// This field stores the 'Video' Info Centre banner name.
        /// </summary>
        private const string ovBannerName = "Video Color";
       
        /// <summary>
        /// This field specifies the '"MAIN_FORM"' string.
        /// </summary>
        private const string MAIN_FORM = "Main Form";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_Presets'' string.
        /// </summary>
        private const string LEAF_PRESETS = "Leaf_MMV_Presets";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_BasicColor'' string.
        /// </summary>
        private const string LEAF_BASIC_COLOR = "Leaf_MMV_BasicColor";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_AdvColor'' string.
        /// </summary>
        private const string LEAF_ADV_COLOR = "Leaf_MMV_AdvColor";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_Deinterlacing'' string.
        /// </summary>
        private const string LEAF_DEINT = "Leaf_MMV_Deinterlacing";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_OtherSettings'' string.
        /// </summary>
        private const string LEAF_OTHERSETTINGS = "Leaf_MMV_OtherSettings";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_NoPreview'' string.
        /// </summary>
        private const string LEAF_NOPREVIEW = "Leaf_MMV_NoPreview";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_TheaterMode'' string.
        /// </summary>
        private const string LEAF_OTM = "Leaf_MMV_TheaterMode";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_dGPU_Presets'' string.
        /// </summary>
        private const string LEAF_DGPU_PRESETS = "Leaf_MMV_dGPU_Presets";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_dGPU_BasicColor'' string.
        /// </summary>
        private const string LEAF_DGPU_BASIC_COLOR = "Leaf_MMV_dGPU_BasicColor";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_dGPU_AdvColor'' string.
        /// </summary>
        private const string LEAF_DGPU_ADV_COLOR = "Leaf_MMV_dGPU_AdvColor";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_dGPU_Deinterlacing'' string.
        /// </summary>
        private const string LEAF_DGPU_DEINT = "Leaf_MMV_dGPU_Deinterlacing";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_dGPU_OtherSettings'' string.
        /// </summary>
        private const string LEAF_DGPU_OTHERSETTINGS = "Leaf_MMV_dGPU_OtherSettings";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_dGPU_NoPreview'' string.
        /// </summary>
        private const string LEAF_DGPU_NOPREVIEW = "Leaf_MMV_dGPU_NoPreview";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_dGPU_TheaterMode'' string.
        /// </summary>
        private const string LEAF_DGPU_OTM = "Leaf_MMV_dGPU_TheaterMode";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_iGPU_Presets'' string.
        /// </summary>
        private const string LEAF_IGPU_PRESETS = "Leaf_MMV_iGPU_Presets";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_iGPU_BasicColor'' string.
        /// </summary>
        private const string LEAF_IGPU_BASIC_COLOR = "Leaf_MMV_iGPU_BasicColor";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_iGPU_AdvColor'' string.
        /// </summary>
        private const string LEAF_IGPU_ADV_COLOR = "Leaf_MMV_iGPU_AdvColor";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_iGPU_Deinterlacing'' string.
        /// </summary>
        private const string LEAF_IGPU_DEINT = "Leaf_MMV_iGPU_Deinterlacing";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_iGPU_OtherSettings'' string.
        /// </summary>
        private const string LEAF_IGPU_OTHERSETTINGS = "Leaf_MMV_iGPU_OtherSettings";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_iGPU_NoPreview'' string.
        /// </summary>
        private const string LEAF_IGPU_NOPREVIEW = "Leaf_MMV_iGPU_NoPreview";

        /// <summary>
        /// This field specifies the ''Leaf_MMV_iGPU_TheaterMode'' string.
        /// </summary>
        private const string LEAF_IGPU_OTM = "Leaf_MMV_iGPU_TheaterMode";

        /// <summary>
        /// This fields identifies the 'dcs' or 'dashboard caste strings' which are used to implement dashboards differently for each OS
        /// </summary>
        internal static string NameVideoPresets = string.Empty;
        /// <summary>
        /// These are filled by GetMenuNames and cleared by Cleanup, and they always hold the most
        /// recent instance's names.
        /// </summary>
        internal static string NameVideoColor = string.Empty;
        internal static string NameVideoColorAdv = string.Empty;
        internal static string NameVideoQuality = string.Empty;
        internal static string NameVideoQualityAdv = string.Empty;

        /// <summary>
        /// This identifies the aspect's name for Display Manger
        /// </summary>
        internal static string aspectNameDispMngr = string.Empty ;

        /// <summary>
        /// This is the icon for the Theater mode
        /// </summary>
        internal static Image otmInfoIcon = null;

        /// <summary>
        /// This is the controller for the MMVideo standard settings
        /// </summary>
        private DB_StandardController dbStandardController;

        /// <summary>
        /// This is the controller for the MMVideo deinterlacing
        /// </summary>
        private DB_DeinterlacingController dbDeinterlacingController;

        /// <summary>
        /// This is the controller for the MMVideo deinterlacing & other settings using the new dashboard layout.
        /// </summary>
        private DB_DeinterlacingControllerAdv dbDeinterlacingControllerAdv; 

        /// <summary>
        /// This is the controller for the MMVideo overlay
        /// </summary>
        private DB_OverlayController dbOverlayController;

        /// <summary>
        /// This is the controller for the Adjustments Advanced settings
        /// </summary>
        private DB_AdjustmentsAdvController dbAdjustmentsAdvController;

        /// <summary>
        /// This is the controller for the NoPreview settings.
        /// </summary>
        private DB_NoPreviewVideoController dbNoPreviewVideoController;

        /// <summary>
        /// This is the controller for the Theater Mode Settings.
        /// </summary>
        private DB_TheaterModeController dbTheaterModeController;

        /// <summary>
        /// This field stores the path of the preview file.
        /// </summary>
        public string previewName = "";

        /// <summary>
        /// This field stores the name of the MultiVPU aspect.
        /// </summary>
        private string multiVPU = "MultiVPU";

        /// <summary>
        /// This field identifies whether the MMV aspect is supported on this adapter.
        /// </summary>
        internal bool isMainAvailable = true;
        /// <summary>
        /// This field identifies whether the Overlay aspect is supported on this adapter.
        /// </summary>
        internal bool isOverlayAvailable = true;
        /// <summary>
        /// This field identifies whether the Theater Mode aspect is supported on this adapter.
        /// </summary>
        internal bool isTheaterModeAvailable = true;
        /// <summary>
        /// This field identifies whether the Deinterlacing aspect is supported on this adapter.
        /// </summary>
        internal bool isDeinterlacingAvailable = true;
        /// <summary>
        /// This field identifies whether the NoPreview aspect is supported on this adapter.
        /// </summary>
        internal bool isNoPreviewAvailable = true;
        /// <summary>
        /// This field identifies whether the isVideoAcceleration aspect is supported on this adapter.
        /// </summary>
        internal bool isVideoAccelerationAvailable = true;

        /// <summary>
        /// This field identifies whether the Adjustments Advaned feature is available or not.
        /// </summary>
        internal bool isAdjustmentsAdvAvailable = false;

        /// <summary>
        /// This field identifies whether the Deinterlacing Advanced feature is available or not.
        /// </summary>
        internal bool isDeinterlacingAdvAvailable = false;

        /// <summary>
        /// This field identifies the number of instances of this aspect. 
        /// </summary>
        private static int numInstances = 0;

        /// <summary>
        /// This field identifies whether the system is Vista or above.
        /// </summary>
        public static bool systemLonghorn;

        /// <summary>
        /// This field identifies whether this the system is XP or above.
        /// </summary>
        public static bool systemXPabove;

        /// <summary>
        /// This field identifies the <see cref="ILocalisationKey"/> for Main name
        /// </summary>
        private static ILocalisationKey mnKey;

        /// <summary>
        /// This field identifies the <see cref="ILocalisationKey"/> for Deinterlacing name
        /// </summary>
        private static ILocalisationKey diKey;

        /// <summary>
        /// This field identifies the <see cref="ILocalisationKey"/> for No Preview name
        /// </summary>
        private static ILocalisationKey npKey;

        /// <summary>
        /// This field identifies the <see cref="ILocalisationKey"/> for Overlay name
        /// </summary>
        private static ILocalisationKey ovKey;
        
        /// <summary>
        /// This field identifies the <see cref="ILocalisationKey"/> for Overlay banner 
        /// </summary>
        private static ILocalisationKey ovBannerKey;

        /// <summary>
        /// This field identifies the <see cref="ILocalisationKey"/> for TM name 
        /// </summary>
        private static ILocalisationKey tmKey;

        /// <summary>
        /// This field identifies the <see cref="ILocalisationKey"/> for Standard settings name 
        /// </summary>
        private static ILocalisationKey stKey;

        /// <summary>
        /// This field stores the hotkey name for decreasing the overlay brightness level
        /// </summary>
        private static ILocalisationKey hkDecOverlayBrightnessKey;

        /// <summary>
        /// This field stores the hotkey name for increasing the overlay brightness level
        /// </summary>
        private static ILocalisationKey hkIncOverlayBrightnessKey;

        /// <summary>
        /// This field stores the hotkey name for decreasing the overlay contrast level
        /// </summary>
        private static ILocalisationKey hkDecOverlayContrastKey;

        /// <summary>
        /// This field stores the hotkey name for increasing the overlay contrast level
        /// </summary>
        private static ILocalisationKey hkIncOverlayContrastKey;

        /// <summary>
        /// This field stores the hotkey name for decreasing the overlay gamma level
        /// </summary>
        private static ILocalisationKey hkDecOverlayGammaKey;

        /// <summary>
        /// This field stores the hotkey name for increasing the overlay gamma level
        /// </summary>
        private static ILocalisationKey hkIncOverlayGammaKey;

        /// <summary>
        /// This field stores the hotkey name for decreasing the overlay saturation level
        /// </summary>
        private static ILocalisationKey hkDecOverlaySaturationKey;

        /// <summary>
        /// This field stores the hotkey name for increasing the overlay saturation level
        /// </summary>
        private static ILocalisationKey hkIncOverlaySaturationKey;

        /// <summary>
        /// This field stores the hotkey name for decreasing the overlay hue level
        /// </summary>
        private static ILocalisationKey hkDecOverlayHueKey;

        /// <summary>
        /// This field stores the hotkey name for increasing the overlay hue level
        /// </summary>
        private static ILocalisationKey hkIncOverlayHueKey;

        /// <summary>
        /// This field stores the hotkey name for setting the overlay to default state
        /// </summary>
        private static ILocalisationKey hkOverlayDefaultKey;

        /// <summary>
        /// This field stores the hotkey name for hotkey description
        /// </summary>
        private static ILocalisationKey hkVideoNameKey;

        /// <summary>
        /// This field stores the hotkey name for enabling EV in FS if it is disabled
        /// </summary>
        private static ILocalisationKey hkFSEnhancedVideoOffKey;

        /// <summary>
        /// This field stores the hotkey name for disabling EV in FS if it is enabled
        /// </summary>
        private static ILocalisationKey hkFSEnhancedVideoOnKey;

        /// <summary>
        /// This field stores the hotkey name for enabling ultimate demo mode if it is disabled
        /// </summary>
        private static ILocalisationKey hkDisableDemoModeKey;

        /// <summary>
        /// This field stores the hotkey name for disabling ultimate demo mode if it is enabled
        /// </summary>
        private static ILocalisationKey hkEnableDemoModeKey;

        /// <summary>
        /// This field stores the localisation key for adjustment advanced
        /// </summary>
        private static ILocalisationKey adAdvKey = null;

        /// <summary>
        /// This field stores the localisation key for deinterlacing advanced
        /// </summary>
        private static ILocalisationKey diAdvKey = null;

        /// <summary>
        /// This field stores the name for Standard settings menu pertaining to AVIVO
        /// </summary>
        private string stName = "";

        /// <summary>
        /// This field stores the name for Overlay menu pertaining to AVIVO.
        /// </summary>
        private string ovName = "";

        /// <summary>
        /// This field stores the name for Deinterlacing menu pertaining to AVIVO.
        /// </summary>
        private string diName = "";

        /// <summary>
        /// This field stores the name for Theater Mode menu pertaining to AVIVO.
        /// </summary>
        private string tmName = "";

        /// <summary>
        /// This field stores the name for No Preview menu pertaining to AVIVO.
        /// </summary>
        private string npName = "";

        /// <summary>
        /// This field stores the name for Main menu pertaining to AVIVO.
        /// </summary>
        private string mnName = "";

        /// <summary>
        /// This field stores the name for Advanced Deinterlacing menu pertaining to AVIVO.
        /// </summary>
        private string diNameAdv = "";

        /// <summary>
        /// This field stores the name for Advanced Advanced menu pertaining to AVIVO.
        /// </summary>
        private string adNameAdv = "";

        /// <summary>
        /// This field stores the hotkey name for the video name used in hotkey category and description
        /// </summary>
        private string hkVideoNameText;

        /// <summary>
        /// This field stores the hotkey name for decreasing the overlay brightness level
        /// </summary>
        private string hkDecOverlayBrightnessText;

        /// <summary>
        /// This field stores the hotkey name for increasing the overlay brightness level
        /// </summary>
        private string hkIncOverlayBrightnessText;

        /// <summary>
        /// This field stores the hotkey name for decreasing the overlay contrast level
        /// </summary>
        private string hkDecOverlayContrastText;

        /// <summary>
        /// This field stores the hotkey name for increasing the overlay contrast level
        /// </summary>
        private string hkIncOverlayContrastText;

        /// <summary>
        /// This field stores the hotkey name for decreasing the overlay gamma level
        /// </summary>
        private string hkDecOverlayGammaText;

        /// <summary>
        /// This field stores the hotkey name for increasing the overlay gamma level
        /// </summary>
        private string hkIncOverlayGammaText;

        /// <summary>
        /// This field stores the hotkey name for decreasing the overlay hue level
        /// </summary>
        private string hkDecOverlayHueText;

        /// <summary>
        /// This field stores the hotkey name for increasing the overlay hue level
        /// </summary>
        private string hkIncOverlayHueText;

        /// <summary>
        /// This field stores the hotkey name for setting the overlay to default state
        /// </summary>
        private string hkOverlayDefaultText;

        /// <summary>
        /// This field stores the hotkey name for decreasing the overlay saturation level
        /// </summary>
        private string hkDecOverlaySaturationText;

        /// <summary>
        /// This field stores the hotkey name for increasing the overlay saturation level
        /// </summary>
        private string hkIncOverlaySaturationText;

        /// <summary>
        /// This field stores the hotkey name for enabling EV in FS if it is disabled
        /// </summary>
        private string hkFSEnhancedVideoOffText;

        /// <summary>
        /// This field stores the hotkey name for disabling EV in FS if it is enabled
        /// </summary>
        private string hkFSEnhancedVideoOnText;

        /// <summary>
        /// This field stores the hotkey name for enabling ultimate demo mode if it is disabled
        /// </summary>
        private string hkDisableDemoModeText;

        /// <summary>
        /// This field stores the hotkey name for disabling ultimate demo mode if it is enabled
        /// </summary>
        private string hkEnableDemoModeText;

        /// <summary>
        /// This field stores the name of video
        /// </summary>
        private static string videoName;

        /// <summary>
        /// This field store the caste name
        /// </summary>
        private static string casteName;

        /// <summary>
        /// This field stores the aspect's name
        /// </summary>
        private static string aspectName;

        /// <summary>
        /// This field identifies that the aspect is of multi VPU type
        /// </summary>
        private static bool isMultiVPU = false;

        /// <summary>
        /// This object holds the instance of the Aspect 
        /// </summary>
        internal SMMVideo sMMVideo = null;

        /// <summary>
        /// This object holds the instance of the graphics caste
        /// </summary>
        private static IGraphicsCaste iGraphicsCaste = null;

        /// <summary>
        /// This object holds the reference to the Aspect runtime class 
        /// </summary>
        private IMMVideo iRTAspect = null;

        /// <summary>        
        /// This field stores whether the system is in PowerXpress linked mode
        /// </summary>
        private static bool isAALinkedModeGPU = false;

        /// <summary>
        /// This field identifies whether this aspect instance belongs to the linked dGPU.
        /// </summary>
        private bool dGPULinked;

        #region Class to identify link mode info
        /// <summary>
        /// This class provides the link mode information of the gpu
        /// </summary>
        internal class gpuAspectParams
        {
            /// <summary>
            /// This field stores the bdf information
            /// </summary>
            private BDF bdfData_;

            /// <summary>
            /// This field stores the link mode name
            /// </summary>
            private string aspectLinkedModeName_;

            /// <summary>
            /// This field holds dGPU link mode status
            /// </summary>
            private bool dGPUlinkedMode_;

            /// <summary>
            /// This constructor when called assigns default values to the bdf info.
            /// </summary>
            public gpuAspectParams()
            {
                // A value of -1 in every BDF field marks the absence of a real bus, device or
                // function.
                bdfData_.BusNo = -1;
                bdfData_.DeviceNo = -1;
                bdfData_.FunctionNo = -1;
                aspectLinkedModeName_ = string.Empty;
                dGPUlinkedMode_ = false;
            }

            /// <summary>
            /// This constructor when called gets the bdf information from the 
            /// application and assigns the corresponding values
            /// </summary>
            public gpuAspectParams(BDF bdfInfo, string name)
            {
                bdfData_.BusNo = bdfInfo.BusNo;
                bdfData_.DeviceNo = bdfInfo.DeviceNo;
                bdfData_.FunctionNo = bdfInfo.FunctionNo;
                aspectLinkedModeName_ = name;
                // dGPUlinkedMode depends only on whether a name is given. Check passes an empty
                // name for the iGPU or single GPU and the link instance name for the linked dGPU.
                if (name != null && name.Length > 0)
                {
                    dGPUlinkedMode_ = true;
                }
                else
                {
                    dGPUlinkedMode_ = false;
                }
            }

            /// <summary>
            /// This property returns the values in bdfData_
            /// </summary>
            public BDF bdfData
            {
                get { return bdfData_; }
            }

            /// <summary>
            /// This property returns The value of LM Ptb device is linked-mode is enabled.
            /// Otherwise it returns empty string
            /// </summary>
            public string aspectLinkedModeName
            {
                get { return aspectLinkedModeName_; }
            }

            /// <summary>
            /// This property is used to find out if this aspect is called on a dgpu linked mode.
            /// </summary>
            public bool dGPUlinkedMode
            {
                get { return dGPUlinkedMode_; }
            }
        }
        #endregion

        /// <summary>
        /// This lock is shared by every instance and guards the static preview window handle and
        /// preview process.
        /// </summary>
        internal static object PreviewLock = new object();

        private static readonly string DASHBOARD = "Dashboard";

        /// <summary>
        /// IntPtr.Zero means no preview window is known. It is read and reset under PreviewLock.
        /// </summary>
        internal static IntPtr wndPreview = IntPtr.Zero;

        /// <summary>
        /// These messages are offsets from WM_USER (0x0400), the first value free for private
        /// window messages. For example, WM_PREVIEW_PLAY is 0x0401.
        /// </summary>
        internal const int WM_PREVIEW_PLAY = 0x0400 + 1;
        internal const int WM_PREVIEW_STOP = 0x0400 + 2;
        internal const int WM_PREVIEW_PAUSE = 0x0400 + 3;
        internal const int WM_PREVIEW_HWND = 0x0400 + 4;
        internal const int WM_UPDATE_OVERLAY = 0x0400 + 5;
        internal const int WM_UPDATE_DEINTERLACING = 0x0400 + 6;
        internal const int WM_MODESWITCH = 0x0400 + 7;
        internal const int WM_TOGGLEDIRECTSHOW = 0x0400 + 8;
        internal const int WM_PREVIEW_CLOSED = 0x0400 + 15;
        internal const int WM_PREVIEW_FAILED = 0x0400 + 10;

        /// <summary>
        /// This field identifies the Windows close message sent to the preview window
        /// </summary>
        private const int WM_CLOSE = 0x0010;

        /// <summary>
        /// This field indicates time of notification of hotkey events and gdquery values
        /// </summary>
        private const int DEFAULT_TIMER_INTERVAL = 1000;

        /// <summary>
        /// This field stores the block event timer
        /// </summary>
        private System.Timers.Timer BlockEventTimer;

        /// <summary>
        /// This field is used to store timer lock
        /// </summary>
        private object BlockEventTimerLock;

        /// <summary>
        /// this field identifies if demo mode warning dialog is hidden
        /// </summary>
        private const string HideDemomodeWarningMsgBox = "HideDemomodeWarningMsgBox";

        /// <summary>
        /// This field is used to store string holder
        /// </summary>
        internal static StringHolder stringHolder = null;

        #endregion
        #region DisplayImplementation

        /// <summary>
        /// This enum identifies the various operating modes of MM Video
        /// </summary>
        internal enum DisplayMode
        {
            Standard,
            Theater,
            SameOnAll,
            Invalid
        }
        #endregion
        #region CoreImplementation

        /// <summary>
        /// This constructor is called when a new aspect has been discovered by the client class constructor.
        /// </summary>
        internal DB_MMVideo(HAdapter adapter, string linkModeName, bool isDGPUlinkedMode) :
            base("MMVideo" + linkModeName, adapter, SGraphicsCaste.CasteName)
        {
            // These static names are overwritten by each new instance.
            aspectNameDispMngr = SGraphicsCaste.SurfacesManager_Name;
            casteName = adapter.Caste.InstanceName;
            dGPULinked = isDGPUlinkedMode;

            // aspectName is static, so each new instance overwrites it. After Check it holds the
            // name of the most recently constructed instance, and CheckDemoModeState looks aspects
            // up by that name.
            if ((linkModeName != null) && (linkModeName.Length > 0))
                aspectName = "MMVideo" + linkModeName;
            else
                aspectName = "MMVideo";

            IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
            iGraphicsCaste = adapter.Caste.SCaste.ICaste as IGraphicsCaste;

            // These OS flags are static, so the last constructed instance sets them for all
            // instances.
            systemLonghorn = iGraphicsCaste.IsOSTypeVistaOrAbove();
            systemXPabove = !iGraphicsCaste.IsOSTypeBelowXP();

            if (iGraphicsAdapter != null)
            {
                // isMultiVPU is static and is updated only when the adapter is a graphics adapter,
                // so the last such adapter decides it.
                SAspect[] multiVPUAspects = iGraphicsAdapter.FindSAspects(multiVPU);
                isMultiVPU = (multiVPUAspects.Length > 0);
            }
            // The overlay hotkey keys are created only by an instance that is not the linked dGPU.
            // AddHotkeysKeys registers them under the same condition, so a dGPU-only setup never
            // touches these keys.
            if (!dGPULinked)
            {

                // These keys are static and created only once. Whichever instance is constructed
                // first fixes casteName and aspectName for them, and in linked mode that is the
                // iGPU instance, so its name is plain "MMVideo".
                if (hkDecOverlayBrightnessKey == null)
                {
                    hkDecOverlayBrightnessKey = Localisations.NewILocalisationKey(casteName, aspectName, "Decrease Overlay Brightness");                    
                }

                if (hkIncOverlayBrightnessKey == null)
                {
                    hkIncOverlayBrightnessKey = Localisations.NewILocalisationKey(casteName, aspectName, "Increase Overlay Brightness");                   
                }

                if (hkDecOverlayContrastKey == null)
                {
                    hkDecOverlayContrastKey = Localisations.NewILocalisationKey(casteName, aspectName, "Decrease Overlay Contrast");                    
                }

                if (hkIncOverlayContrastKey == null)
                {
                    hkIncOverlayContrastKey = Localisations.NewILocalisationKey(casteName, aspectName, "Increase Overlay Contrast");                  
                }

                if (hkDecOverlayGammaKey == null)
                {
                    hkDecOverlayGammaKey = Localisations.NewILocalisationKey(casteName, aspectName, "Decrease Overlay Gamma");                    
                }

                if (hkIncOverlayGammaKey == null)
                {
                    hkIncOverlayGammaKey = Localisations.NewILocalisationKey(casteName, aspectName, "Increase Overlay Gamma");                   
                }

                if (hkDecOverlayHueKey == null)
                {
                    hkDecOverlayHueKey = Localisations.NewILocalisationKey(casteName, aspectName, "Decrease Overlay Hue");                    
                }

                if (hkIncOverlayHueKey == null)
                {
                    hkIncOverlayHueKey = Localisations.NewILocalisationKey(casteName, aspectName, "Increase Overlay Hue");                    
                }

                if (hkDecOverlaySaturationKey == null)
                {
                    hkDecOverlaySaturationKey = Localisations.NewILocalisationKey(casteName, aspectName, "Decrease Overlay Saturation");                   
                }

                if (hkIncOverlaySaturationKey == null)
                {
                    hkIncOverlaySaturationKey = Localisations.NewILocalisationKey(casteName, aspectName, "Increase Overlay Saturation");                    
                }

                if (hkOverlayDefaultKey == null)
                {
                    hkOverlayDefaultKey = Localisations.NewILocalisationKey(casteName, aspectName, "Overlay Default");                    
                }
            }

            // These five keys are created for both GPU kinds, still only once per process. Neither
            // Cleanup nor DestroyLocalizationKeys resets them.
            if (hkVideoNameKey == null)
            {
                hkVideoNameKey = Localisations.NewILocalisationKey(casteName, aspectName);
            }

            if (hkFSEnhancedVideoOffKey == null)
            {
                hkFSEnhancedVideoOffKey = Localisations.NewILocalisationKey(casteName, aspectName, "Full screen Enhanced Video Off");
            }

            if (hkFSEnhancedVideoOnKey == null)
            {
                hkFSEnhancedVideoOnKey = Localisations.NewILocalisationKey(casteName, aspectName, "Full screen Enhanced Video On");
            }
            if (hkDisableDemoModeKey == null)
            {
                hkDisableDemoModeKey = Localisations.NewILocalisationKey(casteName, aspectName, "Demo mode off");
            }
            if (hkEnableDemoModeKey == null)
            {
                hkEnableDemoModeKey = Localisations.NewILocalisationKey(casteName, aspectName, "Demo mode on");
            }
        }

        /// <summary>
        /// This method warns the user if demo mode is still on for any active adapter
        /// </summary>
        private static void CheckDemoModeState()
        {
            string[] dataLocation = new string[] { DASHBOARD, SGraphicsCaste.CasteName, "MMVideo" };
            // The warning is shown only while the user has not dismissed it for good.
            if (!Settings.ReadDismissable(dataLocation, HideDemomodeWarningMsgBox))
            {
                SMMVideo sMMVideo = null;
                SAdapter[] sAdapter = iGraphicsCaste.GetSAdapters();
                bool inDemoMode = false;
                foreach (SAdapter adapter in sAdapter)
                {
                    // Inactive adapters are skipped. The scan stops at the first active adapter
                    // whose demo mode is on, so one warning covers them all.
                    if (!adapter.Active)
                        continue;
                    sMMVideo = adapter.IAdapter.GetSAspect(aspectName) as SMMVideo;
                    if ((sMMVideo != null) && sMMVideo.demoModeFeature.VisibleToPRIRETIA)
                    {
                        if (sMMVideo.demoModeFeature.DemoModeState.Current)
                        {
                            inDemoMode = true;
                            break;
                        }
                    }

                }
                if (inDemoMode)
                {
                    DemoModeWarningMsgBox demoModeWarningMsgBox = new DemoModeWarningMsgBox(DBUI.IDBForm);
                    demoModeWarningMsgBox.ShowDialog(((IWPFWindow)DBUI.IDBForm).FormHandle);
                    // The setting is written only when the user ticks hide. An unticked dialog
                    // never writes false, so the warning simply shows again next time.
                    if (demoModeWarningMsgBox.HideWarningDialog)
                    {
                        Settings.WriteDismissable(dataLocation, HideDemomodeWarningMsgBox, demoModeWarningMsgBox.HideWarningDialog);
                    }
                }
            }
        }
        /// <summary>
        /// This static method identifies whether this aspect should be made available and also collects the relevant information
        /// </summary>        
        public static void Check(HAdapter adapter)
        {
            try
            {
                string linkModeName = string.Empty;
                List<gpuAspectParams> numberOfGPUCores = null;

                PowerXpressLinkMethods linkMethod = PowerXpressLinkMethods.NotAvailable;
                BDF igpuBdf = new BDF(), dgpuBdf = new BDF();

                SGraphicsAdapter sGAdapter = adapter.SAdapter as SGraphicsAdapter;
                IGraphicsCaste iGCaste = adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                if (iGCaste != null)
                {
                    bool isDPMMaster = false;
                    isAALinkedModeGPU = iGCaste.GetPxLinkInfo(ref linkMethod, ref igpuBdf, ref dgpuBdf, ref isDPMMaster);
                    // Linked mode counts only when the link query succeeds and this caste is also
                    // the DPM master. A linked system whose caste is not the master takes the
                    // single-GPU path below.
                    isAALinkedModeGPU = isAALinkedModeGPU ? isDPMMaster : isAALinkedModeGPU;
                }
                numberOfGPUCores = new List<gpuAspectParams>();
                if (isAALinkedModeGPU)
                {
                    linkModeName = string.Empty;

                    gpuAspectParams gpuParams = new gpuAspectParams(igpuBdf, linkModeName);
                    numberOfGPUCores.Add(gpuParams);

                    linkModeName = ((adapter.Caste.SCaste as SGraphicsCaste).PXLinkInfo).InstanceName;

                    gpuParams = new gpuAspectParams(dgpuBdf, linkModeName);
                    numberOfGPUCores.Add(gpuParams);
                }
                else
                {
                    linkModeName = string.Empty;

                    gpuAspectParams gpuParams = new gpuAspectParams(sGAdapter.BDF, linkModeName);
                    numberOfGPUCores.Add(gpuParams);
                }


                if (adapter.AspectList != null)
                {

                    for (int ii = 0; ii < numberOfGPUCores.Count; ii++)
                    {
                        // linkModeName still holds the value from the last assignment above. In
                        // linked mode that is the dGPU instance name, so the dGPU entry looks up
                        // "MMVideo" plus that name and the iGPU entry looks up plain "MMVideo".
                        // The iGPU entry must therefore be added before the dGPU entry.
                        SAspect s = adapter.SAdapter.IAdapter.GetSAspect(numberOfGPUCores[ii].dGPUlinkedMode ? "MMVideo" + linkModeName : "MMVideo");

                        if ((s != null) && s.VisibleToPRIRETIA)
                        {
                            DB_MMVideo db_MMV = new DB_MMVideo(adapter, numberOfGPUCores[ii].aspectLinkedModeName, numberOfGPUCores[ii].dGPUlinkedMode);
                            // SAspect is set before sMMVideo is read back from it, so sMMVideo and
                            // SAspect always refer to the same aspect.
                            db_MMV.SAspect = s;
                            db_MMV.CheckAvailability(s);
                            db_MMV.sMMVideo = db_MMV.SAspect as SMMVideo;

                            // The preview path is built by plain concatenation, so the package
                            // Location must already end with a path separator.
                            PackageInfo packageInfo = Settings.ReadPackage(Graphics_Preview_Common_Name);
                            string previewName = System.String.Empty;

                            previewName = packageInfo.Location + db_MMV.sMMVideo.previewName_;
                         
                            // If the file is missing under Graphics-Previews-Common, the
                            // Core-Static package is tried, but only for names ending in ".jpg" or
                            // ".JPG". Mixed case such as ".Jpg" does not match. For any other
                            // name, previewName keeps the missing path.
                            if (!File.Exists(previewName))
                            {
                                packageInfo = Settings.ReadPackage(Core_Static_Name);
                                if ((db_MMV.sMMVideo.previewName_.EndsWith(".jpg")) || (db_MMV.sMMVideo.previewName_.EndsWith(".JPG")))
                                {
                                    previewName = packageInfo.Location + db_MMV.sMMVideo.previewName_;
                                }
                            }
                            db_MMV.previewName = previewName;
                            
                            adapter.AspectList.Add(db_MMV);

                            // videoName is static, so the last instance added here decides it for
                            // all of them.
                            videoName = db_MMV.sMMVideo.nameModifier;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError("DB_MMVideo Check failed :" + e.Message);
            }
        }

        /// <summary>
        /// This method is invoked when the application or DLL is leaving 
        /// to provide the opportunity for the aspect to clean up its resources.
        /// </summary>
        public static void Cleanup()
        {            
            // This resets the static names and flags so that a later Check and Initialize start
            // from empty values.
            systemLonghorn = false;

            NameVideoPresets = string.Empty;
            NameVideoColor = string.Empty;
            NameVideoColorAdv = string.Empty;
            NameVideoQuality = string.Empty;
            NameVideoQualityAdv = string.Empty;

            aspectNameDispMngr = string.Empty;
            otmInfoIcon = null;

            videoName = string.Empty;
            casteName = string.Empty;
            aspectName = string.Empty;

            isAALinkedModeGPU = false;
        }

        /// <summary>
        /// This method is called when the CCC dashboard application is initailised, to parse
        /// all the required information present in the device hierarchy
        /// </summary>
        public override void Initialize_Client()
        {
            // numInstances counts initialized instances across all adapters. The shared preview is
            // killed only when the last one is destroyed.
            numInstances++;            
            // Order matters here. GetMenuNames fills mnName, GetHotkeysNames copies mnName into
            // hkVideoNameText, and AddHotkeysKeys registers that text.
            GetMenuNames();
            GetHotkeysNames();
            AddHotkeysKeys();

            // otmInfoIcon is static, so every instance replaces the bitmap with a new copy.
            otmInfoIcon = SystemIcons.Information.ToBitmap();

            // iRTAspect must be set before the registration below. If it is still null at that
            // point, the timer starts but the block event is never registered.
            iRTAspect = sMMVideo.IAspect as IMMVideo;

            // The timer and its lock must exist before RegisterBlockGDQueryVideoValuesEvent, which
            // locks on BlockEventTimerLock and uses BlockEventTimer.
            InitializeTimer();
            RegisterBlockGDQueryVideoValuesEvent();
         

            IGraphicsAspect iGraphicsAspect = sMMVideo.IAspect as IGraphicsAspect;
            try
            {
                iGraphicsAspect.RegisterPreviewMode(this);
            }
            catch (RecoverableCLIException re)
            {
                LogMessages.LogError(re.Message);
                iGraphicsAspect.RegisterPreviewMode(this);
            }
            // AddNavigationTreeLeaf skips any leaf whose controller is null. The controllers must
            // therefore exist before BuildNavigationTree runs, or those pages do not appear.
            CreateMMVideoController();
        }

        /// <summary>
        /// This method is called when the CCC dashboard application is destroyed, to clean up
        /// the data stuctures and associated resources                
        /// </summary>
        public override void Destroy_Client()
        {
            // The preview registration is removed before the controllers are torn down.
            IGraphicsAspect iGraphicsAspect = sMMVideo.IAspect as IGraphicsAspect;
            iGraphicsAspect.UnregisterPreviewMode(this);

            DestroyInfoCentreController();
            numInstances--;
            // previewProcess and wndPreview are static and shared by every instance. Killing them
            // while another instance is still live would stop that instance's preview.
            if (numInstances <= 0)
            {
                KillPreview();
            }
            // After this, a timer that fires later skips UnregisterBlockGDQueryVideoValuesEvent
            // because of its null check.
            iRTAspect = null;
        }

        /// <summary>
        /// This method is called when the CCC dashboard application is destroyed, to clean up
        /// the data stuctures and associated resources                
        /// </summary>
        public static void Cleanup_Client()
        {
            // stringHolder is disposed and cleared so that a later initialisation starts without
            // it.
            if (stringHolder != null)
                stringHolder.Dispose();
            stringHolder = null;
            // This runs at shutdown, before the controllers are cleaned up, and reads the static
            // iGraphicsCaste and aspectName.
            CheckDemoModeState();

            DB_StandardController.Cleanup_Client();
            DB_DeinterlacingController.Cleanup_Client();
            DB_DeinterlacingControllerAdv.Cleanup_Client(); //no need to check for legacy or new gen dasboard since these leafs are not availble for legacy adapters.
            DB_OverlayController.Cleanup_Client();
            DB_AdjustmentsAdvController.Cleanup_Client();
            DB_NoPreviewVideoController.Cleanup_Client();
            DB_TheaterModeController.Cleanup_Client();
        }

        /// <summary>
        /// This method updates the presence of RTA, 
        /// to the aspect specific dashboard controller
        /// </summary>
        /// <param name="treeRoot"></param>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot treeRoot)
        {
            // A null root is ignored without any error.
            if (treeRoot == null)
            {
                return;
            }

            try
            {
                // The name refresh must come before the keys are created and registered.
                // CreateLocalizationKeys must precede AddLocalizationKeys, because the latter
                // reads the static keys the former sets.
                GetAspectInfoForCurrentAdapter();
                CreateNavigationTree(treeRoot);
                CreateLocalizationKeys();
                AddLocalizationKeys();
            }
            catch (Exception ex)
            {
                string message = "Building the tree failed";
                LogMessages.Exception(ex, message);
                // The failure is logged first, then wrapped and rethrown, so the caller sees it as
                // building the tree failing.
                throw new ApplicationException(message, ex);
            }
        }

        /// <summary>
        /// This method creates the corresponding subnode in navigation tree
        /// </summary>
        /// <param name="treeRoot"></param>
        private void CreateNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot == null)
            {
                return;
            }
            UserType userType = treeRoot.UserType;
            const bool HAS_VALID_LEAF = true;
            const bool PAGE_VISIBLE = true;
            IDBTreeNodeSub subVideo = treeRoot.Add(DBTreeNodes.SUB_VIDEO);
            // An OD user gets only the single NoPreview leaf, chosen per GPU kind. Every other
            // page appears only for other user types.
            if (UserType.OD_USER == userType)
            {
                if (null != subVideo)
                {
                    subVideo.Visible = HAS_VALID_LEAF;

                    if (isAALinkedModeGPU)
                    {
                        if (dGPULinked)
                        {
                            // This leaf uses diAdvPathAvivo as its help path, not npPathAvivo.
                            AddNavigationTreeLeaf(subVideo, isNoPreviewAvailable, LEAF_DGPU_NOPREVIEW, this, dbNoPreviewVideoController, diAdvPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                        }
                        else
                        {
                            AddNavigationTreeLeaf(subVideo, isNoPreviewAvailable, LEAF_IGPU_NOPREVIEW, this, dbNoPreviewVideoController, diAdvPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                        }
                    }
                    else
                    {
                        AddNavigationTreeLeaf(subVideo, isNoPreviewAvailable, LEAF_NOPREVIEW, this, dbNoPreviewVideoController, diAdvPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                    }
                }
            }
            else if (null != subVideo)
            {
                subVideo.Visible = HAS_VALID_LEAF;

                IDBTreeNodeSub subVideoColor = subVideo.Add(DBTreeNodes.SUB_VIDEO_COLOR);

                if (subVideoColor != null)
                {
                    subVideoColor.Visible = PAGE_VISIBLE;
                   // In linked mode the iGPU instance gets presets, basic color and the iGPU
                   // advanced color page, while the dGPU instance gets only its own advanced color
                   // page. The presets and basic color leaves keep their non-GPU-specific names
                   // even here.
                   if (isAALinkedModeGPU)
                   {
                       if (!dGPULinked)
                       {
                           AddNavigationTreeLeaf(subVideoColor, isMainAvailable, LEAF_PRESETS, this, dbStandardController, stPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                           AddNavigationTreeLeaf(subVideoColor, isOverlayAvailable, LEAF_BASIC_COLOR, this, dbOverlayController, ovPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                           AddNavigationTreeLeaf(subVideoColor, isAdjustmentsAdvAvailable, LEAF_IGPU_ADV_COLOR, this, dbAdjustmentsAdvController, ovAdvPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                       }
                       else
                       {
                           AddNavigationTreeLeaf(subVideoColor, isAdjustmentsAdvAvailable, LEAF_DGPU_ADV_COLOR, this, dbAdjustmentsAdvController, ovAdvPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                       }
                   }
                   else
                    {

                        AddNavigationTreeLeaf(subVideoColor, isMainAvailable, LEAF_PRESETS, this, dbStandardController, stPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                        AddNavigationTreeLeaf(subVideoColor, isOverlayAvailable, LEAF_BASIC_COLOR, this, dbOverlayController, ovPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                        AddNavigationTreeLeaf(subVideoColor, isAdjustmentsAdvAvailable, LEAF_ADV_COLOR, this, dbAdjustmentsAdvController, ovAdvPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                    }
                   
                }

                IDBTreeNodeSub subVideoOther = subVideo.Add(DBTreeNodes.SUB_VIDEO_QUALITY);
                if (subVideoOther != null)
                {
                    subVideoOther.Visible = PAGE_VISIBLE;
                   if (isAALinkedModeGPU)
                   {
                       if (dGPULinked)
                       {
                           AddNavigationTreeLeaf(subVideoOther, isDeinterlacingAvailable, LEAF_DGPU_DEINT, this, dbDeinterlacingController, diPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                           AddNavigationTreeLeaf(subVideoOther, isNoPreviewAvailable, LEAF_DGPU_OTHERSETTINGS, this, dbNoPreviewVideoController, npPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                       }
                       else
                       {
                           AddNavigationTreeLeaf(subVideoOther, isDeinterlacingAvailable, LEAF_IGPU_DEINT, this, dbDeinterlacingController, diPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                           AddNavigationTreeLeaf(subVideoOther, isNoPreviewAvailable, LEAF_IGPU_OTHERSETTINGS, this, dbNoPreviewVideoController, npPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                       }
                   }
                   else
                    {
                        AddNavigationTreeLeaf(subVideoOther, isDeinterlacingAvailable, LEAF_DEINT, this, dbDeinterlacingController, diPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                        AddNavigationTreeLeaf(subVideoOther, isNoPreviewAvailable, LEAF_OTHERSETTINGS, this, dbNoPreviewVideoController, npPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                    }
                }

                // Theater mode is added once per system: only for the iGPU instance in linked
                // mode, or for the sole instance otherwise.
                if (isAALinkedModeGPU)
                {
                    if (!dGPULinked)
                    {
                        AddNavigationTreeLeaf(subVideo, isTheaterModeAvailable, LEAF_OTM, this, dbTheaterModeController, tmPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                    }
                }
                else
                {
                    AddNavigationTreeLeaf(subVideo, isTheaterModeAvailable, LEAF_OTM, this, dbTheaterModeController, tmPathAvivo, PAGE_VISIBLE, HAS_VALID_LEAF);
                }
            }
        }

        /// <summary>
        /// This method creates the corresponding leaf level navigation tree and adds it to the node passed as argument
        /// </summary>
        /// <param name="subNode"></param>
        /// <param name="leafAvailable"></param>
        /// <param name="leafName"></param>
        /// <param name="iDBAspect"></param>
        /// <param name="iDBControl"></param>
        /// <param name="helpRelativeURL"></param>
        private void AddNavigationTreeLeaf(IDBTreeNodeSub subNode, bool leafAvailable, string leafName, IDBAspect iDBAspect, DBAspectViewModelController iDBControl, string helpRelativeURL, bool pageVisible, bool leafVisible)
        {
            // A leaf that is unavailable, has an empty name or has no controller is left out of
            // the tree entirely, not shown disabled.
            if ((null == subNode) || (!leafAvailable) || (leafName == string.Empty) || (null == iDBAspect) || (null == iDBControl))
            {
                return;
            }
            IDBTreePage leaf = subNode.Add(leafName, iDBAspect, iDBControl, helpRelativeURL);

            if (null != leaf)
            {
                leaf.Visible = pageVisible;
                leaf.LeafNode.Visible = leafVisible;
                // Every leaf family gets one search keyword shared by its plain, iGPU and dGPU
                // names. A name not listed here gets no keyword.
                switch (leafName)
                {
                    case LEAF_PRESETS:
                    case LEAF_IGPU_PRESETS:
                    case LEAF_DGPU_PRESETS:
                        leaf.AddKeyWord(Localization.Foundation.Private.MMVideo.VideoPresetsKeyWord);
                        break;
                    case LEAF_BASIC_COLOR:
                    case LEAF_IGPU_BASIC_COLOR:
                    case LEAF_DGPU_BASIC_COLOR:
                        leaf.AddKeyWord(Localization.Foundation.Private.MMVideo.VideoBasicColorKeyWord);
                        break;
                    case LEAF_ADV_COLOR:
                    case LEAF_IGPU_ADV_COLOR:
                    case LEAF_DGPU_ADV_COLOR:
                        leaf.AddKeyWord(Localization.Foundation.Private.MMVideo.VideoAdvancedColorKeyWord);
                        break;
                    // Theater mode leaves are indexed under the overlay keyword.
                    case LEAF_OTM:
                    case LEAF_IGPU_OTM:
                    case LEAF_DGPU_OTM:
                        leaf.AddKeyWord(Localization.Foundation.Private.MMVideo.VideoOverlayKeyWord);
                        break;
                    case LEAF_DEINT:
                    case LEAF_IGPU_DEINT:
                    case LEAF_DGPU_DEINT:
                        leaf.AddKeyWord(Localization.Foundation.Private.MMVideo.VideoBasicQualityKeyWord);
                        break;
                    case LEAF_OTHERSETTINGS:
                    case LEAF_IGPU_OTHERSETTINGS:
                    case LEAF_DGPU_OTHERSETTINGS:
                        leaf.AddKeyWord(Localization.Foundation.Private.MMVideo.VideoOtherSettingsKeyWord);
                        break;
                    case LEAF_NOPREVIEW:
                    case LEAF_IGPU_NOPREVIEW:
                    case LEAF_DGPU_NOPREVIEW:
                        leaf.AddKeyWord(Localization.Foundation.Private.MMVideo.VideoAllSettingsKeyWord);
                        break;
                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// gets aspect specific information of this run-time instance
        /// </summary>
        private void GetAspectInfoForCurrentAdapter()
        {
            // Only the SMMVideo form of SAspect is read. Any other aspect type skips the refresh.
            SMMVideo s = this.SAspect as SMMVideo;
            if ((s != null) && s.VisibleToPRIRETIA)
            {
                // Menu and hotkey names are rebuilt only when this adapter's nameModifier differs
                // from the shared videoName, ignoring case. Adapters with the same modifier reuse
                // the names already registered.
                if (!s.nameModifier.Equals(videoName,StringComparison.InvariantCultureIgnoreCase))
                {
                    videoName = s.nameModifier;
                    GetMenuNames();
                    GetHotkeysNames();
                    AddHotkeysKeys();
                }
            }
        }

        /// <summary>
        /// This method create MM Video controllers 
        /// </summary>
        private void CreateMMVideoController()
        {
            // Each controller is created only once per instance. A controller that
            // DestroyInfoCentreController has set to null is created again on the next
            // Initialize_Client.
            if (dbStandardController == null)
            {
                dbStandardController = new DB_StandardController(MAIN_FORM, this);
            }

            if (dbDeinterlacingController == null)
            {
                dbDeinterlacingController = new DB_DeinterlacingController(MAIN_FORM,this);
            }

            if (dbOverlayController == null)
            {
                dbOverlayController = new DB_OverlayController(MAIN_FORM, this);
            }

            if (dbNoPreviewVideoController == null)
            {
                dbNoPreviewVideoController = new DB_NoPreviewVideoController(MAIN_FORM, this);
            }

            if (dbTheaterModeController == null)
            {
                dbTheaterModeController = new DB_TheaterModeController(MAIN_FORM, this);
            }

            if (dbDeinterlacingControllerAdv == null)
            {
                dbDeinterlacingControllerAdv = new DB_DeinterlacingControllerAdv(MAIN_FORM, this);
            }

            if (dbAdjustmentsAdvController == null)
            {
                dbAdjustmentsAdvController = new DB_AdjustmentsAdvController(MAIN_FORM, this);
            }
        }

        /// <summary>
        /// This method destroys MM Video controllers 
        /// </summary>
        private void DestroyInfoCentreController()
        {
            if (dbStandardController != null)
            {
                // Each controller is destroyed and then cleared, so a second call does nothing.
                dbStandardController.Destroy_Client();
                dbStandardController = null;
            }

            if (dbDeinterlacingController != null)
            {
                dbDeinterlacingController.Destroy_Client();
                dbDeinterlacingController = null;
            }

            if (dbOverlayController != null)
            {
                dbOverlayController.Destroy_Client();
                dbOverlayController = null;
            }

            if (dbNoPreviewVideoController != null)
            {
                dbNoPreviewVideoController.Destroy_Client();
                dbNoPreviewVideoController = null;
            }

            if (dbTheaterModeController != null)
            {
                dbTheaterModeController.Destroy_Client();
                dbTheaterModeController = null;
            }

            if (dbDeinterlacingControllerAdv != null)
            {
                dbDeinterlacingControllerAdv.Destroy_Client();
                dbDeinterlacingControllerAdv = null;
            }

            if (dbAdjustmentsAdvController != null)
            {
                dbAdjustmentsAdvController.Destroy_Client();
                dbAdjustmentsAdvController = null;
            }
        }

        public override void Destroy()
        {
            // The localisation keys are static and shared by all instances. Once one instance is
            // destroyed, the others see null keys until CreateLocalizationKeys runs again.
            DestroyLocalizationKeys();
        }

        /// <summary>
        /// this method retrieves the text for hotkey name
        /// </summary>
        private void GetHotkeysNames()
        {
            hkDecOverlayBrightnessText = Localization.Foundation.Private.MMVideo.lblstrHKDB;
            hkIncOverlayBrightnessText = Localization.Foundation.Private.MMVideo.lblstrHKIB;
            hkDecOverlayContrastText = Localization.Foundation.Private.MMVideo.lblstrHKDC;
            hkIncOverlayContrastText = Localization.Foundation.Private.MMVideo.lblstrHKIC;
            hkDecOverlayGammaText = Localization.Foundation.Private.MMVideo.lblstrHKDG;
            hkIncOverlayGammaText = Localization.Foundation.Private.MMVideo.lblstrHKIG;
            hkDecOverlayHueText = Localization.Foundation.Private.MMVideo.lblstrHKDH;
            hkIncOverlayHueText = Localization.Foundation.Private.MMVideo.lblstrHKIH;
            hkOverlayDefaultText = Localization.Foundation.Private.MMVideo.lblstrHKRD;
            hkIncOverlaySaturationText = Localization.Foundation.Private.MMVideo.lblstrHKIS;
            hkDecOverlaySaturationText = Localization.Foundation.Private.MMVideo.lblstrHKDS;
            hkFSEnhancedVideoOffText = Localization.Foundation.Private.MMVideo.lblstrHKDMFSEnhancedVideoOff;
            hkFSEnhancedVideoOnText = Localization.Foundation.Private.MMVideo.lblstrHKDMFSEnhancedVideoOn;
            hkDisableDemoModeText = Localization.Foundation.Private.MMVideo.lblstrHKDemoModeOff;
            hkEnableDemoModeText = Localization.Foundation.Private.MMVideo.lblstrHKDemoModeOn;
            // This copies mnName after brand substitution, so GetMenuNames must have run first.
            hkVideoNameText = mnName; //Use the standard name
        }

        /// <summary>
        /// this method add hotkeys and keywords to the database
        /// </summary>
        private void AddHotkeysKeys()
        {
            IDBForm iDBForm = DBUI.IDBForm;
            // This condition must stay in step with the one in the constructor. That way, keys
            // that were never created are never registered.
            if (!dGPULinked)
            {
                iDBForm.AddLocalisation(hkDecOverlayBrightnessKey, hkDecOverlayBrightnessText);
                iDBForm.AddLocalisation(hkIncOverlayBrightnessKey, hkIncOverlayBrightnessText);
                iDBForm.AddLocalisation(hkDecOverlayContrastKey, hkDecOverlayContrastText);
                iDBForm.AddLocalisation(hkIncOverlayContrastKey, hkIncOverlayContrastText);
                iDBForm.AddLocalisation(hkDecOverlayGammaKey, hkDecOverlayGammaText);
                iDBForm.AddLocalisation(hkIncOverlayGammaKey, hkIncOverlayGammaText);
                iDBForm.AddLocalisation(hkDecOverlayHueKey, hkDecOverlayHueText);
                iDBForm.AddLocalisation(hkIncOverlayHueKey, hkIncOverlayHueText);
                iDBForm.AddLocalisation(hkDecOverlaySaturationKey, hkDecOverlaySaturationText);
                iDBForm.AddLocalisation(hkIncOverlaySaturationKey, hkIncOverlaySaturationText);
                iDBForm.AddLocalisation(hkOverlayDefaultKey, hkOverlayDefaultText);
            }
            iDBForm.AddLocalisation(hkVideoNameKey, hkVideoNameText);
            iDBForm.AddLocalisation(hkFSEnhancedVideoOffKey, hkFSEnhancedVideoOffText);
            iDBForm.AddLocalisation(hkFSEnhancedVideoOnKey, hkFSEnhancedVideoOnText);
            iDBForm.AddLocalisation(hkDisableDemoModeKey, hkDisableDemoModeText);
            iDBForm.AddLocalisation(hkEnableDemoModeKey, hkEnableDemoModeText);        
        }

        /// <summary>
        /// Release all the references to the localisation keys
        /// </summary>
        private void DestroyLocalizationKeys()
        {
            diKey = null;
            mnKey = null;
            ovKey = null;
            ovBannerKey = null;
            npKey = null;
            stKey = null;
            tmKey = null;
            adAdvKey = null;
            diAdvKey = null;
        }

        /// <summary>
        /// this method create the localization keys
        /// </summary>
        private void CreateLocalizationKeys()
        {
            // New keys are created on every BuildNavigationTree, replacing the static ones shared
            // by all instances.
            diKey = Localisations.NewILocalisationKey(casteName, aspectName, diPathAvivo);
            mnKey = Localisations.NewILocalisationKey(casteName, aspectName, menuName);
            ovKey = Localisations.NewILocalisationKey(casteName, aspectName, ovPathAvivo);            
            ovBannerKey = Localisations.NewILocalisationKey(casteName, aspectName, ovBannerName);
            tmKey = Localisations.NewILocalisationKey(casteName, aspectName, tmPathAvivo);
            npKey = Localisations.NewILocalisationKey(casteName, aspectName, npPathAvivo);
            stKey = Localisations.NewILocalisationKey(casteName, aspectName, stPathAvivo);
            adAdvKey = Localisations.NewILocalisationKey(casteName, aspectName, ovAdvPathAvivo);
            diAdvKey = Localisations.NewILocalisationKey(casteName, aspectName, diAdvPathAvivo);     
        }

        /// <summary>
        /// add localization keys to the database
        /// </summary>
        private void AddLocalizationKeys()
        {
            IDBForm iDBForm = DBUI.IDBForm;
            iDBForm.AddLocalisation(diKey, diName);
            iDBForm.AddLocalisation(mnKey, mnName);
            iDBForm.AddLocalisation(ovKey, ovName);
            // The banner is registered with the same text as the basic color leaf.
            iDBForm.AddLocalisation(ovBannerKey, ovName);
            iDBForm.AddLocalisation(npKey, npName);
            iDBForm.AddLocalisation(stKey, stName);
            iDBForm.AddLocalisation(tmKey, tmName);
            iDBForm.AddLocalisation(adAdvKey, adNameAdv);
            iDBForm.AddLocalisation(diAdvKey, diNameAdv);
        }

        /// <summary>
        /// This method parses various strings and assignes respective values to them which will
        /// be used to populate the navigation tree.
        /// </summary>
        private void GetMenuNames()
        {
            stName = VELVIVEX.Localization.Foundation.Private.Navigation.Leaf_MMV_Presets_Title;
            diName = VELVIVEX.Localization.Foundation.Private.Navigation.Leaf_MMV_Deinterlacing_Title;
            tmName = VELVIVEX.Localization.Foundation.Private.Navigation.Leaf_MMV_TheaterMode_Title;
            ovName = VELVIVEX.Localization.Foundation.Private.Navigation.Leaf_MMV_BasicColor_Title;
            npName = VELVIVEX.Localization.Foundation.Private.Navigation.Leaf_MMV_NoPreview_Title;
            mnName = VELVIVEX.Localization.Foundation.Private.Navigation.Sub_Video_Title;           
            diNameAdv = VELVIVEX.Localization.Foundation.Private.Navigation.Leaf_MMV_AdvQuality_Title;
            adNameAdv = VELVIVEX.Localization.Foundation.Private.Navigation.Leaf_MMV_AdvColor_Title;

            // Only a videoName that contains "(TM)" produces a brand. Any other name leaves
            // nameVideoBrand empty, and AddBrandName then strips the placeholder instead of
            // inserting the name.
            string nameVideoBrand = "";
            if ((videoName != null) && (videoName.Length > 0))
            {
                const string symbol = "™";
                const int strLength = 4;
                const string Replaceby = "(TM)";
                int indexToAt = videoName.IndexOf(Replaceby, 0);
                if (indexToAt != -1)
                {
                    // This swaps the first "(TM)" for the trademark symbol. Example: for "Foo(TM)
                    // Bar", indexToAt is 3. Insert gives "Foo™(TM) Bar", and Remove(4, 4) drops
                    // the four characters of "(TM)", leaving "Foo™ Bar".
                    nameVideoBrand = videoName.Insert(indexToAt, symbol);
                    nameVideoBrand = nameVideoBrand.Remove(indexToAt + 1, strLength);
                }
            }
            // Only the main menu name takes the brand. The leaf names are published without it.
            AddBrandName(nameVideoBrand, ref mnName);
            NameVideoPresets = stName;
            NameVideoColor = ovName;
            NameVideoColorAdv = adNameAdv;
            NameVideoQuality = diName;
            NameVideoQualityAdv = diNameAdv;
        }

        /// <summary>
        /// This method adds the brandname to the string after doing necessary modifications to it
        /// </summary>
        /// <param name="nameVideoBrand"></param>
        /// <param name="BrandName"></param>
        private void AddBrandName(string nameVideoBrand, ref string BrandName)
        {                        
                // Only the first '%' is located. Later placeholders are handled only by the
                // Replace calls below.
                int iPos = BrandName.IndexOf('%');
                if (iPos == -1) 
                {
                    return;
                }
                // An upper-case "%S" is turned into "%s" so the replacements below only have to
                // match one form. Replace changes every occurrence, not just the one at iPos.
                if (BrandName[iPos + 1] == 'S')
                {
                    BrandName = BrandName.Replace("%S", "%s");
                }
                if ((nameVideoBrand != null) && (nameVideoBrand.Length > 0))
                {
                    BrandName = BrandName.Replace("%s", nameVideoBrand);
                }
                else
                {
                    // With no brand, the placeholder is cut out. In the middle or at the end, only
                    // the two characters "%s" go and Trim removes the leftover space, so "Video
                    // %s" becomes "Video". At the start, three characters go so that the following
                    // space also goes, so "%s Video" becomes "Video".
                    BrandName = BrandName.Remove(iPos, (iPos != 0) ? 2 : 3);
                    if (iPos != 0)
                    {
                        BrandName = BrandName.Trim();
                    }
                }
        }

        /// <summary>
        /// This method checks whether the features are available, based on which it will be made visable to OD and AD user
        /// </summary>
        /// <param name="s"></param>
        private void CheckAvailability(SAspect s)
        {
            // The availability flags only decide which leaves CreateNavigationTree adds. A false
            // flag hides the page.
            isMainAvailable = ((SMMVideo)s).mainSetFeature.VisibleToPRIRETIA;
            isOverlayAvailable = ((SMMVideo)s).overlayFeature.VisibleToPRIRETIA;
            isTheaterModeAvailable = ((SMMVideo)s).theaterFeature.VisibleToPRIRETIA;
            // Deinterlacing also needs XP or later, even when the feature itself is visible.
            if(((SMMVideo)s).deinterlacingFeature.VisibleToPRIRETIA &&(systemXPabove))
            {
                isDeinterlacingAvailable = true;
            }
            else
            {
                isDeinterlacingAvailable = false;
            }

            // Checks for advanced deinterlacing
            if (systemXPabove)
            {
                if ( ((SMMVideo)s).edgeEnhanceFeature.VisibleToPRIRETIA || ((SMMVideo)s).denoiseFeature.VisibleToPRIRETIA )
                {
                    isDeinterlacingAdvAvailable = true;
                }
                else
                {
                    isDeinterlacingAdvAvailable = false;
                }
            }
            else
            {
                isDeinterlacingAdvAvailable = false;
            }

            // Checks for advanced adjustments
            if ( ((SMMVideo)s).fleshToneFeature.VisibleToPRIRETIA || ((SMMVideo)s).staticGammaFeature.VisibleToPRIRETIA ||
                ((SMMVideo)s).blueStretchFeature.VisibleToPRIRETIA || ((SMMVideo)s).dynamicRangeFeature.VisibleToPRIRETIA ||
                ((SMMVideo)s).colorVibranceFeature.VisibleToPRIRETIA )
            {
                isAdjustmentsAdvAvailable = true;
            }
            else
            {
                isAdjustmentsAdvAvailable = false;
            }

            // NoPreview availability comes directly from the aspect, not from a feature's
            // visibility.
            isNoPreviewAvailable = ((SMMVideo)s).isNoPreviewAvailable;
            isVideoAccelerationAvailable = ((SMMVideo)s).accelerationFeature.VisibleToPRIRETIA;
        }
        /// <summary>
        /// This method kill the preview window
        /// </summary>
        internal static void KillPreview()
        {            
            try 
            {
                // PreviewLock guards both wndPreview and previewProcess. Any code that changes
                // either one should take the same lock.
                lock (DB_MMVideo.PreviewLock)
                {
                    IntPtr nullIntPtr = IntPtr.Zero;
                    if (!nullIntPtr.Equals(wndPreview))
                    {
                        // PostMessage returns without waiting for the window to close, so the
                        // handle is cleared immediately and the process wait below does the real
                        // waiting.
                        User32API.PostMessage(wndPreview, WM_CLOSE, 0, 0);
                    }
                    wndPreview = IntPtr.Zero;
                    if (previewProcess != null)
                    {
                        // The process gets up to DEFAULT_TIMER_INTERVAL, 1000 ms, to exit after
                        // WM_CLOSE. After that it is killed, repeatedly if needed, until HasExited
                        // is true, and Close then releases the process handle.
                        previewProcess.WaitForExit(DEFAULT_TIMER_INTERVAL);
                        while (!previewProcess.HasExited)
                        {
                            previewProcess.Kill();
                        }
                        previewProcess.Close();
                    }
                    previewProcess = null;
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(e.Message);
            }          
        }
        /// <summary>
        /// This method returns whether the aspect is Multi VPU type or not
        /// </summary>
        public static bool IsMultiVPU
        {
            // This reflects the adapter checked most recently in the constructor, not every
            // adapter.
            get
            {
                return isMultiVPU;
            }
        }
        #endregion
            /// <summary>
            /// This method intialises the timer and other informations
            /// </summary>
        internal void InitializeTimer()
        {
                BlockEventTimerLock = new object();
                BlockEventTimer = new System.Timers.Timer();

                BlockEventTimer.Interval = DEFAULT_TIMER_INTERVAL;
                // This is a one-shot timer. It fires once per Start and is re-armed only by
                // RegisterBlockGDQueryVideoValuesEvent.
                BlockEventTimer.AutoReset = false;
                BlockEventTimer.Elapsed += new ElapsedEventHandler(BlockEventTimer_Elapsed);

                // This must run after the timer is created, because it overwrites the timer's
                // Interval.
                GetUserSelection();
        }

        /// <summary>
        /// This method ,if timer is elapsed, registers for block gdquery value event otherwise it restart
        /// </summary>
        internal void RegisterBlockGDQueryVideoValuesEvent()
        {
                // This acts as a debounce. If the timer is already running, Stop then Start
                // restarts the countdown without registering again. Otherwise the event is
                // registered and the timer started. Example: with a 1000 ms interval, calls at t=0
                // and t=600 ms lead to a single unregister at t=1600 ms.
                lock (BlockEventTimerLock)
                {
                    if (BlockEventTimer.Enabled)
                    {
                        BlockEventTimer.Stop();
                        BlockEventTimer.Start();
                    }
                    else
                    {
                        if (iRTAspect != null)
                        {
                            iRTAspect.RegisterBlockGDQueryVideoValuesEvent(this);
                        }
                        BlockEventTimer.Start();
                    }
                }
        }

        /// <summary>
        /// This method is the eventhandler for timer , which inturn unregister the block gdquery notification
        /// </summary>
        void BlockEventTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed is raised on a thread-pool thread. This lock keeps it from interleaving with
            // RegisterBlockGDQueryVideoValuesEvent, so registration and unregistration stay
            // paired.
            lock (BlockEventTimerLock)
            {
                BlockEventTimer.Stop();
                if (iRTAspect != null)
                {
                    iRTAspect.UnregisterBlockGDQueryVideoValuesEvent(this);
                }
            }
        }

        /// <summary>
        /// This method retrieves the user selection from the configuration file
        /// </summary>
        private void GetUserSelection()
        {
            try
            {
                string[] bkEvent = { DASHBOARD, SGraphicsCaste.CasteName, "MMVideo" };                
                string blockEventInterval = null;
                double parsedValue = 0;

                blockEventInterval = Settings.ReadSetting(bkEvent, "BlockEvent_DurationMS");
                // The setting is parsed with the current culture. If it is missing or cannot be
                // parsed, the 1000 ms default stays. Example: "1500" gives a 1.5 second block
                // window. A zero or negative value makes the Interval setter throw
                // ArgumentException, which the catch below reports and rethrows.
                if (!String.IsNullOrEmpty(blockEventInterval) && double.TryParse(blockEventInterval, out parsedValue))
                {
                    BlockEventTimer.Interval = parsedValue;
                }

            }         
            catch (Exception ex)
            {
                // The exception is rethrown, so a bad setting aborts InitializeTimer and
                // Initialize_Client.
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }


        internal bool AtDefault(SMMVideo s, string[] FeatureNames)
        {
            bool atdefault = true;
            // A null or hidden aspect counts as at default. An empty FeatureNames array also
            // returns true.
            if ((s == null) || (!s.VisibleToPRIRETIA))
            {
                return atdefault;
            }
            // Every listed name is checked and the loop never stops early. Duplicate names only
            // repeat a check and do not change the result.
            foreach (string FeatureName in FeatureNames)
            {
                // A name matching either the main set or the overlay feature checks both of them.
                if (FeatureName == s.mainSetFeature.InstanceName || FeatureName == s.overlayFeature.InstanceName)
                {
                    if (s.mainSetFeature.Usability.Accessible != Privilege.Locked && (!s.mainSetFeature.mainSet.AtDefault()))
                    {
                        atdefault = false;
                    }

                    // This uses this instance's isOverlayAvailable, not a flag taken from s.
                    if (isOverlayAvailable)
                    {
                        if (s.overlayFeature.Usability.Accessible != Privilege.Locked)
                        {
                            if ((!s.overlayFeature.brightness.AtDefault()) ||
                                (!s.overlayFeature.contrast.AtDefault()) ||
                                (!s.overlayFeature.saturation.AtDefault()) ||
                                (!s.overlayFeature.hue.AtDefault()) ||
                                (!s.overlayFeature.appDecide.AtDefault()))
                            {
                                atdefault = false;
                            }
                        }
                    }
                }

                if (FeatureName == s.fleshToneFeature.InstanceName && s.fleshToneFeature.VisibleToPRIRETIA)
                {
                    // Locked features are ignored, as are features hidden by VisibleToPRIRETIA. Neither
                    // can make the result false.
                    if (s.fleshToneFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.fleshToneFeature.enableFleshToneCtrl.AtDefault()) ||
                            (!s.fleshToneFeature.fleshToneCtrl.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
                if (FeatureName == s.colorVibranceFeature.InstanceName && s.colorVibranceFeature.VisibleToPRIRETIA)
                {
                    if (s.colorVibranceFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.colorVibranceFeature.enableColorVibranceCtrl.AtDefault()) ||
                            (!s.colorVibranceFeature.colorVibranceCtrl.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
                if (FeatureName == s.staticGammaFeature.InstanceName && s.staticGammaFeature.VisibleToPRIRETIA)
                {
                    if (s.staticGammaFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.staticGammaFeature.enableStaticGammaCtrl.AtDefault()) ||
                            (!s.staticGammaFeature.staticGammaCtrl.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
                if (FeatureName == s.dynamicRangeFeature.InstanceName && s.dynamicRangeFeature.VisibleToPRIRETIA)
                {
                    if (s.dynamicRangeFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.dynamicRangeFeature.enableDynamicRangeCtrl.AtDefault()) ||
                            (!s.dynamicRangeFeature.dynamicRange.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
                if (FeatureName == s.blueStretchFeature.InstanceName && s.blueStretchFeature.VisibleToPRIRETIA)
                {
                    if (s.blueStretchFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.blueStretchFeature.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }

                if (FeatureName == s.deinterlacingFeature.InstanceName && s.deinterlacingFeature.VisibleToPRIRETIA)
                {
                    if (s.deinterlacingFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.deinterlacingFeature.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
                if (FeatureName == s.pulldownFeature.InstanceName && s.pulldownFeature.VisibleToPRIRETIA)
                {
                    if (s.pulldownFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.pulldownFeature.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }

                if (FeatureName == s.edgeEnhanceFeature.InstanceName && s.edgeEnhanceFeature.VisibleToPRIRETIA)
                {
                    if (s.edgeEnhanceFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.edgeEnhanceFeature.enableEdgeEnhanceCtrl.AtDefault()) ||
                            (!s.edgeEnhanceFeature.edgeEnhanceCtrl.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
                if (FeatureName == s.denoiseFeature.InstanceName && s.denoiseFeature.VisibleToPRIRETIA)
                {
                    if (s.denoiseFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.denoiseFeature.enableDenoiseCtrl.AtDefault()) ||
                            (!s.denoiseFeature.denoiseCtrl.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
                if (FeatureName == s.mosquitoNoiseRemovalFeature.InstanceName && s.mosquitoNoiseRemovalFeature.VisibleToPRIRETIA)
                {
                    if (s.mosquitoNoiseRemovalFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.AtDefault()) ||
                            (!s.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
                if (FeatureName == s.deblockingFeature.InstanceName && s.deblockingFeature.VisibleToPRIRETIA)
                {
                    if (s.deblockingFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.deblockingFeature.enableDeblockingCtrl.AtDefault()) ||
                            (!s.deblockingFeature.deblockingCtrl.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
                if (FeatureName == s.dynamicContrastFeature.InstanceName && s.dynamicContrastFeature.VisibleToPRIRETIA)
                {
                    if (s.dynamicContrastFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.dynamicContrastFeature.dynamicContrast.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
                if (FeatureName == s.videoPlaybackFeature.InstanceName && s.videoPlaybackFeature.VisibleToPRIRETIA)
                {
                    if (s.videoPlaybackFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.videoPlaybackFeature.videoPlayback.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }

                if (FeatureName == s.demoModeFeature.InstanceName && s.demoModeFeature.VisibleToPRIRETIA)
                {
                    if (s.demoModeFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.demoModeFeature.DemoModeState.AtDefault()) ||
                            (!s.demoModeFeature.DemoModeMode.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }

                if (FeatureName == s.theaterFeature.InstanceName && s.theaterFeature.VisibleToPRIRETIA)
                {
                    if (s.theaterFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.theaterFeature.displayMode.AtDefault()) ||
                            (!s.theaterFeature.theaterSettings.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
                if (FeatureName == s.accelerationFeature.InstanceName && s.accelerationFeature.VisibleToPRIRETIA)
                {
                    if (s.accelerationFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.accelerationFeature.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }

                if (FeatureName == sMMVideo.internetVideoFeature.InstanceName && s.internetVideoFeature.VisibleToPRIRETIA)
                {
                    if (s.internetVideoFeature.Usability.Accessible != Privilege.Locked)
                    {
                        if ((!s.internetVideoFeature.AtDefault()))
                        {
                            atdefault = false;
                        }
                    }
                }
            }
            return atdefault;
        }
    }
}
