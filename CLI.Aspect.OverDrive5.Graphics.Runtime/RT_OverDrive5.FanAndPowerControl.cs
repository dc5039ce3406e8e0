/*
 * Reads fan-speed and power-control capabilities and current values from the OverDrive driver
 * interface and writes fan-speed requests back to it, for each GPU of a graphics runtime aspect.
 * Each entry point takes a GPU index (used for the per-GPU list arrays, the UDID_ table and
 * GPUODVersionList) and an adapter index (passed to the driver). The code picks the OD5 or OD6
 * path from GPUODVersionList, and picks the NullDriver_ simulation functions instead of the ADL
 * delegates whenever NullDriver is set. Reads fill the Min/Max/Step/current (C_) and default (D_)
 * lists and the feature support and availability flags. They also read and update the firstRefresh
 * and notInSyncWithDriver fields. Writes take the requested value from S_ and go either to a set
 * call or to SetDefaultFanSpeed.
 */
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    using System;
    using System.Runtime.InteropServices;
    using VELVIVEX.ADL;
    using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;

    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        /// <summary>
        /// Returns the driver status code: 0 on success, -1 if the caps delegate is absent,
        /// otherwise the last ADL code seen. Exceptions are logged and do not change the code
        /// already held. When onlyCurrent is true it refreshes availability flags and current
        /// readings only. In that mode it leaves the Min/Max/Step, default and protocol lists, the
        /// fan-speed support reset and the algorithm lists untouched.
        /// </summary>
        private int GetOD6FanSpeedData(int GPUIDInput, int AdapterIndex, bool onlyCurrent)
        {
            // Single-bit masks tested with & against thermalControllerCaps.Capabilities,
            // od6CapabilitiesEx.Capabilities or fanSpeedInfo.SpeedType. A nonzero result means the
            // bit is set.
            const int fanSpeedControlCaps = 2;
            const int fanSpeedPercentReadCaps = 256;
            const int fanSpeedPercentWriteCaps = 512;
            const int fanSpeedRPMReadCaps = 1024;
            const int fanSpeedRPMWriteCaps = 2048;
            const int fanSpeedRPMCapabilityEx = 128;
            const int fanSpeedTypeAuto = 256;

            // Starts at -1, so an absent ThermalController_Caps delegate is handled the same as a
            // failed driver call.
            int returnResult = -1;

            try
            {
                ADLOD6ThermalControllerCaps thermalControllerCaps;

                thermalControllerCaps = new ADLOD6ThermalControllerCaps();

                if (!NullDriver)
                {
                    if (ADL.ADL_Overdrive6_ThermalController_Caps != null)
                    {
                        returnResult = ADL.ADL_Overdrive6_ThermalController_Caps(AdapterIndex, out thermalControllerCaps);
                    }
                }
                else
                {
                    // Simulated driver path. It fills the same struct by ref so the rest of the
                    // method runs unchanged.
                    returnResult = NullDriver_ADL_Overdrive6_ThermalController_Caps(AdapterIndex, ref thermalControllerCaps);
                }

                // Prefix for every log line below, so each error names the UDID of the GPU being
                // read.
                string method = "GetOD6FanSpeedData for (UDID = " + UDID_[GPUIDInput] + ")";

                if (0 != returnResult)
                {
                    LogMessages.LogError(method + " returned : " + returnResult);
                    // On a full refresh, a failed caps query turns all fan-speed features off for
                    // this GPU. A current-only refresh just logs the error and keeps the earlier
                    // support state.
                    if (!onlyCurrent)
                    {
                        SetFeatureFanSpeedSupport(GPUIDInput, false);
                    }
                }
                else
                {
                    #region - Determine if the driver supports fanspeed control and what type: Only if thermalControllerCaps Supports it

                    // Becomes true only when the driver reports a writable percent or RPM target
                    // below. It gates the FSPList/FSCList support flags.
                    bool isAtLeastOneTypeOfFanspeedSupported = false;
                    // 1 means no automatic fan type was reported; it becomes 2 when SpeedType has
                    // the fanSpeedTypeAuto bit. Later branches map 1 to Algorithm.Default and 2 to
                    // Algorithm.Auto.
                    int fanSpeedAlgorithmAuto = 1;

                    // Fan speed is read only when the controller reports the control bit. Example:
                    // Capabilities = 2 + 256 + 512 passes this test and also the percent read and
                    // write tests below.
                    if (0 != (thermalControllerCaps.Capabilities & fanSpeedControlCaps))
                    {
                        ADLOD6FanSpeedInfo fanSpeedInfo;

                        fanSpeedInfo = new ADLOD6FanSpeedInfo();

                        if (!NullDriver)
                        {
                            if (ADL.ADL_Overdrive6_FanSpeed_Get != null)
                            {
                                returnResult = ADL.ADL_Overdrive6_FanSpeed_Get(AdapterIndex, out fanSpeedInfo);
                            }
                        }
                        else
                        {
                            // If ADL_Overdrive6_FanSpeed_Get is absent on the real-driver path,
                            // returnResult keeps the 0 from the caps call. The code then goes on
                            // with a default-constructed fanSpeedInfo.
                            returnResult = NullDriver_ADL_Overdrive6_FanSpeed_Get(AdapterIndex, ref fanSpeedInfo);
                        }

                        if (0 != returnResult)
                        {

                            // The same full-refresh-only support reset as for a failed caps query.
                            if (!onlyCurrent)
                            {
                                SetFeatureFanSpeedSupport(GPUIDInput, false);
                            }
                        }
                        else
                        {
                            // All four fan lists are first marked unsupported. Each one is turned
                            // back on below only if the capability bits allow it, so a refresh
                            // never leaves a stale true flag.
                            SetFeatureSupport(GPUIDInput, OverDriveFeatureID.FSPTList, false);
                            SetFeatureSupport(GPUIDInput, OverDriveFeatureID.FSRTList, false);
                            SetFeatureSupport(GPUIDInput, OverDriveFeatureID.FSPAList, false);
                            SetFeatureSupport(GPUIDInput, OverDriveFeatureID.FSRAList, false);

                            ADLOD6CapabilitiesEx od6CapabilitiesEx;

                            od6CapabilitiesEx = new ADLOD6CapabilitiesEx();

                            // The extended capability query runs only against the real driver. In
                            // NullDriver mode the FSRA/FSPA lists keep the unsupported state set
                            // just above.
                            if (!NullDriver && ADL.ADL_Overdrive6_CapabilitiesEx_Get != null)
                            {
                                returnResult = ADL.ADL_Overdrive6_CapabilitiesEx_Get(AdapterIndex, out od6CapabilitiesEx);

                                if (0 != returnResult)
                                {
                                    LogMessages.LogError("ADL.ADL_Overdrive6_CapabilitiesEx_Get call failed with retCode= " + returnResult);
                                }
                                else if (0 != (od6CapabilitiesEx.Capabilities & fanSpeedRPMCapabilityEx))//Only if supported
                                {
                                    #region - RPM

                                    //-> Range
                                    if ((fanSpeedInfo.FanSpeedRPM < thermalControllerCaps.FanMinRPM) || (fanSpeedInfo.FanSpeedRPM > thermalControllerCaps.FanMaxRPM))
                                    {
                                        // An out-of-range current reading only marks the list
                                        // unavailable and logs it. The readings are still stored
                                        // below.
                                        SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSRAList, false);
                                        LogMessages.LogError(method + " for RPM got current (" + fanSpeedInfo.FanSpeedRPM + ") outside range: " + thermalControllerCaps.FanMinRPM + " , " + thermalControllerCaps.FanMaxRPM);
                                    }
                                    else
                                    {
                                        SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSRAList, true);
                                    }

                                    // Min, max and the current RPM are stored even when the
                                    // current value lies outside the range, so the UI can show the
                                    // raw driver value.
                                    FSRAListMin_[GPUIDInput].SetValue(thermalControllerCaps.FanMinRPM);
                                    FSRAListMax_[GPUIDInput].SetValue(thermalControllerCaps.FanMaxRPM);
                                    FSRAListNow_[GPUIDInput].SetValue(fanSpeedInfo.FanSpeedRPM);

                                    // The RPM read bit decides whether the reading list is
                                    // supported at all. Without it the list stays unsupported and
                                    // is also made unavailable.
                                    if (0 != (thermalControllerCaps.Capabilities & fanSpeedRPMReadCaps))
                                    {
                                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.FSRAList, true);
                                    }
                                    else
                                    {
                                        SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSRAList, false);
                                    }
                                    #endregion - RPM
                                }
                                else
                                {
                                    #region - Percent

                                    //-> Range
                                    if ((fanSpeedInfo.FanSpeedPercent < thermalControllerCaps.FanMinPercent) || (fanSpeedInfo.FanSpeedPercent > thermalControllerCaps.FanMaxPercent))
                                    {
                                        // Same range rule as the RPM branch. Example: min 0, max
                                        // 100, current 105 makes FSPAList unavailable but stores
                                        // 105 as Now.
                                        SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSPAList, false);
                                        LogMessages.LogError(method + " for Percent got current (" + fanSpeedInfo.FanSpeedPercent + ") outside range: " + thermalControllerCaps.FanMinPercent + " , " + thermalControllerCaps.FanMaxPercent);
                                    }
                                    else
                                    {
                                        SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSPAList, true);
                                    }

                                    FSPAListMin_[GPUIDInput].SetValue(thermalControllerCaps.FanMinPercent);
                                    FSPAListMax_[GPUIDInput].SetValue(thermalControllerCaps.FanMaxPercent);
                                    FSPAListNow_[GPUIDInput].SetValue(fanSpeedInfo.FanSpeedPercent);

                                    // Percent read bit: supported if set, otherwise the list is
                                    // also made unavailable.
                                    if (0 != (thermalControllerCaps.Capabilities & fanSpeedPercentReadCaps))
                                    {
                                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.FSPAList, true);
                                    }
                                    else
                                    {
                                        SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSPAList, false);
                                    }
                                    #endregion - Percent
                                }
                            }

                            // The target lists depend on which speed types the driver currently
                            // reports in SpeedType. Both the percent and RPM blocks can run in one
                            // call.
                            if (0 != (fanSpeedInfo.SpeedType & (int)ADL_OD6_FANCTRL.ADL_OD6_FANCTRL_SPEED_TYPE_PERCENT))
                            {
                                #region - Percent
                                // Availability here reflects only whether the current percent lies
                                // within the controller's min/max. The read-bit check further down
                                // can still make it unavailable.
                                if (((fanSpeedInfo.FanSpeedPercent < thermalControllerCaps.FanMinPercent) || (fanSpeedInfo.FanSpeedPercent > thermalControllerCaps.FanMaxPercent)))
                                {
                                    SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSPTList, false);
                                    LogMessages.LogError(method + " for Percent got current (" + fanSpeedInfo.FanSpeedPercent + ") outside range: " + thermalControllerCaps.FanMinPercent + " , " + thermalControllerCaps.FanMaxPercent);
                                }
                                else
                                {
                                    SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSPTList, true);
                                }

                                if (!onlyCurrent)
                                {
                                    // The target range starts at 20..100 and is narrowed to the
                                    // controller's limits. Example: FanMinPercent 30 and
                                    // FanMaxPercent 90 give 30..90; FanMinPercent 10 keeps the
                                    // minimum at 20.
                                    int fanSpeedPercentTargetMin = 20;
                                    int fanSpeedPercentTargetMax = 100;

                                    if (thermalControllerCaps.FanMinPercent > fanSpeedPercentTargetMin)
                                    {
                                        fanSpeedPercentTargetMin = thermalControllerCaps.FanMinPercent;
                                    }

                                    if (thermalControllerCaps.FanMaxPercent < fanSpeedPercentTargetMax)
                                    {
                                        fanSpeedPercentTargetMax = thermalControllerCaps.FanMaxPercent;
                                    }

                                    FSPTListMin_[GPUIDInput].SetValue(fanSpeedPercentTargetMin);
                                    FSPTListMax_[GPUIDInput].SetValue(fanSpeedPercentTargetMax);
                                    FSPTListStep_[GPUIDInput].SetValue(1);

                                    // On the first refresh only, both current and default target
                                    // start at 50, clamped into the target range. Example: range
                                    // 60..100 makes it 60, range 20..40 makes it 40. Later
                                    // refreshes keep whatever target the user set.
                                    if (firstRefresh)
                                    {
                                        int manualSpeed = 50;

                                        if (manualSpeed < fanSpeedPercentTargetMin)
                                        {
                                            manualSpeed = fanSpeedPercentTargetMin;
                                        }

                                        if (manualSpeed > fanSpeedPercentTargetMax)
                                        {
                                            manualSpeed = fanSpeedPercentTargetMax;
                                        }

                                        FSPTListD_[GPUIDInput].SetValue(manualSpeed);
                                        FSPTListC_[GPUIDInput].SetValue(manualSpeed);
                                    }

                                    // A reported percent type sets the protocol to Manual. The RPM
                                    // block below checks this value, so percent takes precedence
                                    // when both types are reported.
                                    FSPListC_[GPUIDInput].SetValue(Protocol.Manual);
                                    FSPListD_[GPUIDInput].SetValue(Protocol.Manual);
                                }

                                // Without the percent read bit the target list is unavailable,
                                // even if the range check above made it available.
                                if (0 == (thermalControllerCaps.Capabilities & fanSpeedPercentReadCaps))
                                {
                                    SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSPTList, false);
                                }

                                // Only the write bit makes the target list supported and counts as
                                // a usable fan-speed type for the FSPList/FSCList flags.
                                if (0 != (thermalControllerCaps.Capabilities & fanSpeedPercentWriteCaps))
                                {
                                    SetFeatureSupport(GPUIDInput, OverDriveFeatureID.FSPTList, true);
                                    isAtLeastOneTypeOfFanspeedSupported = true;
                                }
                                #endregion - Percent
                            }

                            if (0 != (fanSpeedInfo.SpeedType & (int)ADL_OD6_FANCTRL.ADL_OD6_FANCTRL_SPEED_TYPE_RPM))
                            {
                                #region - RPM
                                // Same current-in-range rule as the percent block, applied to RPM
                                // limits.
                                if ((fanSpeedInfo.FanSpeedRPM < thermalControllerCaps.FanMinRPM) || (fanSpeedInfo.FanSpeedRPM > thermalControllerCaps.FanMaxRPM))
                                {
                                    SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSRTList, false);
                                    LogMessages.LogError(method + " for RPM got current (" + fanSpeedInfo.FanSpeedRPM + ") outside range: " + thermalControllerCaps.FanMinRPM + " , " + thermalControllerCaps.FanMaxRPM);
                                }
                                else
                                {
                                    SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSRTList, true);
                                }

                                if (!onlyCurrent)
                                {
                                    // RPM targets use the controller limits directly, with a step
                                    // of 1 RPM and no extra narrowing.
                                    FSRTListMin_[GPUIDInput].SetValue(thermalControllerCaps.FanMinRPM);
                                    FSRTListMax_[GPUIDInput].SetValue(thermalControllerCaps.FanMaxRPM);
                                    FSRTListStep_[GPUIDInput].SetValue(1);

                                    // On the first refresh the current driver RPM becomes both the
                                    // default and the current target.
                                    if (firstRefresh)
                                    {
                                        FSRTListD_[GPUIDInput].SetValue(fanSpeedInfo.FanSpeedRPM);
                                        FSRTListC_[GPUIDInput].SetValue(fanSpeedInfo.FanSpeedRPM);
                                    }

                                    // Sets Automatic only if the percent block did not already set
                                    // Manual in this refresh. It dereferences the stored protocol
                                    // value, so FSPListC_ must already hold one.
                                    if (FSPListC_[GPUIDInput].Value.Value != Protocol.Manual)
                                    {
                                        FSPListC_[GPUIDInput].SetValue(Protocol.Automatic);
                                        FSPListD_[GPUIDInput].SetValue(Protocol.Automatic);
                                    }
                                }

                                // Missing RPM read bit makes the target unavailable. Missing write
                                // bit leaves it unsupported.
                                if (0 == (thermalControllerCaps.Capabilities & fanSpeedRPMReadCaps))
                                {
                                    SetFeatureAvailable(GPUIDInput, OverDriveFeatureID.FSRTList, false);
                                }

                                if (0 != (thermalControllerCaps.Capabilities & fanSpeedRPMWriteCaps))
                                {
                                    SetFeatureSupport(GPUIDInput, OverDriveFeatureID.FSRTList, true);
                                    isAtLeastOneTypeOfFanspeedSupported = true;
                                }

                                #endregion - RPM
                            }
                        }

                        // Checked whenever the fan-speed read was attempted, even if it failed.
                        // Then it uses whatever SpeedType the struct holds.
                        if (0 != (fanSpeedInfo.SpeedType & fanSpeedTypeAuto))
                        {
                            fanSpeedAlgorithmAuto = 2;
                        }
                    }
                    else if (!onlyCurrent)
                    {
                        // Full refresh with no control bit: every fan-speed feature is turned off
                        // for this GPU.
                        SetFeatureFanSpeedSupport(GPUIDInput, false);
                    }
                    #endregion - Determine if the driver supports fanspeed control and what type: Only if thermalControllerCaps Supports it

                    if (isAtLeastOneTypeOfFanspeedSupported)
                    {
                        // The current algorithm list is updated here only when overclocking is
                        // enabled and unlocked. The full-refresh block below sets FSCListC_ again
                        // anyway.
                        if (OverclockEnabledC_.Value.Value)
                        {
                            if (UnlockedC_.Value.Value)
                            {
                                if (1 == fanSpeedAlgorithmAuto)
                                {
                                    FSCListC_[GPUIDInput].SetValue(Algorithm.Default);
                                }
                                else
                                {
                                    FSCListC_[GPUIDInput].SetValue(Algorithm.Auto);
                                }
                            }
                        }

                        // Protocol and algorithm choice are supported once either target type is
                        // writable. They are never reset to false in this method.
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.FSPList, true);
                        SetFeatureSupport(GPUIDInput, OverDriveFeatureID.FSCList, true);
                    }

                    if (!onlyCurrent)
                    {
                        Algorithm current;

                        // When overclocking is disabled or locked, the driver's auto state is not
                        // shown. The first refresh uses Default, and later refreshes keep the
                        // algorithm requested in S_.
                        if ((!OverclockEnabledC_.Value.Value) || (!UnlockedC_.Value.Value))
                        {
                            if (firstRefresh)
                            {
                                current = Algorithm.Default;
                            }
                            else
                            {
                                current = S_.GetFanSpeedAlgorithm(GPUIDInput).Want.Requested;
                            }
                        }
                        else
                        {
                            // With overclocking enabled and unlocked, the driver's auto bit
                            // decides: 1 gives Default, 2 gives Auto.
                            current = (1 == fanSpeedAlgorithmAuto) ? Algorithm.Default : Algorithm.Auto;
                        }

                        Algorithm c = current;

                        FSCListC_[GPUIDInput].SetValue(c);
                        // The default algorithm is always Default, whatever the driver reports.
                        FSCListD_[GPUIDInput].SetValue(Algorithm.Default);

                        // notInSyncWithDriver is only ever set to true here, never cleared. It is
                        // set on the first refresh when overclocking is disabled or locked but the
                        // driver reports an automatic fan type, because the shown Default then
                        // differs from the driver.
                        if (!notInSyncWithDriver)
                        {
                            if ((!OverclockEnabledC_.Value.Value) || (!UnlockedC_.Value.Value))
                            {
                                if (firstRefresh)
                                {
                                    if (1 != fanSpeedAlgorithmAuto)
                                    {
                                        notInSyncWithDriver = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from marshalling or the list setters are logged and swallowed. The
                // caller gets the last driver code reached before the throw.
                LogMessages.LogError("Failed to get the fan speed values " + ex.Message);
            }

            return returnResult;
        }

        /// <summary>
        /// Applies the requested percent target from S_ for this GPU and returns the driver status.
        /// If the request is not yet applied, it is first mirrored into the current and default
        /// target lists, so a later read shows the value being sent.
        /// </summary>
        private int SetPercentFanSpeed(int GPUIDInput, int AdapterIndex)
        {
            int currentSpeed = S_.GetFanSpeedPercentTarget(GPUIDInput).Want.Requested;

            if (S_.GetFanSpeedPercentTarget(GPUIDInput).UnApplied())
            {
                FSPTListC_[GPUIDInput].SetValue(currentSpeed);
                FSPTListD_[GPUIDInput].SetValue(currentSpeed);
            }

            // Check driver version should call OD5 or OD6 version
            if ((int)GPUODVersionList[GPUIDInput] == (int)ADLOverdriveVersion.ADL_OD5)
            {
                // OD5 adapters use the OD5 setter, and every other OverDrive version goes to the
                // OD6 setter.
                return SetOD5PercentageFanSpeed(GPUIDInput, AdapterIndex, currentSpeed);
            }
            return SetOD6PercentageFanSpeed(GPUIDInput, AdapterIndex, currentSpeed);
        }

        /// <summary>
        /// Writes a percent fan speed through the OD5 interface, or restores the driver default fan
        /// behaviour. Note that the device calls use Adapter.SAdapter.Index and the UDID, not the
        /// AdapterIndex argument, which only reaches SetDefaultFanSpeed.
        /// </summary>
        private int SetOD5PercentageFanSpeed(int GPUIDInput, int AdapterIndex, int currentSpeed)
        {
            int valuereturned;

            if (!NullDriver)
            {
                // A manual speed is sent only when overclocking is requested and the requested
                // algorithm is not Default. Any other combination resets the fan to driver
                // defaults instead of writing currentSpeed.
                if (S_.OverclockEnabled.Want.Requested && S_.GetFanSpeedAlgorithm(GPUIDInput).Want.Requested != Algorithm.Default)
                {
                    valuereturned = IDEMOverDrive5_.SetFanSpeed(Adapter.SAdapter.Index, UDID_[GPUIDInput], (int)ADL_OVERDRIVE_FANCTRL.ADL_OD_FANCTRL_SPEED_TYPE_PERCENT,currentSpeed);
                }
                else
                {
                    valuereturned = SetDefaultFanSpeed(GPUIDInput,AdapterIndex);
                }
            }
            else
            {
                // In NullDriver mode the value is always written, without checking the overclock
                // or algorithm request.
                valuereturned = SetFanSpeed(Adapter.SAdapter.Index, UDID_[GPUIDInput], (int)ADL_OVERDRIVE_FANCTRL.ADL_OD_FANCTRL_SPEED_TYPE_PERCENT, currentSpeed);
            }

            return valuereturned;
        }

        /// <summary>
        /// Writes a percent fan speed through OD6. It returns -1 when the FanSpeed_Set delegate is
        /// absent or an exception is thrown, and otherwise the driver or reset code.
        /// </summary>
        private int SetOD6PercentageFanSpeed(int GPUIDInput, int AdapterIndex, int currentSpeed)
        {
            int valuereturned = -1;
            ADLOD6FanSpeedValue fanspeedvalue = new ADLOD6FanSpeedValue();
            IntPtr od6fan_ptr = IntPtr.Zero;
            try
            {
                if (!NullDriver)
                {
                    // The same gate as OD5: a manual write needs overclocking requested and a
                    // non-Default algorithm, otherwise the fan is reset.
                    if (S_.OverclockEnabled.Want.Requested && S_.GetFanSpeedAlgorithm(GPUIDInput).Want.Requested != Algorithm.Default)
                    {
                        if (ADL.ADL_Overdrive6_FanSpeed_Set != null)
                        {
                            fanspeedvalue.SpeedType = ADL_OD6_FANCTRL.ADL_OD6_FANCTRL_SPEED_TYPE_PERCENT;
                            fanspeedvalue.FanSpeed = currentSpeed;
                            // The OD6 set call takes a pointer, so the struct is copied into
                            // unmanaged memory of its marshalled size before the call.
                            int iSize = Marshal.SizeOf(fanspeedvalue);
                            od6fan_ptr = Marshal.AllocCoTaskMem(iSize);
                            Marshal.StructureToPtr(fanspeedvalue, od6fan_ptr, true);
                            valuereturned = ADL.ADL_Overdrive6_FanSpeed_Set(AdapterIndex, od6fan_ptr);
                        }
                    }
                    else
                    {
                        valuereturned = SetDefaultFanSpeed(GPUIDInput, AdapterIndex);
                    }
                }
                else
                {
                    valuereturned = NullDriver_ADL_Overdrive6_FanSpeed_Set(AdapterIndex, fanspeedvalue);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                // The pointer is non-zero only if allocation happened. The finally block runs on
                // success, failure and exceptions alike.
                if (IntPtr.Zero != od6fan_ptr)
                {
                    ADL.ADL_Main_Memory_Free(od6fan_ptr);
                }
            }
            return valuereturned;
        }

        /// <summary>
        /// The RPM counterpart of SetPercentFanSpeed: it mirrors an unapplied RPM request into the
        /// current and default lists, then dispatches on OD version.
        /// </summary>
        private int SetRPMFanSpeed(int GPUIDInput, int AdapterIndex)
        {
            int currentSpeed = S_.GetFanSpeedRPMTarget(GPUIDInput).Want.Requested;

            if (S_.GetFanSpeedRPMTarget(GPUIDInput).UnApplied())
            {
                FSRTListC_[GPUIDInput].SetValue(currentSpeed);
                FSRTListD_[GPUIDInput].SetValue(currentSpeed);
            }
            if ((int)GPUODVersionList[GPUIDInput] == (int)ADLOverdriveVersion.ADL_OD5)
            {
                return SetOD5RPMFanSpeed(GPUIDInput, AdapterIndex, currentSpeed);
            }
            return SetOD6RPMFanSpeed(GPUIDInput, AdapterIndex, currentSpeed);
        }

        /// <summary>
        /// The OD5 RPM write follows the same gating and index rules as SetOD5PercentageFanSpeed,
        /// with the RPM speed type.
        /// </summary>
        private int SetOD5RPMFanSpeed(int GPUIDInput, int AdapterIndex, int currentSpeed)
        {
            int valuereturned;

            if (!NullDriver)
            {
                // With overclocking not requested, or the algorithm at Default, the requested RPM
                // is ignored and defaults are restored.
                if (S_.OverclockEnabled.Want.Requested && S_.GetFanSpeedAlgorithm(GPUIDInput).Want.Requested != Algorithm.Default)
                {
                    valuereturned = IDEMOverDrive5_.SetFanSpeed(Adapter.SAdapter.Index, UDID_[GPUIDInput], (int)ADL_OVERDRIVE_FANCTRL.ADL_OD_FANCTRL_SPEED_TYPE_RPM, currentSpeed);
                }
                else
                {
                    valuereturned = SetDefaultFanSpeed(GPUIDInput, AdapterIndex);
                }
            }
            else
            {
                valuereturned = SetFanSpeed(Adapter.SAdapter.Index, UDID_[GPUIDInput], (int)ADL_OVERDRIVE_FANCTRL.ADL_OD_FANCTRL_SPEED_TYPE_RPM, currentSpeed);
            }

            return valuereturned;
        }

        /// <summary>
        /// The OD6 RPM write follows the same structure as the percent version, marshalling an
        /// RPM-typed speed value.
        /// </summary>
        private int SetOD6RPMFanSpeed(int GPUIDInput, int AdapterIndex, int currentSpeed)
        {
            int valuereturned = -1;

            ADLOD6FanSpeedValue fanspeedvalue = new ADLOD6FanSpeedValue();
            IntPtr od6fan_ptr = IntPtr.Zero;

            try
            {
                if (!NullDriver)
                {
                    // A manual RPM write happens only under the same overclock and algorithm
                    // conditions as the percent path.
                    if (S_.OverclockEnabled.Want.Requested && S_.GetFanSpeedAlgorithm(GPUIDInput).Want.Requested != Algorithm.Default)
                    {
                        if (ADL.ADL_Overdrive6_FanSpeed_Set != null)
                        {
                            fanspeedvalue.SpeedType = ADL_OD6_FANCTRL.ADL_OD6_FANCTRL_SPEED_TYPE_RPM;
                            fanspeedvalue.FanSpeed = currentSpeed;
                            // The struct is marshalled to unmanaged memory because the set
                            // delegate takes an IntPtr.
                            int iSize = Marshal.SizeOf(fanspeedvalue);
                            od6fan_ptr = Marshal.AllocCoTaskMem(iSize);
                            Marshal.StructureToPtr(fanspeedvalue, od6fan_ptr, true);
                            valuereturned = ADL.ADL_Overdrive6_FanSpeed_Set(AdapterIndex, od6fan_ptr);
                        }
                    }
                    else
                    {
                        valuereturned = SetDefaultFanSpeed(GPUIDInput, AdapterIndex);
                    }
                }
                else
                {
                    valuereturned = NullDriver_ADL_Overdrive6_FanSpeed_Set(AdapterIndex, fanspeedvalue);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                // Releases the unmanaged buffer whenever it was allocated, even if the set call
                // threw.
                if (IntPtr.Zero != od6fan_ptr)
                {
                    ADL.ADL_Main_Memory_Free(od6fan_ptr);
                }
            }
            return valuereturned;
        }

        /// <summary>
        /// Restores driver-controlled fan speed for one GPU. It returns 0 without calling anything
        /// when the OD6 reset delegate is absent. OD5 resets through IDEMOverDrive5_ with the
        /// SAdapter index and UDID, and OD6 through ADL with AdapterIndex.
        /// </summary>
        private int SetDefaultFanSpeed(int GPUIDInput, int AdapterIndex)
        {
            int valuereturned = 0;

            if ((int)GPUODVersionList[GPUIDInput] == (int)ADLOverdriveVersion.ADL_OD5)
            {
                valuereturned = IDEMOverDrive5_.ResetDefaultFanSpeed(Adapter.SAdapter.Index, UDID_[GPUIDInput]);
            }
            else
            {
                if (ADL.ADL_Overdrive6_FanSpeed_Reset != null)
                {
                    valuereturned = ADL.ADL_Overdrive6_FanSpeed_Reset(AdapterIndex);
                }
            }

            return valuereturned;
        }

        /// <summary>
        /// Reads power-control data through the OD5 or OD6 path, depending on this GPU's OverDrive
        /// version, and returns its status.
        /// </summary>
        private int GetPowerControlDataFromDriver(int GPUIDInput, int AdapterIndex)
        {
            if ((int)GPUODVersionList[GPUIDInput] == (int)ADLOverdriveVersion.ADL_OD5)
            {
                return GetOD5PowerControlData(GPUIDInput, AdapterIndex);
            }

            return GetOD6PowerControlData(GPUIDInput, AdapterIndex);
        }

        /// <summary>
        /// Fills the PCList Min/Max/Step/current lists and, on the first refresh, the default, from
        /// the OD5 power-control calls. Because returnResult starts at 0, an absent caps delegate
        /// counts as success with isSupported false. In that case zeroed values are stored and
        /// PCList is marked unsupported.
        /// </summary>
        private int GetOD5PowerControlData(int GPUIDInput, int AdapterIndex)
        {
            int returnResult = 0;
            int iCurrentValue = 0;
            int iDefaultValue = 0;
            bool isSupported = false;
            // Power control counts as supported only when the caps value equals exactly 1, not
            // when any bit is set.
            int ADL_OD_SUPPORTED = 1;

            ADLPowerControlInfo powerControlInfo = new ADLPowerControlInfo();

            int powerControlCaps;

            if (!NullDriver)
            {
                if (ADL.ADL_Overdrive5_PowerControl_Caps != null)
                {
                    powerControlCaps = 0;

                    returnResult = ADL.ADL_Overdrive5_PowerControl_Caps(AdapterIndex, out powerControlCaps);

                    if (returnResult == 0)
                    {
                        isSupported = (powerControlCaps == ADL_OD_SUPPORTED);

                        if (isSupported)
                        {
                            if (ADL.ADL_Overdrive5_PowerControlInfo_Get != null)
                            {
                                returnResult = ADL.ADL_Overdrive5_PowerControlInfo_Get(AdapterIndex, out powerControlInfo);
                            }

                            // Current and default values are read only after the info call
                            // succeeded. With an absent info delegate, the earlier 0 code lets
                            // this call run anyway.
                            if (ADL.ADL_Overdrive5_PowerControl_Get != null && returnResult == 0)
                            {
                                returnResult = ADL.ADL_Overdrive5_PowerControl_Get(AdapterIndex, out iCurrentValue, out iDefaultValue);
                            }
                        }
                    }
                }
            }
            else
            {
                powerControlCaps = 0;

                // NullDriver queries are keyed by GPU index rather than by adapter index.
                returnResult = NullDriver_ADL_PowerControl_Caps(GPUIDInput, ref powerControlCaps);

                if (returnResult == 0)
                {
                    isSupported = (powerControlCaps == ADL_OD_SUPPORTED);

                    if (isSupported)
                    {
                        returnResult = NullDriver_ADL_PowerControlInfo_Get(GPUIDInput, ref powerControlInfo);
                        returnResult &= NullDriver_ADL_PowerControl_Get(GPUIDInput, ref iCurrentValue, ref iDefaultValue);
                    }
                }
            }

            string method = "GetPowerControlInfo for (UDID = " + UDID_[GPUIDInput] + ")";

            // Any driver failure turns off power-control support and leaves the PCList values as
            // they were.
            if (0 != returnResult)
            {
                LogMessages.LogError(method + " returned : " + returnResult);
                SetFeaturePowerControlSupport(GPUIDInput, false);
            }
            else
            {
                // An out-of-range current value is only logged. It is still stored as current, for
                // example 60 with range -50..50.
                if ((iCurrentValue < powerControlInfo.iMinValue) || (iCurrentValue > powerControlInfo.iMaxValue))
                {
                    LogMessages.LogError(method + " for Percent got current (" + iCurrentValue + ") outside range: " + powerControlInfo.iMinValue + " , " + powerControlInfo.iMaxValue);
                }

                PCListMin_[GPUIDInput].SetValue(powerControlInfo.iMinValue);
                PCListMax_[GPUIDInput].SetValue(powerControlInfo.iMaxValue);
                PCListStep_[GPUIDInput].SetValue(powerControlInfo.iStepValue);
                PCListC_[GPUIDInput].SetValue(iCurrentValue);

                // The default is captured only on the first refresh. If it lies outside min..max,
                // power-control support is turned off and no default is stored.
                if (firstRefresh)
                {
                    if ((iDefaultValue < powerControlInfo.iMinValue) || (iDefaultValue > powerControlInfo.iMaxValue))
                    {
                        SetFeaturePowerControlSupport(GPUIDInput, false);
                        LogMessages.LogError(method + " for Percent got default (" + iDefaultValue + ") outside range: " + powerControlInfo.iMinValue + " , " + powerControlInfo.iMaxValue);
                    }
                    else
                    {
                        PCListD_[GPUIDInput].SetValue(iDefaultValue);
                    }
                }

                // PCList support follows the caps result and is written after the first-refresh
                // check.
                SetFeatureSupport(GPUIDInput, OverDriveFeatureID.PCList, isSupported);
            }

            return returnResult;
        }

        /// <summary>
        /// The OD6 version of the power-control read. It starts from -1, so an absent caps delegate
        /// is logged as a failure and disables power control.
        /// </summary>
        private int GetOD6PowerControlData(int GPUIDInput, int AdapterIndex)
        {
            Value_bool val = HeatMapSupportListC_[GPUIDInput].Value;

            // When HeatMapSupportListC_ is true, the method returns 0 at once and leaves all
            // power-control lists and flags untouched.
            if (val.Value)
            {
                return 0;
            }

            int returnResult = -1;
            int iCurrentValue = 0;
            int iDefaultValue = 0;
            bool isSupported = false;
            // As in OD5, only a caps value of exactly 1 means supported.
            int ADL_OD_SUPPORTED = 1;
            ADLPowerControlInfo powerControlInfo = new ADLPowerControlInfo();
            int powerControlCaps;

            if (!NullDriver)
            {
                if (ADL.ADL_Overdrive6_PowerControl_Caps != null)
                {
                    powerControlCaps = 0;
                    returnResult = ADL.ADL_Overdrive6_PowerControl_Caps(AdapterIndex, out powerControlCaps);

                    if (returnResult == 0)
                    {
                        isSupported = (powerControlCaps == ADL_OD_SUPPORTED);

                        if (isSupported)
                        {
                            if (ADL.ADL_Overdrive6_PowerControlInfo_Get != null)
                            {
                                returnResult = ADL.ADL_Overdrive6_PowerControlInfo_Get(AdapterIndex, out powerControlInfo);
                            }

                            // The current and default reads depend on the info call having
                            // returned 0.
                            if (ADL.ADL_Overdrive6_PowerControl_Get != null && returnResult == 0)
                            {
                                returnResult = ADL.ADL_Overdrive6_PowerControl_Get(AdapterIndex, out iCurrentValue, out iDefaultValue);
                            }
                        }
                    }
                }
            }
            else
            {
                powerControlCaps = 0;

                // The simulated path uses the same NullDriver functions as OD5, keyed by GPU
                // index.
                returnResult = NullDriver_ADL_PowerControl_Caps(GPUIDInput, ref powerControlCaps);

                if (returnResult == 0)
                {
                    isSupported = (powerControlCaps == ADL_OD_SUPPORTED);

                    if (isSupported)
                    {
                        returnResult = NullDriver_ADL_PowerControlInfo_Get(GPUIDInput, ref powerControlInfo);
                        returnResult &= NullDriver_ADL_PowerControl_Get(GPUIDInput, ref iCurrentValue, ref iDefaultValue);
                    }
                }
            }

            string method = "GetPowerControlInfo for (UDID = " + UDID_[GPUIDInput] + ")";

            // A failure disables power control. Success stores limits, step and current even when
            // current is out of range.
            if (0 != returnResult)
            {
                LogMessages.LogError(method + " returned : " + returnResult);
                SetFeaturePowerControlSupport(GPUIDInput, false);
            }
            else
            {
                if ((iCurrentValue < powerControlInfo.iMinValue) || (iCurrentValue > powerControlInfo.iMaxValue))
                {
                    LogMessages.LogError(method + " for Percent got current (" + iCurrentValue + ") outside range: " + powerControlInfo.iMinValue + " , " + powerControlInfo.iMaxValue);
                }

                PCListMin_[GPUIDInput].SetValue(powerControlInfo.iMinValue);
                PCListMax_[GPUIDInput].SetValue(powerControlInfo.iMaxValue);
                PCListStep_[GPUIDInput].SetValue(powerControlInfo.iStepValue);
                PCListC_[GPUIDInput].SetValue(iCurrentValue);

                if (firstRefresh)
                {
                    // On the first refresh an out-of-range default disables power control, while
                    // an in-range default is stored in PCListD_.
                    if ((iDefaultValue < powerControlInfo.iMinValue) || (iDefaultValue > powerControlInfo.iMaxValue))
                    {
                        SetFeaturePowerControlSupport(GPUIDInput, false);
                        LogMessages.LogError(method + " for Percent got default (" + iDefaultValue + ") outside range: " + powerControlInfo.iMinValue + " , " + powerControlInfo.iMaxValue);
                    }
                    else
                    {
                        PCListD_[GPUIDInput].SetValue(iDefaultValue);
                    }
                }

                // The support flag is set from the caps comparison after the lists are filled.
                SetFeatureSupport(GPUIDInput, OverDriveFeatureID.PCList, isSupported);
            }

            return returnResult;
        }
    }
}
