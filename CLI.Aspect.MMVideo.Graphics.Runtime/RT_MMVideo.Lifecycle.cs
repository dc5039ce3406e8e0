/*
 * Creates, refreshes and tears down the runtime MMVideo aspect for a graphics adapter. Check is
 * the static entry point: it resolves the driver-settings interfaces, using older interface
 * versions when newer ones are missing. It then decides whether the adapter has anything to expose
 * and builds one RT_MMVideo per GPU, or two when PX link mode is active. Each new aspect is added
 * to the adapter's aspect list, refreshed, and has its dirty flags cleared. The constructor stores
 * the interfaces under LockCCAA and builds the SMMVideo object that fills the feature fields;
 * later refreshes and reconstructions rerun PrivateInitialize and then DoPrivateRefresh.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;

using Microsoft.Win32;

using VELVIVEX;
using VELVIVEX.CLI;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Caste;
using VELVIVEX.CLI.Caste.Graphics.Runtime;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.DEM.Graphics;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
	internal sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo
	{
		/// <summary>
		/// Shuts down the held load-driver helper process, if there is one. It asks the process to
		/// close through CloseMMLoadDrvApp, gives it one second to exit, and kills it only if it is
		/// still running. The field is cleared afterwards, so a second call does nothing.
		/// </summary>
		private void KillLoadDriverApp()
		{
			if (loadDrvProcess != null)
			{
				bool bExit = false;

				CloseMMLoadDrvApp();
				// Refresh discards cached process information, so the wait below sees the process
				// state after the close request.
				loadDrvProcess.Refresh();
				// WaitForExit returns false if the process is still alive after 1000 ms, and only
				// then is it force-killed.
				bExit = loadDrvProcess.WaitForExit(1000);
				if(!bExit)
				{
					loadDrvProcess.Kill();
				}
				// Close releases the Process component's resources but does not end the process,
				// which is why the wait and kill come first.
				loadDrvProcess.Close();
				loadDrvProcess = null;
				// Written through LogError, but only when debug logging was switched on in the
				// constructor.
				if(_LogDebugMsgOn)
					LogMessages.LogError("RT_MMVideo::KillLoadDriverApp");

			}

		}

		/// <summary>
		/// Builds one MMVideo aspect for one GPU. A non-empty gpuLinkedName marks the shadow GPU of
		/// a linked pair: the aspect name gets that suffix and bdfData is kept as the shadow BDF.
		/// Otherwise the aspect is the master, with the plain "MMVideo" name and bdfData as the
		/// master BDF. Everything runs under LockCCAA, and any exception is logged and not
		/// rethrown, so the object is returned with whichever fields were set before the failure.
		/// </summary>
		public RT_MMVideo(HAdapter adapter, IGraphicsAdapter _iGA, IGraphicsCaste _iGC, IDEMDriverSettings_0601 _iDEM_ds, IDEMVideoTheaterModeSettings_0601 _iDEM_tm, IDEMMMDeIntLacingSettings_0601 _iDEM_dl,IDEMGraphicsVideoCaps_0906 _iDEM_0906, IDEMMMVideoSettings_0804 _iDEM_0804,
			IDEMMMDeIntLacingSettings_1010 _iDEM_dl_1010, IDEMGraphicsVideoCaps_1010 _iDEMVideoCaps_1010, IDEMMMVideoSettings_1010 _iDEMVideoSettings_1010, 
			bool nd, string gpuLinkedName, BDFDataStruct bdfData)
			: base("MMVideo" + gpuLinkedName, adapter, MyAspectLock, SGraphicsCaste.CasteName, _iGC, _iGA, true, true)
		{

			lock (base.LockCCAA)
			{
				try
				{
					rtCastes = adapter.Caste as RTCaste;
					graphicsAdapter = _iGA;
					graphicsCaste = _iGC;
					demDriverSettings = _iDEM_ds;
					demTheaterModeSettings = _iDEM_tm;
					demDeIntLacingSettings = _iDEM_dl;
					demGraphicsVideoCaps0906 = _iDEM_0906;
					demMMVideoSettings0804 = _iDEM_0804;
					demDeIntLacingSettings1010 = _iDEM_dl_1010;
					demGraphicsVideoCaps1010 = _iDEMVideoCaps_1010;
					demVideoSettings1010 = _iDEMVideoSettings_1010;
					bdfDataStruct = bdfData;
					// Null and "" both take the master path; a name such as "X" gives
					// SVideoAspectName "MMVideoX".
					if ((null != gpuLinkedName) && (0 < gpuLinkedName.Length))
					{
						dGPUlinkedMode = true;
						SVideoAspectName	= "MMVideo" + gpuLinkedName;
						shadowGPUBDF = bdfData;
					}
					else
					{
						dGPUlinkedMode = false;
						SVideoAspectName = "MMVideo";
						masterGPUBDF = bdfData;

					}

					NullDriver = nd;

					IComponent = base.Adapter.Caste.Component as IComponent;

					// Without a graphics caste, systemLonghorn is not set here.
					if (null != graphicsCaste)
						systemLonghorn = graphicsCaste.IsOSTypeVistaOrAbove();

					// These lookups must come before SMMVideo is built, because their results are
					// passed into its constructor.
					previewName = GetPreviewName();
					videoName = GetVideoName();
					sameOnAllAsStandard = GetSameOnAllAsStandard();
					isNoPreviewAvailable = GetAvailability(noPreviewName);
					GetMMLoadDrvPreviewName();

					// Read once per instance; KillLoadDriverApp checks this flag before logging.
					_LogDebugMsgOn = IsLogDebugMsgOn();
					isFirstTime = true;
					FirstMMVideoClientLaunch = false; //false means MM Client exe just completed launched.
					OldSAdapter = adapter.SAdapter;
					MMVideoNotifyAdapterValueUpdated = new NotifyCCAA(NotifyeeValueUpdated);
					ProfileControlling_ = ProfileControllingOptions.UserLogon | ProfileControllingOptions.Named;
					// When GetCousinAspect returns an RT_MMVideo, its settings object is passed to
					// the new SMMVideo. Otherwise NumOfFeatures and Features_Supported are passed
					// instead.
					RT_MMVideo cousinAspect = GetCousinAspect() as RT_MMVideo;
					if (null == cousinAspect)
					{
						// Every out argument is a field of this object, so SMMVideo sets each
						// feature's current, default, range, step and usability values. Several
						// features write into the same _AdjustableValue field, so that field holds
						// whichever value was written last.
						mmVideoSettings = new SMMVideo(this, out aspectUsability,
							ProfileControlling_, nd, previewName, videoName, systemLonghorn, sameOnAllAsStandard,
							out MainSet_Current, out MainSet_Default, out mainSetUsability,
							out Brightness_Current, out Brightness_Default, out Brightness_MinValue, out Brightness_MaxValue, out Brightness_Step, out Brightness_Adjustable,
							out Contrast_Current, out Contrast_Default, out Contrast_MinValue, out Contrast_MaxValue, out Contrast_Step, out Contrast_Adjustable,
							out Saturation_Current, out Saturation_Default, out Saturation_MinValue, out Saturation_MaxValue, out Saturation_Step, out Saturation_Adjustable,
							out Hue_Current, out Hue_Default, out Hue_MinValue, out Hue_MaxValue, out Hue_Step, out Hue_Adjustable,
							out AppDecide_Current, out AppDecide_Default, out overlayUsability,
							out DisplayMode_Current, out DisplayMode_Default, out TheaterSettings_Current, out TheaterSettings_Default, out DisplayMngrMode_Current, out theaterUsability,
							out Deinterlacing_Current, out Deinterlacing_Default, out EnableDeinterlacing_Current, out EnableDeinterlacing_Default, out DeinterlaceCaps_Current, out deinterlacingUsability,
							out VideoAcceleration_Current, out VideoAcceleration_Default, out accelerationUsability,
							out VideoPlayback_Current, out VideoPlayback_Default, out VideoPlaybackUsability,
							out PullDown_Current, out PullDown_Default, out pullDownUsability,
							out DynamicContrast_Current, out DynamicContrast_Default, out dynamicContrastUsability,
							out DIEdge_Current, out DIEdge_Default, out DIEdge_MinValue, out DIEdge_MaxValue, out DIEdge_Step, out _AdjustableValue, out EnableDIEdge_Current, out EnableDIEdge_Default, out DIEdgeUsability,
							out DIDenoise_Current, out DIDenoise_Default, out DIDenoise_MinValue, out DIDenoise_MaxValue, out DIDenoise_Step, out _AdjustableValue, out EnableDIDenoise_Current, out EnableDIDenoise_Default, out DIDenoiseUsability,
							out FleshTone_Current, out FleshTone_Default, out FleshTone_MinValue, out FleshTone_MaxValue, out FleshTone_Step, out _AdjustableValue, out EnableFleshTone_Current, out EnableFleshTone_Default, out FleshToneUsability,
							out Vibrance_Current, out Vibrance_Default, out Vibrance_MinValue, out Vibrance_MaxValue, out Vibrance_Step, out _AdjustableValue, out EnableVibrance_Current, out EnableVibrance_Default, out VibranceUsability,
							out StaticGamma_Current, out StaticGamma_Default, out StaticGamma_MinValue, out StaticGamma_MaxValue, out StaticGamma_Step, out _AdjustableValue, out IsGammaOrStaticGamma, out EnableStaticGamma_Current, out EnableStaticGamma_Default, out StaticGammaUsability,
							out DynamicRange_Current, out DynamicRange_Default, out EnableDynamicRange_Current, out EnableDynamicRange_Default, out DynamicRangeUsability,
							out DemoMode_Current, out DemoMode_Default, out EnableDemoMode_Current, out EnableDemoMode_Default, out DemoModeSCaps_Current, out DemoModeACaps_Current, out DemoModeUsability,
							out BlueStretch_Current, out BlueStretch_Default, out blueStretchUsability,
							out DIMosquitoNoiseRemoval_Current, out DIMosquitoNoiseRemoval_Default, out DIMosquitoNoiseRemoval_MinValue, out DIMosquitoNoiseRemoval_MaxValue, out DIMosquitoNoiseRemoval_Step, out _AdjustableValue, out EnableDIMosquitoNoiseRemoval_Current, out EnableDIMosquitoNoiseRemoval_Default, out DIMosquitoNoiseRemovalUsability,
							out DIDeblocking_Current, out DIDeblocking_Default, out DIDeblocking_MinValue, out DIDeblocking_MaxValue, out DIDeblocking_Step, out _AdjustableValue, out EnableDIDeblocking_Current, out EnableDIDeblocking_Default, out DIDeblockingUsability,
							out InternetVideo_Current, out InternetVideo_Default, out InternetVideoUsability,
							out FeatureCaps_Current, out FeatureValues_Current, out FeatureValues_Default, NumOfFeatures, Features_Supported, out VideoFeature_Usability,
							out HasChanges, out HasUpdated, isNoPreviewAvailable, gpuLinkedName, isAC4PowerPlayEvent);
					}
					else
					{
						// Fills the same outputs as the branch above, but without the feature
						// count and supported list, and with the cousin's mmVideoSettings passed
						// last.
						mmVideoSettings = new SMMVideo(this, out aspectUsability,
							ProfileControlling_, nd, previewName, videoName, systemLonghorn, sameOnAllAsStandard,
							out MainSet_Current, out MainSet_Default, out mainSetUsability,
							out Brightness_Current, out Brightness_Default, out Brightness_MinValue, out Brightness_MaxValue, out Brightness_Step, out Brightness_Adjustable,
							out Contrast_Current, out Contrast_Default, out Contrast_MinValue, out Contrast_MaxValue, out Contrast_Step, out Contrast_Adjustable,
							out Saturation_Current, out Saturation_Default, out Saturation_MinValue, out Saturation_MaxValue, out Saturation_Step, out Saturation_Adjustable,
							out Hue_Current, out Hue_Default, out Hue_MinValue, out Hue_MaxValue, out Hue_Step, out Hue_Adjustable,
							out AppDecide_Current, out AppDecide_Default, out overlayUsability,
							out DisplayMode_Current, out DisplayMode_Default, out TheaterSettings_Current, out TheaterSettings_Default, out DisplayMngrMode_Current, out theaterUsability,
							out Deinterlacing_Current, out Deinterlacing_Default, out EnableDeinterlacing_Current, out EnableDeinterlacing_Default, out DeinterlaceCaps_Current, out deinterlacingUsability,
							out VideoAcceleration_Current, out VideoAcceleration_Default, out accelerationUsability,
							out VideoPlayback_Current, out VideoPlayback_Default, out VideoPlaybackUsability,
							out PullDown_Current, out PullDown_Default, out pullDownUsability,
							out DynamicContrast_Current, out DynamicContrast_Default, out dynamicContrastUsability,
							out DIEdge_Current, out DIEdge_Default, out DIEdge_MinValue, out DIEdge_MaxValue, out DIEdge_Step, out _AdjustableValue, out EnableDIEdge_Current, out EnableDIEdge_Default, out DIEdgeUsability,
							out DIDenoise_Current, out DIDenoise_Default, out DIDenoise_MinValue, out DIDenoise_MaxValue, out DIDenoise_Step, out _AdjustableValue, out EnableDIDenoise_Current, out EnableDIDenoise_Default, out DIDenoiseUsability,
							out FleshTone_Current, out FleshTone_Default, out FleshTone_MinValue, out FleshTone_MaxValue, out FleshTone_Step, out _AdjustableValue, out EnableFleshTone_Current, out EnableFleshTone_Default, out FleshToneUsability,
							out Vibrance_Current, out Vibrance_Default, out Vibrance_MinValue, out Vibrance_MaxValue, out Vibrance_Step, out _AdjustableValue, out EnableVibrance_Current, out EnableVibrance_Default, out VibranceUsability,
							out StaticGamma_Current, out StaticGamma_Default, out StaticGamma_MinValue, out StaticGamma_MaxValue, out StaticGamma_Step, out _AdjustableValue, out IsGammaOrStaticGamma, out EnableStaticGamma_Current, out EnableStaticGamma_Default, out StaticGammaUsability,
							out DynamicRange_Current, out DynamicRange_Default, out EnableDynamicRange_Current, out EnableDynamicRange_Default, out DynamicRangeUsability,
							out DemoMode_Current, out DemoMode_Default, out EnableDemoMode_Current, out EnableDemoMode_Default, out DemoModeSCaps_Current, out DemoModeACaps_Current, out DemoModeUsability,
							out BlueStretch_Current, out BlueStretch_Default, out blueStretchUsability,
							out DIMosquitoNoiseRemoval_Current, out DIMosquitoNoiseRemoval_Default, out DIMosquitoNoiseRemoval_MinValue, out DIMosquitoNoiseRemoval_MaxValue, out DIMosquitoNoiseRemoval_Step, out _AdjustableValue, out EnableDIMosquitoNoiseRemoval_Current, out EnableDIMosquitoNoiseRemoval_Default, out DIMosquitoNoiseRemovalUsability,
							out DIDeblocking_Current, out DIDeblocking_Default, out DIDeblocking_MinValue, out DIDeblocking_MaxValue, out DIDeblocking_Step, out _AdjustableValue, out EnableDIDeblocking_Current, out EnableDIDeblocking_Default, out DIDeblockingUsability,
							out InternetVideo_Current, out InternetVideo_Default, out InternetVideoUsability,
							out FeatureCaps_Current, out FeatureValues_Current, out FeatureValues_Default, out VideoFeature_Usability,
							out HasChanges, out HasUpdated, isNoPreviewAvailable, gpuLinkedName, isAC4PowerPlayEvent, cousinAspect.mmVideoSettings);

					}
					// Aspect-level usability comes from the adapter's Supported and Accessible
					// answers for "MMVideo".
					Usability tmp = new Usability(true);
					tmp.Supported = IGraphicsAdapter.Supported("MMVideo");
					tmp.Accessible = IGraphicsAdapter.Accessible("MMVideo");
					aspectUsability.SetValue(tmp);
					aspectAvailable = GetAvailability("MMVideo");
					// The async app-launch delegates, MMAppEvent and the driver-event registration
					// are created here only when the aspect is available.
					if (aspectAvailable)
					{
						// Created in the signaled state, so a wait on it does not block until
						// something resets it.
						MMAppEvent = new ManualResetEvent(true); //signal send by user to notify app terminate action
						loadMMAppRoutine = new LoadMMAppRoutine(this.StartMMApp);
						loadMMAppCallback = new AsyncCallback(EndMMApp);
						RegisterGraphicsDriverEvent();
					}
				}
				catch (Exception ex)
				{
					VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
				}
			} //lock
		}

		/// <summary>
		/// Static factory run per adapter. It returns CheckType_Unknown when the adapter, its caste
		/// or a required interface is missing, or when no aspect is created. It returns
		/// CheckType_Success once at least one aspect has been added. Exceptions are logged, and
		/// the result reached so far is returned.
		/// </summary>
		public static CheckType Check(HAdapter adapter, string aspectFilter,
			List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
		{
			CheckType iRetVal = CheckType.CheckType_Unknown;
			IDEMDriverSettings_0601 iDEM_0601ds = null;
			IDEMVideoTheaterModeSettings_0601 iDEM_0601tm = null;
			IDEMMMDeIntLacingSettings_0601 iDEM_0601dl = null;
			IDEMGraphicsVideoCaps_0906 iDEM_0601vc_0906 = null;
			IDEMMMVideoSettings_0804 iDEM_0804rs = null;
			IDEMMMDeIntLacingSettings_1010 iDEM_0601dl_1010 = null;
			IDEMGraphicsVideoCaps_1010 iDEMVideoCaps_1010 = null;
			IDEMMMVideoSettings_1010 iDEMVideoSettings_1010 = null;
			string strGpuName = string.Empty;
			List<gpuSMMVideoParams> gpuSMMVideoParamsList = null;

			BDF masterPXBDFInfo = new BDF();
			BDF shadowPXBDFInfo = new BDF();
			BDFDataStruct bdfData = new BDFDataStruct();


			try
			{
				if (null == adapter)
					return iRetVal;

				IGraphicsAdapter iGAda = adapter as IGraphicsAdapter;
				if (null == iGAda)
					return iRetVal;

				if (null == adapter.Caste)
					return iRetVal;

				IGraphicsCaste iGC = adapter.Caste as IGraphicsCaste;
				if (null == iGC)
					return iRetVal;


				// With a null driver no interfaces are looked up, so every interface argument
				// passed to the constructor stays null.
				bool bNullDriver = CheckForNullDriver(adapter, "MMVideo");

				if (false == bNullDriver)
				{
					iDEM_0601ds = InterfaceLocator.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
					if (null == iDEM_0601ds)
						return iRetVal;
					iDEM_0601tm = InterfaceLocator.GetIDEMI(typeof(IDEMVideoTheaterModeSettings_0601).ToString()) as IDEMVideoTheaterModeSettings_0601;
					if (null == iDEM_0601tm)
						return iRetVal;
					// The 1010 deinterlacing interface is preferred; only when it is missing does
					// the 0601 one become required.
					iDEM_0601dl_1010 = InterfaceLocator.GetIDEMI(typeof(IDEMMMDeIntLacingSettings_1010).ToString()) as IDEMMMDeIntLacingSettings_1010;
					if (null == iDEM_0601dl_1010)
					{
						LogMessages.LogError("_iDEM_dl_1010 equals NULL");
						iDEM_0601dl = InterfaceLocator.GetIDEMI(typeof(IDEMMMDeIntLacingSettings_0601).ToString()) as IDEMMMDeIntLacingSettings_0601;
						if (null == iDEM_0601dl)
							return iRetVal;
					}
					// The caps lookup falls back to 0906, but a missing 0906 does not stop
					// creation, so both caps interfaces can be null.
					iDEMVideoCaps_1010 = InterfaceLocator.GetIDEMI(typeof(IDEMGraphicsVideoCaps_1010).ToString()) as IDEMGraphicsVideoCaps_1010;
					if (null == iDEMVideoCaps_1010)
					{
						LogMessages.LogError("_iDEMVideoCaps_1010 equals NULL");
						iDEM_0601vc_0906 = InterfaceLocator.GetIDEMI(typeof(IDEMGraphicsVideoCaps_0906).ToString()) as IDEMGraphicsVideoCaps_0906;
					}
					// The 1010 video settings interface is preferred; when it is missing, the 0804
					// one is required.
					iDEMVideoSettings_1010 = InterfaceLocator.GetIDEMI(typeof(IDEMMMVideoSettings_1010).ToString()) as IDEMMMVideoSettings_1010;
					if (null == iDEMVideoSettings_1010)
					{
						LogMessages.LogError("_iDEMVideoSettings_1010 equals NULL");
						iDEM_0804rs = InterfaceLocator.GetIDEMI(typeof(IDEMMMVideoSettings_0804).ToString()) as IDEMMMVideoSettings_0804;
						if (null == iDEM_0804rs)
						{
							LogMessages.LogError("_iDEM_0804 equals NULL");
							return iRetVal;
						}
					}
				}
				// Aspects are created when the driver is a null driver, when the filter is
				// non-empty, or when the adapter reports MMVideo as both available and found. For
				// example, filter "" with Available true and Find false creates nothing and
				// returns Unknown.
				bool bHasSomething = false;
				if (bNullDriver == true)
				{
					bHasSomething = true;
				}
				else if (false == aspectFilter.Equals("", StringComparison.InvariantCultureIgnoreCase))
				{
					bHasSomething = true;
				}
				else if (iGAda.Available("MMVideo") && iGAda.Find("MMVideo"))
				{
					bHasSomething = true;
				}

				if (bHasSomething == true)
				{
					// If SAdapter is not an SGraphicsAdapter, bdfData keeps its default values.
					// The adapter's DeviceNo is stored in DriverNo.
					SGraphicsAdapter gpu = adapter.SAdapter as SGraphicsAdapter;
					if (null != gpu)
					{
						bdfData.BusNo = gpu.BDF.BusNo;
						bdfData.DriverNo = gpu.BDF.DeviceNo;
						bdfData.FunctionNo = gpu.BDF.FunctionNo;
					}

					gpuSMMVideoParamsList = new List<gpuSMMVideoParams>();

					// isPXAALinkMode, pxLinkMethods and pxAAPlatform are written from this static
					// method, so they are static state shared by all instances. Link mode needs
					// both the call's result and pxAAPlatform to be true.
					isPXAALinkMode = iGC.GetPxLinkInfo(ref pxLinkMethods, ref masterPXBDFInfo, ref shadowPXBDFInfo, ref pxAAPlatform);
					isPXAALinkMode = isPXAALinkMode && pxAAPlatform;

					// Link mode builds two entries: the master with an empty name, and the shadow
					// named by the caste's PXLinkInfo.InstanceName. The empty name is what the
					// constructor treats as the master.
					if (isPXAALinkMode)
					{
						strGpuName = string.Empty;
						gpuSMMVideoParams AppMMVideoParams = new gpuSMMVideoParams(masterPXBDFInfo, strGpuName);
						gpuSMMVideoParamsList.Add(AppMMVideoParams);

						strGpuName = (adapter.Caste.SCaste as SGraphicsCaste).PXLinkInfo.InstanceName;
						AppMMVideoParams = new gpuSMMVideoParams(shadowPXBDFInfo, strGpuName);
						gpuSMMVideoParamsList.Add(AppMMVideoParams);
					}
					else
					{
						// Without link mode, a single master entry uses the adapter's own BDF.
						strGpuName = string.Empty;
						gpuSMMVideoParams AppMMVideoParams = new gpuSMMVideoParams(bdfData, strGpuName);
						gpuSMMVideoParamsList.Add(AppMMVideoParams);
					}

					// With no aspect list nothing is created, and the result stays Unknown.
					if (adapter.AspectList != null)
					{
						for (int idx = 0; idx < gpuSMMVideoParamsList.Count; idx++)
						{
							// Aspects are built in list order, master first, and each one is added
							// to the adapter's list before the next is constructed.
							RT_MMVideo rtAspect = new RT_MMVideo(adapter, iGAda, iGC, iDEM_0601ds, iDEM_0601tm, iDEM_0601dl, iDEM_0601vc_0906, iDEM_0804rs, iDEM_0601dl_1010, iDEMVideoCaps_1010, iDEMVideoSettings_1010, bNullDriver, gpuSMMVideoParamsList[idx].sMMVideoLinkedModeName, gpuSMMVideoParamsList[idx].bdfData);
							bool aspect_features = rtAspect.mmVideoSettings.Features.Length != 0;

							adapter.AspectList.Add(rtAspect);
							iRetVal = CheckType.CheckType_Success;
							// The refresh loads the current values; clearing both Dirty flags
							// afterwards means the aspect starts with no pending change or update
							// when DoPreNotify runs.
							rtAspect.DoRefresh();
							rtAspect.HasChanges.Dirty = false;
							rtAspect.HasUpdated.Dirty = false;
							rtAspect.DoPreNotify();
						}
					}
				} 

			}
			catch (Exception ex)
			{
				VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
			}
			return iRetVal;
		}

		/// <summary>
		/// There is no type-level state to release.
		/// </summary>
		public static void Cleanup()
		{
		}

		/// <summary>
		/// Resets the launch flag, reruns feature initialization and registers the driver event
		/// again. It then refreshes with forceDoCancel set, so DoCancel always runs here, whatever
		/// edits are pending.
		/// </summary>
		protected override void DoReconstruct()
		{
			FirstMMVideoClientLaunch = false; //false means MM Client exe just completed launched.

			PrivateInitialize();
			
			//need to re-register DAL_LOADED_EVENT
			ReRegisterGraphicsDriverEvent();

			DoPrivateRefresh(true, false);
		}

		/// <summary>
		/// GetMMVideoAdjustInfo runs first, then each feature initializer in the order listed.
		/// DoRefresh and DoReconstruct both call this before DoPrivateRefresh.
		/// </summary>
		private void PrivateInitialize()
		{

			GetMMVideoAdjustInfo();

			InitializeVideoBasicColorFeature();
			InitializeMainSetFeature();
			InitializeTheaterModeFeature();
			InitializeDeinterlacingFeature();
			InitializeVideoAcceleration();
			InitializeVideoPlayback();
			InitializePullDown();
			InitializeDynamicContrast();
			InitializeDeinterlacingAdvFeature();
			InitializeAdvancedColorFeature();
			InitializeDemoMode();
			InitializeBlueStretch();
			InitializeInternetVideo();
		}

		/// <summary>
		/// Runs under LockCCAA. With forceDoCancel it calls DoCancel. Otherwise, if values have
		/// been sent to the driver (isSet2Driver), it compares requested values with current ones
		/// and resubmits them on a mismatch. Both callers in this file pass false for
		/// forceChangeAndNotify.
		/// </summary>
		private void DoPrivateRefresh(bool forceDoCancel, bool forceChangeAndNotify)
		{
			lock (base.LockCCAA)
			{
			if (forceDoCancel)
			{
				DoCancel();
			}
			else if (true == isSet2Driver)
			{
				//we lost the feature backup due to IVD change force to check and submit requested values
				if (true == DiffRequestedAndCurrentValues())
				{
					//value mismatch, submit requested values again
					SubmitRequestedValue();
				}
			}


			// If the caps query fails, nothing is combined and no notification is sent, even when
			// forceChangeAndNotify is true.
			if (true == QueryVideoCaps())
			{
				CombineStaticVideoCaps();

				if (forceChangeAndNotify == true)
				{
					HasChanges.Dirty = true;
					HasUpdated.Dirty = true;
					ChangeAndNotify();
				}
			}
			}
		}

		/// <summary>
		/// clean is true when nothing is left unapplied, and only then does DoCancel run. For
		/// example, if UnApplied() returns true, clean is false: DoCancel is skipped and pending
		/// edits are kept, being resubmitted only when isSet2Driver is set.
		/// </summary>
		protected override void DoRefresh()
		{
			bool applied = UnApplied();
			bool clean = !(applied);

			PrivateInitialize();
			DoPrivateRefresh(clean, false);
		}
		/// <summary>
		/// isFirstTime is true only for the first cancel after construction, and every later call
		/// passes false to PrivateCancel. DoReconstruct does not reset it.
		/// </summary>
		protected override void DoCancel()
		{
			PrivateCancel(isFirstTime);
			isFirstTime = false;
		}




	}
}
