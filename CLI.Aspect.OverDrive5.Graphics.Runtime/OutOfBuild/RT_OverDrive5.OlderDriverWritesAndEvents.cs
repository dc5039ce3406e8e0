/*
 * Reads and writes OverDrive 5 GPU state through the driver interfaces, and keeps this aspect's
 * cached state in step with power, driver and timer events. Most driver calls branch on
 * NullDriver. When it is false the call goes to a driver interface field; otherwise it goes to an
 * unqualified method of the same name. The timer and the graphics-driver event both dispatch their
 * refresh work through the component's Invoke rather than running it inline. LockCCAA is shared by
 * the graphics-driver refresh and all power-change handling. isSuspended_ and Destroyed_ gate the
 * periodic polling. Feature usability lives in FeatureUsabilityObject_, either as one object for a
 * global feature or as a per-GPU dictionary.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

using VELVIVEX.DEM.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ADL.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.NEWAEM.Foundation;

using VELVIVEX.AEM.Plugin.WinMessages.Shared;
using VELVIVEX.AEM.Plugin.GD.Shared;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    /// <summary>
    /// OverDrive 5 Generation implementation selected for Runtime Graphics Caste
    /// </summary>
    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        #region MVPU
        /// <summary>
        /// Returns the driver result code, and 0 means the multi-VPU master/slave matrices were
        /// updated. When pairing is active it marks this adapter's GPU and its partner GPU in the
        /// matrices. When pairing is not active, every entry is cleared instead.
        /// </summary>
        private int RefreshRegularMVPUInfo()
        {
            MultiVPUInfoStruct multiVPUInfoStruct = new MultiVPUInfoStruct();

            int retCode = 0;
            if (!NullDriver)
            {
                retCode = IDEMMVPU_.GetMultiVPUInfo(Adapter.SAdapter.Index, ref multiVPUInfoStruct);
            }
            else
            {
                retCode = GetMultiVPUInfo(Adapter.SAdapter.Index, ref multiVPUInfoStruct);
            }

            // A null PossibleSlaves forces failure even when the query returned 0, because element
            // 0 of it is read below.
            if (null == multiVPUInfoStruct.PossibleSlaves)
            {
                retCode = -1;
            }

            if (retCode == 0)
            {
                //init
                if ((0 > multiVPUInfoStruct.CurrentSlaveIndex) || (multiVPUInfoStruct.CurrentSlaveIndex == Adapter.SAdapter.Index))
                {
                    multiVPUInfoStruct.CurrentSlaveIndex = multiVPUInfoStruct.PossibleSlaves[0];
                }

                // Both indices default to 0, so a GPU whose cousin set is never matched resolves
                // to GPU 0.
                int demGPUIndex = 0;
                int demCousinIndex = 0;

                if (multiVPUInfoStruct.CurrentStatus)
                {
                    // The first branch picks the GPU whose cousin set holds this adapter, and the
                    // else-if picks the GPU holding the slave. A later match overwrites an earlier
                    // one, so the last matching GPU wins.
                    for (int gpuIndex = 0; gpuIndex < NumberOfGPUs_; gpuIndex++)
                    {
                        if (GPUCousin_.ContainsKey(gpuIndex) && GPUCousin_[gpuIndex].Contains(Adapter.SAdapter.Index))
                        {
                            demGPUIndex = gpuIndex;
                        }
                        else if (GPUCousin_.ContainsKey(gpuIndex) && GPUCousin_[gpuIndex].Contains(multiVPUInfoStruct.CurrentSlaveIndex))
                        {
                            demCousinIndex = gpuIndex;
                        }
                    }

                    // With demGPUIndex 0 and demCousinIndex 1, this sets Master[0][0],
                    // Master[1][0], Slave[1][1] and Slave[0][1] to true. Entries are only set to
                    // true here, and nothing is cleared first.
                    MasterGPUsListC_[demGPUIndex][demGPUIndex].SetValue(true);
                    MasterGPUsListC_[demCousinIndex][demGPUIndex].SetValue(true);
                    SlaveGPUsListC_[demCousinIndex][demCousinIndex].SetValue(true);
                    SlaveGPUsListC_[demGPUIndex][demCousinIndex].SetValue(true);
                }
                else
                {
                    InitMVPUData();
                }           
            }

            return retCode;
        }
        /// <summary>
        /// Sets every entry of both square matrices to false; with 2 GPUs that is 4 entries in each
        /// matrix.
        /// </summary>
        private void InitMVPUData()
        {
            for (int desIndex = 0; desIndex < NumberOfGPUs_; desIndex++)
            {
                for (int index = 0; index < NumberOfGPUs_; index++)
                {
                    MasterGPUsListC_[desIndex][index].SetValue(false);
                    SlaveGPUsListC_[desIndex][index].SetValue(false);
                }
            }
        }
        #endregion MVPU

        #region Event Detection
        /// <summary>
        /// For each GPU, adds the driver's event counts for the power policy range and the fan
        /// policy table. A failed query adds nothing for that event type, so the total counts only
        /// successful queries. The method returns 0 when NumberOfGPUs_ is 0, and retCode is never
        /// returned.
        /// </summary>
        private int GetNumberOfInterestedEvents()
        {
            int retCode = -1;
            int totalEvents = 0;                      

            for (int GPUIDInput = 0; GPUIDInput < NumberOfGPUs_; GPUIDInput++)
            {

                int eventCountPPR = 0;
                // The extended driver interface is used only when a real driver is present and
                // that interface exists; otherwise the local method answers.
                if (!NullDriver && IDEMOverDrive5e_ != null)
                {
                    retCode = IDEMOverDrive5e_.GetOD5CountOfEvent(Adapter.SAdapter.Index, UDID_[GPUIDInput], (int)ODEventType.OD_POWER_POLICY_RANGE, ref eventCountPPR);

                }
                else
                {
                    retCode = GetOD5CountOfEvent(Adapter.SAdapter.Index, UDID_[GPUIDInput],
                                                    (int)ODEventType.OD_POWER_POLICY_RANGE, ref eventCountPPR);
                }
                if (retCode == 0)
                {
                    totalEvents += (int)eventCountPPR;
                }

                int eventCountFPT = 0;
                if (!NullDriver && IDEMOverDrive5e_ != null)
                {
                    retCode = IDEMOverDrive5e_.GetOD5CountOfEvent(Adapter.SAdapter.Index, UDID_[GPUIDInput], (int)ODEventType.OD_FAN_POLICY_TABLE, ref eventCountFPT);
                }
                else
                {
                    retCode = GetOD5CountOfEvent(Adapter.SAdapter.Index, UDID_[GPUIDInput],
                                                    (int)ODEventType.OD_FAN_POLICY_TABLE, ref eventCountFPT);
                }
                if (retCode == 0)
                {
                    totalEvents += (int)eventCountFPT;
                }
                                               
            }
            return totalEvents;
        }
        #endregion

        #region Foreground Event and Power Event
        /// <summary>
        /// Returns true only when the multi-VPU state differs from LastMVPUInfoState, and it stores
        /// the new state in that field. The quad-VPU query is preferred. The regular query is used
        /// instead under NullDriver, when there is no quad interface, or when the quad query
        /// returns QUAD_NOT_SUPPORTED.
        /// </summary>
        private bool IsMVPUStateChanged()
        {
            bool hasChange = false;
            
            bool forceCheckRegular = false;
            int retCode = -1;
            if (NullDriver)
            {
                forceCheckRegular = true;
            }
            else
            {
                if (null == IDEMQuadVPUSettings0709_)
                {
                    forceCheckRegular = true;
                }
                else
                {
                    QuadVPUInfoStruct quadVPUInfo = new QuadVPUInfoStruct();
                    retCode = IDEMQuadVPUSettings0709_.GetQuadVPUInfo(Adapter.SAdapter.Index, Adapter.SAdapter.UDID, ref quadVPUInfo);

                    if (retCode == (int)QUAD_NOT_SUPPORTED)
                    {
                        forceCheckRegular = true;
                    }
                    else if (retCode != 0)
                    {
                        // Any other quad failure is only logged and does not fall back to the
                        // regular query, so no change is reported.
                        LogMessages.LogError("GetQuadVPUInfo failed retCode = " + retCode);
                    }
                    else
                    {
                        // The quad CurrentState here and the regular CurrentStatus below are
                        // compared against the same LastMVPUInfoState field.
                        if (LastMVPUInfoState != quadVPUInfo.CurrentState)
                        {
                            LastMVPUInfoState = quadVPUInfo.CurrentState;
                            hasChange = true;
                        }
                    }
                }               
            }

            if (forceCheckRegular)
            {
                MultiVPUInfoStruct multiVPUInfo = new MultiVPUInfoStruct();    
                if (!NullDriver)
                {
                    retCode = IDEMMVPU_.GetMultiVPUInfo(Adapter.SAdapter.Index, ref multiVPUInfo);
                }
                else
                {
                    retCode = GetMultiVPUInfo(Adapter.SAdapter.Index, ref multiVPUInfo);
                }

                if (retCode == 0)
                {
                    // A result with null PossibleSlaves is ignored, the same rule
                    // RefreshRegularMVPUInfo applies.
                    if (null != multiVPUInfo.PossibleSlaves)
                    {
                        if (LastMVPUInfoState != multiVPUInfo.CurrentStatus)
                        {
                            LastMVPUInfoState = multiVPUInfo.CurrentStatus;
                            hasChange = true;
                        }
                    }
                }            
            }

            return hasChange;
        }

        /// <summary>
        /// Builds one performance level per entry counted by PerformanceLevels_ for this GPU and
        /// sends the whole list in a single driver call. A count of 0 sends an empty list, and the
        /// method returns the driver code.
        /// </summary>
        private int SetPerformanceData(int GPUIDInput)
        {
            List<ODPerformanceLevel> performanceLevels = new List<ODPerformanceLevel>();

            for (int PLIndex = 0; PLIndex < PerformanceLevels_[GPUIDInput]; PLIndex++)
            {
                ODPerformanceLevel performanceLevel = new ODPerformanceLevel();
                // Requested clocks and voltage are written only when both unlock and overclock are
                // requested. If either is off, every level gets its default values.
                if (S_.Unlocked.Want.Requested && S_.OverclockEnabled.Want.Requested)
                {
                    performanceLevel.CoreClock = S_.GetCoreClockTarget(GPUIDInput).GetWant(PLIndex).Requested;
                    performanceLevel.MemoryClock = S_.GetMemoryClockTarget(GPUIDInput).GetWant(PLIndex).Requested;
                    performanceLevel.CoreVoltage = S_.GetCoreVoltageTarget(GPUIDInput).GetWant(PLIndex).Requested;
                }
                else
                {
                    performanceLevel.CoreClock = S_.GetCoreClockTarget(GPUIDInput).GetWant(PLIndex).Default;
                    performanceLevel.MemoryClock = S_.GetMemoryClockTarget(GPUIDInput).GetWant(PLIndex).Default;
                    performanceLevel.CoreVoltage = S_.GetCoreVoltageTarget(GPUIDInput).GetWant(PLIndex).Default;
                }
                performanceLevels.Add(performanceLevel);
            }

            int retCode;
            if (!NullDriver)
            {
                retCode = IDEMOverDrive5_.SetOD5PerformanceLevels(Adapter.SAdapter.Index, UDID_[GPUIDInput], performanceLevels);
            }
            else
            {
                retCode = SetOD5PerformanceLevels(Adapter.SAdapter.Index, UDID_[GPUIDInput], performanceLevels);
            }

            return retCode;
        }

        /// <summary>
        /// When the percent target has an unapplied request, the value is mirrored into both
        /// FSPTListC_ and FSPTListD_ before the driver write.
        /// </summary>
        private int SetPercentFanSpeed(int GPUIDInput)
        {
            int percentFanSpeed = S_.GetFanSpeedPercentTarget(GPUIDInput).Want.Requested;
            if (S_.GetFanSpeedPercentTarget(GPUIDInput).UnApplied())
            {
                FSPTListC_[GPUIDInput].SetValue(percentFanSpeed);
                FSPTListD_[GPUIDInput].SetValue(percentFanSpeed);
            }

            int retCode;
            if (!NullDriver)
            {
                // only set fan speed setting when overclock is enabled and the algorithm used is not "Default"
                if (S_.OverclockEnabled.Want.Requested && S_.GetFanSpeedAlgorithm(GPUIDInput).Want.Requested != Algorithm.Default)
                {
                    retCode = IDEMOverDrive5_.SetFanSpeed(Adapter.SAdapter.Index, UDID_[GPUIDInput], (int)SpeedType.PERCENTAGE, percentFanSpeed);
                }
                else
                {
                    // The fan is reset to its default here, so the requested percent is not sent
                    // to the driver.
                    retCode = SetDefaultFanSpeed(GPUIDInput);
                }
            }
            else
            {
                // Under NullDriver the requested value is written without checking the overclock
                // or algorithm settings.
                retCode = SetFanSpeed(Adapter.SAdapter.Index, UDID_[GPUIDInput], (int)SpeedType.PERCENTAGE, percentFanSpeed);
            }

            return retCode;
        }

        /// <summary>
        /// Same flow as SetPercentFanSpeed, but it uses the RPM target, the FSRT lists and
        /// SpeedType.RPM.
        /// </summary>
        private int SetRPMFanSpeed(int GPUIDInput)
        {
            int RPMFanSpeed = S_.GetFanSpeedRPMTarget(GPUIDInput).Want.Requested;
            if (S_.GetFanSpeedRPMTarget(GPUIDInput).UnApplied())
            {
                FSRTListC_[GPUIDInput].SetValue(RPMFanSpeed);
                FSRTListD_[GPUIDInput].SetValue(RPMFanSpeed);
            }

            int retCode;
            if (!NullDriver)
            {
                // only set fan speed setting when overclock is enabled and the algorithm used is not "Default"
                if (S_.OverclockEnabled.Want.Requested && S_.GetFanSpeedAlgorithm(GPUIDInput).Want.Requested != Algorithm.Default)
                {
                    retCode = IDEMOverDrive5_.SetFanSpeed(Adapter.SAdapter.Index, UDID_[GPUIDInput], (int)SpeedType.RPM, RPMFanSpeed);
                }
                else
                {
                    retCode = SetDefaultFanSpeed(GPUIDInput);
                }
            }
            else
            {
                retCode = SetFanSpeed(Adapter.SAdapter.Index, UDID_[GPUIDInput], (int)SpeedType.RPM, RPMFanSpeed);
            }

            return retCode;
        }

        /// <summary>
        /// Calls the driver interface directly with no NullDriver check; the shown callers reach it
        /// only from their non-NullDriver branches.
        /// </summary>
        private int SetDefaultFanSpeed(int GPUIDInput)
        {
            int retCode = IDEMOverDrive5_.ResetDefaultFanSpeed(Adapter.SAdapter.Index, UDID_[GPUIDInput]);
            return retCode;
        }

        /// <summary>
        /// Switches the PF_LOG_LOG_FLAG feature on or off for one GPU's UDID. It uses the same
        /// extended-interface fallback rule as the event counting above, and it returns the driver
        /// code.
        /// </summary>
        private int SetOverdriverTestFlag(int GPUIndex, bool enable)
        {           
          int retCode = -1;
          if (!NullDriver && IDEMOverDrive5e_ != null)
          {
              retCode = IDEMOverDrive5e_.PMSetFeatureSettings(Adapter.SAdapter.Index, UDID_[GPUIndex], (int)PFIndex.PF_LOG_LOG_FLAG, enable);
          }
          else
          {
              retCode = SetPMFeatureSettings(Adapter.SAdapter.Index, UDID_[GPUIndex], (int)PFIndex.PF_LOG_LOG_FLAG, enable);
          }
          return retCode;
        }
        
        #endregion

        #region Each tools update UI
        /// <summary>
        /// Does not refresh anything itself: it queues RuntimeInvokeHandler through the component
        /// for this adapter and instance. Nothing happens while IComponent is null.
        /// </summary>
        private void TimerEventProcessor(object stateInfo)
        {
            if (IComponent != null)
            {
              IComponent.Invoke(false, Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName, this.RuntimeInvokeHandler, null);
            }
        }

        /// <summary>
        /// Skipped entirely while suspended or destroyed. Otherwise it rereads temperature,
        /// activity and fan speed for each GPU, then marks HasChanges dirty so the new readings are
        /// picked up.
        /// </summary>
        private void RuntimeInvokeHandler(object[] arguments)
        {
            if (!isSuspended_ && !Destroyed_)
            {
                for (int demGPUIndex = 0; demGPUIndex < NumberOfGPUs_; demGPUIndex++)
                {
                    GetTemperatureFromDriver(demGPUIndex);
                    GetActivityDataFromDriver(demGPUIndex);
                    GetFanSpeedDataFromDriver(demGPUIndex, true);
                }
                HasChanges.Dirty = true;
            }
        }

        #endregion

        #region Power Event
        /// <summary>
        /// The isRegistered_ guard makes repeated calls no-ops, so the WM_POWERBROADCAST handler is
        /// bound at most once.
        /// </summary>
        private void RegisterPowerBroadcast()
        {
            if (!isRegistered_)
            {
                WmPowerBroadcastEvent_ = new PrivateEvent(new WinMessageEventDescriptor(WM_POWERBROADCAST));
                WmPowerBroadcastAction_ = new PrivateAction(PowerBroadcastEventHandler);
                WmPowerBroadcastEvent_.Bind(WmPowerBroadcastAction_);
                isRegistered_ = true;
            }
        }

        private void UnRegisterPowerBroadcast()
        {
            // The action is unbound before either object is deleted. The fields are then nulled so
            // the next registration builds fresh objects. isRegistered_ is cleared even if either
            // field was already null.
            if (isRegistered_)
            {
                if (null != WmPowerBroadcastAction_ && null != WmPowerBroadcastEvent_)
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
        #endregion

        #region GD Event
        /// <summary>
        /// Tears down the current graphics-driver binding, then creates a new action and event
        /// pair.
        /// </summary>
        private void ReRegisterGraphicsDriverEvent()
        {
            UnRegisterGraphicsDriverEvent();
            RegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// Unlike the power-broadcast teardown, the fields are not set to null here;
        /// RegisterGraphicsDriverEvent overwrites them.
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

        private void RegisterGraphicsDriverEvent()
        {
        // register for the G(M)D recovery event
            this.PrivateGDAction_ = new PrivateAction(GraphicsDriverEventHandler);

            // describe the GD event with the OverDrive event ID
            var descriptor = new GDEventDescriptor(OVERDRIVEEVENT);

            // create the event and bind the action to it
            this.privateGDEvent_ = new PrivateEvent(descriptor);

            this.PrivateGDAction_.Bind(this.privateGDEvent_);
        }

        /// <summary>
        /// The component is taken from Adapter.Caste.Component, not the IComponent property the
        /// timer uses. The refresh itself runs in GDEventInvokeHandler through Invoke.
        /// </summary>
        private void GraphicsDriverEventHandler(object sender, EventArgs eventArgs)
        {
            IComponent rComponent = Adapter.Caste.Component as IComponent;

            // component exists
            if (rComponent != null)
            {
                // dispatch GDReset refresh thread to selected adapter
                rComponent.Invoke(false, Adapter.Caste.InstanceName, Adapter.SAdapter.Index, this.InstanceName, GDEventInvokeHandler, null);
            }
        }

        /// <summary>
        /// Holds LockCCAA so this refresh cannot interleave with the power-change handling that
        /// takes the same lock. After rereading performance, power-control and fan data for each
        /// GPU, it narrows AutoTune support, cancels pending work and notifies.
        /// </summary>
        private void GDEventInvokeHandler(object[] arguments)
        {
            lock (LockCCAA)
            {
                for (int demGPUIndex = 0; demGPUIndex < NumberOfGPUs_; demGPUIndex++)
                {
                   GetPerformanceDataFromDriver(demGPUIndex);
                   GetPowerControlDataFromDriver(demGPUIndex);
                   GetFanSpeedDataFromDriver(demGPUIndex, true);
                }

                // The AND can only turn support off. For example, true with the adapter reporting
                // false becomes false, but an existing false stays false even if the adapter now
                // reports true.
                Usability AutotuneSupportUsability = AutoTuneSupportUsability_.Value.Value;
                AutotuneSupportUsability.Supported &= IGraphicsAdapter.Supported(SOverDrive5.FeatureName_AutoTuneSupport);
                AutoTuneSupportUsability_.SetValue(AutotuneSupportUsability);

                DoCancel();
                ChangeAndNotify();
            }
        }
        #endregion

        #region Power Status Change (AC-DC)
        /// <summary>
        /// Acts only while Unlocked is true and only when the AC state differs from the cached
        /// isACConnected_. Tests pass fakeUnplugForTest as true to inject fakedValue instead of
        /// reading the system status.
        /// </summary>
        private void HandlePowerStatusChange(bool fakeUnplugForTest, bool fakedValue)
        {
          lock (LockCCAA)
          {
            if (UnlockedC_.Value.Value)
            {
              bool ACConnected = IsACConnected(fakeUnplugForTest, fakedValue);

              if (isACConnected_ != ACConnected)
              {
                // Unplugging during auto-tune aborts it. It clears resume availability, the abort
                // request and each GPU's auto-tune request, then puts an Aborted result and
                // applies. AutoTunePut_ is raised only for the duration of that Put call.
                if (isAutoTuneTesting_ == true && !ACConnected)
                {
                  DoAutoTuneAbort();

                  SetAutotuneResumeAvailable(false);

                  S_.AutoTuneAbort.Want.Requested = false;

                  for (int demGPUIndex = 0; demGPUIndex < NumberOfGPUs_; demGPUIndex++)
                  {
                    S_.GetAutoTuneRequest(demGPUIndex).Want.Requested = false;
                  }

                  ResumeNeed_ = false;
                  var sOverDrive5 = this.Get() as SOverDrive5;
                  sOverDrive5.AutoTuneResult.Want.Requested = Result.Aborted;
                  AutoTunePut_ = true;
                  this.Put(sOverDrive5);               
                  AutoTunePut_ = false;
                  IRTComponent.Apply();
                }

                if (isManualTesting_ == true && !ACConnected)
                {
                  // If unplugged only, we need to abort.
                  isACConnected_ = ACConnected;
                  DoTestOnceAbort();
                }

                isACConnected_ = ACConnected;

                // Overclock, core and memory clock targets, and fan targets become available only
                // on AC power. RefreshTestToolsAvailable runs inside the loop, so it is called
                // once per GPU.
                for (int demGPUIndex = 0; demGPUIndex < NumberOfGPUs_; demGPUIndex++)
                {
                  SetFeatureAvailable(demGPUIndex, OverDriveFeatureID.OverclockEnabled, ACConnected);
                  SetFeatureAvailable(demGPUIndex, OverDriveFeatureID.CCTList, ACConnected);
                  SetFeatureAvailable(demGPUIndex, OverDriveFeatureID.MCTList, ACConnected);
                  SetFeatureAvailable(demGPUIndex, OverDriveFeatureID.FSPTList, ACConnected);
                  SetFeatureAvailable(demGPUIndex, OverDriveFeatureID.FSCList, ACConnected);     
                  RefreshTestToolsAvailable(true);
                }
              }
            }
          }
        }

        /// <summary>
        /// Returns fakedValue when faking. Otherwise it returns true only when GetSystemPowerStatus
        /// succeeds and reports mains power, so a failed call or any other line status counts as
        /// unplugged.
        /// </summary>
        private bool IsACConnected(bool fakeUnplugForTest, bool fakedValue)
        {
          if (fakeUnplugForTest)
          {
            return fakedValue;
          }

          bool ACConnected = false;

          WinAPIs.SYSTEM_POWER_STATUS systemPowerStatus = new WinAPIs.SYSTEM_POWER_STATUS();
          if (WinAPIs.GetSystemPowerStatus(ref systemPowerStatus))
          {
            ACConnected = (systemPowerStatus.ACLineStatus == (int)WinAPIs.PowerStatus.PoweredByMains) ? true : false;
          }

          return ACConnected;
        }
                         

        /// <summary>
        /// Unwraps an EventsCollection and forwards each WinMessageEvent's wParam and lParam to
        /// PowerChanged. Other argument types and non-message items are skipped.
        /// </summary>
        private void PowerBroadcastEventHandler(object sender, EventArgs eventArgs)
        {
            EventsCollection events = eventArgs as EventsCollection;
            if (null != events)
            {
                WinMessageEvent winMessageEvent;
                foreach (EventsCollectionItem eventCollectionItem in events.Events)
                {
                    winMessageEvent = eventCollectionItem.EventArgs as WinMessageEvent;
                    if (null != winMessageEvent)
                    {
                        PowerChanged(winMessageEvent.WParam, winMessageEvent.LParam);
                    }
                }
            }        
        }

        /// <summary>
        /// Runs under LockCCAA, so it does not overlap the handlers that take the same lock. A
        /// suspend query may be denied, so only the suspend itself pauses polling, and the resume
        /// events clear the flag.
        /// </summary>
        public void PowerChanged(IntPtr wParam_, IntPtr lParam_)
        {    
          lock (LockCCAA)
          {
            // wParam carries the power-management event code; lParam is not read.
            switch ((int)wParam_)
            {
              case (int)WinAPIs.PowerManagementEvents.PBT_APMSUSPEND:
              {
                isSuspended_ = true;
                break;
              }

              case (int)WinAPIs.PowerManagementEvents.PBT_APMRESUMESUSPEND:
              case (int)WinAPIs.PowerManagementEvents.PBT_APMRESUMECRITICAL:
              case (int)WinAPIs.PowerManagementEvents.PBT_APMRESUMEAUTOMATIC:
              {
                isSuspended_ = false;
                break;
              }
              // These query, standby and failure notifications leave all state unchanged.
              case (int)WinAPIs.PowerManagementEvents.PBT_APMSTANDBY:     
              case (int)WinAPIs.PowerManagementEvents.PBT_APMQUERYSUSPEND:
              case (int)WinAPIs.PowerManagementEvents.PBT_APMQUERYSTANDBYFAILED:               
              case (int)WinAPIs.PowerManagementEvents.PBT_APMQUERYSUSPENDFAILED:                           
              {
                break;
              }
              case (int)WinAPIs.PowerManagementEvents.PBT_APMPOWERSTATUSCHANGE:
              {
                // Real status is read here because no fake is requested. HandlePowerStatusChange
                // takes LockCCAA again, which the same thread can reenter because C# lock is
                // reentrant.
                HandlePowerStatusChange(false, false);
                break;
              }

              case (int)WinAPIs.PowerManagementEvents.PBT_APMSTANDBYFAILED:
              case (int)WinAPIs.PowerManagementEvents.PBT_APMQUERYSTANDBY:
              {
                break;
              }
            }
          }
        }
        #endregion

        #region Initialize Usability
        /// <summary>
        /// For each GPU that has an adapter index, builds each feature's usability. Supported comes
        /// from the adapter, Accessible from the aspect name, and Available starts equal to
        /// Supported. GPUs with index -1 are skipped. Global features are written through -1, so
        /// each GPU overwrites the same object and the last one wins.
        /// </summary>
        private void InitializeFeatureUsability()
        {
          for (int demGPUIndex = 0; demGPUIndex < NumberOfGPUs_; demGPUIndex++)
          {
            int demAdapterIndex = GetOneAdapterIndexOfTheGPU(demGPUIndex);

            if (demAdapterIndex != -1)
            {
              for (int demFeatureIndex = 0; demFeatureIndex < (int)NumberOfFeatures; demFeatureIndex++)
              {
                Usability usability = new Usability(true);
                usability.Supported = IGraphicsAdapter.Supported(demAdapterIndex, FeatureName_[demFeatureIndex]);
                usability.Accessible = IGraphicsAdapter.Accessible(SOverDrive5.AspectName, FeatureName_[demFeatureIndex]);
                usability.Available = usability.Supported;

                UpdateOneUsability(FeatureUsabilityObject_[demFeatureIndex], IsGlobalFeature((OverDriveFeatureID)demFeatureIndex) ? -1 : demGPUIndex, usability);
              }
            }
          }    
        }

        /// <summary>
        /// Sets or clears support for the eight clock and voltage target/actual lists of one GPU;
        /// each change goes through SetFeatureStatus.
        /// </summary>
        private void SetFeaturePerformanceDataSupport(int GPUID, bool supported)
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

        /// <summary>
        /// Also covers ActivityList, which the matching support setter above leaves alone.
        /// </summary>
        private void SetFeaturePerformanceDataAvailable(int GPUID, bool available)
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
        /// Sets or clears support for all six fan-speed lists of one GPU; RPM and percent
        /// availability are handled separately below.
        /// </summary>
        private void SetFeatureFanSpeedSupport(int GPUID, bool supported)
        {
          SetFeatureSupport(GPUID, OverDriveFeatureID.FSPList, supported);
          SetFeatureSupport(GPUID, OverDriveFeatureID.FSCList, supported);
          SetFeatureSupport(GPUID, OverDriveFeatureID.FSRAList, supported);
          SetFeatureSupport(GPUID, OverDriveFeatureID.FSRTList, supported);
          SetFeatureSupport(GPUID, OverDriveFeatureID.FSPAList, supported);
          SetFeatureSupport(GPUID, OverDriveFeatureID.FSPTList, supported);
        }

        private void SetFeatureFanSpeedRPMAvailable(int GPUID, bool available)
        {
          SetFeatureAvailable(GPUID, OverDriveFeatureID.FSRAList, available);
          SetFeatureAvailable(GPUID, OverDriveFeatureID.FSRTList, available);
        }

        private void SetFeatureFanSpeedPercentAvailable(int GPUID, bool available)
        {
          SetFeatureAvailable(GPUID, OverDriveFeatureID.FSPAList, available);
          SetFeatureAvailable(GPUID, OverDriveFeatureID.FSPTList, available);
        }

        private void SetFeaturePowerControlSupport(int GPUID, bool supported)
        {
          SetFeatureSupport(GPUID, OverDriveFeatureID.PCList, supported);
        }

        private void SetFeaturePowerControlAvailable(int GPUID, bool available)
        {
          SetFeatureAvailable(GPUID, OverDriveFeatureID.PCList, available);
        }

        /// <summary>
        /// Changes only the Supported field; Available is kept.
        /// </summary>
        private void SetFeatureSupport(int GPUID, OverDriveFeatureID featureID, bool supported)
        {
          SetFeatureStatus(GPUID, featureID, true, supported);
        }

        /// <summary>
        /// Changes only the Available field; Supported is kept.
        /// </summary>
        private void SetFeatureAvailable(int GPUID, OverDriveFeatureID featureID, bool available)
        {
          SetFeatureStatus(GPUID, featureID, false, available);
        }

        /// <summary>
        /// Global features are rewritten once per GPU with the same value; 0 GPUs changes nothing.
        /// </summary>
        private void SetAllFeaturesAvailable(bool available)
        {
          for (int demGPUIndex = 0; demGPUIndex < NumberOfGPUs_; demGPUIndex++)
          {
            for (int demFeatureIndex = 0; demFeatureIndex < (int)NumberOfFeatures; demFeatureIndex++)
            {
              SetFeatureStatus(demGPUIndex, (OverDriveFeatureID)demFeatureIndex, false, available);
            }
          }
        }

        /// <summary>
        /// Reads the current usability, changes one field and writes it back, so the other fields
        /// are kept. Global features use a single object, and the rest use the GPU's dictionary
        /// entry.
        /// </summary>
        private void SetFeatureStatus(int GPUID, OverDriveFeatureID featureID, bool isSupportedItem, bool status)
        {
          Usability usability = new Usability(true);

          if (IsGlobalFeature(featureID))
          {
            Value_Usability value_Usability = ((Secured<Usability, Value_Usability>)FeatureUsabilityObject_[(int)featureID]).Value;
            usability = value_Usability.Value;
          }

          else
          {
            usability = ((Dictionary<int, Secured<Usability, Value_Usability>>)FeatureUsabilityObject_[(int)featureID])[GPUID].Value.Value;
          }

          if (isSupportedItem)
          {
            // Support can become true only if the adapter reports the feature. For example, status
            // true with an unsupported adapter stores false.
            usability.Supported = IGraphicsAdapter.Supported(GetOneAdapterIndexOfTheGPU(GPUID), FeatureName_[(int)featureID]) ? status : false;
          }

          else
          {
            usability.Available = status;
          }

          UpdateOneUsability(FeatureUsabilityObject_[(int)featureID], IsGlobalFeature(featureID) ? -1 : GPUID, usability);
        }

        /// <summary>
        /// Eight IDs are global and share one usability for all GPUs; every other feature is
        /// tracked per GPU.
        /// </summary>
        private bool IsGlobalFeature(OverDriveFeatureID id)
        {
          bool GLOBAL = false;        

          switch (id)
          {
            case OverDriveFeatureID.Unlocked:
            case OverDriveFeatureID.TimeUnlocked:
            case OverDriveFeatureID.OverclockEnabled:
            case OverDriveFeatureID.AutoTuneProgress:
            case OverDriveFeatureID.AutoTuneAbort:
            case OverDriveFeatureID.AutoTuneResume:
            case OverDriveFeatureID.PollingRate:           
            case OverDriveFeatureID.AutoTuneSupport:               
            {
              GLOBAL = true;
              break;
            }

            default:
            {
              GLOBAL = false;
              break;
            }
          }

          return GLOBAL;
        }

        /// <summary>
        /// A GPUID of 0 or more selects the per-GPU dictionary, and an empty or non-dictionary
        /// object is silently skipped. A negative GPUID, which callers pass as -1 for global
        /// features, selects the single object.
        /// </summary>
        private void UpdateOneUsability(object obj, int GPUID, Usability usabilityInput)
        {
          if (GPUID >= 0)
          {
            Dictionary<int, Secured<Usability, Value_Usability>> usabilityDictionary = obj as Dictionary<int, Secured<Usability, Value_Usability>>;
            if (null != usabilityDictionary && usabilityDictionary.Count > 0)
            {
              usabilityDictionary[GPUID].SetValue(usabilityInput);
            }
          }

          else
          {
            Secured<Usability, Value_Usability> usabilityObject = obj as Secured<Usability, Value_Usability>;
            usabilityObject.SetValue(usabilityInput);
          }
        }
        #endregion

        #region Implementation-Specific Code
        /// <summary>
        /// Always sets featureSupported to true. It returns 0 under NullDriver and -1 otherwise.
        /// </summary>
        private int GetOD5FeatureSettings(int demAdapterIndex, string adapterUDID, int featureID, ref bool featureSupported)
        {
            featureSupported = true;
            if (NullDriver)
            {
                return 0;
            }
            return -1;
        }

        #endregion
    }
}
