/*
 * Decides whether the OverDrive5 graphics aspect applies to an adapter and, if so, builds it and
 * adds it to the adapter's aspect list. Check validates the adapter and its caste, fetches the
 * driver-settings interfaces unless a null driver is detected, and confirms the feature through
 * the adapter and the driver before calling the private constructor. The constructor fills the
 * shared SStatic_ state when it is still missing, then builds a per-adapter S_ over the same ref
 * fields. Check runs Initialize, the first refresh and power handling for the first instance only;
 * later instances refresh adapter and multi-GPU info instead. The timer helpers at the end poll
 * GPU activity at the PollingRateC_ period.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        /// <summary>
        /// Returns CheckType.Acquired after adding a new RT_OverDrive5 to adapter.AspectList, and
        /// NA in every other case: a failed argument or interface check, the aspect not found, a
        /// null AspectList, or the driver reporting OVERDRIVE_FEATUREID as unsupported.
        /// aspectFilter and the two HAspect lists are not read in this method.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            CheckType ret = CheckType.NA;

            bool found = false;

            // Each validation below reports through LogMessages; if that call returns, Check gives
            // up with NA and nothing is added to the adapter.
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("Adapter");
                return ret;
            }

            IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;

            if (null == iGraphicsAdapter)
            {
                LogMessages.ReportNullArgumentAndThrowException("IGraphicsAdapter");
                return ret;
            }

            if (adapter.Caste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter.Caste");
                return ret;
            }

            IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;

            if (null == iGraphicsCaste)
            {
                LogMessages.ReportNullArgumentAndThrowException("iGraphicsCaste");
                return ret;
            }

            // The caste must be both an IGraphicsCaste and an RTCaste, since the constructor takes
            // both views of the same object.
            RTCaste rtCastes = adapter.Caste as RTCaste;

            if (null == rtCastes)
            {
                LogMessages.ReportNullArgumentAndThrowException("rtCastes");
                return ret;
            }

            // These stay null when a null driver is detected; the constructor then receives nulls,
            // and the GetOD5FeatureSettings call below is skipped for that case.
            IDEMDriverSettings_0601 iDEMDriverSetting = null;
            IDEMPMOverdrive5Settings_0703 iDEMOverDrive5 = null;
            IDEMPMOverdrive5Settings_0709 iDEMOverDrive5e = null;
            IDEMMultiVPUSettings_0601 iDEMMVPU = null;
            IDEMQuadVPUSettings_0709 iDEMQuadVPUSettings0709 = null;
            
            // Detection uses the aspect's Desktop feature name, the same name later passed to
            // Find.
            bool nullDriver = CheckForNullDriver(adapter, SOverDrive5.AspectName + ".Desktop");

            if (!nullDriver)
            {
                // Interfaces are looked up by their full type name string; the as-cast yields null
                // if the lookup returns anything else, which is handled like a missing interface.
                iDEMDriverSetting = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;

                if (iDEMDriverSetting == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("iDEMDriverSetting");
                    return ret;
                }

                iDEMOverDrive5 = G.GetIDEMI(typeof(IDEMPMOverdrive5Settings_0703).ToString()) as IDEMPMOverdrive5Settings_0703;

                if (iDEMOverDrive5 == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("iDEMOverDrive5");
                    return ret;
                }

                // The 0709 OverDrive5 interface is optional: any exception, including one raised
                // while reporting its absence, is swallowed, so iDEMOverDrive5e may stay null
                // while Check carries on.
                try
                {
                    iDEMOverDrive5e = G.GetIDEMI(typeof(IDEMPMOverdrive5Settings_0709).ToString()) as IDEMPMOverdrive5Settings_0709;
                    if (iDEMOverDrive5e == null)
                    {
                        LogMessages.ReportNullArgumentAndThrowException("iDEMOverDrive5e");
                    }
                }
                catch
                {
                }

                // The multi-GPU interface is required, like the driver and 0703 OverDrive5
                // interfaces above.
                iDEMMVPU = G.GetIDEMI(typeof(IDEMMultiVPUSettings_0601).ToString()) as IDEMMultiVPUSettings_0601;

                if (iDEMMVPU == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("iDEMMVPU");
                    return ret;
                }
                
                 iDEMQuadVPUSettings0709 = G.GetIDEMI(typeof(IDEMQuadVPUSettings_0709).ToString()) as IDEMQuadVPUSettings_0709;
 
                if (iDEMMVPU == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("IDEMQuadVPUSettings_0709");
                }
            }

            // A null driver starts as found, but when the adapter reports the aspect available,
            // Find's result replaces that value, so a false from Find rejects the aspect even with
            // a null driver.
            if (nullDriver)
            {
                found = true;
            }
            if (iGraphicsAdapter.Available(SOverDrive5.AspectName))
            {
                string location = null;
                found = iGraphicsAdapter.Find(SOverDrive5.AspectName + ".Desktop", out location);
            }

            // A null AspectList also ends in NA, since there would be nowhere to add the aspect.
            if (found && adapter.AspectList != null)
            {
                bool isOverdriveSupported = false;

                if (!nullDriver)
                {
                    // Asks the driver, by adapter index and UDID, whether OverDrive is supported;
                    // isOverdriveSupported stays false unless the call sets it.
                    iDEMOverDrive5.GetOD5FeatureSettings(adapter.SAdapter.Index, adapter.SAdapter.UDID, OVERDRIVE_FEATUREID, ref isOverdriveSupported);
                }

                if (isOverdriveSupported || nullDriver)
                {
                    bool firstOverdrive5Aspect = false;

                    // The constructor sets firstOverdrive5Aspect to true only when it created the
                    // shared SStatic_ state.
                    RT_OverDrive5 aspect = new RT_OverDrive5(adapter, iGraphicsAdapter, iGraphicsCaste, rtCastes, iDEMDriverSetting as IDEMDriverSettings_0601, iDEMOverDrive5 as IDEMPMOverdrive5Settings_0703, iDEMOverDrive5e, iDEMMVPU as IDEMMultiVPUSettings_0601, iDEMQuadVPUSettings0709, nullDriver, out firstOverdrive5Aspect);

                    if (firstOverdrive5Aspect)
                    {
                        // The first instance performs the one-time setup, which includes
                        // registering the power and driver event handlers inside Initialize.
                        aspect.Initialize();

                        // firstRefresh is true only during DoRefresh and the initial power-status
                        // handling; both dirty flags are cleared afterwards so values loaded
                        // during startup do not count as pending changes or updates.
                        aspect.firstRefresh = true;
                        aspect.DoRefresh();
                        aspect.HandlePowerStatusChange(false, false);
                        aspect.firstRefresh = false;
                        aspect.HasChanges.Dirty = false;
                        aspect.HasUpdated.Dirty = false;
                        // If the startup pass flagged the driver as out of sync, performance data
                        // and the default fan speed are written for each GPU index from 0 to
                        // NumberOfGPUs_ - 1 before the flag is cleared.
                        if (aspect.notInSyncWithDriver)
                        {
                            for (int i = 0; i < aspect.NumberOfGPUs_; i++)
                            {
                                aspect.SetPerformanceData(i);
                                aspect.SetDefaultFanSpeed(i);
                            }
                            aspect.notInSyncWithDriver = false;
                        }
                    }
                    else
                    {
                        // Later instances reuse the existing shared state and refresh adapter
                        // roles and multi-GPU info instead of reinitializing.
                        aspect.RefreshPrimaryAndSecondayAdapters();
                        aspect.RefreshMVPUInfoIfNeeded();

                        // AND-ing keeps AutoTuneSupport supported only if it already was and this
                        // adapter also supports the auto-tune feature, e.g. true & false gives
                        // false; the changed copy is written back with SetValue.
                        Usability autotuneSupportUsability = aspect.AutoTuneSupportUsability_.Value.Value;
                        autotuneSupportUsability.Supported &= aspect.IGraphicsAdapter.Supported(SOverDrive5.FeatureName_AutoTuneSupport);
                        aspect.AutoTuneSupportUsability_.SetValue(autotuneSupportUsability); 
                    }

                    // Both branches end with the multi-VPU state check and pre-notify before the
                    // aspect is published to the adapter.
                    aspect.IsMVPUStateChanged();
                    aspect.DoPreNotify();

                    adapter.AspectList.Add(aspect);
                    ret = CheckType.Acquired;
                }
            }

            return ret;
        }

        /// <summary>
        /// Stores the driver interfaces and caste views, sets up the shared SStatic_ state if it
        /// does not exist yet, then builds this adapter's S_ from the same ref fields plus
        /// SStatic_. firstOverdrive5Aspect reports whether this call created SStatic_.
        /// </summary>
        private RT_OverDrive5(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, RTCaste rtCastes, IDEMDriverSettings_0601 iDEMDriverSetting, IDEMPMOverdrive5Settings_0703 iDEMOverDrive5, IDEMPMOverdrive5Settings_0709 iDEMOverDrive5e, IDEMMultiVPUSettings_0601 iDEMMVPU, IDEMQuadVPUSettings_0709 IDEMQuadVPUSettings0709, bool nullDriver, out bool firstOverdrive5Aspect)
            : base(SOverDrive5.AspectName, adapter, new Object(), SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, false)
        {
            // Cleared first so the out parameter is defined on every path; it becomes true only in
            // the SStatic_ creation branch.
            firstOverdrive5Aspect = false;
            WmPowerBroadcastAction_ = null;
            WmPowerBroadcastEvent_ = null;
            IDEMDriverSetting_ = iDEMDriverSetting;
            IDEMOverDrive5_ = iDEMOverDrive5;
            IDEMOverDrive5e_ = iDEMOverDrive5e;
            IDEMMVPU_ = iDEMMVPU;
            IGraphicsCaste_ = iGraphicsCaste;
            IDEMQuadVPUSettings0709_ = IDEMQuadVPUSettings0709;

            RTCaste_ = rtCastes;
            S_ = null;

            NullDriver = nullDriver;
            IComponent = base.Adapter.Caste.Component as IComponent;

            // Both external and internal profiles are enabled, and the same flags go into both
            // SOverDrive5 constructors.
            ProfileControlling_ = ProfileControllingOptions.UseExternalProfiles|ProfileControllingOptions.UseInternalProfiles;

            if (SStatic_ == null)
            {
                // GetNumberOfGPU assigns the per-GPU performance levels, UDIDs, adapters and
                // cousin data, and whether all memory clocks match and are GDDR5; its count bounds
                // the per-GPU loops used during setup.
                NumberOfGPUs_ = GetNumberOfGPU(out PerformanceLevels_, out UDID_, out GPUAdapters_, out GPUCousin_, out GPUAllMemoryClockSameAndIsGDDR5);
                firstOverdrive5Aspect = true;
                // The shared object receives each feature field by ref, so the values it assigns
                // during construction land in this instance's fields.
                SStatic_ = new SOverDrive5(this, ref Usability, ref HasChanges, ref HasUpdated, ProfileControlling_, nullDriver, NumberOfGPUs_, UDID_, PerformanceLevels_, ref UnlockedUsability_, ref UnlockedC_, ref UnlockedD_, ref TimeUnlockedUsability_, ref TimeUnlockedC_, ref OverclockEnabledUsability_, ref OverclockEnabledC_, ref OverclockEnabledD_, ref LoadListUsability_, ref LoadListC_, ref LoadListD_, ref LoadListMin_, ref LoadListMax_, ref AutoTuneListUsability_, ref AutoTuneListC_, ref AutoTuneListD_, ref AutoTuneProgressUsability_, ref AutoTuneProgressC_, ref AutoTuneAbortUsability_, ref AutoTuneAbortC_, ref AutoTuneAbortD_, ref AutoTuneResumeUsability_, ref AutoTuneResumeC_, ref AutoTuneResumeD_, ref AutoTuneResultUsability_, ref AutoTuneResultC_, ref AutoTuneResultD_, ref TestOnceListUsability_, ref TestOnceListC_, ref TestOnceListD_, ref TestResultListUsability_, ref TestResultListC_, ref TestResultListD_, ref PollingRateUsability_, ref PollingRateC_, ref PollingRateD_, ref PollingRateMin_, ref PollingRateMax_, ref TemperatureListUsability_, ref TemperatureListNow_, ref ActivityListUsability_, ref ActivityListNow_, ref PrimarysListUsability_, ref PrimarysListC_, ref SlaveGPUsListUsability_, ref SlaveGPUsListC_, ref MasterGPUsListUsability_, ref MasterGPUsListC_, ref CCAListUsability_, ref CCAListMin_, ref CCAListMax_, ref CCAListNow_, ref CCTListUsability_, ref CCTListListC_, ref CCTListListD_, ref CCTListStep_, ref CCTListListMin_, ref CCTListListMax_, ref PCListUsability_, ref PCListC_, ref PCListD_, ref PCListStep_, ref PCListMin_, ref PCListMax_, ref MCAListUsability_, ref MCAListMin_, ref MCAListMax_, ref MCAListNow_, ref MCTListUsability_, ref MCTListListC_, ref MCTListListD_, ref MCTListStep_, ref MCTListListMin_, ref MCTListListMax_, ref CVAListUsability_, ref CVAListMin_, ref CVAListMax_, ref CVAListNow_, ref CVTListUsability_, ref CVTListListC_, ref CVTListListD_, ref CVTListStep_, ref CVTListListMin_, ref CVTListListMax_, ref MVAListUsability_, ref MVAListMin_, ref MVAListMax_, ref MVAListNow_, ref MVTListUsability_, ref MVTListListC_, ref MVTListListD_, ref MVTListStep_, ref MVTListListMin_, ref MVTListListMax_, ref FSPListUsability_, ref FSPListC_, ref FSPListD_, ref FSCListUsability_, ref FSCListC_, ref FSCListD_, ref FSRAListUsability_, ref FSRAListMin_, ref FSRAListMax_, ref FSRAListNow_, ref FSRTListUsability_, ref FSRTListC_, ref FSRTListD_, ref FSRTListMin_, ref FSRTListMax_, ref FSRTListStep_, ref FSPAListUsability_, ref FSPAListMin_, ref FSPAListMax_, ref FSPAListNow_, ref FSPTListUsability_, ref FSPTListC_, ref FSPTListD_, ref FSPTListMin_, ref FSPTListMax_, ref FSPTListStep_, ref AutoTuneSupportUsability_);
            }
            else
            {
                // firstOverdrive5Aspect is still false here, so a later instance always re-reads
                // the GPU data for itself instead of taking it from SStatic_.
                if (!firstOverdrive5Aspect)
                {
                    NumberOfGPUs_ = GetNumberOfGPU(out PerformanceLevels_, out UDID_, out GPUAdapters_, out GPUCousin_, out GPUAllMemoryClockSameAndIsGDDR5);
                }
            }

            // Maps the adapter's own index to its position in the GPU lists, so S_ works on that
            // GPU's entries.
            int index = GetGPUIndexOfTheAdapter(adapter.SAdapter.Index);

            // S_ gets the same refs plus SStatic_ as its link to the shared state.
            S_ = new SOverDrive5(this, index, ref Usability, ref HasChanges, ref HasUpdated, ProfileControlling_, ref UnlockedUsability_, ref UnlockedC_, ref UnlockedD_, ref TimeUnlockedUsability_, ref TimeUnlockedC_, ref OverclockEnabledUsability_, ref OverclockEnabledC_, ref OverclockEnabledD_, ref LoadListUsability_, ref LoadListC_, ref LoadListD_, ref LoadListMin_, ref LoadListMax_, ref AutoTuneListUsability_, ref AutoTuneListC_, ref AutoTuneListD_, ref AutoTuneProgressUsability_, ref AutoTuneProgressC_, ref AutoTuneAbortUsability_, ref AutoTuneAbortC_, ref AutoTuneAbortD_, ref AutoTuneResumeUsability_, ref AutoTuneResumeC_, ref AutoTuneResumeD_, ref AutoTuneResultUsability_, ref AutoTuneResultC_, ref AutoTuneResultD_, ref TestOnceListUsability_, ref TestOnceListC_, ref TestOnceListD_, ref TestResultListUsability_, ref TestResultListC_, ref TestResultListD_, ref PollingRateUsability_, ref PollingRateC_, ref PollingRateD_, ref PollingRateMin_, ref PollingRateMax_, ref TemperatureListUsability_, ref TemperatureListNow_, ref ActivityListUsability_, ref ActivityListNow_, ref PrimarysListUsability_, ref PrimarysListC_, ref SlaveGPUsListUsability_, ref SlaveGPUsListC_, ref MasterGPUsListUsability_, ref MasterGPUsListC_, ref CCAListUsability_, ref CCAListMin_, ref CCAListMax_, ref CCAListNow_, ref CCTListUsability_, ref CCTListListC_, ref CCTListListD_, ref CCTListStep_, ref CCTListListMin_, ref CCTListListMax_, ref PCListUsability_, ref PCListC_, ref PCListD_, ref PCListStep_, ref PCListMin_, ref PCListMax_, ref MCAListUsability_, ref MCAListMin_, ref MCAListMax_, ref MCAListNow_, ref MCTListUsability_, ref MCTListListC_, ref MCTListListD_, ref MCTListStep_, ref MCTListListMin_, ref MCTListListMax_, ref CVAListUsability_, ref CVAListMin_, ref CVAListMax_, ref CVAListNow_, ref CVTListUsability_, ref CVTListListC_, ref CVTListListD_, ref CVTListStep_, ref CVTListListMin_, ref CVTListListMax_, ref MVAListUsability_, ref MVAListMin_, ref MVAListMax_, ref MVAListNow_, ref MVTListUsability_, ref MVTListListC_, ref MVTListListD_, ref MVTListStep_, ref MVTListListMin_, ref MVTListListMax_, ref FSPListUsability_, ref FSPListC_, ref FSPListD_, ref FSCListUsability_, ref FSCListC_, ref FSCListD_, ref FSRAListUsability_, ref FSRAListMin_, ref FSRAListMax_, ref FSRAListNow_, ref FSRTListUsability_, ref FSRTListC_, ref FSRTListD_, ref FSRTListMin_, ref FSRTListMax_, ref FSRTListStep_, ref FSPAListUsability_, ref FSPAListMin_, ref FSPAListMax_, ref FSPAListNow_, ref FSPTListUsability_, ref FSPTListC_, ref FSPTListD_, ref FSPTListMin_, ref FSPTListMax_, ref FSPTListStep_, ref AutoTuneSupportUsability_, SStatic_);

            // The aspect's own usability starts from Usability(true) and then takes Supported and
            // Accessible from the adapter for the aspect name, replacing any value assigned
            // earlier.
            Usability usability = new Usability(true);
            usability.Supported = IGraphicsAdapter.Supported(SOverDrive5.AspectName);
            usability.Accessible = IGraphicsAdapter.Accessible(SOverDrive5.AspectName);
            Usability.SetValue(usability);
        }

        // Initializes some member variables
        private void Initialize()
        {
            // OverDrive5 feature usability
            FeatureUsabilityObject_ = new Object[]
            {
                UnlockedUsability_,
                TimeUnlockedUsability_,
                OverclockEnabledUsability_,
                LoadListUsability_,
                AutoTuneListUsability_,
                AutoTuneProgressUsability_,
                AutoTuneAbortUsability_,
                AutoTuneResumeUsability_,
                TestOnceListUsability_,
                TestResultListUsability_,
                PollingRateUsability_,
                TemperatureListUsability_,
                ActivityListUsability_,
                PrimarysListUsability_,
                SlaveGPUsListUsability_,
                MasterGPUsListUsability_,
                CCAListUsability_,
                CCTListUsability_,
                MCAListUsability_,
                MCTListUsability_,
                CVAListUsability_,
                CVTListUsability_,
                MVAListUsability_,
                MVTListUsability_,
                FSPListUsability_,
                FSCListUsability_,
                FSRAListUsability_,
                FSRTListUsability_,
                FSPAListUsability_,
                FSPTListUsability_,
                AutoTuneSupportUsability_,
                PCListUsability_
            };

            // Must call this method first
            InitializeFeatureUsability();

            // Set initial loading parameters
            InitializeLoadingParameters();

            // Set initial polling rate parameters
            InitializePollingRateParameters();

            // Initialize default unlocked state
            InitializeUnlockedParameter();

            //set up the power event handler
            RegisterPowerBroadcast();

            //set up the graphics driver info changed event handler
            RegisterGraphicsDriverEvent();
        }

        #region Unlocked
        //////////////////////////////////////////////////////////////////////////////////////////////
        // Overclocking requires unlock because the user must read and acknowledge warnings
        //////////////////////////////////////////////////////////////////////////////////////////////

        // Initializes the default unlocked state

        public void InitializeUnlockedParameter()
        {
            // Unlock is on by default in both the current value and S_'s requested state; this
            // reads S_, so it can only run after the constructor has built it.
            UnlockedC_.SetValue(true);
            S_.Unlocked.Want.Requested = true;
        }
		#endregion

        #region Loading

        // Sets the default GPU load values
        private void InitializeLoadingParameters()
        {
           // Each GPU starts at full load, 100 for current and default, with an allowed range of 1
           // to 100; the Load arrays must hold at least NumberOfGPUs_ entries, and with zero GPUs
           // nothing is set.
           for (int i = 0; i < NumberOfGPUs_; i++)
           {
               LoadListC_[i].SetValue(100);
               LoadListD_[i].SetValue(100);
               LoadListMin_[i].SetValue(1);
               LoadListMax_[i].SetValue(100);
           }
        }    
        #endregion

        #region Polling
        //////////////////////////////////////////////////////////////////////////////////////////////
        // GPU load is periodically updated over time
        //////////////////////////////////////////////////////////////////////////////////////////////

        // Sets the default polling rate parameters
        private void InitializePollingRateParameters()
        {
            // The values are milliseconds, since StartPolling passes PollingRateC_ to Timer.Change
            // as the period: the default 5000 is 5 seconds, and the range runs from STEWaitingTime
            // up to 60000, one minute.
            PollingRateC_.SetValue(5000);
            PollingRateD_.SetValue(5000);
            PollingRateMin_.SetValue(STEWaitingTime);
            PollingRateMax_.SetValue(60000);
        }

        // Starts the refresh timer at the polling rate
        private void StartPolling()
        {
            // LockCCAA serializes starting and stopping so RefreshTimer_ is not created and
            // disposed at the same time.
            lock (LockCCAA)
            {
                // A timer built with only a callback has no schedule and does not fire until
                // Change sets one.
                RefreshTimer_ = new Timer(TimerEventProcessor);
                // TimerEventProcessor first runs after STEWaitingTime ms, then every PollingRateC_
                // ms; the rate is read only here, so a later rate change takes effect only after
                // polling restarts.
                RefreshTimer_.Change(STEWaitingTime, PollingRateC_.Value.Value);


            }
        }

        // Stops polling GPU activity
        private void StopPolling()
        {
            // Disposing stops the timer from scheduling further TimerEventProcessor callbacks; if
            // polling was never started, RefreshTimer_ is null and nothing is done.
            lock (LockCCAA)
            {
                 if (RefreshTimer_ != null)
                     RefreshTimer_.Dispose();                
            }
        }
        #endregion       
    }
}
