/*
 * Holds the runtime state of one graphics adapter's multi-adapter (MVPU4) setting and moves it
 * between the UI-facing SQuad snapshot and the driver. The static Check creates one instance per
 * qualifying adapter. The first instance of a driver does full setup (Make, Initialize, hot-plug
 * registration, DoRefresh); a cousin instance reuses the cousin's SQuad and only initializes and
 * publishes it. Reads run through DoRefresh, which calls the generic query, the status query, the
 * per-combination query and the registry read, in that order, writing into Secured holders that
 * the SQuad constructor hands out. Writes follow DoPut, then DoApply, then the caste's pre-apply
 * callback (display remap), then the post-apply callback (privateApply). The static flags
 * MGPUSLSSupported_ and LocalDisplayCapable are shared by all instances; Cleanup resets only the
 * first.
 */
namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Runtime
{
	using VELVIVEX.ADL;
	using VELVIVEX.AEM.Plugin.GD.Shared;
	using VELVIVEX.AEM.Plugin.WinMessages.Shared;
	using VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared;
	using VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared;
	using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
	using VELVIVEX.CLI.Caste.Graphics.Shared;
	using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
	using VELVIVEX.CLI.Component.Runtime.Shared.Private;
	using VELVIVEX.CLI.Foundation;
	using VELVIVEX.CLI.Foundation.Private;
	using VELVIVEX.DEM.Graphics;
	using VELVIVEX.LOG.Foundation;
	using VELVIVEX.LOG.Foundation.Private;
	using VELVIVEX.NEWAEM.Foundation;
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
    using System.Linq;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Only Check can create instances, because the constructor is private; every instance
	/// serializes its work on the one static MyAspectLock_ passed to the base class.
	/// </summary>
	sealed
	internal class RT_MultiVPU4:
	RT_GraphicsAspect
	{
		/// <summary>
		/// Return code that the driver wrappers, GetQuadVPUInfo and privateApply compare results
		/// against; any other value counts as failure.
		/// </summary>
		private static readonly int SUCCESS = 0;
		/// <summary>
		/// Check throws if SQuad reports a different feature count. Two matches the two
		/// QuadFeatureID values and the two-element arrays that Initialize builds.
		/// </summary>
		private static readonly int FeatureNumbers = 2;
		/// <summary>
		/// Name given to the GDEventDescriptor in RegisterGraphicsDriverEvent; events of that name
		/// trigger a Refresh through GDEventInvokeHandler.
		/// </summary>
		private static readonly string HotPlugEventName = "HotPlug";
		/// <summary>
		/// Sub key shared by all three PropertySetting entries that Make builds for the
		/// non-profile-app setting.
		/// </summary>
		private static readonly string D3D_Subkey_Name = "UMD";
		/// <summary>
		/// Doubles as the feature name and the writable property name in Make; the read-only
		/// entries use this name with suffixes.
		/// </summary>
		private const string CF_MODE_NON_APPPROFILE_APPLICATIONS_NAME = "EnableCrossfireForNonProfileApps";
		/// <summary>
		/// Location and key read by EnableMVPUIfNeeded; a true value there triggers a single
		/// automatic enable, after which the key is written back to false.
		/// </summary>
		private string[] RegLocation_;
		private string InstallEnableKey;
		private IDEMDriverSettings_0601 IDEMDriverSettings_;
		private IDEMQuadVPUSettings_0709 IDEMQuadVPUSettings_;
		private IDEMDriverSettings_1010 IDEMDriverSettings1010_;
		private IGraphicsAdapter IGraphicsAdapter_;
		private IGraphicsCaste IGraphicsCaste_;
		private RTCaste RTCaste_;
		/// <summary>
		/// Kept as a field so DoDestroy removes the very delegate instance that the constructor
		/// added to IGraphicsAdapter.ValueUpdated.
		/// </summary>
		private readonly NotifyCCAA MVPU3NotifyAdapterValueUpdated;
		/// <summary>
		/// Last adapter snapshot accepted by NotifyeeValueUpdated; later notifications are ignored
		/// unless IsNewerThan says they are newer than this one.
		/// </summary>
		private SGraphicsAdapter sMyAdapter;
		/// <summary>
		/// Bus, device and function numbers of this adapter, copied in the constructor and passed
		/// to each Get and Set on IDEMDriverSettings1010_.
		/// </summary>
		private BDFDataStruct BDF_;
		/// <summary>
		/// One-element settings list that Make rebuilds; IDEMDriverSettings1010_.Get fills its
		/// property values and Set writes them, so it is reused on every registry read and write.
		/// </summary>
		private AspectSetting[] aL = new AspectSetting[1];

        /// <summary>
        /// Settings location and key that record a state change. The constructor seeds the key with
        /// "False" when MGPUSLSSupported_ is set, and privateApply flips it to "True" after a
        /// successful driver write.
        /// </summary>
        private static readonly string[] CrossFire_Prefix = { "Graphics", "CrossFire" };
        private static readonly string CrossFireStateChanged_Key = "CrossFireStateChange_MGPUSLSSystem";
        /// <summary>
        /// Static, so once any adapter reports MGPU display support, every instance sees it until
        /// Cleanup resets it.
        /// </summary>
        private static bool MGPUSLSSupported_ = false;
        /// <summary>
        /// Static and never reset in this class. It turns true only when some adapter is LDA
        /// display capable and the caste's PXMode is Integrated.
        /// </summary>
        private static bool LocalDisplayCapable = false;
        /// <summary>
        /// Arguments passed to Communications.CallMOM when NeedtoBlockLocalDisplayoperation refuses
        /// a local display change.
        /// </summary>
        private static readonly string Start_Name = "Start";
        private static readonly string EEU_NAME = "Eeu";

        /// <summary>
        /// Usability of the whole aspect; ChangeAspectAvailable rewrites it and marks the aspect
        /// dirty.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAspect_;
		private readonly Secured<Usability, Value_Usability> UsabilityMultiVPU4Info_;
		private readonly Secured<Usability, Value_Usability> UsabilityMultiVPU4AppProfile_;
		/// <summary>
		/// Current and default values of the selected slave combination and the on/off state,
		/// obtained as out parameters from the SQuad constructor and written by the refresh
		/// methods.
		/// </summary>
		private Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> currentSelectedSlaveCombo_;
		private Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> defaultSelectedSlaveCombo_;
		private Secured<bool, Value_bool> currentMVPUState_;
		private Secured<bool, Value_bool> defaultMVPUState_;
		private Secured<bool, Value_bool> currentCFModeNonAppProfileState_;
		private Secured<bool, Value_bool> defaultCFModeNonAppProfileState_;

		/// <summary>
		/// All combinations the driver offers; the generic query fills it and the per-combination
		/// query replaces each entry with fresher driver data.
		/// </summary>
		private Secured<SlaveAdapterComboListStruct, Value_SlaveAdapterComboListStruct> currentPossibleSlaveComboList_;
		/// <summary>
		/// Adapter index chosen as master by GetMVPUAdapterIndexForRT_N; apply paths run only on
		/// the instance whose own index equals this.
		/// </summary>
		private Secured<int, Value_int> currentMasterAdapterIndex_;
		/// <summary>
		/// Status bits from the empty-slave-list query; Check and IsDualViewSupport test individual
		/// flags in it.
		/// </summary>
		private Secured<int, Value_int> currentStatusCode_;
		private Secured<bool, Value_bool> sdiState_;

        /// <summary>
        /// Local display support holders. The current value is set to -1 when no combination
        /// reports a positive maximum.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityLocalDisplaySupport_;
        private readonly Secured<int, Value_int> CurrentLocalDisplaySupport_;
        private readonly Secured<int, Value_int> DefaultLocalDisplaySupport_;

        /// <summary>
        /// Shared state object. A cousin instance is built on top of the cousin's S_, and DoGet
        /// returns copies while DoRealGet returns this object itself.
        /// </summary>
        private readonly SQuad S_;
        /// <summary>
        /// Hot-plug action and event pair created by RegisterGraphicsDriverEvent and deleted by
        /// UnRegisterGraphicsDriverEvent.
        /// </summary>
        private PrivateAction PrivateGDAction_;
        private PrivateEvent privateGDEvent_;
        /// <summary>
        /// Parallel arrays indexed by QuadFeatureID; both stay null until Initialize, so any
        /// SetFeature* call before Initialize fails.
        /// </summary>
        private string[] FeatureName_;
		private object[] FeatureUsabilityObject_;
		/// <summary>
		/// Once set by the generic query, SetMultiVPUSupport and SetMultiVPUAvailble always pass
		/// false for the Info feature; this class never clears it.
		/// </summary>
		private bool HideMultiVPU4InfoForHeadless_;

		/// <summary>
		/// Values are used as array indexes, so their order must match the order of
		/// FeatureUsabilityObject_ and FeatureName_ in Initialize.
		/// </summary>
		private enum QuadFeatureID:
		int
		{
			MultiVPU4Info,

			MultiVPU4AppProfile,
		}

		/// <summary>
		/// Static lock handed to the base constructor, so all instances share one lock.
		/// </summary>
		private static readonly object MyAspectLock_ = new System.Object();

		/// <summary>
		/// Delegates kept as fields so the same instances can be removed from RTCaste_ in DoDestroy
		/// and in RTCastesPostApplyValueChanges.
		/// </summary>
		public RTCaste.RequestPreApplyValueChanges requestPreApplyValueChanges;
		public RTCaste.RequestPostApplyValueChanges requestPostApplyValueChanges;

        /// <summary>
        /// Reads the entry, sets its DisplayIndex and stores it back, so the change reaches the
        /// list even if entries are copied out by value. Unlike the ForRT_N variant, this version
        /// does no bounds check.
        /// </summary>
        private void SetDisplayIDList(int displayIndex, int newDisplayIndex, ref DMInfo dmInfo)
        {
            DisplayIDInfo tempInfo = dmInfo.MapInfo.DisplayIDList[displayIndex];
            tempInfo.DisplayIndex = newDisplayIndex;
            dmInfo.MapInfo.DisplayIDList[displayIndex] = tempInfo;
        }

        private void SetDisplayIDList(int displayIndex, int newDisplayIndex, ref MapInfo mapInfo)
        {
            DisplayIDInfo tempInfo = mapInfo.DisplayIDList[displayIndex];
            tempInfo.DisplayIndex = newDisplayIndex;
            mapInfo.DisplayIDList[displayIndex] = tempInfo;
        }

		/// <summary>
		/// Decides whether to create the aspect for an adapter and, if so, builds, registers and
		/// fully initializes it. Each failed cast or missing driver interface logs and returns
		/// cause_to_do_nothing. Any exception, including the feature-count throw, is caught and
		/// logged, and the result is returned as it stood at that point.
		/// </summary>
		public
		static
		CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
		{
			// Default result for every early return; it changes only after the new aspect has been
			// added to the adapter's list.
			CheckType result = CheckType.cause_to_do_nothing;

			IDEMDriverSettings_0601 IDEMDriverSettings_ = null;
			IDEMQuadVPUSettings_0709 IDEMQuadVPUSettings_ = null;
			IDEMDriverSettings_1010 IDEMDriverSettings1010_ = null;

			try
			{
				if (adapter == null)
				{
					LogMessages.LogError("adapter equals to null.");

					return result;
				}

				IGraphicsAdapter graphicsAdapter = adapter as IGraphicsAdapter;

				if (graphicsAdapter == null)
				{
					LogMessages.LogError("adapter typecast as GraphicsAdapter equals to null.");

					return result;
				}

				if (adapter.Caste == null)
				{
					LogMessages.LogError("adapter.caste equals to null.");

					return result;
				}

				IGraphicsCaste graphicsCaste = adapter.Caste as IGraphicsCaste;

				if (graphicsCaste == null)
				{
					LogMessages.LogError("adapter.caste typecast to IGraphicsCaste equals to null.");

					return result;
				}

				RTCaste rtCaste = adapter.Caste as RTCaste;

				if (rtCaste == null)
				{
					LogMessages.LogError("adapter.caste typecast to RTCaste equals to null.");

					return result;
				}

				// With a null driver none of the driver-setting interfaces are fetched, so all
				// three stay null and the wrappers later use the local GetQuadVPU* methods.
				bool nullDriver = CheckForNullDriver(adapter, SQuad.AspectName);

				if (nullDriver == false)
				{
					IDEMDriverSettings_ = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;

					if (IDEMDriverSettings_ == null)
					{
						LogMessages.LogError("IDEMDriverSettings equals to null after GetIDEMI.");

						return result;
					}

					IDEMQuadVPUSettings_ = G.GetIDEMI(typeof(IDEMQuadVPUSettings_0709).ToString()) as IDEMQuadVPUSettings_0709;

					if (IDEMQuadVPUSettings_ == null)
					{
						LogMessages.LogError("IDEMQuadVPUSettings equals to null after GetIDEMI.");

						return result;
					}

					IDEMDriverSettings1010_ = G.GetIDEMI(typeof(IDEMDriverSettings_1010).ToString()) as IDEMDriverSettings_1010;
					if (IDEMDriverSettings1010_ == null)
					{
						LogMessages.LogError("IDEMDriverSettings1010 equals to null after GetIDEMI.");

						return result;
					}
				}

				// Creation goes ahead for a null driver, for an empty filter, or when the adapter
				// both has this aspect available and finds it; a non-empty filter alone does not
				// decide.
				bool go = false;

				if (nullDriver == true)
				{
					go = true;
				}
				else if (aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase) == true ||
					aspectFilter.Equals("", StringComparison.InvariantCultureIgnoreCase) == true)
				{
					go = true;
				}
				else if (graphicsAdapter.Available(SQuad.AspectName) == true &&
					graphicsAdapter.Find(SQuad.AspectName) == true)
				{
					go = true;
				}

				// Creation also needs an AspectList; without one the method returns
				// cause_to_do_nothing even when go is true.
				if (go == true &&
					(adapter.AspectList != null))
				{
					bool cousinAspect;
					
                    RT_MultiVPU4 runtimeAspect = new RT_MultiVPU4(
						adapter,
						graphicsAdapter,
						graphicsCaste,
						rtCaste,
						IDEMDriverSettings_,
						IDEMQuadVPUSettings_,
						IDEMDriverSettings1010_,
						nullDriver,
						out cousinAspect);

					#region Detect if the feature count from the Demis is correct.

					// Checked before the aspect is added, so a mismatch throws, is logged by the
					// catch, and leaves the adapter without this aspect.
					int receivedFeatureCount = runtimeAspect.S_.Features.Length;

					if (FeatureNumbers != receivedFeatureCount)
					{
						LogMessages.ReportErrorAndThrowException(
							"Expecting " + FeatureNumbers + " features, but got " + receivedFeatureCount + " instead");
					}

					#endregion

					// From here on the result is cause_to_call_make_aspect, even if later setup
					// steps throw.
					adapter.AspectList.Add(runtimeAspect);

					result = CheckType.cause_to_call_make_aspect;

					// Only the first instance of a driver does the launchpad entries, Make,
					// refresh and change notification; a cousin shares the cousin's already
					// refreshed S_.
					if (cousinAspect == false)
					{
						if (nullDriver == false)
						{
							// A launchpad task is written when the dismissible entry is absent or
							// reads true, and the launchpad dismiss key is not set. The key is a
							// Stopwatch timestamp, so each start writes a separate entry.
							string[] dimissibleLocation = new string[] { "Runtime", SGraphicsCaste.CasteName, "MultiVPU4" };
							string dismissibleString = "Supported";
                            string[] launchpadLocation = new string[] { "LaunchPad", "Tasks" };

							string launchpadValue = "MultiVPU4;Launchpad_MultiVPUItem;Launchpad_MultiVPUDescription_CFX;True;LeafName=Leaf_MultiVPU4;AspectName=" + VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared.SQuad.AspectName;
							string[] launchpadDismissLocation = new string[] { "Launchpad", "Tasks" };

							string launchpadDismissKey = "HideMultiVPU4";
							if (Settings.DismissibleFound(dimissibleLocation, dismissibleString) == false ||
								Settings.ReadDismissable(dimissibleLocation, dismissibleString) == true)
							{
								if (Settings.ReadDismissable(launchpadDismissLocation, launchpadDismissKey) == false)
								{
									Settings.WriteSetting(
										launchpadLocation,
										System.Diagnostics.Stopwatch.GetTimestamp().ToString(),
										launchpadValue);
								}
							}
						}

                        // Order matters: Make fills aL for the registry read, Initialize builds
                        // the feature arrays that DoRefresh's SetFeature* calls index, and
                        // DoRefresh must come last.
                        runtimeAspect.Make();

						runtimeAspect.Initialize();
						runtimeAspect.RegisterGraphicsDriverEvent();

						runtimeAspect.DoRefresh();

                        if (nullDriver == false)
                        {
                            // Tests one flag in the status code that DoRefresh just read; all bits
                            // of CIMVPUSTATE_CF_RECONFIG_REQUIRED must be set for the
                            // unplugged-adapter task to be written.
                            if (SQuad.CIMVPUSTATE_CF_RECONFIG_REQUIRED == (SQuad.CIMVPUSTATE_CF_RECONFIG_REQUIRED & runtimeAspect.S_.MultiVPU4.StatusCode.Current))
                            {   //Adding the un-plug adapter scenario handling when the the application just start
                                string[] launchpadDismissLocation = new string[] { "LaunchPad", "Tasks" };
                                string launchpadDismissValue = VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared.SQuad.AspectName
                                    + "UnpluggedAdapter;Launchpad_MultiVPUUnplugItem;Launchpad_MultiVPUUnplugDescription;True;LeafName=Leaf_MultiVPU4Configure;AspectName="
                                    + VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared.SQuad.AspectName;

                                VELVIVEX.LOG.Foundation.Private.Settings.WriteSetting(
                                launchpadDismissLocation,
                                System.Diagnostics.Stopwatch.GetTimestamp().ToString(),
                                launchpadDismissValue);
                            }

                            //The function below will detect if the MVPU behaviour confliction happens. if yes, return true
                            //in order to make the conflction caused by others check work , we will force the design MVPU enabled once.
						    if (!runtimeAspect.EnableMVPUIfNeeded()) //check the MVPU behaviour confliction
						    {
							    //set some flags
							    runtimeAspect.HasChanges.Dirty = false;
							    runtimeAspect.HasUpdated.Dirty = false;

							    // No enable took place, so the dirty flags are cleared and only
							    // the snapshot is published, without a change notification.
							    runtimeAspect.DoPreNotify();
						    }
						    else
						    {
							    // EnableMVPUIfNeeded has already put and applied a request, so
							    // listeners are notified of the change.
							    runtimeAspect.ChangeAndNotify();
						    }
                        }
					}
					else
					{
						// A cousin instance publishes a copy of the shared S_ without querying the
						// driver again.
						runtimeAspect.Initialize();

						runtimeAspect.DoPreNotify();
					}
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}

			return result;
		}

		/// <summary>
		/// Wires the instance to the caste and adapter, then builds S_ under LockCCAA. A new SQuad
		/// is made with the null-driver flag when no cousin exists; otherwise the SQuad is built
		/// over the cousin's S_. The out parameter tells Check which case happened.
		/// </summary>
		private RT_MultiVPU4(
			HAdapter adapter,
			IGraphicsAdapter iGraphicsAdapter,
			IGraphicsCaste iGraphicsCaste,
			RTCaste rtCastes,
			IDEMDriverSettings_0601 iDEMDriverSettings,
			IDEMQuadVPUSettings_0709 iDEMQuadVPUSettings,
			IDEMDriverSettings_1010 iDEMDriverSettings1010,
			bool nd,
			out bool cousinAspect)
			:
			base(
				SQuad.AspectName,
				adapter,
				MyAspectLock_,
				SGraphicsCaste.CasteName,
				iGraphicsCaste,
				iGraphicsAdapter,
				true,
				false)
		{
            IGraphicsAdapter_ = iGraphicsAdapter;
			IGraphicsCaste_ = iGraphicsCaste;
			IDEMDriverSettings_ = iDEMDriverSettings;
			IDEMQuadVPUSettings_ = iDEMQuadVPUSettings;
			IDEMDriverSettings1010_ = iDEMDriverSettings1010;
			// Copies the adapter's bus, device and function numbers into BDF_, which later
			// identifies this adapter in the registry calls.
			BDFAdapter adaped = new BDFAdapter();
			adaped.BDF = (adapter.SAdapter as SGraphicsAdapter).BDF;
			adaped.Index = adapter.SAdapter.Index;
			BDF_.BusNo = adaped.BDF.BusNo;
			BDF_.DriverNo = adaped.BDF.DeviceNo;
			BDF_.FunctionNo = adaped.BDF.FunctionNo;

			// NullDriver decides, in each *Wrap method, whether the driver interface or the local
			// GetQuadVPU* methods answer.
			NullDriver = nd;
			RTCaste_ = rtCastes;

			
			// Only the pre-apply callback is subscribed here; the post-apply callback is added per
			// apply in DoApply and removes itself when it runs.
			requestPreApplyValueChanges = new RTCaste.RequestPreApplyValueChanges(this.RTCastesPreApplyValueChanges);
			requestPostApplyValueChanges = new RTCaste.RequestPostApplyValueChanges(this.RTCastesPostApplyValueChanges);

			this.ProfileControlling_ = ProfileControllingOptions.None;
			RTCaste_.PreApplyValueChanges += requestPreApplyValueChanges;

			// The adapter snapshot, event subscription, cousin lookup and SQuad creation all
			// happen under LockCCAA so the cousin's S_ is not seen half built.
			lock (LockCCAA)
			{
                this.sMyAdapter = adapter.SAdapter as SGraphicsAdapter;

				// The delegate is stored before subscribing so DoDestroy can unsubscribe the same
				// instance.
				MVPU3NotifyAdapterValueUpdated = NotifyeeValueUpdated;

				IGraphicsAdapter.ValueUpdated += MVPU3NotifyAdapterValueUpdated;

				// GetCousinAspect returning null marks this as the first instance for the driver.
				RT_MultiVPU4 cousinAsp = (RT_MultiVPU4)GetCousinAspect();

				if (cousinAsp == null)
				{
					cousinAspect = false;

					S_ = new SQuad(
						this,
						out UsabilityAspect_,
						out HasChanges,
						out HasUpdated,
						ProfileControlling_,
                        nd,
						out UsabilityMultiVPU4Info_,
						out currentSelectedSlaveCombo_,
						out defaultSelectedSlaveCombo_,
						out currentMVPUState_,
						out defaultMVPUState_,
						out currentPossibleSlaveComboList_,
						out currentStatusCode_,
						out sdiState_,
						out currentMasterAdapterIndex_,
						out UsabilityMultiVPU4AppProfile_,
						out currentCFModeNonAppProfileState_,
						out defaultCFModeNonAppProfileState_,
                        out UsabilityLocalDisplaySupport_,
					    out CurrentLocalDisplaySupport_,
					    out DefaultLocalDisplaySupport_);

					// Aspect usability starts available, with Supported and Accessible taken from
					// the adapter for this aspect name.
					this.UsabilityAspect_.SetValue(
					this.UpdateUsability(
						true,
						this.IGraphicsAdapter_.Supported(SQuad.AspectName),
						this.IGraphicsAdapter_.Accessible(SQuad.AspectName)));
				}
				else
				{
					cousinAspect = true;

					// Passing cousinAsp.S_ builds this SQuad on the cousin's state; the
					// null-driver flag is not passed in this overload.
					S_ = new SQuad(
						this,
						out UsabilityAspect_,
						out HasChanges,
						out HasUpdated,
						ProfileControlling_,
						out UsabilityMultiVPU4Info_,
						out currentSelectedSlaveCombo_,
						out defaultSelectedSlaveCombo_,
						out currentMVPUState_,
						out defaultMVPUState_,
						out currentPossibleSlaveComboList_,
						out currentStatusCode_,
						out sdiState_,
						out currentMasterAdapterIndex_,
						out UsabilityMultiVPU4AppProfile_,
						out currentCFModeNonAppProfileState_,
						out defaultCFModeNonAppProfileState_,
						out UsabilityLocalDisplaySupport_,
						out CurrentLocalDisplaySupport_,
						out DefaultLocalDisplaySupport_,
						cousinAsp.S_);
				}

				// Throws through LogMessages, which Check's catch logs; by then the instance is
				// subscribed to the events above.
				if (S_ == null)
				{
					LogMessages.ReportErrorAndThrowException("Constructor failed to create an SQuad instance");
				}
				
                // Only the first instance scans all adapters. Both static flags only ever turn
                // true here, so once any adapter qualifies the later ones need not be checked.
                if (!cousinAspect)
				{
					SAdapter[] sAdapters = iGraphicsCaste.GetSAdapters();

					foreach (SAdapter oneSAdpater in sAdapters)
					{
						SGraphicsAdapter sga = oneSAdpater as SGraphicsAdapter;
						if (!MGPUSLSSupported_ && sga.IsMGPUDisplaySupported)
						{
							MGPUSLSSupported_ = true;
						}

						if (!LocalDisplayCapable && sga.IsLDADisplayCapable)
						{
							SGraphicsCaste sgaca = adapter.Caste.SCaste as SGraphicsCaste;
							if (sgaca != null && sgaca.PXMode == PowerXpressMode.Integrated)
							{
								LocalDisplayCapable = true;
							}						
						}
					}
				}
                // Runs for cousins too, so every instance mirrors the shared static
                // LocalDisplayCapable in its own usability holder.
                UsabilityLocalDisplaySupport_.SetValue(new Usability(LocalDisplayCapable));

                if (MGPUSLSSupported_)
                {
                    // Seeds the state-change key with "False" only when it is absent or empty, so
                    // a "True" left by an earlier apply is kept.
                    if (String.IsNullOrEmpty(Settings.ReadSetting(CrossFire_Prefix, CrossFireStateChanged_Key)))
                    {
                        Settings.WriteSetting(CrossFire_Prefix, CrossFireStateChanged_Key, false.ToString());
                    }
                }
            }
		}

		/// <summary>
		/// Builds the feature arrays in QuadFeatureID order, then sets each feature's starting
		/// usability; must run before any SetFeature* call.
		/// </summary>
		public void Initialize()
		{
			FeatureUsabilityObject_ = new object[] { UsabilityMultiVPU4Info_,
													 UsabilityMultiVPU4AppProfile_ };
			FeatureName_ = new string[] { MultiVPU4InfoFeature.MyName, MultiVPU4AppProfileFeature.MyName };

			InitializeFeatureUsability();
		}

		/// <summary>
		/// Rebuilds the single feature entry with three properties. Index 0 is the writable current
		/// value, index 1 a read-only value whose nonzero content turns the feature off, and index
		/// 2 a read-only default. Calling it again discards any values a previous Get stored.
		/// </summary>
		private void Make()
		{
			if (S_ != null)
			{
                aL[0].Name = VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared.SQuad.AspectName;
                aL[0].FeatureList = new FeatureSetting[1];
                PropertySetting[] issProperies = new PropertySetting[3];
                issProperies[0].WriteRead.SubKeyName = D3D_Subkey_Name;
                issProperies[1].ReadOnly.SubKeyName = D3D_Subkey_Name;
                issProperies[2].ReadOnly.SubKeyName = D3D_Subkey_Name; //add default key for revert purpose

                issProperies[0].WriteRead.PropertyName = CF_MODE_NON_APPPROFILE_APPLICATIONS_NAME;
                issProperies[1].ReadOnly.PropertyName = "EnableCrossfireForNonProfileApps_NA";
                issProperies[2].ReadOnly.PropertyName = "EnableCrossfireForNonProfileApps_DEF"; //add default key for revert purpose

                aL[0].FeatureList[0] = new FeatureSetting(CF_MODE_NON_APPPROFILE_APPLICATIONS_NAME, issProperies);
			}
		}

		/// <summary>
		/// Undoes the constructor's and RegisterGraphicsDriverEvent's subscriptions before dropping
		/// interface references; a pending post-apply callback is not removed here.
		/// </summary>
		protected override void DoDestroy()
		{
			RTCaste_.PreApplyValueChanges -= requestPreApplyValueChanges;
			IGraphicsAdapter.ValueUpdated -= MVPU3NotifyAdapterValueUpdated;
			this.UnRegisterGraphicsDriverEvent();
			
            IGraphicsAdapter_ = null;
			IGraphicsCaste_ = null;
			IDEMDriverSettings_ = null;
			IDEMQuadVPUSettings_ = null;

		}

		/// <summary>
		/// Resets the shared MGPU flag so the next first instance scans adapters again;
		/// LocalDisplayCapable is left as it is.
		/// </summary>
		public static
		void Cleanup()
		{
			MGPUSLSSupported_ = false; // reset this value here  
		}

		/// <summary>
		/// Reacts to adapter updates, but only for snapshots newer than sMyAdapter; the stored
		/// snapshot is replaced first, so the notification raised by ChangeAndNotify is not handled
		/// a second time.
		/// </summary>
		public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
		{
			//To take care of a little bit complex case like demis would only trigger one time
			SAdapter newAdapter = newSCCAA as SAdapter;

			//Each time notified, you need to check whether the newAdapter is the true PrimaryDesktop adapter of a driver.
			if (newAdapter.IsNewerThan(sMyAdapter))
			{ //need to do this isnewer check or else it would be a deadloop
				sMyAdapter = newAdapter as SGraphicsAdapter;

                // Only the master instance re-reads the driver and forces both dirty flags, so one
                // change produces one notification.
                if (sMyAdapter.Index == S_.MasterAdapterIndex)
                {
                    this.DoRefresh();
                    HasChanges.Dirty = true;
                    HasUpdated.Dirty = true;

                    this.ChangeAndNotify();
                }
			}
		}

		/// <summary>
		/// Copies the client's requested values into S_. Slave list and state are copied together
		/// when either differs. Afterwards other drivers' aspects are made unavailable while this
		/// one has unapplied changes, and available again when it has none.
		/// </summary>
		protected override void DoPut(SCCAA clientSAspect)
		{
			SQuad thatS = clientSAspect as SQuad;

            // The slave list is compared with Equals on AdapterIndexList, so the result depends on
            // how that list type defines equality.
            if (!S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList.Equals(thatS.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList) ||
                S_.MultiVPU4.MVPUState.Requested != thatS.MultiVPU4.MVPUState.Requested)
            {
                S_.MultiVPU4.SelectedSlaveList.Requested = thatS.MultiVPU4.SelectedSlaveList.Requested;
                S_.MultiVPU4.MVPUState.Requested = thatS.MultiVPU4.MVPUState.Requested;

                // Info availability follows the client only when a slave or state change was taken
                // over.
                if (UsabilityMultiVPU4Info_.Value.Value.Available != thatS.MultiVPU4.Usability.Available)
                {
                    SetMultiVPUAvailble(thatS.MultiVPU4.Usability.Available);
                }
            } 

			if (S_.MultiVPU4AppProfile.CFModeNonAppProfileState.Requested != thatS.MultiVPU4AppProfile.CFModeNonAppProfileState.Requested)
			{
				S_.MultiVPU4AppProfile.CFModeNonAppProfileState.Requested = thatS.MultiVPU4AppProfile.CFModeNonAppProfileState.Requested;
			}

            if (S_.MultiVPU4.CurrentLocalDisplaySupport.Requested != thatS.MultiVPU4.CurrentLocalDisplaySupport.Requested)
            {
                S_.MultiVPU4.CurrentLocalDisplaySupport.Requested = thatS.MultiVPU4.CurrentLocalDisplaySupport.Requested;
            }

		    // Example: the client asks to turn the feature on, S_ becomes unapplied, and the
		    // argument is false, so every other driver's aspect is set unavailable until apply or
		    // cancel.
		    UpdateOtherMVPUAvailability(!S_.UnApplied());
		}


		/// <summary>
		/// Subscribes the post-apply callback only on the master instance, so exactly one instance
		/// writes to the driver. RequestNoRevertApplyLater then asks the caste to run the apply
		/// later.
		/// </summary>
		protected override void DoApply()
		{
			lock (LockCCAA)
			{
                if (S_.MasterAdapterIndex == this.Adapter.SAdapter.Index)
                {
                    RTCaste_.PostApplyValueChanges += requestPostApplyValueChanges;
                }

                IGraphicsCaste.RequestNoRevertApplyLater();
			}
		}

        /// <summary>
        /// Runs from the post-apply callback under LockCCAA on the master instance. It writes local
        /// display support first, then the slave combination, then the registry value, and finally
        /// has the caste update linked adapters.
        /// </summary>
        private void privateApply()
        {
            if (S_.MasterAdapterIndex == this.Adapter.SAdapter.Index)
            {
					
                if (S_.MultiVPU4.CurrentLocalDisplaySupport.UnApplied())
                {
                    SetLocalDisplaySupportToDriver();
                }

                int retVal = SetQuadVPUInfoToDriver();
                // The state-change key turns "True" only after a successful write on a system with
                // MGPU display support and when the key currently reads false.
                if (SUCCESS == retVal && MGPUSLSSupported_ && 
                    !String.IsNullOrEmpty(Settings.ReadSetting(CrossFire_Prefix, CrossFireStateChanged_Key)) &&
                    Services.FALSE(Settings.ReadSetting(CrossFire_Prefix, CrossFireStateChanged_Key)))
                {
                    Settings.WriteSetting(CrossFire_Prefix, CrossFireStateChanged_Key, true.ToString());
                }

                // The registry is written only when the app-profile feature is active, that is,
                // when it was found supported during refresh.
                if (S_.MultiVPU4AppProfile.Active)
                {
                    SetCFModeNonAppProfileToRegistry();
                }

                IGraphicsCaste.UpdateLinkedAdapters();
            }
        }

        /// <summary>
        /// The order is required. The generic query fills the possible-combination list that the
        /// per-combination query walks, and the status query reads flags in between. DoCancel then
        /// resets requested values to the freshly read current ones.
        /// </summary>
        protected override void DoRefresh()
        {
            GetQuadVPUInfoGenericFromDriver();
			GetQuadVPUInfoWithoutSlaveFromDriver();
			GetQuadVPUInfoWithSlaveFromDriver();
			GetCFModeNonAppProfileFromRegistry();
            this.DoCancel();

            IGraphicsCaste.UpdateLinkedAdapters();
        }

		/// <summary>
		/// Resets each group's requested values to current when that group is unapplied; cancelling
		/// the slave/state group also makes other drivers' aspects available again.
		/// </summary>
		protected override void DoCancel()
        {
            if (S_.MultiVPU4.UnApplied())
            {
                S_.MultiVPU4.SelectedSlaveList.Requested = S_.MultiVPU4.SelectedSlaveList.Current;
                S_.MultiVPU4.MVPUState.Requested = S_.MultiVPU4.MVPUState.Current;

                UpdateOtherMVPUAvailability(true);
            }

			if (S_.MultiVPU4AppProfile.UnApplied())
			{
				S_.MultiVPU4AppProfile.CFModeNonAppProfileState.Requested = S_.MultiVPU4AppProfile.CFModeNonAppProfileState.Current;
			}

            if (S_.MultiVPU4.CurrentLocalDisplaySupport.UnApplied())
            {
                S_.MultiVPU4.CurrentLocalDisplaySupport.Requested = S_.MultiVPU4.CurrentLocalDisplaySupport.Current;
            }
        }

        /// <summary>
        /// Factory reset only discards pending requests; it does not restore the stored defaults.
        /// </summary>
        protected override void DoFactory()
		{
			this.DoCancel();
		}

        /// <summary>
        /// True when the feature is on and either this adapter is the primary desktop or its first
        /// associated adapter has a valid display per IsDisplayMVPUValidForTheDriver.
        /// </summary>
        private bool ItIsPrimaryDesktopAndMVPUisEnabled()
        {
            bool result = false;
            SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(this.Adapter.SAdapter.Index) as SGraphicsAdapter;
            int[] cousins = sga.GetAssociatedAllAdapters();

            if (S_.MultiVPU4.MVPUState.Current == true)
            {
                if (IsThisDriverPrimaryDesktop(sga.Index) ||
                    (cousins.Length > 0 && IsDisplayMVPUValidForTheDriver(sga, cousins[0])))
                {
                    result = true;
                }
            }

            return result;
        
        }

        /// <summary>
        /// Returns true as soon as an active adapter, other than this one and its first cousin, has
        /// an aspect whose current state is on.
        /// </summary>
        private bool OtherMVPUChainEnabled()
        {
            bool mappedMVPU = false;
            SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();
            int adapterIndex = this.Adapter.SAdapter.Index;
            SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(adapterIndex) as SGraphicsAdapter;
            int cousinAdapterIndex = GetCousinAdapterIndex(sga, adapterIndex);
           

            foreach (SAdapter sa in sAdapters)
            {
                if (sa.Active &&
                    sa.Index != adapterIndex &&
                    sa.Index != cousinAdapterIndex)
                {
                    // The as cast makes adapters that are not RTAdapter skipped rather than
                    // failing; the later cast to RT_MultiVPU4 has no such guard.
                    RTAdapter rta = Adapter.Caste.AdapterList[sa.Index] as RTAdapter;
                    if (rta != null)
                    {
                        RTAspect[] ras = rta.FindRTAspects(SQuad.AspectName);
                        foreach (RTAspect ra in ras)
                        {
                            if (((RT_MultiVPU4)ra).GetCurrentMVPUState())
                            {
                                //We have to first make sure that not overwriting another driver's mvpu request
                                mappedMVPU = true;  // mapped to MVPUDesktop already
                                break;
                            }
                        }
                    }
                }
            }
            return mappedMVPU;
        }

        /// <summary>
        /// Returns a copy, so callers such as EnableMVPUIfNeeded can edit requests and hand them
        /// back through Put without touching S_ directly.
        /// </summary>
        protected override SCCAA DoGet()
        {
			return new SQuad(S_);
        }

        protected override SCCAA DoRealGet()
        {
            return S_;
        }

        /// <summary>
        /// Publishes a copy taken after NoteChange, so later edits to S_ do not change the
        /// published snapshot.
        /// </summary>
        protected override void DoPreNotify()
        {
            S_.NoteChange();
			
			base.SAspect = new SQuad(S_);
        }

        /// <summary>
        /// After re-reading the driver, other drivers' aspects are made available again
        /// unconditionally.
        /// </summary>
        protected override void DoReconstruct()
        {
            this.DoRefresh();

            UpdateOtherMVPUAvailability(true);
        }

        /// <summary>
        /// For every aspect of the given name on the adapter, it refreshes and then cancels, so
        /// each one re-reads its state and drops pending requests.
        /// </summary>
        private void RefreshOtherRTAspect(RTAdapter rtadapters, string aspectName)
        {
            RTAspect[] ProfAspects = rtadapters.FindRTAspects(aspectName);

            int profaspvectorlength = ProfAspects.Length;

            for (int i = 0; i < profaspvectorlength; i++)
            {
                RTAspect prof = ProfAspects[i];
                if (prof != null)
                {
                    prof.Refresh();
                    prof.Cancel();
                }
            }
        }

		/// <summary>
		/// Runs before the caste applies values. Only the master instance of an unapplied request
		/// that turns the feature on remaps its displays; turning it off leaves mappings alone. It
		/// always returns false, and exceptions are logged.
		/// </summary>
		private bool RTCastesPreApplyValueChanges()
		{
			bool RTCastesPreApplyValueChanged = false;

			try
			{
				lock (LockCCAA)
				{
					if (S_.MultiVPU4.UnApplied() && S_.MasterAdapterIndex == this.Adapter.SAdapter.Index &&
						S_.MultiVPU4.MVPUState.Requested == true)
					{
						//need to do these stuffs only when it enbale mvpu3 not when disable  
						UpdateMasterMappingForRT_N(this.Adapter.SAdapter.Index);
						//only enable MVPU3 can change the display direction
					}
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}

			return RTCastesPreApplyValueChanged;
		}

		/// <summary>
		/// Unsubscribes before doing any work, so each DoApply triggers at most one privateApply,
		/// even if it throws.
		/// </summary>
		private bool RTCastesPostApplyValueChanges()
		{
			bool RTCastesPostApplyValueChanged = false;
			RTCaste_.PostApplyValueChanges -= requestPostApplyValueChanges;
			try
			{
				lock (LockCCAA)
				{
					privateApply();
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}

			return RTCastesPostApplyValueChanged;
		}


		/// <summary>
		/// Unregistering first avoids binding a second action and event pair on top of an existing
		/// one.
		/// </summary>
		private void ReRegisterGraphicsDriverEvent()
		{
			this.UnRegisterGraphicsDriverEvent();
			this.RegisterGraphicsDriverEvent();
		}

		/// <summary>
		/// Deletes the action and event only when both exist; the fields keep their old references
		/// afterwards.
		/// </summary>
		private void UnRegisterGraphicsDriverEvent()
		{
			if ((PrivateGDAction_ != null) &&
				(privateGDEvent_ != null))
			{
				this.PrivateGDAction_.Unbind(privateGDEvent_);
				this.PrivateGDAction_.Delete();
				this.privateGDEvent_.Delete();
			}

		}

		/// <summary>
		/// Binds a new action to a new hot-plug event; calling it twice without unregistering
		/// leaves the first pair bound.
		/// </summary>
		private void RegisterGraphicsDriverEvent()
		{
			PrivateGDAction_ = new PrivateAction(GraphicsDriverEventHandler);
			GDEventDescriptor gdDescriptor = new GDEventDescriptor(HotPlugEventName);

			this.privateGDEvent_ = new PrivateEvent(gdDescriptor);

			PrivateGDAction_.Bind(privateGDEvent_);
		}


		/// <summary>
		/// Does not refresh on the event's thread; it routes the call through the caste's component
		/// Invoke, addressed by caste, adapter index and instance name, which then calls
		/// GDEventInvokeHandler.
		/// </summary>
		private void GraphicsDriverEventHandler(object sender, EventArgs eventArgs)
		{
			IComponent subscribingTargetComponent = Adapter.Caste.Component as IComponent;

			if (subscribingTargetComponent != null)
			{
				subscribingTargetComponent.Invoke(
					false,
					Adapter.Caste.InstanceName,
					Adapter.SAdapter.Index,
					this.InstanceName,
					GDEventInvokeHandler,
					null);
			}
		}

		/// <summary>
		/// Refresh is the public base entry, so the hot-plug path goes through the same base
		/// handling as other refreshes.
		/// </summary>
		private void GDEventInvokeHandler(object[] arguments)
		{
			this.Refresh();
		}

		//Old DEM
		private int GetQuadVPUInfoGenericFromDriver()
		{
            // Queries all possible slave combinations, builds the list, picks the selected
            // combination and state, sets feature support and availability, and picks the master
            // adapter. Nothing is stored when the query fails or returns no combinations.
            int retVal = -1;  
            QuadVPUInfoStruct demQuadVPUInfo =new QuadVPUInfoStruct();
			retVal = GetQuadVPUInfoGenericFromDriverWrap(ref demQuadVPUInfo);

		    bool mapRequired = false;

			// An empty combination list from a successful query skips the list building, but
			// support is still set and availability becomes false below.
			if (retVal == SUCCESS &&
				demQuadVPUInfo.PossibleSlaveCombinations.Count > 0)
			{
			    SlaveAdapterComboListStruct possibleSlaveComboListValueStruct = new SlaveAdapterComboListStruct();

                for (int i = 0; i < demQuadVPUInfo.PossibleSlaveCombinations.Count; i++)
                {
                    SlaveAdapterComboStruct onePossibleSlaveCombo = new SlaveAdapterComboStruct();

                    // A combination with no adapters is still kept, but it sets mapRequired, which
                    // makes the Info feature unavailable below.
                    if (demQuadVPUInfo.PossibleSlaveCombinations[i].AdapterIndexList.Count > 0)
                    {
                        for (int j = 0; j < demQuadVPUInfo.PossibleSlaveCombinations[i].AdapterIndexList.Count; j++)
                        {
                            onePossibleSlaveCombo.SlaveAdpaterList.Add(demQuadVPUInfo.PossibleSlaveCombinations[i].AdapterIndexList[j]);
                        }
                    }
                    else
                    {
                        mapRequired = true;
                    }

                    // Combinations are dropped when all their adapters are headless, or when an
                    // already kept combination contains a headless one. The order of the driver's
                    // list therefore decides which survive.
                    if (!IsHeadlessOnlyInTheSlaveCombination(onePossibleSlaveCombo.SlaveAdpaterList, possibleSlaveComboListValueStruct.SlaveAdapterCombo))
                    {
                        onePossibleSlaveCombo.ErrorCode = demQuadVPUInfo.PossibleSlaveCombinations[i].SubErrorCode;
                        onePossibleSlaveCombo.State = demQuadVPUInfo.PossibleSlaveCombinations[i].SubState;
                        onePossibleSlaveCombo.Support = demQuadVPUInfo.PossibleSlaveCombinations[i].SubSupported;

                        possibleSlaveComboListValueStruct.SlaveAdapterCombo.Add(onePossibleSlaveCombo);
                    }
                }
				// On Win10 or Win10X64, if filtering left nothing, the Info feature is hidden for
				// good. The whole aspect is also made unavailable unless the app-profile feature
				// is active.
				if (Utilities.OSVersion == Utilities.OSType.Win10X64 || Utilities.OSVersion == Utilities.OSType.Win10)
				{
					if (possibleSlaveComboListValueStruct.SlaveAdapterCombo.Count == 0)
					{
						HideMultiVPU4InfoForHeadless_ = true;
						SetMultiVPUAvailble(false);
						SetMultiVPUSupport(false);
						if (!S_.MultiVPU4AppProfile.Active)
						{
							this.ChangeAspectAvailable(false);
						}
					}
				}
			        // The filtered list, possibly empty, replaces the stored one and is the list
			        // the per-combination query walks next.
			        this.currentPossibleSlaveComboList_.SetValue(possibleSlaveComboListValueStruct);

                    MVPUAdapterListStruct curAdPList = new MVPUAdapterListStruct();
    			    
                    // Picks the first combination whose State is true, or else combination 0.
                    // Example: states false, true, false give index 1; states false, false give
                    // index 0 with state false. It stays -1 only for an empty list.
                    int stateIdx = -1;

                    for (int j = 0; j < possibleSlaveComboListValueStruct.SlaveAdapterCombo.Count; j++)
                    {
                        SlaveAdapterComboStruct oneCombo = possibleSlaveComboListValueStruct.SlaveAdapterCombo[j];

                        if (oneCombo.State)
                        {
                            stateIdx = j;
                            break;
                        }
                    }

                    if (possibleSlaveComboListValueStruct.SlaveAdapterCombo.Count > 0 && stateIdx <= 0)
                    {
                        stateIdx = 0;
                    }

                    // UDIDs come from GetUDID, so a slave index not found among the caste's
                    // adapters adds an empty string.
                    if (stateIdx >= 0)
                    {
                        for (int j = 0; j < possibleSlaveComboListValueStruct.SlaveAdapterCombo[stateIdx].SlaveAdpaterList.Count; j++)
                        {
                            curAdPList.AdapterIndexList.Add(possibleSlaveComboListValueStruct.SlaveAdapterCombo[stateIdx].SlaveAdpaterList[j]);
                            curAdPList.AdapterUDIDList.Add(GetUDID(possibleSlaveComboListValueStruct.SlaveAdapterCombo[stateIdx].SlaveAdpaterList[j]));
                        }

                        currentMVPUState_.SetValue(possibleSlaveComboListValueStruct.SlaveAdapterCombo[stateIdx].State);
                    }
                    else
                    {
                        currentMVPUState_.SetValue(false);
                    }

				    this.currentSelectedSlaveCombo_.SetValue(curAdPList);

                    // Defaults are always off with an empty slave list, whatever the driver
                    // reported.
                    defaultMVPUState_.SetValue(false);
                    defaultSelectedSlaveCombo_.SetValue(new MVPUAdapterListStruct());
			}


            // Support follows only the query result, so a successful query with no combinations
            // still marks the Info feature supported.
            SetMultiVPUSupport(retVal == SUCCESS);
            if (SUCCESS == retVal)
            {
                int availableFlag;

                // Example: three combinations of which one is empty give mapRequired true, so
                // availability is false.
                if (demQuadVPUInfo.PossibleSlaveCombinations.Count > 0 && !(mapRequired))
                {
                    availableFlag = 1;
                }
                else
                {
                    availableFlag = 0;
                }

                SetMultiVPUAvailble(availableFlag != 0 );

                SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(this.Adapter.SAdapter.Index) as SGraphicsAdapter;

                // The master index is recomputed on every successful query, because the primary
                // desktop and valid displays can change between refreshes.
                currentMasterAdapterIndex_.SetValue(GetMVPUAdapterIndexForRT_N(sga));
            }

            return retVal;
        }
		
        /// <summary>
        /// Returns true when every adapter in the combination is headless (an empty combination
        /// never counts as such), or when any combination already in CurrentSlaveList has a
        /// headless adapter. Example: adapters 2 and 3 both headless gives true; 2 headless and 3
        /// not, with no kept combinations, gives false.
        /// </summary>
        private bool IsHeadlessOnlyInTheSlaveCombination(List<int> oneSlaveCombination, List<SlaveAdapterComboStruct> CurrentSlaveList)
        {
            bool headLessAdded = false;

            for (int i = 0; i < oneSlaveCombination.Count; i++)
            {
                SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(oneSlaveCombination[i]) as SGraphicsAdapter;
                if ( sga != null && sga.IsHeadless)
                {
                    headLessAdded = true;
                }
                else
                {
                    headLessAdded = false;
                    break;
                }
            }

            if (! headLessAdded && CurrentSlaveList.Count > 0)
            { // check CurrentSlaveList

                foreach (var slave in CurrentSlaveList)
                {
                    if (IsHeadlessInTheSlaveCombination(slave.SlaveAdpaterList))
                    {
                        headLessAdded = true;
                        break;
                    } 
                }

            }

            return headLessAdded;
        }

        /// <summary>
        /// True if at least one adapter in the list is headless; adapters the caste cannot resolve
        /// count as not headless.
        /// </summary>
        private bool IsHeadlessInTheSlaveCombination(List<int> oneSlaveCombination)
        {
            bool headLessAdded = false;

            for (int i = 0; i < oneSlaveCombination.Count; i++)
            {
                SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(oneSlaveCombination[i]) as SGraphicsAdapter;
                if (sga != null && sga.IsHeadless)
                {
                    headLessAdded = true;
                    break;
                }
            }

            return headLessAdded;
        }
        //Old DEM
        private int GetQuadVPUInfoWithoutSlaveFromDriver()
        {
            // Queries with an empty slave list to get overall status, and only when the Info
            // feature is supported; otherwise retVal stays -1 and nothing is written.
            int retVal = -1;

            List<int> demSlaveIndexList = new List<int>();
            SlaveComboStruct oneDEMSlaveCombInfo = new SlaveComboStruct();
            oneDEMSlaveCombInfo.AdapterIndexList = new List<int>();

		    if (UsabilityMultiVPU4Info_.Value.Value.Supported)
		    {
			    retVal = GetQuadVPUStateInfoFromDriverWrap(demSlaveIndexList, ref oneDEMSlaveCombInfo);
		    }

            if (retVal == SUCCESS)
            {
                //This info will be used for checking the first condition when to invoke the SLS text links
                currentStatusCode_.SetValue(oneDEMSlaveCombInfo.SubErrorCode);

                // All bits of CIMVPUSTATE_SDI_ENABLED must be set; in that case the Info feature
                // is made unavailable, whatever SubSupported says.
                if (SQuad.CIMVPUSTATE_SDI_ENABLED == (SQuad.CIMVPUSTATE_SDI_ENABLED & oneDEMSlaveCombInfo.SubErrorCode))
                {
                    //This value will be drived by the DEM
                    sdiState_.SetValue(true);

                    SetMultiVPUAvailble(false);
                }
                else
                {
                    SetMultiVPUAvailble(oneDEMSlaveCombInfo.SubSupported);
                }
            }


            return retVal;
        }
		
        //Old DEM
		private int GetQuadVPUInfoWithSlaveFromDriver()
		{
		    // Re-queries each combination in the stored list and replaces it with the driver's
		    // answer plus local display limits. It also updates the selected combination and state
		    // when the answer matches the current selection. retVal holds the last iteration's
		    // result and stays -1 when the feature is unsupported or the list is empty.
		    int retVal = -1;

            bool curHasMAdisplayInfoForSet = false;
            SlaveAdapterComboStruct currentMAdisplayInfoForSet= new SlaveAdapterComboStruct();

		    // Edits the list in place by index and stores it back at the end, so the loop count is
		    // fixed by the list taken here.
		    Value_SlaveAdapterComboListStruct currentPossibleSlaveComboListValueStruct = currentPossibleSlaveComboList_.Value;

		    SlaveAdapterComboListStruct currentPossibleSlaveComboList =
		        currentPossibleSlaveComboListValueStruct.Value;

		    //Constructing the possible slave combinations
		    for (int i = 0; i < currentPossibleSlaveComboList.SlaveAdapterCombo.Count; i++)
		    {
		        SlaveAdapterComboStruct oneSlaveCombStruct = currentPossibleSlaveComboList.SlaveAdapterCombo[i];

		        List<int> demSlaveIndexList = new List<int>(oneSlaveCombStruct.SlaveAdpaterList);

		        SlaveComboStruct oneDEMSlaveCombInfo = new SlaveComboStruct();
		        oneDEMSlaveCombInfo.AdapterIndexList = new List<int>(oneSlaveCombStruct.SlaveAdpaterList);

                if (UsabilityMultiVPU4Info_.Value.Value.Supported)
                {
                    retVal = GetQuadVPUStateInfoFromDriverWrap(demSlaveIndexList, ref oneDEMSlaveCombInfo);
                }

                if (retVal == SUCCESS)
                {
                    SlaveAdapterComboStruct Anew = new SlaveAdapterComboStruct();

                    for (int j = 0; j < oneDEMSlaveCombInfo.AdapterIndexList.Count; j++)
                    {
                        Anew.SlaveAdpaterList.Add(oneDEMSlaveCombInfo.AdapterIndexList[j]);
                    }

                    Anew.ErrorCode = oneDEMSlaveCombInfo.SubErrorCode;
                    Anew.State = oneDEMSlaveCombInfo.SubState;
                    Anew.Support = oneDEMSlaveCombInfo.SubSupported;

                    // The OR accumulates, so one combination with a positive local display maximum
                    // is enough to keep the current local display value.
                    curHasMAdisplayInfoForSet |= GetLocalDisplaySupportFromDriver(S_.MasterAdapterIndex, ref Anew);

                    currentPossibleSlaveComboList.SlaveAdapterCombo[i] = Anew;

                    // The match is order sensitive through IntListEqual, so the driver must return
                    // the indexes in the same order as the stored selection.
                    if (IntListEqual(oneDEMSlaveCombInfo.AdapterIndexList, currentSelectedSlaveCombo_.Value.Value.AdapterIndexList))
                    {
                        MVPUAdapterListStruct curAdPList = new MVPUAdapterListStruct();
                        curAdPList.AdapterIndexList = new List<int>();

                        for (int j = 0; j < oneDEMSlaveCombInfo.AdapterIndexList.Count; j++)
                        {
                            curAdPList.AdapterIndexList.Add(oneDEMSlaveCombInfo.AdapterIndexList[j]);
                        }

                        this.currentSelectedSlaveCombo_.SetValue(curAdPList);
                        //This info will be used for updating the multivpu Information
                        this.currentMVPUState_.SetValue(oneDEMSlaveCombInfo.SubState);
                        currentMAdisplayInfoForSet = Anew;
                    }
                }
		    }

            // Stored even when every query failed; in that case entries keep the values from the
            // generic query.
            this.currentPossibleSlaveComboList_.SetValue(currentPossibleSlaveComboList);

            // With no positive maximum the current value becomes -1 and the default is left as it
            // was. Otherwise both come from the last combination that matched the selection, or
            // from an empty struct if none matched.
            if (!curHasMAdisplayInfoForSet)
            {
                CurrentLocalDisplaySupport_.SetValue(-1);
            }
            else
            {
                DefaultLocalDisplaySupport_.SetValue(currentMAdisplayInfoForSet.LocalDisplaySupport_Default);
                CurrentLocalDisplaySupport_.SetValue(currentMAdisplayInfoForSet.LocalDisplaySupport_Current);
            }

            return retVal;
        }

        /// <summary>
        /// Fills the combination's local display limits from the native call and returns true only
        /// if the largest per-slave maximum is above zero. It returns false when the feature is not
        /// visible, the list is empty, the entry point is missing, or the call fails; exceptions
        /// are logged and the buffers are still freed.
        /// </summary>
        private bool GetLocalDisplaySupportFromDriver(int masterGPUIndex, ref SlaveAdapterComboStruct onePossibleSlaveCombo)
        {
            Value_Usability tmpValue = UsabilityLocalDisplaySupport_.Value;

            Usability usability = tmpValue.Value;

            if (!usability.VisibleToPRIRETIA)
            {
                return false;
            }

            bool returnLocalDispalySupport = false;
            List<int> slaveList = onePossibleSlaveCombo.SlaveAdpaterList;

            if (1 <= slaveList.Count && VELVIVEX.ADL.ADL.ADL_Adapter_LocalDisplayConfig_Get != null)
            {
                int minval = 0, defval = 0, curval = 0;
                IntPtr ptrSlavesBDF = IntPtr.Zero, ptrLocalDispMaxVals = IntPtr.Zero;

                try
                {
                    ADLBDF slaveBDF;
                    // A contiguous unmanaged array of ADLBDF, one per slave, in the same order as
                    // slaveList, since the native call reads it by count.
                    ptrSlavesBDF = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(ADLBDF)) * slaveList.Count);

                    for (int i = 0; i < slaveList.Count; ++i)
                    {
                        BDF tmpBDF = (RTCaste_.GetSAdapter(slaveList[i]) as SGraphicsAdapter).BDF;
                        slaveBDF = new ADLBDF();
                        slaveBDF.BusID = tmpBDF.BusNo;
                        slaveBDF.DriverID = tmpBDF.DeviceNo;
                        slaveBDF.FunctionID = tmpBDF.FunctionNo;

                        // Element i is written at base plus i times the struct size; false means
                        // no old contents are freed before the write.
                        Marshal.StructureToPtr(slaveBDF, new IntPtr(((long)ptrSlavesBDF) + i * Marshal.SizeOf(typeof(ADLBDF))), false);
                    }

                    int retcode = VELVIVEX.ADL.ADL.ADL_Adapter_LocalDisplayConfig_Get(masterGPUIndex, slaveList.Count, ptrSlavesBDF,
                                                        ref minval, ref ptrLocalDispMaxVals, ref defval, ref curval);
                    if (0 == retcode)
                    {
                        int[] maxvals = new int[slaveList.Count];
                        Marshal.Copy(ptrLocalDispMaxVals, maxvals, 0, slaveList.Count);
                        // The combination's maximum is the highest per-slave maximum. Example:
                        // per-slave maxima 2 and 4 give 4, and the method returns true.
                        int globalMaxVal = maxvals.Max();

                        onePossibleSlaveCombo.LocalDisplaySupport_Min = minval;
                        onePossibleSlaveCombo.LocalDisplaySupport_Max = globalMaxVal;
                        onePossibleSlaveCombo.LocalDisplaySupport_Default = defval;
                        onePossibleSlaveCombo.LocalDisplaySupport_Current = curval;

                        returnLocalDispalySupport = (globalMaxVal > 0);               
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.LogError(ex.Message);
                }
                finally
                {
                    // The slave array is freed with the allocator that made it, while the returned
                    // maxima buffer is released through ADL_Main_Memory_Free.
                    if (IntPtr.Zero != ptrSlavesBDF)
                    {
                        Marshal.FreeCoTaskMem(ptrSlavesBDF);
                    }
                    if (IntPtr.Zero != ptrLocalDispMaxVals)
                    {
                        VELVIVEX.ADL.ADL.ADL_Main_Memory_Free(ptrLocalDispMaxVals);
                    }
                }
            }

            return returnLocalDispalySupport;
        }
        //Old DEM
        private int SetQuadVPUInfoToDriver()
        {
		    // Before writing, it queries the requested combination and writes the on/off state
		    // only if the driver says that combination is supported. It returns -1 when the
		    // feature is unsupported and the query's code when the query fails.
		    int retVal = -1;
            MVPUAdapterListStruct selectedSlaveComboTemp = S_.MultiVPU4.SelectedSlaveList.Requested;

            List<int> demSlaveIndexList = new List<int>(selectedSlaveComboTemp.AdapterIndexList);
            SlaveComboStruct demSlaveCombo = new SlaveComboStruct();
		    demSlaveCombo.AdapterIndexList = new List<int>(S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList);

            if (UsabilityMultiVPU4Info_.Value.Value.Supported)
            {
                retVal = GetQuadVPUStateInfoFromDriverWrap(demSlaveIndexList, ref demSlaveCombo);
                // An unsupported combination returns SUCCESS from the query without any write, so
                // privateApply may still treat the call as successful.
                if (retVal == SUCCESS && demSlaveCombo.SubSupported)
                {
                    bool enableMVPU = S_.MultiVPU4.MVPUState.Requested;
                    retVal = SetQuadVPUInfoToDriverWrap(enableMVPU, demSlaveIndexList);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sends the requested local display count for the master adapter. It returns -1 when the
        /// feature is not visible, the request is blocked or unchanged, or the entry point is
        /// missing.
        /// </summary>
        private int SetLocalDisplaySupportToDriver()
        {
            Value_Usability tmpValue = UsabilityLocalDisplaySupport_.Value;

            Usability usability = tmpValue.Value;

            if (!usability.VisibleToPRIRETIA)
            {
                return -1;
            }

            int retCode = -1;
            if (!NeedtoBlockLocalDisplayoperation() && (S_.MultiVPU4.CurrentLocalDisplaySupport.UnApplied()))
            {
                // The adapter is blocked only when neither the state nor the slave selection has a
                // pending change, that is, when only the local display count changes.
                bool blockAdapter = (!S_.MultiVPU4.MVPUState.UnApplied() &&
                                   !S_.MultiVPU4.SelectedSlaveList.UnApplied());
				
		    if(VELVIVEX.ADL.ADL.ADL_Adapter_LocalDisplayConfig_Set != null)
                	retCode = VELVIVEX.ADL.ADL.ADL_Adapter_LocalDisplayConfig_Set(S_.MasterAdapterIndex, 
                                                              S_.MultiVPU4.CurrentLocalDisplaySupport.Requested, blockAdapter);
            }
            return retCode;
        }

        /// <summary>
        /// Counts enabled displays of the master adapter per slave BDF and blocks when any slave
        /// already has more than the requested local display count, reporting through CallMOM.
        /// Example: two slaves with 2 and 1 enabled displays and a request of 1 gives max 2 &gt; 1,
        /// so the change is blocked.
        /// </summary>
        private bool NeedtoBlockLocalDisplayoperation()
        {
            IRuntimeConnector connector;
            IDisplayManagerCCAAContext context = new DisplayManagerCCAANContext(out connector);
            var adapters = new List<SGraphicsAdapter>();
            foreach (HAdapter adapter in RTCaste_.AdapterList)
            {
                adapters.Add(adapter.SAdapter as SGraphicsAdapter);
            }

            connector.Update(RTCaste_.SCaste as SGraphicsCaste, adapters, IGraphicsCaste_);
            List<DisplayInfo> displayInfos = new List<DisplayInfo>(context.GetEnabledDisplays(S_.MasterAdapterIndex));

            // The dictionary keeps only distinct BDFs, so two slave indexes with the same BDF
            // share one counter.
            Dictionary<BDF, int> BdfList = new Dictionary<BDF, int>();
            MVPUAdapterListStruct mvpulist=S_.MultiVPU4.SelectedSlaveList.Requested;
            foreach (var index in mvpulist.AdapterIndexList )
            {
                BDF tmpBDF = (RTCaste_.GetSAdapter(index) as SGraphicsAdapter).BDF;
                if (!BdfList.ContainsKey(tmpBDF))
                {
                    BdfList.Add(tmpBDF, 0);
                }
            }

            foreach (var info in displayInfos)
            {
                if (BdfList.ContainsKey(info.DisplayID.BDFInfo))
                {
                    BdfList[info.DisplayID.BDFInfo]++;
                }
            }

            // Expects at least one requested slave; with none the dictionary is empty and Max
            // throws InvalidOperationException.
            if (BdfList.Values.Max() > S_.MultiVPU4.CurrentLocalDisplaySupport.Requested)
            {
                VELVIVEX.LOG.Foundation.Communications.CallMOM(Start_Name, EEU_NAME, "localdisplay_block");
                return true;
            }
            return false;
        }

        #region APP_PROFILE
        		//Old DEM
		private int GetCFModeNonAppProfileFromRegistry()
		{
		    // Reads the three properties and derives the app-profile feature state. It returns 0
		    // without reading when the interface is missing or the OS type is not Win10 or
		    // Win10X64; otherwise it returns the Get code, which does not stop the parsing below.
		    int retCode = 0;
			// Make runs first so values left from an earlier read are gone and empty strings mean
			// the driver returned nothing.
			Make();
            PropertySetting[] thisProperties = aL[0].FeatureList[0].PropertyList;
		    if (IDEMDriverSettings1010_ != null)
		    {
				if (Utilities.OSVersion == Utilities.OSType.Win10X64 || Utilities.OSVersion == Utilities.OSType.Win10)
				{
		        	retCode = IDEMDriverSettings1010_.Get(this.Adapter.SAdapter.Index, BDF_, aL);
					int prop2Value = 0;
					// An empty read-only value counts as 0, so the feature is only turned off when
					// that property holds a nonzero number; Convert.ToInt32 throws on non-numeric
					// text.
					if (!String.IsNullOrEmpty(thisProperties[1].ReadOnly.PropertyValue))
					{
						 prop2Value = Convert.ToInt32(thisProperties[1].ReadOnly.PropertyValue);
					}
					if (prop2Value == 0)
					{ //It is headfull MVPU4 case
						int defValue = 0;
						bool hasDefValue = false;
						// Only the value "1" means on; any other number parses to off. A default
						// that fails to parse falls back to off and does not count as present.
						if (!String.IsNullOrEmpty(thisProperties[2].ReadOnly.PropertyValue) &&
							int.TryParse(thisProperties[2].ReadOnly.PropertyValue, out defValue))
						{
							hasDefValue = true;
							defaultCFModeNonAppProfileState_.SetValue(1 == defValue);
						}
						else
						{ // as for old demis don't support default value reading even it returns SUCCESS, so set default to false first
							defaultCFModeNonAppProfileState_.SetValue(false);
						}
						int val = 0;
						// When the current value parses, it wins and the feature is made supported
						// and available, whatever the default held.
						if (!String.IsNullOrEmpty(thisProperties[0].WriteRead.PropertyValue) &&
							int.TryParse(thisProperties[0].WriteRead.PropertyValue, out val))
						{
							currentCFModeNonAppProfileState_.SetValue(1 == val);
							SetFeatureSupport(QuadFeatureID.MultiVPU4AppProfile, true);   // if retCode == 0, it is a mvpu4 case
							SetFeatureAvailable(QuadFeatureID.MultiVPU4AppProfile, true);
						}
						else if (hasDefValue)
						{ // current value read fail, sync from default
							currentCFModeNonAppProfileState_.SetValue(S_.MultiVPU4AppProfile.CFModeNonAppProfileState.Default);
							S_.MultiVPU4AppProfile.CFModeNonAppProfileState.Requested = S_.MultiVPU4AppProfile.CFModeNonAppProfileState.Default;
							SetFeatureSupport(QuadFeatureID.MultiVPU4AppProfile, true);   // if retCode == 0, it is a mvpu4 case
							SetFeatureAvailable(QuadFeatureID.MultiVPU4AppProfile, true);
							SetCFModeNonAppProfileToRegistry();
						}
						else
						{ // current value and default value read fail, keep disable this profile feature
							SetFeatureSupport(QuadFeatureID.MultiVPU4AppProfile, false);
							SetFeatureAvailable(QuadFeatureID.MultiVPU4AppProfile, false);
						}
					}
					else
					{
						SetFeatureSupport(QuadFeatureID.MultiVPU4AppProfile, false);
						SetFeatureAvailable(QuadFeatureID.MultiVPU4AppProfile, false);
					}
				}
		    }

            // The code of the Get call, or 0 when no read was made.
            return retCode;
		}
				//Old DEM
				private int SetCFModeNonAppProfileToRegistry()
		{
			// Writes "1" or "0" from the requested state into the writable property; it returns -1
			// when the OS type is not Win10 or Win10X64 or the interface is missing.
			int retCode = -1;
			if (Utilities.OSVersion == Utilities.OSType.Win10X64 || Utilities.OSVersion == Utilities.OSType.Win10)
			{
				// Make resets all three properties, so the Set call carries only the writable
				// value, leaving the read-only ones empty.
				this.Make();

				PropertySetting[] thisProperties = aL[0].FeatureList[0].PropertyList;

				thisProperties[0].WriteRead.PropertyValue = S_.MultiVPU4AppProfile.CFModeNonAppProfileState.Requested == true ? "1" : "0";
				if (IDEMDriverSettings1010_ != null)
				{
					retCode = IDEMDriverSettings1010_.Set(this.Adapter.SAdapter.Index, BDF_, aL);
				}
			}
			return retCode;
		}
        #endregion
            
		//Old DEM
		private int GetQuadVPUInfoGenericFromDriverWrap(ref QuadVPUInfoStruct quadVPUInfo)
		{
			// Routes to the local GetQuadVPUInfo when NullDriver is set, otherwise to the driver
			// interface; -1 means neither was available.
			int retVal = -1;

		    if (NullDriver || IDEMQuadVPUSettings_ != null)
		    {
			    retVal = NullDriver ?
				GetQuadVPUInfo(this.Adapter.SAdapter.Index, string.Empty, ref quadVPUInfo) :
				IDEMQuadVPUSettings_.GetQuadVPUInfo(this.Adapter.SAdapter.Index, string.Empty, ref quadVPUInfo);
		    }

			return retVal;
		}

        //Old DEM
        private int GetQuadVPUStateInfoFromDriverWrap(List<int> demSlaveIndexList, ref SlaveComboStruct oneDEMSlaveCombInfo)
        {
            // Same routing as the generic wrapper. The struct is passed by ref, so the callee may
            // replace it entirely or edit it in place.
            int retVal = -1;

            if (NullDriver || IDEMQuadVPUSettings_ != null)
            {
                retVal = NullDriver ?
                GetQuadVPUStateInfo(this.Adapter.SAdapter.Index, string.Empty, demSlaveIndexList, ref oneDEMSlaveCombInfo) :
                IDEMQuadVPUSettings_.GetQuadVPUStateInfo(this.Adapter.SAdapter.Index, string.Empty, demSlaveIndexList, ref oneDEMSlaveCombInfo);
            }

            return retVal;
        }

        //Old DEM
        private int SetQuadVPUInfoToDriverWrap(bool enableMVPU, List<int> demSlaveIndexList)
        {
            // With NullDriver the local SetQuadVPU answers 0 without doing anything, so the apply
            // path still counts as successful.
            int retVal = -1;

            if (NullDriver || IDEMQuadVPUSettings_ != null)
            {
                retVal = NullDriver ?
                SetQuadVPU(this.Adapter.SAdapter.Index, string.Empty, enableMVPU, demSlaveIndexList) :
                IDEMQuadVPUSettings_.SetQuadVPU(this.Adapter.SAdapter.Index, string.Empty, enableMVPU, demSlaveIndexList);
            }

            return retVal;
        }

        /// <summary>
        /// Linear search of the caste's adapters; it returns an empty string when no adapter has
        /// the index.
        /// </summary>
        private string GetUDID(int demAdapterIndex)
        {
            string udid = string.Empty;

            SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();

            foreach (SAdapter sa in sAdapters)
            {
                if (sa.Index == demAdapterIndex)
                {
                    udid = sa.UDID;

                    break;
                }
            }

            return udid;
        }

        /// <summary>
        /// Order-sensitive equality that returns false when either list is null. Example: 1,2
        /// against 2,1 is false; two empty lists are equal.
        /// </summary>
        private bool IntListEqual(List<int> A, List<int> B)
		{
			bool returnValue = false;

			if (A != null &&
				B != null)
			{
				returnValue = (A.Count == B.Count);

				if (returnValue)
				{
					for (int i = 0; i < A.Count; i++)
					{
						returnValue = (A[i] == B[i]);

						if (!returnValue)
						{
							break;
						}
					}
				}
			}

			return returnValue;
		}
        //Old DEM
		private int GetQuadVPUInfo(int demAdapterIndex, string masterUDID, ref QuadVPUInfoStruct quadVPUInfo)
		{
			// Builds three fixed combinations from GetAdapterList: three adapters (supported, code
			// 0), the first two (not supported), and the first one (supported). The first also
			// fills the summary fields.
			int retVal = 0;

			int[] adpterArray = GetAdapterList(demAdapterIndex);

		    quadVPUInfo.PossibleSlaveCombinations = new List<SlaveComboStruct>();

			SlaveComboStruct slaveCombInfo = new SlaveComboStruct();
			slaveCombInfo.AdapterIndexList = new List<int>();
			slaveCombInfo.AdapterIndexList.Add(adpterArray[0]);
			slaveCombInfo.AdapterIndexList.Add(adpterArray[1]);
			slaveCombInfo.AdapterIndexList.Add(adpterArray[2]);
			slaveCombInfo.SubErrorCode = 0;
			slaveCombInfo.SubState = false;
			slaveCombInfo.SubSupported = true;

			quadVPUInfo.PossibleSlaveCombinations.Add(slaveCombInfo);

			//set the current MVPUAdapterlsit state
			quadVPUInfo.CurrentSlaveIndexList = new List<int>(slaveCombInfo.AdapterIndexList);
			quadVPUInfo.ErrorCode = slaveCombInfo.SubErrorCode;

			quadVPUInfo.CurrentState = slaveCombInfo.SubState;

			quadVPUInfo.Supported = slaveCombInfo.SubSupported;
			//polulate a next slaveCombInfo slave combination for testing
			slaveCombInfo = new SlaveComboStruct();
			slaveCombInfo.AdapterIndexList = new List<int>();
			slaveCombInfo.AdapterIndexList.Add(adpterArray[0]);
			slaveCombInfo.AdapterIndexList.Add(adpterArray[1]);

			slaveCombInfo.SubErrorCode = 64;
			slaveCombInfo.SubState = false;
			slaveCombInfo.SubSupported = false;

			quadVPUInfo.PossibleSlaveCombinations.Add(slaveCombInfo);

			slaveCombInfo = new SlaveComboStruct();
			slaveCombInfo.AdapterIndexList = new List<int>();
			slaveCombInfo.AdapterIndexList.Add(adpterArray[0]);

			slaveCombInfo.SubErrorCode = 64;
			slaveCombInfo.SubState = false;
			slaveCombInfo.SubSupported = true;

			quadVPUInfo.PossibleSlaveCombinations.Add(slaveCombInfo);

			return retVal;
		}

        //Old DEM
        private int GetQuadVPUStateInfo(int demAdapterIndex, string masterUDID, List<int> slaveIndexList,
                                        ref SlaveComboStruct oneSlaveCombInfo)
        {
            // Answers by slave count only. Counts of 3, 2 and 1 set fixed contents from
            // GetAdapterList; any other count leaves the struct as passed and still returns 0.
            int retVal = 0;
            int[] adpterArray = GetAdapterList(demAdapterIndex);

            if (3 == slaveIndexList.Count)
            {
                oneSlaveCombInfo.AdapterIndexList = new List<int>();
                oneSlaveCombInfo.AdapterIndexList.Add(adpterArray[0]);
                oneSlaveCombInfo.AdapterIndexList.Add(adpterArray[1]);
                oneSlaveCombInfo.AdapterIndexList.Add(adpterArray[2]);
                oneSlaveCombInfo.SubErrorCode = 0;
                oneSlaveCombInfo.SubState = false;
                oneSlaveCombInfo.SubSupported = true;
            }
            else if (2 == slaveIndexList.Count)
            {
                oneSlaveCombInfo = new SlaveComboStruct();
                oneSlaveCombInfo.AdapterIndexList = new List<int>();
                oneSlaveCombInfo.AdapterIndexList.Add(adpterArray[0]);
                oneSlaveCombInfo.AdapterIndexList.Add(adpterArray[1]);

                oneSlaveCombInfo.SubErrorCode = 64;

                oneSlaveCombInfo.SubState = false;
                oneSlaveCombInfo.SubSupported = false;
            }
            else if (1 == slaveIndexList.Count)
            {
                oneSlaveCombInfo = new SlaveComboStruct();
                oneSlaveCombInfo.AdapterIndexList = new List<int>();
                oneSlaveCombInfo.AdapterIndexList.Add(adpterArray[0]);
                oneSlaveCombInfo.SubErrorCode = 64;
                oneSlaveCombInfo.SubState = false;
                oneSlaveCombInfo.SubSupported = true;
            }
            return retVal;
        }
        //Old DEM
        private int SetQuadVPU(int demAdapterIndex, string masterUDID, bool enableMVPU, List<int> demSlaveIndexList)
		{
			// Always reports success and changes nothing.
			int retVal = 0;

			return retVal;
		}

		/// <summary>
		/// Returns up to three adapter indexes other than demAdapterIndex, in caste order. Unfilled
		/// slots keep the starting 1, 2, 3. Example: adapters 0 to 4 with index 1 give 0, 2, 3;
		/// adapters 0 and 1 with index 0 give 1, 2, 3.
		/// </summary>
		private int[] GetAdapterList(int demAdapterIndex)
		{
			int[] retArray = { 1, 2, 3 };

            SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();

            int index = 0;
		    foreach (SAdapter sa in sAdapters)
		    {
		        if (sa.Index != demAdapterIndex)
		        {
		            retArray[index] = sa.Index;
		            if (index >= 2)
		            {
		                 break;
		            }
					index++;
		        }
		    }
		    return retArray;
		}
        #region Feature Status Set Funtions 
        /// <summary>
        /// Each feature starts available if the adapter supports it, with access checked under this
        /// aspect's name. On OS types other than Win10 and Win10X64 the app-profile feature is then
        /// turned off.
        /// </summary>
        private void InitializeFeatureUsability()
        {
            for (int i = 0; i < FeatureUsabilityObject_.Length; i++)
            {
                Usability usability = new Usability(true);
                usability.Supported = IGraphicsAdapter.Supported(FeatureName_[i]);
                usability.Accessible = IGraphicsAdapter.Accessible(SQuad.AspectName, FeatureName_[i]);
                usability.Available = usability.Supported;
                UpdateOneUsability(FeatureUsabilityObject_[i], usability);

            }

			if (Utilities.OSVersion != Utilities.OSType.Win10X64 && Utilities.OSVersion != Utilities.OSType.Win10)
			{
				SetFeatureSupport(QuadFeatureID.MultiVPU4AppProfile,false);
				SetFeatureAvailable(QuadFeatureID.MultiVPU4AppProfile,false);
			}

		}

		/// <summary>
		/// Support is forced false while the headless hide flag is set; SetFeatureSupport also
		/// requires the adapter's support.
		/// </summary>
		private void SetMultiVPUSupport(bool supported)
		{
			SetFeatureSupport(QuadFeatureID.MultiVPU4Info, supported && !HideMultiVPU4InfoForHeadless_);
		}

		private void SetMultiVPUAvailble(bool available)
		{
			SetFeatureAvailable(QuadFeatureID.MultiVPU4Info, available && !HideMultiVPU4InfoForHeadless_);
		}

		/// <summary>
		/// Does nothing when availability already matches, which keeps UpdateOtherMVPUAvailability
		/// from sending repeated notifications to other aspects.
		/// </summary>
		public void ChangeAspectAvailable(bool available)
		{
			if (UsabilityAspect_.Value.Value.Available != available)
			{
				UsabilityAspect_.SetValue(this.UpdateUsability(available,
					this.IGraphicsAdapter_.Supported(SQuad.AspectName),
					this.IGraphicsAdapter_.Accessible(SQuad.AspectName)));

				HasChanges.Dirty = true;
				this.ChangeAndNotify();
			}
		}

		/// <summary>
		/// The object must be a Secured&lt;Usability, Value_Usability&gt;; anything else throws
		/// InvalidCastException.
		/// </summary>
		private void UpdateOneUsability(object obj, Usability usabilityInput)
        {
            Secured<Usability, Value_Usability> thisUsability = (Secured<Usability, Value_Usability>)obj;

            thisUsability.SetValue(usabilityInput);
        }

        /// <summary>
        /// A feature can only be supported if the adapter supports its name, so passing true cannot
        /// override the adapter.
        /// </summary>
        private void SetFeatureSupport(QuadFeatureID featureID, bool supported)
        {
            supported = supported && IGraphicsAdapter.Supported(FeatureName_[(int)featureID]);
            SetFeatureStatus(featureID, true, supported);
        }

        private void SetFeatureAvailable(QuadFeatureID featureID, bool available)
        {
            SetFeatureStatus(featureID, false, available);
        }

        /// <summary>
        /// Read-modify-write of one flag: it takes the stored usability, changes Supported or
        /// Available, and stores it back so the other fields are kept.
        /// </summary>
        private void SetFeatureStatus(QuadFeatureID featureID, bool isSupportedItem, bool status)
        {
            Usability usability = new Usability(true);
			usability = ((Secured<Usability, Value_Usability>)FeatureUsabilityObject_[(int)featureID]).Value.Value;
            if (isSupportedItem)
            {
                usability.Supported = status;
            }
            else
            {
                usability.Available = status;
            }
            UpdateOneUsability(FeatureUsabilityObject_[(int)featureID], usability);

        }

		/// <summary>
		/// Packs the three flags into a fresh Usability; the constructor argument is overwritten by
		/// Available.
		/// </summary>
		private Usability UpdateUsability(bool available, bool supported, Privilege accessible)
		{
			Usability result = new Usability(true);

			result.Available = available;
			result.Supported = supported;
			result.Accessible = accessible;

			return result;
		}

		/// <summary>
		/// True only when every bit of CIMVPUSTATE_DUALDISPLAYSALLOWED is set in the current status
		/// code.
		/// </summary>
		private bool IsDualViewSupport()
		{
			if ((S_.MultiVPU4.StatusCode.Current & SQuad.CIMVPUSTATE_DUALDISPLAYSALLOWED) != SQuad.CIMVPUSTATE_DUALDISPLAYSALLOWED)
			{
				return false;
			}

			return true;
		}

       
        #endregion

        /// <summary>
        /// Returns the first associated adapter only when adapterIndex is the adapter's own index;
        /// otherwise, or with no associated adapters, it returns -1.
        /// </summary>
        private int GetCousinAdapterIndex(SGraphicsAdapter sga, int adapterIndex)
        {
            int cousinAdapterIndex = -1;
            int[] cousins = sga.GetAssociatedAllAdapters();
            if (adapterIndex == sga.Index)
            {
                if (cousins.Length > 0)
                {
                    cousinAdapterIndex = cousins[0];
                }
            }
            else //hostAdapterIndex is the cousin index of the current adapter
            {
                adapterIndex = sga.Index;
            }
            return cousinAdapterIndex;
        }
        //if this controller is the primary desktop and already used to MVPU with another desktop,
        //then do not allow to update crossfire info and set primary again,otherwise  the crossfire info may not update in time.
        private bool NeedTochangeTheAdpterToPrimaryDesktop(SGraphicsAdapter sga, int MVPUAdapterIndex)
        {
            // Returns false when the master is already the primary desktop. Otherwise it looks at
            // other active adapters' aspects that are on and chained to the primary. If any
            // exists, it returns whether one of this request's slaves is in such a chain; if none
            // exists, it returns true.
            bool retVal = false;

            retVal = IsThisDriverPrimaryDesktop(MVPUAdapterIndex);

            bool IsFromOtherDesktop = false;
            bool hasFoundMVPUforPrimaryDesktop = false;
            if (!retVal)
            {
                SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();
                int adapterIndex = this.Adapter.SAdapter.Index;
                int cousinAdapterIndex = GetCousinAdapterIndex(sga, adapterIndex);

                foreach (SAdapter sa in sAdapters)
                {
                    if (sa.Active &&
                        sa.Index != adapterIndex &&
                        sa.Index != cousinAdapterIndex)
                    {
                        RTAdapter rta = Adapter.Caste.AdapterList[sa.Index] as RTAdapter;
                        int primaryAdapterIndex = IGraphicsCaste.GetPrimary();

                        if (rta != null)
                        {
                            RTAspect[] ras = rta.FindRTAspects(SQuad.AspectName);
                            foreach (RTAspect ra in ras)
                            {
                                if (ra != null)
                                {
                                    SQuad ratempS = (SQuad)((BaseRuntime)ra).Get();
                                    if (ratempS.MultiVPU4.MVPUState.Current == true)
                                    {
                                        MVPUAdapterListStruct mvpuListStruct = ratempS.MultiVPU4.SelectedSlaveList.Current;
                                        List<int> indexlist = mvpuListStruct.AdapterIndexList;
                                        int otherMasterIndex = ratempS.MasterAdapterIndex;
                                        int tempotherCousinAdapterIndex = GetCousinAdapterIndex(IGraphicsCaste.GetSAdapter(otherMasterIndex) as SGraphicsAdapter, otherMasterIndex);

                                        if (otherMasterIndex == primaryAdapterIndex || tempotherCousinAdapterIndex == primaryAdapterIndex)
                                        {
                                            IsFromOtherDesktop = true;

                                            for (int i = 0; i < S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList.Count; i++)
                                            {
                                                if (otherMasterIndex == S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList[i] ||
                                                    tempotherCousinAdapterIndex == S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList[i])
                                                {
                                                    hasFoundMVPUforPrimaryDesktop = true;
                                                    break;
                                                }

                                                for (int j = 0; j < ratempS.MultiVPU4.SelectedSlaveList.Current.AdapterIndexList.Count; j++)
                                                {
                                                    otherMasterIndex = ratempS.MultiVPU4.SelectedSlaveList.Current.AdapterIndexList[j];
                                                    tempotherCousinAdapterIndex = GetCousinAdapterIndex(IGraphicsCaste.GetSAdapter(otherMasterIndex) as SGraphicsAdapter, otherMasterIndex);

                                                    if (otherMasterIndex == S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList[i] ||
                                                        tempotherCousinAdapterIndex == S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList[i])
                                                    {
                                                        hasFoundMVPUforPrimaryDesktop = true;
                                                        break;
                                                    }
                                                }

                                                if (hasFoundMVPUforPrimaryDesktop)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                return false;
            }


            if (IsFromOtherDesktop)
            {
                return hasFoundMVPUforPrimaryDesktop;
            }
            else
            {
                return true;
            }
           
        } 
	

        /// <summary>
        /// Sets availability on the aspects of every active adapter outside this one and its
        /// enabled cousins. It does nothing once DoDestroy has cleared IGraphicsCaste_.
        /// </summary>
        private void UpdateOtherMVPUAvailability(bool otherMVPUNotAvailable)
        {
            if (IGraphicsCaste_ == null)
            {
                return;
            }

            SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();
            int AdapterIndex = this.Adapter.SAdapter.Index;
            SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(AdapterIndex) as SGraphicsAdapter;
            List<int> cousins = null;

            // With no enabled cousins, the fallback may add -1, which matches no adapter index and
            // so excludes nothing extra.
            IGraphicsCaste_.GetEnabledCousins(AdapterIndex,out cousins);
            if (cousins.Count == 0)
            {
                cousins.Add(GetCousinAdapterIndex(sga, AdapterIndex));
            }

            foreach (SAdapter sa in sAdapters)
            {
                if (sa.Active &&
                    sa.Index != AdapterIndex &&
                    !cousins.Contains(sa.Index))
                {
                    RTAdapter rta = Adapter.Caste.AdapterList[sa.Index] as RTAdapter;
                    if (rta != null)
                    {
                        RTAspect[] ras = rta.FindRTAspects(SQuad.AspectName);
                        foreach (RTAspect ra in ras)
                        {
                            if (ra != null)
                            {
                                ((RT_MultiVPU4)ra).ChangeAspectAvailable(otherMVPUNotAvailable);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the display mapped to the controller that the index owns, slot 0 or slot 1; an
        /// index matching neither controller gives false.
        /// </summary>
        private bool IsDisplayMVPUValidForTheDriver(SGraphicsAdapter sga, int adapterIndex)
        {
            bool checkResult = false;
            if (adapterIndex == sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex))
                {
                    checkResult = true;
                }
            }
            else if (adapterIndex == sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1])
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex))
                {
                    checkResult = true;
                }

            }

            return checkResult;
        }

        /// <summary>
        /// Same check by controller position, 0 or 1; any other value gives false.
        /// </summary>
        private bool IsDisplayMVPUValidForTheController(SGraphicsAdapter sga, int controllerIndex)
        {
            bool checkResult = false;
            if (controllerIndex == 0)
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex))
                {
                    checkResult = true;
                }
            }
            else if (controllerIndex == 1)
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex))
                {
                    checkResult = true;
                }

            }

            return checkResult;
        }

        /// <summary>
        /// True only when the index owns controller slot 0.
        /// </summary>
        private bool IsMappedToPrimaryController(SGraphicsAdapter sga, int theFirstDriverAdapterIndex)
        {
            if (theFirstDriverAdapterIndex != sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares against the caste's primary adapter index at the time of the call.
        /// </summary>
        private bool IsThisDriverPrimaryDesktop(int adapterIndex)
        {
            if (adapterIndex != IGraphicsCaste.GetPrimary())
            {
                return false;
            }

            return true;
        }

        #region Pick one valid display
        /// <summary>
        /// Tries the display mapped to controller 0, then controller 1, then any valid available
        /// display; it returns -1 if none qualifies.
        /// </summary>
        private int SelectOneValidDeviceIndexInOneDriver(DisplaysManagerInfo dmInfo)
        {
            int tempDisplayIndex = -1;

            GetMVPUValidDisplayIndex(dmInfo, 0, ref tempDisplayIndex);

            if (tempDisplayIndex == -1)
            {
                GetMVPUValidDisplayIndex(dmInfo, 1, ref tempDisplayIndex);
            }

            if (tempDisplayIndex == -1)
            {
                GetMVPUValidDisplayIndex(dmInfo, -1, ref tempDisplayIndex);
            }

            return tempDisplayIndex;
        }

        /// <summary>
        /// Tries this adapter's own controller first, then the other, then any valid display;
        /// disabledAdapterIndex receives the controller index of the adapter that does not carry
        /// the chosen display, or -1.
        /// </summary>
        private int SelectOneValidDeviceIndexInTwoDrivers(DisplaysManagerInfo dmInfo, int currentAdapterIndex, ref int disabledAdapterIndex)
        {
            int tempDisplayIndex = -1;
            disabledAdapterIndex = -1;
            if (currentAdapterIndex == dmInfo.ControllerDEMAdapterIndexList[0])
            {
                GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, 0, ref tempDisplayIndex, ref disabledAdapterIndex);

                if (tempDisplayIndex == -1)
                {
                    GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, 1, ref tempDisplayIndex, ref disabledAdapterIndex);
                }
            }
            else
            {
                GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, 1, ref tempDisplayIndex, ref disabledAdapterIndex);

                if (tempDisplayIndex == -1)
                {
                    GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, 0, ref tempDisplayIndex, ref disabledAdapterIndex);
                }
            }

            if (tempDisplayIndex == -1)
            {
                GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, -1, ref tempDisplayIndex, ref disabledAdapterIndex);
            }
         
            return tempDisplayIndex;
        }

        /// <summary>
        /// Passes 0 as the current adapter and discards the disabled index, so only the display
        /// index matters here.
        /// </summary>
        private void GetMVPUValidDisplayIndex(DisplaysManagerInfo dmInfo, int controllerIndex, ref int displayIndex)
        {
            int tempAdapterIndex = 0;
            int tempDisabledAdapterIndex = 0;
            GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, tempAdapterIndex, controllerIndex, ref displayIndex,ref tempDisabledAdapterIndex);
        }

        /// <summary>
        /// Controller 0 or 1 checks that slot's mapped display and names the other controller as
        /// disabled. Any other value takes the first valid available display and names whichever
        /// controller is not currentAdapterIndex. displayIndex is unchanged when nothing qualifies.
        /// </summary>
        private void GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(DisplaysManagerInfo dmInfo, int currentAdapterIndex, int controllerIndex, ref int displayIndex,ref int disabledAdapterIndex)
        {
            if (controllerIndex == 0)
            {
                if (IsMVPUValidDisplay(dmInfo, dmInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex))
                {
                    displayIndex = dmInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex;
                    disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[1];

                    return;
                }

            }
            else if (controllerIndex == 1)
            {
                if (IsMVPUValidDisplay(dmInfo, dmInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex))
                {
                    displayIndex = dmInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex;
                    disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[0];

                    return;
                }
            }
            else
            {
                if (GetOnePossibleValidMVPUDisplay(dmInfo, ref displayIndex))
                {
                    if (dmInfo.ControllerDEMAdapterIndexList[1] == currentAdapterIndex)
                    {
                        disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[0];
                    }
                    else
                    {
                        disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[1];
                    }

                }
            }
        }
    #endregion

        #region Base function for picking one valid display

        /// <summary>
        /// A display is valid only if it is in the available list, supports MVPU and has
        /// DisplayStatus set.
        /// </summary>
        private bool IsMVPUValidDisplay(DisplaysManagerInfo dmInfo, int displayIndex)
        {
            bool validDisplay = false;

            ReadOnlyCollection<DisplayInfo> availableDisplays = dmInfo.GetAvailableDisplays();

            for (int k = 0; k < availableDisplays.Count; k++)
            {
                if ((availableDisplays[k].DisplayIndex == displayIndex) &&
                    availableDisplays[k].MVPUSupported && availableDisplays[k].DisplayStatus)
                {
                    validDisplay = true;
                    break;
                }
            }

            return validDisplay;
        }

        /// <summary>
        /// Takes the first available display that supports MVPU and has DisplayStatus set; the
        /// result depends on the list order.
        /// </summary>
        private bool GetOnePossibleValidMVPUDisplay(DisplaysManagerInfo dmInfo, ref int displayIndexNew)
        {
            bool checkResult = false;
            ReadOnlyCollection<DisplayInfo> availableDisplays = dmInfo.GetAvailableDisplays();
            for (int k = 0; k < availableDisplays.Count; k++)
            {
                if (availableDisplays[k].MVPUSupported && availableDisplays[k].DisplayStatus)
                {
                    checkResult = true;
                    displayIndexNew = availableDisplays[k].DisplayIndex;
                    break;
                }
            }

            return checkResult;
        }
        #endregion

        /// <summary>
        /// When the stored key reads true, it clears the key and, if the feature is off but a
        /// current slave list exists, requests that list with the feature on. It then puts and
        /// applies the request and returns true. The key is cleared even when no enable happens.
        /// </summary>
        private bool EnableMVPUIfNeeded()
        {
            bool result = false;

            SQuad SAspect = (SQuad)(DoGet());
			if (Services.TRUE(Settings.ReadSetting(RegLocation_, InstallEnableKey)))
            {
				Settings.WriteSetting(RegLocation_, InstallEnableKey, Boolean.FalseString);

                if (!SAspect.MultiVPU4.MVPUState.Current)
                {
                    if (SAspect.MultiVPU4.SelectedSlaveList.Current.AdapterIndexList.Count > 0)
                    {
                        SAspect.MultiVPU4.SelectedSlaveList.Requested = SAspect.MultiVPU4.SelectedSlaveList.Current;
                        SAspect.MultiVPU4.MVPUState.Requested = true;
                        
                        // Put and Apply run on a copy from DoGet, so the request reaches S_
                        // through DoPut like any client request.
                        Put(SAspect);
                        ((IComponent)IRTComponent).Apply();
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Read by other instances in OtherMVPUChainEnabled to see whether their driver has the
        /// feature on.
        /// </summary>
        public bool GetCurrentMVPUState()
        {
            return S_.MultiVPU4.MVPUState.Current;
        }

        #region Choose Primary Display
        /// <summary>
        /// Picks the adapter whose display should lead. With no enabled cousins it is this adapter.
        /// If this adapter or a cousin is the primary desktop, that primary is preferred when it
        /// has a valid display, then others. Otherwise this adapter comes first, then the cousins
        /// in order. The result is -1 when nothing has a valid display.
        /// </summary>
        private int GetMVPUAdapterIndexForRT_N(SGraphicsAdapter sga)
        {
            int resultedMVPUAdapterIndex = -1;

            List<int> cousins = null;
            int retVal= IGraphicsCaste.GetEnabledCousins(sga.Index, out cousins);

            // The return value is used as the count of cousins in the loops below, so it must not
            // exceed the list's length.
            if (retVal <= 0) // no cousin, return the current one
            {
                resultedMVPUAdapterIndex = sga.Index;
            }
            else
            {
                bool NeedtoSelectedOtherPrimaryDeskTop = false;
                if (IsThisDriverPrimaryDesktop(sga.Index))
                {
                    NeedtoSelectedOtherPrimaryDeskTop = true;
                    if (IsDisplayMVPUValidForTheDriverForRT_N(sga, sga.Index))
                    {
                        resultedMVPUAdapterIndex = sga.Index;
                    }
                    else
                    {
                        for (int i = 0; i < retVal; i++)
                        {
                            SGraphicsAdapter sga2 = IGraphicsCaste_.GetSAdapter(cousins[i]) as SGraphicsAdapter;
                            if (IsDisplayMVPUValidForTheDriverForRT_N(sga2, cousins[i]))
                            {
                                resultedMVPUAdapterIndex = cousins[i];
                                break;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < retVal; i++)
                    {
                        if (IsThisDriverPrimaryDesktop(cousins[i]))
                        {
                            NeedtoSelectedOtherPrimaryDeskTop = true;
                            SGraphicsAdapter sga2 = IGraphicsCaste_.GetSAdapter(cousins[i]) as SGraphicsAdapter;
                            if (IsDisplayMVPUValidForTheDriverForRT_N(sga2, cousins[i]))
                            {
                                resultedMVPUAdapterIndex = cousins[i];
                                break;
                            }
                        }
                    }

                    if (NeedtoSelectedOtherPrimaryDeskTop && resultedMVPUAdapterIndex==-1 &&
                        IsDisplayMVPUValidForTheDriverForRT_N(sga, sga.Index))
                    {
                        resultedMVPUAdapterIndex = sga.Index;
                    }
                }

                // This branch runs only when neither this adapter nor any cousin is the primary
                // desktop. Example: cousins 3 and 4, neither primary, this adapter with no valid
                // display, cousin 4 valid, so the result is 4.
                if (!NeedtoSelectedOtherPrimaryDeskTop)
                {
                    if (IsDisplayMVPUValidForTheDriverForRT_N(sga, sga.Index))
                    {
                        resultedMVPUAdapterIndex = sga.Index;
                    }
                    else
                    {
                        for (int i = 0; i < retVal; i++)
                        {
                            SGraphicsAdapter sga2 = IGraphicsCaste_.GetSAdapter(cousins[i]) as SGraphicsAdapter;
                            if (IsDisplayMVPUValidForTheDriverForRT_N(sga2, cousins[i]))
                            {
                                resultedMVPUAdapterIndex = cousins[i];
                                break;
                            }
                        }
                    }
                }
            }
            return resultedMVPUAdapterIndex;


        }
   		/// <summary>
   		/// The position of the index in the controller list selects the DisplayIDList entry to
   		/// check, so the requested mapping must have at least as many entries as the controller
   		/// list.
   		/// </summary>
   		private bool IsDisplayMVPUValidForTheDriverForRT_N(SGraphicsAdapter sga, int adapterIndex)
        {
            bool checkResult = false;
			if (sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList.Count > 0)
			{
				for(int i=0; i< sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList.Count; i++)
				{
					if (adapterIndex == sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[i])
					{
						if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[i].DisplayIndex))
						{
							checkResult = true;
							break;
						}
					}
				}
			}
            return checkResult;
        }

        //if this controller is the primary desktop and already used to MVPU with another desktop,
        //then do not allow to update crossfire info and set primary again,otherwise  the crossfire info may not update in time.
        private bool NeedTochangeTheAdpterToPrimaryDesktopForRT_N(SGraphicsAdapter sga, int MVPUAdapterIndex)
        {
            // Same decision as NeedTochangeTheAdpterToPrimaryDesktop, but chains are described by
            // enabled-cousin lists, with the first associated adapter as fallback, instead of one
            // cousin index.
            bool retVal = false;

            retVal = IsThisDriverPrimaryDesktop(MVPUAdapterIndex);

            bool IsFromOtherDesktop = false;
            bool hasFoundMVPUforPrimaryDesktop = false;
            if (!retVal)
            {
                SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();
                int adapterIndex = this.Adapter.SAdapter.Index;
                List<int> cousins = null;
                 // The out list is used without checking the return value, so GetEnabledCousins
                 // must always return a list.
                 IGraphicsCaste_.GetEnabledCousins(adapterIndex, out cousins);

                 if (cousins.Count == 0)
                 {
                     cousins.Add(GetCousinAdapterIndex(sga, adapterIndex));
                 }

                foreach (SAdapter sa in sAdapters)
                {
                    if (sa.Active &&
                       sa.Index != adapterIndex &&
                       !cousins.Contains(sa.Index))
                    {
                        RTAdapter rta = Adapter.Caste.AdapterList[sa.Index] as RTAdapter;
                        int primaryAdapterIndex = IGraphicsCaste.GetPrimary();

                        if (rta != null)
                        {
                            RTAspect[] ras = rta.FindRTAspects(SQuad.AspectName);
                            foreach (RTAspect ra in ras)
                            {
                                if (ra != null)
                                {
                                    SQuad ratempS = (SQuad)((BaseRuntime)ra).Get();
                                    if (ratempS.MultiVPU4.MVPUState.Current == true)
                                    {
                                        MVPUAdapterListStruct mvpuListStruct = ratempS.MultiVPU4.SelectedSlaveList.Current;
                                        List<int> indexlist = mvpuListStruct.AdapterIndexList;
                                        int otherMasterIndex = ratempS.MasterAdapterIndex;
                                        List<int> tempotherCousins = null;
                                        IGraphicsCaste_.GetEnabledCousins(otherMasterIndex, out tempotherCousins);
                                        if (tempotherCousins.Count == 0)
                                        {
                                            tempotherCousins.Add(GetCousinAdapterIndex(IGraphicsCaste.GetSAdapter(otherMasterIndex) as SGraphicsAdapter, otherMasterIndex));
                                        }

                                        if (otherMasterIndex == primaryAdapterIndex || (tempotherCousins.Contains(primaryAdapterIndex)))
                                        {
                                            IsFromOtherDesktop = true;

                                            for (int i = 0; i < S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList.Count; i++)
                                            {
                                                if ((otherMasterIndex == S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList[i] ||
                                                    tempotherCousins.Contains(S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList[i])))
                                                {
                                                    hasFoundMVPUforPrimaryDesktop = true;
                                                    break;
                                                }

                                                for (int j = 0; j < ratempS.MultiVPU4.SelectedSlaveList.Current.AdapterIndexList.Count; j++)
                                                {
                                                    otherMasterIndex = ratempS.MultiVPU4.SelectedSlaveList.Current.AdapterIndexList[j];
                                                    IGraphicsCaste_.GetEnabledCousins(otherMasterIndex, out tempotherCousins);
                                                    if (tempotherCousins.Count == 0)
                                                    {
                                                        tempotherCousins.Add(GetCousinAdapterIndex(IGraphicsCaste.GetSAdapter(otherMasterIndex) as SGraphicsAdapter, otherMasterIndex));
                                                    }

                                                    if (otherMasterIndex == S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList[i] ||
                                                        tempotherCousins.Contains(S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList[i]))
                                                    {
                                                        hasFoundMVPUforPrimaryDesktop = true;
                                                        break;
                                                    }
                                                }

                                                if (hasFoundMVPUforPrimaryDesktop)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                return false;
            }


            if (IsFromOtherDesktop)
            {
                return hasFoundMVPUforPrimaryDesktop;
            }
            else
            {
                return true;
            }

        } 
	
       
  /// <summary>
  /// Prefers the first entry of the requested mapping whose display is valid, which keeps an
  /// already mapped display where possible. Otherwise it takes any valid available display, or
  /// returns -1.
  /// </summary>
  private int SelectOneValidDeviceIndexInOneDriverForRT_N(DisplaysManagerInfo dmInfo)
        {
            int tempDisplayIndex = -1;
            int adapterIndex = S_.MasterAdapterIndex;
            MapInfo mapinfo = dmInfo.Mapping.Control.Requested;
           
            //Get the master desktop current index if it is valid
            if (mapinfo.DisplayIDList.Count > 0)
            {
                for (int selectedMVPUIndex = 0; selectedMVPUIndex < dmInfo.Mapping.Control.Requested.DisplayIDList.Count; selectedMVPUIndex++)
                {
                    if (IsMVPUValidDisplay(dmInfo, dmInfo.Mapping.Control.Requested.DisplayIDList[selectedMVPUIndex].DisplayIndex))
                    {
                        MapInfo tempMapinfo = dmInfo.Mapping.Control.Requested;
                         tempDisplayIndex = tempMapinfo.DisplayIDList[selectedMVPUIndex].DisplayIndex;
                        break;
                    }
                }
            }

            if (tempDisplayIndex == -1)
            {
                GetOnePossibleValidMVPUDisplay(dmInfo, ref tempDisplayIndex);
            }

            return tempDisplayIndex;
        }


        /// <summary>
        /// Bounds-checked variant; an index past the end is silently ignored instead of throwing.
        /// </summary>
        private void SetDisplayIDListForRT_N(int displayIndex, int newDisplayIndex, ref DMInfo dmInfo)
        {
            if (displayIndex < dmInfo.MapInfo.DisplayIDList.Count)
            {
                DisplayIDInfo tempInfo = dmInfo.MapInfo.DisplayIDList[displayIndex];
                tempInfo.DisplayIndex = newDisplayIndex;
                dmInfo.MapInfo.DisplayIDList[displayIndex] = tempInfo;
            }
        }

        private void SetDisplayIDListForRT_N(int displayIndex, int newDisplayIndex, ref MapInfo mapInfo)
        {
            if (displayIndex < mapInfo.DisplayIDList.Count)
            {
                DisplayIDInfo tempInfo = mapInfo.DisplayIDList[displayIndex];
                tempInfo.DisplayIndex = newDisplayIndex;
                mapInfo.DisplayIDList[displayIndex] = tempInfo;
            }
        }



        /// <summary>
        /// Builds a display-manager request that puts a valid MVPU display in slot 0 of this
        /// adapter's mapping and queues it on the caste. It may also ask the caste to make the
        /// master the primary later. Nothing is applied here; the caste carries out both requests.
        /// </summary>
        private void UpdateMasterMappingForRT_N(int adapterIndex)
        {
            SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(adapterIndex) as SGraphicsAdapter;
            DMInfo dmInfo = null;

            List<DMInfo> tempDMInfos = new List<DMInfo>();
            int originalMasterAdapterIdx = S_.MasterAdapterIndex;
            bool needToChangePrimaryDesktoip = false;

            dmInfo = new DMInfo(originalMasterAdapterIdx, sga.OSAdapterIndex, sga.Present,
                sga.DisplaysManagerInfo.Active.Control.Requested, sga.DisplaysManagerInfo.Primary.Control.Requested,
                sga.DisplaysManagerInfo.Mode.Control.Requested, sga.DisplaysManagerInfo.Mapping.Control.Requested, false);

            // The request describes an active adapter, even if the current state differs.
            dmInfo.IsActive = true;

            List<int> cousins = null;
            int retVal =IGraphicsCaste.GetEnabledCousins(adapterIndex, out cousins);

			// Every slot starts cleared to -1, so slots the cases below do not refill stay empty
			// in the request.
			for (int i = 0; i < dmInfo.MapInfo.DisplayIDList.Count; i++)
			{
				SetDisplayIDListForRT_N(i, -1, ref dmInfo);
			}
			MapInfo tempMapinfo1 = sga.DisplaysManagerInfo.Mapping.Control.Requested;
			dmInfo.MapInfo.Manner = tempMapinfo1.Manner;

			dmInfo.ModeInfo.Orientation = Angle.OrientationRotation0;

            // With no enabled cousins and at most one mapped display, the request uses
            // not_extended instead of the current manner.
            if (retVal <= 0 && (dmInfo.MapInfo.DisplayIDList.Count <= 1))
            {
                dmInfo.MapInfo.Manner = Mannerism.not_extended;
            }

            //============= driver  does not support .for each sls, the sls could only be controlled by one adapter's primary flag.
            //when we design the MVPU2, we need to do that.
            //While, when we want to design the MVPU3, we have to do that
            //so for the sake of the universe design of SLS,  we need to add this tweak ...
            //Because we could not change both sls primary info together, we need to find the original primary one, and 
            //tweak the other one to the primary too.
            if (IGraphicsCaste.SetToPrimaryAvailable(originalMasterAdapterIdx))
            {
                // Only consulted when the caste says the master can be made primary; otherwise no
                // primary request is made.
                needToChangePrimaryDesktoip = NeedTochangeTheAdpterToPrimaryDesktopForRT_N(sga, originalMasterAdapterIdx);
            }
            //===============================================================

            int selectedAdapterIndex = -1;

 
            // Despite its name, this holds a display index taken from the master's mapping or its
            // available displays, or -1.
            selectedAdapterIndex = SelectOneValidDeviceIndexInOneDriverForRT_N(sga.DisplaysManagerInfo);

            bool hasAdaptedToPrimaryAdapter = false;

            // Already in slot 0. On Vista or later no request is queued for this case. Earlier
            // systems get the original mapping restored and queued.
            if (selectedAdapterIndex == tempMapinfo1.DisplayIDList[0].DisplayIndex)
            {
                hasAdaptedToPrimaryAdapter = true;
    
				if (!IGraphicsCaste.IsOSTypeVistaOrAbove())
				{
					SetDisplayIDListForRT_N(0, tempMapinfo1.DisplayIDList[0].DisplayIndex, ref dmInfo);
					for (int idx = 1; idx < tempMapinfo1.DisplayIDList.Count; idx++)
					{
						SetDisplayIDListForRT_N(idx, tempMapinfo1.DisplayIDList[idx].DisplayIndex, ref dmInfo);
					}

					tempDMInfos.Add(dmInfo);
				}   
            }
            else
            {
                //change the map 
                if (tempMapinfo1.DisplayIDList.Count > 1)
                {
                    // Example: mapping 5, 7, 9 with 9 selected gives 9, 7, 5, since slots from 1
                    // are copied back, slot 0 takes 9 and the old slot-0 display moves to slot 2.
                    for (int idx = 1; idx < tempMapinfo1.DisplayIDList.Count; idx++)
                    {
                        // When the selected display sits in another slot, it is swapped with
                        // slot 0 and the remaining slots keep their original displays.
                        if (selectedAdapterIndex == tempMapinfo1.DisplayIDList[idx].DisplayIndex)
                        {
                            hasAdaptedToPrimaryAdapter = true;
                            for (int k = 1; k < tempMapinfo1.DisplayIDList.Count; k++)
                            {
                                SetDisplayIDListForRT_N(k, tempMapinfo1.DisplayIDList[k].DisplayIndex, ref dmInfo);
                            }
                            SetDisplayIDListForRT_N(0, selectedAdapterIndex, ref dmInfo);
                            SetDisplayIDListForRT_N(idx, tempMapinfo1.DisplayIDList[0].DisplayIndex, ref dmInfo);
                            break;
                        }
                    }

                    if (hasAdaptedToPrimaryAdapter)
                    {
                        tempDMInfos.Add(dmInfo);
                    }
                }
            }

            

            // When no swap was made, the selected display is put in slot 0 and the request is
            // queued here.
            if (!hasAdaptedToPrimaryAdapter)
            {
                if (selectedAdapterIndex != -1)
                {
                    // Example: mapping 5, 7 with display 3 selected from outside the mapping gives
                    // 3, 7; the old slot-0 display is dropped. With -1 nothing is queued.
                    SetDisplayIDListForRT_N(0, selectedAdapterIndex, ref dmInfo);
                    for (int idx = 1; idx < tempMapinfo1.DisplayIDList.Count; idx++)
                    {
                        SetDisplayIDListForRT_N(idx, tempMapinfo1.DisplayIDList[idx].DisplayIndex, ref dmInfo);
                    }

                    tempDMInfos.Add(dmInfo);
                }

            }
           
            //============ the request multiple assign will not be handled in the function because of the apply time
            if (needToChangePrimaryDesktoip)
            {
                // The primary change is only requested here and runs later, at the caste's apply
                // time.
                IGraphicsCaste.RequestSetPrimaryLater(originalMasterAdapterIdx);
            }
           
            
            //the update request will be handled in the upper leve function,  in order to let the driver update to valid value.
            // btw, all above usually means there're some problems in the MVPU info driver provided.
            if (tempDMInfos.Count != 0)
            {
                // At most one DMInfo is queued, and only when the mapping was rebuilt.
                IGraphicsCaste.RequestDisplaysManagerMultipleAssign(tempDMInfos);
            }
        }
        #endregion
    }
}
