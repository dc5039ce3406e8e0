/*
 * Reads Overdrive6 clock, memory and power ranges and their current values from the ADL driver
 * into per-GPU lists. It also polls live clocks and activity for Overdrive5 or Overdrive6 GPUs,
 * writes requested or default clock targets back to the driver, narrows each performance level's
 * min/max range, and rebuilds the master/slave GPU link matrices. Every driver call has a branch
 * that goes to a matching NullDriver_ method when NullDriver is true. Writes use Requested values
 * only when Unlocked and OverclockEnabled are both requested, and Default values otherwise. The
 * methods share notInSyncWithDriver, firstRefresh, GPUCurrentMHzValue and GPUDefaultMHzValue, so a
 * read pass leaves state that later refreshes and writes depend on.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;

using VELVIVEX.LOG.Foundation;

using VELVIVEX;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;

using VELVIVEX.ADL;
using VELVIVEX.ADLQuadVPU;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    #region Runtime IMP

    /// <summary>
    /// BrateVanForPresets(OverDrive 5.x) runtime.
    /// </summary>
    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        /// <summary>
        /// Parse Percentage PerformanceData From Driver.
        /// </summary>
        /// <param name="GPUIDInput"> GPUIDInput </param>
        /// <returns></returns>
        private int ParsePercentagePerformanceData(int GPUIDInput, int adapterIndex, ADLOD6CapabilitiesEx odCapabilities)
        {
            // res starts at -1. If NullDriver is false and the StateEx_Get delegate is null,
            // nothing is read, no range is published, and -1 is returned after ActivityList
            // support is still switched on.
            int res = -1;
            // currentTLUEnabled is never reassigned in this method. Every comparison and SetValue
            // below that uses it therefore works with 0; for example, each core D list entry and
            // PCListD_ receive 0.
            int currentTLUEnabled = 0;
            ADLOD6StateEx odParameters = new ADLOD6StateEx();

            try
            {
                if (NullDriver == false)
                {
                    if (ADL.ADL.ADL_Overdrive6_StateEx_Get != null)
                    {
                        // This one gaming-state read supplies the engine clock percent and the
                        // power control percent used by the core and power sections.
                        res = ADL.ADL.ADL_Overdrive6_StateEx_Get(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_GET, out odParameters);
                    }
                }
                else
                {
                    res = NullDriver_ADL_Overdrive6_StateEx_Get(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_GET, ref odParameters);
                }

                // All three tuning sections depend on this read succeeding. On failure, the method
                // skips straight to enabling ActivityList and returns the error code.
                if (res == ADL.ADL.ADL_SUCCESS)
                {
                    ADLOD6Capabilities odGamingCapabilities = new ADLOD6Capabilities();
                    // The result of this capability read decides below whether core min/max come
                    // from CoreClockRange or from the EngineClockPercent range that was passed in.
                    if (ADL.ADL.ADL_Overdrive6_Capabilities_Get != null)
                    {
                        res = ADL.ADL.ADL_Overdrive6_Capabilities_Get(adapterIndex, ref odGamingCapabilities);
                    }

                    #region Core Tuning
                    // Core Tuning
                    if ((odCapabilities.Capabilities & (int)OD6FeatureCaps.OD6_FEATURE_CAP_SET_CLOCK_SUPPORTED) == (int)OD6FeatureCaps.OD6_FEATURE_CAP_SET_CLOCK_SUPPORTED)
                    {
                        // Support is switched on first. It can be switched back off per level
                        // below if the values fall outside the range.
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.CCAList, true);
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.CCTList, true);

                        // Trace: when the capability read succeeded, min/max come from
                        // CoreClockRange; otherwise they come from the percent range in
                        // odCapabilities. The step always comes from
                        // odCapabilities.EngineClockPercent.
                        if (res == ADL.ADL.ADL_SUCCESS)
                        {
                            CCAListMin_[GPUIDInput].SetValue(odGamingCapabilities.CoreClockRange.Min);
                            CCAListMax_[GPUIDInput].SetValue(odGamingCapabilities.CoreClockRange.Max);
                        }
                        else
                        {
                            CCAListMin_[GPUIDInput].SetValue(odCapabilities.EngineClockPercent.Min);
                            CCAListMax_[GPUIDInput].SetValue(odCapabilities.EngineClockPercent.Max);
                        }
                        CCTListStep_[GPUIDInput].SetValue(odCapabilities.EngineClockPercent.Step);

                        // Configure current and default settings
                        for (int i = 0; i < PerformanceLevels_[GPUIDInput]; i++)
                        {
                            // notInSyncWithDriver acts as a latch. This method only sets it to
                            // true and never clears it, so one mismatch in any level or section
                            // keeps it set.
                            if (notInSyncWithDriver == false)
                            {
                                // check if current driver settings match graphicSetting overclock status
                                // if Overclocking control is disabled or Graphics Configuration panel is in default mode
                                // check to see if intial current driver settings don't match the overclock status
                                // also check to see if the refresh is the intial one
                                // if all true, set notInSyncWithDriver is true.
                                if (!OverclockEnabledC_.Value.Value || !UnlockedC_.Value.Value)
                                {
                                    // Because currentTLUEnabled is 0, a first refresh with
                                    // overclocking disabled or locked flags a mismatch whenever
                                    // the driver reports a nonzero engine clock percent, for
                                    // example 5.
                                    if (firstRefresh && currentTLUEnabled != odParameters.EngineClockPercent)
                                    {
                                        notInSyncWithDriver = true;
                                    }
                                }
                            }
                            // StateEx carries one engine clock percent, so every level's C entry
                            // gets the same value.
                            CCTListListC_[GPUIDInput][i].SetValue(odParameters.EngineClockPercent);
                            CCTListListD_[GPUIDInput][i].SetValue(currentTLUEnabled);
                            CCTListListMin_[GPUIDInput][i].SetValue(odCapabilities.EngineClockPercent.Min);
                            CCTListListMax_[GPUIDInput][i].SetValue(odCapabilities.EngineClockPercent.Max);

                            // Example: min -20, max 20, current 25 gives true, and both core
                            // features are disabled. The default value 0 must also lie within
                            // [min, max].
                            if (IsNotValidRangeData(odCapabilities.EngineClockPercent.Min, odCapabilities.EngineClockPercent.Max,
                                                    odCapabilities.EngineClockPercent.Step,
                                                    odParameters.EngineClockPercent, currentTLUEnabled))
                            {
                                SetFeatureSupport(GPUIDInput, OverDriveFeatureID.CCAList, false);
                                SetFeatureSupport(GPUIDInput, OverDriveFeatureID.CCTList, false);
                            }
                        }
                    }
                    #endregion

                    #region Memory Tuning
                    //Memory Tuning
                    if ((odCapabilities.Capabilities & (int)OD6FeatureCaps.OD6_FEATURE_CAP_CHANGE_MEMORY_CLOCK_SUPPORTED) == (int)OD6FeatureCaps.OD6_FEATURE_CAP_CHANGE_MEMORY_CLOCK_SUPPORTED)
                    {
                        // Memory support is switched on first. It can be switched off per level,
                        // or hidden, further down.
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.MCAList, true);
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.MCTList, true);

                        // Capabilities are read again for the memory section. This result decides
                        // whether the current and default state info reads happen at all.
                        ADLOD6Capabilities odGamingCapabilitiesEx = new ADLOD6Capabilities();
                        if (ADL.ADL.ADL_Overdrive6_Capabilities_Get != null)
                        {
                            res = ADL.ADL.ADL_Overdrive6_Capabilities_Get(adapterIndex, ref odGamingCapabilitiesEx);
                        }
                        ADLOD6StateInfo odGamingStateInfoCurrent = new ADLOD6StateInfo();
                        ADLOD6StateInfo odGamingStateInfoDefault = new ADLOD6StateInfo();

                        if (res == ADL.ADL.ADL_SUCCESS)
                        {


                            if (NullDriver == false)
                            {
                                if (ADL.ADL.ADL_Overdrive6_StateInfo_Get != null)
                                {
                                    // The level count from capabilities is placed in the struct
                                    // before the helper fills the current gaming levels.
                                    odGamingStateInfoCurrent.NumberOfPerformanceLevels = odGamingCapabilitiesEx.NumberOfPerformanceLevels;
                                    res = GetOverdrive6StateInfoFromADL(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_GET, ref odGamingStateInfoCurrent);
                                }
                            }
                            else
                            {
                                res = NullDriver_ADL_Overdrive6_StateInfo_Get(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_GET, ref odGamingStateInfoCurrent);
                            }

                            if (res == ADL.ADL.ADL_SUCCESS)
                            {
                                if (NullDriver == false)
                                {
                                    if (ADL.ADL.ADL_Overdrive6_StateInfo_Get != null)
                                    {
                                        odGamingStateInfoDefault.NumberOfPerformanceLevels = odGamingCapabilitiesEx.NumberOfPerformanceLevels;
                                        // The optimal state read fills the default levels compared
                                        // against the current ones below.
                                        res = GetOverdrive6StateInfoFromADL(adapterIndex, (int)OD6PARAMTYPE.ODNORMALACTIVITY_GET_OPTIMAL, ref odGamingStateInfoDefault);
                                    }
                                }
                                else
                                {
                                    res = NullDriver_ADL_Overdrive6_StateInfo_Get(adapterIndex, (int)OD6PARAMTYPE.ODNORMALACTIVITY_GET_OPTIMAL, ref odGamingStateInfoDefault);
                                }

                                // These general memory min/max values also serve as the outer
                                // bounds in UpdateMaxMinofLevel.
                                MCAListMin_[GPUIDInput].SetValue(odGamingCapabilitiesEx.MemoryClockRange.Min);
                                MCAListMax_[GPUIDInput].SetValue(odGamingCapabilitiesEx.MemoryClockRange.Max);
                                MCTListStep_[GPUIDInput].SetValue(odGamingCapabilitiesEx.MemoryClockRange.Step);

                                // Configure current and default settings
                                for (int i = 0; i < PerformanceLevels_[GPUIDInput]; i++)
                                {
                                    // Both state arrays are indexed up to PerformanceLevels_, so
                                    // they need at least that many entries.
                                    ADLOD6PerformanceLevel currentLevel = odGamingStateInfoCurrent.PerformanceLevels[i];
                                    ADLOD6PerformanceLevel defaultLevel = odGamingStateInfoDefault.PerformanceLevels[i];

                                    if (notInSyncWithDriver == false)
                                    {
                                        // check if current driver settings match graphicSetting overclock status
                                        // if Overclocking control is disabled or Graphics Configuration panel is in default mode
                                        // check to see if intial current driver settings don't match the overclock status
                                        // also check to see if the refresh is the intial one
                                        // if all true, set notInSyncWithDriver is true.
                                        if (!OverclockEnabledC_.Value.Value || !UnlockedC_.Value.Value)
                                        {
                                            // Unlike the core check, this check compares the
                                            // current gaming memory clock with the optimal default
                                            // level, not with 0.
                                            if (firstRefresh && currentLevel.MemoryClock != defaultLevel.MemoryClock)
                                            {
                                                notInSyncWithDriver = true;
                                            }
                                        }
                                    }

                                    // These shared fields are overwritten on each level, so after
                                    // the loop they hold the last level's values.
                                    // SetPercentagePerformanceData later reads GPUDefaultMHzValue.
                                    GPUCurrentMHzValue = defaultLevel.CoreClock;
                                    GPUDefaultMHzValue = currentLevel.CoreClock;

                                    // The C (current) list receives the gaming level
                                    // and the D (default) list receives the optimal level.
                                    MCTListListC_[GPUIDInput][i].SetValue(currentLevel.MemoryClock);
                                    MCTListListD_[GPUIDInput][i].SetValue(defaultLevel.MemoryClock);
                                    MCTListListMin_[GPUIDInput][i].SetValue(odGamingCapabilitiesEx.MemoryClockRange.Min);
                                    MCTListListMax_[GPUIDInput][i].SetValue(odGamingCapabilitiesEx.MemoryClockRange.Max);

                                    // The range check tests both values the same way, so the order
                                    // of the last two arguments does not change the result.
                                    if (IsNotValidRangeData(odGamingCapabilitiesEx.MemoryClockRange.Min, odGamingCapabilitiesEx.MemoryClockRange.Max,
                                                            odGamingCapabilitiesEx.MemoryClockRange.Step,
                                                            defaultLevel.MemoryClock, currentLevel.MemoryClock))
                                    {
                                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.MCAList, false);
                                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.MCTList, false);
                                    }

                                    // A level at the memory maximum leaves the features supported
                                    // but hidden. Example: with max 1250, a current value of 1250
                                    // hides both MCAList and MCTList.
                                    if (defaultLevel.MemoryClock == odGamingCapabilitiesEx.MemoryClockRange.Max ||
                                        currentLevel.MemoryClock == odGamingCapabilitiesEx.MemoryClockRange.Max)
                                    {
                                        SetFeatureVisibility(GPUIDInput, OverDriveFeatureID.MCAList, false);
                                        SetFeatureVisibility(GPUIDInput, OverDriveFeatureID.MCTList, false);
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #region Power Tuning
                    if ((odCapabilities.Capabilities & (int)OD6FeatureCaps.OD6_FEATURE_CAP_POWER_LIMIT_SUPPORTED) == (int)OD6FeatureCaps.OD6_FEATURE_CAP_POWER_LIMIT_SUPPORTED)
                    {
                        // if adl_PAppRegistration_Stop is called, PowerControlTweaking need to disable
                        if (odParameters.PowerControlPercent < odCapabilities.PowerControlPercent.Min || odParameters.PowerControlPercent > odCapabilities.PowerControlPercent.Max)
                        {
                            SetFeaturePowerControlSupport(GPUIDInput, false);
                        }

                        PCListMin_[GPUIDInput].SetValue(odCapabilities.PowerControlPercent.Min);
                        PCListMax_[GPUIDInput].SetValue(odCapabilities.PowerControlPercent.Max);
                        PCListStep_[GPUIDInput].SetValue(odCapabilities.PowerControlPercent.Step);
                        PCListC_[GPUIDInput].SetValue(Convert.ToInt32(odParameters.PowerControlPercent));
                        // The default is set only on the first refresh. With currentTLUEnabled at
                        // 0, a range of -50..50 stores 0 as the default, while a range of 10..50
                        // disables power control.
                        if (firstRefresh)
                        {
                            if (currentTLUEnabled < odCapabilities.PowerControlPercent.Min ||
                                currentTLUEnabled > odCapabilities.PowerControlPercent.Max)
                            {
                                SetFeaturePowerControlSupport(GPUIDInput, false);
                            }
                            else
                            {
                                PCListD_[GPUIDInput].SetValue(currentTLUEnabled);
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // An exception from any step is logged and not rethrown. The method then goes on
                // to enable ActivityList and return res.
                LogMessages.LogError("Failed to get the clock values " + ex.Message);
            }

            // ActivityList support is enabled on every path, whatever res holds and even after an
            // exception.
            SetFeatureSupport(GPUIDInput, OverDriveFeatureID.ActivityList, true);

            // res holds the result of the last driver call made, which is not always the StateEx
            // read that guarded the sections.
            return res;
        }

        /// <summary>
        /// Get current Activity Data From Driver.
        /// </summary>
        /// <param name="GPUIDInput"> GPUIDInput </param>
        /// <returns></returns>
        private int GetActivityDataFromDriver(int GPUIDInput, int AdapterIndex)
        {
            // Any version other than Overdrive5 takes the Overdrive6 path.
            if (GPUODVersionList[GPUIDInput] == OverdriveVersion.Overdrive5)
            {
                return GetOD5ActivityData(GPUIDInput);
            }
            else
            {
                return GetOD6ActivityData(GPUIDInput, AdapterIndex);
            }
        }

        private int GetOD5ActivityData(int GPUIDInput)
        {
            int res = 0;
            int activity = 0;
            int voltage = 0;
            ODPerformanceLevel performanceLevel = new ODPerformanceLevel();

            if (NullDriver == false)
            {
                // The Overdrive5 path always passes the main adapter's index and identifies the
                // GPU through UDID_[GPUIDInput].
                res = IDEMOverDrive5_.GetOD5Activity(Adapter.SAdapter.Index, UDID_[GPUIDInput],
                                       out performanceLevel, out activity, out voltage);
            }
            else
            {
                res = GetOD5Activity(Adapter.SAdapter.Index, UDID_[GPUIDInput],
                                       ref performanceLevel, ref activity, ref voltage);
            }
            // Overdrive5 treats 0 as success, while the Overdrive6 path compares against
            // ADL_SUCCESS.
            if (res == 0)
            {
                CCAListNow_[GPUIDInput].SetValue(performanceLevel.CoreClock);
                MCAListNow_[GPUIDInput].SetValue(performanceLevel.MemoryClock);
                // Core voltage is published only here; the Overdrive6 status path sets clocks and
                // activity but no voltage.
                CVAListNow_[GPUIDInput].SetValue(performanceLevel.CoreVoltage);

                //the value of ActivityListNow_ will be display as activiy increments box not combo options
                ActivityListNow_[GPUIDInput].SetValue(activity);

                // Performance data support follows the latest poll, so one failed poll hides the
                // data until a later poll succeeds.
                SetFeaturePerformanceDataSupport(GPUIDInput, true);
            }
            else
            {
                SetFeaturePerformanceDataSupport(GPUIDInput, false);
            }

            return res;
        }


        private int GetOD6ActivityData(int GPUIDInput, int AdapterIndex)
        {
            int res = -1;
            ADLOD6CurrentStatus odNormalActivity = new ADLOD6CurrentStatus();
            if (NullDriver == false)
            {
                // When the delegate is null, res stays -1 and performance data support is turned
                // off below.
                if (ADL.ADL.ADL_Overdrive6_CurrentStatus_Get != null)
                {
                    res = ADL.ADL.ADL_Overdrive6_CurrentStatus_Get(AdapterIndex, out odNormalActivity);
                }
            }
            else
            {
                res = NullDriver_ADL_Overdrive6_CurrentStatus_Get(AdapterIndex, ref odNormalActivity);
            }
            if (res == ADL.ADL.ADL_SUCCESS)
            {
                CCAListNow_[GPUIDInput].SetValue(odNormalActivity.CoreClock);
                MCAListNow_[GPUIDInput].SetValue(odNormalActivity.MemoryClock);

                ActivityListNow_[GPUIDInput].SetValue(odNormalActivity.ActivityPercent);

                SetFeaturePerformanceDataSupport(GPUIDInput, true);
            }
            else
            {
                SetFeaturePerformanceDataSupport(GPUIDInput, false);
            }

            return res;
        }

        /// <summary>
        /// Setting Current Performance Target
        /// </summary>
        /// <param name="GPUIDInput"></param>
        /// <returns></returns>
        private int SetPerformanceData(int GPUIDInput)
        {
            if (GPUODVersionList[GPUIDInput] == OverdriveVersion.Overdrive5)
            {
                return SetOD5PerformanceData(GPUIDInput);
            }
            else
            {
                // Overdrive6 writes need an adapter index, which comes from one of the GPU's
                // adapters.
                return SetOD6PerformanceData(GPUIDInput, GetOneAdapterIndexOfTheGPU(GPUIDInput));
            }
        }

        private int SetOD5PerformanceData(int GPUIDInput)
        {
            // The list gets one entry per performance level, in level order, and is sent to the
            // driver in a single call.
            List<ODPerformanceLevel> Levels = new List<ODPerformanceLevel>();
            for (int level = 0; level < PerformanceLevels_[GPUIDInput]; level++)
            {
                ODPerformanceLevel perfData = new ODPerformanceLevel();
                // When either Unlocked or OverclockEnabled is not requested, every level is sent
                // with Default values, which restores the defaults.
                if (S_.Unlocked.Want.Requested && S_.OverclockEnabled.Want.Requested)
                {
                    perfData.CoreClock = S_.GetCoreClockTarget(GPUIDInput).GetWant(level).Requested;
                    perfData.MemoryClock = S_.GetMemoryClockTarget(GPUIDInput).GetWant(level).Requested;
                    perfData.CoreVoltage = S_.GetCoreVoltageTarget(GPUIDInput).GetWant(level).Requested;
                }
                else
                {
                    perfData.CoreClock = S_.GetCoreClockTarget(GPUIDInput).GetWant(level).Default;
                    perfData.MemoryClock = S_.GetMemoryClockTarget(GPUIDInput).GetWant(level).Default;
                    perfData.CoreVoltage = S_.GetCoreVoltageTarget(GPUIDInput).GetWant(level).Default;
                }
                Levels.Add(perfData);
            }
            int res = 0;
            if (NullDriver == false)
            {
                res = IDEMOverDrive5_.SetOD5PerformanceLevels(Adapter.SAdapter.Index, UDID_[GPUIDInput], Levels);
            }
            else
            {
                res = SetOD5PerformanceLevels(Adapter.SAdapter.Index, UDID_[GPUIDInput], Levels);
            }
            return res;
        }

        private int SetOD6PerformanceData(int GPUIDInput,int AdapterIndex)
        {
            int res = -1;
            // The HeatMapSupportListC_ flag picks the percentage-based StateEx write; otherwise
            // absolute per-level clocks are written.
            if (HeatMapSupportListC_[GPUIDInput].Value.Value == true)
            {
                res = SetPercentagePerformanceData(GPUIDInput, AdapterIndex);
            }
            else
            {
                res = SetAbsolutePerformanceData(GPUIDInput, AdapterIndex);
            }
            return res;
        }

        private int SetPercentagePerformanceData(int GPUIDInput, int adapterIndex)
        {
            int res = -1;
            ADLOD6StateEx currentSettings = new ADLOD6StateEx();

            // When this delegate is null the percentage write is skipped, but the memory block
            // below still runs.
            if (ADL.ADL.ADL_Overdrive6_StateEx_Set != null)
            {
                if (S_.Unlocked.Want.Requested && S_.OverclockEnabled.Want.Requested)
                {
                    // core clock
                    currentSettings.EngineClockPercent = S_.GetCoreClockTarget(GPUIDInput).GetWant(PerformanceLevels_[GPUIDInput] - 1).Requested;
                    //force an invalid memory clock percentage to setting memory clock performance level via OverDrive5 style setting.
                    currentSettings.MemoryClockPercent = 0x8FFFFFFFu;

                    // The power percent is sent in the same StateEx write as the core percent, so
                    // both change together.
                    currentSettings.PowerControlPercent = S_.GetPowerControlTarget(GPUIDInput).Want.Requested;
                }
                else
                {
                    currentSettings.EngineClockPercent = S_.GetCoreClockTarget(GPUIDInput).GetWant(PerformanceLevels_[GPUIDInput] - 1).Default;
                    //force setting memory to 0 to setting memory clock performance level via OverDrive5 style setting.
                    currentSettings.MemoryClockPercent = 0;
                    currentSettings.PowerControlPercent = S_.GetPowerControlTarget(GPUIDInput).Want.Default;
                }

                if (NullDriver == false)
                {
                    if (ADL.ADL.ADL_Overdrive6_StateEx_Set != null)
                    {
                        res = ADL.ADL.ADL_Overdrive6_StateEx_Set(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_SET, ref currentSettings);
                    }
                }
                else
                {
                    res = NullDriver_ADL_Overdrive6_StateEx_Set(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_SET, ref currentSettings);
                }
            }
            // The memory block runs only when the memory target still has unapplied changes. It
            // overwrites res, so its result replaces that of the StateEx write.
            if (S_.GetMemoryClockTarget(GPUIDInput).UnApplied())
            {
                ADLOD6PerformanceLevel[] PerformanceLevels = new ADLOD6PerformanceLevel[2];
                ADLOD6StateInfo stateInfo = new ADLOD6StateInfo();
                stateInfo.NumberOfPerformanceLevels = PerformanceLevels_[GPUIDInput];
                // The optimal state read supplies the level count and the top level's core clock
                // used in the loop.
                res = GetOverdrive6StateInfoFromADL(adapterIndex, (int)OD6PARAMTYPE.ODNORMALACTIVITY_GET_OPTIMAL, ref stateInfo);
                if (res == ADL.ADL.ADL_SUCCESS)
                {
                    if (ADL.ADL.ADL_Overdrive6_State_Set != null)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        for (int i = 0; i < stateInfo.NumberOfPerformanceLevels; i++)
                        {
                            ADLOD6PerformanceLevel level = new ADLOD6PerformanceLevel();
                            if (S_.Unlocked.Want.Requested && S_.OverclockEnabled.Want.Requested)
                            {
                                level.MemoryClock = S_.GetMemoryClockTarget(GPUIDInput).GetWant(i).Requested;
                                // core clock is locked, changed from async to sync mode since failure in wddm may occur otherwise
                                GPUCurrentMHzValue = stateInfo.PerformanceLevels[stateInfo.NumberOfPerformanceLevels - 1].CoreClock;
                                level.CoreClock = GPUCurrentMHzValue; //value here is not used
                            }
                            else
                            {
                                level.MemoryClock = S_.GetMemoryClockTarget(GPUIDInput).GetWant(i).Default;
                                level.CoreClock = GPUDefaultMHzValue; //value here is not used
                            }
                            PerformanceLevels[i] = level;
                        }
                        ADLOD6StateInfo gamingOption = new ADLOD6StateInfo();
                        gamingOption.PerformanceLevels = new ADLOD6PerformanceLevel[2];
                        gamingOption.NumberOfPerformanceLevels = PerformanceLevels_[GPUIDInput];
                        gamingOption.PerformanceLevels = PerformanceLevels;

                        // The struct is marshalled into unmanaged memory because State_Set takes a
                        // pointer, not a managed struct.
                        int settings = Marshal.SizeOf(gamingOption);
                        ptr = Marshal.AllocCoTaskMem(settings);
                        Marshal.StructureToPtr(gamingOption, ptr, true);

                        if (NullDriver == false)
                        {
                            if (ADL.ADL.ADL_Overdrive6_State_Set != null)
                            {
                                res = ADL.ADL.ADL_Overdrive6_State_Set(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_SET, ptr);
                            }
                        }
                        else
                        {
                            // The NullDriver variant receives the managed struct instead of the
                            // pointer.
                            res = NullDriver_ADL_Overdrive6_State_Set(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_SET, gamingOption);
                        }

                        // The follow-up read-modify-write runs only after State_Set succeeds. It
                        // keeps the engine clock and power values that the driver reports and
                        // changes only MemoryClockPercent.
                        if (res == ADL.ADL.ADL_SUCCESS)
                        {
                            if (ADL.ADL.ADL_Overdrive6_StateEx_Get != null)
                            {
                                ADLOD6StateEx stateEx = new ADLOD6StateEx();
                                res = ADL.ADL.ADL_Overdrive6_StateEx_Get(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_GET, out stateEx);
                                if (res == ADL.ADL.ADL_SUCCESS)
                                {
                                    // Set Memory Clock OD5 style setting after setting OverDrive6 WindowDashboard setting.
                                    stateEx.MemoryClockPercent = 0x8FFFFFFFu;
                                    res = ADL.ADL.ADL_Overdrive6_StateEx_Set(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_SET, ref stateEx);
                                }
                            }
                        }
                    }
                }
            }
            // The returned code comes from the last step that ran, so a failure in an early step
            // can be hidden by a later success, or the other way round.
            return res;
        }
        private int SetAbsolutePerformanceData(int GPUIDInput, int adapterIndex)
        {
            // This absolute path sends per-level core and memory clocks in one State_Set call,
            // with no percentage write.
            int res = -1;

            IntPtr intPtr = IntPtr.Zero;
            try
            {
                ADLOD6PerformanceLevel[] PerformanceLevels = new ADLOD6PerformanceLevel[2];

                if (ADL.ADL.ADL_Overdrive6_State_Set != null)
                {
                    for (int i = 0; i < PerformanceLevels_[GPUIDInput]; i++)
                    {
                        ADLOD6PerformanceLevel level = new ADLOD6PerformanceLevel();
                        // As in the other write paths, Requested values are sent only when both
                        // Unlocked and OverclockEnabled are requested.
                        if (S_.Unlocked.Want.Requested && S_.OverclockEnabled.Want.Requested)
                        {
                            level.CoreClock = S_.GetCoreClockTarget(GPUIDInput).GetWant(i).Requested;
                            level.MemoryClock = S_.GetMemoryClockTarget(GPUIDInput).GetWant(i).Requested;
                        }
                        else
                        {
                            level.CoreClock = S_.GetCoreClockTarget(GPUIDInput).GetWant(i).Default;
                            level.MemoryClock = S_.GetMemoryClockTarget(GPUIDInput).GetWant(i).Default;
                        }
                        PerformanceLevels[i] = level;
                    }
                    ADLOD6StateInfo gamingOption = new ADLOD6StateInfo();
                    gamingOption.PerformanceLevels = new ADLOD6PerformanceLevel[2];
                    gamingOption.NumberOfPerformanceLevels = PerformanceLevels_[GPUIDInput];
                    gamingOption.PerformanceLevels = PerformanceLevels;

                    // The layout size comes from the struct definition; the allocated pointer is
                    // what the ADL call receives.
                    int settings = Marshal.SizeOf(gamingOption);
                    intPtr = Marshal.AllocCoTaskMem(settings);
                    Marshal.StructureToPtr(gamingOption, intPtr, true);
                    if (NullDriver == false)
                    {
                        if (ADL.ADL.ADL_Overdrive6_State_Set != null)
                        {
                            res = ADL.ADL.ADL_Overdrive6_State_Set(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_SET, intPtr);
                        }
                    }
                    else
                    {
                        // The NullDriver branch receives the managed struct, so no pointer is
                        // passed to it.
                        res = NullDriver_ADL_Overdrive6_State_Set(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_SET, gamingOption);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and res is returned as it stood, which is -1 if the
                // failure came before the driver call.
                LogMessages.Exception(ex);
            }
            finally
            {
                // The finally block frees the pointer only when it was allocated, whether the call
                // succeeded or threw.
                if (IntPtr.Zero != intPtr)
                {
                    ADL.ADL.ADL_Main_Memory_Free(intPtr);
                }
            }

            return res;
        }
        private int SetOD6AutoOverdrive(int GPUIDInput)
        {
            bool autoOverdrive;
            // Only OverclockEnabled picks between Requested and Default here; Unlocked is not
            // consulted. The bool becomes 1 or 0 for the driver.
            if (S_.OverclockEnabled.Want.Requested)
            {
                autoOverdrive = S_.GetAutoOverclockEnabled(GPUIDInput).Want.Requested;
            }
            else
            {
                autoOverdrive = S_.GetAutoOverclockEnabled(GPUIDInput).Want.Default;
            }
            return SetOD6AutoOverdriveTLU(GPUIDInput, GetOneAdapterIndexOfTheGPU(GPUIDInput), Convert.ToInt32(autoOverdrive));
        }
        private int SetOD6AutoOverdriveTLU(int GPUIDInput, int adapterIndex, int enable)
        {
            int res = -1;

            ADLOD6Capabilities ODCaps = new ADLOD6Capabilities();
            if (NullDriver == false)
            {
                if (ADL.ADL.ADL_Overdrive6_Capabilities_Get != null)
                {
                    res = ADL.ADL.ADL_Overdrive6_Capabilities_Get(adapterIndex, ref ODCaps);
                    if (res == ADL.ADL.ADL_SUCCESS)
                    {
                        // The unlock is written only when the capability bit is set. Without the
                        // bit, res keeps the successful capability result and nothing is written.
                        if ((ODCaps.Capabilities & (int)OD6FeatureCaps.OD6_FEATURE_CAP_THERMAL_LIMIT_UNLOCK_SUPPORTED) == (int)OD6FeatureCaps.OD6_FEATURE_CAP_THERMAL_LIMIT_UNLOCK_SUPPORTED)
                        {
                            res = ADL.ADL.ADL_Overdrive6_ThermalLimitUnlock_Set(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_SET, enable);
                        }
                    }
                }
            }
            else
            {
                res = NullDriver_ADL_Overdrive6_ThermalLimitUnlock_Set(adapterIndex, (int)OD6PARAMTYPE.ODN_GAMING_SET, enable);
            }
            // Any non-success code is logged with the GPU index, including -1 when the capability
            // delegate is missing.
            if (res != ADL.ADL.ADL_SUCCESS)
            {
                LogMessages.LogError("Set NullDriver_ADL_Overdrive6_ThermalLimitUnlock_Set fail. GPU Index=" + GPUIDInput.ToString() + " return code=" + res.ToString());
            }

            return res;
        }


        /// <summary>
        /// Update the scale in Max/Min value of that level
        /// </summary>
        /// <param name="GPUIndex"></param>
        private void UpdateMaxMinofLevel(int GPUIndex)
        {
            // Each level updates core, memory and voltage ranges in turn, so a level's bounds come
            // from its neighbours' current values.
            for (int i = 0; i < PerformanceLevels_[GPUIndex]; i++)
            {
                UpdateMaxMinofPerLevel(CCTListListMin_, CCTListListMax_, CCAListMin_, CCAListMax_, CCTListListC_, GPUIndex, i);

                // When all memory clocks are the same and GDDR5, each memory level gets the
                // general min/max with no neighbour bounds.
                if (GPUAllMemoryClockSameAndIsGDDR5[GPUIndex] == false)
                {
                    UpdateMaxMinofPerLevel(MCTListListMin_, MCTListListMax_, MCAListMin_, MCAListMax_, MCTListListC_, GPUIndex, i);
                }
                else
                {
                    UpdateMaxMinofPerLevelForMemoryClockGDD5(MCTListListMin_, MCTListListMax_, MCAListMin_, MCAListMax_, GPUIndex, i);
                }

                UpdateMaxMinofPerLevel(CVTListListMin_, CVTListListMax_, CVAListMin_, CVAListMax_, CVTListListC_, GPUIndex, i);
            }
        }

        /// <summary>
        /// GDD5 memory clock should be locked
        /// </summary>
        private void UpdateMaxMinofPerLevelForMemoryClockGDD5(Dictionary<int, Secured<int, Value_int>[]> listMin,
                            Dictionary<int, Secured<int, Value_int>[]> listMax,
                            Dictionary<int, Secured<int, Value_int>> generalMin,
                            Dictionary<int, Secured<int, Value_int>> generalMax, int GPUIDInput, int performanceLevel)
        {
            // Both bounds are copied from the general range, so every level has the same memory
            // range.
            listMin[GPUIDInput][performanceLevel].SetValue(generalMin[GPUIDInput].Value.Value);
            listMax[GPUIDInput][performanceLevel].SetValue(generalMax[GPUIDInput].Value.Value);
        }

        /// <summary>
        /// Update the max/Min of the specific level according to the currentPerformance
        /// </summary>
        private void UpdateMaxMinofPerLevel(Dictionary<int, Secured<int, Value_int>[]> listMin,
                            Dictionary<int, Secured<int, Value_int>[]> listMax,
                            Dictionary<int, Secured<int, Value_int>> generalMin,
                            Dictionary<int, Secured<int, Value_int>> generalMax,
                            Dictionary<int, Secured<int, Value_int>[]> currentPerformance, int GPUIDInput, int performanceLevel)
        {
            // Example: with levels 300, 600 and 900 and a general range of 100..1000, level 0 gets
            // [100, 600], level 1 gets [300, 900] and level 2 gets [600, 1000]. With a single
            // level, level 0 gets the full general range.
            if (performanceLevel == 0)
            {
                listMin[GPUIDInput][performanceLevel].SetValue(generalMin[GPUIDInput].Value.Value);
                if (performanceLevel + 1 < PerformanceLevels_[GPUIDInput])
                {
                    listMax[GPUIDInput][performanceLevel].SetValue(currentPerformance[GPUIDInput][performanceLevel + 1].Value.Value);
                }
                else
                {
                    listMax[GPUIDInput][performanceLevel].SetValue(generalMax[GPUIDInput].Value.Value);
                }
            }
            else if (performanceLevel == PerformanceLevels_[GPUIDInput] - 1)
            {
                listMin[GPUIDInput][performanceLevel].SetValue(currentPerformance[GPUIDInput][performanceLevel - 1].Value.Value);
                listMax[GPUIDInput][performanceLevel].SetValue(generalMax[GPUIDInput].Value.Value);
            }
            else
            {
                // A middle level stays between its neighbours, which keeps the level values in
                // order.
                listMin[GPUIDInput][performanceLevel].SetValue(currentPerformance[GPUIDInput][performanceLevel - 1].Value.Value);
                listMax[GPUIDInput][performanceLevel].SetValue(currentPerformance[GPUIDInput][performanceLevel + 1].Value.Value);
            }
        }

        //check if the gdevice object's values are in valid range
        private bool IsNotValidRangeData(int min, int max, int step, int currentValue, int defaultValue)
        {
            // The method returns true when either value falls outside [min, max], bounds included.
            // Example: with range 0..100, 100 is valid and 101 is not.
            bool fals = false;

            //check if default and current are in the right range
            if (currentValue > max || currentValue < min || defaultValue > max || defaultValue < min)
            {
                fals = true;
            }

            return fals;
        }

        //Refresh the information in this adapter object about Linked Display Adapter configurations.
        private int RefreshQuadMVPUInfo(QuadVPUInfoStruct quadVPUInfo)
        {
            int res = -1;
            // The master is the GPU that owns the main adapter.
            int MasterGPUIndex = GetGPUIndexOfTheAdapter(Adapter.SAdapter.Index);

            // Both N×N matrices are cleared before the rebuild, so links from an earlier
            // configuration do not remain.
            for (int i = 0; i < NumberOfGPUs_; i++)
            {
                for (int j = 0; j < NumberOfGPUs_; j++)
                {
                    MasterGPUsListC_[i][j].SetValue(false);
                    SlaveGPUsListC_[j][i].SetValue(false);
                }
            }

            // When linking is active, the master's diagonal is set, and each slave's row marks the
            // master's column in MasterGPUsListC_.
            if (quadVPUInfo.CurrentState)
            {
                MasterGPUsListC_[MasterGPUIndex][MasterGPUIndex].SetValue(true);

                foreach (int SlaveAdapterIndex in quadVPUInfo.CurrentSlaveIndexList)
                {
                    int SlaveGPUIndex = GetGPUIndexOfTheAdapter(SlaveAdapterIndex);

                    MasterGPUsListC_[SlaveGPUIndex][MasterGPUIndex].SetValue(true);
                }

                foreach (int SlaveAdapterIndex in quadVPUInfo.CurrentSlaveIndexList)
                {
                    // Headless slaves are left out of SlaveGPUsListC_. Each other slave sets its
                    // own diagonal and its column in the master's row.
                    if (IsHeadlessInTheSlaveCombination(SlaveAdapterIndex) == false)
                    {
                        int SlaveGPUIndex = GetGPUIndexOfTheAdapter(SlaveAdapterIndex);

                        SlaveGPUsListC_[SlaveGPUIndex][SlaveGPUIndex].SetValue(true);
                        SlaveGPUsListC_[MasterGPUIndex][SlaveGPUIndex].SetValue(true);
                    }
                }
            }

            return res;
        }
    }

    #endregion
}
