/*
 * Pushes multimedia video feature settings from this adapter's settings object down to the
 * driver-settings layer, reports whether any visible feature still has an unapplied value, and
 * manages the driver-app launch request and a list of blocking query registrations. Each
 * SubmitVideoValue_ method takes a flag that selects the Current values (true) or the Requested
 * values (false). Most of them hand a VIDEOITEMS id to SetMMVideoAdjustInfo, while deinterlacing,
 * acceleration and theater mode write directly through DEM settings objects. Several paths first
 * check that the adapter is not being destroyed, then take LockCCAA, then skip the work when
 * NullDriver is set. The static fields and the blocking list are shared by every RT_MMVideo
 * instance in the process.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.Graphics.I0601;
using VELVIVEX.DEM.Graphics.I0706;
using VELVIVEX.DEM.Graphics.I0712;
using VELVIVEX.DEM.Graphics.I0804;
using VELVIVEX.DEM.Graphics.I0805;
using VELVIVEX.DEM.Graphics.I0812;
using VELVIVEX.DEM.Graphics.I0906;
using VELVIVEX.DEM.Graphics.I0912;
using VELVIVEX.DEM.Graphics.I1010;
using VELVIVEX.DEM.Graphics.I1011;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;


namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    internal sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo
    {
        #region Class Variables
        /// <summary>
        /// A single static object, so any lock taken on it is shared across every RT_MMVideo
        /// instance rather than held per adapter.
        /// </summary>
        private static readonly object MyAspectLock = new object();   // THREAD SAFETY NOTE: MANAGED STATIC CLASS-SHARED, ALWAYS PRESENT
        private static readonly string Graphics_Previews_Common_Name = "Graphics-Previews-Common";
        private static readonly string Core_Static_Name = "Core-Static";

        /// <summary>
        /// The event names are kept as fixed strings so that every use matches the same spelling.
        /// </summary>
        private static readonly string POWERPLAYEVENT = "Powerplay";
        private static readonly string VIDEOCAPSEVENT = "QueryVideoCaps";
        private static readonly string VIDEOVALUESEVENT = "QueryVideoValues";
        /// <summary>
        /// These are static and mutable and start empty, so a value assigned through one instance
        /// is seen by all the others.
        /// </summary>
        private static string loadDrvPreviewName = string.Empty;
        private static string loadDrvPreviewNameNormal = string.Empty;
        private static string loadDrvPreviewNamePXDiscrete = string.Empty;

#pragma warning disable 0414

        /// <summary>
        /// The PowerXpress link state starts out as not in AA link mode, with link methods
        /// NotAvailable, no AA platform and default-valued master and shadow BDF structs, until
        /// something assigns it.
        /// </summary>
        private static bool isPXAALinkMode = false;
        private static PowerXpressLinkMethods pxLinkMethods = PowerXpressLinkMethods.NotAvailable;
        private static bool pxAAPlatform = false;
        private static BDFDataStruct masterGPUBDF = new BDFDataStruct();
        private static BDFDataStruct shadowGPUBDF = new BDFDataStruct();
#pragma warning restore 0414

        /// <summary>
        /// Fixed length of 5. Each element starts as a default MMVideoDataStruct until it is
        /// written.
        /// </summary>
        private static MMVideoDataStruct[] CachedBasicColorData = new MMVideoDataStruct[5];
        /// <summary>
        /// Flag stored next to CachedBasicColorData, false until set.
        /// </summary>
        private static bool cachedBasicColorDataAppDecide = false;

        /// <summary>
        /// Pairs a bus/device/function location with the name held in sMMVideoLinkedModeName.
        /// </summary>
        internal class gpuSMMVideoParams
        {
            public BDFDataStruct bdfData;
            public string sMMVideoLinkedModeName;

            /// <summary>
            /// Each of the three location parts is set to -1 and the name to empty, so a default
            /// instance holds no valid location.
            /// </summary>
            public gpuSMMVideoParams()
            {
                bdfData.BusNo = -1;
                bdfData.DriverNo = -1;
                bdfData.FunctionNo = -1;
                sMMVideoLinkedModeName = string.Empty;
            }

            /// <summary>
            /// Copies the three location parts one field at a time into the struct field rather
            /// than assigning the whole struct.
            /// </summary>
            public gpuSMMVideoParams(BDFDataStruct bdf, string name)
            {
                bdfData.BusNo = bdf.BusNo;
                bdfData.DriverNo = bdf.DriverNo;
                bdfData.FunctionNo = bdf.FunctionNo;
                sMMVideoLinkedModeName = name;
            }

            /// <summary>
            /// Converts from a BDF value. Its DeviceNo is stored in DriverNo, so both constructors
            /// fill the same three fields.
            /// </summary>
            public gpuSMMVideoParams(BDF bdfInfo, string name)
            {
                bdfData.BusNo = bdfInfo.BusNo;
                bdfData.DriverNo = bdfInfo.DeviceNo;
                bdfData.FunctionNo = bdfInfo.FunctionNo;
                sMMVideoLinkedModeName = name;
            }
        }

        /// <summary>
        /// Each feature has its own bit, so several can be combined with | and tested with &amp;.
        /// For example, BASIC_COLOR | DENOISE is 0x0101.
        /// </summary>
        [Flags]
        private enum VIDEOFEATUREID : int
        {
            NONE                    = 0x0000,
            BASIC_COLOR             = 0x0001,
            DEINTERLACE             = 0x0002,
            PULLDOWN                = 0x0004,
            WMV_ACCELERATE          = 0x0008,
            OTM                     = 0x0010,
            FLESHTONE               = 0x0020,
            COLOR_VIBRANCE          = 0x0040,
            EDGE_ENHANCE            = 0x0080,
            DENOISE                 = 0x0100,
            DYNAMIC_CONTRAST        = 0x0200,
            BLUE_STRETCH            = 0x0400,
            VIDEO_PLAYBACK          = 0x0800,
            STATIC_GAMMA            = 0x1000,
            DYNAMIC_RANGE           = 0x2000,
            DEMOMODE                = 0x4000,
            DEBLOCKING              = 0x8000,
            MOSQUITO_NOISE_REMOVAL  = 0x10000,
            INTERNET_VIDEO          = 0x20000,
            /// <summary>
            /// ALL is 0xFFFF, which covers only the low 16 bits. It includes DEBLOCKING (0x8000),
            /// but ALL &amp; MOSQUITO_NOISE_REMOVAL and ALL &amp; INTERNET_VIDEO are both 0.
            /// </summary>
            ALL                     = 0xFFFF,
        };

        #endregion

        /// <summary>
        /// A static list shared across instances. Register and unregister change it only under
        /// LockCCAA, and the Contains check keeps each IMBRO in the list at most once.
        /// </summary>
        private static readonly List<IMBRO> blockingGDQueryVideoValuesEventList = new List<IMBRO>();

        #region Implementation - Private Methods

#pragma warning disable 4014

        #region Submit Methods

        /// <summary>
        /// Resolves a deinterlacing mode and an enable flag, writes the mode, then switches to
        /// let-application-decide when deinterlacing is disabled. The mode is written first, so a
        /// disabled setting still records the chosen mode.
        /// </summary>
        private void SubmitVideoValue_Deinterlace(bool CurrentFlag_)
        {
            if (!((IRTAdapter)Adapter).Destroying)
            {
                lock (LockCCAA)
                {
                    if (!NullDriver)
                    {
                        if (deinterlacingUsability.Value.Value.VisibleToAnyone)
                        {
                            // Starts from the Requested pair and replaces both with Current only
                            // when CurrentFlag_ is true, so the two values always come from the
                            // same side.
                            int requestedDeIntLacingMode = mmVideoSettings.deinterlacingFeature.deinterlacing.Requested;
                            bool enableDeInt = mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Requested;
                            if ((CurrentFlag_))
                            {
                                enableDeInt = mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Current;
                                requestedDeIntLacingMode = mmVideoSettings.deinterlacingFeature.deinterlacing.Current;
                            }

                            // The 1010 interface is used when it is present and also receives
                            // bdfDataStruct. Otherwise the older interface is called with the
                            // adapter index alone.
                            if (demDeIntLacingSettings1010 != null)
                            {
                                demDeIntLacingSettings1010.SetMMDeIntLacingData(Adapter.SAdapter.Index, bdfDataStruct, requestedDeIntLacingMode, true);
                            }
                            else
                            {
                                demDeIntLacingSettings.SetMMDeIntLacingData(Adapter.SAdapter.Index, (int)requestedDeIntLacingMode, true);
                            }

                            // The debug trace goes through LogError and is written only while
                            // _LogDebugMsgOn is true.
                            if (_LogDebugMsgOn)
                                LogMessages.LogError("RT_MMVideo::SetMMDeIntLacingData, AdapterIndex = " + Adapter.SAdapter.Index + ", bdfBusNo = " + bdfDataStruct.BusNo);

                            // After the driver-settings write, the same mode is also passed to
                            // this class's own SetMMDeIntLacingData.
                            SetMMDeIntLacingData(Adapter.SAdapter.Index, requestedDeIntLacingMode);

                            // When enableDeInt is false, the mode stays stored but control passes
                            // to the application, again preferring the 1010 interface when it is
                            // present.
                            if (!enableDeInt)
                            {
                                if (demDeIntLacingSettings1010 != null)
                                {
                                    demDeIntLacingSettings1010.EnableLetApplicationDecideForDeIntLacing(Adapter.SAdapter.Index, bdfDataStruct);
                                }
                                else
                                {
                                    demDeIntLacingSettings.EnableLetApplicationDecideForDeIntLacing(Adapter.SAdapter.Index);
                                }

                                if (_LogDebugMsgOn)
                                    LogMessages.LogError("RT_MMVideo::EnableLetApplicationDecideForDeIntLacing, AdapterIndex = " + Adapter.SAdapter.Index + ", bdfBusNo = " + bdfDataStruct.BusNo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method itself makes no Destroying, lock or NullDriver check. currentValue is just a
        /// copy of CurrentFlag_, so true gives true, and SetMMVideoAdjustInfo receives the flag
        /// twice with disableLoadMMDrvApp false.
        /// </summary>
        private void SubmitVideoValue_Pulldown(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (pullDownUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.PULL_DOWN, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Picks Current or Requested for video acceleration and stores it as a string under
        /// dxvaRegistryPath. For example, Current true with CurrentFlag_ true stores "1", and
        /// Requested false with CurrentFlag_ false stores "0".
        /// </summary>
        private void SubmitVideoValue_Acceleration(bool CurrentFlag_)
        {
            if (!((IRTAdapter)Adapter).Destroying)
            {
                lock (LockCCAA)
                {
                    if (!NullDriver)
                    {
                        if (accelerationUsability.Value.Value.VisibleToAnyone)
                        {
                            bool currentValue = (CurrentFlag_) ? mmVideoSettings.accelerationFeature.videoAcceleration.Current : mmVideoSettings.accelerationFeature.videoAcceleration.Requested;
                            int tempValue = (currentValue) ? 1 : 0;
                            demDriverSettings.Set(Adapter.SAdapter.Index, dxvaRegistryPath, videoAccelerationReg, tempValue.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same hand-off as pulldown, but wrapped in the Destroying check, the LockCCAA lock and
        /// the NullDriver check.
        /// </summary>
        private void SubmitVideoValue_VideoPlayback(bool CurrentFlag_)
        {
            if (!((IRTAdapter)Adapter).Destroying)
            {
                lock (LockCCAA)
                {
                    if (!NullDriver)
                    {
                        bool disableLoadMMDrvApp = false;
                        bool currentValue = (CurrentFlag_) ? true : false;
                        if (VideoPlaybackUsability.Value.Value.VisibleToAnyone)
                        {
                            SetMMVideoAdjustInfo(VIDEOITEMS.VIDEOPLAYBACKSTATE, currentValue, CurrentFlag_, disableLoadMMDrvApp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Display mode and theater settings are both taken from Current or both from Requested, so
        /// one call never mixes the two sides.
        /// </summary>
        private void SubmitVideoValue_OverlayTheaterMode(bool CurrentFlag_)
        {
            if (!((IRTAdapter)Adapter).Destroying)
            {
                lock (LockCCAA)
                {
                    if (!NullDriver)
                    {
                        if (theaterUsability.Value.Value.VisibleToAnyone)
                        {
                            if (CurrentFlag_)
                            {
                                demTheaterModeSettings.SetVideoTheaterModeInfo(Adapter.SAdapter.Index, mmVideoSettings.theaterFeature.displayMode.Current, mmVideoSettings.theaterFeature.theaterSettings.Current);
                            }
                            else
                            {
                                demTheaterModeSettings.SetVideoTheaterModeInfo(Adapter.SAdapter.Index, mmVideoSettings.theaterFeature.displayMode.Requested, mmVideoSettings.theaterFeature.theaterSettings.Requested);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flesh tone follows the pulldown pattern: it is skipped unless visible, and it has no
        /// guards or lock of its own.
        /// </summary>
        private void SubmitVideoValue_FleshTone(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (FleshToneUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.FLESH_TONE, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Color vibrance is passed as VIDEOITEMS.VIBRANCE, with currentValue equal to
        /// CurrentFlag_.
        /// </summary>
        private void SubmitVideoValue_Vibrance(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (VibranceUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.VIBRANCE, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Edge enhancement is submitted only when DIEdgeUsability is visible to anyone.
        /// </summary>
        private void SubmitVideoValue_EdgeEnhance(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (DIEdgeUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.EDGE_ENHANCE, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Denoise is submitted only when DIDenoiseUsability is visible to anyone, with no lock
        /// taken here.
        /// </summary>
        private void SubmitVideoValue_Denoise(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (DIDenoiseUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DENOISE, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Mosquito noise removal is passed as VIDEOITEMS.MOSQUITO_NOISE_REMOVAL under the same
        /// visibility-only rule.
        /// </summary>
        private void SubmitVideoValue_MosquitoNoiseRemoval(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (DIMosquitoNoiseRemovalUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.MOSQUITO_NOISE_REMOVAL, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Deblocking is passed as VIDEOITEMS.VIDEO_DEBLOCKING, not under a name that matches the
        /// method.
        /// </summary>
        private void SubmitVideoValue_Deblocking(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (DIDeblockingUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.VIDEO_DEBLOCKING, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Dynamic contrast is submitted only when its usability is visible to anyone.
        /// </summary>
        private void SubmitVideoValue_DynamicContrast(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (dynamicContrastUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DYNAMIC_CONTRAST, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Blue stretch follows the same pattern, with disableLoadMMDrvApp fixed at false.
        /// </summary>
        private void SubmitVideoValue_BlueStretch(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (blueStretchUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.BLUE_STRETCH, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Static gamma is submitted only when StaticGammaUsability is visible to anyone.
        /// </summary>
        private void SubmitVideoValue_StaticGamma(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (StaticGammaUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.STATIC_GAMMA, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Dynamic range is passed as VIDEOITEMS.DYNAMIC_RANGE under the same visibility rule.
        /// </summary>
        private void SubmitVideoValue_DynamicRange(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (DynamicRangeUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DYNAMIC_RANGE, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Demo mode is passed as VIDEOITEMS.DEMO_MODE, with no Destroying check or lock here.
        /// </summary>
        private void SubmitVideoValue_DemoMode(bool CurrentFlag_)
        {
            bool disableLoadMMDrvApp = false;
            bool currentValue = (CurrentFlag_) ? true : false;
            if (DemoModeUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DEMO_MODE, currentValue, CurrentFlag_, disableLoadMMDrvApp);
            }
        }

        /// <summary>
        /// Like video playback, internet video is the guarded form of the SetMMVideoAdjustInfo
        /// hand-off: it checks Destroying, takes LockCCAA and checks NullDriver.
        /// </summary>
        private void SubmitVideoValue_InternetVideo(bool CurrentFlag_)
        {
            if (!((IRTAdapter)Adapter).Destroying)
            {
                lock (LockCCAA)
                {
                    if (!NullDriver)
                    {
                        bool disableLoadMMDrvApp = false;
                        bool currentValue = (CurrentFlag_) ? true : false;
                        if (InternetVideoUsability.Value.Value.VisibleToAnyone)
                        {
                            SetMMVideoAdjustInfo(VIDEOITEMS.INTERNET_VIDEO, currentValue, CurrentFlag_, disableLoadMMDrvApp);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns true when at least one checked setting reports UnApplied. Every group is
        /// evaluated with no early exit, so the debug log always shows the final result. The main
        /// set and overlay checks are not gated by visibility, but every other group counts only
        /// when its usability is visible to anyone. For example, an unapplied pulldown value alone
        /// gives false if pulldown is not visible.
        /// </summary>
        private bool DiffRequestedAndCurrentValues()
        {
            bool diffValueFound = false;

            // With no settings object there is nothing to compare, so the result is false.
            if (mmVideoSettings == null)
            {
                return diffValueFound;
            }
            // Go through the features one by at a time and compare with the current value.
            // SET MODE CHECK
            {
                // Checked regardless of any usability flag.
                if (mmVideoSettings.mainSetFeature.mainSet.UnApplied())
                {
                    diffValueFound = true;
                }
            }

            // OVERLAY CHECK
            {
                // Any one of the five overlay values being unapplied is enough, and no visibility
                // gate applies here.
                if (mmVideoSettings.overlayFeature.brightness.UnApplied() ||
                     mmVideoSettings.overlayFeature.contrast.UnApplied() ||
                     mmVideoSettings.overlayFeature.saturation.UnApplied() ||
                     mmVideoSettings.overlayFeature.hue.UnApplied() ||
                     mmVideoSettings.overlayFeature.appDecide.UnApplied())
                {
                    diffValueFound = true;
                }
            }

            // THEATER MODE CHECK
            {
                if (theaterUsability.Value.Value.VisibleToAnyone)
                {
                    // Either theater value being unapplied counts.
                    if (mmVideoSettings.theaterFeature.displayMode.UnApplied() || 
                        mmVideoSettings.theaterFeature.theaterSettings.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }


            // Deinterlacing
            {
                if (deinterlacingUsability.Value.Value.VisibleToAnyone)
                {
                    // Tests UnApplied on the whole deinterlacing feature as well as on its enable
                    // flag.
                    if (mmVideoSettings.deinterlacingFeature.UnApplied() || 
                        mmVideoSettings.deinterlacingFeature.enableDeinterlacing.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // Video Acceleration
            {
                if (accelerationUsability.Value.Value.VisibleToAnyone)
                {
                    // Only the single acceleration value is compared.
                    if (mmVideoSettings.accelerationFeature.videoAcceleration.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // Video Playback State
            {
                if (VideoPlaybackUsability.Value.Value.VisibleToAnyone)
                {
                    if (mmVideoSettings.videoPlaybackFeature.videoPlayback.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // 3:2 Pull-Down
            {
                if(pullDownUsability.Value.Value.VisibleToAnyone)
                {
                    if(mmVideoSettings.pulldownFeature.pullDown.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // Dynamic Contrast
            {
                if (dynamicContrastUsability.Value.Value.VisibleToAnyone)
                {
                    if (mmVideoSettings.dynamicContrastFeature.dynamicContrast.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // Blue Stretch
            {
                if (blueStretchUsability.Value.Value.VisibleToAnyone)
                {
                    if (mmVideoSettings.blueStretchFeature.blueStretch.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // Internet Video
            {
                if (InternetVideoUsability.Value.Value.VisibleToAnyone)
                {
                    if (mmVideoSettings.internetVideoFeature.internetVideo.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // EDGE Control
            {
                if (DIEdgeUsability.Value.Value.VisibleToAnyone)
                {
                    // For this group and the enhancement groups after it, either the enable
                    // control or the level control being unapplied counts as a difference.
                    if (mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.UnApplied() ||
                        mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // DNR/Denoise
            {
                if (DIDenoiseUsability.Value.Value.VisibleToAnyone)
                {
                    if (mmVideoSettings.denoiseFeature.enableDenoiseCtrl.UnApplied() ||
                        mmVideoSettings.denoiseFeature.denoiseCtrl.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // Mosquito Noise Removal
            {
                if (DIMosquitoNoiseRemovalUsability.Value.Value.VisibleToAnyone)
                {
                    if (mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.UnApplied() ||
                        mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // Deblocking
            {
                if (DIDeblockingUsability.Value.Value.VisibleToAnyone)
                {
                    if (mmVideoSettings.deblockingFeature.enableDeblockingCtrl.UnApplied() ||
                        mmVideoSettings.deblockingFeature.deblockingCtrl.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // Flesh Tone
            {
                if (FleshToneUsability.Value.Value.VisibleToAnyone)
                {
                    if (mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.UnApplied() ||
                        mmVideoSettings.fleshToneFeature.fleshToneCtrl.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }


            // Vibrance
            {
                if (VibranceUsability.Value.Value.VisibleToAnyone)
                {
                    if (mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.UnApplied() ||
                        mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // Static Gamma
            {
                if (StaticGammaUsability.Value.Value.VisibleToAnyone)
                {
                    if (mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.UnApplied() ||
                        mmVideoSettings.staticGammaFeature.staticGammaCtrl.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }

            // Dynamic Range
            {
                if (DynamicRangeUsability.Value.Value.VisibleToAnyone)
                {
                    if (mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.UnApplied() ||
                        mmVideoSettings.dynamicRangeFeature.dynamicRange.UnApplied())
                    {
                        diffValueFound = true;
                    }
                }
            }


            // Demo Mode
            if (DemoModeUsability.Value.Value.VisibleToAnyone)
            {
                // Demo mode is not wrapped in its own extra block, but it is gated and tested the
                // same way, on its state and its mode.
                if (mmVideoSettings.demoModeFeature.DemoModeState.UnApplied() ||
                    mmVideoSettings.demoModeFeature.DemoModeMode.UnApplied())
                {
                    diffValueFound = true;
                }
            }

            // After all feature checked, we return the flag.
            if (_LogDebugMsgOn)
                LogMessages.LogError("RT_MMVideo::DiffRequestedAndCurrentValues, Diff = " + diffValueFound.ToString());

            // False here means every checked, visible setting matches its applied value.
            return diffValueFound;
        }

        #endregion Implementation - Private Methods

        #region Interface Method
        /// <summary>
        /// This switch is used to control our static SMALL DRIVER(CCC.EXE), to make
        /// sure our app show up at the right time. This is more like a hack because 
        /// we have to know the API call sequence of the ISV, UI switch, GammaAspect 
        /// App Decide..., this three values controlled by ISV.
        /// 1) Only after the user applied the values, then we launch driver app(loadVideoDriver_ = true)
        /// 2) Before user applied the values, we don't laucnh driver app, nor kill it.
        /// 3) If one set gamma API followd by a set App Decide API, we should block the launch api!
        /// 4) if  ISV calls  EndQCAApply then we should relaunch the driver app only if
        /// 		the driver app was ever loaded.
        /// 
        /// Basically, we don't want to launch/kill the app until the ISV hook EndQcaApply event.
        /// </summary>
        /// <param name="loadVideoDriver_"></param>
        ///
        public void RequestLoadMMDrvApp(bool loadVideoDriver_)
        {
            // Only records the request in ReqLoadVideoDriver. This method itself neither launches
            // nor kills the driver app.
            if (_LogDebugMsgOn)
                LogMessages.LogError("RT_MMVideo::RequestLoadMMDrvApp " + loadVideoDriver_);
            ReqLoadVideoDriver = loadVideoDriver_;
        }

        /// <summary>
        /// This method is used to control loading/unloading the ETAA MM driver (small driver) on a per GPU
        /// level for a given adapter.
        /// </summary>
        /// <param name="forceLaunch"></param>
        public void ForceLoadMMDrvApp(bool forceLaunch)
        {
            // Unlike RequestLoadMMDrvApp, this acts at once: true calls LaunchMMApp and false
            // calls KillLoadDriverApp, with no Destroying check or lock here.
            if (forceLaunch)
            {
                LaunchMMApp();
            }
            else
            {
                KillLoadDriverApp();
            }
        }

        /// <summary>
        /// Register a blocking GD Query Video Values event (from queueQCA )
        /// </summary>
        /// <param name="imbro"></param>
        public void RegisterBlockGDQueryVideoValuesEvent(IMBRO imbro)
        {
            // Registration is skipped while the adapter is being destroyed. A duplicate IMBRO
            // leaves the list unchanged and logs an error.
            if (!((IRTAdapter)Adapter).Destroying)
            {
                lock (LockCCAA)
                {
                    if (!blockingGDQueryVideoValuesEventList.Contains(imbro))
                        blockingGDQueryVideoValuesEventList.Add(imbro);
                    else
                        LogMessages.LogError("Try to Register BlockGammaSetEvent which is in the BlockGammaSetEvent list!");
                }
            }
        }

        /// <summary>
        /// Unregister a blocking GD Query Video Values event (from queueQCA )
        /// </summary>
        /// <param name="imbro"></param>
        public void UnregisterBlockGDQueryVideoValuesEvent(IMBRO imbro)
        {
            // Also skipped during destruction. Removing an IMBRO that is not in the list changes
            // nothing and logs an error.
            if (!((IRTAdapter)Adapter).Destroying)
            {
                lock (LockCCAA)
                {
                    if (blockingGDQueryVideoValuesEventList.Contains(imbro))
                        blockingGDQueryVideoValuesEventList.Remove(imbro);
                    else
                        LogMessages.LogError("Try to unregister BlockGammaSetEvent which is not in the BlockGammaSetEvent list!");
                }
            }
        }
        #endregion Interface Method

#pragma warning restore 4014

    } // End of Class RT_MMVideo : RT_GraphicsAspect, IMMVideo
} // End of Namespace
