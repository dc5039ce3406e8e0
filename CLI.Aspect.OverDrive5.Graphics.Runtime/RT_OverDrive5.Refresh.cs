/*
 * Refreshes the OverDrive5 aspect and moves settings between the per-GPU `Want` objects under `S_`
 * and the `C_` value lists. DoRefresh reads the overclock state from the registry, then reads
 * driver data for each GPU, then refreshes the adapter list, the test-tool availability, MVPU
 * information and the non-driver parameters, and ends with DoCancel. SaveCurrentToClient copies
 * each `Current` want into `Client`, and RestoreClientToCurrent pushes those `Client` values back
 * into the `C_` lists, so a save must come before a restore for the restore to carry meaningful
 * values. The two `CNotEqualsR` helpers decide whether fan-speed or power-control settings still
 * differ from what was requested.
 */
using System;
using System.IO;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    #region RT_OverDrive5
    internal sealed partial class RT_OverDrive5 : Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect
    {       
        #region Fan speed setting changes

        #region FanSpeedDataCNotEqualsR
        /// <summary>
        /// Checks if the fan speed data in the client matches the current with regards to OverDrive5.
        /// </summary>
        ///<param name="GPUIndexInput">The index of the GPU.</param>
        /// <returns>True if the fan speed data in the client does not match the current with regards to OverDrive5.</returns>
        private bool FanSpeedDataCNotEqualsR(int GPUIndexInput)
        {
            // `beenHandled` starts true and the method returns its negation, so any branch that
            // clears it makes the result true. If the overclock or unlock value in the `C_` lists
            // differs from the requested one, the result is true. With overclock requested, the
            // result is true if any of the four fan targets is unapplied. With overclock not
            // requested, a non-default fan algorithm gives true. Otherwise the result is false.
            Boolean beenHandled = true;
            if (OverclockEnabledC_.Value.Value != S_.OverclockEnabled.Want.Requested ||      //"if" requests, "else if" allows
                UnlockedC_.Value.Value != S_.Unlocked.Want.Requested)
            {
                beenHandled = false;
            }
            else if (S_.OverclockEnabled.Want.Requested)
            {
                if (S_.GetFanSpeedPercentTarget(GPUIndexInput).UnApplied() ||
                    S_.GetFanSpeedRPMTarget(GPUIndexInput).UnApplied() ||
                    S_.GetFanSpeedAlgorithm(GPUIndexInput).UnApplied() ||
                    S_.GetFanSpeedProtocol(GPUIndexInput).UnApplied())
                    
                {
                    beenHandled = false;
                }
            }
            else if (!S_.GetFanSpeedAlgorithm(GPUIndexInput).AtDefault())
            {
                beenHandled = false;
            }
            else
            {
                // This is the only branch with a side effect. When overclock is not requested and
                // the fan algorithm is at its default, the `C_` entry for this GPU is reset from
                // the matching `FSCListD_` value before false is returned.
                FSCListC_[GPUIndexInput].SetValue(FSCListD_[GPUIndexInput].Value.Value);
            }
            return (!beenHandled);
        }
        #endregion

        #region PowerControlDataCNotEqualsR
        /// <summary>
        /// Checks if the power control data in the client matches the current with regards to OverDrive5.
        /// </summary>
        ///<param name="GPUIndexInput">The index of the GPU.</param>
        /// <returns>True if the power control data in the client does not match the current with regards to OverDrive5.</returns>
        private bool PowerControlDataCNotEqualsR(int GPUIndexInput)
        {
            // Same decision order as the fan-speed check, but only the power-control target is
            // tested, and the all-clear path changes no state.
            Boolean beenHandled = true;
            if (OverclockEnabledC_.Value.Value != S_.OverclockEnabled.Want.Requested ||      //"if" requests, "else if" allows
                UnlockedC_.Value.Value != S_.Unlocked.Want.Requested)
            {
                beenHandled = false;
            }
            else if (S_.OverclockEnabled.Want.Requested)
            {
                if (S_.GetPowerControlTarget(GPUIndexInput).UnApplied())
                {
                    beenHandled = false;
                }
            }
            else if (!S_.GetPowerControlTarget(GPUIndexInput).AtDefault())
            {
                beenHandled = false;
            }
            return (!beenHandled);
        }
        #endregion

        #endregion        

        #region Save current values to client
        /// <summary>
        /// Save current values to client.
        /// </summary>
        private void SaveCurrentToClient()
        {
            #region For GPU target
            // Each GPU copies its `Current` wants into `Client`, so that RestoreClientToCurrent
            // can later push them back. `PerformanceLevels_` needs an entry for every index below
            // `NumberOfGPUs_`.
            for (int GPUIndex = 0; GPUIndex < NumberOfGPUs_; GPUIndex++)
            {                
                #region overdrive
                int profileIndex;
                // The per-profile loop runs once per performance level of this GPU. With 3 levels,
                // profiles 0, 1 and 2 are saved for core clock, memory clock and core voltage.
                for (profileIndex = 0; profileIndex < PerformanceLevels_[GPUIndex]; profileIndex++)
                {
                    S_.GetCoreClockTarget(GPUIndex).GetWant(profileIndex).Client = S_.GetCoreClockTarget(GPUIndex).GetWant(profileIndex).Current;
                    S_.GetMemoryClockTarget(GPUIndex).GetWant(profileIndex).Client = S_.GetMemoryClockTarget(GPUIndex).GetWant(profileIndex).Current;
                    S_.GetCoreVoltageTarget(GPUIndex).GetWant(profileIndex).Client = S_.GetCoreVoltageTarget(GPUIndex).GetWant(profileIndex).Current;
                }
                #endregion

                #region fan-speed
                // Fan targets, protocol and algorithm are saved per GPU, not per profile.
                S_.GetFanSpeedPercentTarget(GPUIndex).Want.Client = S_.GetFanSpeedPercentTarget(GPUIndex).Want.Current;
                S_.GetFanSpeedRPMTarget(GPUIndex).Want.Client = S_.GetFanSpeedRPMTarget(GPUIndex).Want.Current;

                S_.GetFanSpeedProtocol(GPUIndex).Want.Client = S_.GetFanSpeedProtocol(GPUIndex).Want.Current;
                S_.GetFanSpeedAlgorithm(GPUIndex).Want.Client = S_.GetFanSpeedAlgorithm(GPUIndex).Want.Current;
                #endregion

                #region test
                // The auto-tune request and the test-once request and results are saved so that
                // they survive a restore as well.
                S_.GetAutoTuneRequest(GPUIndex).Want.Client = S_.GetAutoTuneRequest(GPUIndex).Want.Current;
                S_.GetTestOnceRequest(GPUIndex).Want.Client = S_.GetTestOnceRequest(GPUIndex).Want.Current;
                S_.GetTestOnceResults(GPUIndex).Want.Client = S_.GetTestOnceResults(GPUIndex).Want.Current;
                #endregion

                #region load
                S_.GetLoadFactor(GPUIndex).Want.Client = S_.GetLoadFactor(GPUIndex).Want.Current;
                #endregion

            }
            #endregion

            #region For non- GPU target

            #region last oc config
            // Settings not tied to a GPU are saved once, after the per-GPU loop.
            S_.PollingRate.Want.Client = S_.PollingRate.Want.Current;
            #endregion

            #region test
            S_.AutoTuneAbort.Want.Client = S_.AutoTuneAbort.Want.Current;
            S_.AutoTuneResume.Want.Client = S_.AutoTuneResume.Want.Current;
            #endregion


            #endregion
        }
        #endregion

        #region Restore values from client to current
        /// <summary>
        /// Restore values from client to current.
        /// </summary>
        private void RestoreClientToCurrent()
        {
            #region For GPU
            // Pushes the saved `Client` values into the `C_` lists through SetValue, GPU by GPU.
            // It mirrors SaveCurrentToClient, so the values restored are the ones captured by the
            // last save.
            for (int GPUIndex = 0; GPUIndex < NumberOfGPUs_; GPUIndex++)
            {                
                #region overdrive
                int profileIndex;
                for (profileIndex = 0; profileIndex < PerformanceLevels_[GPUIndex]; profileIndex++)
                {
                    // The inner lists are indexed by profile. Each `...ListListC_[GPUIndex]` must
                    // hold at least `PerformanceLevels_[GPUIndex]` entries.
                    CCTListListC_[GPUIndex][profileIndex].SetValue(S_.GetCoreClockTarget(GPUIndex).GetWant(profileIndex).Client);
                    MCTListListC_[GPUIndex][profileIndex].SetValue(S_.GetMemoryClockTarget(GPUIndex).GetWant(profileIndex).Client);
                    CVTListListC_[GPUIndex][profileIndex].SetValue(S_.GetCoreVoltageTarget(GPUIndex).GetWant(profileIndex).Client);
                }
                #endregion

                #region fan-speed
                // The RPM target is set before the percent target, then the algorithm and
                // protocol.
                FSRTListC_[GPUIndex].SetValue(S_.GetFanSpeedRPMTarget(GPUIndex).Want.Client);
                FSPTListC_[GPUIndex].SetValue(S_.GetFanSpeedPercentTarget(GPUIndex).Want.Client);

                FSCListC_[GPUIndex].SetValue(S_.GetFanSpeedAlgorithm(GPUIndex).Want.Client);
                FSPListC_[GPUIndex].SetValue(S_.GetFanSpeedProtocol(GPUIndex).Want.Client);
                #endregion

                #region load
                LoadListC_[GPUIndex].SetValue(S_.GetLoadFactor(GPUIndex).Want.Current);
                #endregion

                #region test
                AutoTuneListC_[GPUIndex].SetValue(S_.GetAutoTuneRequest(GPUIndex).Want.Client);
                TestOnceListC_[GPUIndex].SetValue(S_.GetTestOnceRequest(GPUIndex).Want.Client);
                TestResultListC_[GPUIndex].SetValue(S_.GetTestOnceResults(GPUIndex).Want.Client);

                // Called after all of this GPU's values have been set, so it sees the restored
                // profile values.
                UpdateMaxMinofLevel(GPUIndex);

                #endregion
            }
            #endregion

            #region For non- GPU
            // The abort, resume and polling-rate values are restored once for all GPUs, after the
            // loop.
            AutoTuneAbortC_.SetValue(S_.AutoTuneAbort.Want.Client);
            AutoTuneResumeC_.SetValue(S_.AutoTuneResume.Want.Client);
            PollingRateC_.SetValue(S_.PollingRate.Want.Client);
            #endregion
            
        }
        #endregion

        #region Handle interactions with driver

        #region DoRefresh
        /// <summary>
        /// Refresh routine for OverDrive5.
        /// </summary>
        protected override void DoRefresh()
        {
            #region Enable OverDriver
            // The overclock state from the registry is read before any per-GPU driver data.
            GetOverclockEnabledFromRegistry();
            #endregion

            #region read fan speed
            int GPUIndex;
            for (GPUIndex = 0; GPUIndex < NumberOfGPUs_; GPUIndex++)
            {
                // `GetOneAdapterIndexOfTheGPU` is called again for each read rather than cached,
                // so every driver query in this loop gets the adapter index directly.
                GetPerformanceDataFromDriver(GPUIndex, GetOneAdapterIndexOfTheGPU(GPUIndex));
                GetPowerControlDataFromDriver(GPUIndex, GetOneAdapterIndexOfTheGPU(GPUIndex));

                GetActivityDataFromDriver(GPUIndex, GetOneAdapterIndexOfTheGPU(GPUIndex));
                GetTemperatureFromDriver(GPUIndex, GetOneAdapterIndexOfTheGPU(GPUIndex));
                GetFanSpeedDataFromDriver(GPUIndex, GetOneAdapterIndexOfTheGPU(GPUIndex), false);
                // the target temperature and maximum fan speed too, as the driver event's refresh reads them
                bool isFuzzyController = GetFuzzyControllerCaps(GetOneAdapterIndexOfTheGPU(GPUIndex));
                // The fuzzy-controller capability is fetched once per GPU and passed to both the
                // target-temperature read and the maximum-fan-speed read.
                GetTargetTemperatureDataFromDriver(GPUIndex, GetOneAdapterIndexOfTheGPU(GPUIndex), isFuzzyController);
                GetMaxFanSpeedDataFromDriver(GPUIndex, GetOneAdapterIndexOfTheGPU(GPUIndex), isFuzzyController);
            }
            #endregion

            #region Primary / Seconday_Adapter
            RefreshPrimaryAndSecondayAdapters();
            #endregion

            #region Test Tools
            // Passing false lets this call also set AutoTuneResume availability.
            // RefreshNonDriverParameters runs later through CheckIfNeedResume and sets
            // AutoTuneResume again, so the final resume availability comes from that later call.
            RefreshTestToolsAvailable(false);            
            #endregion

            #region MVPU Information
            RefreshMVPUInfoIfNeeded();
            #endregion

            #region Nondriver paramtore
            RefreshNonDriverParameters();
            #endregion

            // DoCancel is the last step, after every value has been refreshed.
            DoCancel();
        }

        private void RefreshPrimaryAndSecondayAdapters()
        {
            // Assigns the entries of `GPUAdapters_` in order to `PrimarysListC_`. Entries past
            // `NumberOfGPUs_` are iterated but ignored. For example, 3 adapters and 2 GPUs fill
            // slots 0 and 1, and the third adapter is dropped.
            int GPUIndex = 0;
            foreach (int primaryAdapter in GPUAdapters_)
            {
                if (GPUIndex < NumberOfGPUs_)
                {
                    PrimarysListC_[GPUIndex].SetValue(primaryAdapter);
                    GPUIndex++;
                }
            }
        }

        /// <summary>
        /// This method refresh the setting of the test tools
        /// Since the setting should not be changed during the Auto-tune/Test-once,
        /// provide the switch to set whether to refresh the AutoTuneResume.
        /// </summary>
        /// <param name="skipAutoTuneResume">Set true if you don't want to refresh the 
        /// AutoTuneResume, otherwise set false.
        /// </param>
        private void RefreshTestToolsAvailable(bool skipAutoTuneResume)
        {
            // STE setting check
            // Check if STE and STECLI are available and generate final STE & STECLI setting
            bool hasRegKey = false;
            // Both tool paths are read from the same settings location, under different keys.
            string[] RegKeyStrings = new string[] { "Graphics", "OverDrive5" };
            string STEReadable = Settings.ReadSetting(RegKeyStrings, STEEngineRegKey);
            string STECLIReadable = Settings.ReadSetting(RegKeyStrings, STCLIRegKey);

            // Both registry values must be non-null and non-empty, and both files must exist. If
            // the values are set but either file is missing, the tools count as absent and the
            // system-directory fallback is not tried.
            if (STEReadable != null && STECLIReadable != null &&
                STEReadable != string.Empty && STECLIReadable != string.Empty)
            {
                // registry key exist
                if (File.Exists(STEReadable) && File.Exists(STECLIReadable))
                {
                    hasRegKey = true;
                    STEFileName = STEReadable;
                    STCLIFileName = STECLIReadable;
                }
                else
                {
                    hasRegKey = false;
                }

            }
            // registry key is not set, use default path
            else if (File.Exists(Environment.SystemDirectory + "\\" + STEEngineName)
                && File.Exists(Environment.SystemDirectory + "\\" + STCLIName))
            {
                hasRegKey = true;
                // The default paths are the system directory joined with the tool names.
                // `STEFileName` and `STCLIFileName` are only overwritten when both files are
                // found; otherwise they keep their earlier values.
                STEFileName = Environment.SystemDirectory + "\\" + STEEngineName;
                STCLIFileName = Environment.SystemDirectory + "\\" + STCLIName;
            }
            else
            {
                hasRegKey = false;
            }

            // The test tools are offered only when AC power is connected and both executables were
            // located.
            bool feature_available = isACConnected_ && hasRegKey;

            // The same availability flag is applied to each test-tool feature of every GPU.
            for (int GPUIndex = 0; GPUIndex < NumberOfGPUs_; GPUIndex++)
            {
                SetFeatureAvailable(GPUIndex, OverDriveFeatureID.AutoTuneAbort, feature_available);
                SetFeatureAvailable(GPUIndex, OverDriveFeatureID.AutoTuneList, feature_available);
                SetFeatureAvailable(GPUIndex, OverDriveFeatureID.AutoTuneProgress, feature_available);
                // When `skipAutoTuneResume` is true, the resume feature keeps whatever
                // availability it had before.
                if (!skipAutoTuneResume)
                {
                    SetFeatureAvailable(GPUIndex, OverDriveFeatureID.AutoTuneResume, feature_available);
                }

                SetFeatureAvailable(GPUIndex, OverDriveFeatureID.TestOnceList, feature_available);
                SetFeatureAvailable(GPUIndex, OverDriveFeatureID.TestResultList, feature_available);
            }

        }

        /// <summary>
        /// This method refresh the non-driver parameter 
        /// </summary>
        private void RefreshNonDriverParameters()
        {
            // The resume check runs first because it may set a GPU's auto-tune `Requested` flag to
            // true. The loop below then copies that flag into `AutoTuneListC_`.
            CheckIfNeedResume();
            int GPUIndex;
            for (GPUIndex = 0; GPUIndex < NumberOfGPUs_; GPUIndex++)
            {                             
                // The `Requested` wants are copied here, not the `Client` or `Current` ones.
                TestOnceListC_[GPUIndex].SetValue(S_.GetTestOnceRequest(GPUIndex).Want.Requested);
                TestResultListC_[GPUIndex].SetValue(S_.GetTestOnceResults(GPUIndex).Want.Requested);
                AutoTuneListC_[GPUIndex].SetValue(S_.GetAutoTuneRequest(GPUIndex).Want.Requested);
            }
            #region last oc config            
            AutoTuneAbortC_.SetValue(S_.AutoTuneAbort.Want.Requested);
            #endregion
        }

        /// <summary>
        /// Refresh the "Resume" or not
        /// </summary>
        private void CheckIfNeedResume()
        {
            // While a resume has started, resume is always reported as unavailable and the LKG
            // record is not read.
            if (resumeStarted_ == false)
            {
                // check the registry key
                // A refresh on another thread may set the field again while this one scans.
                LKG lkgSettings = LKGSettings_ = GetLKGKey();
                // Resume is considered only if the LKG record exists. The scan below can still
                // clear this flag.
                ResumeNeed_ = lkgSettings.Exists;
                if (ResumeNeed_)
                {
                    // The scan starts at the GPU recorded as current and stops as soon as
                    // `ResumeNeed_` turns false. GPUs missing from `SelectedGPUList` are skipped.
                    // For example, with CurrentGPU 1, a list {0, 1, 2} and 3 GPUs, GPUs 1 and 2
                    // are checked against list indexes 1 and 2.
                    for (int GPUIndex = lkgSettings.CurrentGPU; GPUIndex < NumberOfGPUs_ && ResumeNeed_; GPUIndex++)
                    {
                        // first, check if it is in the list
                        for (int index = 0; index < lkgSettings.SelectedGPUList.Count; index++)
                        {
                            if (GPUIndex == lkgSettings.SelectedGPUList[index])
                            {
                                // The slave count stays 0 when the GPU has no master, which
                                // `GetMasterGPU` signals with a negative value.
                                int slaveNumber = 0;
                                int masterGPU = S_.GetMasterGPU(GPUIndex);
                                if (masterGPU >= 0)
                                {
                                    slaveNumber = S_.GetSlaveGPUs(masterGPU).Length;
                                }
                                // The MVPU-type, master and slave-count lists are read at the same
                                // index as `SelectedGPUList`, so they must be at least as long.
                                // All three must match the live topology for a resume.
                                if (GetGPUMVPUType(S_, GPUIndex) == lkgSettings.SelectedGPUMVPUTypeList[index] &&
                                    S_.GetMasterGPU(GPUIndex) == lkgSettings.SelectedGPUMasterList[index] &&
                                    slaveNumber == lkgSettings.SelectedGPUMasterNumberSlaveList[index])
                                {
                                    // if it is supposed to resume ..
                                    S_.GetAutoTuneRequest(GPUIndex).Want.Requested = true;
                                    // Only the first matching list entry is used for each GPU.
                                    break;
                                }
                                else
                                {
                                    // A single topology mismatch cancels resume for the whole
                                    // scan. GPUs already marked for auto-tune earlier in the scan
                                    // keep `Requested` set to true.
                                    ResumeNeed_ = false;
                                    break;
                                }
                            }
                        }
                    }

                    // if resume is not possible, reset the needResume
                    SetAutotuneResumeAvailable(ResumeNeed_);
                }
                else
                {
                    // Disable the ResumeAvailable
                    SetAutotuneResumeAvailable(false);                    
                }
            }
            else
            {
                // Disable the ResumeAvailable
                SetAutotuneResumeAvailable(false);            
            }
        }

        /// <summary>
        /// Applies one resume availability value to every GPU, so resume is never offered for some
        /// GPUs and not others.
        /// </summary>
        private void SetAutotuneResumeAvailable(bool available)
        {
            // Set the available to all GPUS
            for (int GPUIndex = 0; GPUIndex < NumberOfGPUs_; GPUIndex++)
            {
                SetFeatureAvailable(GPUIndex, OverDriveFeatureID.AutoTuneResume, available);
            }
        }
        #endregion

        #endregion
    }
    #endregion
}
