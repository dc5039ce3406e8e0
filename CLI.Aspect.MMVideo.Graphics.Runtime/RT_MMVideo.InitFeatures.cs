/*
 * Fills in the current values, default values and usability of the video playback and enhancement
 * features when the runtime starts. Every initializer does nothing when NullDriver is set.
 * Otherwise each one reads driver or registry state through the DEM settings objects, writes it
 * into paired _Current/_Default holders, and builds a Usability record from the feature's instance
 * name. The simple on/off features all query through GetMMVideoAdjustInfoItem into the shared
 * videoDataItemOut buffer, so each reads element 0 straight after its own query. Grouped advanced
 * features are handed to InitAdvancedVideoFeature, and IsFeatureSupported maps each of those items
 * back to its settings instance name.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using System.Runtime.CompilerServices;
using VELVIVEX.DEM.Graphics;
using IMMPlayback = VELVIVEX.DEM.Graphics.IDEMMMPlayback_0601;
using SMMFeatureDataStruct = VELVIVEX.DEM.Graphics.MMFeatureDataStruct_0601;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    using MMPlaybackOrder = MMPlaybackData.orders;
    using MMPlaybackRoutine = MMPlaybackData.routine;
    using MMPlaybackStereo3D = MMPlaybackData.stereo3d;
    using MMPlaybackRendering = MMPlaybackData.rendering;
    using MMPlaybackColour = MMPlaybackData.colour;
    using MMPlaybackDisplay = MMPlaybackData.display;

    using VIDEOITEMS_list = VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared.VIDEOITEMS;
    using Value_list = VideoDataStruct.valueList;
    using Flag_list = VideoDataStruct.flagList;
    using FlagValue_list = VideoDataStruct.flagValueList;

    using DeintCaps_list = VideoCaps.DeinterlaceCaps;

    using DxvaMode = VideoCaps.DxvaMode;
    using DxvaSettings = VideoCaps.DxvaSettings;

    internal sealed partial class RT_MMVideo
    {
        /// <summary>
        /// Loads the theater mode display target and settings for this adapter, then works out its
        /// usability; when dGPUlinkedMode is set, Supported is forced off whatever the adapter
        /// reports.
        /// </summary>
        private void InitializeTheaterModeFeature()
        {
            if (!NullDriver)
            {
                // Starts at zero, so it stays zero if the driver settings read does not fill it.
                int monitorType = 0;

                int currentTheaterSettings = 0, dispMode = 0;

                // Fills dispMode and currentTheaterSettings by ref; both keep their zero starting
                // values if the call does not write them.
                demTheaterModeSettings.GetVideoTheaterModeInfo(Adapter.SAdapter.Index, ref dispMode, ref currentTheaterSettings);

                // Theater mode display target mode
                DisplayMode_Current.SetValue(dispMode & 0x0f);

                // Theater mode current settings
                TheaterSettings_Current.SetValue(currentTheaterSettings);

                // Theater mode default settings
                TheaterSettings_Default.SetValue((mmVideoSettings.theaterFeature.theaterSettings.Current & 0xf0) + 1);

                // Reads the default theater display type from the DXVA registry path; only its low
                // nibble is kept, e.g. 0x27 becomes 7.
                demDriverSettings.Get(Adapter.SAdapter.Index, dxvaRegistryPath, OvlTheaterModeTypeRegDEF, ref monitorType);
                monitorType &= 0x0f;
                DisplayMode_Default.SetValue(monitorType);
                SAdapter sA;
                // GetCurrentDisplayMappingManner runs only when an adapter object exists; if it
                // does not, the current mapping is not read here.
                if (graphicsAdapter != null)
                {
                    sA = graphicsAdapter.GetSAdapter();
                    GetCurrentDisplayMappingManner(sA);
                }

                string tFriendlyInstanceName = mmVideoSettings.theaterFeature.InstanceName;

                // Available needs both the instance to be available and the whole aspect to be
                // available; Supported and Accessible come from the adapter's per-instance checks.
                Usability usability = new Usability(true);
                usability.Available = GetAvailability(tFriendlyInstanceName) && aspectAvailable;
                usability.Supported = IGraphicsAdapter.Supported(tFriendlyInstanceName);
                usability.Accessible = IGraphicsAdapter.Accessible("MMVideo", tFriendlyInstanceName);
                // Applied after the adapter check, so it overrides a Supported value of true.
                if (dGPUlinkedMode)
                { usability.Supported = false; }
                theaterUsability.SetValue(usability);

                // Also kept in the static field so the theater usability can be read outside this
                // instance.
                theaterUsabilityStatic = usability;
            }
        }

        /// <summary>
        /// Sets the deinterlacing method and its enable flag from the driver, falling back to the
        /// registry default method, then publishes usability and the derived capability set.
        /// </summary>
        private void InitializeDeinterlacingFeature()
        {
            if (!NullDriver)
            {
                bool enableDeinterlacing = false;
                // Holds the mask value as a marker; if CurrentMethod still equals it after the
                // driver query, the driver did not report a method.
                int current = (int)VIDEOCAPS_DEINTERLACE.VIDEO_DEINTERLACE_MASK;
                string tFriendlyInstanceName = mmVideoSettings.deinterlacingFeature.InstanceName;
                // -1 means no method, which is read as deinterlacing disabled.
                int iItemData = -1;
                string iItemdatastr = "";

                // The default method is stored as a string, so it is read as text and parsed; a
                // nonzero result code leaves iItemData at -1.
                int resultCode = demDriverSettings.Get(Adapter.SAdapter.Index, dxvaRegistryPath, "DI_METHOD_DEF", ref iItemdatastr);
                if (resultCode == 0)
                {
                    // Convert.ToInt32 throws on non-numeric or out-of-range text, and the catch
                    // turns that into -1 (disabled) rather than failing initialization.
                    try
                    {
                        iItemData = Convert.ToInt32(iItemdatastr);
                    }
                    catch
                    {
                        iItemData = -1;
                    }
                }
                // Keeps the default within -1 to VIDEO_DEINTERLACE_Over; anything outside, such as
                // -2, is reset to -1.
                if (iItemData < -1 || iItemData > (int)VIDEOCAPS_DEINTERLACE.VIDEO_DEINTERLACE_Over)
                {
                    iItemData = -1;
                }

                // Current and default values
                EnableDeinterlacing_Default.SetValue(iItemData == -1 ? false : true);
                // The enable default is true for any method other than -1, and the method default
                // is the clamped registry value.
                Deinterlacing_Default.SetValue(iItemData);

                // Sets the marker before the query so that a driver path which leaves
                // CurrentMethod unchanged can be detected below.
                deinterlacingData.CurrentMethod = current;

                // Picks the query path: the class's own GetMMDeIntLacingInfo when systemLonghorn
                // is set, otherwise the 1010 interface with the bus/device/function data if it
                // exists, else the older interface.
                if (systemLonghorn)
                {
                    GetMMDeIntLacingInfo(Adapter.SAdapter.Index, out deinterlacingData, ref enableDeinterlacing);
                }
                else
                {
                    if (demDeIntLacingSettings1010 != null)
                    {
                        // Passes deinterlacingData by ref, so the marker survives if the driver
                        // does not write CurrentMethod.
                        demDeIntLacingSettings1010.GetMMDeIntLacingInfo(Adapter.SAdapter.Index, bdfDataStruct, ref deinterlacingData, ref enableDeinterlacing);
                    }
                    else
                    {
                        demDeIntLacingSettings.GetMMDeIntLacingInfo(Adapter.SAdapter.Index, out deinterlacingData, ref enableDeinterlacing);
                    }

                    // CR434719: Debug logging to help narrow down DXDiag issue on dGPU-only
                    if (_LogDebugMsgOn)
                    {
                        string LogMessage = "RT_MMVideo::GetMMDeIntLacingInfo, AdapterIndex = " + Adapter.SAdapter.Index + ", bdfBusNo = " + bdfDataStruct.BusNo;
                        LogMessages.LogError(LogMessage);
                    }
                }

                // Fallback: when the driver did not report a method, the registry default is used,
                // which may be -1.
                if (deinterlacingData.CurrentMethod == current)
                {
                    deinterlacingData.CurrentMethod = iItemData;
                }
                // The enable flag is taken from the final method alone, replacing whatever the
                // query returned in enableDeinterlacing.
                if (deinterlacingData.CurrentMethod == -1)
                {
                    enableDeinterlacing = false;
                }
                else
                {
                    enableDeinterlacing = true;
                }
                EnableDeinterlacing_Current.SetValue(enableDeinterlacing);
                Deinterlacing_Current.SetValue(deinterlacingData.CurrentMethod);

                // Usability
                Usability usability = new Usability(true);
                usability.Available = GetAvailability(tFriendlyInstanceName) && aspectAvailable;
                usability.Supported = IGraphicsAdapter.Supported(tFriendlyInstanceName);
                usability.Accessible = IGraphicsAdapter.Accessible("MMVideo", tFriendlyInstanceName);
                deinterlacingUsability.SetValue(usability);
                deinterlacingUsabilityStatic = usability;

                // Caps
                deinterlaceCapsStatic = MapDeinterlacingDataToDeinterlaceCaps();
                // The caps are built from deinterlacingData, so this must run after the query and
                // fallback above; the result is also kept in a static field for the all-methods
                // check.
                DeinterlaceCaps_Current.SetValue(deinterlaceCapsStatic);

                // Static caps check
                deinterlaceCapsStaticAllAvailable = AllDeinterlaceMethodsAvailable(deinterlaceCapsStatic);

            }
        }

        /// <summary>
        /// Reads the current and default video acceleration settings from the DXVA registry path
        /// and publishes their usability.
        /// </summary>
        private void InitializeVideoAcceleration()
        {
            if (!NullDriver)
            {
                string tFriendlyInstanceName = mmVideoSettings.accelerationFeature.InstanceName;

                // Both start at 1 and keep that value if the registry read does not write them.
                int current = 1, Default = 1;
                // Current and default values
                demDriverSettings.Get(Adapter.SAdapter.Index, dxvaRegistryPath, videoAccelerationReg, ref current);
                demDriverSettings.Get(Adapter.SAdapter.Index, dxvaRegistryPath, "DXVA_WMV_DEF", ref Default);
                VideoAcceleration_Current.SetValue(current == '1' ? true : false);
                VideoAcceleration_Default.SetValue(Default == '1' ? true : false);

                // Usability
                Usability usability = new Usability(true);
                usability.Available = GetAvailability(tFriendlyInstanceName) && aspectAvailable;
                usability.Supported = IGraphicsAdapter.Supported(tFriendlyInstanceName);
                usability.Accessible = IGraphicsAdapter.Accessible("MMVideo", tFriendlyInstanceName);
                accelerationUsability.SetValue(usability);

            }
        }

        /// <summary>
        /// Sets the video playback option from the Video_Playback adjust item, where a set flag
        /// means the option is off.
        /// </summary>
        private void InitializeVideoPlayback()
        {
            if (!NullDriver)
            {
                string tFriendlyInstanceName = mmVideoSettings.videoPlaybackFeature.InstanceName;

                // Both start true, so a failed query leaves the option on for both current and
                // default.
                bool pulldownDefault = true;
                bool pulldownCurrent = true;

                // Current and default values
                if (GetMMVideoAdjustInfoItem(VIDEOITEMS_list.Video_Playback, ref videoDataItemOut))
                {

                    // Inverted reading: FLAG_DEF set makes the default false, and FLAG_CUR set
                    // makes the current value false.
                    if ((videoDataItemOut[0].Enable & (uint)Flag_list.FLAG_DEF) != 0)
                        pulldownDefault = false;

                    if ((videoDataItemOut[0].Enable & (uint)Flag_list.FLAG_CUR) != 0)
                        pulldownCurrent = false;
                }
                else
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("RT_MMVideo::InitializeVideoPlayback GetMMVideoAdjustInfoItem Pulldown FAILED");

                VideoPlayback_Current.SetValue(pulldownCurrent);
                VideoPlayback_Default.SetValue(pulldownDefault);

                // Usability
                Usability usability = new Usability(true);
                usability.Available = GetAvailability(tFriendlyInstanceName) && aspectAvailable;
                usability.Supported = IGraphicsAdapter.Supported(tFriendlyInstanceName);
                usability.Accessible = IGraphicsAdapter.Accessible("MMVideo", tFriendlyInstanceName);
                VideoPlaybackUsability.SetValue(usability);
                VideoPlaybackUsabilityStatic = usability;

            }
        }

        /// <summary>
        /// Sets the internet video option from the Internet_Video adjust item; a set flag means on,
        /// and a failed query leaves both values false and logs an error.
        /// </summary>
        private void InitializeInternetVideo()
        {
            if (!NullDriver)
            {
                string tFriendlyInstanceName = mmVideoSettings.internetVideoFeature.InstanceName;

                bool pulldownDefault = false;
                bool pulldownCurrent = false;

                // Current and default values
                if (GetMMVideoAdjustInfoItem(VIDEOITEMS_list.Internet_Video, ref videoDataItemOut))
                {

                    // FLAG_DEF and FLAG_CUR are tested on their own, so default and current can
                    // differ, e.g. FLAG_CUR alone gives current true and default false.
                    if ((videoDataItemOut[0].Enable & (uint)Flag_list.FLAG_DEF) != 0)
                        pulldownDefault = true;

                    if ((videoDataItemOut[0].Enable & (uint)Flag_list.FLAG_CUR) != 0)
                        pulldownCurrent = true;
                }
                else
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("RT_MMVideo::InitializeInternetVideo GetMMVideoAdjustInfoItem Pulldown FAILED");


                InternetVideo_Current.SetValue(pulldownCurrent);
                InternetVideo_Default.SetValue(pulldownDefault);

                // Usability
                Usability usability = new Usability(true);
                usability.Available = GetAvailability(tFriendlyInstanceName) && aspectAvailable;
                usability.Supported = IGraphicsAdapter.Supported(tFriendlyInstanceName);
                usability.Accessible = IGraphicsAdapter.Accessible("MMVideo", tFriendlyInstanceName);
                InternetVideoUsability.SetValue(usability);
                InternetVideoUsabilityStatic = usability;

            }
        }

        /// <summary>
        /// Sets pulldown from the Pulldown adjust item in the same way: each flag that is set turns
        /// on its value.
        /// </summary>
        private void InitializePullDown()
        {
            if (!NullDriver)
            {
                string tFriendlyInstanceName = mmVideoSettings.pulldownFeature.InstanceName;

                bool pulldownDefault = false;
                bool pulldownCurrent = false;

                // Current and default values
                if (GetMMVideoAdjustInfoItem(VIDEOITEMS_list.Pulldown, ref videoDataItemOut))
                {

                    // videoDataItemOut is shared by all adjust queries, so element 0 here reflects
                    // only the Pulldown query just made.
                    if ((videoDataItemOut[0].Enable & (uint)Flag_list.FLAG_DEF) != 0)
                        pulldownDefault = true;

                    if ((videoDataItemOut[0].Enable & (uint)Flag_list.FLAG_CUR) != 0)
                        pulldownCurrent = true;
                }
                else
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("RT_MMVideo::InitializePullDown GetMMVideoAdjustInfoItem Pulldown FAILED");


                PullDown_Default.SetValue(pulldownDefault);
                PullDown_Current.SetValue(pulldownCurrent);

                // Usability
                Usability usability = new Usability(true);
                usability.Available = GetAvailability(tFriendlyInstanceName) && aspectAvailable;
                usability.Supported = IGraphicsAdapter.Supported(tFriendlyInstanceName);
                usability.Accessible = IGraphicsAdapter.Accessible("MMVideo", tFriendlyInstanceName);
                pullDownUsability.SetValue(usability);
                pullDownUsabilityStatic = usability;

            }
        }

        /// <summary>
        /// Sets dynamic contrast from the Dynamic_Contrast adjust item; both values stay false if
        /// the query fails.
        /// </summary>
        private void InitializeDynamicContrast()
        {
            if (!NullDriver)
            {
                string tFriendlyInstanceName = mmVideoSettings.dynamicContrastFeature.InstanceName;

                bool contrastDefault = false;
                bool contrastCurrent = false;

                // Current and default values
                if (GetMMVideoAdjustInfoItem(VIDEOITEMS_list.Dynamic_Contrast, ref videoDataItemOut))
                {

                    if ((videoDataItemOut[0].Enable & (uint)Flag_list.FLAG_DEF) != 0)
                        contrastDefault = true;

                    if ((videoDataItemOut[0].Enable & (uint)Flag_list.FLAG_CUR) != 0)
                        contrastCurrent = true;
                }
                else
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("RT_MMVideo::InitializeDynamicContrast GetMMVideoAdjustInfoItem Dynamic Contrast FAILED");


                DynamicContrast_Default.SetValue(contrastDefault);
                DynamicContrast_Current.SetValue(contrastCurrent);

                // Usability
                Usability usability = new Usability(true);
                usability.Available = GetAvailability(tFriendlyInstanceName) && aspectAvailable;
                usability.Supported = IGraphicsAdapter.Supported(tFriendlyInstanceName);
                usability.Accessible = IGraphicsAdapter.Accessible("MMVideo", tFriendlyInstanceName);
                dynamicContrastUsability.SetValue(usability);
                dynamicContrastUsabilityStatic = usability;

            }
        }

        /// <summary>
        /// Sets blue stretch from the Blue_Stretch adjust item; the log text on failure names
        /// Pulldown, although the item queried is Blue_Stretch.
        /// </summary>
        private void InitializeBlueStretch()
        {
            if (!NullDriver)
            {
                string tFriendlyInstanceName = mmVideoSettings.blueStretchFeature.InstanceName;

                bool stretchDefault = false;
                bool stretchCurrent = false;

                // Current and default values
                if (GetMMVideoAdjustInfoItem(VIDEOITEMS_list.Blue_Stretch, ref videoDataItemOut))
                {

                    if ((videoDataItemOut[0].Enable & (uint)Flag_list.FLAG_DEF) != 0)
                        stretchDefault = true;

                    if ((videoDataItemOut[0].Enable & (uint)Flag_list.FLAG_CUR) != 0)
                        stretchCurrent = true;
                }
                else
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("RT_MMVideo::InitializeBlueStretch GetMMVideoAdjustInfoItem Pulldown FAILED");


                BlueStretch_Default.SetValue(stretchDefault);
                BlueStretch_Current.SetValue(stretchCurrent);

                // Usability
                Usability usability = new Usability(true);
                usability.Available = GetAvailability(tFriendlyInstanceName) && aspectAvailable;
                usability.Supported = IGraphicsAdapter.Supported(tFriendlyInstanceName);
                usability.Accessible = IGraphicsAdapter.Accessible("MMVideo", tFriendlyInstanceName);
                blueStretchUsability.SetValue(usability);
                blueStretchUsabilityStatic = usability;

            }
        }

        /// <summary>
        /// Initializes the noise and edge items used with deinterlacing, each handed to
        /// InitAdvancedVideoFeature.
        /// </summary>
        private void InitializeDeinterlacingAdvFeature()
        {
            if (!NullDriver)
            {
                InitAdvancedVideoFeature(VIDEOITEMS_list.Denoise);
                InitAdvancedVideoFeature(VIDEOITEMS_list.Edgeenhancement);

                // deblocking and mosquito noise
                InitAdvancedVideoFeature(VIDEOITEMS_list.Deblocking);
                InitAdvancedVideoFeature(VIDEOITEMS_list.Mosquito);
            }
        }

        /// <summary>
        /// Initializes the advanced colour items, each handed to InitAdvancedVideoFeature.
        /// </summary>
        private void InitializeAdvancedColorFeature()
        {
            if (!NullDriver)
            {
                InitAdvancedVideoFeature(VIDEOITEMS_list.Color_Vibrance);
                InitAdvancedVideoFeature(VIDEOITEMS_list.FleshTone);

                // gamma and dynamic range
                InitAdvancedVideoFeature(VIDEOITEMS_list.Image_Gamma);
                InitAdvancedVideoFeature(VIDEOITEMS_list.Dynamic_Range);
            }
        }

        /// <summary>
        /// Initializes the demo mode item the same way as the other advanced video items.
        /// </summary>
        private void InitializeDemoMode()
        {
            if (!NullDriver)
            {
                InitAdvancedVideoFeature(VIDEOITEMS_list.Demo_Mode);
            }

        }
        /// <summary>
        /// Fills usability for an advanced video item by finding its instance name in
        /// mmVideoSettings; an item with no name gets Supported set to false and its other fields
        /// left as they were.
        /// </summary>
        private void IsFeatureSupported(VIDEOITEMS_list VideoItem_, ref Usability usability_)
        {
            // Without settings no instance name can be found, so only Supported is cleared before
            // returning.
            if (mmVideoSettings == null)
            {
                usability_.Supported = false;
                return;
            }

            string tFriendlyInstanceName = string.Empty;
            // Any item not listed below, or listed but with a null feature object, leaves the name
            // empty and falls through to the unsupported branch.
            switch (VideoItem_)
            {
                case VIDEOITEMS_list.Color_Vibrance:
                    if (mmVideoSettings.colorVibranceFeature != null)
                    {
                        tFriendlyInstanceName = mmVideoSettings.colorVibranceFeature.InstanceName;
                    }
                    break;
                case VIDEOITEMS_list.FleshTone:
                    if (mmVideoSettings.fleshToneFeature != null)
                    {
                        tFriendlyInstanceName = mmVideoSettings.fleshToneFeature.InstanceName;
                    }
                    break;
                case VIDEOITEMS_list.Denoise:
                    if (mmVideoSettings.denoiseFeature != null)
                    {
                        tFriendlyInstanceName = mmVideoSettings.denoiseFeature.InstanceName;
                    }
                    break;
                case VIDEOITEMS_list.Edgeenhancement:
                    if (mmVideoSettings.edgeEnhanceFeature != null)
                    {
                        tFriendlyInstanceName = mmVideoSettings.edgeEnhanceFeature.InstanceName;
                    }
                    break;
                case VIDEOITEMS_list.Image_Gamma:
                    if (mmVideoSettings.staticGammaFeature != null)
                    {
                        tFriendlyInstanceName = mmVideoSettings.staticGammaFeature.InstanceName;
                    }
                    break;
                case VIDEOITEMS_list.Dynamic_Range:
                    if (mmVideoSettings.dynamicRangeFeature != null)
                    {
                        tFriendlyInstanceName = mmVideoSettings.dynamicRangeFeature.InstanceName;
                    }
                    break;
                case VIDEOITEMS_list.Demo_Mode:
                    if (mmVideoSettings.demoModeFeature != null)
                    {
                        tFriendlyInstanceName = mmVideoSettings.demoModeFeature.InstanceName;
                    }
                    break;
                case VIDEOITEMS_list.Deblocking:
                    if (mmVideoSettings.deblockingFeature != null)
                    {
                        tFriendlyInstanceName = mmVideoSettings.deblockingFeature.InstanceName;
                    }
                    break;
                case VIDEOITEMS_list.Mosquito:
                    if (mmVideoSettings.mosquitoNoiseRemovalFeature != null)
                    {
                        tFriendlyInstanceName = mmVideoSettings.mosquitoNoiseRemovalFeature.InstanceName;
                    }
                    break;
            }

            // A non-empty name gets the same three checks as the other features: availability
            // together with the aspect flag, then the adapter's Supported and Accessible results.
            if (!tFriendlyInstanceName.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase))
            {
                usability_.Available = GetAvailability(tFriendlyInstanceName) && aspectAvailable;
                usability_.Supported = IGraphicsAdapter.Supported(tFriendlyInstanceName);
                usability_.Accessible = IGraphicsAdapter.Accessible("MMVideo", tFriendlyInstanceName);

            }
            else
                usability_.Supported = false;
        }
    }
}
