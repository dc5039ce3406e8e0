/*
 * Reads fan speed, power control, per-level clock and voltage data, live activity and multi-GPU
 * grouping for one adapter, then writes the results into per-GPU value lists and feature-support
 * flags keyed by GPU index. Each reader calls the OverDrive5 driver interface, or the class's own
 * same-named or NullDriver_ methods when NullDriver is set, logs a failing return code and returns
 * it. Shared state steers the writes: firstRefresh decides whether defaults and initial targets
 * are seeded, and notInSyncWithDriver is latched true on a first refresh that finds the driver
 * away from its defaults. OverclockEnabledC_ and UnlockedC_ decide whether shown targets come from
 * the driver or from the requested settings in S_. SetPowerControl writes a power target, and in
 * null-driver mode it stores it in settings that NullDriver_ADL_PowerControl_Get reads back.
 */
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    using System;
    using System.Collections.Generic;

    using VELVIVEX.ADL;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.LOG.Foundation;

    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        /// <summary>
        /// Reads the fan speed entries for one GPU. When onlyCurrent is true, only the read-side
        /// lists (min, max, now) and the per-entry support flags are refreshed. Target ranges,
        /// defaults, write protocol and algorithm are left alone, and a failing call does not
        /// switch off fan speed support. Returns the driver return code.
        /// </summary>
        private int GetFanSpeedDataFromDriver(int GPUIDInput, bool onlyCurrent)
        {
            int adlRC = 0;
            
            List<FanSpeedInfo> fanSpeedList;

            // get current speed
            if (!this.NullDriver)
            {
                // Both branches pass the adapter index and the GPU's UDID and fill fanSpeedList
                // only through the out parameter.
                adlRC = this.IDEMOverDrive5_.GetFanSpeedInfo(this.Adapter.SAdapter.Index, this.UDID_[GPUIDInput], out fanSpeedList);
            }
            else
            {
                adlRC = GetFanSpeedInfo(this.Adapter.SAdapter.Index, this.UDID_[GPUIDInput], out fanSpeedList);
            }

            string name = "GetFanSpeedInfo for (UDID = " + this.UDID_[GPUIDInput] + ")"; 
            // A failure turns fan speed support off only on a full read; a failing current-only
            // poll is just logged and leaves the lists as they were.
            if (adlRC != ADL.ADL_OK)
            {
                LogMessages.LogError(name + " returned : " + adlRC);

                if (!onlyCurrent)
                {
                    this.SetFeatureFanSpeedSupport(GPUIDInput, false);
                }
            }
            else
            {
                // Becomes true once any percent or RPM entry reports ReadSupport and is never set
                // back, so one readable entry is enough to enable the algorithm features below.
                bool readSupport = false;

                /* save control type in algorithm list */
                int fanControlMode = 1;

                // Entries of a type other than percent or RPM only update the control mode.
                // fanControlMode ends as the SpeedControlMode of the last entry of any type, or
                // stays 1 when the list is empty.
                foreach (FanSpeedInfo singleFanSpeedInfo in fanSpeedList)
                {
                    // Percent entries fill the FSPA read lists and FSPT target lists; RPM entries
                    // fill the FSRA and FSRT lists in the branch below.
                    if (singleFanSpeedInfo.speedType == ADL.ADL_DL_FANCTRL_SPEED_TYPE_PERCENT)
                    {                        
                        // Set External "Read" Value (Current Value)                        
                        if ((singleFanSpeedInfo.CurrentSpeed < singleFanSpeedInfo.MinSpeed) || (singleFanSpeedInfo.CurrentSpeed > singleFanSpeedInfo.MaxSpeed))
                        {
                            // An out-of-range current only marks percent as unavailable and logs
                            // it; the raw min, max and current are still stored below.
                            this.SetFeatureFanSpeedPercentAvailable(GPUIDInput, false);

                            string errorMessage = name + " for Percent got current (" +
                                                    singleFanSpeedInfo.CurrentSpeed + ") outside range: " +
                                                    singleFanSpeedInfo.MinSpeed + " , " + singleFanSpeedInfo.MaxSpeed;

                            LogMessages.LogError(errorMessage);
                        } 

                        // Read-side range and current are stored exactly as the driver reports
                        // them, even if the current lies outside that range.
                        this.FSPAListMin_[GPUIDInput].SetValue(singleFanSpeedInfo.MinSpeed);                               
                        this.FSPAListMax_[GPUIDInput].SetValue(singleFanSpeedInfo.MaxSpeed);                               
                        this.FSPAListNow_[GPUIDInput].SetValue(singleFanSpeedInfo.CurrentSpeed);

                        if (!onlyCurrent)
                        {
                            # region SET_TARGETS
                            // Set External "Write" Values

                            // Set the Min & Max and initial Default value

                            // Don't allow setting of target below 20
                            int min_value = 20;

                            // Don't allow setting speed above 100
                            int max_value = 100;

                            // The target range is the overlap of the driver range and 20..100. A
                            // driver range of 0..100 gives targets 20..100, and a range of 30..90
                            // gives 30..90.
                            if (singleFanSpeedInfo.MinSpeed > min_value)
                                min_value = singleFanSpeedInfo.MinSpeed;

                            if (singleFanSpeedInfo.MaxSpeed < max_value)
                                max_value = singleFanSpeedInfo.MaxSpeed;                           

                            // The target step is always 1 percent.
                            this.FSPTListMin_[GPUIDInput].SetValue(min_value);
                            this.FSPTListMax_[GPUIDInput].SetValue(max_value);
                            this.FSPTListStep_[GPUIDInput].SetValue(Convert.ToInt32(1));
                            
                            // Set the defaults on start 
                            if (this.firstRefresh)
                            {
                                // The start value is 50 pulled into the target range, so a range
                                // of 60..100 gives 60 and a range of 20..40 gives 40. It is
                                // written only on the first refresh, so later refreshes keep the
                                // current target chosen since then.
                                int driverDefault = 50;

                                if (driverDefault < min_value)
                                    driverDefault = min_value;

                                if (driverDefault > max_value)
                                    driverDefault = max_value;

                                this.FSPTListD_[GPUIDInput].SetValue(driverDefault);
                                this.FSPTListC_[GPUIDInput].SetValue(driverDefault);
                            }

                            // Set the speed type used for writing
                            this.FSPListC_[GPUIDInput].SetValue((Protocol)singleFanSpeedInfo.speedType);
                            // Percent sets the write protocol unconditionally, so within one pass
                            // it wins over an RPM entry, whichever comes first.
                            this.FSPListD_[GPUIDInput].SetValue((Protocol)singleFanSpeedInfo.speedType);

                            # endregion
                        }

                        // Support flags are set per entry, so if several entries share a type, the
                        // last one's ReadSupport and WriteSupport decide.
                        this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSPAList, singleFanSpeedInfo.ReadSupport);
                        this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSPTList, singleFanSpeedInfo.WriteSupport);
                        // Latches the read support flag that enables the algorithm features after
                        // the loop.
                        if (!readSupport)
                            readSupport = singleFanSpeedInfo.ReadSupport;                            
                    }
                    else if (singleFanSpeedInfo.speedType == ADL.ADL_DL_FANCTRL_SPEED_TYPE_RPM)
                    {
                        // Set External "Read" Value (Current Value)                       
                        if ((singleFanSpeedInfo.CurrentSpeed < singleFanSpeedInfo.MinSpeed) || (singleFanSpeedInfo.CurrentSpeed > singleFanSpeedInfo.MaxSpeed))
                        {
                            // Same range check as for percent: an out-of-range current disables
                            // RPM availability and is logged, but the values are still stored.
                            this.SetFeatureFanSpeedRPMAvailable(GPUIDInput, false);

                            string errorMessage = name + " for RPM got current (" +
                                                    singleFanSpeedInfo.CurrentSpeed + ") outside range: " +
                                                    singleFanSpeedInfo.MinSpeed + " , " + singleFanSpeedInfo.MaxSpeed;
                            
                            LogMessages.LogError(errorMessage);                           
                        }

                        this.FSRAListMin_[GPUIDInput].SetValue(singleFanSpeedInfo.MinSpeed);
                        this.FSRAListMax_[GPUIDInput].SetValue(singleFanSpeedInfo.MaxSpeed);
                        this.FSRAListNow_[GPUIDInput].SetValue(singleFanSpeedInfo.CurrentSpeed);


                        if (!onlyCurrent)
                        {
                            # region SET_TARGETS
                            // Set External "Write" Values

                            // Set the Min & Max and initial Default value
                            this.FSRTListMin_[GPUIDInput].SetValue(singleFanSpeedInfo.MinSpeed);
                            // Unlike percent, RPM targets use the driver range with no extra
                            // clamping.
                            this.FSRTListMax_[GPUIDInput].SetValue(singleFanSpeedInfo.MaxSpeed);
                            // The RPM target step is always 1.
                            this.FSRTListStep_[GPUIDInput].SetValue(Convert.ToInt32(1));                            

                            if (this.firstRefresh)
                            {
                                // On the first refresh, the default comes from the driver's
                                // DefaultSpeed and the current target from its live CurrentSpeed,
                                // not from a fixed value as for percent.
                                this.FSRTListD_[GPUIDInput].SetValue(singleFanSpeedInfo.DefaultSpeed);
                                this.FSRTListC_[GPUIDInput].SetValue(singleFanSpeedInfo.CurrentSpeed);                                
                            }

                            // If we already have a criteria (from Percent list), don't set it to RPM
                            if (this.FSPListC_[GPUIDInput].Value.Value != (Protocol)ADL.ADL_DL_FANCTRL_SPEED_TYPE_PERCENT)
                            {
                                // Set the speed type used for writing
                                this.FSPListC_[GPUIDInput].SetValue((Protocol)singleFanSpeedInfo.speedType);
                                // The guard above keeps percent as the write protocol once
                                // FSPListC_ holds it. That value persists across refreshes, so RPM
                                // only becomes the write protocol when percent was never set.
                                this.FSPListD_[GPUIDInput].SetValue((Protocol)singleFanSpeedInfo.speedType);
                            }
                            # endregion
                        }

                        // Per-entry RPM read and target support, with the last RPM entry winning
                        // if there are several.
                        this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSRAList, singleFanSpeedInfo.ReadSupport);
                        this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSRTList, singleFanSpeedInfo.WriteSupport);
                        if (!readSupport)
                            readSupport = singleFanSpeedInfo.ReadSupport;                            
                    }    

                    // Save optional automatic fan speed algorithm
                    fanControlMode = singleFanSpeedInfo.SpeedControlMode;                  
                }

                // The algorithm features are enabled only when some entry is readable. Nothing
                // here turns them off when no entry is readable.
                if (readSupport)
                {
                    // Only while overclocking is both enabled and unlocked does the driver's
                    // control mode overwrite the current algorithm. Mode 1 maps to Performance and
                    // any other mode maps to Target.
                    if (this.OverclockEnabledC_.Value.Value)
                    {
                        if (this.UnlockedC_.Value.Value)
                        {
                            // Update Algorithm default with the control mode
                            if (fanControlMode == 1)
                                this.FSCListC_[GPUIDInput].SetValue(ACE.CLI.Aspect.OverDrive5.Graphics.Shared.Algorithm.Performance);
                            else
                                this.FSCListC_[GPUIDInput].SetValue(ACE.CLI.Aspect.OverDrive5.Graphics.Shared.Algorithm.Target);                            
                        }   
                    }
                    // Both the write-protocol and algorithm features are switched on together.
                    this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSPList, true);
                    this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.FSCList, true);
                }

                // Picks the algorithm value shown as current. With overclocking enabled and
                // unlocked, it follows the driver mode. Otherwise the first refresh shows
                // Performance and later refreshes show the algorithm requested in S_. For example,
                // locked with mode 2 after start, it shows whatever the user last requested.
                if (!onlyCurrent)
                {
                    // Set External "Read" Value
                    Algorithm algorithmC = (this.OverclockEnabledC_.Value.Value && this.UnlockedC_.Value.Value) ?
                        ((fanControlMode == 1) ? Algorithm.Performance : Algorithm.Target) :
                        (this.firstRefresh ? Algorithm.Performance : this.S_.GetFanSpeedAlgorithm(GPUIDInput).Want.Requested);

                    // When readSupport and overclocking were both on, this writes the same
                    // mode-based value already set above, so the result stays consistent.
                    this.FSCListC_[GPUIDInput].SetValue(algorithmC);

                    // Set Default on start 
                    this.FSCListD_[GPUIDInput].SetValue(Algorithm.Performance);

                    // Set when the after start driver value and selected one differs
                    if (this.notInSyncWithDriver == false)
                    {
                        // On the first refresh, while overclocking is not both enabled and
                        // unlocked, any driver control mode other than 1 means the driver is not
                        // at its Performance default, so the out-of-sync flag is latched. This
                        // method never clears it.
                        if (!this.OverclockEnabledC_.Value.Value || !this.UnlockedC_.Value.Value)
                        {
                            if (this.firstRefresh == true)
                            {
                                if (fanControlMode != 1)
                                    this.notInSyncWithDriver = true;                            
                            }
                        }
                    }
                }
            }

            // Callers get the raw driver code; ADL_OK means the lists were updated.
            return adlRC;
        }

        /// <summary>
        /// Pushes one GPU's power control target to the driver. The requested target is used when
        /// overclocking is requested; otherwise the target's default is sent, so turning
        /// overclocking off restores the default value.
        /// </summary>
        private int SetPowerControl(int GPUIDInput)
        {
            // Stays -1 when the driver entry point is not loaded, so that case is logged as a
            // failure.
            int adlRC = -1;
            int target = this.S_.OverclockEnabled.Want.Requested ? this.S_.GetPowerControlTarget(GPUIDInput).Want.Requested : this.S_.GetPowerControlTarget(GPUIDInput).Want.Default;

            if (!this.NullDriver)
            {
                // The driver call takes one adapter index belonging to the GPU, not the GPU index
                // itself.
                int index = this.GetOneAdapterIndexOfTheGPU(GPUIDInput);

                if (ADL.ADL_Overdrive5_PowerControl_Set != null)
                    adlRC = ADL.ADL_Overdrive5_PowerControl_Set(index , target);
            }
            else
            {
                // The null-driver path takes the GPU index and stores the value in settings.
                adlRC = this.NullDriver_ADL_PowerControl_Set(GPUIDInput, target);
            }

            // A failed set is only logged; the return code is passed back for the caller to act
            // on.
            if (adlRC != ADL.ADL_OK)
                LogMessages.LogError("Set SetPowerControlDataFromDriver fail. GPU Index="+GPUIDInput.ToString()+" return code="+adlRC.ToString());
            
            return adlRC;
        }

        /// <summary>
        /// Reads power control capability, range and values for one GPU. The calls run in order
        /// Caps, then Info, then Get, and each later step runs only while the earlier one
        /// succeeded. On success it fills the PC lists and sets PCList support from the capability
        /// check.
        /// </summary>
        private int GetPowerControlDataFromDriver(int GPUIDInput)
        {
            // Stays -1 when the Caps entry point is not loaded, which then takes the failure path
            // below.
            int adlRC = -1;
            int iCurrentValue = 0;
            int iDefaultValue = 0;
            bool support = false;
            int control_Type = 1;
            ADLPowerControlInfo PCinfo = new ADLPowerControlInfo();            

            // Reading the current driver value                      
            if (!this.NullDriver)
            {
                int index = this.GetOneAdapterIndexOfTheGPU(GPUIDInput);

                if (ADL.ADL_Overdrive5_PowerControl_Caps != null)
                    {
                    // The driver reports power control as supported only when this equals
                    // control_Type, which is 1.
                    int iSupported = 0;
                    adlRC = ADL.ADL_Overdrive5_PowerControl_Caps(index, ref iSupported);
                    if (adlRC == ADL.ADL_OK)
                    {
                        // If the caps report anything other than 1, adlRC is still ADL_OK. The
                        // success branch below then runs with PCinfo and the values as initialised
                        // here, and marks PCList unsupported.
                        support = (iSupported == control_Type);

                        // Get the parameter    
                        if (support)
                        {
                            // If the Info entry point is missing, adlRC keeps the OK from Caps and
                            // Get is still attempted, so the range stays at PCinfo's initial
                            // values.
                            if (ADL.ADL_Overdrive5_PowerControlInfo_Get != null)
                                adlRC = ADL.ADL_Overdrive5_PowerControlInfo_Get(index, ref PCinfo);

                            // Get runs only when every earlier step returned ADL_OK.
                            if (ADL.ADL_Overdrive5_PowerControl_Get != null && adlRC == ADL.ADL_OK)
                                adlRC = ADL.ADL_Overdrive5_PowerControl_Get(index, ref iCurrentValue, ref iDefaultValue);
                        }
                    }
                }
            }
            else
            {
                int iSupported = 0;

                // The null-driver methods take the GPU index, whereas the real path uses an
                // adapter index.
                adlRC = this.NullDriver_ADL_PowerControl_Caps(GPUIDInput, ref iSupported);
                if (adlRC == ADL.ADL_OK)
                {
                    support = (iSupported == control_Type);

                    // Get the parameter    
                    if (support)
                    {
                        adlRC = this.NullDriver_ADL_PowerControlInfo_Get(GPUIDInput, ref PCinfo);
                        // The &= combination gives 0 when both simulated results are 0.
                        adlRC &= this.NullDriver_ADL_PowerControl_Get(GPUIDInput, ref iCurrentValue, ref iDefaultValue);
                    }
                }
            }
                

            string name = "GetPowerControlInfo for (UDID = " + this.UDID_[GPUIDInput] + ")"; 
            // Any failure in the sequence switches off power control support for this GPU.
            if (adlRC != ADL.ADL_OK)
            {
                LogMessages.LogError(name + " returned : " + adlRC);

                this.SetFeaturePowerControlSupport(GPUIDInput, false);
            }
            else
            {
                // Check if the gotten current is not in the input range...
                if ((iCurrentValue < PCinfo.iMinValue) || (iCurrentValue > PCinfo.iMaxValue))
                {
                    // An out-of-range current is only logged; unlike the default check below, it
                    // does not change power control support.
                    string errorMessage = name + " for Percent got current (" +
                                            iCurrentValue + ") outside range: " +
                                            PCinfo.iMinValue + " , " + PCinfo.iMaxValue;

                    LogMessages.LogError(errorMessage);
                }

                // Set External "Read" Ranges
                this.PCListMin_[GPUIDInput].SetValue(PCinfo.iMinValue);
                // Read-side min, max and step come straight from the driver info.
                this.PCListMax_[GPUIDInput].SetValue(PCinfo.iMaxValue);
                this.PCListStep_[GPUIDInput].SetValue(PCinfo.iStepValue);

                // Set External "Read" Value (Current Value)
                this.PCListC_[GPUIDInput].SetValue(iCurrentValue);

                // Set the defaults on Start
                if (this.firstRefresh)
                {
                    // Check the Default Driver means we really have something
                    if ((iDefaultValue < PCinfo.iMinValue) || (iDefaultValue > PCinfo.iMaxValue))
                    {
                        // A default outside the driver range disables power control support and
                        // leaves PCListD_ unset.
                        this.SetFeaturePowerControlSupport(GPUIDInput, false);

                        string errorMessage = name + " for Percent got default (" +
                                                iDefaultValue + ") outside range: " +
                                                PCinfo.iMinValue + " , " + PCinfo.iMaxValue;

                        LogMessages.LogError(errorMessage);
                    }
                    else
                    {
                        // A valid driver default is stored only on the first refresh.
                        this.PCListD_[GPUIDInput].SetValue(iDefaultValue);
                    }
                }

                // Records the capability check result, which is true on the success path whenever
                // Caps reported 1.
                this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.PCList, support);
            }

            return adlRC;
        }

        /// <summary>
        /// Simulated power range for null-driver mode: -20 to 20 in steps of 1, the same for every
        /// index.
        /// </summary>
        public int NullDriver_ADL_PowerControlInfo_Get(int index, ref ADLPowerControlInfo PCinfo)
        {
            PCinfo.iMinValue = -20;
            PCinfo.iMaxValue = 20;
            PCinfo.iStepValue = 1;

            return 0;
        }

        /// <summary>
        /// Simulated read: the default is always 0, and the current value is the "pcValue" setting
        /// stored for this GPU index.
        /// </summary>
        public int NullDriver_ADL_PowerControl_Get(int index, ref int iCurrentValue, ref int iDefaultValue)
        {            
            iDefaultValue = 0;

            // This path is shared with NullDriver_ADL_PowerControl_Set, so a value written there
            // is read back here.
            string[] settingPath = { "Runtime", SGraphicsCaste.CasteName , SOverDrive5.AspectName , "GPU " + index.ToString()};
            
            try
            {
            // Throws when the setting is missing or is not an integer, which lands in the catch
            // below.
            iCurrentValue = Int32.Parse(ACE.LOG.Foundation.Private.Settings.ReadSetting(settingPath, "pcValue"));
        }
            catch
            {
                // The fallback of 10 lies inside the simulated -20..20 range, so the range checks
                // in GetPowerControlDataFromDriver pass.
                iCurrentValue = 10;
            }

            return 0;
        }

        /// <summary>
        /// Always reports capability 1 and success, so null-driver mode always treats power control
        /// as supported.
        /// </summary>
        public int NullDriver_ADL_PowerControl_Caps(int index, ref int validCaps)
        {
            validCaps = 1;
            return 0;
        }

        /// <summary>
        /// Simulated write: stores the new value as text under this GPU's settings path. It always
        /// returns 0, so SetPowerControl logs no error in null-driver mode.
        /// </summary>
        public int NullDriver_ADL_PowerControl_Set(int index, int newValue)
        {            

            string[] settingPath = { "Runtime", SGraphicsCaste.CasteName, SOverDrive5.AspectName, "GPU " + index.ToString() };

            ACE.LOG.Foundation.Private.Settings.WriteSetting(settingPath, "pcValue", newValue.ToString());
                       
            return 0;
        }
                
        /// <summary>
        /// Generic get function for an OverDrive5 adapter
        /// </summary>      
        private int GetPerformanceDataFromDriver(int GPUIDInput)
        {
            int adlRC = 0;

            ODParameters odParameters;
            odParameters = new ODParameters();

            List<ODPerformanceLevel> currentPerformance = new List<ODPerformanceLevel>();
            List<ODPerformanceLevel> driverDefaults = new List<ODPerformanceLevel>();
            bool supportsPerformanceData = false;
           
            // Reading the current driver values from the driver
            if (!this.NullDriver)
            {
                // Fills odParameters with ranges and step, currentPerformance and driverDefaults
                // with one entry per level, and supportsPerformanceData.
                adlRC = this.IDEMOverDrive5_.GetOD5ParameterInfo(this.Adapter.SAdapter.Index, this.UDID_[GPUIDInput], ref odParameters, out currentPerformance, out driverDefaults, ref supportsPerformanceData);
            }
            else
            {
                adlRC = GetOD5ParameterInfo(this.Adapter.SAdapter.Index, this.UDID_[GPUIDInput], ref odParameters, out currentPerformance, out driverDefaults, ref supportsPerformanceData);
            }

            // On failure nothing is written, and performance data support is left as it was.
            if (adlRC == ADL.ADL_OK)
            {
                this.SetFeaturePerformanceDataSupport(GPUIDInput, true);

                // **** Core Clock

                # region RANGE
                // First get ranges - min max step
                this.CCAListMin_[GPUIDInput].SetValue(odParameters.CoreClockRange.Min);
                this.CCAListMax_[GPUIDInput].SetValue(odParameters.CoreClockRange.Max);
                // The step goes to the target-side list, while min and max go to the read-side
                // lists.
                this.CCTListStep_[GPUIDInput].SetValue(odParameters.CoreClockRange.Step);

                # endregion

                # region CURRENT_VALUE

                // Then get Performance information
                for (int i = 0; i < this.PerformanceLevels_[GPUIDInput]; i++)
                {
                    // The level loops index currentPerformance and driverDefaults up to
                    // PerformanceLevels_, so both lists need at least that many entries. With
                    // overclocking enabled and unlocked, the driver's live value is shown.
                    // Otherwise the first refresh shows the driver default and later refreshes
                    // show the requested per-level target from S_.
                    int actual = (this.OverclockEnabledC_.Value.Value && this.UnlockedC_.Value.Value) ?
                            currentPerformance[i].CoreClock : (this.firstRefresh ? driverDefaults[i].CoreClock : this.S_.GetCoreClockTarget(GPUIDInput).GetWant(i).Requested);

                    // Set when the after start driver value and selected one differs
                    if (this.notInSyncWithDriver == false)
                    {
                        if (!this.OverclockEnabledC_.Value.Value || !this.UnlockedC_.Value.Value)
                        {
                            if (this.firstRefresh == true)
                            {
                                // Latches the out-of-sync flag on the first locked refresh when
                                // any level's live clock differs from its driver default.
                                if (driverDefaults[i].CoreClock != currentPerformance[i].CoreClock)
                                    this.notInSyncWithDriver = true;
                            }
                        }
                    }

                    // The current target for this level is written before the per-level bounds are
                    // derived in UpdateMaxMinofLevel, which relies on these values.
                    this.CCTListListC_[GPUIDInput][i].SetValue(actual);

                    // Set the defaults on start 
                    this.CCTListListD_[GPUIDInput][i].SetValue(driverDefaults[i].CoreClock);

                    // For a range of 300..900, an actual value of 950 or a default of 250 disables
                    // both core clock features. Nothing here enables them again.
                    if (IsNotValidRangeData(odParameters.CoreClockRange.Min, odParameters.CoreClockRange.Max, odParameters.CoreClockRange.Step, actual,driverDefaults[i].CoreClock))
                    {
                        this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.CCAList, false);
                        this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.CCTList, false);
                    }
                }

                # endregion

                // **** Memory Clock
                
                # region RANGE
                // First get ranges - min max step
                this.MCAListMin_[GPUIDInput].SetValue(odParameters.MemoryClockRange.Min);
                this.MCAListMax_[GPUIDInput].SetValue(odParameters.MemoryClockRange.Max);
                this.MCTListStep_[GPUIDInput].SetValue(odParameters.MemoryClockRange.Step);

                # endregion

                # region CURRENT_VALUE

                // Then get Performance information
                for (int i = 0; i < this.PerformanceLevels_[GPUIDInput]; i++)
                {
                    // Same selection as for core clock, using memory clocks and the memory target
                    // requested in S_.
                    int actual = (this.OverclockEnabledC_.Value.Value && this.UnlockedC_.Value.Value) ?
                            currentPerformance[i].MemoryClock : (this.firstRefresh ? driverDefaults[i].MemoryClock : this.S_.GetMemoryClockTarget(GPUIDInput).GetWant(i).Requested);

                    // Set when the after start driver value and selected one differs
                    if (this.notInSyncWithDriver == false)
                    {
                        if (!this.OverclockEnabledC_.Value.Value || !this.UnlockedC_.Value.Value)
                        {
                            if (this.firstRefresh == true)
                            {
                                if (driverDefaults[i].MemoryClock != currentPerformance[i].MemoryClock)
                                    this.notInSyncWithDriver = true;                                
                            }
                        }
                    }

                    this.MCTListListC_[GPUIDInput][i].SetValue(actual);

                    // Set the defaults on start 
                    this.MCTListListD_[GPUIDInput][i].SetValue(driverDefaults[i].MemoryClock);

                    // An out-of-range memory value or default disables both memory clock features.
                    if (IsNotValidRangeData(odParameters.MemoryClockRange.Min, odParameters.MemoryClockRange.Max, odParameters.MemoryClockRange.Step, actual, driverDefaults[i].MemoryClock))
                    {
                        this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.MCAList, false);
                        this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.MCTList, false);
                    }
                }

                # endregion

                // **** Core Voltage
               
                # region RANGE
                // First get ranges - min max step
                this.CVAListMin_[GPUIDInput].SetValue(odParameters.CoreVoltageRange.Min);
                this.CVAListMax_[GPUIDInput].SetValue(odParameters.CoreVoltageRange.Max);
                this.CVTListStep_[GPUIDInput].SetValue(odParameters.CoreVoltageRange.Step);

                # endregion

                # region CURRENT_VALUE


                // Then get Performance information
                for (int i = 0; i < this.PerformanceLevels_[GPUIDInput]; i++)
                {
                    // Same selection for core voltage, falling back to the voltage target
                    // requested in S_.
                    int actual = (this.OverclockEnabledC_.Value.Value && this.UnlockedC_.Value.Value) ?
                        currentPerformance[i].CoreVoltage : (this.firstRefresh ? driverDefaults[i].CoreVoltage : this.S_.GetCoreVoltageTarget(GPUIDInput).GetWant(i).Requested);

                    // Set when the after start driver value and selected one differs
                    if (this.notInSyncWithDriver == false)
                    {
                        if (!this.OverclockEnabledC_.Value.Value || !this.UnlockedC_.Value.Value)
                        {
                            if (this.firstRefresh == true)
                            {
                                if (driverDefaults[i].CoreVoltage != currentPerformance[i].CoreVoltage)
                                    this.notInSyncWithDriver = true;
                            }
                        }
                    }

                    this.CVTListListC_[GPUIDInput][i].SetValue(actual);

                    // Set the defaults on start 
                    this.CVTListListD_[GPUIDInput][i].SetValue(driverDefaults[i].CoreVoltage);

                    // An out-of-range voltage or default disables both core voltage features.
                    if (IsNotValidRangeData(odParameters.CoreVoltageRange.Min, odParameters.CoreVoltageRange.Max, odParameters.CoreVoltageRange.Step, actual, driverDefaults[i].CoreVoltage))
                    {
                        this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.CVAList, false);
                        this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.CVTList, false);
                    }
                }

                # endregion

                // **** Max Min
                this.UpdateMaxMinofLevel(GPUIDInput);
                

                // Activity support follows the driver's own flag, not this method's success.
                this.SetFeatureSupport(GPUIDInput, RT_OverDrive5.OverDriveFeatureID.ActivityList, supportsPerformanceData);
            }

            return adlRC;
        }

        /// <summary>
        /// Derives per-level target bounds from the current targets just written, so that each
        /// level is limited by its neighbours. When GPUAllMemoryClockSameAndIsGDDR5 is set for the
        /// GPU, memory clock levels instead all get the flat overall range.
        /// </summary>
        private void UpdateMaxMinofLevel(int GPUIndex)
        {
            for (int i = 0; i < this.PerformanceLevels_[GPUIndex]; i++)
            {
                // Core Clocks
                this.UpdateMaxMinofPerLevel(this.CCTListListMin_, this.CCTListListMax_, this.CCAListMin_, this.CCAListMax_, this.CCTListListC_, GPUIndex, i);

                // Memory Clocks
                if (!this.GPUAllMemoryClockSameAndIsGDDR5[GPUIndex])
                    this.UpdateMaxMinofPerLevel(this.MCTListListMin_, this.MCTListListMax_, this.MCAListMin_, this.MCAListMax_, this.MCTListListC_, GPUIndex, i);                    
                else
                    this.UpdateMaxMinofPerLevelForMemoryClockGDD5(this.MCTListListMin_, this.MCTListListMax_, this.MCAListMin_, this.MCAListMax_, GPUIndex, i);

                // Core Voltage
                this.UpdateMaxMinofPerLevel(this.CVTListListMin_, this.CVTListListMax_, this.CVAListMin_, this.CVAListMax_, this.CVTListListC_, GPUIndex, i);
            }
        }

        /// <summary>
        /// Gives one level the overall min and max unchanged, with no neighbour limits.
        /// </summary>
        private void UpdateMaxMinofPerLevelForMemoryClockGDD5(Dictionary<int, Secured<int, Value_int>[]> listMin, Dictionary<int, Secured<int, Value_int>[]> listMax, Dictionary<int, Secured<int, Value_int>> generalMin, Dictionary<int, Secured<int, Value_int>> generalMax, int GPUIDInput, int performanceLevel)
        {
            listMin[GPUIDInput][performanceLevel].SetValue(generalMin[GPUIDInput].Value.Value);
            listMax[GPUIDInput][performanceLevel].SetValue(generalMax[GPUIDInput].Value.Value);
        }

        /// <summary>
        /// Level 0 runs from the overall min up to level 1's current value. The last level runs
        /// from the previous level's value up to the overall max, and middle levels lie between
        /// their neighbours. With a range of 100..1000 and levels at 300, 600 and 850, the bounds
        /// are 100..600, 300..850 and 600..1000.
        /// </summary>
        private void UpdateMaxMinofPerLevel(Dictionary<int, Secured<int, Value_int>[]> listMin, Dictionary<int, Secured<int, Value_int>[]> listMax, Dictionary<int, Secured<int, Value_int>> generalMin, Dictionary<int, Secured<int, Value_int>> generalMax, Dictionary<int, Secured<int, Value_int>[]> currentPerformance, int GPUIDInput, int performanceLevel)
        {
            // Performance State 0
            if (performanceLevel == 0)
            {
                listMin[GPUIDInput][performanceLevel].SetValue(generalMin[GPUIDInput].Value.Value);

                // With a single level, level 0 is also the last, so it gets the full overall
                // range. Level 0 is tested first so it never reaches the last-level branch.
                if ((performanceLevel + 1) < this.PerformanceLevels_[GPUIDInput])
                    listMax[GPUIDInput][performanceLevel].SetValue(currentPerformance[GPUIDInput][performanceLevel + 1].Value.Value);
                else
                    listMax[GPUIDInput][performanceLevel].SetValue(generalMax[GPUIDInput].Value.Value);
            }
            // Performance last one
            else if (performanceLevel == (this.PerformanceLevels_[GPUIDInput] - 1))
            {
                listMin[GPUIDInput][performanceLevel].SetValue(currentPerformance[GPUIDInput][performanceLevel-1].Value.Value);
                listMax[GPUIDInput][performanceLevel].SetValue(generalMax[GPUIDInput].Value.Value);
            }
            else
            {
                listMin[GPUIDInput][performanceLevel].SetValue(currentPerformance[GPUIDInput][performanceLevel - 1].Value.Value);
                listMax[GPUIDInput][performanceLevel].SetValue(currentPerformance[GPUIDInput][performanceLevel + 1].Value.Value);
            }                       
        }

        /// <summary>
        /// Returns true when the current or the default lies outside the inclusive min..max. Step
        /// is not checked. With min 300 and max 900, values of 300 and 900 are valid and 901 is
        /// not.
        /// </summary>
        private bool IsNotValidRangeData(int min, int max, int step, int currentValue, int defaultValue)
        {
            bool isNotValid = false;

            if (currentValue > max || currentValue < min || defaultValue > max || defaultValue < min)
            {
                isNotValid = true;               
            }

            return isNotValid;
        }
        
        /// <summary>
        /// Generic get activity function for an OverDrive5 adapter
        /// </summary>        
        private int GetActivityDataFromDriver(int GPUIDInput)
        {
            int adlRC = 0;
            int numberOfPerformanceLevels = 0;
            int activityPercent = 0;
            ODPerformanceLevel currentPerformance;
            currentPerformance = new ODPerformanceLevel();

            if (!this.NullDriver)
            {
                adlRC = this.IDEMOverDrive5_.GetOD5Activity(this.Adapter.SAdapter.Index, this.UDID_[GPUIDInput], ref currentPerformance, ref activityPercent, ref numberOfPerformanceLevels);
            }
            else
            {
                adlRC = GetOD5Activity(this.Adapter.SAdapter.Index, this.UDID_[GPUIDInput], ref currentPerformance, ref activityPercent, ref numberOfPerformanceLevels);
            }
            
            if (adlRC == ADL.ADL_OK)
            {
                // Set External Values

                this.CCAListNow_[GPUIDInput].SetValue(currentPerformance.CoreClock);
                this.MCAListNow_[GPUIDInput].SetValue(currentPerformance.MemoryClock);
                this.CVAListNow_[GPUIDInput].SetValue(currentPerformance.CoreVoltage);
                this.ActivityListNow_[GPUIDInput].SetValue(activityPercent);

                this.SetFeaturePerformanceDataSupport(GPUIDInput, true);
            }
            else
            {
                this.SetFeaturePerformanceDataSupport(GPUIDInput, false);
            }

            return adlRC;
        }

        /// <summary>
        /// Rebuilds the master and slave grouping for the GPU of this adapter. It first clears that
        /// GPU's column in MasterGPUsListC_ and its row in SlaveGPUsListC_. When the grouping is
        /// active, it sets the entries linking this GPU and each slave.
        /// </summary>
        private int RefreshQuadMVPUInfo(QuadVPUInfoStruct quadVPUInfo)
        {
            int returnCode = -1;

            // Current GPU index
            int currentGPUIndex = this.GetGPUIndexOfTheAdapter(this.Adapter.SAdapter.Index);
            
            // Clearing first makes an inactive state leave no stale links from an earlier refresh.
            for (int gpuCount = 0; gpuCount < this.NumberOfGPUs_; gpuCount++)
            {
                this.MasterGPUsListC_[gpuCount][currentGPUIndex].SetValue(false);
                this.SlaveGPUsListC_[currentGPUIndex][gpuCount].SetValue(false);
            }            

            if (quadVPUInfo.CurrentState)
            {
                int index;

                // The current GPU is marked as master for itself.
                this.MasterGPUsListC_[currentGPUIndex][currentGPUIndex].SetValue(true);

                // Slave indices are adapter indices and are mapped to GPU indices before use; each
                // slave records the current GPU as its master.
                foreach (int slaveIndex in quadVPUInfo.CurrentSlaveIndexList)
                {
                    index = this.GetGPUIndexOfTheAdapter(slaveIndex);
                    this.MasterGPUsListC_[index][currentGPUIndex].SetValue(true);
                }

                // Each slave is marked as a slave of itself and of the current GPU.
                foreach (int slaveIndex in quadVPUInfo.CurrentSlaveIndexList)
                {                   
                    index = this.GetGPUIndexOfTheAdapter(slaveIndex);
                    this.SlaveGPUsListC_[index][index].SetValue(true);
                    this.SlaveGPUsListC_[currentGPUIndex][index].SetValue(true);
                }
            }

            return returnCode;
        }
    
        /// <summary>
        /// Uses the regular MVPU refresh when running on the null driver, when no quad interface is
        /// loaded, or when the driver reports QUAD_NOT_SUPPORTED. Any other error is logged and
        /// returned with no refresh at all; success refreshes from the quad data.
        /// </summary>
        private int RefreshMVPUInfoIfNeeded()
        {
            int returnCode = 0;
            bool useRegularMVPU = false;

            if (this.NullDriver)
            {
                useRegularMVPU = true;
            }
            else if (this.IDEMQuadVPUSettings0709_ == null)
            {
                useRegularMVPU = true;
            }
            else
            {
                // Get quad MVPU information
                QuadVPUInfoStruct quadVPUInfo = new QuadVPUInfoStruct();
                int returnCodeTmp = 0;

                returnCodeTmp = this.IDEMQuadVPUSettings0709_.GetQuadVPUInfo(this.Adapter.SAdapter.Index, this.Adapter.SAdapter.UDID, ref quadVPUInfo);

                // Not-supported is the one error code that falls back to the regular path instead
                // of failing.
                if (returnCodeTmp == QUAD_NOT_SUPPORTED)
                {
                    useRegularMVPU = true;
                }
                else if (returnCodeTmp != ADL.ADL_OK)
                {
                    // In this case, neither the quad nor the regular grouping is refreshed.
                    LogMessages.LogError("GetQuadVPUInfo failed rc = " + returnCodeTmp);
                    returnCode = returnCodeTmp;
                }
                else
                {
                    // Quad VPU works
                    returnCode = this.RefreshQuadMVPUInfo(quadVPUInfo);
                }
            }

            // Every path that sets this flag returns the regular refresh's result.
            if (useRegularMVPU)
            {
                returnCode = this.RefreshRegularMVPUInfo();
            }

            return returnCode;
        }    
    }
}
