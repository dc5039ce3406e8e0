using VELVIVEX.ADL;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        #region RTCasteInterface Implementation starts from here

        /// <summary>
        /// Get a copy of the OverDrive5 setting
        /// </summary>
        protected override SCCAA DoGet()
        {
            // This returns a copy, so callers can change it without touching the live setting.
            return new SOverDrive5(S_);
        }

        /// <summary>
        /// Get the real OverDrive5 setting
        /// </summary>
        protected sealed override SCCAA DoRealGet()
        {
            // This returns the live object itself; changes made through it affect the runtime
            // state directly.
            return S_;
        }

        /// <summary>
        /// Find the real cousin adapter
        /// </summary>
        /// <param name="name">name of target aspect, 'OverDrive5' in this case</param>
        /// <param name="hAdapter">HAdapter</param>
        /// <param name="iGraphicsAdapter">interface of aspect in same adapter</param>
        /// <param name="cousinable">bool</param>
        /// <returns>1) RT_OverDrive5 in Cousin adapter if it was found</returns>
        /// <returns>2) null if it was not found</returns>
        /// <remarks>
        /// This will be called when a first time search cousin by DoGet().
        /// </remarks>
        protected override RT_GraphicsAspect FindCousinAspect(string name, HAdapter hAdapter, IGraphicsAdapter iGraphicsAdapter, bool cousinable)
        {
            RT_GraphicsAspect cousin = null;
            // When cousin search is allowed, the first active adapter with a different index that
            // has an aspect of this name becomes the cousin. Without such an adapter the result
            // stays null.
            if (cousinable)
            {
                List<HAdapter> adapterList = hAdapter.Caste.AdapterList;
                for (int i = 0; i < adapterList.Count; i++)
                {
                    // The as-cast assumes every entry in the caste's list is an RTAdapter.
                    RTAdapter rt = adapterList[i] as RTAdapter;
                    if (rt.SAdapter.Active)
                    {
                        if (rt.SAdapter.Index != Adapter.SAdapter.Index && IsODAdapter(Adapter))
                        {
                            RT_GraphicsAspect parent = rt.GetRTAspect(name) as RT_GraphicsAspect;
                            if (parent != null)
                            {
                                cousin = parent;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                cousin = base.FindCousinAspect(name, hAdapter, iGraphicsAdapter, cousinable);
            }
            return cousin;
        }

        private bool IsODAdapter(HAdapter adapter)
        {
            int iSupported = 0, iEnabled = 0, iVersion = 0;
            if (!NullDriver)
            {
                if (ADL.ADL.ADL_Overdrive_Caps != null)
                {
                    ADL.ADL.ADL_Overdrive_Caps(adapter.SAdapter.Index, ref iSupported, ref iEnabled, ref iVersion);
                }
                else
                {
                    // With a real driver, a missing entry point is reported as an error instead of
                    // returning false.
                    LogMessages.ReportNullArgumentAndThrowException("ADL_Overdrive_Caps");
                }
            }
            else
            {
                NullDriver_ADL_Overdrive_Caps(adapter.SAdapter.Index, ref iSupported, ref iEnabled, ref iVersion);
            }
            // Only a supported flag of exactly 1 counts. The enabled flag and version are read but
            // ignored here.
            return (iSupported == 1);
        }


        /// <summary>
        /// DoReconstruct
        /// </summary>
        protected override void DoReconstruct()
        {
            Logger("DoReconstruct starts ...", SeverityType.Debug);
            // Inactive adapters skip reconstruction entirely, including the event re-registration
            // below.
            if (!Adapter.SAdapter.Active)
            {
                return;
            }

            // A changed multi-GPU state needs a full re-apply. Otherwise a refresh of values is
            // enough.
            if (IsMVPUStateChanged())
            {
                privateApply(true);
            }
            else
            {
                Refresh();
            }

            if (isSuspended_)
            {
                isSuspended_ = false;
            }
            //If system is too fast, the os may not generate PnP notifications, 
            //to catch these changes manually.
            HandlePowerStatusChange(false, false);
            ReRegisterGraphicsDriverEvent();
            Logger("DoReconstruct  exiting ...", SeverityType.Debug);
        }

        /// <summary>
        /// DoDestroy
        /// </summary>
        protected override void DoDestroy()
        {
            // Deregister with the OS power management events.
            UnRegisterPowerBroadcast();

            // Deregister with the OS when the graphics driver has been uninstalled event.
            UnRegisterGraphicsDriverEvent();

            // Kill the periodic sample timer, and let a sample already under way finish
            if (RefreshTimer_ != null)
            {
                using (System.Threading.ManualResetEvent sampled = new System.Threading.ManualResetEvent(false))
                {
                    if (RefreshTimer_.Dispose(sampled)) { sampled.WaitOne(); }
                }
                RefreshTimer_ = null;
            }


            // The last-known-good key is kept only when a resume is pending, so the saved state
            // survives until then.
            if (!ResumeNeed_)
            {
                DeleteLKGKey();
            }

            if ((autoTuneTestThread_ != null) && (autoTuneTestThread_.IsAlive))
            {
                autoTuneTestThread_.Abort();
            }

            // Ensure the test engineer process is killed
            ForceToKillTestEngineer();

            // Interface references are dropped after the timers and threads are stopped, so no
            // callback can still reach them.
            IDEMDriverSetting_ = null;
            IDEMOverDrive5_ = null;
            IGraphicsCaste_ = null;
            IDEMMVPU_ = null;

            RTCaste_ = null;
            // This flag marks the object as dead for callbacks that still hold a reference before
            // GC collects it.
            Destroyed_ = true;
        }

        /// <summary>
        /// When a the RT is destroyed, it is subject to GC
        /// for collection.  GC can take a long time and
        /// during this time the RT object remains valid.
        /// There is however a need to ensure some sort of
        /// cleanup is done at the earliest opportunity of
        /// RT destruction.  The following static state is
        /// used to alert any timer callback (which is still
        /// active on a different thread) when then RT is no
        /// longer valid (but not yet dead).  This was a cause
        /// of GC collection crashes in short tests cycles needing
        /// cleanup before the RT object actually goes away
        /// since the RT is referenced within the iGraphicsAdapters
        /// </summary>
        public static void Cleanup()
        {
            // This static state is shared by every instance, so calling it resets the testing and
            // resume flags for all of them.
            isAutoTuneTesting_ = false;
            resumeStarted_ = false;
            SStatic_ = null;
            return;
        }

        /// <summary>
        /// DoPreNotify
        /// </summary>
        protected override void DoPreNotify()
        {
            S_.NoteChange();

            // The snapshot is a copy made through DoGet, so listeners do not hold the live setting
            // object.
            SAspect = DoGet() as SAspect;
        }

        /// <summary>
        /// Add first time Notify value changes
        /// </summary>
        protected override void AddFirstNotifyValueChanges()
        {
            // Polling starts with the first listener and stops with the last one.
            StartPolling();
        }

        /// <summary>
        /// Remove last time Notify value changes
        /// </summary>
        protected override void RemoveLastNotifyValueChanges()
        {
            StopPolling();
            // The test engineer process is killed with the last listener, so it cannot outlive its
            // observers.
            ForceToKillTestEngineer();
        }
        #endregion

        #region Query OD5 attributes from Driver
        //Get GPU number and gpu internal ids saved in GPUUDID_ and GPUAdapterIndexes_ from driver.
        private int GetNumberOfGPU(
            out int[] GPUPerformanceLevels,
            out List<string> GPUUDID,
            out List<int> GPUAdapterIndexes,
            out Dictionary<int, System.Collections.Generic.List<int>> GPUCousin,
            out Dictionary<int, bool> GPUAllMemoryClockSameAndIsGDDR5)
        {

            // Adapter pointer
            SAdapter[] adapters = IGraphicsCaste_.GetSAdapters();
            int numGPU = 0;
            GPUCousin = new Dictionary<int, List<int>>();

            GPUUDID = new List<string>(); //this is used to enumerid the GPU
            GPUAdapterIndexes = new List<int>();
            Dictionary<int, bool> GPUGDDR5 = new Dictionary<int, bool>();
            Dictionary<int, bool> GPUWasEnumerid = new Dictionary<int, bool>();
            GPUAllMemoryClockSameAndIsGDDR5 = new Dictionary<int, bool>();

            foreach (SAdapter adapter in adapters)
            {
                // A card is counted once. It needs a valid bus number and OverDrive support, and
                // it must not already have been claimed as a cousin of an earlier card.
                if ((adapter as SGraphicsAdapter).BDF.BusNo >= 0
                    && GetOverDriveSupport(adapter.Index)
                    && !GPUWasEnumerid.ContainsKey(adapter.Index))
                {
                    System.Collections.Generic.List<int> cousins;
                    IGraphicsCaste_.GetAllCousins(adapter.Index, out cousins);
                    // The adapter itself is added to its cousin list so the list holds every
                    // adapter index of this physical GPU.
                    cousins.Add(adapter.Index);
                    int adpIdxToRetainUpdate = adapter.Index; //BUG 55070: update GPU index to the one who is Active
                    // Every cousin is marked as enumerated so later adapters of the same GPU are
                    // skipped. The last active cousin becomes the index used for driver calls on
                    // this GPU.
                    foreach (int adpIdx in cousins)
                    {
                        GPUWasEnumerid[adpIdx] = false;
                        SGraphicsAdapter ca = IGraphicsCaste.GetSAdapter(adpIdx) as SGraphicsAdapter;
                        if (ca != null && ca.Active)
                            adpIdxToRetainUpdate = ca.Index;
                    }

                    // GPU numbers are dense, from 0 to numGPU-1. GPUCousin, GPUUDID, GPUGDDR5 and
                    // GPUAdapterIndexes are all indexed by the same number.
                    GPUCousin[numGPU] = cousins;
                    GPUUDID.Add(adapter.UDID);

                    SGraphicsAdapter graphicsAdapter = adapter as SGraphicsAdapter;
                    if (graphicsAdapter != null
                        && graphicsAdapter.MemoryType != null)
                    {
                        // Memory type comparison ignores case. A null memory type counts as not
                        // GDDR5.
                        GPUGDDR5[numGPU] = graphicsAdapter.MemoryType.Equals(GDDR5_MEMORY_TYPE, StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        GPUGDDR5[numGPU] = false;
                    }
                    GPUAdapterIndexes.Add(adpIdxToRetainUpdate);

                    numGPU++;
                }
            }
            // The performance level array is sized only after enumeration, because only then is
            // the GPU count known.
            GPUPerformanceLevels = new int[numGPU];
            for (int i = 0; i < GPUUDID.Count; i++)
            {
                //BUG 38046: "Initiallize" "ADL_Overdrive_Caps" totally depends on driver
                //"Initiallize" "ADL_Overdrive_Caps" calls "CAILOverdriveTable::QueryODCapabilities"
                //"QueryODCapabilities" calls "hwmgr->hwmgr_func->set_ppullib_state"
                //"HwMgr_AMDGPU_Navi10::PowerControl_SetState" doesn't support "SET_PPLIB_OVERDRIVE"
                GetODVersionFromDriver(i);
                bool gpuAllMemoryClockSameAndIsGDDR5 = false;
                // The OD version for GPU i must be fetched first, since it chooses between the OD5
                // query by UDID and the OD6 query by adapter index.
                if ((int)GPUODVersionList[i] == (int)ADLOD5Version.OD5Version_1_x)
                {
                    GetOD5PerformanceDataForPhysicalAdapter(GPUUDID[i], GPUGDDR5[i], ref GPUPerformanceLevels[i], ref gpuAllMemoryClockSameAndIsGDDR5);
                    GPUAllMemoryClockSameAndIsGDDR5[i] = gpuAllMemoryClockSameAndIsGDDR5;
                }
                else //IsOD6
                {
                    GetOD6PerformanceDataForPhysicalAdapter(GPUAdapterIndexes[i], GPUGDDR5[i], ref GPUPerformanceLevels[i], ref gpuAllMemoryClockSameAndIsGDDR5);
                    GPUAllMemoryClockSameAndIsGDDR5[i] = gpuAllMemoryClockSameAndIsGDDR5;
                }
                // 34421 - EnableDualLinkODFanControlTempSetting had been discontinued
                //         and has been replaced by PP_EnableDualACTemplateForOD


                if (ADL.ADL.ADL_Adapter_DriverSettings_Get != null)
                {
                    string registryToRead = "PP_EnableDualACTemplateForOD";
                    StringBuilder regBuffer = new StringBuilder(registryToRead); // key name
                    IntPtr pBuffer = Marshal.AllocCoTaskMem(4); // since we'll read a char, allocating a string
                    string strFanControlDualGPU = String.Empty;
                    // The driver setting is read into a 4-byte buffer. A one-character value equal
                    // to 1 forces the flag true for this GPU, regardless of the clock comparison
                    // above.
                    if (ADL.ADL.ADL_Adapter_DriverSettings_Get(GPUAdapterIndexes[i], regBuffer, 1/*BOOL_FALSE == 0, BOOL_TRUE == 1*/, 4, 4, pBuffer) == ADL.ADL.ADL_OK)
                    {
                        strFanControlDualGPU = Marshal.PtrToStringAnsi(pBuffer);
                        if ((strFanControlDualGPU.Length == 1) && (strFanControlDualGPU[0] == 0x01))
                        {
                            GPUAllMemoryClockSameAndIsGDDR5[i] = true;
                        }
                    }
                    // The buffer is freed whether or not the read succeeded. The free is skipped
                    // only if an exception is thrown between the allocation and this line.
                    Marshal.FreeCoTaskMem(pBuffer);
                }
            }
            // With no supported adapters this returns 0, and every output collection is empty but
            // not null.
            return numGPU;
        }

        private bool GetOverDrive5Support(string UDIDInput)
        {
            bool SupportOverdrive5 = false;

            if (!NullDriver)
            {
                IDEMOverDrive5_.GetOD5FeatureSettings(Adapter.SAdapter.Index, UDIDInput, OVERDRIVE_FEATUREID, ref SupportOverdrive5);
            }

            return SupportOverdrive5;
        }


        private void GetOD5PerformanceDataForPhysicalAdapter(string gpuUDID, bool gpuGDDR5Flag, ref int gpuPerformanceLevel, ref bool gpuAllMemoryClockSameAndIsGDDR5)
        {
            ODParameters odParams = new ODParameters();
            List<ODPerformanceLevel> engineODLevels = new List<ODPerformanceLevel>();
            List<ODPerformanceLevel> memoryODLevels = new List<ODPerformanceLevel>();
            bool errorInResults = false;
            int result = 0;

            if (!NullDriver)
            {
                result = IDEMOverDrive5_.GetOD5ParameterInfo(Adapter.SAdapter.Index, gpuUDID, ref odParams, out engineODLevels, out memoryODLevels, ref errorInResults);
            }
            else
            {
                result = GetOD5ParameterInfo(Adapter.SAdapter.Index, gpuUDID, ref odParams, out engineODLevels, out memoryODLevels, ref errorInResults);
            }

            if (result == 0 && engineODLevels != null && memoryODLevels != null)
            {
                // The engine level count is taken as the GPU's performance level count.
                gpuPerformanceLevel = engineODLevels.Count; //Engine and memory must have the same number of clocks
                bool differentClocks = false;

                // Only levels before the last one are compared, and each is compared with the
                // memory clock of the last engine level. With three levels at 1250, 1250 and 1250
                // MHz nothing differs. With 300, 1250 and 1250 MHz the first level differs and the
                // flag ends up false.
                for (int i = 0; i < memoryODLevels.Count - 1; i++) //The last one is the boost clock
                {
                    if (memoryODLevels[i].MemoryClock != memoryODLevels[engineODLevels.Count - 1].MemoryClock)
                    {
                        differentClocks = true;
                        break;
                    }
                }

                // The flag is true only when the card is GDDR5, every compared memory clock
                // matches, and there are at least two engine levels. A single level has nothing to
                // compare, so it always yields false.
                gpuAllMemoryClockSameAndIsGDDR5 = (!gpuGDDR5Flag || differentClocks || engineODLevels.Count <= 1) ? false : true;
            }
            else
            {
                // On failure, or when either level list is null, the outputs are reset to zero
                // levels and the flag is cleared.
                gpuPerformanceLevel = 0;
                gpuAllMemoryClockSameAndIsGDDR5 = false;
            }

        }

        private void GetOD6PerformanceDataForPhysicalAdapter(int adapterIndex, bool gpuGDDR5Flag, ref int gpuPerformanceLevel, ref bool gpuAllMemoryClockSameAndIsGDDR5)
        {
            ADLOD6StateInfo ODStateInfo = new ADLOD6StateInfo();
            try
            {
                int retVal = 0;
                if (!NullDriver)
                {
                    if (ADL.ADL.ADL_Overdrive6_Capabilities_Get != null)
                    {
                        //BUG 38046: "Initiallize" "ADL_Overdrive_Caps" totally depends on driver
                        //"Initiallize" "ADL_Overdrive_Caps" calls "CAILOverdriveTable::QueryODCapabilities"
                        //"QueryODCapabilities" calls "hwmgr->hwmgr_func->set_ppullib_state"
                        //"HwMgr_AMDGPU_Navi10::PowerControl_SetState" doesn't support "SET_PPLIB_OVERDRIVE"
                        //Affected call stacks:
                        //	ADL_Overdrive_Caps - > driver>>CAILOverdriveTable::QueryODCapabilities -> driver>>pp_dpm_set_power_profile_mode -> driver>>hwmgr_resume -> KMD_resume
                        //										or   -> driver>>_setGamingPowerSrc -> driver>>pp_dpm_switch_power -> driver>>pp_dpm_set_power_profile_mode -> ...
                        //	ADL_Overdrive6_Capabilities_Get- > driver>>CAILOverdriveTable::QueryODCapabilities -> driver>>pp_dpm_set_power_profile_mode -> driver>>hwmgr_resume -> KMD_resume
                        //										or   -> driver>>_interruptGfx -> driver>>pp_dpm_switch_power ...
                        ADLOD6Capabilities capabilities = new ADLOD6Capabilities();
                        retVal = ADL.ADL.ADL_Overdrive6_Capabilities_Get(adapterIndex, ref capabilities);
                        // Default state info is read only when the driver call succeeds and the
                        // performance-supported bit is set. Otherwise retVal stays non-OK, or
                        // stays at 0 when the entry point is null, and the result branch below
                        // decides.
                        if ((retVal == ADL.ADL.ADL_OK) && ((capabilities.Capabilities & (int)ADL.ADLODParameterFlagDefs.ADLOD6_SUPPORTED_PERFORMANCE) == (int)ADL.ADLODParameterFlagDefs.ADLOD6_SUPPORTED_PERFORMANCE))
                        {
                            // The level count from the capabilities is copied in before the state
                            // query so the marshalled struct reports how many levels the caller
                            // expects.
                            ODStateInfo.NumberOfPerformanceLevels = capabilities.NumberOfPerformanceLevels;
                            retVal = GetOverdrive6StateInfoFromADL(adapterIndex, (int)ADL.ADLOD6StateType.ADLOD6StateTypeDefault, ref ODStateInfo);
                        }
                    }
                }
                else
                {
                    retVal = NullDriver_ADL_Overdrive6_StateInfo_Get(adapterIndex, (int)ADL.ADLOD6StateType.ADLOD6StateTypeDefault, ref ODStateInfo);
                }


                if (retVal == ADL.ADL.ADL_OK)
                {
                    bool differentClocks = false;
                    gpuPerformanceLevel = ODStateInfo.NumberOfPerformanceLevels;
                    //BUG55234: memory clock for a particular engine-mem level in the table of engine-mem should be same or disabled
                    for (int i = 0; i < ODStateInfo.NumberOfPerformanceLevels - 1; i++)
                    {
                        ADL.ADLOD6PerformanceLevel currADLP1 = ODStateInfo.PerformanceLevels[i];
                        ADL.ADLOD6PerformanceLevel currADLP0 = ODStateInfo.PerformanceLevels[gpuPerformanceLevel - 1];
                        if (currADLP0.MemoryClock != currADLP1.MemoryClock)
                        {
                            differentClocks = true;
                            break;
                        }
                    }

                    // The same rule as the OD5 path: GDDR5, equal memory clocks, and more than one
                    // performance level.
                    gpuAllMemoryClockSameAndIsGDDR5 = (!gpuGDDR5Flag || differentClocks || (ODStateInfo.NumberOfPerformanceLevels <= 1)) ? false : true;
                }
                else
                {
                    // When the state query fails, the outputs are reset to zero levels and the
                    // flag is cleared.
                    gpuPerformanceLevel = 0;
                    gpuAllMemoryClockSameAndIsGDDR5 = false;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so the ref outputs keep whatever the caller
                // passed in.
                LogMessages.Exception(e, "Failed to get clock info");
            }
        }

        private int GetOverdrive6StateInfoFromADL(int adapterIndex, int stateType, ref ADLOD6StateInfo stateInfo)
        {
            IntPtr buffer = IntPtr.Zero;
            int stateInfoSize = Marshal.SizeOf(stateInfo);
            // This starts as ADL_ERR so an exception before the ADL call still reports failure to
            // the caller.
            int retVal = ADL.ADL.ADL_ERR;
            try
            {
                // The level array is sized to two before marshalling so StructureToPtr has an
                // array of the size the struct layout expects to copy into the native buffer.
                stateInfo.PerformanceLevels = new ADL.ADLOD6PerformanceLevel[2];
                // allocate memory to hold until pass to ADL
                buffer = Marshal.AllocCoTaskMem(stateInfoSize);
                Marshal.StructureToPtr(stateInfo, buffer, true);
                retVal = ADL.ADL.ADL_Overdrive6_StateInfo_Get(adapterIndex, stateType, buffer);
                if (retVal == ADL.ADL.ADL_OK)
                {
                    // The struct is only read back on ADL_OK. On failure the caller keeps its
                    // pre-call values and gets the error code.
                    stateInfo = (ADLOD6StateInfo)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64()), stateInfo.GetType());
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            finally
            {
                // The buffer is released in finally, so it is freed whether the call succeeds,
                // fails or throws.
                if (IntPtr.Zero != buffer)
                {
                    ADL.ADL.ADL_Main_Memory_Free(buffer);
                }
            }
            return retVal;
        }

        //Evaluate the GPU number that owns this cousin
        private int GetGPUIndexOfTheAdapter(int adapterIndex)
        {
            int GPUIndex = 0;
            // The map is searched in enumeration order, and the first GPU whose cousin list holds
            // the adapter wins. An adapter found in no list maps to GPU 0, the same value a real
            // first GPU gets.
            System.Collections.Generic.Dictionary<int, List<int>>.Enumerator e = GPUCousin_.GetEnumerator();
            while (e.MoveNext())
            {
                System.Collections.Generic.KeyValuePair<int, List<int>> c = e.Current;
                if (c.Value.Contains(adapterIndex))
                {
                    GPUIndex = c.Key;
                    break;
                }
            }
            return GPUIndex;
        }

        //Evaluate one adapter index that belongs to this GPU
        private int GetOneAdapterIndexOfTheGPU(int GPUIndex)
        {
            // This returns -1 when the map is null or empty, the GPU is unknown, or its cousin
            // list is empty. Otherwise it returns the first index in that list.
            int adapterIndex = -1;
            if (GPUCousin_ != null && GPUCousin_.Count > 0 && GPUCousin_.ContainsKey(GPUIndex) && GPUCousin_[GPUIndex].Count > 0)
            {
                adapterIndex = GPUCousin_[GPUIndex][0];
            }
            return adapterIndex;
        }
        #endregion

        #region OD5 UI features interface with driver
        private bool GetOverDriveSupport(int adapterIndex)
        {
            int iSupported = 0, iEnabled = 0, iVersion = 0;
            if (!NullDriver)
            {
                // Unlike IsODAdapter, a missing entry point here simply yields "not supported".
                if (ADL.ADL.ADL_Overdrive_Caps != null)
                {
                    ADL.ADL.ADL_Overdrive_Caps(adapterIndex, ref iSupported, ref iEnabled, ref iVersion);
                }
            }
            else
            {
                NullDriver_ADL_Overdrive_Caps(adapterIndex, ref iSupported, ref iEnabled, ref iVersion);
            }

            return (iSupported == 1);
        }
        private void GetOverclockEnabledFromRegistry()
        {
            // The registry is read only on the first refresh. Later calls keep the values already
            // loaded.
            if (!firstRefresh)
            {
                return;
            }

            //KEY: "[70086] Fan speed mode setting still show percent mode in OD test
            //wmi read: "[65847] WMI:Overclock required value and resetting before run TA"
            string[] callSecs1 = { "Runtime", SGraphicsCaste.CasteName, SOverDrive5.AspectName };
            // The "_DEF" entry counts as enabled unless Services.FALSE says otherwise, so a
            // missing entry depends on how FALSE treats null.
            bool Enabled_Def = !Services.FALSE(VELVIVEX.LOG.Foundation.Private.Settings.ReadSetting(callSecs1, OverclockEnabled + "_DEF"));
            OverclockEnabledD_.SetValue(Enabled_Def);

            string oc = VELVIVEX.LOG.Foundation.Private.Settings.ReadSetting(callSecs1, OverclockEnabled);
            // A null or empty current value falls back to the default read above.
            if (oc == null || oc.Length == 0)
            {
                OverclockEnabledC_.SetValue(Enabled_Def);
            }
            else
            {
                OverclockEnabledC_.SetValue(!Services.FALSE(oc));
            }
        }
        #endregion

        #region Query OD5 temperature from Driver

        private int GetTemperatureFromDriver(int GPUIDInput, int AdapterIndex)
        {
            if ((int)GPUODVersionList[GPUIDInput] == (int)ADLOD5Version.OD5Version_1_x)
            {
                return GetOD5Temperature(GPUIDInput);
            }
            else
            {
                return GetOD6Temperature(GPUIDInput, AdapterIndex);
            }
        }

        private int GetOD5Temperature(int GPUIDInput)
        {
            int result = 0;
            int temperature = 0;
            int temperatureOffset = 0;

            if (!NullDriver)
            {
                result = IDEMOverDrive5_.GetOD5TemperatureAndOffset(Adapter.SAdapter.Index, UDID_[GPUIDInput], ref temperature, ref temperatureOffset);
            }
            else
            {
                result = GetOD5TemperatureAndOffset(Adapter.SAdapter.Index, UDID_[GPUIDInput], ref temperature, ref temperatureOffset);
            }

            if (result == ADL.ADL.ADL_OK)
            {
                SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.TemperatureList, true);
                // The reported temperature is the driver reading plus its offset. A reading of 60
                // with an offset of -5 gives 55.
                int now = temperature + temperatureOffset;

                // The value is written and marked dirty only when it changed, so unchanged reads
                // raise no notifications.
                if (TemperatureListNow_[GPUIDInput].Value.Value != now)
                {
                    TemperatureListNow_[GPUIDInput].SetValue(now);
                    HasChanges.Dirty = true;
                }
            }
            else
            {
                SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.TemperatureList, false);
            }

            return result;
        }

        private int GetOD6Temperature(int GPUIDInput, int AdapterIndex)
        {
            // This starts at -1 so a missing entry point is treated as unsupported.
            int result = -1;
            int temperature = 0;

            if (!NullDriver)
            {
                if (ADL.ADL.ADL_Overdrive6_Temperature_Get != null)
                {
                    result = (ADL.ADL.ADL_Overdrive6_Temperature_Get(AdapterIndex, ref temperature));
                }
            }
            else
            {
                result = NullDriver_ADL_Overdrive6_Temperature_Get(AdapterIndex, ref temperature);
            }

            if (result == ADL.ADL.ADL_OK)
            {
                SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.TemperatureList, true);

                // Like OD5, the value is only updated and marked dirty when it changed, but OD6
                // applies no offset.
                if (TemperatureListNow_[GPUIDInput].Value.Value != temperature)
                {
                    TemperatureListNow_[GPUIDInput].SetValue(temperature);
                    HasChanges.Dirty = true;
                }
            }
            else
            {
                SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.TemperatureList, false);

            }

            return result;
        }
        #endregion

        #region Query OD5 fan speed from Driver
        //Must pass onlyCurrent with false, to fill the GUI model includes max, min, default, supported number of points
        private int GetFanSpeedDataFromDriver(int GPUIDInput, int AdapterIndex, bool onlyCurrent)
        {
            if ((int)GPUODVersionList[GPUIDInput] == (int)ADLOD5Version.OD5Version_1_x)
            {
                return GetOD5FanSpeedData(GPUIDInput, onlyCurrent);
            }
            else
            {
                return GetOD6FanSpeedData(GPUIDInput, AdapterIndex, onlyCurrent);
            }
        }

        /// <summary>
        /// Gets the OD5 fan speed data.
        /// GPUIDInput will be 0 for the first discrete GPU in a system regardless of how many other other GPUs there are, i.e. a composite GPU only counts as one.
        /// OnlyCurrent will be set when we only want to update the CurrentSpeed field within FanSpeedData model, otherwise the entire FanSpeedData model is filled in GUI if any fields are out of sync
        /// </summary>
        /// <param name="GPUIDInput">The GPU index.</param>
        /// <param name="onlyCurrent">If set to <c>true</c> only the CurrentSpeed needs updating within the FanSpeedDataModel, otherwise the entire FanSpeedData model will be filled in GUI.</param>
        private int GetOD5FanSpeedData(int GPUIDInput, bool onlyCurrent)
        {
            int GetFanSpeedInfoResult;
            List<FanSpeedInfo> fanSpeedInfo;
            if (!NullDriver)
            {
                GetFanSpeedInfoResult = IDEMOverDrive5_.GetFanSpeedInfo(Adapter.SAdapter.Index, UDID_[GPUIDInput], out fanSpeedInfo);
            }
            else
            {
                GetFanSpeedInfoResult = GetFanSpeedInfo(Adapter.SAdapter.Index, UDID_[GPUIDInput], out fanSpeedInfo);
            }

            string msgCurInvalid = "GetOD5FanSpeedData for (UDID = " + UDID_[GPUIDInput] + ")";

            if (GetFanSpeedInfoResult != ADL.ADL.ADL_OK)
            {
                LogMessages.LogError(msgCurInvalid + " returned : " + GetFanSpeedInfoResult);
                // When only the current speed is polled, a failed read leaves the feature support
                // flags as they are.
                if (!onlyCurrent)
                {
                    SetFeatureFanSpeedSupport(GPUIDInput, false);
                }
            }
            else
            {
                bool ReadSupported = false;
                int speedControlMode = 1;
                // An empty list with OK status marks all four fan lists unsupported. Read support
                // then stays false, so the control lists are not enabled.
                if (fanSpeedInfo.Count == 0) // no speeds?? for robustness
                {
                    SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSPAList, false);
                    SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSPTList, false);
                    SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSRAList, false);
                    SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSRTList, false);
                }
                else
                {
                    foreach (FanSpeedInfo speed in fanSpeedInfo)
                    {
                        if (speed.speedType == (int)E_ODFANTYPE.Percentage)
                        {
                            // An out-of-range current value disables percent mode, but min, max
                            // and current are still stored below.
                            if (speed.CurrentSpeed < speed.MinSpeed || speed.CurrentSpeed > speed.MaxSpeed)
                            {
                                SetFeatureFanSpeedPercentAvailable(GPUIDInput, false);
                                string msgCurInvalid1 = msgCurInvalid + " for Percent got current (" + speed.CurrentSpeed + ") outside range: " + speed.MinSpeed + " , " + speed.MaxSpeed;
                                LogMessages.LogError(msgCurInvalid1);
                            }
                            FSPAListMin_[GPUIDInput].SetValue(speed.MinSpeed);
                            FSPAListMax_[GPUIDInput].SetValue(speed.MaxSpeed);
                            FSPAListNow_[GPUIDInput].SetValue(speed.CurrentSpeed);
                            if (!onlyCurrent)
                            {
                                // The target range is the intersection of 20 to 100 with the
                                // driver's range. A driver range of 30 to 90 gives 30 to 90. A
                                // range of 0 to 100 gives 20 to 100.
                                int tMin = 20;
                                int tMax = 100;
                                if (speed.MinSpeed > tMin) tMin = speed.MinSpeed;
                                if (speed.MaxSpeed < tMax) tMax = speed.MaxSpeed;

                                FSPTListMin_[GPUIDInput].SetValue(tMin);
                                FSPTListMax_[GPUIDInput].SetValue(tMax);
                                FSPTListStep_[GPUIDInput].SetValue(1);

                                if (firstRefresh) // getting this from the driver is pointless, as it is NOT the default.
                                {
                                    // The default target of 50 percent is clamped into the target
                                    // range. A range of 60 to 100 gives a default of 60.
                                    int defspeed = 50;
                                    if (defspeed < tMin) defspeed = tMin;
                                    if (defspeed > tMax) defspeed = tMax;
                                    FSPTListD_[GPUIDInput].SetValue(defspeed);
                                    FSPTListC_[GPUIDInput].SetValue(defspeed);
                                }

                                FSPListC_[GPUIDInput].SetValue((Protocol)speed.speedType);
                                FSPListD_[GPUIDInput].SetValue((Protocol)speed.speedType);
                            }
                            SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSPAList, speed.ReadSupport);
                            SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSPTList, speed.WriteSupport);
                            // Read support is true once any fan type reports it. A later type that
                            // does not cannot clear it.
                            if (!ReadSupported)
                            {
                                ReadSupported = speed.ReadSupport;
                            }
                        }
                        else if (speed.speedType == (int)E_ODFANTYPE.RPM)
                        {
                            if (speed.CurrentSpeed < speed.MinSpeed || speed.CurrentSpeed > speed.MaxSpeed)
                            {
                                SetFeatureFanSpeedRPMAvailable(GPUIDInput, false);
                                string msgCurInvalid1 = msgCurInvalid + " for RPM got current (" + speed.CurrentSpeed + ") outside range: " + speed.MinSpeed + " , " + speed.MaxSpeed;
                                LogMessages.LogError(msgCurInvalid1);
                            }
                            FSRAListMin_[GPUIDInput].SetValue(speed.MinSpeed);
                            FSRAListMax_[GPUIDInput].SetValue(speed.MaxSpeed);
                            FSRAListNow_[GPUIDInput].SetValue(speed.CurrentSpeed);
                            if (!onlyCurrent)
                            {
                                FSRTListMin_[GPUIDInput].SetValue(speed.MinSpeed);
                                FSRTListMax_[GPUIDInput].SetValue(speed.MaxSpeed);
                                FSRTListStep_[GPUIDInput].SetValue(1);
                                //The RPM defaults are NOT reported by the driver.
                                //No effort is made to "Sync" this info at the driver level.
                                //Exist software has a "few" hard coded values for RPM defaults
                                //the tests (like active cooling) have a suite of hard coded RPM minimums.
                                if (firstRefresh) // getting this from the driver is pointless as it is NOT the default.
                                {
                                    // On first refresh, the RPM default comes from the driver's
                                    // default field and the target starts from the current speed.
                                    FSRTListD_[GPUIDInput].SetValue(speed.DefaultSpeed);
                                    FSRTListC_[GPUIDInput].SetValue(speed.CurrentSpeed);
                                }
                                //IFF %is not yet available then default to RPM mode
                                if (FSPListC_[GPUIDInput].Value.Value != Protocol.PROTOCOL_PERCENTAGE)
                                {
                                    FSPListC_[GPUIDInput].SetValue((Protocol)speed.speedType);
                                    FSPListD_[GPUIDInput].SetValue((Protocol)speed.speedType);
                                }
                            }
                            SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSRAList, speed.ReadSupport);
                            SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSRTList, speed.WriteSupport);
                            if (!ReadSupported)
                            {
                                ReadSupported = speed.ReadSupport;
                            }
                        }
                        // The control mode of the last entry in the list is the one used below.
                        speedControlMode = speed.SpeedControlMode;
                    }
                }

                if (ReadSupported)
                {
                    if (OverclockEnabledC_.Value.Value == true)
                    {
                        if (UnlockedC_.Value.Value == true)
                        {
                            // Mode 1 means manual. Any other mode means custom.
                            FSCListC_[GPUIDInput].SetValue((speedControlMode == 1) ? Algorithm.Manual : Algorithm.Custom);
                        }
                    }
                    SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSPList, true);
                    SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSCList, true);
                }

                if (!onlyCurrent)
                {
                    Algorithm fanSpeedAlgorithm;
                    if (OverclockEnabledC_.Value.Value == false || (UnlockedC_.Value.Value == false))
                    {
                        // While overclocking is disabled or locked, the algorithm starts as Manual
                        // and later keeps the user's requested value instead of the driver's.
                        fanSpeedAlgorithm = firstRefresh ? Algorithm.Manual : S_.GetFanSpeedAlgorithm(GPUIDInput).Want.Requested;
                    }
                    else
                    {
                        fanSpeedAlgorithm = (speedControlMode == 1) ? Algorithm.Manual : Algorithm.Custom;
                    }
                    FSCListC_[GPUIDInput].SetValue(fanSpeedAlgorithm);
                    FSCListD_[GPUIDInput].SetValue(Algorithm.Manual);
                    if (!notInSyncWithDriver)
                    {
                        if (OverclockEnabledC_.Value.Value == false || UnlockedC_.Value.Value == false)
                        {
                            // This flag is set only on first refresh, when the driver reports a
                            // non-manual mode while the local default is Manual. Once set, it is
                            // never cleared here.
                            if (firstRefresh && (speedControlMode != 1))
                            {
                                notInSyncWithDriver = true; //WMIToRFD: Driver surprisingly prefers "custom" (like blades mode) while we default to Mnual
                            }
                        }
                    }
                }
            }
            return GetFanSpeedInfoResult;
        }
        #endregion

        #region Control OD5 values to Driver

        #endregion
    }
}
