/*
 * Builds and registers the Overdrive runtime aspect for one graphics adapter. The static Check
 * validates the adapter and its caste, gets the driver-setting interfaces unless a null driver is
 * detected, and asks ADL for Overdrive capability. Only then does it construct an RT_OverDrive5
 * and add it to adapter.AspectList. The constructor builds the shared SStatic_ object once, when
 * it is still null, and then builds a per-adapter S_ linked to it for the adapter's GPU index. The
 * aspect that created the shared data runs Initialize, a first refresh and, if needed, a restore
 * of driver defaults for every GPU. Later aspects only refresh adapter and multi-GPU information.
 * Polling runs on a System.Threading.Timer that is started and stopped under LockCCAA.
 */
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
using System;
using System.Collections.Generic;
using System.Threading;
using VELVIVEX.ADL;
using VELVIVEX.AEM.Plugin.GD.Shared;
using VELVIVEX.AEM.Plugin.WinMessages.Shared;
using VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;



    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        #region Private Members
        /// <summary>
        /// Maps an int key to an OverdriveVersion and starts empty.
        /// </summary>
        private Dictionary<int, OverdriveVersion> GPUODVersionList = new Dictionary<int, OverdriveVersion>();
        /// <summary>
        /// Three location segments: the literal "Dashboard", then the caste name, then the aspect
        /// name.
        /// </summary>
        private string[] regLocation_ = { "Dashboard", SGraphicsCaste.CasteName, SOverDrive5.AspectName };
        /// <summary>
        /// Feature names in a fixed order. The first 35 entries of FeatureUsabilityObject_ in
        /// Initialize line up one-to-one with these names, for example index 0 Unlocked and index
        /// 33 PowerControl/PCListUsability_. HeatMapSupportListU_ is the 36th usability entry and
        /// has no name here, so inserting a name in one list but not the other shifts every later
        /// pairing.
        /// </summary>
        private string[] FeatureName_ = 
        { 
            SOverDrive5.FeatureName_Unlocked,            
            SOverDrive5.FeatureName_TimeUnlocked,  
            SOverDrive5.FeatureName_OverclockEnabled,
            SOverDrive5.FeatureName_LoadFactor,     
            SOverDrive5.FeatureName_AutoTuneRequest,
            SOverDrive5.FeatureName_AutoTuneProgress,
            SOverDrive5.FeatureName_AutoTuneAbort,
            SOverDrive5.FeatureName_AutoTuneResume,            
            SOverDrive5.FeatureName_TestOnceRequest,
            SOverDrive5.FeatureName_TestOnceResults,
            SOverDrive5.FeatureName_PollingRate,
            SOverDrive5.FeatureName_Temperature,
            SOverDrive5.FeatureName_Activity,
            SOverDrive5.FeatureName_Primary,
            SOverDrive5.FeatureName_SlaveGPU,
            SOverDrive5.FeatureName_MasterGPU,
            SOverDrive5.FeatureName_CoreClockActual,
            SOverDrive5.FeatureName_CoreClockTarget,
            SOverDrive5.FeatureName_MemoryClockActual,
            SOverDrive5.FeatureName_MemoryClockTarget,
            SOverDrive5.FeatureName_CoreVoltageActual,
            SOverDrive5.FeatureName_CoreVoltageTarget,
            SOverDrive5.FeatureName_MemoryVoltageActual,
            SOverDrive5.FeatureName_MemoryVoltageTarget,
            SOverDrive5.FeatureName_FanSpeedProtocol,
            SOverDrive5.FeatureName_FanSpeedAlgorithm,
            SOverDrive5.FeatureName_FanSpeedRPMActual,
            SOverDrive5.FeatureName_FanSpeedRPMTarget,
            SOverDrive5.FeatureName_FanSpeedPercentActual,
            SOverDrive5.FeatureName_FanSpeedPercentTarget,
            SOverDrive5.FeatureName_TargetTemperature,
            SOverDrive5.FeatureName_MaxFanSpeed,
            SOverDrive5.FeatureName_AutoTuneSupport,
            SOverDrive5.FeatureName_PowerControl,
            SOverDrive5.FeatureName_AutoOverclockEnabled,

        };

      
        /// <summary>
        /// Starts at 2.
        /// </summary>
        private int SafetySteps_ = 2;
        private string STCLIFileName = string.Empty;
        private string STEFileName = string.Empty;
            #endregion

        #region Constructor
        /// <summary>
        /// The out parameter tells Check whether this instance created the shared SStatic_ data,
        /// which decides between full initialization and the lighter per-adapter refresh.
        /// </summary>
        private RT_OverDrive5(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, RTCaste rtCastes,
            IDEMDriverSettings_0601 iDEMDriverSetting, IDEMPMOverdrive5Settings_0703 iDEMOverDrive5, IDEMPMOverdrive5Settings_0709 iDEMOverDrive5e,
            IDEMMultiVPUSettings_0601 iDEMMVPU, IDEMQuadVPUSettings_0709 IDEMQuadVPUSettings0709, bool nullDriver, out bool firstOverdrive5Aspect)
            : base(SOverDrive5.AspectName, adapter, new System.Object(), SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, false)
        {
            // Assigned first so the out parameter is set on every path, as C# requires before the
            // constructor returns.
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
            // Taken with 'as', so it is null when the caste's component does not implement
            // IComponent.
            IComponent = base.Adapter.Caste.Component as IComponent;
            ProfileControlling_ = ProfileControllingOptions.Default;

            // the shared data is created only once, by the first adapter
            if (SStatic_ == null)
            {
                // GPU count and per-GPU tables must exist before the shared SOverDrive5 is built,
                // because NumberOfGPUs_, UDID_ and PerformanceLevels_ are passed into it.
                NumberOfGPUs_ = GetNumberOfGPU(out PerformanceLevels_, out UDID_, out GPUAdapters_, out GPUCousin_, out GPUAllMemoryClockSameAndIsGDDR5);
                updateMasterGPUIndexesDic();
                firstOverdrive5Aspect = true;

                // The shared object receives this instance and assigns every feature value holder
                // field through out parameters. The same fields are passed as out again to the
                // per-adapter constructor below, so after construction they hold what the
                // per-adapter object produced.
                SStatic_ = new SOverDrive5(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, nullDriver, NumberOfGPUs_, UDID_, PerformanceLevels_,
                    out UnlockedUsability_, out UnlockedC_, out UnlockedD_,
                    out TimeUnlockedUsability_, out TimeUnlockedC_,
                    out OverclockEnabledUsability_, out OverclockEnabledC_, out OverclockEnabledD_,
                    out LoadListUsability_, out LoadListC_, out LoadListD_, out LoadListMin_, out LoadListMax_,
                    out AutoTuneListUsability_, out AutoTuneListC_, out AutoTuneListD_,
                    out AutoTuneProgressUsability_, out AutoTuneProgressC_,
                    out AutoTuneAbortUsability_, out AutoTuneAbortC_, out AutoTuneAbortD_,
                    out AutoTuneResumeUsability_, out AutoTuneResumeC_, out AutoTuneResumeD_,
                    out AutoTuneResultUsability_, out AutoTuneResultC_, out AutoTuneResultD_,
                    out TestOnceListUsability_, out TestOnceListC_, out TestOnceListD_,
                    out TestResultListUsability_, out TestResultListC_, out TestResultListD_,
                    out PollingRateUsability_, out PollingRateC_, out PollingRateD_, out PollingRateMin_, out PollingRateMax_,
                    out TemperatureListUsability_, out TemperatureListNow_,
                    out ActivityListUsability_, out ActivityListNow_,
                    out PrimarysListUsability_, out PrimarysListC_,
                    out SlaveGPUsListUsability_, out SlaveGPUsListC_,
                    out MasterGPUsListUsability_, out MasterGPUsListC_,
                    out CCAListUsability_, out CCAListMin_, out CCAListMax_, out CCAListNow_,
                    out CCTListUsability_, out CCTListListC_, out CCTListListD_, out CCTListStep_, out CCTListListMin_, out CCTListListMax_,
                    out PCListUsability_, out PCListC_, out PCListD_, out PCListStep_, out PCListMin_, out PCListMax_,
                    out MCAListUsability_, out MCAListMin_, out MCAListMax_, out MCAListNow_,
                    out MCTListUsability_, out MCTListListC_, out MCTListListD_, out MCTListStep_, out MCTListListMin_, out MCTListListMax_,
                    out CVAListUsability_, out CVAListMin_, out CVAListMax_, out CVAListNow_,
                    out CVTListUsability_, out CVTListListC_, out CVTListListD_, out CVTListStep_, out CVTListListMin_, out CVTListListMax_,
                    out MVAListUsability_, out MVAListMin_, out MVAListMax_, out MVAListNow_,
                    out MVTListUsability_, out MVTListListC_, out MVTListListD_, out MVTListStep_, out MVTListListMin_, out MVTListListMax_,
                    out FSPListUsability_, out FSPListC_, out FSPListD_,
                    out FSCListUsability_, out FSCListC_, out FSCListD_,
                    out FSRAListUsability_, out FSRAListMin_, out FSRAListMax_, out FSRAListNow_,
                    out FSRTListUsability_, out FSRTListC_, out FSRTListD_, out FSRTListMin_, out FSRTListMax_, out FSRTListStep_,
                    out FSPAListUsability_, out FSPAListMin_, out FSPAListMax_, out FSPAListNow_,
                    out FSPTListUsability_, out FSPTListC_, out FSPTListD_, out FSPTListMin_, out FSPTListMax_, out FSPTListStep_,
                    out TTListUsability_, out TTListC_, out TTListD_, out TTListMin_, out TTListMax_, out TTListStep_,
                    out MFSListUsability_, out MFSListC_, out MFSListD_, out MFSListMin_, out MFSListMax_, out MFSListStep_,
                    out AutoTuneSupportUsability_,
                    out AutoOverclockEnabledUsability_, out AutoOverclockEnabledC_, out AutoOverclockEnabledD_,
                    out HeatMapSupportListU_, out HeatMapSupportListC_);
            }

            // Aspects that did not build the shared data still need their own GPU count and
            // tables, which the first path filled inside the block above.
            if (!firstOverdrive5Aspect)
            {
                // Only this instance's fields are filled here; updateMasterGPUIndexesDic is not
                // called again on this path.
                NumberOfGPUs_ = GetNumberOfGPU(out PerformanceLevels_, out UDID_, out GPUAdapters_, out GPUCousin_, out GPUAllMemoryClockSameAndIsGDDR5);
            }

            // Translates the adapter's SAdapter.Index into the GPU index that selects this
            // adapter's slot in the per-GPU lists.
            int gpuIndex = GetGPUIndexOfTheAdapter(adapter.SAdapter.Index);

            // The per-adapter object is built for gpuIndex and receives SStatic_ as its last
            // argument, so every adapter's S_ refers to the one shared instance created by the
            // first adapter.
            S_ = new SOverDrive5(this, gpuIndex, out Usability, out HasChanges, out HasUpdated, ProfileControlling_,
                out UnlockedUsability_, out UnlockedC_, out UnlockedD_,
                out TimeUnlockedUsability_, out TimeUnlockedC_,
                out OverclockEnabledUsability_, out OverclockEnabledC_, out OverclockEnabledD_,
                out LoadListUsability_, out LoadListC_, out LoadListD_, out LoadListMin_, out LoadListMax_,
                out AutoTuneListUsability_, out AutoTuneListC_, out AutoTuneListD_,
                out AutoTuneProgressUsability_, out AutoTuneProgressC_,
                out AutoTuneAbortUsability_, out AutoTuneAbortC_, out AutoTuneAbortD_,
                out AutoTuneResumeUsability_, out AutoTuneResumeC_, out AutoTuneResumeD_,
                out AutoTuneResultUsability_, out AutoTuneResultC_, out AutoTuneResultD_,
                out TestOnceListUsability_, out TestOnceListC_, out TestOnceListD_,
                out TestResultListUsability_, out TestResultListC_, out TestResultListD_,
                out PollingRateUsability_, out PollingRateC_, out PollingRateD_, out PollingRateMin_, out PollingRateMax_,
                out TemperatureListUsability_, out TemperatureListNow_,
                out ActivityListUsability_, out ActivityListNow_,
                out PrimarysListUsability_, out PrimarysListC_,
                out SlaveGPUsListUsability_, out SlaveGPUsListC_,
                out MasterGPUsListUsability_, out MasterGPUsListC_,
                out CCAListUsability_, out CCAListMin_, out CCAListMax_, out CCAListNow_,
                out CCTListUsability_, out CCTListListC_, out CCTListListD_, out CCTListStep_, out CCTListListMin_, out CCTListListMax_,
                out PCListUsability_, out PCListC_, out PCListD_, out PCListStep_, out PCListMin_, out PCListMax_,
                out MCAListUsability_, out MCAListMin_, out MCAListMax_, out MCAListNow_,
                out MCTListUsability_, out MCTListListC_, out MCTListListD_, out MCTListStep_, out MCTListListMin_, out MCTListListMax_,
                out CVAListUsability_, out CVAListMin_, out CVAListMax_, out CVAListNow_,
                out CVTListUsability_, out CVTListListC_, out CVTListListD_, out CVTListStep_, out CVTListListMin_, out CVTListListMax_,
                out MVAListUsability_, out MVAListMin_, out MVAListMax_, out MVAListNow_,
                out MVTListUsability_, out MVTListListC_, out MVTListListD_, out MVTListStep_, out MVTListListMin_, out MVTListListMax_,
                out FSPListUsability_, out FSPListC_, out FSPListD_,
                out FSCListUsability_, out FSCListC_, out FSCListD_,
                out FSRAListUsability_, out FSRAListMin_, out FSRAListMax_, out FSRAListNow_,
                out FSRTListUsability_, out FSRTListC_, out FSRTListD_, out FSRTListMin_, out FSRTListMax_, out FSRTListStep_,
                out FSPAListUsability_, out FSPAListMin_, out FSPAListMax_, out FSPAListNow_,
                out FSPTListUsability_, out FSPTListC_, out FSPTListD_, out FSPTListMin_, out FSPTListMax_, out FSPTListStep_,
                out TTListUsability_, out TTListC_, out TTListD_, out TTListMin_, out TTListMax_, out TTListStep_,
                out MFSListUsability_, out MFSListC_, out MFSListD_, out MFSListMin_, out MFSListMax_, out MFSListStep_,
                out AutoTuneSupportUsability_,
                out AutoOverclockEnabledUsability_, out AutoOverclockEnabledC_, out AutoOverclockEnabledD_,
                out HeatMapSupportListU_, out HeatMapSupportListC_,
                SStatic_);

            // Set only after S_ exists, because Usability is assigned as an out parameter of that
            // constructor. Supported and Accessible come from the adapter's answers for the aspect
            // name.
            Usability aspectUsability = new Usability(true);
            aspectUsability.Supported = IGraphicsAdapter.Supported(SOverDrive5.AspectName);
            aspectUsability.Accessible = ((IAdapter)IGraphicsAdapter).Accessible(SOverDrive5.AspectName);
            // Overwrites whatever usability the constructor produced with the adapter-derived one.
            Usability.SetValue(aspectUsability);
        }
        #endregion
     
        #region Private Methods
        /// <summary>
        /// Returns CheckType_Success only when an aspect is built and added to adapter.AspectList;
        /// every other path returns CheckType_Unknown. Although listed under private methods, it is
        /// public and static and is the entry point that creates instances, since the constructor
        /// is private.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            // Stays Unknown on every early exit and when the capability checks fail.
            CheckType returnStatus = CheckType.CheckType_Unknown;


            // These remain null for a null driver and are passed that way into the constructor.
            IDEMDriverSettings_0601 iDEMDriverSetting = null;
            IDEMPMOverdrive5Settings_0703 iDEMOverDrive5 = null;
            IDEMPMOverdrive5Settings_0709 iDEMOverDrive5e = null;
            IDEMMultiVPUSettings_0601 iDEMMVPU = null;
            IDEMQuadVPUSettings_0709 iDEMQuadVPUSettings = null;
            bool hasAspect = false;
         

            // Each guard below reports the missing argument through LogMessages and returns
            // Unknown for the case where reporting does not end the call.
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("Adapter");
              
                return returnStatus;
            }

            IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
            if (iGraphicsAdapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("IGraphicsAdapter");
                return returnStatus;
            }


            if (adapter.Caste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter.Caste");
                return returnStatus;
            }

            IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
            if (iGraphicsCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iGraphicsCaste");
                return returnStatus;
            }

            // The caste must be both an IGraphicsCaste and an RTCaste; failing either cast stops
            // creation.
            RTCaste rtCastes = adapter.Caste as RTCaste;
            if (rtCastes == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("rtCastes");
                return returnStatus;
            }

            // The null-driver check uses the aspect name with ".Desktop" appended. When it holds,
            // no driver interfaces are fetched.
            bool nullDriver = BaseRuntime.CheckForNullDriver(adapter, SOverDrive5.AspectName + ".Desktop");
            if (!nullDriver)
            {
                // Each interface is looked up by its type's full name through G.GetIDEMI and cast
                // with 'as', so a wrong type shows up as null.
                iDEMDriverSetting = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                if (iDEMDriverSetting == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("iDEMDriverSetting");
                    return returnStatus;
                }

                iDEMOverDrive5 = G.GetIDEMI(typeof(IDEMPMOverdrive5Settings_0703).ToString()) as IDEMPMOverdrive5Settings_0703;
                if (iDEMOverDrive5 == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("iDEMOverDrive5");
                    return returnStatus;
                }
                // Unlike the 0601, 0703 and multi-VPU lookups, any exception here is swallowed.
                // iDEMOverDrive5e can therefore stay null while creation continues.
                try
                {
                    iDEMOverDrive5e = G.GetIDEMI(typeof(IDEMPMOverdrive5Settings_0709).ToString()) as IDEMPMOverdrive5Settings_0709;
                    if (iDEMOverDrive5e == null)
                    {
                        LogMessages.ReportNullArgumentAndThrowException("iDEMOverDrive5e");
                    }
                }
                catch
                { };


                iDEMMVPU = G.GetIDEMI(typeof(IDEMMultiVPUSettings_0601).ToString()) as IDEMMultiVPUSettings_0601;
                if (iDEMMVPU == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("iDEMMVPU");
                    return returnStatus;
                }
                // The quad-VPU lookup has no return after its report, so a null result here does
                // not by itself stop creation.
                iDEMQuadVPUSettings = G.GetIDEMI(typeof(IDEMQuadVPUSettings_0709).ToString()) as IDEMQuadVPUSettings_0709;
                if (iDEMMVPU == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("IDEMQuadVPUSettings_0709");
                }

            }

            // A null driver always counts as having the aspect. A real driver must report the
            // aspect Available and then Find the ".Desktop" variant.
            if (nullDriver)
            {
                hasAspect = true;
            }
            else // Check driver support only if no NullDriver
            {
                if (iGraphicsAdapter.Available(SOverDrive5.AspectName))
                {
                    string vendorSpecificMethods;
                    hasAspect = iGraphicsAdapter.Find(SOverDrive5.AspectName + ".Desktop");

                }
            }
            // Check hardware support and create aspect
            if (hasAspect && adapter.AspectList != null)
            {
                // All three start at 0 and are filled by reference only when the driver is real
                // and ADL_Overdrive_Caps is present. For example, if ADL_Overdrive_Caps is null on
                // a real driver, status stays 0 and the status == 1 test below rejects the
                // adapter.
                int status = 0;
                int savedPerSettings = 0;
                int defaultPerSettings = 0;
                if (!nullDriver && ADL.ADL_Overdrive_Caps != null)
                {
                    ADL.ADL_Overdrive_Caps(adapter.SAdapter.Index, ref status, ref savedPerSettings, ref defaultPerSettings);
                }

                // Status 1 from ADL is the only value that admits a real-driver adapter; a null
                // driver bypasses the ADL result entirely.
                if (status == 1 || nullDriver)
                {
                    bool firstOverdrive5Aspect = false;

                    // Constructing the aspect also builds the shared data when it does not exist
                    // yet, and reports that through firstOverdrive5Aspect.
                    RT_OverDrive5 rtOverDrive5 = new RT_OverDrive5(adapter, iGraphicsAdapter, iGraphicsCaste, rtCastes, iDEMDriverSetting, iDEMOverDrive5, iDEMOverDrive5e, iDEMMVPU, iDEMQuadVPUSettings, nullDriver, out firstOverdrive5Aspect);

                    ///set the aspect's useability, values, and dirty flags-->only need to do this once
                    if (firstOverdrive5Aspect == true)
                    {
                        // Initialize runs before the first refresh so usability objects, load and
                        // polling defaults, and event registrations exist before DoRefresh reads
                        // driver values.
                        rtOverDrive5.Initialize();
                        // firstRefresh is raised around DoRefresh and the power-status handling,
                        // then lowered again below.
                        rtOverDrive5.firstRefresh = true;
                        rtOverDrive5.DoRefresh();
                        rtOverDrive5.HandlePowerStatusChange(false, false);                                                
                                       
                        //restore to defaults
                        rtOverDrive5.firstRefresh = false;
                        // Clearing both dirty flags after the first population keeps the initial
                        // values from being reported as changes or updates.
                        rtOverDrive5.HasChanges.Dirty = false;
                        rtOverDrive5.HasUpdated.Dirty = false;

                        // When the aspect is flagged out of sync with the driver, each GPU i from
                        // 0 to NumberOfGPUs_-1 gets its performance data written through one of
                        // its adapters. Its fan speed and auto-overdrive settings are then set
                        // back to defaults, and the flag is cleared so this runs once.
                        if (rtOverDrive5.notInSyncWithDriver == true)
                        {
                            for (int i = 0; i < rtOverDrive5.NumberOfGPUs_; i++)
                            {
                                // A GPU can be reached through more than one adapter; one adapter
                                // index is picked per GPU for the fan and auto-overdrive calls.
                                int tempOneAdapterIndex = rtOverDrive5.GetOneAdapterIndexOfTheGPU(i);

                                rtOverDrive5.SetPerformanceData(i);

                                //Fan Restore
                                rtOverDrive5.SetDefaultFanSpeed(i, tempOneAdapterIndex);

                                //Extension control Default Restore
                                rtOverDrive5.SetDefaultAutoOverdrive(i, tempOneAdapterIndex);                                
                            }
                            rtOverDrive5.notInSyncWithDriver = false;
                        }
                    }
                    // new adpater is added
                    else
                    {
                        // An aspect created after the shared data exists only refreshes adapter
                        // roles and multi-GPU information, without reinitializing or restoring
                        // defaults.
                        rtOverDrive5.RefreshPrimaryAndSecondayAdapters();

                        rtOverDrive5.RefreshMVPUInfoIfNeeded();

                        // Auto-tune support is narrowed: Supported stays true only if it already
                        // was and this adapter also supports the feature. For example, true &&
                        // false gives false, and a false value never turns back to true here.
                        Value_Usability f = rtOverDrive5.AutoTuneSupportUsability_.Value;
                        Usability temp = f.Value;
                        temp.Supported = temp.Supported && rtOverDrive5.IGraphicsAdapter.Supported(SOverDrive5.FeatureName_AutoTuneSupport);
                        rtOverDrive5.AutoTuneSupportUsability_.SetValue(temp);
                    }

                    // check and set Mvpu state
                    rtOverDrive5.IsMVPUStateChanged();

                    // initiate refresh notification
                    rtOverDrive5.DoPreNotify();
                    // The aspect is added only after the multi-GPU state check and the
                    // pre-notification, and Success is returned.
                    adapter.AspectList.Add(rtOverDrive5);

                    returnStatus = CheckType.CheckType_Success;
                }
            }
            return returnStatus;
        }
        /// <summary>
        /// Runs only for the aspect that created the shared data.
        /// </summary>
        private void Initialize()
        {
            // Filled before InitializeFeatureUsability is called; its order matches FeatureName_
            // for the first 35 entries.
            FeatureUsabilityObject_ = new System.Object[]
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
                TTListUsability_,
                MFSListUsability_,
                AutoTuneSupportUsability_,
                PCListUsability_,
                AutoOverclockEnabledUsability_,
                HeatMapSupportListU_
       };
            InitializeFeatureUsability();

            // Defaults for load and polling rate are set before the power-broadcast and
            // driver-event registrations.
            InitializeLoadingParameters();
            InitializePollingRateParameters();
            InitializeUnlockedParameter();
            RegisterPowerBroadcast();
            RegisterGraphicsDriverEvent();

        }

        /// <summary>
        /// Writes both the current value holder and the request on S_, so it needs S_ to have been
        /// assigned by the constructor.
        /// </summary>
        public void InitializeUnlockedParameter()
        {
            // Default to True -- False will only happen on old Catalyst drivers that don't support Overdrive and Automatic Overclock.
            UnlockedC_.SetValue(true);

            S_.Unlocked.Want.Requested = true;
        }

        /// <summary>
        /// For each GPU, current and default load are 100, with an allowed range of 1 to 100. With
        /// zero GPUs nothing is set.
        /// </summary>
        private void InitializeLoadingParameters()
        {
            for (int i = 0; i < NumberOfGPUs_; i++)
            {
                LoadListC_[i].SetValue(100);
                LoadListD_[i].SetValue(100);

                LoadListMin_[i].SetValue(1);
                LoadListMax_[i].SetValue(100);
            }
        }

        /// <summary>
        /// Current and default polling rate are 5000, used as a timer period in milliseconds by
        /// StartPolling, so 5 seconds. The range runs from STEWaitingTime up to 60000 ms (60
        /// seconds).
        /// </summary>
        private void InitializePollingRateParameters()
        {
            PollingRateC_.SetValue(5000);
            PollingRateD_.SetValue(5000);
            PollingRateMin_.SetValue(STEWaitingTime);
            PollingRateMax_.SetValue(60000);
        }
        
        // a timer thread
        private void StartPolling()
        {
            // Timer(TimerCallback) creates a timer with infinite due time and period, so nothing
            // fires until Change runs. Change then schedules the first callback after
            // STEWaitingTime ms and repeats every PollingRateC_ ms, every 5 s with the default of
            // 5000.
            lock (LockCCAA)
            {
                RefreshTimer_ = new Timer(new TimerCallback(TimerEventProcessor));
                RefreshTimer_.Change(this.STEWaitingTime, PollingRateC_.Value.Value);
            }
        }

        private void StopPolling()
        {
            // Takes the same lock as StartPolling so starting and stopping cannot interleave. The
            // null check makes a second call, or a call before any start, do nothing.
            lock (LockCCAA)
            {
                if (RefreshTimer_ != null)
                {
                    RefreshTimer_.Dispose();
                    // Cleared after Dispose so a later StartPolling sees no timer and StopPolling
                    // stays repeatable.
                    RefreshTimer_ = null;
                }
            }
        }
        #endregion
    }

}
