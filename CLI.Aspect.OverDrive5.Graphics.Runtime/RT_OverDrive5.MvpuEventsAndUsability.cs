/*
 * Keeps this OverDrive runtime aspect's multi-GPU (MVPU) link state, its driver and power event
 * subscriptions, and its per-feature usability flags in step with the driver and the operating
 * system. Driver queries go through the driver interfaces when a real driver and the interface are
 * present, and otherwise fall back to the class's own methods of the same purpose when NullDriver
 * is set. Timer ticks and graphics-driver events are queued through IComponent.Invoke into
 * handlers that re-read per-GPU data, while Windows power broadcasts toggle a suspend flag that
 * pauses timer polling or feed AC/DC transitions that abort running tests and change feature
 * availability. Usability writes go through SetFeatureStatus or SetFeatureVisibilityStatus into
 * UpdateOneUsability, which stores global features as one secured value and the rest in
 * dictionaries keyed by local GPU index.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.AEM.Plugin.GD.Shared;
using VELVIVEX.AEM.Plugin.WinMessages.Shared;

using VELVIVEX.DEM.Graphics;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;

using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;

using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        #region Private Methods

        /// <summary>
        /// Returns true only when IGraphicsCaste yields an SGraphicsAdapter for the index and that
        /// adapter is headless; a missing adapter or one of another type makes the as-cast give
        /// null, and the result is false.
        /// </summary>
        private bool IsHeadlessInTheSlaveCombination(Int32 slaveIindex)
        {
            bool isHeadlessSlave = false;

            SGraphicsAdapter sAdapter = IGraphicsCaste.
                GetSAdapter(slaveIindex) as SGraphicsAdapter;

            if (sAdapter != null)
            {
                if (sAdapter.IsHeadless)
                {
                    isHeadlessSlave = true;
                }
            }

            return isHeadlessSlave;
        }

        /// <summary>
        /// Prefers the quad query and uses RefreshRegularMVPUInfo only with NullDriver, with no
        /// quad settings interface, or when the quad call answers QUAD_NOT_SUPPORTED. Any other
        /// non-zero quad code is logged and returned without trying the regular path; 0 means the
        /// refresh succeeded.
        /// </summary>
        private Int32 RefreshMVPUInfoIfNeeded()
        {
            Int32 rc = 0;
            bool bGetRegMVPU = false;

            if (NullDriver)
                bGetRegMVPU = true;
            else if (IDEMQuadVPUSettings0709_ == null)
                bGetRegMVPU = true;
            else
            {
                QuadVPUInfoStruct quadInfo;
                quadInfo = new QuadVPUInfoStruct();

                int quadRC = 0;

                // The quad query takes both the adapter index and the UDID of this aspect's own
                // adapter.
                quadRC = IDEMQuadVPUSettings0709_.GetQuadVPUInfo(Adapter.SAdapter.Index, Adapter.SAdapter.UDID, ref quadInfo);

                // RDAA 213437
                if (quadRC == QUAD_NOT_SUPPORTED)
                {
                    bGetRegMVPU = true;
                }
                else if (quadRC != 0)
                {
                    LogMessages.LogError("GetQuadVPUInfo failed rc = " + quadRC);
                    rc = quadRC;
                }
                else
                {
                    rc = RefreshQuadMVPUInfo(quadInfo);
                }
            }

            if (bGetRegMVPU)
            {
                rc = RefreshRegularMVPUInfo();
            }

            return rc;
        }

        /// <summary>
        /// Records per local GPU whether the driver's OverDrive caps version equals
        /// OVERDRIVE5_FEATUREVERSION (V5) or not (Other). When ADL_Overdrive_Caps returns non-zero,
        /// no entry is added for that GPU, so readers of GPUODVersionList must allow for a missing
        /// key.
        /// </summary>
        void GetODVersionFromDriver(Int32 GPUIDInput)
        {
            // Despite its name, this holds the adapter index of the GPU, which is what
            // ADL_Overdrive_Caps expects.
            int realNumOfGPUs = GetOneAdapterIndexOfTheGPU(GPUIDInput);

            int overdriveSupported = 0;
            int overdriveEnabled = 0;
            int overdriveVersion = 0;

            if (ADL.ADL.ADL_Overdrive_Caps(realNumOfGPUs, ref overdriveSupported,
                ref overdriveEnabled, ref overdriveVersion) == 0)
            {
                OverdriveVersion od5Version = overdriveVersion == OVERDRIVE5_FEATUREVERSION ?
                    OverdriveVersion.V5 : OverdriveVersion.Other;

                GPUODVersionList.Add(GPUIDInput, od5Version);
            }
        }

        /// <summary>
        /// Fills the master and slave matrices from the regular multi-VPU query. A failed query or
        /// a missing PossibleSlaves array returns non-zero and leaves the matrices untouched. With
        /// linking active only the cells for the current pair are set true; with linking inactive
        /// InitMVPUData clears both matrices.
        /// </summary>
        private Int32 RefreshRegularMVPUInfo()
        {
            MultiVPUInfoStruct mInfo;
            mInfo = new MultiVPUInfoStruct();

            Int32 rc = 0;

            if (!NullDriver)
            {
                rc = IDEMMVPU_.GetMultiVPUInfo(Adapter.SAdapter.Index, ref mInfo);
            }
            else
            {
                rc = GetMultiVPUInfo(Adapter.SAdapter.Index, ref mInfo);
            }

            // Without a slave list the PossibleSlaves[0] fallback below cannot be used, so the
            // refresh is treated as failed.
            if (mInfo.PossibleSlaves == null)
                rc = -1;

            if (rc == 0)
            {
                // A negative slave index, or one equal to the master adapter, means no usable
                // slave was reported, so the first possible slave is taken instead.
                if (mInfo.CurrentSlaveIndex < 0 || mInfo.CurrentSlaveIndex == Adapter.SAdapter.Index)
                {
                    mInfo.CurrentSlaveIndex = mInfo.PossibleSlaves[0];
                }

                int mInfoNew = 0;
                int slaveIndexNew = 0;

                if (mInfo.CurrentStatus)
                {
                    // Maps adapter indices back to local GPU indices through GPUCousin_; both stay
                    // 0 when no match is found. Because of the else, a GPU whose cousins include
                    // the master adapter is never picked as the slave.
                    for (int i = 0; i < NumberOfGPUs_; i++)
                    {
                        if (GPUCousin_.ContainsKey(i) && GPUCousin_[i].Contains(Adapter.SAdapter.Index))
                        {
                            mInfoNew = i;
                        }
                        else if (GPUCousin_.ContainsKey(i) && GPUCousin_[i].Contains(mInfo.CurrentSlaveIndex))
                        {
                            slaveIndexNew = i;
                        }
                    }

                    // Example: master on GPU 0 and slave on GPU 1 set Master[0][0], Master[1][0],
                    // Slave[1][1] and Slave[0][1]; the first index is the GPU, the second the GPU
                    // that is its master or slave.
                    MasterGPUsListC_[mInfoNew][mInfoNew].SetValue(true);
                    MasterGPUsListC_[slaveIndexNew][mInfoNew].SetValue(true);

                    SlaveGPUsListC_[slaveIndexNew][slaveIndexNew].SetValue(true);
                    SlaveGPUsListC_[mInfoNew][slaveIndexNew].SetValue(true);

                }
                else
                {
                    InitMVPUData();
                }
            }

            return rc;
        }

        /// <summary>
        /// Sets every cell of both NumberOfGPUs_ by NumberOfGPUs_ matrices to false, marking every
        /// GPU as unlinked.
        /// </summary>
        private void InitMVPUData()
        {
            // MVPU slave list initialization
            for (int i = 0; i < NumberOfGPUs_; i++)
            {
                for (int j = 0; j < NumberOfGPUs_; j++)
                {
                    MasterGPUsListC_[i][j].SetValue(false);
                    SlaveGPUsListC_[i][j].SetValue(false);
                }
            }
        }

        /// <summary>
        /// Adds up, over all GPUs, the driver's counts of performance-level-changing and
        /// temperature-changing events. A count query that fails contributes nothing, and with no
        /// GPUs the result is 0.
        /// </summary>
        private Int32 GetNumberOfInterestedEvents()
        {
            Int32 datarc = -1;

            Int32 numberOfIntEvent = 0;

            for (int i = 0; i < NumberOfGPUs_; i++)
            {
                Int32 intEventNr = 0;

                // The driver interface is used only with a real driver and a non-null interface;
                // otherwise the class's own GetOD5CountOfEvent answers.
                if (!NullDriver && IDEMOverDrive5e_ != null)
                    datarc = IDEMOverDrive5e_.GetOD5CountOfEvent(Adapter.SAdapter.Index, UDID_[i],
                        (int)Overdrive5EventType.PERFLEVELCHANGING_EVENT, ref intEventNr);
                else
                    datarc = GetOD5CountOfEvent(Adapter.SAdapter.Index, UDID_[i],
                        (int)Overdrive5EventType.PERFLEVELCHANGING_EVENT, ref intEventNr);

                if (datarc == 0)
                {
                    numberOfIntEvent += intEventNr;
                }

                Int32 intTempEventNr = 0;

                if (!NullDriver && IDEMOverDrive5e_ != null)
                    datarc = IDEMOverDrive5e_.GetOD5CountOfEvent(Adapter.SAdapter.Index, UDID_[i],
                        (int)Overdrive5EventType.TEMPERATURECHANGING_EVENT, ref intTempEventNr);
                else
                    datarc = GetOD5CountOfEvent(Adapter.SAdapter.Index, UDID_[i],
                        (int)Overdrive5EventType.TEMPERATURECHANGING_EVENT, ref intTempEventNr);

                if (datarc == 0)
                {
                    numberOfIntEvent += intTempEventNr;
                }
            }

            return numberOfIntEvent;
        }

        /// <summary>
        /// Compares the current multi-GPU state with LastMVPUInfoState and stores the new state on
        /// a change, so each change is reported once. The quad-versus-regular choice matches
        /// RefreshMVPUInfoIfNeeded; a quad error other than QUAD_NOT_SUPPORTED is logged and counts
        /// as no change.
        /// </summary>
        private bool IsMVPUStateChanged()
        {
            bool CurrentStateChanged = false;

            bool bGetMVPUInfo = false;
            Int32 rc = -1;

            if (NullDriver)
                bGetMVPUInfo = true;
            else if (IDEMQuadVPUSettings0709_ == null)
                bGetMVPUInfo = true;
            else
            {
                QuadVPUInfoStruct quadInfo;
                quadInfo = new QuadVPUInfoStruct();

                rc = IDEMQuadVPUSettings0709_.GetQuadVPUInfo(Adapter.SAdapter.Index, Adapter.SAdapter.UDID, ref quadInfo);

                // RDAA 213437
                if (rc == QUAD_NOT_SUPPORTED)
                {
                    bGetMVPUInfo = true;
                }
                else if (rc != 0)
                {
                    LogMessages.LogError("GetQuadVPUInfo failed retCode = " + rc);
                }
                else if (LastMVPUInfoState != quadInfo.CurrentState)
                {
                    this.LastMVPUInfoState = quadInfo.CurrentState;
                    CurrentStateChanged = true;
                }
            }

            if (bGetMVPUInfo)
            {
                MultiVPUInfoStruct mInfo;
                mInfo = new MultiVPUInfoStruct();

                if (!NullDriver)
                {
                    rc = IDEMMVPU_.GetMultiVPUInfo(Adapter.SAdapter.Index, ref mInfo);
                }
                else
                {
                    rc = GetMultiVPUInfo(Adapter.SAdapter.Index, ref mInfo);
                }

                // A failed regular query or a null slave list leaves LastMVPUInfoState as it was
                // and reports no change.
                if (rc == 0 && mInfo.PossibleSlaves != null)
                {
                    if (LastMVPUInfoState != mInfo.CurrentStatus)
                    {
                        this.LastMVPUInfoState = mInfo.CurrentStatus;
                        CurrentStateChanged = true;
                    }
                }
            }

            return CurrentStateChanged;
        }

        /// <summary>
        /// Switches the driver's OverDrive event polling setting on or off for one GPU, addressed
        /// by its UDID, and returns the driver's code; the local SetPMFeatureSettings stands in
        /// when NullDriver is set or the interface is null.
        /// </summary>
        private Int32 SetOverdriverTestFlag(Int32 GPUIndex, bool enable)
        {
            Int32 rc = -1;

            if (!NullDriver && IDEMOverDrive5e_ != null)
                rc = IDEMOverDrive5e_.PMSetFeatureSettings(Adapter.SAdapter.Index,
                    UDID_[GPUIndex], (Int32)Overdrive5EventSetting.OVERDRIVE_EVENT_POLLING_ENABLE, enable);
            else
                rc = SetPMFeatureSettings(Adapter.SAdapter.Index, UDID_[GPUIndex],
                    (Int32)Overdrive5EventSetting.OVERDRIVE_EVENT_POLLING_ENABLE, enable);

            return rc;
        }

        /// <summary>
        /// Ignores stateInfo and queues RuntimeInvokeHandler through IComponent.Invoke; when
        /// IComponent is null this tick polls nothing.
        /// </summary>
        private void TimerEventProcessor(Object stateInfo)
        {
            if (IComponent != null)
            {
                IComponent.Invoke(
                    false, Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName,
                    new RuntimeInvokeRoutine(RuntimeInvokeHandler), null
                );
            }
        }

        /// <summary>
        /// Skipped while the system is suspended (isSuspended_ is set by PowerChanged) or after the
        /// aspect is destroyed. Otherwise it re-reads temperature, activity, fan speed, target
        /// temperature and maximum fan speed for each GPU.
        /// </summary>
        private void RuntimeInvokeHandler(object[] arguments)
        {
            if (isSuspended_ == false && !Destroyed_)
            {
                for (int i = 0; i < NumberOfGPUs_; i++)
                {
                    // The local index i keys this aspect's per-GPU lists, while GPUIndex is the
                    // adapter index passed to the driver reads.
                    int GPUIndex = GetOneAdapterIndexOfTheGPU(i);

                    GetTemperatureFromDriver(i, GPUIndex);

                    GetActivityDataFromDriver(i, GPUIndex);

                    GetFanSpeedDataFromDriver(i, GPUIndex, true);

                    // Fuzzy-controller capability is read first because the target temperature and
                    // maximum fan speed reads take it as an argument.
                    bool isFuzzyController = GetFuzzyControllerCaps(GPUIndex);

                    GetTargetTemperatureDataFromDriver(i, GPUIndex, isFuzzyController);

                    GetMaxFanSpeedDataFromDriver(i, GPUIndex, isFuzzyController);

                    // SetFeatureSupport with false always yields Supported false, whatever the
                    // adapter reports.
                    if (isFuzzyController)
                    {
                        // fan speed unit
                        SetFeatureSupport(i, OverDriveFeatureID.FSPTList, false);
                        SetFeatureSupport(i, OverDriveFeatureID.FSRTList, false);
                    }
                }

                // Marked once after all GPUs are refreshed, so the new values are published
                // together.
                HasChanges.Dirty = true;
            }
        }

        /// <summary>
        /// Binds PowerBroadcastEventHandler to the UWM_POWERBROADCAST window message; isRegistered_
        /// keeps a repeated call from creating and binding a second pair.
        /// </summary>
        private void RegisterPowerBroadcast()
        {
            if (isRegistered_ == false)
            {
                WmPowerBroadcastEvent_ = new PrivateEvent(new WinMessageEventDescriptor(WinMessageEvent.UWM_POWERBROADCAST));
                WmPowerBroadcastAction_ = new PrivateAction(PowerBroadcastEventHandler);
                WmPowerBroadcastEvent_.Bind(WmPowerBroadcastAction_);

                isRegistered_ = true;
            }
        }

        /// <summary>
        /// Unbinds before deleting the two objects and then drops the references, so a later
        /// RegisterPowerBroadcast builds fresh ones. isRegistered_ is cleared even when either
        /// object was already null.
        /// </summary>
        private void UnRegisterPowerBroadcast()
        {
            if (isRegistered_)
            {
                if (WmPowerBroadcastAction_ != null && WmPowerBroadcastEvent_ != null)
                {
                    WmPowerBroadcastEvent_.Unbind(WmPowerBroadcastAction_);
                    WmPowerBroadcastAction_.Delete();
                    WmPowerBroadcastEvent_.Delete();

                    WmPowerBroadcastEvent_ = null;
                    WmPowerBroadcastAction_ = null;
                }

                isRegistered_ = false;
            }
        }

        /// <summary>
        /// Unregistering first unbinds and deletes the old action before the new pair overwrites
        /// the fields.
        /// </summary>
        private void ReRegisterGraphicsDriverEvent()
        {
            UnRegisterGraphicsDriverEvent();
            RegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// Does nothing when either object is null; after Delete the fields still hold their
        /// references.
        /// </summary>
        private void UnRegisterGraphicsDriverEvent()
        {
            if (PrivateGDAction_ != null && privateGDEvent_ != null)
            {
                PrivateGDAction_.Unbind(privateGDEvent_);
                PrivateGDAction_.Delete();
                privateGDEvent_.Delete();
            }
        }

        /// <summary>
        /// Creates a fresh action and binds it to the driver event OVERDRIVEEVENT, replacing both
        /// fields.
        /// </summary>
        private void RegisterGraphicsDriverEvent()
        {
            PrivateGDAction_ = new PrivateAction(GraphicsDriverEventHandler);
            GDEventDescriptor od5GDEvent = new GDEventDescriptor(OVERDRIVEEVENT);
            privateGDEvent_ = new PrivateEvent(od5GDEvent);
            PrivateGDAction_.Bind(privateGDEvent_);
        }

        /// <summary>
        /// Uses the adapter caste's component rather than the IComponent property and queues
        /// GDEventInvokeHandler; if that component is not an IComponent the event is dropped.
        /// </summary>
        private void GraphicsDriverEventHandler(object sender, EventArgs eventArgs)
        {
            IComponent iComponent = Adapter.Caste.Component as IComponent;
            if (iComponent != null)
            {
                iComponent.Invoke(false, Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName,
                    new RuntimeInvokeRoutine(GDEventInvokeHandler), null
                );
            }
        }

        /// <summary>
        /// Holds LockCCAA for the whole refresh, so it cannot interleave with PowerChanged or
        /// HandlePowerStatusChange.
        /// </summary>
        private void GDEventInvokeHandler(object[] arguments)
        {
            lock (LockCCAA)
            {
                for (int i = 0; i < NumberOfGPUs_; i++)
                {
                    int GPUIndex = GetOneAdapterIndexOfTheGPU(i);

                    GetPerformanceDataFromDriver(i, GPUIndex);

                    GetPowerControlDataFromDriver(i, GPUIndex);

                    GetFanSpeedDataFromDriver(i, GPUIndex, true);

                    bool isFuzzyController = GetFuzzyControllerCaps(GPUIndex);

                    GetTargetTemperatureDataFromDriver(i, GPUIndex, isFuzzyController);

                    GetMaxFanSpeedDataFromDriver(i, GPUIndex, isFuzzyController);

                    if (isFuzzyController)
                    {
                        // fan speed unit
                        SetFeatureSupport(i, OverDriveFeatureID.FSPTList, false);
                        SetFeatureSupport(i, OverDriveFeatureID.FSRTList, false);
                    }
                }

                // AutoTuneSupport stays supported only if it already was and the adapter still
                // reports support, so once it is cleared this handler never sets it again.
                // DoCancel then runs before ChangeAndNotify.
                Value_Usability usVal = AutoTuneSupportUsability_.Value;
                Usability us = usVal.Value;
                us.Supported = us.Supported && IGraphicsAdapter.Supported(SOverDrive5.FeatureName_AutoTuneSupport);
                AutoTuneSupportUsability_.SetValue(us);

                DoCancel();
                ChangeAndNotify();
            }
        }

        // Will handle Power Events being posted by the OS from the event handler.
        private void HandlePowerStatusChange(bool fakeUnplugForTest, bool fakedValue)
        {
            lock (LockCCAA)
            {
                // Acts only while UnlockedC_ holds true and only on a real AC/DC transition
                // against isACConnected_; repeated reports of the same power source do nothing.
                if (UnlockedC_.Value.Value == true)
                {
                    Boolean newAcStatus = IsACConnected(fakeUnplugForTest, fakedValue);
                    if (isACConnected_ != newAcStatus)
                    {  //Only execute if changing state between AC and DC
                        // Unplugging during auto-tune aborts it, removes the resume option, clears
                        // the abort request and every per-GPU request, and stores Inconclusive as
                        // the result.
                        if (isAutoTuneTesting_ == true && newAcStatus == false)
                        {
                            DoAutoTuneAbort();
                            SetAutotuneResumeAvailable(false);

                            S_.AutoTuneAbort.Want.Requested = false;
                            for (int i = 0; i < NumberOfGPUs_; i++)
                            {
                                S_.GetAutoTuneRequest(i).Want.Requested = false;
                            }

                            ResumeNeed_ = false;

                            SOverDrive5 sOverDrive5 = Get() as SOverDrive5;
                            sOverDrive5.AutoTuneResult.Want.Requested = Result.Inconclusive;
                            // AutoTunePut_ is true only for the duration of this Put and is
                            // cleared before Apply commits the change.
                            AutoTunePut_ = true;

                            Put(sOverDrive5);

                            AutoTunePut_ = false;

                            IRTComponent.Apply();
                        }
                        if (isManualTesting_ && newAcStatus == false)
                        {
                            // isACConnected_ is updated before DoTestOnceAbort, so the abort
                            // already runs with the DC state recorded.
                            isACConnected_ = newAcStatus;
                            DoTestOnceAbort();
                        }

                        //Change Local variable to display the change.
                        isACConnected_ = newAcStatus;
                        // These lists become available only on AC power. OverclockEnabled is
                        // global, so it is written once per GPU with the same value, and
                        // RefreshTestToolsAvailable also runs once per GPU.
                        for (int i = 0; i < NumberOfGPUs_; i++)
                        {
                            SetFeatureAvailable(i, OverDriveFeatureID.OverclockEnabled, newAcStatus);
                            SetFeatureAvailable(i, OverDriveFeatureID.CCTList, newAcStatus);
                            SetFeatureAvailable(i, OverDriveFeatureID.MCTList, newAcStatus);
                            // fan speed unit
                            SetFeatureAvailable(i, OverDriveFeatureID.FSPTList, newAcStatus);
                            SetFeatureAvailable(i, OverDriveFeatureID.FSCList, newAcStatus);

                            RefreshTestToolsAvailable(true);


                        }

                    }
                }
            }
        }

        private bool IsACConnected(bool fakeUnplugForTest, bool fakedValue)
        {
            // With fakeUnplugForTest true, the faked value is returned and Windows is not asked.
            if (fakeUnplugForTest == true)
                return fakedValue;

            Boolean powerStatus = false;
            WinAPIs.SYSTEM_POWER_STATUS sysPowerStatus = new WinAPIs.SYSTEM_POWER_STATUS();

            // GetSystemPowerStatus reports ACLineStatus 1 for online, 0 for offline and 255 for
            // unknown; unknown or a failed call both count as not connected.
            if (WinAPIs.GetSystemPowerStatus(ref sysPowerStatus))
            {
                powerStatus = sysPowerStatus.ACLineStatus == 1 /*W_ONLINE*/;
            }

            return powerStatus;
        }

        // Handle the Power Events from the OS
        private void PowerBroadcastEventHandler(object sender, EventArgs eventArgs)
        {
            // Arguments that are not an EventsCollection are ignored, and items that are not
            // WinMessageEvent are skipped; each remaining item goes to PowerChanged in collection
            // order.
            EventsCollection eventCollection = eventArgs as EventsCollection;

            if (eventCollection != null)
            {
                foreach (EventsCollectionItem item in eventCollection.Events)
                {
                    WinMessageEvent wmEvent = item.EventArgs as WinMessageEvent;
                    if (wmEvent != null)
                    {
                        PowerChanged(wmEvent.WParam, wmEvent.LParam);
                    }
                }
            }
        }

        /// <summary>
        /// Maps power broadcast codes to state under LockCCAA. Suspend and standby set
        /// isSuspended_, which pauses RuntimeInvokeHandler polling; automatic resume, resume from
        /// suspend and power setting change clear it. The query, query-failed and critical-resume
        /// codes change nothing.
        /// </summary>
        public void PowerChanged(IntPtr wParam_, IntPtr lParam_)
        {
            lock (LockCCAA)
            {
                switch (wParam_.ToInt32())
                {
                    case (int)PowerBroadcast.PBT_APMSUSPEND:
                    case (int)PowerBroadcast.PBT_APMSTANDBY:
                        isSuspended_ = true;
                        break;
                    case (int)PowerBroadcast.PBT_APMRESUMEAUTOMATIC:
                    case (int)PowerBroadcast.PBT_APMRESUMESUSPEND:
                    case (int)PowerBroadcast.PBT_POWERSETTINGCHANGE:
                        isSuspended_ = false;
                        break;
                    case (int)PowerBroadcast.PBT_APMPOWERSTATUSCHANGE:
                        // HandlePowerStatusChange takes LockCCAA again; a C# lock is re-entrant on
                        // the same thread, so this does not block.
                        HandlePowerStatusChange(false, false);
                        break;
                    case (int)PowerBroadcast.PBT_APMQUERYSUSPEND:
                        break;
                    case (int)PowerBroadcast.PBT_APMQUERYSUSPENDFAILED:
                        break;
                    case (int)PowerBroadcast.PBT_APMRESUMECRITICAL:
                        break;
                }
            }
        }

        /// <summary>
        /// Seeds each feature's usability from the adapter: Supported and Accessible come from
        /// IGraphicsAdapter, and Available starts equal to Supported. GPUs with no adapter index
        /// (-1) are skipped.
        /// </summary>
        private void InitializeFeatureUsability()
        {
            for (int i = 0; i < NumberOfGPUs_; i++)
            {
                int globalIndex = GetOneAdapterIndexOfTheGPU(i);
                if (globalIndex != -1)
                {
                    for (int j = 0; j < NumberOfFeatures; j++)
                    {
                        Usability us = new Usability(true);

                        us.Supported = IGraphicsAdapter.Supported(globalIndex, FeatureName_[j]);

                        us.Accessible = ((IAdapter)IGraphicsAdapter).Accessible(SOverDrive5.AspectName, FeatureName_[j]);

                        us.Available = us.Supported;

                        // Global features are passed -1 and share one value, so with two GPUs the
                        // second GPU's usability overwrites the first's.
                        UpdateOneUsability(FeatureUsabilityObject_[j], IsGlobalFeature((OverDriveFeatureID)j) ? -1 : i, us);
                    }
                }
            }
        }

        /// <summary>
        /// Sets support for the clock and voltage lists; unlike SetFeaturePerformanceDataAvailable,
        /// ActivityList is left out.
        /// </summary>
        private void SetFeaturePerformanceDataSupport(Int32 GPUID, bool supported)
        {
            SetFeatureSupport(GPUID, OverDriveFeatureID.CCAList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.CCTList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.MCAList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.MCTList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.CVAList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.CVTList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.MVAList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.MVTList, supported);
        }

        private void SetFeaturePerformanceDataAvailable(Int32 GPUID, bool available)
        {
            SetFeatureAvailable(GPUID, OverDriveFeatureID.ActivityList, available);
            SetFeatureAvailable(GPUID, OverDriveFeatureID.CCAList, available);
            SetFeatureAvailable(GPUID, OverDriveFeatureID.CCTList, available);
            SetFeatureAvailable(GPUID, OverDriveFeatureID.MCAList, available);
            SetFeatureAvailable(GPUID, OverDriveFeatureID.MCTList, available);
            SetFeatureAvailable(GPUID, OverDriveFeatureID.CVAList, available);
            SetFeatureAvailable(GPUID, OverDriveFeatureID.CVTList, available);
            SetFeatureAvailable(GPUID, OverDriveFeatureID.MVAList, available);
            SetFeatureAvailable(GPUID, OverDriveFeatureID.MVTList, available);
        }

        /// <summary>
        /// Applies the same support value to all six fan speed lists;
        /// SetFeatureFanSpeedRPMAvailable and SetFeatureFanSpeedPercentAvailable each change
        /// availability for two of them.
        /// </summary>
        private void SetFeatureFanSpeedSupport(Int32 GPUID, bool supported)
        {
            SetFeatureSupport(GPUID, OverDriveFeatureID.FSPList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.FSCList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.FSRAList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.FSRTList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.FSPAList, supported);
            SetFeatureSupport(GPUID, OverDriveFeatureID.FSPTList, supported);
        }

        private void SetFeatureFanSpeedRPMAvailable(Int32 GPUID, bool available)
        {
            SetFeatureAvailable(GPUID, OverDriveFeatureID.FSRAList, available);
            SetFeatureAvailable(GPUID, OverDriveFeatureID.FSRTList, available);
        }

        private void SetFeatureFanSpeedPercentAvailable(Int32 GPUID, bool available)
        {
            SetFeatureAvailable(GPUID, OverDriveFeatureID.FSPAList, available);
            SetFeatureAvailable(GPUID, OverDriveFeatureID.FSPTList, available);
        }

        private void SetFeaturePowerControlSupport(Int32 GPUID, bool supported)
        {
            SetFeatureSupport(GPUID, OverDriveFeatureID.PCList, supported);
        }

        private void SetFeaturePowerControlAvailable(Int32 GPUID, bool available)
        {
            SetFeatureAvailable(GPUID, OverDriveFeatureID.PCList, available);
        }

        private void SetFeatureTargetTemperatureSupport(Int32 GPUID, bool supported)
        {
            SetFeatureSupport(GPUID, OverDriveFeatureID.TTList, supported);
        }

        private void SetFeatureTargetTemperatureAvailable(Int32 GPUID, bool available)
        {
            SetFeatureAvailable(GPUID, OverDriveFeatureID.TTList, available);
        }

        private void SetFeatureMaxFanSpeedSupport(Int32 GPUID, bool supported)
        {
            SetFeatureSupport(GPUID, OverDriveFeatureID.MFSList, supported);
        }

        private void SetFeatureMaxFanSpeedAvailable(Int32 GPUID, bool available)
        {
            SetFeatureAvailable(GPUID, OverDriveFeatureID.MFSList, available);
        }

        /// <summary>
        /// The given value still passes through SetFeatureStatus, which clears it when the adapter
        /// reports the feature unsupported on that GPU.
        /// </summary>
        private void SetFeatureSupport(Int32 GPUID, OverDriveFeatureID featureID, bool supported)
        {
            SetFeatureStatus(GPUID, featureID, true, supported);
        }

        private void SetFeatureAvailable(Int32 GPUID, OverDriveFeatureID featureID, bool available)
        {
            SetFeatureStatus(GPUID, featureID, false, available);
        }

        /// <summary>
        /// Sets Available on every feature for every GPU; global features are written once per GPU
        /// with the same value, and nothing happens when NumberOfGPUs_ is 0.
        /// </summary>
        private void SetAllFeaturesAvailable(bool available)
        {
            for (Int32 i = 0; i < NumberOfGPUs_; i++)
            {
                for (Int32 j = 0; j < NumberOfFeatures; j++)
                {
                    SetFeatureStatus(i, (OverDriveFeatureID)j, false, available);
                }
            }
        }

        private void SetFeatureVisibility(Int32 GPUID, OverDriveFeatureID featureID, bool supported)
        {
            SetFeatureVisibilityStatus(GPUID, featureID, supported);
        }

        /// <summary>
        /// Unlike SetFeatureStatus, sets Available and Supported both to the given status without
        /// asking the adapter, and sets Accessible to Privilege.Nobody.
        /// </summary>
        private void SetFeatureVisibilityStatus(Int32 GPUID, OverDriveFeatureID featureID, bool status)
        {
            Usability us = new Usability(true);

            if (IsGlobalFeature(featureID))
            {
                Value_Usability usVal = ((Secured<Usability, Value_Usability>)FeatureUsabilityObject_[(int)featureID]).Value;
                us = usVal.Value;
            }
            else
            {
                // Per-GPU features are stored as a dictionary keyed by local GPU index; a GPUID
                // with no entry throws KeyNotFoundException.
                us = ((Dictionary<int, Secured<Usability, Value_Usability>>)FeatureUsabilityObject_[(int)featureID])[GPUID].Value.Value;
            }

            us.Available = status;
            us.Supported = status;
            us.Accessible = Privilege.Nobody;

            UpdateOneUsability(FeatureUsabilityObject_[(int)featureID], IsGlobalFeature(featureID) ? -1 : GPUID, us);
        }

        private void SetFeatureStatus(Int32 GPUID, OverDriveFeatureID featureID, bool isSupportedItem, bool status)
        {
            // The current usability is loaded first so only one field changes and the others keep
            // their values.
            Usability us = new Usability(true);

            if (IsGlobalFeature(featureID))
            {
                Value_Usability usVal = ((Secured<Usability, Value_Usability>)FeatureUsabilityObject_[(int)featureID]).Value;
                us = usVal.Value;
            }
            else
            {
                us = ((Dictionary<int, Secured<Usability, Value_Usability>>)FeatureUsabilityObject_[(int)featureID])[GPUID].Value.Value;
            }

            // fan speed unit
            // PCList supported polled from the driver
            if (isSupportedItem == true)
            {
                // Example: status true while the adapter reports the feature unsupported on that
                // GPU gives Supported false; status false always gives false.
                us.Supported = IGraphicsAdapter.Supported(GetOneAdapterIndexOfTheGPU(GPUID), FeatureName_[(int)featureID]) ? status : false;
            }
            else
            {
                us.Available = status;
            }

            UpdateOneUsability(FeatureUsabilityObject_[(int)featureID], IsGlobalFeature(featureID) ? -1 : GPUID, us);
        }

        /// <summary>
        /// Eight feature IDs are held as one value for the whole aspect; every other ID has one
        /// entry per local GPU index.
        /// </summary>
        private Boolean IsGlobalFeature(OverDriveFeatureID id)
        {
            Boolean retVal;

            switch (id)
            {
                case OverDriveFeatureID.Unlocked:
                case OverDriveFeatureID.TimeUnlocked:
                case OverDriveFeatureID.OverclockEnabled:
                case OverDriveFeatureID.AutoTuneSupport:
                case OverDriveFeatureID.AutoTuneProgress:
                case OverDriveFeatureID.AutoTuneAbort:
                case OverDriveFeatureID.AutoTuneResume:
                case OverDriveFeatureID.PollingRate:
                    retVal = true;
                    break;

                default:
                    retVal = false;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// A non-negative GPUID treats obj as a dictionary keyed by local GPU index and skips the
        /// write when it is null or empty; a negative GPUID treats obj as a single secured value.
        /// An obj of the other type throws InvalidCastException.
        /// </summary>
        private void UpdateOneUsability(Object obj, Int32 GPUID, Usability usabilityInput)
        {
            if (GPUID >= 0)
            {
                Dictionary<Int32, Secured<Usability, Value_Usability>> usabilityDictionary =
                    (Dictionary<Int32, Secured<Usability, Value_Usability>>)obj;

                if (usabilityDictionary != null && usabilityDictionary.Count > 0)
                {
                    usabilityDictionary[GPUID].SetValue(usabilityInput);
                }
            }
            else
            {
                Secured<Usability, Value_Usability> usabilitySecured =
                    (Secured<Usability, Value_Usability>)obj;

                usabilitySecured.SetValue(usabilityInput);
            }
        }

        #endregion
    }
}
