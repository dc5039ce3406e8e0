/*
 * Part of the RT_OverDrive5 runtime graphics aspect, covering its lifecycle hooks, its
 * notification hooks and its helper queries to the graphics driver. A factory reset goes through
 * every per-GPU setting and then every global setting. Each one that is not Unchangable and not
 * already at its default gets Requested set to Default, and the whole set is applied once at the
 * end. GPU enumeration groups each OverDrive5-capable adapter with its cousins into one GPU entry.
 * For each entry it records a UDID, a representative adapter index, a performance level count and
 * a flag for "all memory clocks equal on GDDR5". Driver queries go through IDEMOverDrive5_ unless
 * NullDriver is set; in that case same-named local methods answer instead.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;

using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ADL;
using VELVIVEX.AEM.Plugin.WinMessages.Shared;
using VELVIVEX.AEM.Plugin.GD.Shared;
using System.Text;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    sealed internal partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        #region 'Lifetime Cycle'
        /// <summary>
        /// Does nothing at all while auto-tune or manual testing runs, not even the cancel.
        /// Resetting settings in the middle of a test is therefore impossible from here.
        /// </summary>
        protected override void DoFactory()
        {
            if (!isAutoTuneTesting_ && !isManualTesting_)
            {
                // Pending Requested changes are discarded first, so that only the defaults written
                // below reach the final apply.
                DoCancel();

                // The unlocked setting is the only item that also pushes its default straight into
                // the current value through UnlockedC_, not just into Requested.
                if (S_.Unlocked.Usability.Accessible != Privilege.Unchangable && !S_.Unlocked.Want.AtDefault())
                {
                    S_.Unlocked.Want.Requested = S_.Unlocked.Want.Default;
                    UnlockedC_.SetValue(S_.Unlocked.Want.Default);
                }

                // PerformanceLevels_ must hold at least NumberOfGPUs_ entries, since it bounds
                // every per-level loop below. A GPU whose level count is 0 gets no clock or
                // voltage reset, though its other settings are still reset.
                for (int GPUIndex = 0; GPUIndex < NumberOfGPUs_; GPUIndex++)
                {
                    // These features needs to be reset when Auto-tuning is finished and UI settings simply don't have a place to be 
                    // for the time being but are recycled here, such that the mechanism to dump them into the structure that gets sent over to the 
                    // driver is already in place. 
                    if (!S_.GetCoreClockTarget(GPUIndex).AtDefault())
                    {
                        // Clock and voltage targets keep one Want per performance level, so each
                        // level is reset on its own. For example, with 3 levels, GetWant(0),
                        // GetWant(1) and GetWant(2) each get Requested set to that level's
                        // Default. The Unchangable test applies to the whole target but is
                        // repeated on every level.
                        for (int i = 0; i < PerformanceLevels_[GPUIndex]; i++)
                        {
                            if (S_.GetCoreClockTarget(GPUIndex).Usability.Accessible != Privilege.Unchangable)
                            {
                                S_.GetCoreClockTarget(GPUIndex).GetWant(i).Requested = S_.GetCoreClockTarget(GPUIndex).GetWant(i).Default;
                            }
                        }
                    }
                    if (!S_.GetMemoryClockTarget(GPUIndex).AtDefault())
                    {
                        for (int i = 0; i < PerformanceLevels_[GPUIndex]; i++)
                        {
                            if (S_.GetMemoryClockTarget(GPUIndex).Usability.Accessible != Privilege.Unchangable)
                            {
                                S_.GetMemoryClockTarget(GPUIndex).GetWant(i).Requested = S_.GetMemoryClockTarget(GPUIndex).GetWant(i).Default;
                            }
                        }
                    }
                    if (!S_.GetCoreVoltageTarget(GPUIndex).AtDefault())
                    {
                        for (int i = 0; i < PerformanceLevels_[GPUIndex]; i++)
                        {
                            if (S_.GetCoreVoltageTarget(GPUIndex).Usability.Accessible != Privilege.Unchangable)
                            {
                                S_.GetCoreVoltageTarget(GPUIndex).GetWant(i).Requested = S_.GetCoreVoltageTarget(GPUIndex).GetWant(i).Default;
                            }
                        }
                    }
                    if (!S_.GetMemoryVoltageTarget(GPUIndex).AtDefault())
                    {
                        for (int i = 0; i < PerformanceLevels_[GPUIndex]; i++)
                        {
                            if (S_.GetMemoryVoltageTarget(GPUIndex).Usability.Accessible != Privilege.Unchangable)
                            {
                                S_.GetMemoryVoltageTarget(GPUIndex).GetWant(i).Requested = S_.GetMemoryVoltageTarget(GPUIndex).GetWant(i).Default;
                            }
                        }
                    }
                    // Single-valued settings (fan, test-once and auto-tune) are reset only when
                    // accessible and not already at default. Settings that already match their
                    // defaults are left untouched and never get a fresh request.
                    if (S_.GetFanSpeedPercentTarget(GPUIndex).Usability.Accessible != Privilege.Unchangable && !S_.GetFanSpeedPercentTarget(GPUIndex).AtDefault())
                    {
                        S_.GetFanSpeedPercentTarget(GPUIndex).Want.Requested = S_.GetFanSpeedPercentTarget(GPUIndex).Want.Default;
                    }
                    if (S_.GetFanSpeedRPMTarget(GPUIndex).Usability.Accessible != Privilege.Unchangable && !S_.GetFanSpeedRPMTarget(GPUIndex).AtDefault())
                    {
                        S_.GetFanSpeedRPMTarget(GPUIndex).Want.Requested = S_.GetFanSpeedRPMTarget(GPUIndex).Want.Default;
                    }
                    if (S_.GetFanSpeedProtocol(GPUIndex).Usability.Accessible != Privilege.Unchangable && !S_.GetFanSpeedProtocol(GPUIndex).AtDefault())
                    {
                        S_.GetFanSpeedProtocol(GPUIndex).Want.Requested = S_.GetFanSpeedProtocol(GPUIndex).Want.Default;
                    }
                    if (S_.GetFanSpeedAlgorithm(GPUIndex).Usability.Accessible != Privilege.Unchangable && !S_.GetFanSpeedAlgorithm(GPUIndex).AtDefault())
                    {
                        S_.GetFanSpeedAlgorithm(GPUIndex).Want.Requested = S_.GetFanSpeedAlgorithm(GPUIndex).Want.Default;
                    }
                    if (S_.GetTestOnceRequest(GPUIndex).Usability.Accessible != Privilege.Unchangable && !S_.GetTestOnceRequest(GPUIndex).AtDefault())
                    {
                        S_.GetTestOnceRequest(GPUIndex).Want.Requested = S_.GetTestOnceRequest(GPUIndex).Want.Default;
                    }
                    if (S_.GetTestOnceResults(GPUIndex).Usability.Accessible != Privilege.Unchangable && !S_.GetTestOnceResults(GPUIndex).AtDefault())
                    {
                        S_.GetTestOnceResults(GPUIndex).Want.Requested = S_.GetTestOnceResults(GPUIndex).Want.Default;
                    }
                    if (S_.GetAutoTuneRequest(GPUIndex).Usability.Accessible != Privilege.Unchangable && !S_.GetAutoTuneRequest(GPUIndex).AtDefault())
                    {
                        S_.GetAutoTuneRequest(GPUIndex).Want.Requested = S_.GetAutoTuneRequest(GPUIndex).Want.Default;
                    }
                    // The load factor and power control checks test AtDefault on the Want rather
                    // than on the target itself.
                    if (S_.GetLoadFactor(GPUIndex).Usability.Accessible != Privilege.Unchangable && !S_.GetLoadFactor(GPUIndex).Want.AtDefault())
                    {
                        S_.GetLoadFactor(GPUIndex).Want.Requested = S_.LoadFactor.Want.Default;
                    }
                    if (S_.GetPowerControlTarget(GPUIndex).Usability.Accessible != Privilege.Unchangable && !S_.GetPowerControlTarget(GPUIndex).Want.AtDefault())
                    {
                        S_.GetPowerControlTarget(GPUIndex).Want.Requested = S_.GetPowerControlTarget(GPUIndex).Want.Default;
                    }
                }

                // Settings shared by all GPUs are reset after the per-GPU loop, under the same
                // accessible-and-not-default rule.
                if (S_.OverclockEnabled.Usability.Accessible != Privilege.Unchangable && !S_.OverclockEnabled.Want.AtDefault())
                {
                    S_.OverclockEnabled.Want.Requested = S_.OverclockEnabled.Want.Default;
                }
                if (S_.AutoTuneAbort.Usability.Accessible != Privilege.Unchangable && !S_.AutoTuneAbort.Want.AtDefault())
                {
                    S_.AutoTuneAbort.Want.Requested = S_.AutoTuneAbort.Want.Default;
                }
                if (S_.AutoTuneResume.Usability.Accessible != Privilege.Unchangable && !S_.AutoTuneResume.Want.AtDefault())
                {
                    S_.AutoTuneResume.Want.Requested = S_.AutoTuneResume.Want.Default;
                }
                if (S_.AutoTuneResult.Usability.Accessible != Privilege.Unchangable && !S_.AutoTuneResult.Want.AtDefault())
                {
                    S_.AutoTuneResult.Want.Requested = S_.AutoTuneResult.Want.Default;
                }
                if (S_.PollingRate.Usability.Accessible != Privilege.Unchangable && !S_.PollingRate.Want.AtDefault())
                {
                    S_.PollingRate.Want.Requested = S_.PollingRate.Want.Default;
                }

                // All new Requested values are pushed in one apply. Because the call names base,
                // the base class implementation runs even if this class overrides DoApply.
                base.DoApply();
            }
        }

        /// <summary>
        /// Returns a new SOverDrive5 constructed from S_, unlike DoRealGet, which hands back S_
        /// itself. The cast throws InvalidCastException if S_ is not an SOverDrive5.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SOverDrive5((SOverDrive5)S_);
        }

        protected sealed override SCCAA DoRealGet()
        {
            return S_;
        }

        /// <summary>
        /// When cousinable, this scans the caste's adapter list and returns the first aspect with
        /// this name on an active adapter other than this aspect's own. It returns null if no
        /// adapter qualifies. When not cousinable, the lookup is left to the base class, which is
        /// also the only place iGraphicsAdapter is used.
        /// </summary>
        protected override RT_GraphicsAspect FindCousinAspect(string name, HAdapter hAdapter, IGraphicsAdapter iGraphicsAdapter, bool cousinable)
        {
            RT_GraphicsAspect CousinAspect = null;
            if (cousinable)
            {
                List<HAdapter> CousinList = hAdapter.Caste.AdapterList;
                for (int i = 0; i < CousinList.Count; i++)
                {
                    RTAdapter CousinAdapter = CousinList[i] as RTAdapter;
                    // Comparing indexes excludes this aspect's own adapter. Because of the break
                    // below, list order decides which cousin is chosen when several match.
                    if (CousinAdapter.SAdapter.Active && (CousinAdapter.SAdapter.Index != Adapter.SAdapter.Index) && IsOD5Adapter(Adapter))
                    {
                        RT_GraphicsAspect RT = CousinAdapter.GetRTAspect(name) as RT_GraphicsAspect;
                        if (RT != null)
                        {
                            CousinAspect = RT;
                            break;
                        }
                    }
                }
            }
            else
            {
                CousinAspect = base.FindCousinAspect(name, hAdapter, iGraphicsAdapter, cousinable);
            }

            return CousinAspect;
        }

        /// <summary>
        /// Asks the driver interface, fetched from G, whether the adapter supports
        /// OVERDRIVE_FEATUREID. With NullDriver set, no query is made and the result stays false.
        /// </summary>
        private bool IsOD5Adapter(HAdapter adapter)
        {
            bool isOD5Adapter = false;

            // Gaining access to the const interface 
            IDEMPMOverdrive5Settings_0703 iDEMOverDrive5 = null;
            // The interface is looked up by the full type name string produced by
            // typeof(...).ToString(), so the registered key must match that namespace-qualified
            // name.
            iDEMOverDrive5 = G.GetIDEMI(typeof(IDEMPMOverdrive5Settings_0703).ToString()) as IDEMPMOverdrive5Settings_0703;
            if (iDEMOverDrive5 == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iDEMOverDrive5");
                return false;
            }

            if (this.NullDriver == false)
            {
                iDEMOverDrive5.GetOD5FeatureSettings(adapter.SAdapter.Index, adapter.SAdapter.UDID, RT_OverDrive5.OVERDRIVE_FEATUREID, ref isOD5Adapter);
            }

            return isOD5Adapter;
        }


        // called when system resume from sleep/hibernate
        protected override void DoReconstruct()
        {
            // Inactive adapters skip all of this, including clearing isSuspended_, the power
            // status check and re-registering the driver event.
            if (Adapter.SAdapter.Active)
            {
                // 0n0 - if MVPU states are changed in sleep/hibernate mode, re-apply corresponding OD5 settings
                if (IsMVPUStateChanged())
                {
                    privateApply(true);
                }
                else
                {
                    DoRefresh();
                }
                if (isSuspended_)
                {
                    isSuspended_ = false;
                }
                // 0n1 - re-determine the adapter state in case of suspended status changed
                HandlePowerStatusChange(false, false);
                // 0n2 Restart OD5 on system resume
                ReRegisterGraphicsDriverEvent();
            }
        }

        protected override void DoDestroy()
        {
            UnRegisterPowerBroadcast();
            UnRegisterGraphicsDriverEvent();

            // The field is nulled after Dispose, so a repeated destroy finds null and does not
            // dispose the timer a second time.
            if (RefreshTimer_ != null)
            {
                RefreshTimer_.Dispose();
                RefreshTimer_ = null;
            }

            // The LKG key is left in place whenever ResumeNeed_ is true and is deleted otherwise.
            if (this.ResumeNeed_ == false)
            {
                DeleteLKGKey();
            }

            // The thread is aborted only if it was created and is still running. The test engine
            // is then killed either way.
            if (autoTuneTestThread_ != null && autoTuneTestThread_.IsAlive)
            {
                autoTuneTestThread_.Abort();
            }
            ForceToKillTestEngineer();

            // The driver and caste interface references are dropped only after the steps above,
            // which run while they are still set. Destroyed_ is set last.
            this.IDEMDriverSetting_ = null;
            this.IDEMOverDrive5_ = null;
            this.IGraphicsCaste_ = null;
            this.IDEMMVPU_ = null;
            this.RTCaste_ = null;

            Destroyed_ = true;
        } // END void DoDestroy()

        /// <summary>
        /// Resets state shared by every instance: the static isAutoTuneTesting_ and resumeStarted_
        /// flags and SStatic_. After it runs, DoFactory is no longer blocked by a stale auto-tune
        /// flag.
        /// </summary>
        public static void Cleanup()
        {
            isAutoTuneTesting_ = false;
            resumeStarted_ = false;

            SStatic_ = null;
        }
        #endregion

        #region  'Overrides'
        /// <summary>
        /// Marks S_ as changed and replaces SAspect with a new object from DoGet. The "as" cast
        /// leaves SAspect null if DoGet returns something other than an SAspect.
        /// </summary>
        protected override void DoPreNotify()
        {
            S_.NoteChange();
            SAspect = DoGet() as SAspect;
        }

        /// <summary>
        /// Together with RemoveLastNotifyValueChanges, this brackets polling: polling starts with
        /// the first value-change registration and stops with the last.
        /// </summary>
        protected override void AddFirstNotifyValueChanges()
        {
            StartPolling();
        }

        protected override void RemoveLastNotifyValueChanges()
        {
            StopPolling();
            // Removing the last registration also kills the test engine, not only the polling.
            ForceToKillTestEngineer();
        }
        #endregion

        #region 'Tools'
        /// <summary>
        /// Counts OverDrive5 GPUs, treating an adapter and its cousins as one GPU, and fills every
        /// out collection keyed or ordered by that GPU index. GetOverDrive5Support is evaluated
        /// before the used-adapter check, so the driver is queried for every adapter, including
        /// cousins already claimed. Example: adapter 0 supports OD5 and has cousin 1, which is
        /// active. The group becomes [1, 0], and GPUAdapterIndexes gets 1. Adapter 1 is later
        /// skipped as already used.
        /// </summary>
        private int GetNumberOfGPU(out int[] GPUPerformanceLevels, out List<string> GPUUDID, out List<int> GPUAdapterIndexes, out Dictionary<int, List<int>> GPUCousin,
                                   out Dictionary<int, bool> GPUAllMemoryClockSameAndIsGDDR5)
        {
            int GPUCount = 0;
            SAdapter[] AllAdapters = IGraphicsCaste_.GetSAdapters();
            GPUCousin = new Dictionary<int, List<int>>();
            GPUUDID = new List<string>();
            GPUAdapterIndexes = new List<int>();
            Dictionary<int, bool> bTempGPUOD5 = new Dictionary<int, bool>();
            GPUAllMemoryClockSameAndIsGDDR5 = new Dictionary<int, bool>();
            // Serves as a set of adapter indexes already claimed by a GPU; the stored value 0
            // carries no meaning.
            Dictionary<int, int> bUsedAdapters = new Dictionary<int, int>();

            foreach (SAdapter adapterInfo in AllAdapters)
            {
                if (GetOverDrive5Support(adapterInfo.UDID) == true && bUsedAdapters.ContainsKey(adapterInfo.Index) == false)
                {
                    List<int> cousinsCaste = new List<int>();
                    IGraphicsCaste_.GetAllCousins(adapterInfo.Index, out cousinsCaste);
                    cousinsCaste.Add(adapterInfo.Index);
                    int activeAdapterIndex = adapterInfo.Index;
                    // Every group member is marked used so it cannot start a second GPU. The last
                    // active member wins as the representative; the adapter's own index is the
                    // fallback when none is active.
                    foreach (int adapterIndex in cousinsCaste)
                    {
                        bUsedAdapters[adapterIndex] = 0;
                        SGraphicsAdapter cousin = ((ICaste)IGraphicsCaste).GetSAdapter(adapterIndex) as SGraphicsAdapter;
                        if (cousin != null && cousin.Active == true)
                        {
                            activeAdapterIndex = cousin.Index;
                        }
                    }
                    GPUCousin[GPUCount] = cousinsCaste;
                    GPUUDID.Add(adapterInfo.UDID);
                    SGraphicsAdapter curAdp = adapterInfo as SGraphicsAdapter;
                    if (curAdp != null && curAdp.MemoryType != null)
                    {
                        // GDDR5 is detected by a case-insensitive comparison of MemoryType. A
                        // missing adapter type or memory type counts as not GDDR5.
                        bTempGPUOD5[GPUCount] = curAdp.MemoryType.Equals(GDDR5_MEMORY_TYPE, StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        bTempGPUOD5[GPUCount] = false;
                    }

                    GPUAdapterIndexes.Add(activeAdapterIndex);
                    GPUCount++;
                }
            }

            // In this second pass, each GPU's parameters are queried using this aspect's own
            // adapter index plus that GPU's UDID. The pass is driven by GPUUDID, whose order
            // matches the GPU indexes assigned above.
            GPUPerformanceLevels = new int[GPUCount];
            for (int i = 0; i < GPUUDID.Count; i++)
            {
                ODParameters odPara = new ODParameters();
                List<ODPerformanceLevel> defaultPerformanceLevels = new List<ODPerformanceLevel>();
                List<ODPerformanceLevel> currentPerformanceLevels = new List<ODPerformanceLevel>();
                bool overdriveNDesupport = false;

                int status = 0;
                if (NullDriver == false)
                {
                    status = IDEMOverDrive5_.GetOD5ParameterInfo(Adapter.SAdapter.Index, GPUUDID[i], ref odPara, out defaultPerformanceLevels, out currentPerformanceLevels, ref overdriveNDesupport);
                }
                else
                {
                    status = GetOD5ParameterInfo(Adapter.SAdapter.Index, GPUUDID[i], ref odPara, out defaultPerformanceLevels, out currentPerformanceLevels, ref overdriveNDesupport);
                }
                // On success, the level count comes from the default levels. If the call fails or
                // either list is null, the count is 0 and the flag is false.
                if (status == 0 && defaultPerformanceLevels != null && currentPerformanceLevels != null)
                {
                    GPUPerformanceLevels[i] = defaultPerformanceLevels.Count;
                    bool memClocksMixed = false;
                    // With 3 levels, levels 0 and 1 are each compared with level 2. Memory clocks
                    // of 150, 1000, 1000 give mixed = true, while 1000, 1000, 1000 keeps mixed =
                    // false.
                    for (int j = 0; j < currentPerformanceLevels.Count - 1; j++)
                    {
                        //2D state is lower state, we need to use the last one because engine clock is not stable
                        if (currentPerformanceLevels[j].MemoryClock != currentPerformanceLevels[defaultPerformanceLevels.Count - 1].MemoryClock)
                        {
                            memClocksMixed = true;
                            break;
                        }
                    }
                    // All three conditions must hold. A GDDR5 GPU with one performance level is
                    // always false here, since the level count must be greater than 1.
                    GPUAllMemoryClockSameAndIsGDDR5[i] = bTempGPUOD5[i] && memClocksMixed == false && defaultPerformanceLevels.Count > 1;

                }
                else
                {
                    GPUPerformanceLevels[i] = 0;
                    GPUAllMemoryClockSameAndIsGDDR5[i] = false;
                }

                // check whether it's dual mode
                if (ADL.ADL.ADL_Adapter_DriverSettings_Get != null)
                {
                    StringBuilder driverStrBuilder = new StringBuilder("PP_EnableDualACTemplateForOD");
                    StringBuilder outBuilder = new StringBuilder();
                    int result = ADL.ADL.ADL_Adapter_DriverSettings_Get(GPUAdapterIndexes[i], driverStrBuilder, 1, 4, 4, outBuilder);
                    // A single-character reply whose character code is 1 forces the flag to true,
                    // overriding the memory-clock result above.
                    if (result == 0 && outBuilder.Length == 1 && outBuilder[0] == 1)
                    {
                        GPUAllMemoryClockSameAndIsGDDR5[i] = true;
                    }
                }

            }
            return GPUCount;
        }

        /// <summary>
        /// Returns the first GPU whose cousin group contains the adapter. An adapter found in no
        /// group also yields 0, which cannot be told apart from GPU 0.
        /// </summary>
        private int GetGPUIndexOfTheAdapter(int adapterIndex)
        {
            int gpuIndex = 0;
            foreach (KeyValuePair<int, List<int>> kvp in GPUCousin_)
            {
                if (kvp.Value.Contains(adapterIndex))
                {
                    gpuIndex = kvp.Key;
                    break;
                }
            }

            return gpuIndex;
        }

        /// <summary>
        /// Returns the group's first entry, which is the first cousin reported by the caste, or the
        /// adapter itself when it has no cousins. This may differ from the representative index
        /// chosen in GetNumberOfGPU. The result is -1 when the map is null or empty, lacks the key,
        /// or holds an empty group.
        /// </summary>
        private int GetOneAdapterIndexOfTheGPU(int GPUIndex)
        {
            int adapterIndex = -1;
            if (GPUCousin_ != null && GPUCousin_.Count > 0 && GPUCousin_.ContainsKey(GPUIndex) && GPUCousin_[GPUIndex].Count > 0)
            {
                adapterIndex = GPUCousin_[GPUIndex][0];
            }
            return adapterIndex;
        }

        /// <summary>
        /// Reads the temperature for one GPU; UDID_ and TemperatureListNow_ must both have an entry
        /// at GPUIDInput. Feature support for the temperature list is set from the status on every
        /// call. The driver status is returned, with 0 meaning success.
        /// </summary>
        private int GetTemperatureFromDriver(int GPUIDInput)
        {
            int status = 0;
            int curTempInput = 0;
            int tempOffsetInput = 0;

            if (this.NullDriver == false)
            {
                status = IDEMOverDrive5_.GetOD5TemperatureAndOffset(Adapter.SAdapter.Index, UDID_[GPUIDInput], ref curTempInput, ref tempOffsetInput);
            }
            else
            {
                status = GetOD5TemperatureAndOffset(Adapter.SAdapter.Index, UDID_[GPUIDInput], ref curTempInput, ref tempOffsetInput);
            }
            if (status == 0)
            {
                SetFeatureSupport(GPUIDInput, OverDriveFeatureID.TemperatureList, true);

                // The stored value is the reading plus its offset; for example, 60 plus an offset
                // of 5 gives 65.
                int curTempWOffset = curTempInput + tempOffsetInput;
                // The value is written and HasChanges marked dirty only when the sum differs, so
                // an unchanged temperature produces no change notification.
                if (TemperatureListNow_[GPUIDInput].Value.Value != curTempWOffset)
                {
                    TemperatureListNow_[GPUIDInput].SetValue(curTempWOffset);
                    HasChanges.Dirty = true;
                }
            }
            else
            {
                SetFeatureSupport(GPUIDInput, OverDriveFeatureID.TemperatureList, false);
            }
            return status;
        }

        /// <summary>
        /// The answer comes only through the ref flag, which starts false; the call's return value
        /// is not used. A query that never sets the flag therefore reads as unsupported.
        /// </summary>
        private bool GetOverDrive5Support(string UDIDInput)
        {
            bool OD5IsSupported = false;
            if (NullDriver == false)
            {
                IDEMOverDrive5_.GetOD5FeatureSettings(Adapter.SAdapter.Index, UDIDInput, RT_OverDrive5.OVERDRIVE_FEATUREID, ref OD5IsSupported);
            }
            else
            {
                GetOD5FeatureSettings(Adapter.SAdapter.Index, UDIDInput, RT_OverDrive5.OVERDRIVE_FEATUREID, ref OD5IsSupported);
            }


            return OD5IsSupported;
        }

        /// <summary>
        /// Acts only on the first refresh. Both values come from settings under Runtime, the caste
        /// name and the aspect name.
        /// </summary>
        private void GetOverclockEnabledFromRegistry()
        {
            if (firstRefresh)
            {
                string[] GPUSubLayer = { "Runtime", SGraphicsCaste.CasteName, SOverDrive5.AspectName };

                // The default is read from the key with "_DEF" appended, and any value that
                // Services.FALSE does not treat as false counts as enabled.
                bool overclockEnabledDefault = !Services.FALSE(Settings.ReadSetting(GPUSubLayer, RT_OverDrive5.OverclockEnabled + "_DEF"));
                OverclockEnabledD_.SetValue(overclockEnabledDefault);

                string overclockEnabledStr = Settings.ReadSetting(GPUSubLayer, RT_OverDrive5.OverclockEnabled);
                // A missing or empty stored value falls back to the default just read, so the
                // current and default values match.
                if (overclockEnabledStr == null || overclockEnabledStr.Length == 0)
                {
                    OverclockEnabledC_.SetValue(overclockEnabledDefault);
                    return;
                }

                OverclockEnabledC_.SetValue(!Services.FALSE(overclockEnabledStr));
            }
        }
        #endregion
    }
}
