/*
 * Reads and writes the OverDrive settings of one GPU: auto-overclock state, power control, target
 * temperature, maximum fan speed and the per-level clock and voltage tables. Each read calls an
 * ADL delegate after checking it is not null, or calls a NullDriver_ method when NullDriver is
 * set. It then stores ranges, current values and defaults in containers indexed by GPUIDInput and
 * switches feature-support flags on or off. Each write takes the Requested value from S_ when
 * overclocking is requested, and the Default value otherwise, then passes it to the driver. The
 * performance read branches on GPUODVersionList: OD5 goes one way, and every other version goes to
 * the OD6 capability paths. The reads share the firstRefresh, notInSyncWithDriver,
 * OverclockEnabledC_ and UnlockedC_ fields, and notInSyncWithDriver is only ever set to true here.
 */
#region Using directives

using System;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation.Private;

#endregion

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.DEM.Graphics.I0601;
using VELVIVEX.DEM.Graphics.I0912;

    //Overdrive5
    #region class RT_OverDrive5

    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        #region Private methods

        /// <summary>
        /// Asks the driver whether auto overdrive is available and whether the GPU thermal limit is
        /// unlocked, then stores the auto-overclock current value and a default of false. The
        /// current value is true only when four things hold: overclocking is enabled, the unlocked
        /// container is true, auto overclock is requested in S_, and the driver reports the limit
        /// unlocked.
        /// </summary>
        private void GetOD6AutoOverdriveCapFromDriver( Int32 GPUIDInput, Int32 AdapterIndex)
        {

            // ret starts as ADL_ERR, so a null capabilities delegate lands in the unsupported
            // branch below. unlocked starts false, so any failed read leaves auto overclock off.
            Int32 ret = ADL.ADL.ADL_ERR;
            Int32 currentValue = 0;
            Boolean unlocked = false;

            try
            { 
                ADLOD6Capabilities odCapabilities = new ADLOD6Capabilities();

                // With NullDriver set, the NullDriver_ capabilities method fills odCapabilities
                // instead of ADL.
                if( !NullDriver)
                {
                    if (ADL.ADL.ADL_Overdrive6_Capabilities_Get != null)
                    {
                        ret = ADL.ADL.ADL_Overdrive6_Capabilities_Get(AdapterIndex, ref odCapabilities);
                    }
                }
                else 
                {
                    ret = NullDriver_ADL_Overdrive6_Capabilities_Get(AdapterIndex, ref odCapabilities); 
                }
                if (ret == ADL.ADL.ADL_OK)
                {
                    // The AND keeps only the auto-overdrive bit, so the test passes whenever that
                    // bit is set, whatever other capability bits the driver returns.
                    if ((odCapabilities.Capabilities & (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_AUTO_OVERDRIVE_ENABLED) == (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_AUTO_OVERDRIVE_ENABLED)
                    {
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.AutoOverdriveEnabled, true);

                        // The unlock state is read only when the capability bit is set. If this
                        // call fails, currentValue is ignored and unlocked stays false.
                        ret = ADL.ADL.ADL_Overdrive6_ThermalLimitUnlock_Get(AdapterIndex, (int)ADL_OD6_THERMAL_LIMIT_TYPE.ADL_OD6_THERMAL_LIMIT_TYPE_GPU, ref currentValue); // 0 - locked state, 1 - unlocked state
                        if (ret == ADL.ADL.ADL_OK)
                        {
                           // Convert.ToBoolean maps 0 to false and any nonzero value to true, so a
                           // driver value of 1 gives unlocked = true.
                           unlocked = Convert.ToBoolean(currentValue); ;
                        }
                    }
                    else
                    {
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.AutoOverdriveEnabled, false);
                    }
                }
                else
                {
                    // A failed capabilities query is treated the same as a cleared capability bit:
                    // the feature is marked unsupported.
                    SetFeatureSupport(GPUIDInput, OverDriveFeatureID.AutoOverdriveEnabled, false);
                }

                //Check Overclocking Enabled to avoid a deadlock condition in TLU monitoring thread
                Boolean enabled = false;
                // Example: overclock on, unlocked on, request true and driver value 1 gives
                // enabled = true. If either container is false, enabled stays false whatever the
                // driver reports.
                if (OverclockEnabledC_.Value.Value && UnlockedC_.Value.Value)
                {
                    // With the request false, enabled keeps its initial false even when the driver
                    // reports the limit unlocked.
                    if (S_.GetAutoOverclockEnabled(GPUIDInput).Want.Requested)
                    {
                        enabled = unlocked;
                    }
                }
                else
                {
                    enabled = false;
                }

                // Writes the computed state to the current-value container for this GPU.
                AutoOverclockEnabledC_[GPUIDInput].SetValue(enabled);
                // The default for auto overclock is always false, whatever the driver or the
                // request says.
                AutoOverclockEnabledD_[GPUIDInput].SetValue(false);

                // The flag only moves from false to true. It does so only on the first refresh,
                // and only while overclocking is disabled or locked.
                if (notInSyncWithDriver == false)
                {
                    if (OverclockEnabledC_.Value.Value == false || UnlockedC_.Value.Value == false) 
                    {
                        if (firstRefresh)//coming in from snap, mismatch is not a problem
                            notInSyncWithDriver = true;
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception from the ADL calls or container lookups is logged and swallowed.
                // Containers already written in this call keep their new values, and the rest keep
                // their old ones.
                LogMessages.Exception(e, "Failed to get TLU info");
            }
        }

        /// <summary>
        /// Sets the GPU thermal limit back to the locked state, but only when the capabilities
        /// report auto overdrive. It returns ADL_ERR if the capabilities delegate is null, the
        /// query's error code if the query fails, or the unlock-set result. If the bit is clear, it
        /// returns the successful capabilities result. This method does not check NullDriver.
        /// </summary>
        private Int32 SetDefaultAutoOverdrive(Int32 GPUIDInput, Int32 AdapterIndex)
        {
            Int32 ret = ADL.ADL.ADL_ERR;
            ADL.ADLOD6Capabilities odCapabilities = new ADLOD6Capabilities();

            if (ADL.ADL.ADL_Overdrive6_Capabilities_Get != null)
            {
                ret = ADL.ADL.ADL_Overdrive6_Capabilities_Get(AdapterIndex, ref odCapabilities);

                if (ret == ADL.ADL.ADL_OK)
                {
                    if ((odCapabilities.Capabilities & (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_AUTO_OVERDRIVE_ENABLED) == (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_AUTO_OVERDRIVE_ENABLED)
                    {
                        ret = ADL.ADL.ADL_Overdrive6_ThermalLimitUnlock_Set(AdapterIndex, (int)ADL_OD6_THERMAL_LIMIT_TYPE.ADL_OD6_THERMAL_LIMIT_TYPE_GPU, (int)ADL.ADL.ADL_OD6_THERMAL_LIMIT_LOCKED); // 0 - locked state, 1 - unlocked state
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Chooses the power-control value and sends it to the OD5 or OD6 setter based on the GPU's
        /// OverDrive version. Any version other than OD_VERSION_5 takes the OD6 path.
        /// </summary>
        private Int32 SetPowerControl(Int32 GPUIDInput, Int32 AdapterIndex)
        {
            Int32 currentPowerControl;

            // The choice follows the overclock request in S_, not the OverclockEnabledC_
            // container. With the request off, the Default target is written, which resets power
            // control.
            if (S_.OverclockEnabled.Want.Requested)
                currentPowerControl = S_.GetPowerControlTarget(GPUIDInput).Want.Requested;
            else
                currentPowerControl = S_.GetPowerControlTarget(GPUIDInput).Want.Default;

            if ((Int32)GPUODVersionList[GPUIDInput] == (Int32)ADLAMDEngineOverDriveVersion.OD_VERSION_5 )
            {
                return SetOD5PowerControl(GPUIDInput, AdapterIndex, currentPowerControl); 
            }
            else
            {
                return SetOD6PowerControl(GPUIDInput, AdapterIndex, currentPowerControl);
            }
        }

        /// <summary>
        /// Writes the power-control value through the OD5 ADL entry point, or through the
        /// NullDriver_ setter when NullDriver is set. Any non-OK result is logged and returned.
        /// </summary>
        private Int32 SetOD5PowerControl(Int32 GPUIDInput, Int32 AdapterIndex, Int32 powerControlValue)
        {
            // res starts at 0 here, not ADL_ERR as in the OD6 version. So a null OD5 delegate
            // returns 0 from this method.
            Int32 res = 0;

            if (!NullDriver)
            {
                if (ADL.ADL.ADL_Overdrive5_PowerControl_Set != null)
                {
                    res = ADL.ADL.ADL_Overdrive5_PowerControl_Set(AdapterIndex, powerControlValue);
                }
            }
            else
            {
                // The NullDriver_ setter is keyed by GPUIDInput, while the ADL call uses
                // AdapterIndex.
                res = NullDriver_ADL_PowerControl_Set(GPUIDInput, powerControlValue);
            }

            // The same log text is used by both the OD5 and OD6 setters, so the GPU index and
            // return code are what tell failures apart.
            if (res != ADL.ADL.ADL_OK)
            {
                LogMessages.LogError("Set SetPowerControlDataFromDriver fail. GPU Index=" + GPUIDInput + " return code=" + res);
            }
            return res;
        }

        /// <summary>
        /// Same steps as the OD5 setter, but through the OD6 entry point. res starts at ADL_ERR, so
        /// a null delegate is logged and returned as an error.
        /// </summary>
        private Int32 SetOD6PowerControl(Int32 GPUIDInput, Int32 AdapterIndex, Int32 powerControlValue)
        {
            Int32 res = ADL.ADL.ADL_ERR;

            if (!NullDriver)
            {
                if (ADL.ADL.ADL_Overdrive6_PowerControl_Set != null)
                {
                    res = ADL.ADL.ADL_Overdrive6_PowerControl_Set(AdapterIndex, powerControlValue);
                }
            }
            else
            {
                res = NullDriver_ADL_PowerControl_Set(GPUIDInput, powerControlValue);
            }

            if (res != ADL.ADL.ADL_OK)
            {
                LogMessages.LogError("Set SetPowerControlDataFromDriver fail. GPU Index=" + GPUIDInput + " return code=" + res);
            }
            return res;
        }

        /// <summary>
        /// Returns whether the fuzzy controller should be shown. That is true only when the caps
        /// query succeeds, the driver reports the enabled value 1, and the user has not dismissed
        /// HideFuzzyController. A failed query is logged and gives false.
        /// </summary>
        private bool GetFuzzyControllerCaps(Int32 adapterIndex)
        {
            // res starts at ADL_ERR, so a null caps delegate is logged as an error and the method
            // returns false.
            Int32 res = ADL.ADL.ADL_ERR;
            Int32 supported = 0;
            bool showFuzzyController = false;
            
            if (!NullDriver)
            {
                if (ADL.ADL.ADL_Overdrive6_FuzzyController_Caps != null)
                {
                    res = ADL.ADL.ADL_Overdrive6_FuzzyController_Caps(adapterIndex, ref supported);
                }
            }
            else
            {
                res = NullDriver_ADL_FuzzyController_Caps(adapterIndex, ref supported);
            }

            if (res == ADL.ADL.ADL_OK)
            {
                // currently there is no way to tell from the driver if the FC kicked in so we need to assume that if the driver doesn't
                // return ADL_NOT_SUPPORTED then the FC is doing someting and we need to disable OC controls
                const int ADL_OD6_FUZZYCONTROLLER_ENABLED = 1;
                // Example: supported = 1 with no dismissal recorded gives true. supported = 0, or
                // a recorded dismissal, gives false.
                showFuzzyController = (supported == ADL_OD6_FUZZYCONTROLLER_ENABLED) && (!Settings.ReadDismissable(new string[0], HideFuzzyController));
            }
            else
            {
                LogMessages.LogError("GetFuzzyControllerCaps returned: " + res);
            }

            return showFuzzyController;
        }
        // LANLETRA2 Only
        private Int32 GetTargetTemperatureDataFromDriver(Int32 GPUIDInput, Int32 AdapterIndex, Boolean supported)
        {
            // Reads the target-temperature range, current value and default into the TTList
            // containers and sets target-temperature support. res starts at ADL_ERR, so when
            // supported is false, or the range delegate is null, the method takes the error
            // branch. There it logs the error and marks the feature unsupported.
            Int32 res = ADL.ADL.ADL_ERR;
            Int32 current = 0;
            Int32 definitionDefault = 0;
            ADL.ADLODParameterRange parameterRange = new ADLODParameterRange();

            if (supported)
            {
                if (!NullDriver)
                {
                    if (ADL.ADL.ADL_Overdrive6_TargetTemperatureRangeInfo_Get != null)
                    {
                        // First get the TargetTemperature ranges
                        res = ADL.ADL.ADL_Overdrive6_TargetTemperatureRangeInfo_Get(AdapterIndex, ref parameterRange);
                    }
                    // The data read runs only after a successful range read. Otherwise res keeps
                    // the range call's error code.
                    if (ADL.ADL.ADL_Overdrive6_TargetTemperatureData_Get != null && res == ADL.ADL.ADL_OK)
                    {
                        // Now get the TargetTemperature current and default values
                        res = ADL.ADL.ADL_Overdrive6_TargetTemperatureData_Get(AdapterIndex, ref current, ref definitionDefault);
                    }
                }
                else
                {
                    // First get the TargetTemperature ranges
                    res = NullDriver_ADL_TargetTemperatureInfo_Get(AdapterIndex, ref parameterRange);
                    res &= NullDriver_ADL_TargetTemperature_Get(AdapterIndex, ref current, ref definitionDefault);
                }

            }

            // The UDID of the GPU is put into every log message from this method, to tell adapters
            // apart.
            string errorMessagePrefix = "GetTargetTemperatureInfo for (UDID = " + UDID_[GPUIDInput] + ")";
            if (res != ADL.ADL.ADL_OK)
            {
                LogMessages.LogError(errorMessagePrefix + " returned : " + res);
                // Any failed or skipped read marks target temperature as unsupported and leaves
                // the TTList containers unchanged.
                SetFeatureTargetTemperatureSupport(GPUIDInput, false);
            }
            else
            {
                // Verify that not got outside range
                if (current < parameterRange.iMin || current > parameterRange.iMax)
                {
                    String err = errorMessagePrefix + " for Percent got current (" + current + ") outside range: " + parameterRange.iMin + " , " + parameterRange.iMax;
                    LogMessages.LogError(err);
                }

                // An out-of-range current value is only logged. The range, step and current value
                // are still stored as the driver returned them.
                TTListMin_[GPUIDInput].SetValue(parameterRange.iMin);
                TTListMax_[GPUIDInput].SetValue(parameterRange.iMax);
                TTListStep_[GPUIDInput].SetValue(parameterRange.iStep);
                TTListC_[GPUIDInput].SetValue(current);

                // Defaults are taken only on the first refresh, so later refreshes leave TTListD_
                // at its first value.
                if (firstRefresh)
                {
                    // Verify that not got outside range
                    if (definitionDefault < parameterRange.iMin || definitionDefault > parameterRange.iMax)
                    {
                        SetFeatureTargetTemperatureSupport(GPUIDInput, false);
                        String err = errorMessagePrefix + " for Percent got default (" + definitionDefault + ") outside range: " + parameterRange.iMin + " , " + parameterRange.iMax;
                        LogMessages.LogError(err);
                    }
                    else
                    {
                        // Example: with range 60..95, a default of 90 is stored. A default of 100
                        // is logged instead and not stored.
                        TTListD_[GPUIDInput].SetValue(definitionDefault);
                    }
                }
                SetFeatureTargetTemperatureSupport(GPUIDInput, supported);
            }
            return res;
        }

        /// <summary>
        /// Chooses the requested target temperature when overclocking is requested in S_, and the
        /// default otherwise, then writes it to the driver.
        /// </summary>
        private Int32 SetTargetTemperature(Int32 GPUIDInput, Int32 AdapterIndex)
        {
            Int32 GPU_Target_Temperature; // This TargetTemperature will be set alone

            if (S_.OverclockEnabled.Want.Requested)
            {
                // Set new Target Temperature
                GPU_Target_Temperature = S_.GetTargetTemperature(GPUIDInput).Want.Requested;
            }
            else
            {
                // Get Default
                GPU_Target_Temperature = S_.GetTargetTemperature(GPUIDInput).Want.Default;
            }

            Int32 res = ADL.ADL.ADL_ERR;

            // The NullDriver_ setter runs when NullDriver is set, and also when the ADL setter
            // delegate is null.
            if (!NullDriver && ADL.ADL.ADL_Overdrive6_TargetTemperatureData_Set != null)
            {
                // Only pass the TargetTemperature
                res = ADL.ADL.ADL_Overdrive6_TargetTemperatureData_Set(AdapterIndex, GPU_Target_Temperature);

                // Failures are logged only on the ADL path. The NullDriver_ result is returned
                // without logging.
                if (res != ADL.ADL.ADL_OK)
                {
                    LogMessages.LogError("Set SetTargetTemperature fail. GPU Index=" + GPUIDInput + " return code=" + res);
                }
            }
            else
            {
                res = NullDriver_ADL_TargetTemperature_Set(AdapterIndex, GPU_Target_Temperature);
            }
            return res;
        }

        /// <summary>
        /// Reads the fan PWM limit range, current value and default into the MFSList containers and
        /// sets maximum-fan-speed support. It follows the same steps as the target-temperature
        /// read. res starts at ADL_ERR, so an unsupported feature or a null range delegate ends in
        /// the logged error branch.
        /// </summary>
        private Int32 GetMaxFanSpeedDataFromDriver(Int32 GPUIDInput, Int32 AdapterIndex, Boolean supported)
        {
            Int32 res = ADL.ADL.ADL_ERR;
            Int32 current = 0;
            Int32 definitionDefault = 0;
            ADL.ADLODParameterRange parameterRange = new ADLODParameterRange();

            if (supported)
            {
                if (!NullDriver)
                {
                    if (ADL.ADL.ADL_Overdrive6_FanPWMLimitRangeInfo_Get != null)
                    {
                        // First get the FanSpeed ranges
                        res = ADL.ADL.ADL_Overdrive6_FanPWMLimitRangeInfo_Get(AdapterIndex, ref parameterRange);
                    }
                    // The data read runs only after a successful range read, so a range failure
                    // keeps that call's error in res.
                    if (ADL.ADL.ADL_Overdrive6_FanPWMLimitData_Get != null && res == ADL.ADL.ADL_OK)
                    {
                        // Now get the FanSpeed current and default values
                        res = ADL.ADL.ADL_Overdrive6_FanPWMLimitData_Get(AdapterIndex, ref current, ref definitionDefault);
                    }
                }
                else
                {
                    // First get the FanSpeed ranges
                    res = NullDriver_ADL_MaxFanSpeedInfo_Get(AdapterIndex, ref parameterRange);
                    res &= NullDriver_ADL_MaxFanSpeed_Get(AdapterIndex, ref current, ref definitionDefault);
                }

            }

            string errorMessagePrefix = "GetMaxFanSpeedInfo for (UDID = " + UDID_[GPUIDInput] + ")";
            if (res != ADL.ADL.ADL_OK)
            {
                LogMessages.LogError(errorMessagePrefix + " returned : " + res);
                // On any failure, maximum fan speed is marked unsupported and the MFSList
                // containers keep their previous values.
                SetFeatureMaxFanSpeedSupport(GPUIDInput, false);
            }
            else
            {
                // Verify that not got outside range
                if (current < parameterRange.iMin || current > parameterRange.iMax)
                {
                    String err = errorMessagePrefix + " for Percent got current (" + current + ") outside range: " + parameterRange.iMin + " , " + parameterRange.iMax;
                    LogMessages.LogError(err);
                }

                // A current value outside the range is only logged. Range, step and current are
                // stored regardless.
                MFSListMin_[GPUIDInput].SetValue(parameterRange.iMin);
                MFSListMax_[GPUIDInput].SetValue(parameterRange.iMax);
                MFSListStep_[GPUIDInput].SetValue(parameterRange.iStep);
                MFSListC_[GPUIDInput].SetValue(current);

                // The default is stored only on the first refresh, and only when it lies within
                // iMin..iMax. Example: range 20..100 with default 100 is stored.
                if (firstRefresh)
                {
                    // Verify that not got outside range
                    if (definitionDefault < parameterRange.iMin || definitionDefault > parameterRange.iMax)
                    {
                        SetFeatureMaxFanSpeedSupport(GPUIDInput, false);
                        String err = errorMessagePrefix + " for Percent got default (" + definitionDefault + ") outside range: " + parameterRange.iMin + " , " + parameterRange.iMax;
                        LogMessages.LogError(err);
                    }
                    else
                    {
                        MFSListD_[GPUIDInput].SetValue(definitionDefault);
                    }
                }
                SetFeatureMaxFanSpeedSupport(GPUIDInput, supported);
            }
            return res;
        }

        /// <summary>
        /// Writes the requested maximum fan speed when overclocking is requested in S_, and the
        /// default otherwise. It uses the same driver or NullDriver_ choice as the
        /// target-temperature setter.
        /// </summary>
        private Int32 SetMaxFanSpeed(Int32 GPUIDInput, Int32 AdapterIndex)
        {
            Int32 GPU_Max_Fan_Speed; // This maximum FanSpeed will be set alone

            if (S_.OverclockEnabled.Want.Requested)
            {
                // Set new maximum Fan Speed
                GPU_Max_Fan_Speed = S_.GetMaxFanSpeedTarget(GPUIDInput).Want.Requested;
            }
            else
            {
                // Get Default
                GPU_Max_Fan_Speed = S_.GetMaxFanSpeedTarget(GPUIDInput).Want.Default;
            }

            Int32 res = ADL.ADL.ADL_ERR;

            // The NullDriver_ setter is used when NullDriver is set, and also when the ADL
            // fan-limit setter delegate is null.
            if (!NullDriver && ADL.ADL.ADL_Overdrive6_FanPWMLimitData_Set != null)
            {
                // Only pass the maximum FanSpeed
                res = ADL.ADL.ADL_Overdrive6_FanPWMLimitData_Set(AdapterIndex, GPU_Max_Fan_Speed);

                if (res != ADL.ADL.ADL_OK)
                {
                    LogMessages.LogError("Set SetMaxFanSpeed fail. GPU Index=" + GPUIDInput + " return code=" + res);
                }
            }
            else
            {
                res = NullDriver_ADL_MaxFanSpeed_Set(AdapterIndex, GPU_Max_Fan_Speed);
            }
            return res;
        }

        //OD5-Begin
        private Int32 GetPerformanceDataFromDriver(Int32 GPUIDInput, Int32 AdapterIndex)
        {
            // OD5 GPUs read one parameter block. All other versions go to the OD6 capability-based
            // reader.
            if ((Int32)GPUODVersionList[GPUIDInput] == (Int32)ADLAMDEngineOverDriveVersion.OD_VERSION_5)
            {
                return GetOD5PerformanceData(GPUIDInput);
            }
            else
            {
                return GetOD6PerformanceData(GPUIDInput, AdapterIndex);
            }
        }

        /// <summary>
        /// Reads OD5 ranges, per-level current values and defaults, then fills the core clock,
        /// memory clock and core voltage containers level by level. It finishes with
        /// UpdateMaxMinofLevel and the ActivityList flag. The adapter index comes from
        /// Adapter.SAdapter.Index, not from a parameter. If the read fails, nothing is stored and
        /// the error code is returned.
        /// </summary>
        private Int32 GetOD5PerformanceData(Int32 GPUIDInput)
        {
            Int32 returnValue = 0;
            ODParameters odParameters = new ODParameters();
            List<ODPerformanceLevel> odPerformances = new List<ODPerformanceLevel>();
            List<ODPerformanceLevel> odPerformanceDefaults = new List<ODPerformanceLevel>();
            // Filled by the parameter read. It becomes the support flag for ActivityList at the
            // end.
            bool IsODAutoLimited = false;

            if (!NullDriver)
            {
              returnValue = this.IDEMOverDrive5_.GetOD5ParameterInfo(Adapter.SAdapter.Index, UDID_[GPUIDInput], ref odParameters, out odPerformanceDefaults, out odPerformances, ref IsODAutoLimited);
            }
            else
            {
                returnValue = this.GetOD5ParameterInfo(Adapter.SAdapter.Index, UDID_[GPUIDInput], ref odParameters, out odPerformances, out odPerformanceDefaults, ref IsODAutoLimited);
            }
                  
            if (returnValue == ADL.ADL.ADL_OK)
            {
                // Performance data is marked supported first. Later range checks may still turn
                // off individual clock or voltage features.
                SetFeaturePerformanceDataSupport(GPUIDInput, true);
                //CoreClock
                CCAListMin_[GPUIDInput].SetValue(odParameters.CoreClockRange.Min);
                CCAListMax_[GPUIDInput].SetValue(odParameters.CoreClockRange.Max);
                CCTListStep_[GPUIDInput].SetValue(odParameters.CoreClockRange.Step);
                // The loop count comes from PerformanceLevels_, not from the list lengths. Each
                // list needs at least that many entries, or the List indexer throws, and nothing
                // in this method catches it.
                for (Int32 i = 0; i < PerformanceLevels_[GPUIDInput]; i++)
                {
                   // Picks the displayed value: the driver's current clock when overclocking is
                   // enabled and unlocked. Otherwise it is the driver default on the first
                   // refresh, and the requested value for level i from S_ afterwards. Example:
                   // with overclocking off on a later refresh, the stored request is shown instead
                   // of the driver value.
                   Int32 coreClockValue = (OverclockEnabledC_.Value.Value && UnlockedC_.Value.Value) ?
                       odPerformances[i].CoreClock :
                       (firstRefresh ? odPerformanceDefaults[i].CoreClock :
                            S_.GetCoreClockTarget(GPUIDInput).GetWant(i).Requested);

                    // On the first refresh, with overclocking disabled or locked, any level whose
                    // driver current differs from its default marks the state out of sync.
                    if (notInSyncWithDriver== false)
                    {
                        if (OverclockEnabledC_.Value.Value == false || UnlockedC_.Value.Value == false)
                        {
                            if (firstRefresh)//coming in from snap, mismatch is not a problem.. it may not have the preferred default values..
                            {
                                if (odPerformanceDefaults[i].CoreClock != odPerformances[i].CoreClock)
                                {
                                    notInSyncWithDriver = true;
                                }
                            }

                        }

                    }

                    // The current container gets the selected value, while the default container
                    // always gets the driver's default for that level.
                    CCTListListC_[GPUIDInput][i].SetValue(coreClockValue);
                    CCTListListD_[GPUIDInput][i].SetValue(odPerformanceDefaults[i].CoreClock);
  
                    // A failed range check on any level turns off both core clock features. This
                    // method never turns them back on.
                    if( IsNotValidRangeData( odParameters.CoreClockRange.Min,odParameters.CoreClockRange.Max,  odParameters.CoreClockRange.Step,
                                             coreClockValue, odPerformanceDefaults[i].CoreClock))
                    {
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.CCAList, false);
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.CCTList, false);                    	                       
                    }
                }

                //MemoryClock
                MCAListMin_[GPUIDInput].SetValue(odParameters.MemoryClockRange.Min);
                MCAListMax_[GPUIDInput].SetValue(odParameters.MemoryClockRange.Max);
                MCTListStep_[GPUIDInput].SetValue(odParameters.MemoryClockRange.Step);
                // Memory clocks use the same selection, sync check and range check as core clocks,
                // applied to the MemoryClock fields.
                for (Int32 i = 0; i < PerformanceLevels_[GPUIDInput]; i++)
                {
                   Int32 memoryClockValue = (OverclockEnabledC_.Value.Value && UnlockedC_.Value.Value) ?
                       odPerformances[i].MemoryClock :
                       (firstRefresh ? odPerformanceDefaults[i].MemoryClock :
                            S_.GetMemoryClockTarget(GPUIDInput).GetWant(i).Requested);
                    
                    if (notInSyncWithDriver == false)
                    {
                        if (OverclockEnabledC_.Value.Value == false || UnlockedC_.Value.Value == false)
                        {
                            if (firstRefresh)//coming in from snap, mismatch is not a problem.. it may not have the preferred default values..
                            {
                                if (odPerformanceDefaults[i].MemoryClock != odPerformances[i].MemoryClock)
                                {
                                    notInSyncWithDriver = true;
                                }
                            }

                        }

                    }

                    MCTListListC_[GPUIDInput][i].SetValue(memoryClockValue);
                    MCTListListD_[GPUIDInput][i].SetValue(odPerformanceDefaults[i].MemoryClock);
  
                    // A level outside the memory clock range turns off both memory clock features.
                    if( IsNotValidRangeData( odParameters.MemoryClockRange.Min,odParameters.MemoryClockRange.Max,  odParameters.MemoryClockRange.Step,
                                             memoryClockValue, odPerformanceDefaults[i].MemoryClock))
                    {
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.MCAList, false);
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.MCTList, false);
                    }

                }

                //CoreVoltage
                CVAListMin_[GPUIDInput].SetValue(odParameters.CoreVoltageRange.Min);
                CVAListMax_[GPUIDInput].SetValue(odParameters.CoreVoltageRange.Max);
                CVTListStep_[GPUIDInput].SetValue(odParameters.CoreVoltageRange.Step);
                // Core voltages follow the same per-level rules as the clocks.
                for (Int32 i = 0; i <  PerformanceLevels_[GPUIDInput]; i++)
                {
                   Int32 coreVoltageValue = (OverclockEnabledC_.Value.Value && UnlockedC_.Value.Value) ?
                       odPerformances[i].CoreVoltage :
                       (firstRefresh ? odPerformanceDefaults[i].CoreVoltage :
                            S_.GetCoreVoltageTarget(GPUIDInput).GetWant(i).Requested);                   

                    if (notInSyncWithDriver == false)
                    {
                        if (OverclockEnabledC_.Value.Value == false || UnlockedC_.Value.Value == false)
                        {
                            if (firstRefresh)//coming in from snap, mismatch is not a problem.. it may not have the preferred default values..
                            {
                                if (odPerformanceDefaults[i].CoreVoltage != odPerformances[i].CoreVoltage)
                                {
                                    notInSyncWithDriver = true;
                                }
                            }

                        }

                    }

                    CVTListListC_[GPUIDInput][i].SetValue(coreVoltageValue);
                    CVTListListD_[GPUIDInput][i].SetValue(odPerformanceDefaults[i].CoreVoltage);
  
                    // A level outside the voltage range turns off both core voltage features.
                    if( IsNotValidRangeData( odParameters.CoreVoltageRange.Min,odParameters.CoreVoltageRange.Max,  odParameters.CoreVoltageRange.Step,
                                             coreVoltageValue, odPerformanceDefaults[i].CoreVoltage))
                    {
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.CVAList, false);
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.CVTList, false);
                    } 
                    
                }

                // Runs after all three tables are filled, so it sees this refresh's values.
                UpdateMaxMinofLevel(GPUIDInput);
                SetFeatureSupport(GPUIDInput, OverDriveFeatureID.ActivityList, IsODAutoLimited);
            }
            return returnValue;
        }

        /// <summary>
        /// Reads OD6 capabilities, preferring the extended query. When the extended capabilities
        /// report the heat-map bit, it records heat-map support and parses percentage data.
        /// Otherwise it parses absolute clock data from the basic capabilities. It returns the last
        /// capabilities result, not the parse result.
        /// </summary>
        private Int32 GetOD6PerformanceData(Int32 GPUIDInput, Int32 AdapterIndex)
        {
            Int32 returnValue = ADL.ADL.ADL_ERR;
            ADL.ADLOD6Capabilities odCapabilities = new ADLOD6Capabilities();
            ADLOD6CapabilitiesEx odCapabilityEx = new ADLOD6CapabilitiesEx();

            // This is a TU4 Onward Feature
            if (!NullDriver)
            {
                if (ADL.ADL.ADL_Overdrive6_CapabilitiesEx_Get != null)
                {
                    // The extended query fills odCapabilityEx through an out parameter, and
                    // odCapabilities stays empty on this path.
                    returnValue = ADL.ADL.ADL_Overdrive6_CapabilitiesEx_Get(AdapterIndex, out odCapabilityEx);

                    // The AND with equality passes whenever the heat-map bit is set. Here the
                    // container is only ever set to true, never cleared.
                    if (returnValue == ADL.ADL.ADL_OK && ((odCapabilityEx.Capabilities & (Int32)ADLOD6CapabilitiesEx.ADLOD6Capabilities_HeatardMap_Supported) == (Int32)ADLOD6CapabilitiesEx.ADLOD6Capabilities_HeatardMap_Supported))
                        HeatMapSupportListC_[GPUIDInput].SetValue(true);
                }
                else if (ADL.ADL.ADL_Overdrive6_Capabilities_Get != null)
                {
                    // This basic query runs only when the extended delegate is null.
                    returnValue = ADL.ADL.ADL_Overdrive6_Capabilities_Get(AdapterIndex, ref odCapabilities);
                }
            }
            else
            {
                // With NullDriver set, only the basic capabilities are filled, so odCapabilityEx
                // stays at its initial value.
                returnValue = NullDriver_ADL_Overdrive6_Capabilities_Get(AdapterIndex, ref odCapabilities);
            }

            if (returnValue == ADL.ADL.ADL_OK)
            {
                // The choice reads the container, so a true value set in this call or an earlier
                // one selects the percentage parser.
                if (HeatMapSupportListC_[GPUIDInput].Value.Value)
                {
                    ParsePercentagePerformanceData(GPUIDInput, AdapterIndex, odCapabilityEx);
                }
                else
                {
                    // Make a second call as the structure is different
                    if (ADL.ADL.ADL_Overdrive6_Capabilities_Get != null)
                        returnValue = ADL.ADL.ADL_Overdrive6_Capabilities_Get(AdapterIndex, ref odCapabilities);

                    // After the second capabilities call, returnValue holds that call's result.
                    // The parser's own return value is not used.
                    ParseAbsolutePerformanceData(GPUIDInput, AdapterIndex, odCapabilities);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Handles OD6 GPUs whose capabilities report core clock or memory clock customization. It
        /// reads the default and custom performance states and fills the clock containers for each
        /// customizable kind. It returns ADL_ERR when neither bit is set, and otherwise the result
        /// of the last state read.
        /// </summary>
        private Int32 ParseAbsolutePerformanceData(int GPUIDInput, Int32 adapterIndex, ADLOD6Capabilities odCapabilities)
        {
            Int32 res = ADL.ADL.ADL_ERR;

            if ((odCapabilities.Capabilities & (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_SCLK_CUSTOMIZATION) == (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_SCLK_CUSTOMIZATION ||
                (odCapabilities.Capabilities & (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_MCLK_CUSTOMIZATION) == (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_MCLK_CUSTOMIZATION)
            {
                // Support is set as soon as either customization bit is present, before the state
                // reads succeed.
                SetFeaturePerformanceDataSupport(GPUIDInput, true);
                ADL.ADLOD6StateInfo odCurrentState = new ADLOD6StateInfo();
                ADL.ADLOD6StateInfo odDefaultState = new ADLOD6StateInfo();

                try
                {
                    if (!NullDriver)
                    {
                        if (ADL.ADL.ADL_Overdrive6_StateInfo_Get != null)
                        {
                            // The level count from the capabilities is placed in the state struct
                            // before it is passed to GetOverdrive6StateInfoFromADL.
                            odDefaultState.NumberOfPerformanceLevels = odCapabilities.NumberOfPerformanceLevels;
                            res = GetOverdrive6StateInfoFromADL(adapterIndex, (int)ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_DEFAULT_PERFORMANCE, ref odDefaultState);
                        }
                    }
                    else
                    {
                        res = NullDriver_ADL_Overdrive6_StateInfo_Get(adapterIndex, (int)ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_DEFAULT_PERFORMANCE, ref odDefaultState);
                    }

                    // The custom state is read only after the default state succeeds, so a failed
                    // default read leaves both tables unchanged.
                    if (res == ADL.ADL.ADL_OK)
                    {
                        if (!NullDriver)
                        {
                            if (ADL.ADL.ADL_Overdrive6_StateInfo_Get != null)
                            {
                                odCurrentState.NumberOfPerformanceLevels = odCapabilities.NumberOfPerformanceLevels;
                                res = GetOverdrive6StateInfoFromADL(adapterIndex, (int)ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_CUSTOM_PERFORMANCE, ref odCurrentState);
                            }
                        }
                        else
                        {
                            res = NullDriver_ADL_Overdrive6_StateInfo_Get(adapterIndex, (int)ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_CUSTOM_PERFORMANCE, ref odCurrentState);                            
                        }
                        if (res == ADL.ADL.ADL_OK)
                        {
                            // The core clock containers are filled only when the core clock
                            // customization bit is set. Otherwise the memory-only case skips this
                            // table.
                            if ((odCapabilities.Capabilities & (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_SCLK_CUSTOMIZATION) == (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_SCLK_CUSTOMIZATION)
                            {
                                CCAListMin_[GPUIDInput].SetValue(odCapabilities.CoreClockRange.Min);
                                CCAListMax_[GPUIDInput].SetValue(odCapabilities.CoreClockRange.Max);
                                CCTListStep_[GPUIDInput].SetValue(odCapabilities.CoreClockRange.Step);
                                // The loop count comes from PerformanceLevels_, not from
                                // NumberOfPerformanceLevels. Any exception while indexing the
                                // state levels is caught below.
                                for (int i = 0; i < PerformanceLevels_[GPUIDInput]; i++)
                                {
                                    ADL.ADLOD6PerformanceLevel odDefaultperf = odDefaultState.PerformanceLevels[i];
                                    ADL.ADLOD6PerformanceLevel odCurrentperf = odCurrentState.PerformanceLevels[i];

                                    // On the first refresh, with overclocking disabled or locked,
                                    // a level whose custom clock differs from its default marks
                                    // the state out of sync.
                                    if (notInSyncWithDriver == false)
                                    {
                                        if (OverclockEnabledC_.Value.Value == false || UnlockedC_.Value.Value == false)
                                        {
                                            if (firstRefresh)//coming in from snap, mismatch is not a problem..
                                            {
                                                if (odDefaultperf.CoreClock != odCurrentperf.CoreClock)
                                                {
                                                    notInSyncWithDriver = true;
                                                }
                                            }

                                        }

                                    }

                                    // Unlike OD5, the current container always takes the driver's
                                    // custom state, whatever the overclock state or refresh count.
                                    CCTListListC_[GPUIDInput][i].SetValue(odCurrentperf.CoreClock);
                                    CCTListListD_[GPUIDInput][i].SetValue(odDefaultperf.CoreClock);

                                    // A level whose values fail the range check turns off both
                                    // core clock features. They stay off for the rest of this
                                    // call.
                                    if (IsNotValidRangeData(odCapabilities.CoreClockRange.Min, odCapabilities.CoreClockRange.Max, odCapabilities.CoreClockRange.Step,
                                                             odCurrentperf.CoreClock, odDefaultperf.CoreClock))
                                    {
                                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.CCAList, false);
                                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.CCTList, false);
                                    }
                                }
                            }

                            // Memory clocks are filled only when the memory clock customization
                            // bit is set. They follow the same per-level rules as core clocks.
                            if ((odCapabilities.Capabilities & (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_MCLK_CUSTOMIZATION) == (int)ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_MCLK_CUSTOMIZATION)
                            {
                                MCAListMin_[GPUIDInput].SetValue(odCapabilities.MemoryClockRange.Min);
                                MCAListMax_[GPUIDInput].SetValue(odCapabilities.MemoryClockRange.Max);
                                MCTListStep_[GPUIDInput].SetValue(odCapabilities.MemoryClockRange.Step);
                                for (int i = 0; i < PerformanceLevels_[GPUIDInput]; i++)
                                {
                                    ADL.ADLOD6PerformanceLevel odDefaultperf = odDefaultState.PerformanceLevels[i];
                                    ADL.ADLOD6PerformanceLevel odCurrentperf = odCurrentState.PerformanceLevels[i];

                                    if (notInSyncWithDriver == false)
                                    {
                                        if (OverclockEnabledC_.Value.Value == false || UnlockedC_.Value.Value == false)
                                        {
                                            if (firstRefresh)//coming in from snap, mismatch is not a problem..
                                            {
                                                if (odDefaultperf.MemoryClock != odCurrentperf.MemoryClock)
                                                {
                                                    notInSyncWithDriver = true;
                                                }
                                            }

                                        }

                                    }

                                    MCTListListC_[GPUIDInput][i].SetValue(odCurrentperf.MemoryClock);
                                    MCTListListD_[GPUIDInput][i].SetValue(odDefaultperf.MemoryClock);

                                    // A memory clock level that fails the range check turns off
                                    // both memory clock features.
                                    if (IsNotValidRangeData(odCapabilities.MemoryClockRange.Min, odCapabilities.MemoryClockRange.Max, odCapabilities.MemoryClockRange.Step,
                                                             odCurrentperf.MemoryClock, odDefaultperf.MemoryClock))
                                    {
                                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.MCAList, false);
                                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.MCTList, false);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Only the exception message is logged. Tables filled before the throw keep
                    // their new values.
                    LogMessages.LogError("Failed to get the clock values " + e.Message);
                }

                // Runs even when a state read failed or threw, so levels are recomputed from
                // whatever the containers now hold.
                UpdateMaxMinofLevel(GPUIDInput);
                // In this path ActivityList is always marked supported, unlike OD5, where it
                // follows the auto-limited flag.
                SetFeatureSupport(GPUIDInput, OverDriveFeatureID.ActivityList, true);
            }
            return res;
        }
        #endregion //Private methods
    }      
}
#endregion
