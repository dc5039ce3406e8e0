/*
 * Runs a graphics-aspect runtime object that reads, holds and writes the multi-adapter crossfire
 * state of one adapter. The static Check validates the adapter and its caste, builds the aspect,
 * and adds it to the adapter's aspect list. Only the first instance on the adapter runs the setup:
 * feature usability, a hot-plug driver event, and an initial refresh. A later instance shares the
 * first one's state object. A refresh reads slave-adapter combinations from the settings interface
 * into secured value holders, or from local fallbacks when that interface is absent. Client values
 * arrive through DoPut as requested values. DoApply defers the driver write to the caste's
 * post-apply callback, which only the master adapter subscribes to and which removes itself when
 * it runs.
 */
#pragma warning disable 1591

namespace VELVIVEX.CLI.Aspect.ALICrossfire.Graphics.Runtime
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using VELVIVEX.CLI.Aspect.ALICrossfire.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using SDisplaysManagerInfo = VELVIVEX.CLI.Caste.Graphics.Shared.DisplaysManagerInfo;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Foundation.Private;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;
    using VELVIVEX.ADL;

    using VELVIVEX.NEWAEM.Foundation;
    using VELVIVEX.AEM.Plugin.GD.Shared;

    ///////////////////////////////////////////////////////////////////////////
    // Class ALICrossfire
    ///////////////////////////////////////////////////////////////////////////
    internal sealed class RT_ALICrossfire : RT_GraphicsAspect
    {
        /// <summary>
        /// Check throws if the state object exposes a different number of features. This count
        /// matches the single entry in FeatureName_, FeatureUsabilityObject_ and ALIFeatureID.
        /// </summary>
        private static readonly int FeatureNumbers = 1;
        /// <summary>
        /// Name given to the driver event descriptor in RegisterGraphicsDriverEvent; when that
        /// event fires, GraphicsDriverEventHandler refreshes the aspect.
        /// </summary>
        private static readonly string HotPlugEventName = "HotPlug";
        /// <summary>
        /// Compared as a string with the adapter's VendorID in IsLANLETRAAdapter.
        /// </summary>
        private static readonly string PRIRETIAVendorID = "1002";

        /// <summary>
        /// Returns CheckUnknown when any precondition fails or when construction throws. Returns
        /// CheckType.Yes once the new aspect has been added to adapter.AspectList.
        /// </summary>
        public static CheckType Check(
            HAdapter adapter,
            string aspectFilter,
            System.Collections.Generic.List<HAspect> hAspectCreateList,
            System.Collections.Generic.List<HAspect> hAspectDestroyList)
        {
            // Stays CheckUnknown unless the aspect is added. An exception thrown after the add,
            // for example during Initialize or the first refresh, is logged by the catch, and Yes
            // is still returned.
            CheckType result = CheckType.CheckUnknown;
            IGraphicsAdapter graphicsAdapter = null;
            IGraphicsCaste graphicsCaste = null;
            RTCaste rtcaste = null;
            IDEMQuadVPUSettings_0709 iDEMQuadVPUSettings = null;
            
            try
            {
                // Each cast is checked on its own and logged with its own message. The caste must
                // be both an IGraphicsCaste and an RTCaste, because the constructor subscribes to
                // RTCaste events and the refresh path queries IGraphicsCaste.
                if (null == adapter)
                {
                    LogMessages.LogError("adapter equals to null.");
                    return result;
                }

                graphicsAdapter = adapter as IGraphicsAdapter;
                if (null == graphicsAdapter)
                {
                    LogMessages.LogError("adapter typecast as GraphicsAdapter equals to null.");
                    return result;
                }

                if (null == adapter.Caste)
                {
                    LogMessages.LogError("adapter.caste equals to null.");
                    return result;
                }

                graphicsCaste = adapter.Caste as IGraphicsCaste;
                if (null == graphicsCaste)
                {
                    LogMessages.LogError("adapter.caste typecast to IGraphicsCaste equals to null.");
                    return result;
                }

                rtcaste = adapter.Caste as RTCaste;
                if (null == rtcaste)
                {
                    LogMessages.LogError("adapter.caste typecast to RTCaste equals to null.");
                    return result;
                }

                // When a null driver is reported, the settings interface is never fetched.
                // IDEMQuadVPUSettings_ then stays null, so every *Wrap method uses the local
                // fallback methods instead of the interface.
                bool nd = CheckForNullDriver(adapter, SALICrossfire.AspectName);
                
                if (false == nd)
                {
                    // The interface is looked up by its type's full name string. A null result
                    // ends Check with CheckUnknown before any aspect is built.
                    iDEMQuadVPUSettings = G.GetIDEMI(typeof(IDEMQuadVPUSettings_0709).ToString()) as IDEMQuadVPUSettings_0709;
                    if (null == iDEMQuadVPUSettings)
                    {
                        LogMessages.LogError("IDEMQuadVPUSettings equals to null after GetIDEMI.");
                        return result;
                    }
                }

                // The aspect is built for a null driver, for an empty filter string, or when the
                // adapter reports the aspect as both available and found. A null aspectFilter
                // throws in Equals when nd is false; the catch logs it and CheckUnknown is
                // returned.
                bool validFilter = false;
                if (nd)
                {
                    validFilter = true;
                }
                else if (aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase)
                    || aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase))
                {
                    validFilter = true;
                }
                else if (graphicsAdapter.Available(SALICrossfire.AspectName)
                      && graphicsAdapter.Find(SALICrossfire.AspectName))
                {
                    validFilter = true;
                }


                bool cousinAspect;
                // If the adapter has no aspect list, nothing is constructed and CheckUnknown is
                // returned.
                if (validFilter && (null != adapter.AspectList))
                {
                    RT_ALICrossfire rtAspect = new RT_ALICrossfire(adapter, graphicsAdapter, graphicsCaste, rtcaste, iDEMQuadVPUSettings, nd, out cousinAspect);
                    // The feature count is checked after construction but before the add. On a
                    // mismatch the exception reaches the outer catch, and the aspect is never
                    // added.
                    int m = rtAspect.S_.Features.Length;
                    if (FeatureNumbers != m)
                    {
                        LogMessages.ReportErrorAndThrowException("Expecting " + FeatureNumbers + " features, but got " + m + " instead");
                    }
                    adapter.AspectList.Add(rtAspect);
                    result = CheckType.Yes;
                    // A cousin shares the S_ of an existing instance. It only publishes a snapshot
                    // through DoPreNotify and skips the setup, driver events and refresh.
                    if (false == cousinAspect)
                    {
                        if (false == nd)
                        {
                            // The dismissable flag keyed "Supported" is written true the first
                            // time. From then on, Check skips writing the launchpad task entry.
                            // That entry's key is the Stopwatch tick count as text.
                            string[] pathParameter = new string[3] { "Runtime", SGraphicsCaste.CasteName, "ALICrossfire" };
                            string keytoReadItem = Launchpad_Supported;
                            if (false == Settings.ReadDismissable(pathParameter, keytoReadItem))
                            {
                                Settings.WriteDismissable(pathParameter, keytoReadItem, true);
                                string[] pathTimeParameter = new string[2] { MM_POSTER_NAME, MM_POSTER_TASK_NAME };
                                string valueTimeToDisplay = Stopwatch.GetTimestamp().ToString();
                                string valueinfor = Launchpad_ALICrossfire;
                                Settings.WriteSetting(pathTimeParameter, valueTimeToDisplay, valueinfor);
                            }
                        }

                        // Initialize must run before DoRefresh. The refresh calls
                        // SetFeatureSupport and SetFeatureAvailable, which index FeatureName_ and
                        // FeatureUsabilityObject_; Initialize sets up both arrays.
                        rtAspect.Initialize();
                        rtAspect.RegisterGraphicsDriverEvent();
                        rtAspect.DoRefresh();
                        
                        // When nothing was enabled, both dirty flags are cleared so that only a
                        // snapshot is published, with no change notification. When enabling ran,
                        // the change is announced through ChangeAndNotify.
                        if (false == rtAspect.EnableALICrossfireIfNeeded())
                        {
                            rtAspect.HasChanges.Dirty = false;
                            rtAspect.HasUpdated.Dirty = false;
                            rtAspect.DoPreNotify();
                        }
                        else
                        {
                            rtAspect.ChangeAndNotify();
                        }                        
                    }
                    else
                    {
                        rtAspect.DoPreNotify();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return result;
        }

        /// <summary>
        /// Passes the static MyAspectLock_ to the base. Subscribes to caste pre-apply and to
        /// adapter value updates; DoDestroy removes both subscriptions. The out flag tells Check
        /// whether an existing instance's state was reused.
        /// </summary>
        private RT_ALICrossfire(
            HAdapter adapter, 
            IGraphicsAdapter iGraphicsAdapter, 
            IGraphicsCaste iGraphicsCaste,
            RTCaste rtCastes,
            IDEMQuadVPUSettings_0709 iDEMQuadVPUSettings,
            bool nd,
            out bool cousinAspect)
            : base(SALICrossfire.AspectName
                , adapter
                , MyAspectLock_
                , SGraphicsCaste.CasteName
                , iGraphicsCaste
                , iGraphicsAdapter
                , true
                , false)
        {
            // The null-driver flag is stored with the constructor arguments. IDEMQuadVPUSettings_
            // is null whenever Check detected a null driver.
            IGraphicsAdapter_ = iGraphicsAdapter;
            IGraphicsCaste_ = iGraphicsCaste;
            IDEMQuadVPUSettings_ = iDEMQuadVPUSettings;

            NullDriver = nd;

            RTCaste_ = rtCastes;
            // The delegates are kept in fields so that the same instances can later be removed
            // with -=. DoDestroy removes the pre-apply delegate, and RTCastesPostApplyValueChanges
            // removes the post-apply delegate.
            this.requestPreApplyValueChanges = this.RTCastesPreApplyValueChanges;
            this.requestPostApplyValueChanges = this.RTCastesPostApplyValueChanges;

            // Disable ALICrossfire Profile
            ProfileControlling_ = ProfileControllingOptions.None;
            // Pre-apply stays subscribed for the object's whole lifetime. Post-apply is subscribed
            // only inside DoApply, and only on the master adapter.
            RTCaste_.PreApplyValueChanges += this.requestPreApplyValueChanges;

            // The cousin lookup and the creation of S_ happen under the base class lock. This
            // keeps two instances on the same adapter from both deciding that they are the first.
            lock (LockCCAA)
            {
                // This baseline snapshot is what NotifyeeValueUpdated compares incoming adapter
                // values against with IsNewerThan.
                sMyAdapter = adapter.SAdapter as SGraphicsAdapter;
                ALICrossfireNotifyAdapterValueUpdated = new NotifyCCAA(this.NotifyeeValueUpdated);
                IGraphicsAdapter.ValueUpdated += ALICrossfireNotifyAdapterValueUpdated;

#pragma warning disable 618
                // Warning 618 for use of an obsolete member is suppressed only around this lookup.
                RT_ALICrossfire rtCousin = GetCousinAspect() as RT_ALICrossfire;
#pragma warning restore 618
                if (null == rtCousin)
                {
                    cousinAspect = false;
                    S_ = new SALICrossfire(
                        this,
                        out UsabilityAspect_,
                        out HasChanges,
                        out HasUpdated,
                        ProfileControlling_,
                        nd,
                        out UsabilityALICrossfireInfo_,
                        out currentSelectedSlaveInfoList_,
                        out defaultSelectedSlaveInfoList_,
                        out currentCrossfireDesiredState_,
                        out defaultCrossfireDesiredState_,
                        out currentCrossfireActualState_,
                        out currentPossibleSlaveInfoList_,
                        out currentMasterAdapterIndex_);

                    // The first instance marks the aspect available. Supported and accessible come
                    // from the adapter's answers for the aspect name.
                    UsabilityAspect_.SetValue(UpdateUsability(
                        true, IGraphicsAdapter_.Supported(SALICrossfire.AspectName), IGraphicsAdapter_.Accessible(SALICrossfire.AspectName))); 
                }
                else
                {
                    cousinAspect = true;
                    // The cousin branch passes rtCousin.S_ so that the new state object is built
                    // from the existing one.
                    S_ = new SALICrossfire(
                        this,
                        out UsabilityAspect_,
                        out HasChanges,
                        out HasUpdated,
                        ProfileControlling_,
                        out UsabilityALICrossfireInfo_,
                        out currentSelectedSlaveInfoList_,
                        out defaultSelectedSlaveInfoList_,
                        out currentCrossfireDesiredState_,
                        out defaultCrossfireDesiredState_,
                        out currentCrossfireActualState_,
                        out currentPossibleSlaveInfoList_,
                        out currentMasterAdapterIndex_,
                        rtCousin.S_);                     
                }

                // A null state object raises an exception. Check's catch logs it, and the aspect
                // is never added.
                if (null == S_)
                {
                    LogMessages.ReportErrorAndThrowException("Constructor failed to create an SALICrossfire instance");
                }
            }
        }
        
        /// <summary>
        /// Connects the single feature name to UsabilityALICrossfireInfo_ at index 0, which matches
        /// ALIFeatureID.ALICrossfire. It then seeds that holder from the adapter.
        /// </summary>
        public void Initialize()
        {
            FeatureUsabilityObject_ = new object[] { UsabilityALICrossfireInfo_ };
            FeatureName_ = new string[] { ALICrossfire_Feature.MyName };
            InitializeFeatureUsability();
        }
        /// <summary>
        /// Reverses the constructor's pre-apply and value-updated subscriptions and the driver
        /// event registration, then drops the interface references.
        /// </summary>
        protected override void DoDestroy()
        {
            RTCaste_.PreApplyValueChanges -= this.requestPreApplyValueChanges;
            IGraphicsAdapter.ValueUpdated -= ALICrossfireNotifyAdapterValueUpdated;
            UnRegisterGraphicsDriverEvent();

            IGraphicsAdapter_ = null;
            IGraphicsCaste_ = null;
            IDEMQuadVPUSettings_ = null;
        }
#pragma warning restore 1591
        /// <summary>
        /// Hides the base class's static Cleanup; calling it through this type does nothing.
        /// </summary>
        public static new void Cleanup()
        {
            
        }
 #pragma warning disable 1591
        /// <summary>
        /// Reacts only to adapter snapshots that are newer than the stored one. The incoming value
        /// is cast to SAdapter before that comparison.
        /// </summary>
        public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            SAdapter newSAdapter = newSCCAA as SAdapter;
            if (newSAdapter.IsNewerThan(sMyAdapter))
            {
                sMyAdapter = newSAdapter as SGraphicsAdapter;
                
                // Only the master adapter refreshes and marks changes. If the update is for
                // adapter 0 and MasterAdapterIndex is 0, it refreshes and notifies. If
                // MasterAdapterIndex is 2, it only stores the snapshot.
                if (sMyAdapter.Index == S_.MasterAdapterIndex)
                {
                    DoRefresh();
                    
                    HasChanges.Dirty = true;
                    HasUpdated.Dirty = true;
                    // Both dirty flags are set first so that ChangeAndNotify reports a change
                    // rather than a plain update.
                    base.ChangeAndNotify();
                }                
            }
        }

        // Private task helpers
        private const string Start_Name = "Start";
        private const string EEU_NAME = "Eeu";
        private const string EEU_ACE11_NAME = "ace11";
        /// <summary>
        /// Sends the key path Start/Eeu/&lt;message&gt; through Communications.CallMOM.
        /// SetQuadVPUInfoToDriver uses it with "ace11" when no qualifying display is found.
        /// </summary>
        private void PopUpACEMessage(string aceMessage)
        {
            string[] communicateKey = new string[] { Start_Name, EEU_NAME, aceMessage };
            Communications.CallMOM(communicateKey);
        }

        /// <summary>
        /// Copies only the client's requested slave list and requested desired state into S_.
        /// Nothing reaches the driver until Apply.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect) 
        {
            SALICrossfire clientSALICrossfire = clientSAspect as SALICrossfire;
            
            SlaveInfoStruct clientSlaveInfoStruct = S_.ALICrossfire.SelectedSlaveInfoList.Requested;
            // The lists are compared with !=, which is a reference comparison. A client struct
            // carrying a different list instance is copied even when its contents are equal.
            if (clientSlaveInfoStruct.SlaveAdapterList != clientSALICrossfire.ALICrossfire.SelectedSlaveInfoList.Requested.SlaveAdapterList)
            {
                S_.ALICrossfire.SelectedSlaveInfoList.Requested = clientSALICrossfire.ALICrossfire.SelectedSlaveInfoList.Requested;
            }

            bool clientCrossfireDesiredState = S_.ALICrossfire.CrossfireDesiredState.Requested;
            if (clientCrossfireDesiredState != clientSALICrossfire.ALICrossfire.CrossfireDesiredState.Requested)
            {
                S_.ALICrossfire.CrossfireDesiredState.Requested = clientSALICrossfire.ALICrossfire.CrossfireDesiredState.Requested;
            }
           
        }

        /// <exclude/>
        protected override void DoApply()
        {
            // The driver write is not done here. The master adapter defers it to the caste's
            // post-apply callback. Every instance asks the caste to apply later without a revert.
            lock (LockCCAA)
            {
                if(S_.MasterAdapterIndex == Adapter.SAdapter.Index)
                {
                    RTCaste_.PostApplyValueChanges += this.requestPostApplyValueChanges;
                }                
                IGraphicsCaste.RequestNoRevertApplyLater();  
            }
        }

        /// <summary>
        /// The master index is checked again because the callback runs later, after refreshes may
        /// have changed MasterAdapterIndex. Linked adapters are updated only after the write.
        /// </summary>
        private void privateApply()
        {
            if (S_.MasterAdapterIndex == Adapter.SAdapter.Index)
            {
                SetQuadVPUInfoToDriver();
                this.IGraphicsCaste.UpdateLinkedAdapters();
            }
        }

        /// <summary>
        /// Looks up the caste's current snapshot for this adapter and rereads the driver state into
        /// the current holders. DoCancel then realigns the requested values with the new current
        /// values.
        /// </summary>
        protected override void DoRefresh()
        {
            SGraphicsAdapter adapter = IGraphicsCaste.GetSAdapter(Adapter.SAdapter.Index) as SGraphicsAdapter;

            GetQuadVPUInfoGenericFromDriver(adapter.Index);
            DoCancel();
            this.IGraphicsCaste.UpdateLinkedAdapters();
        }

        /// <summary>
        /// Only runs when requested and current values differ; it then resets both requested values
        /// to current.
        /// </summary>
        protected override void DoCancel()
        {
            if (S_.ALICrossfire.UnApplied())
            {
                S_.ALICrossfire.CrossfireDesiredState.Requested = S_.ALICrossfire.CrossfireDesiredState.Current;
                S_.ALICrossfire.SelectedSlaveInfoList.Requested = S_.ALICrossfire.SelectedSlaveInfoList.Current;
            }
        }

        /// <summary>
        /// A factory reset does the same as a cancel: the requested values go back to the current
        /// ones.
        /// </summary>
        protected override void DoFactory()
        {
            DoCancel();
        }

        /// <summary>
        /// Returns a copy. Edits made to it, as in EnableALICrossfireIfNeeded, reach S_ only
        /// through Put.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SALICrossfire(S_);
        }

        /// <summary>
        /// Returns the live shared state object, not a copy.
        /// </summary>
        protected override SCCAA DoRealGet()
        {
            return S_;
        }

        /// <summary>
        /// Records the change on the live state, then publishes a copy as SAspect so that readers
        /// do not hold S_ itself.
        /// </summary>
        protected override void DoPreNotify()
        {
            S_.NoteChange();
            this.SAspect = new SALICrossfire(S_);
        }

        protected override void DoReconstruct()
        {
            DoRefresh();
        }

        /// <summary>
        /// Calls Refresh and then Cancel on every runtime aspect of the given name on that adapter,
        /// so each one drops pending requests after rereading. Null entries are skipped.
        /// </summary>
        private void RefreshOtherRTAspect(RTAdapter rtadapters, string aspectName)
        {
            RTAspect[] rtaspects = rtadapters.FindRTAspects(aspectName);
            for (int index = 0, count = rtaspects.Length; index < count; ++index)
            {
                RTAspect rta = rtaspects[index];
                if (null != rta)
                {
                    rta.Refresh();
                    rta.Cancel();
                }                    
            }
        }

        /// <summary>
        /// Runs on every caste pre-apply under the base lock. It returns false on every path, and
        /// any exception is logged.
        /// </summary>
        private bool RTCastesPreApplyValueChanges()
        {
            bool result = false;
            try
            {
                lock (LockCCAA)
                {
                    if ((S_.ALICrossfire.UnApplied()) &&
                        (S_.MasterAdapterIndex == Adapter.SAdapter.Index))
                    {
                        bool crossfire = S_.ALICrossfire.CrossfireDesiredState.Requested;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return result;
        }

        /// <summary>
        /// Unsubscribes before doing any work, so each DoApply subscription runs privateApply at
        /// most once, even if the write throws. The callback returns false.
        /// </summary>
        private bool RTCastesPostApplyValueChanges()
        {
            bool result = false;
            RTCaste_.PostApplyValueChanges -= this.requestPostApplyValueChanges;
            try
            {
                lock (LockCCAA)
                {
                    this.privateApply();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return result;
        }

        /// <summary>
        /// Unregisters and then registers, leaving a fresh action/event pair bound.
        /// </summary>
        private void ReRegisterGraphicsDriverEvent()
        {
            UnRegisterGraphicsDriverEvent();
            RegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// Acts only when both objects exist. It unbinds the action from the event before deleting
        /// both.
        /// </summary>
        private void UnRegisterGraphicsDriverEvent()
        {
            if (null != PrivateGDAction_ && null != privateGDEvent_)
            {
                PrivateGDAction_.Unbind(privateGDEvent_);

                PrivateGDAction_.Delete();
                privateGDEvent_.Delete();
            }
        }

        /// <summary>
        /// Creates a new action and a new hot-plug event and binds them, so each call replaces the
        /// stored pair.
        /// </summary>
        private void RegisterGraphicsDriverEvent()
        {
            PrivateGDAction_ = new PrivateAction(GraphicsDriverEventHandler);
            GDEventDescriptor des = new GDEventDescriptor(HotPlugEventName);
            privateGDEvent_ = new PrivateEvent(des);
            PrivateGDAction_.Bind(privateGDEvent_);
        }

        /// <summary>
        /// A hot-plug event leads to the base Refresh.
        /// </summary>
        private void GraphicsDriverEventHandler(Object sender, EventArgs eventArgs)
        {
            Refresh();
        }

        /// <summary>
        /// For each feature, the Supported value comes from the adapter's answer for the feature
        /// name. Accessible comes from the aspect and feature pair. Available starts equal to
        /// Supported.
        /// </summary>
        private void InitializeFeatureUsability()
        {
            for (int i = 0; i < FeatureUsabilityObject_.Length; i++)
            {
                Usability usability = new Usability(true);
                usability.Supported = IGraphicsAdapter.Supported(FeatureName_[i]);
                usability.Accessible = IGraphicsAdapter.Accessible(SALICrossfire.AspectName, FeatureName_[i]);
                usability.Available = usability.Supported;

                UpdateOneUsability(FeatureUsabilityObject_[i], usability);
            }
        }
        /// <summary>
        /// The enum value is used as the index into FeatureName_ and FeatureUsabilityObject_, so
        /// member order must match those arrays.
        /// </summary>
        private enum ALIFeatureID
        {
            ALICrossfire
        };

        private void SetALICrossfireSupport(bool supported)
        {
            SetFeatureSupport(ALIFeatureID.ALICrossfire, supported);
        }

        private void SetALICrossfireAvailble(bool available)
        {
            SetFeatureAvailable(ALIFeatureID.ALICrossfire, available);
        }

        /// <summary>
        /// Does nothing when the availability is unchanged. Otherwise it rebuilds the aspect
        /// usability, with fresh supported and accessible values, and announces the change. Only
        /// HasChanges is marked dirty.
        /// </summary>
        public void ChangeAspectAvailable(bool available)
        {
            if (UsabilityAspect_.Value.Value.Available != available)
            {
                UsabilityAspect_.SetValue(UpdateUsability(
                    available,
                    IGraphicsAdapter_.Supported(SALICrossfire.AspectName),
                    IGraphicsAdapter_.Accessible(SALICrossfire.AspectName)));

                HasChanges.Dirty = true;
                this.ChangeAndNotify();
            }
        }

        /// <summary>
        /// The object must be a Secured&lt;Usability, Value_Usability&gt;; any other type throws
        /// InvalidCastException.
        /// </summary>
        private void UpdateOneUsability(Object obj, Usability usabilityInput)
        {
            var usabilityObj = (Secured<Usability, Value_Usability>)obj;
            usabilityObj.SetValue(usabilityInput);
        }

        /// <summary>
        /// The driver result is ANDed with the adapter's own support for the feature name. For
        /// example, a driver success (true) with an adapter that reports the feature unsupported
        /// stores false.
        /// </summary>
        private void SetFeatureSupport(ALIFeatureID featureID, bool supported)
        {
            supported = supported && IGraphicsAdapter.Supported(FeatureName_[(int)featureID]);
            SetFeatureStatus(featureID, true, supported);
        }
        private void SetFeatureAvailable(ALIFeatureID featureID, bool available)
        {
            SetFeatureStatus(featureID, false, available);
        }
        /// <summary>
        /// Reads the feature's current usability and changes only Supported or Available. It then
        /// writes the whole value back, leaving Accessible as it was.
        /// </summary>
        private void SetFeatureStatus(ALIFeatureID featureID, bool isSupportedItem, bool status)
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
        /// Builds a usability value from the three inputs without querying anything.
        /// </summary>
        private Usability UpdateUsability(bool available, bool supported, Privilege accessible)
        {
            Usability usability = new Usability(true);
            usability.Available = available;
            usability.Supported = supported;
            usability.Accessible = accessible;

            return usability;
        }

        /// <summary>
        /// This fallback is used when there is no settings interface. It builds three fixed
        /// combinations from the first three other adapters: all three (code 0, supported), the
        /// first two (code 64, unsupported), and the first one (code 64, supported). The overall
        /// fields copy the first combination, and every state is false. For adapters 0–3 with index
        /// 1, aiList is {0,2,3}.
        /// </summary>
        private int GetQuadVPUInfo(
             int demAdapterIndex
            ,string masterUDID
            ,ref QuadVPUInfoStruct quadVPUInfo)
        {
            int errorCode = 0;
            int[] aiList = GetAdapterList(demAdapterIndex);

            quadVPUInfo.PossibleSlaveCombinations = new System.Collections.Generic.List<SlaveComboStruct>();

            // 1 + 2 + 3
            SlaveComboStruct sc123 = new SlaveComboStruct();
            sc123.AdapterIndexList = new System.Collections.Generic.List<int>();
            sc123.AdapterIndexList.Add(aiList[0]);
            sc123.AdapterIndexList.Add(aiList[1]);
            sc123.AdapterIndexList.Add(aiList[2]);
            sc123.SubErrorCode = 0;
            sc123.SubState = false;
            sc123.SubSupported = true;
            quadVPUInfo.PossibleSlaveCombinations.Add(sc123);

            quadVPUInfo.CurrentSlaveIndexList = new System.Collections.Generic.List<int>(sc123.AdapterIndexList);
            quadVPUInfo.ErrorCode = sc123.SubErrorCode;
            quadVPUInfo.CurrentState = sc123.SubState;
            quadVPUInfo.Supported = sc123.SubSupported;
            
            // 1 + 2
            SlaveComboStruct sc12 = new SlaveComboStruct();
            sc12.AdapterIndexList = new System.Collections.Generic.List<int>();
            sc12.AdapterIndexList.Add(aiList[0]);
            sc12.AdapterIndexList.Add(aiList[1]);

            sc12.SubErrorCode = 64;
            sc12.SubState = false;
            sc12.SubSupported = false;
            quadVPUInfo.PossibleSlaveCombinations.Add(sc12);

            // 1
            SlaveComboStruct sc1 = new SlaveComboStruct();
            sc1.AdapterIndexList = new System.Collections.Generic.List<int>();
            sc1.AdapterIndexList.Add(aiList[0]);

            sc1.SubErrorCode = 64;
            sc1.SubState = false;
            sc1.SubSupported = true;
            quadVPUInfo.PossibleSlaveCombinations.Add(sc1);
                       
            return errorCode;
        }

        /// <summary>
        /// Fills the combination struct by the slave count (3, 2 or 1) with the same fixed values
        /// as GetQuadVPUInfo. Any other count leaves the struct unchanged. The result is always 0.
        /// </summary>
        private int GetQuadVPUStateInfo(
             int demAdapterIndex
            ,string masterUDID
            ,System.Collections.Generic.List<int> slaveIndexList
            ,ref SlaveComboStruct oneSlaveCombInfo)
        {
            int errorCode = 0;

            int[] aiList = GetAdapterList(demAdapterIndex);

            if (3 == slaveIndexList.Count)
            {
                oneSlaveCombInfo.AdapterIndexList = new System.Collections.Generic.List<int>();
                oneSlaveCombInfo.AdapterIndexList.Add(aiList[0]);
                oneSlaveCombInfo.AdapterIndexList.Add(aiList[1]);
                oneSlaveCombInfo.AdapterIndexList.Add(aiList[2]);
                oneSlaveCombInfo.SubErrorCode = 0;
                oneSlaveCombInfo.SubState = false;
                oneSlaveCombInfo.SubSupported = true;
            }
            else if (2 == slaveIndexList.Count)
            {
                oneSlaveCombInfo = new SlaveComboStruct();
                oneSlaveCombInfo.AdapterIndexList = new System.Collections.Generic.List<int>();
                oneSlaveCombInfo.AdapterIndexList.Add(aiList[0]);
                oneSlaveCombInfo.AdapterIndexList.Add(aiList[1]);

                oneSlaveCombInfo.SubErrorCode = 64;
                oneSlaveCombInfo.SubState = false;
                oneSlaveCombInfo.SubSupported = false;
            }
            else if (1 == slaveIndexList.Count)
            {
                oneSlaveCombInfo = new SlaveComboStruct();
                oneSlaveCombInfo.AdapterIndexList = new System.Collections.Generic.List<int>();
                oneSlaveCombInfo.AdapterIndexList.Add(aiList[0]);

                oneSlaveCombInfo.SubErrorCode = 64;
                oneSlaveCombInfo.SubState = false;
                oneSlaveCombInfo.SubSupported = true;
            }

            return errorCode;
        }

        /// <summary>
        /// This fallback write is used when there is no settings interface; it returns 0.
        /// </summary>
        private int SetQuadVPU(
             int demAdapterIndex
            ,string masterUDID
            ,bool enableALICrossfire
            ,System.Collections.Generic.List<int> demSlaveIndexList)
        {
            int errorCode = 0;
            return errorCode;
        }

        /// <summary>
        /// Starts from {1,2,3} and overwrites the slots in order with the indices of adapters other
        /// than demAdapterIndex, stopping after three. Slots with no other adapter keep their
        /// starting values. For adapters [0,5] and index 0 the result is {5,2,3}.
        /// </summary>
        private int[] GetAdapterList( int demAdapterIndex )
        {
            int[] aiList = new int[3] { 1,2,3 };
            SAdapter[] SAdapters = IGraphicsCaste_.GetSAdapters();
            int i=0;
            foreach(SAdapter sa in SAdapters )
            {
                if( sa.Index != demAdapterIndex)
                {
                    aiList[i] = sa.Index;
                    if( i >= 2 )
                    {
                        break;
                    }
                    ++i;
                }

            }
            return aiList;
        }

        /// <summary>
        /// Uses the settings interface when it exists. Otherwise it uses the local fallback, which
        /// takes this aspect's own adapter index rather than the AdapterIndex argument.
        /// </summary>
        private int GetQuadVPUInfoGenericFromDriverWrap(int AdapterIndex, ref QuadVPUInfoStruct quadVPUInfo)
        {
            int result = -1;
            if (null == IDEMQuadVPUSettings_)
            {
                result = GetQuadVPUInfo(Adapter.SAdapter.Index, string.Empty, ref quadVPUInfo);
            }
            else
            {
                result = IDEMQuadVPUSettings_.GetQuadVPUInfo(AdapterIndex, string.Empty, ref quadVPUInfo);
            }

            return result;
        }

        /// <summary>
        /// Same choice for the per-combination state query. The fallback again uses this aspect's
        /// own adapter index.
        /// </summary>
        private int GetQuadVPUStateInfoFromDriverWrap(int AdapterIndex, System.Collections.Generic.List<int> demSlaveIndexList, ref SlaveComboStruct oneDEMSlaveCombInfo)
        {
            int result = -1;
            if (null == IDEMQuadVPUSettings_)
            {
                result = GetQuadVPUStateInfo(Adapter.SAdapter.Index, string.Empty, demSlaveIndexList, ref oneDEMSlaveCombInfo);
            }
            else
            {
                result = IDEMQuadVPUSettings_.GetQuadVPUStateInfo(AdapterIndex, string.Empty, demSlaveIndexList, ref oneDEMSlaveCombInfo);
            }

            return result;
        }

        /// <summary>
        /// Same choice for the driver write. The caller supplies the adapter index, the enable
        /// flag, and the slave list to use.
        /// </summary>
        private int SetQuadVPUInfoToDriverWrap(int AdapterIndex, bool enableALICrossfire, System.Collections.Generic.List<int> demSlaveIndexList)
        {
            int result = -1;
            if (null == IDEMQuadVPUSettings_)
            {
                result = SetQuadVPU(Adapter.SAdapter.Index, string.Empty, enableALICrossfire, demSlaveIndexList);
            }
            else
            {
                result = IDEMQuadVPUSettings_.SetQuadVPU(AdapterIndex, string.Empty, enableALICrossfire, demSlaveIndexList);
            }

            return result;
        }

        /// <summary>
        /// Returns false if either list is null, including when both are null. Otherwise it
        /// compares the counts and then the elements in order. {1,2} and {1,2} give true; {1,2} and
        /// {1,2,3} give false.
        /// </summary>
        private bool IntListEqual(System.Collections.Generic.List<int> A123, System.Collections.Generic.List<int> B123)
        {
            bool result = false;
            if ((null != A123) && (null != B123))
            {
                result = (A123.Count == B123.Count);
                if (result)
                {
                    for (int i = 0; i < A123.Count; ++i)
                    {
                        result = (A123[i] == B123[i]);
                        if (!result)
                        {
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// This is the main read path. It fetches the possible slave combinations, converts them
        /// into PossibleSlaveInfoListStruct, chooses a selected slave list and state, updates
        /// feature usability, and recomputes the master adapter index. It returns the last driver
        /// result it received.
        /// </summary>
        private int GetQuadVPUInfoGenericFromDriver(int AdapterIndex)
        {
            int result = -1;
            QuadVPUInfoStruct quadVPUInfo = new QuadVPUInfoStruct();
            bool ignored = false;
            SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(AdapterIndex) as SGraphicsAdapter;

            result = GetQuadVPUInfoGenericFromDriverWrap(AdapterIndex, ref quadVPUInfo);
            // A failed query skips all of the list handling and goes to the else branch below,
            // which sets usability from the adapter's vendor ID.
            if (0 == result)
            {
                if (quadVPUInfo.PossibleSlaveCombinations.Count > 0)
                {                   
                    PossibleSlaveInfoListStruct possibleSlaveInfoList = new PossibleSlaveInfoListStruct();
                    SlaveComboStruct oneDEMSlaveCombInfo = new SlaveComboStruct();
                                        
                    for (int i = 0; i < quadVPUInfo.PossibleSlaveCombinations.Count; ++i)
                    {
                        SlaveInfoStruct oneSlaveInfo = new SlaveInfoStruct();
                        oneDEMSlaveCombInfo = new SlaveComboStruct();

                        // A combination with no adapters is still added with an empty list. It
                        // sets ignored, which later makes the feature unavailable.
                        if (quadVPUInfo.PossibleSlaveCombinations[i].AdapterIndexList.Count > 0)
                        {
                            for (int j = 0; j < quadVPUInfo.PossibleSlaveCombinations[i].AdapterIndexList.Count; ++j)
                            {                              
                                    oneSlaveInfo.SlaveAdapterList.Add(quadVPUInfo.PossibleSlaveCombinations[i].AdapterIndexList[j]);                                
                            }

                            // After this line, result holds the return value of the last
                            // per-combination query, not the first call. That value is what
                            // decides the support flag below.
                            result = GetQuadVPUStateInfoFromDriverWrap(AdapterIndex, oneSlaveInfo.SlaveAdapterList, ref oneDEMSlaveCombInfo);
                            if (0 == result)
                            {
                                // The error code, state and support are copied from the
                                // combination list itself. The per-combination query only decides,
                                // through its return code, whether they are copied.
                                oneSlaveInfo.ErrorCode = quadVPUInfo.PossibleSlaveCombinations[i].SubErrorCode;
                                oneSlaveInfo.State = quadVPUInfo.PossibleSlaveCombinations[i].SubState;
                                oneSlaveInfo.Support = quadVPUInfo.PossibleSlaveCombinations[i].SubSupported;
                            }                           
                        }
                        else
                        {
                            ignored = true;
                        }

                        //c. Get the current state (enabled/disabled) and error code (supported/unsupported) for each combination
                        possibleSlaveInfoList.PossibleSlaveInfo.Add(oneSlaveInfo);
                    }
                    currentPossibleSlaveInfoList_.SetValue(possibleSlaveInfoList);

                    // Get slave adapter list that can be enabled
                    //
                    int foundIndex = -1;
                    SlaveInfoStruct bestSlaveInfoStruct = new SlaveInfoStruct();
                    // The first combination whose State is true becomes the selected one. For
                    // states [false, true, false], foundIndex is 1.
                    for (int i = 0; i < possibleSlaveInfoList.PossibleSlaveInfo.Count; ++i)
                    {
                        SlaveInfoStruct oneSlaveInfo = possibleSlaveInfoList.PossibleSlaveInfo[i];
                        if (true == oneSlaveInfo.State)
                        {
                            foundIndex = i;
                            break;
                        }
                    }

                    if (foundIndex >= 0)
                    {
                        for (int i = 0; i < possibleSlaveInfoList.PossibleSlaveInfo[foundIndex].SlaveAdapterList.Count; ++i)
                        {
                            bestSlaveInfoStruct.SlaveAdapterList.Add(possibleSlaveInfoList.PossibleSlaveInfo[foundIndex].SlaveAdapterList[i]);
                        }
                        defaultCrossfireDesiredState_.SetValue(false);
                        currentCrossfireDesiredState_.SetValue(true);                        
                        // Actual state is true only when the chosen combination's ErrorCode equals
                        // MVPUSTATE_OK and its Support is true. Desired is true and the default is
                        // false.
                        currentCrossfireActualState_.SetValue((currentPossibleSlaveInfoList_.Value.Value.PossibleSlaveInfo[foundIndex].ErrorCode == SALICrossfire.MVPUSTATE_OK) && currentPossibleSlaveInfoList_.Value.Value.PossibleSlaveInfo[foundIndex].Support);
                    }
                    else
                    {
                        // When no combination is enabled, the first combination's list is offered
                        // as the selection, and the desired, default and actual states are all
                        // false.
                        for (int i = 0; i < possibleSlaveInfoList.PossibleSlaveInfo[0].SlaveAdapterList.Count; ++i)
                        {                           
                            bestSlaveInfoStruct.SlaveAdapterList.Add(possibleSlaveInfoList.PossibleSlaveInfo[0].SlaveAdapterList[i]);
                        }
                        
                        defaultCrossfireDesiredState_.SetValue(false);
                        currentCrossfireDesiredState_.SetValue(false);
                        currentCrossfireActualState_.SetValue(false);
                    }

                    currentSelectedSlaveInfoList_.SetValue(bestSlaveInfoStruct);
                    // The default selection is always an empty slave list, whichever branch ran.
                    defaultSelectedSlaveInfoList_.SetValue(new SlaveInfoStruct());
                }

                SetALICrossfireSupport(result == 0);
                // Available requires at least one combination and no combination with an empty
                // adapter list.
                SetALICrossfireAvailble((quadVPUInfo.PossibleSlaveCombinations.Count > 0) && (ignored == false));
            }
            else
            {                
                // When the driver query fails, support is still set true. Availability is false
                // only for adapters whose vendor ID matches.
                if(IsLANLETRAAdapter(sga))
                {
                    SetALICrossfireSupport(true);
                    SetALICrossfireAvailble(false);
                }
                else
                {
                    SetALICrossfireSupport(true);
                    SetALICrossfireAvailble(true);
                }               
            }
            // Computed on every path, including failure. It decides which adapter instance
            // performs the write in DoApply and privateApply.
            currentMasterAdapterIndex_.SetValue(GetALICrossfireAdapterIndex(sga));

            return result;
        }

        /// <summary>
        /// Returns -1 without writing when the feature is unsupported, or when enabling needs a
        /// qualifying display and none is found. Otherwise it returns the driver write's result.
        /// </summary>
        private int SetQuadVPUInfoToDriver()
        {
            int result = -1;
            int demAdapterIndex = -1;
       
            if (UsabilityALICrossfireInfo_.Value.Value.Supported)
            {
                SGraphicsAdapter AdapterGA = IGraphicsCaste.GetSAdapter(Adapter.SAdapter.Index) as SGraphicsAdapter;

                demAdapterIndex = AdapterGA.Index;
                if (!IsLANLETRAAdapter(AdapterGA))
                {
                    if (S_.ALICrossfire.CrossfireDesiredState.Requested)
                    {
                        // The display check may change demAdapterIndex to another adapter. It also
                        // changes adapter active and primary state through ADL calls. The state is
                        // then reread for that adapter before the write.
                        if (IsPRIRETIADisplayConnected(ref demAdapterIndex))
                        {
                            GetQuadVPUInfoGenericFromDriver(demAdapterIndex);
                        }
                        else
                        {
                            // No write happens. The user gets the "ace11" message, and the
                            // requested values stay unapplied.
                            PopUpACEMessage(EEU_ACE11_NAME);
                            return result;
                        }
                    }
                }

                // The write uses S_'s requested state and slave list even after the reread above
                // has replaced the current values.
                result = SetQuadVPUInfoToDriverWrap(demAdapterIndex, S_.ALICrossfire.CrossfireDesiredState.Requested, S_.ALICrossfire.SelectedSlaveInfoList.Requested.SlaveAdapterList);
            }       

            return result;
        }

        /// <summary>
        /// Appends numOfDisplays structures from the ADL buffer to DisplayList without clearing the
        /// list first. It returns true only when the ADL call reports ADL_OK, and errors are
        /// logged.
        /// </summary>
        private bool GetDisplayInfo(int adapterIndex, bool forceDetection, ref int numOfDisplays, ref System.Collections.Generic.List<ADLDisplayInfo> DisplayList)
        {
            bool status = false;
            IntPtr buffer = IntPtr.Zero;

            try
            {
                int forceDetect = forceDetection ? ADLConstants.ADL_TRUE : ADLConstants.ADL_FALSE;
                ADLDisplayInfo lpInfo = new ADLDisplayInfo();


                if (ADL.ADL_Display_DisplayInfo_Get(adapterIndex, ref numOfDisplays, out buffer, forceDetect) == ADLConstants.ADL_OK)
                {
                    for (int i = 0; i < numOfDisplays; i++)
                    {
                        // Display i is read at the buffer address plus i times the marshalled
                        // structure size. With size S, the reads happen at offsets 0, S, 2S, and
                        // so on.
                        lpInfo = (ADLDisplayInfo)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * Marshal.SizeOf(lpInfo)), lpInfo.GetType());

                        DisplayList.Add(lpInfo);
                    }

                    status = true;
                }
                else
                {
                    LogMessages.LogError("FAILED:ADL_Display_DisplayInfo_Get ");
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                // The buffer is passed to ADL_Main_Memory_Free on every path, including failure
                // and exceptions.
                ADL.ADL_Main_Memory_Free(buffer);
            }

            return status;
        }

        /// <summary>
        /// Walks the adapters whose vendor ID matches. For each one it activates the adapter and
        /// looks for a display with both the 0x1 and 0x20 bits set. If one is found, it tries to
        /// make that adapter primary; if none is found, it deactivates the adapter again.
        /// </summary>
        private bool IsPRIRETIADisplayConnected(ref int PRIRETIAAdapterIndex)
        {
            bool isActiveDisplay = false;
            bool isConnected = false;
            bool isIsPrimary = false;

            int LPPR = -1;
            SGraphicsAdapter adaLoop;
            SAdapter[] saList = IGraphicsCaste_.GetSAdapters();
            foreach (SAdapter sa in saList)
            {
                adaLoop = IGraphicsCaste.GetSAdapter(sa.Index) as SGraphicsAdapter;
                if (IsLANLETRAAdapter(adaLoop))
                {
                    // Each ADL entry point is null-checked. If one is missing, that step counts as
                    // a failure, and no activation is recorded.
                    if (ADL.ADL_Adapter_Active_Set != null && ADL.ADL_Adapter_Active_Set(sa.Index, ADLConstants.ADL_TRUE, ref LPPR) == ADLConstants.ADL_OK)
                    {
                        isActiveDisplay = true;

                        int numOfDisplays = 0;
                        System.Collections.Generic.List<ADLDisplayInfo> DisplayList = new System.Collections.Generic.List<ADLDisplayInfo>();

                        if (GetDisplayInfo(sa.Index, false, ref numOfDisplays, ref DisplayList))
                        {
                            for (int i = 0; i < numOfDisplays; i++)
                            {
                                if (1 == (DisplayList[i].DisplayInfoValue & 0x00000001)
                                    && 0x00000020 == (DisplayList[i].DisplayInfoValue & 0x00000020))
                                {
                                    isConnected = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (isConnected)
                    {
                        if (ADL.ADL_Adapter_Primary_Set != null && ADL.ADL_Adapter_Primary_Set(sa.Index) == ADLConstants.ADL_OK)
                        {
                            isIsPrimary = true;
                            // The ref index changes only when the primary switch succeeds. The
                            // loop stops at the first adapter where that happens.
                            PRIRETIAAdapterIndex = sa.Index;
                            break;
                        }
                    }
                    else
                    {
                        if (ADL.ADL_Adapter_Active_Set != null && ADL.ADL_Adapter_Active_Set(sa.Index, ADLConstants.ADL_FALSE, ref LPPR) == ADLConstants.ADL_OK)
                        {
                            isActiveDisplay = false;
                        }
                    }
                }
            }

            // True only when a display was found, the adapter is still marked active, and the
            // primary switch succeeded. Every other combination returns false.
            if (isConnected)
            {
                if (isActiveDisplay)
                {
                    return isIsPrimary;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the adapter's graphics interface reports a VendorID string equal to
        /// PRIRETIAVendorID.
        /// </summary>
        private bool IsLANLETRAAdapter(SGraphicsAdapter sga)
        {
            GraphicsAdapterVersions gaVS = new GraphicsAdapterVersions();
            if (null != sga)
            {
                IGraphicsAdapter ga = sga.IAdapter as IGraphicsAdapter;
                if (null != ga)
                {
                    gaVS = ga.GetGraphicsAdapterVersions();
                }
            }

            // A null adapter or one without a graphics interface compares a default-constructed
            // versions value against PRIRETIAVendorID.
            return (PRIRETIAVendorID == gaVS.VendorID);
        }

        /// <summary>
        /// Picks the adapter that should own the crossfire write. A non-associated mapping uses the
        /// adapter itself; otherwise the primary-desktop adapter is preferred. For example, adapter
        /// 0 associated with [1], with 1 as primary desktop and a valid display for 1, returns 1.
        /// If nothing qualifies, -1 is returned.
        /// </summary>
        private int GetALICrossfireAdapterIndex(SGraphicsAdapter sga)
        {
            int finalAdapterIndex = -1;
            MapInfo mi = sga.DisplaysManagerInfo.Mapping.Control.Current;

            if (mi.Manner != Mannerism.eAssociated)
            {
                finalAdapterIndex = sga.Index;
            }
            else
            {
                // Only the first associated adapter is ever considered. An empty array skips every
                // branch that needs it.
                int[] theOtherDriverAdapterIndex = sga.GetAssociatedAllAdapters();

                if (true == IsThisDriverPrimaryDesktop(sga.Index))
                {
                    if (true == IsDisplayALICrossfireValidForTheDriver(sga, sga.Index))
                    {
                        finalAdapterIndex = sga.Index;
                    }
                    else if ((theOtherDriverAdapterIndex.Length > 0)
                        && (true == IsDisplayALICrossfireValidForTheDriver(sga, theOtherDriverAdapterIndex[0])))
                    {
                        finalAdapterIndex = theOtherDriverAdapterIndex[0];
                    }
                }
                else if ((theOtherDriverAdapterIndex.Length > 0)
                      && (true == IsThisDriverPrimaryDesktop(theOtherDriverAdapterIndex[0])))
                {
                    if (true == IsDisplayALICrossfireValidForTheDriver(sga, theOtherDriverAdapterIndex[0]))
                    {
                        finalAdapterIndex = theOtherDriverAdapterIndex[0];
                    }
                    else if (true == IsDisplayALICrossfireValidForTheDriver(sga, sga.Index))
                    {
                        finalAdapterIndex = sga.Index;
                    }
                }
                else if ((-1 != sga.DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList[0].DisplayIndex)
                       && (true == IsDisplayALICrossfireValidForTheController(sga, (int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary)))
                {
                    finalAdapterIndex = sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
                }
                else if ((-1 != sga.DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList[1].DisplayIndex)
                       && (true == IsDisplayALICrossfireValidForTheController(sga, (int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary)))
                {
                    finalAdapterIndex = sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1];
                }
            }

            return finalAdapterIndex;
        }

        /// <summary>
        /// Finds which controller slot the adapter index occupies and checks that slot's requested
        /// display. An index in neither slot gives false. If the index is in both, only the primary
        /// slot is checked.
        /// </summary>
        private bool IsDisplayALICrossfireValidForTheDriver(SGraphicsAdapter sga, int adapterIndex)
        {
            bool result = false;

            if (adapterIndex == sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary])
            {
                if (true == IsALICrossfireValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary].DisplayIndex))
                {
                    result = true;
                }
            }
            else if (adapterIndex == sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary])
            {
                if (true == IsALICrossfireValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary].DisplayIndex))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Same check as above, but selected directly by controller index. Any value other than
        /// primary or secondary gives false.
        /// </summary>
        private bool IsDisplayALICrossfireValidForTheController(SGraphicsAdapter sga, int controllerIndex)
        {
            bool result = false;

            if (controllerIndex == (int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary)
            {
                if (true == IsALICrossfireValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary].DisplayIndex))
                {
                    result = true;
                }
            }
            else if (controllerIndex == (int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary)
            {
                if (true == IsALICrossfireValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary].DisplayIndex))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// True only when the index equals the adapter index of the primary controller.
        /// </summary>
        private bool IsMappedToPrimaryController(SGraphicsAdapter sga, int theFirstDriverAdapterIndex)
        {
            if (theFirstDriverAdapterIndex != sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary])
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when the index equals the caste's primary adapter.
        /// </summary>
        private bool IsThisDriverPrimaryDesktop(int adapterIndex)
        {
            if (adapterIndex != IGraphicsCaste.GetPrimary())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries the primary controller, then the secondary, then any available valid display. It
        /// returns -1 when none qualifies, because each step writes displayIndex only on success.
        /// </summary>
        private int SelectOneValidDeviceIndexInOneDriver(DisplaysManagerInfo dmInfo)
        {
            int displayIndex = -1;

            GetALICrossfireValidDisplayIndex(
                dmInfo,
                (int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary,
                ref displayIndex);

            if (displayIndex == -1)
            {
                GetALICrossfireValidDisplayIndex(
                    dmInfo,
                    (int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary,
                    ref displayIndex);
            }

            if (displayIndex == -1)
            {
                GetALICrossfireValidDisplayIndex(
                    dmInfo,
                    -1,
                    ref displayIndex);
            }

            return displayIndex;
        }

        /// <summary>
        /// Checks first the controller that belongs to currentAdapterIndex, then the other one,
        /// then any valid display. disabledAdapterIndex is reset to -1 and set to the other
        /// controller's adapter only when a display is found.
        /// </summary>
        private int SelectOneValidDeviceIndexInTwoDrivers(DisplaysManagerInfo dmInfo, int currentAdapterIndex, ref int disabledAdapterIndex)
        {
            int displayIndex = -1;

            disabledAdapterIndex = -1;

            if (currentAdapterIndex == dmInfo.ControllerDEMAdapterIndexList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary])
            {
                GetALICrossfireValidDisplayIndexAndDisabledAdpaterIndex(
                    dmInfo,
                    currentAdapterIndex,
                    (int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary,
                    ref displayIndex,
                    ref disabledAdapterIndex);

                if (displayIndex == -1)
                {
                    GetALICrossfireValidDisplayIndexAndDisabledAdpaterIndex(
                        dmInfo,
                        currentAdapterIndex,
                        (int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary,
                        ref displayIndex,
                        ref disabledAdapterIndex);
                }
            }
            else
            {
                GetALICrossfireValidDisplayIndexAndDisabledAdpaterIndex(
                    dmInfo,
                    currentAdapterIndex,
                    (int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary,
                    ref displayIndex,
                    ref disabledAdapterIndex);

                if (displayIndex == -1)
                {
                    GetALICrossfireValidDisplayIndexAndDisabledAdpaterIndex(
                        dmInfo,
                        currentAdapterIndex,
                        (int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary,
                        ref displayIndex,
                        ref disabledAdapterIndex);
                }
            }

            if (displayIndex == -1)
            {
                GetALICrossfireValidDisplayIndexAndDisabledAdpaterIndex(
                    dmInfo,
                    currentAdapterIndex,
                    -1,
                    ref displayIndex,
                    ref disabledAdapterIndex);
            }

            return displayIndex;
        }

        /// <summary>
        /// Passes 0 as the current adapter index and discards the disabled index. Callers get only
        /// the display index.
        /// </summary>
        private void GetALICrossfireValidDisplayIndex(DisplaysManagerInfo dmInfo, int controllerIndex, ref int displayIndex)
        {
            int currentAdapterIndex = 0, disabledAdapterIndex = 0;

            GetALICrossfireValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, controllerIndex, ref displayIndex, ref disabledAdapterIndex);
        }

        /// <summary>
        /// On success, sets the display index and the adapter index of the opposite controller.
        /// With no match, both ref values are left unchanged, which is why callers start from -1
        /// and try the next case.
        /// </summary>
        private void GetALICrossfireValidDisplayIndexAndDisabledAdpaterIndex(DisplaysManagerInfo dmInfo, int currentAdapterIndex, int controllerIndex, ref int displayIndex, ref int disabledAdapterIndex)
        {
            if (controllerIndex == (int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary)
            {
                if (true == IsALICrossfireValidDisplay(dmInfo, dmInfo.Mapping.Control.Requested.DisplayIDList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary].DisplayIndex))
                {
                    displayIndex = dmInfo.Mapping.Control.Requested.DisplayIDList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary].DisplayIndex;
                    disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary];
                    return;
                }
            }
            else if (controllerIndex == (int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary)
            {
                if (true == IsALICrossfireValidDisplay(dmInfo, dmInfo.Mapping.Control.Requested.DisplayIDList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary].DisplayIndex))
                {
                    displayIndex = dmInfo.Mapping.Control.Requested.DisplayIDList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary].DisplayIndex;
                    disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary];
                    return;
                }
            }
            else
            {
                // Any controller value other than primary or secondary, such as -1, takes the
                // first available valid display. It then marks as disabled the controller adapter
                // that is not currentAdapterIndex.
                if (true == GetOnePossibleValidALICrossfireDisplay(dmInfo, ref displayIndex))
                {
                    if (dmInfo.ControllerDEMAdapterIndexList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary] == currentAdapterIndex)
                    {
                        disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerPrimary];
                    }
                    else
                    {
                        disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[(int)SDisplaysManagerInfo.ControllerIndex.ControllerSecondary];
                    }
                }
            }
        }

        /// <summary>
        /// A display qualifies only if it is among the available displays with a matching index and
        /// has both MVPUSupported and DisplayStatus true.
        /// </summary>
        private bool IsALICrossfireValidDisplay(DisplaysManagerInfo dmInfo, int displayIndex)
        {
            bool result = false;

            System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> available = dmInfo.GetAvailableDisplays();

            for (int i = 0; i < available.Count; ++i)
            {
                if ((available[i].DisplayIndex == displayIndex)
                    && (true == available[i].MVPUSupported)
                    && (true == available[i].DisplayStatus))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Takes the first available display with both flags true, whatever its index.
        /// displayIndexNew is left unchanged when no display qualifies.
        /// </summary>
        private bool GetOnePossibleValidALICrossfireDisplay(DisplaysManagerInfo dmInfo, ref int displayIndexNew)
        {
            bool found = false;

            System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> available = dmInfo.GetAvailableDisplays();

            for (int i = 0; i < available.Count; ++i)
            {
                if ((true == available[i].MVPUSupported)
                    && (true == available[i].DisplayStatus))
                {
                    found = true;
                    displayIndexNew = available[i].DisplayIndex;
                    break;
                }
            }

            return found;
        }
        //Helper function to explicitly enable Crossfire
        private bool EnableALICrossfireIfNeeded()
        {
            // Reads the install-enable setting. When it reads as true, "False" is written back
            // before anything else, so the request is acted on once even if enabling does not
            // happen.
            bool needCrossfire = Services.TRUE(Settings.ReadSetting(RegLocation_, InstallEnableKey));
            bool enabled = false;
            SALICrossfire aliCrossfire = (SALICrossfire)DoGet();
            if (needCrossfire)
            {
                Settings.WriteSetting(RegLocation_, InstallEnableKey, "False");
                if (!aliCrossfire.ALICrossfire.CrossfireActualState.Current) //Crossfire is off, Let's turn it on.
                {
                    // Enables only when the actual state is off and a current slave list exists.
                    // It requests that list with the desired state true, puts the copy into S_,
                    // and applies through IRTComponent. It returns true only in that case.
                    if (aliCrossfire.ALICrossfire.SelectedSlaveInfoList.Current.SlaveAdapterList.Count > 0)
                    {
                        aliCrossfire.ALICrossfire.SelectedSlaveInfoList.Requested = aliCrossfire.ALICrossfire.SelectedSlaveInfoList.Current;
                        aliCrossfire.ALICrossfire.CrossfireDesiredState.Requested = true;
                        Put(aliCrossfire);
                        IRTComponent.Apply();
                        enabled = true;
                    }
                }
            }
            return enabled;
        }

        /// <summary>
        /// Static, so every instance passes the same lock object to the base constructor.
        /// </summary>
        private static readonly object MyAspectLock_ = new object();

        private const string MM_POSTER_NAME = "LaunchPad";
        private const string MM_POSTER_TASK_NAME = "Tasks";

        private const string Launchpad_Supported = "Supported";
        /// <summary>
        /// Written as the value of the launchpad task entry. Its semicolon-separated fields are
        /// used exactly as they stand.
        /// </summary>
        private const string Launchpad_ALICrossfire = "ALICrossfire;Launchpad_ALICrossfireItem;Launchpad_ALICrossfireDescription;True;False;AspectName=ALICrossfire";

        ///////////////////////////////////////////////////////////////////////
        // Members
        ///////////////////////////////////////////////////////////////////////
        private IDEMQuadVPUSettings_0709 IDEMQuadVPUSettings_;
        /// <summary>
        /// Set in the constructor and cleared by DoDestroy.
        /// </summary>
        private IGraphicsAdapter IGraphicsAdapter_;
        private IGraphicsCaste IGraphicsCaste_;
        private RTCaste RTCaste_;
        /// <summary>
        /// The same delegate instance is added to ValueUpdated in the constructor and removed in
        /// DoDestroy.
        /// </summary>
        private readonly NotifyCCAA ALICrossfireNotifyAdapterValueUpdated;
        /// <summary>
        /// The newest adapter snapshot seen. NotifyeeValueUpdated replaces it only with snapshots
        /// that are newer.
        /// </summary>
        private SGraphicsAdapter sMyAdapter;

        private string[] RegLocation_;
        private string InstallEnableKey;
        /// <summary>
        /// The live state object. It may be shared with cousin instances built from it.
        /// </summary>
        private readonly SALICrossfire S_;

        private readonly Secured<Usability, Value_Usability> UsabilityAspect_;

        private readonly Secured<Usability, Value_Usability> UsabilityALICrossfireInfo_;

        /// <summary>
        /// Holders handed out by the SALICrossfire constructor. GetQuadVPUInfoGenericFromDriver
        /// writes the current and default driver state through them.
        /// </summary>
        private Secured<SlaveInfoStruct, Value_SlaveInfoStruct> currentSelectedSlaveInfoList_;
        private Secured<SlaveInfoStruct, Value_SlaveInfoStruct> defaultSelectedSlaveInfoList_;
        private Secured<bool, Value_bool> currentCrossfireDesiredState_;
        private Secured<bool, Value_bool> defaultCrossfireDesiredState_;
        private Secured<bool, Value_bool> currentCrossfireActualState_;
        private Secured<PossibleSlaveInfoListStruct, Value_PossibleSlaveInfoListStruct> currentPossibleSlaveInfoList_;
        private Secured<int, Value_int> currentMasterAdapterIndex_;

        /// <summary>
        /// Stays null until RegisterGraphicsDriverEvent runs. UnRegisterGraphicsDriverEvent acts
        /// only when both this and the event exist.
        /// </summary>
        private PrivateAction PrivateGDAction_;
        private PrivateEvent privateGDEvent_;

        /// <summary>
        /// Public delegate fields set once in the constructor. They are used to subscribe to and
        /// unsubscribe from the RTCaste apply events.
        /// </summary>
        public RTCaste.RequestPreApplyValueChanges requestPreApplyValueChanges;
        public RTCaste.RequestPostApplyValueChanges requestPostApplyValueChanges;
        private string[] FeatureName_;
        /// <summary>
        /// Static, so there is one array for all instances. Each Initialize replaces it with that
        /// instance's usability holder.
        /// </summary>
        private static object[] FeatureUsabilityObject_;
    }
}
#pragma warning restore 1591
