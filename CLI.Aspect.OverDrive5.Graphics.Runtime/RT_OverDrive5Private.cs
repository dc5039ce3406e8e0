/*
 * Implements the private side of the OverDrive5 runtime aspect in three groups.
 * updateMasterGPUIndexesDic reads ADL adapter location paths into adapterLocationPathList and uses
 * them to fill masterGPUIndexes. The NullDriver methods answer ADL-shaped calls with fixed values,
 * or pass values through Settings so that a later Get returns what an earlier Set wrote. The
 * AutoTune and TestOnce methods start worker threads that share CurrentGPUIndex_,
 * HighestPerformanceLevel_, AbortFlag_, isAutoTuneTesting_, LKGSettings_ and
 * ComponentApplySemaphore_. CurrentGPUIndex_ and HighestPerformanceLevel_ must be set before the
 * per-GPU test or the LKG update runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using VELVIVEX;
using VELVIVEX.ADL;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        /// <summary>
        /// Rebuilds masterGPUIndexes so that each GPU index maps to the GPU it is grouped under. It
        /// first copies ADL's location-path array into adapterLocationPathList. Then, for each GPU
        /// that is headless in a slave combination, it looks for another entry whose path matches
        /// once the last two '#' segments are cut off, and takes that entry's adapter index. Every
        /// other GPU maps to itself.
        /// </summary>
        private void updateMasterGPUIndexesDic()
        {
            // Set by ADL_Adapter_NumberOfAdapters_Get and used as the element count when walking
            // the returned array.
            int nbomavadapters_ = 0;
            int status_ = -1;
            // Stays zero unless ADL returns a buffer, which is what the finally block checks
            // before freeing.
            IntPtr adapterInfo_ = IntPtr.Zero;
            try
            {
                // The location-path delegate is checked for null before any call. If it is null,
                // or if the adapter count call fails, no paths are read and
                // adapterLocationPathList is left as it was.
                if ((ADL.ADL.ADL_Adapter_AdapterLocationPath_Get != null) &&
                    (ADL.ADL.ADL_Adapter_NumberOfAdapters_Get(ref nbomavadapters_) == ADL.ADL.ADL_OK))
                {
                    // ADL allocates the array and returns its address in adapterInfo_.
                    // ADL_Main_Memory_Free releases it in the finally block, not the marshaller.
                    status_ = ADL.ADL.ADL_Adapter_AdapterLocationPath_Get(out adapterInfo_);
                    if (status_ == ADL.ADL.ADL_OK)
                    {
                        try
                        {
                            ADLAdapterLocationPath adapterInfoData_;
                            // Now we must convert the pointer into readable structs
                            adapterInfoData_ = new ADLAdapterLocationPath();
                            // Walks the unmanaged array by stride, so element i starts at base + i
                            // * SizeOf(ADLAdapterLocationPath). With a 300-byte struct, for
                            // example, element 2 is read from base + 600.
                            for (int i = 0; i < nbomavadapters_; i++)
                            {
                                adapterInfoData_ = (ADLAdapterLocationPath)Marshal.PtrToStructure(new IntPtr(adapterInfo_.ToInt64()
                                    + (i * Marshal.SizeOf(adapterInfoData_))), adapterInfoData_.GetType());
                                // Entries are appended to adapterLocationPathList, which is not
                                // cleared in this method, so anything it held before the call is
                                // kept.
                                adapterLocationPathList.Add(adapterInfoData_);
                            }
                        }
                        catch
                        {
                            // A marshalling failure ends the loop at that element. Entries already
                            // added stay in the list, and the outer finally still frees the
                            // buffer.
                            LogMessages.LogError("FAILED : Marshal.PtrToStructure");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any other exception, including one thrown by the ADL calls, is logged. The
                // method then still builds masterGPUIndexes from whatever paths were gathered.
                LogMessages.Exception(e);
            }
            finally
            {
                //  Release the memory allocated for the adapter location paths.
                if (IntPtr.Zero != adapterInfo_)
                    ADL.ADL.ADL_Main_Memory_Free(adapterInfo_);
            }

            int firstGPUIndex_;
            string firstGPULocationPath_;
            string secondGPULocationPath_;
            // Every GPU index from 0 to NumberOfGPUs_ - 1 gets an entry in masterGPUIndexes.
            for (int i = 0; i < NumberOfGPUs_; i++)
            {
                // By default the GPU is its own master, unless the headless search below finds a
                // match.
                firstGPUIndex_ = i;
                //For all the GPU indexes with headless GPUs in the GPU path, we need to find their propper master GPU.
                if (IsHeadlessInTheSlaveCombination(GetOneAdapterIndexOfTheGPU(i)))
                {
                    // Reset for each GPU so that a path from an earlier iteration cannot take part
                    // in this comparison.
                    firstGPULocationPath_ = string.Empty;
                    secondGPULocationPath_ = string.Empty;
                    foreach (ADLAdapterLocationPath ALP in adapterLocationPathList)
                    {
                        if (ALP.AdapterIndex == i)
                        {
                            // Two LastIndexOf cuts drop the last two '#' segments, leaving the
                            // shared prefix that is compared. For example, 'A#B#C#D' becomes
                            // 'A#B#C' and then 'A#B'.
                            firstGPULocationPath_ = ALP.LocationPath.Substring(0, ALP.LocationPath.LastIndexOf('#'));
                            firstGPULocationPath_ = firstGPULocationPath_.Substring(0, firstGPULocationPath_.LastIndexOf("#"));
                            break;
                        }
                    }
                    //Find one of the GPUs in the combination that have the same constant path parameters
                    foreach (ADLAdapterLocationPath ALP in adapterLocationPathList)
                    {
                        // Scans the other entries in list order and takes the first one whose
                        // trimmed path equals this GPU's; any later matches are ignored.
                        if (ALP.AdapterIndex != i)
                        {
                            secondGPULocationPath_ = ALP.LocationPath.Substring(0, ALP.LocationPath.LastIndexOf('#'));
                            secondGPULocationPath_ = secondGPULocationPath_.Substring(0, secondGPULocationPath_.LastIndexOf("#"));
                            if (firstGPULocationPath_ == secondGPULocationPath_)
                            {
                                firstGPUIndex_ = ALP.AdapterIndex;
                                break;
                            }
                        }
                    }
                }
                // If no entry matched, firstGPUIndex_ still holds i from the start of this
                // iteration.
                masterGPUIndexes[i] = firstGPUIndex_;
            }
        }

        #region NullDriver Functions
        /// <summary>
        /// Reports overdrive as supported through the supported argument and leaves enabled and
        /// version untouched. The value is written before the NullDriver check, so it is set
        /// whether the method returns ADL_OK or -1.
        /// </summary>
        private Int32 NullDriver_ADL_Overdrive_Caps(Int32 adapterIndex, ref Int32 supported, ref Int32 enabled, ref Int32 version)
        {
            supported = (int)ADL.ADL.PRIRETIA_TRUE;
            if (NullDriver == false) { return -1; }
            return ADL.ADL.ADL_OK;
        }

        /// <summary>
        /// Nulldriver method for getting OD5 parameter info based on adapter index
        /// </summary>
        private Int32 GetOD5ParameterInfo(Int32 demAdapterIndex, string adapterUDID, ref DEM.Graphics.ODParameters ODRange, out List<DEM.Graphics.ODPerformanceLevel> ODCurrentPerformanceLevel, out List<DEM.Graphics.ODPerformanceLevel> ODDefaultPerformanceLevel, ref bool activeReportSupported)
        {
            // Builds the fixed NullDriver ranges. Core and memory clock run from 10000 to 99999 in
            // steps of 500; core voltage runs from 1000 to 5000 in steps of 100.
            DEM.Graphics.ODParameters nullDriverParameters_ = new DEM.Graphics.ODParameters();
            nullDriverParameters_.CoreClockRange.Min = 1000 * 10;
            nullDriverParameters_.CoreClockRange.Max = 99999;
            nullDriverParameters_.CoreClockRange.Step = 500;
            nullDriverParameters_.MemoryClockRange.Min = 1000 * 10;
            nullDriverParameters_.MemoryClockRange.Max = 99999;
            nullDriverParameters_.MemoryClockRange.Step = 500;
            nullDriverParameters_.CoreVoltageRange.Min = 100 * 10;
            nullDriverParameters_.CoreVoltageRange.Max = 100 * 50;
            nullDriverParameters_.CoreVoltageRange.Step = 100;

            // The current list gets three levels in this order: clocks 15000, 30000 and 40000 for
            // both core and memory, each with core voltage 1200.
            List<DEM.Graphics.ODPerformanceLevel> nullDriverCurrentData_ = new List<DEM.Graphics.ODPerformanceLevel>();
            DEM.Graphics.ODPerformanceLevel nullDriverPerformanceData_ = new DEM.Graphics.ODPerformanceLevel();
            nullDriverPerformanceData_.CoreClock = 1000 * 15;
            nullDriverPerformanceData_.MemoryClock = 1000 * 15;
            nullDriverPerformanceData_.CoreVoltage = 100 * 12;
            nullDriverCurrentData_.Add(nullDriverPerformanceData_);
            nullDriverPerformanceData_.CoreClock = 1000 * 30;
            nullDriverPerformanceData_.MemoryClock = 1000 * 30;
            nullDriverPerformanceData_.CoreVoltage = 100 * 12;
            nullDriverCurrentData_.Add(nullDriverPerformanceData_);
            nullDriverPerformanceData_.CoreClock = 1000 * 40;
            nullDriverPerformanceData_.MemoryClock = 1000 * 40;
            nullDriverPerformanceData_.CoreVoltage = 100 * 12;
            nullDriverCurrentData_.Add(nullDriverPerformanceData_);

            // The default list repeats the same three levels as the current list, so in NullDriver
            // mode the current and default values match.
            List<DEM.Graphics.ODPerformanceLevel> nullDriverDefaultData_ = new List<DEM.Graphics.ODPerformanceLevel>();
            nullDriverPerformanceData_.CoreClock = 1000 * 15;
            nullDriverPerformanceData_.MemoryClock = 1000 * 15;
            nullDriverPerformanceData_.CoreVoltage = 100 * 12;
            nullDriverDefaultData_.Add(nullDriverPerformanceData_);
            nullDriverPerformanceData_.CoreClock = 1000 * 30;
            nullDriverPerformanceData_.MemoryClock = 1000 * 30;
            nullDriverPerformanceData_.CoreVoltage = 100 * 12;
            nullDriverDefaultData_.Add(nullDriverPerformanceData_);
            nullDriverPerformanceData_.CoreClock = 1000 * 40;
            nullDriverPerformanceData_.MemoryClock = 1000 * 40;
            nullDriverPerformanceData_.CoreVoltage = 100 * 12;
            nullDriverDefaultData_.Add(nullDriverPerformanceData_);

            // All outputs, including activeReportSupported, are assigned before the NullDriver
            // check. The out parameters are therefore set on both return paths, as the language
            // requires, and the caller sees the same data whether the result is 0 or -1.
            ODRange = nullDriverParameters_;
            ODCurrentPerformanceLevel = nullDriverCurrentData_;
            ODDefaultPerformanceLevel = nullDriverDefaultData_;
            activeReportSupported = true;
            if (NullDriver == false) { return -1; }
            return 0;
        }

        /// <summary>
        /// Nulldriver method for getting OD5 activity based on adapter index
        /// </summary>
        private Int32 GetOD5Activity(Int32 demAdapterIndex, string adapterUDID, ref DEM.Graphics.ODPerformanceLevel dynamicPeformanceData, ref Int32 currentActivityPercent, ref Int32 currentPerformanceLevel)
        {
            // Fixed activity sample: core 13000, memory 23000, voltage 1200, 20 percent activity,
            // performance level 1. It is written before the NullDriver check.
            dynamicPeformanceData.CoreClock = 1000 * 13;
            dynamicPeformanceData.MemoryClock = 1000 * 23;
            dynamicPeformanceData.CoreVoltage = 100 * 12;
            currentActivityPercent = 20;
            currentPerformanceLevel = 1;
            if (NullDriver == false) { return -1; }
            return 0;
        }

        /// <summary>
        /// Nulldriver method for getting OD5 temperature and offset based on adapter index
        /// </summary>
        private Int32 GetOD5TemperatureAndOffset(Int32 demAdapterIndex, string adapterUDID, ref Int32 temperature, ref Int32 temperatureOffset)
        {
            // Temperature is 50000 with an offset of 0; both are written before the NullDriver
            // check.
            temperature = 1000 * 50;
            temperatureOffset = 0;
            if (NullDriver == false) { return -1; }
            return 0;
        }

        /// <summary>
        /// Returns one fan entry with current and default speed 50 inside a 0 to 100 range, with
        /// both read and write support set. The list is created before the NullDriver check, so the
        /// out parameter is assigned on both paths.
        /// </summary>
        private Int32 GetFanSpeedInfo(Int32 demAdapterIndex, string adapterUDID, out List<DEM.Graphics.FanSpeedInfo> FanSpeedInfoData)
        {
            FanSpeedInfoData = new List<DEM.Graphics.FanSpeedInfo>();
            DEM.Graphics.FanSpeedInfo fanSpeedInfoData_ = new DEM.Graphics.FanSpeedInfo();
            fanSpeedInfoData_.CurrentSpeed = 50;
            fanSpeedInfoData_.DefaultSpeed = 50;
            fanSpeedInfoData_.MaxSpeed = 100;
            fanSpeedInfoData_.MinSpeed = 0;
            fanSpeedInfoData_.ReadSupport = true;
            fanSpeedInfoData_.SpeedControlMode = 0;
            fanSpeedInfoData_.speedType = 0;
            fanSpeedInfoData_.WriteSupport = true;
            FanSpeedInfoData.Add(fanSpeedInfoData_);

            if (NullDriver == false) { return -1; }
            return 0;
        }

        /// <summary>
        /// This method has no NullDriver check. It returns 0 on every call and reports support, an
        /// active status and slave index 2.
        /// </summary>
        private Int32 GetMultiVPUInfo(Int32 demAdapterIndex, ref DEM.Graphics.MultiVPUInfoStruct multiVPUInfo)
        {
            multiVPUInfo.CurrentSlaveIndex = 2;
            multiVPUInfo.Supported = true;
            multiVPUInfo.CurrentStatus = true;
            return 0;
        }

        /// <summary>
        /// Nulldriver method for setting OD5 performance levels based on adapter index
        /// </summary>
        private Int32 SetOD5PerformanceLevels(Int32 demAdapterIndex, string adapterUDID, List<DEM.Graphics.ODPerformanceLevel> performanceLevel)
        {
            // The levels are accepted and discarded; only the NullDriver flag decides the return
            // code.
            if (NullDriver == false) { return -1; }
            return 0;
        }

        /// <summary>
        /// nulldriver version of setting fan speed
        /// </summary>
        private Int32 SetFanSpeed(Int32 demAdapterIndex, string adapterUDID, Int32 speedType, Int32 speedValue)
        {
            // speedType and speedValue are not used. The result is 0 when NullDriver is set and -1
            // otherwise.
            if (NullDriver == false) { return -1; }
            return 0;
        }

        /// <summary>
        /// Nulldriver method for getting OD5 event counter based on adapter index
        /// </summary>
        private Int32 GetOD5CountOfEvent(Int32 demAdapterIndex, string adapterUDID, Int32 eventcounterType, ref Int32 eventCount)
        {
            // Always reports zero events and returns 0, with no NullDriver check.
            eventCount = 0;
            return 0;
        }

        /// <summary>
        /// Nulldriver method for setting PM feature settings based on adapter index
        /// </summary>
        private Int32 SetPMFeatureSettings(Int32 demAdapterIndex, string adapterUDID, Int32 featureID, bool featureEnabled)
        {
            // Returns 0 without using its arguments or checking NullDriver.
            return 0;
        }

        /// <summary>
        /// Method to mock VELVIVEX.ADL.ADL.ADL_PowerControlInfo_Get functionality if not doing nulldriver
        /// </summary>
        public Int32 NullDriver_ADL_PowerControlInfo_Get(Int32 index, ref ADLPowerControlInfo PCinfo)
        {
            // Fixed power-control range of -20 to 20 in steps of 1; the method returns ADL_OK on
            // every call.
            PCinfo.iMinValue = -20;
            PCinfo.iMaxValue = 20;
            PCinfo.iStepValue = 1;
            String strPowerControl = SGraphicsCaste.CasteName + "\\" + SOverDrive5.AspectName + "\\GPU " + index;
            return ADL.ADL.ADL_OK;
        }

        /// <summary>
        /// Method to mock VELVIVEX.ADL.ADL.ADL_PowerControl_Get functionality if not doing nulldriver
        /// </summary>
        public Int32 NullDriver_ADL_PowerControl_Get(Int32 index, ref Int32 iCurrentValue, ref Int32 iDefaultValue)
        {
            // The current value is read from the Settings key Runtime, caste name, aspect name,
            // 'GPU <index>'. NullDriver_ADL_PowerControl_Set writes the same key, so a value set
            // there comes back here.
            iDefaultValue = 0;
            String[] keyName = new string[4] { "Runtime", SGraphicsCaste.CasteName, SOverDrive5.AspectName, "GPU " + index };
            try
            {
                // If the setting is missing or is not an integer, int.Parse throws and the catch
                // falls back to 10. For example, after Set(0, -5) a later Get(0) yields -5; with
                // no stored value it yields 10.
                iCurrentValue = int.Parse(Settings.ReadSetting(keyName, "pcValue"));
            }
            catch
            {
                iCurrentValue = 10;
            }
            return ADL.ADL.ADL_OK;
        }

        /// <summary>
        /// Method to mock VELVIVEX.ADL.ADL.ADL_PowerControl_Caps functionality if not doing nulldriver
        /// </summary>
        public Int32 NullDriver_ADL_PowerControl_Caps(Int32 index, ref Int32 validCaps)
        {
            // Always reports the capability as present and returns ADL_OK, with no NullDriver
            // check.
            validCaps = ADL.ADL.PRIRETIA_TRUE;
            return ADL.ADL.ADL_OK;
        }

        /// <summary>
        /// Method to mock VELVIVEX.ADL.ADL.ADL_PowerControl_Set functionality if not doing nulldriver
        /// </summary>
        public Int32 NullDriver_ADL_PowerControl_Set(Int32 index, Int32 newValue)
        {
            // Writes the decimal string of newValue under the same four-part key that
            // NullDriver_ADL_PowerControl_Get parses.
            String[] keyName = new string[4] { "Runtime", SGraphicsCaste.CasteName, SOverDrive5.AspectName, "GPU " + index };
            Settings.WriteSetting(keyName, "pcValue", newValue.ToString());
            return ADL.ADL.ADL_OK;
        }

        private Int32 NullDriver_ADL_Overdrive6_Capabilities_Get(Int32 adapterIndex, ref ADLOD6Capabilities od6Capabilities)
        {
            // Fixed OD6 capability values. The three performance levels match the count filled in
            // by NullDriver_ADL_Overdrive6_StateInfo_Get.
            od6Capabilities.Capabilities = 3;
            od6Capabilities.SupportedStates = 3;
            od6Capabilities.NumberOfPerformanceLevels = 3;

            // Clock ranges use the same 10000 to 99999 span and 500 step as the OD5 NullDriver
            // parameters.
            od6Capabilities.CoreClockRange.Min = 1000 * 10;
            od6Capabilities.CoreClockRange.Max = 99999;
            od6Capabilities.CoreClockRange.Step = 500;

            od6Capabilities.MemoryClockRange.Min = 1000 * 10;
            od6Capabilities.MemoryClockRange.Max = 99999;
            od6Capabilities.MemoryClockRange.Step = 500;

            if (NullDriver == false) { return -1; }
            return 0;
        }

        /// <summary>
        /// Fills three levels for the current and default state types only. For any other
        /// stateType, odStateInfo is returned as it was passed in, yet the result is still 0 in
        /// NullDriver mode.
        /// </summary>
        private Int32 NullDriver_ADL_Overdrive6_StateInfo_Get(Int32 adapterIndex, Int32 stateType, ref ADLOD6StateInfo odStateInfo)
        {
            ADLOD6PerformanceLevel performanceLevel_ = new ADLOD6PerformanceLevel();
            ADLOD6PerformanceLevel[] performanceLevels_ = new ADLOD6PerformanceLevel[3];

            switch (stateType)
            {
                // The current and default states carry the same clocks: 15000, 30000 and 40000,
                // for both core and memory.
                case (int)SOD6ControlType.CurrentState:
                    odStateInfo.NumberOfPerformanceLevels = 3;
                    performanceLevel_.CoreClock = 1000 * 15;
                    performanceLevel_.MemoryClock = 1000 * 15;
                    performanceLevels_[0] = performanceLevel_;
                    performanceLevel_.CoreClock = 1000 * 30;
                    performanceLevel_.MemoryClock = 1000 * 30;
                    performanceLevels_[1] = performanceLevel_;
                    performanceLevel_.CoreClock = 1000 * 40;
                    performanceLevel_.MemoryClock = 1000 * 40;
                    performanceLevels_[2] = performanceLevel_;
                    odStateInfo.PerformanceLevels = performanceLevels_;
                    break;
                case (int)SOD6ControlType.DefaultState:
                    odStateInfo.NumberOfPerformanceLevels = 3;
                    performanceLevel_.CoreClock = 1000 * 15;
                    performanceLevel_.MemoryClock = 1000 * 15;
                    performanceLevels_[0] = performanceLevel_;
                    performanceLevel_.CoreClock = 1000 * 30;
                    performanceLevel_.MemoryClock = 1000 * 30;
                    performanceLevels_[1] = performanceLevel_;
                    performanceLevel_.CoreClock = 1000 * 40;
                    performanceLevel_.MemoryClock = 1000 * 40;
                    performanceLevels_[2] = performanceLevel_;
                    odStateInfo.PerformanceLevels = performanceLevels_;
                    break;
            }

            if (NullDriver == false) { return -1; }
            return 0;
        }

        private Int32 NullDriver_ADL_Overdrive6_CurrentStatus_Get(Int32 adapterIndex, ref ADLOD6CurrentStatus odCurrentStatus)
        {
            // Matches the OD5 NullDriver activity sample: 20 percent activity at level 1, core
            // 13000, memory 23000.
            odCurrentStatus.ActivityPercent = 20;
            odCurrentStatus.CurrentPerformanceLevel = 1;
            odCurrentStatus.CoreClock = 1000 * 13;
            odCurrentStatus.MemoryClock = 1000 * 23;

            if (NullDriver == false) { return -1; }
            return 0;
        }

        private Int32 NullDriver_ADL_Overdrive6_Temperature_Get(Int32 adapterIndex, ref Int32 temperature)
        {
            // Same 50000 reading as the OD5 NullDriver temperature method.
            temperature = 1000 * 50;

            if (NullDriver == false) { return -1; }
            return 0;
        }

        private Int32 NullDriver_ADL_Overdrive6_FanSpeed_Set(Int32 adapterIndex, ADLOD6FanSpeedValue fanSpeedValue)
        {
            if (NullDriver == false) { return -1; }
            return 0;
        }

        private Int32 NullDriver_ADL_Overdrive6_ThermalController_Caps(Int32 adapterIndex, ref ADLOD6ThermalControllerCaps odThermalControllerCaps)
        {
            odThermalControllerCaps.Capabilities = 3842;
            // Fan limits are 0 to 100 percent and 0 to 1220 RPM.
            odThermalControllerCaps.FanMaxPercent = 100;
            odThermalControllerCaps.FanMinPercent = 0;
            odThermalControllerCaps.FanMaxRPM = 1220;
            odThermalControllerCaps.FanMinRPM = 0;

            if (NullDriver == false) { return -1; }
            return 0;
        }

        private Int32 NullDriver_ADL_Overdrive6_FanSpeed_Get(Int32 adapterIndex, ref ADLOD6FanSpeedInfo fanSpeedInfo)
        {
            // Reports 50 percent and 1100 RPM. SpeedType is 256 OR 3, which gives 259.
            fanSpeedInfo.FanSpeedPercent = 50;
            fanSpeedInfo.FanSpeedRPM = 1100;
            fanSpeedInfo.SpeedType = 256 | 3;

            if (NullDriver == false) { return -1; }
            return 0;
        }

        /// <summary>
        /// The state is ignored; the return code only reflects the NullDriver flag.
        /// </summary>
        private Int32 NullDriver_ADL_Overdrive6_State_Set(Int32 adapterIndex, Int32 stateType, ADLOD6StateInfo stateInfo)
        {
            if (NullDriver == false) { return -1; }
            return 0;
        }

        private Int32 NullDriver_ADL_Overdrive6_ThermalLimitUnlock_Set(Int32 adapterIndex, Int32 stateType, Int32 enable)
        {
            if (NullDriver == false) { return -1; }
            return 0;
        }

        private Int32 NullDriver_ADL_Overdrive6_ThermalLimitUnlock_Get(Int32 adapterIndex, Int32 stateType, ref Int32 enabled)
        {
            // Writes 0 to enabled before the NullDriver check, so the caller gets 0 on both return
            // paths.
            enabled = 0;
            if (NullDriver == false) { return -1; }
            return 0;
        }

        private Int32 NullDriver_ADL_Overdrive6_StateEx_Get(Int32 adapterIndex, Int32 stateType, ref ADLOD6StateEx od6SateEx)
        {
            // The current and default state types both yield 50, 20 and 20 percent for engine
            // clock, memory clock and power control. Other state types leave od6SateEx unchanged.
            switch (stateType)
            {
                case (int)SOD6ControlType.CurrentState:
                    od6SateEx.EngineClockPercent = 50;
                    od6SateEx.MemoryClockPercent = 20;
                    od6SateEx.PowerControlPercent = 20;
                    break;
                case (int)SOD6ControlType.DefaultState:
                    od6SateEx.EngineClockPercent = 50;
                    od6SateEx.MemoryClockPercent = 20;
                    od6SateEx.PowerControlPercent = 20;
                    break;
            }

            if (NullDriver == false) { return -1; }
            return 0;
        }

        private Int32 NullDriver_ADL_Overdrive6_StateEx_Set(Int32 adapterIndex, Int32 stateType, ref ADLOD6StateEx od6StateEx)
        {
            if (NullDriver == false) { return -1; }
            return 0;
        }

        /// <summary>
        /// Always reports the capability as present and returns ADL_OK, with no NullDriver check.
        /// </summary>
        public Int32 NullDriver_ADL_FuzzyController_Caps(Int32 index, ref Int32 validCaps)
        {
            validCaps = ADL.ADL.PRIRETIA_TRUE;
            return ADL.ADL.ADL_OK;
        }

        /// <summary>
        /// Method to mock VELVIVEX.ADL.ADL.ADL_TargetTemperatureInfo_Get functionality if not doing nulldriver
        /// </summary>
        public Int32 NullDriver_ADL_TargetTemperatureInfo_Get(Int32 index, ref ADLODParameterRange TargetTempinfo)
        {
            // Fixed target-temperature range of 50 to 95 in steps of 1.
            TargetTempinfo.iMin = 50;
            TargetTempinfo.iMax = 95;
            TargetTempinfo.iStep = 1;
            return ADL.ADL.ADL_OK;
        }

        /// <summary>
        /// Method to mock VELVIVEX.ADL.ADL.ADL_TargetTemperature_Get functionality if not doing nulldriver
        /// </summary>
        public Int32 NullDriver_ADL_TargetTemperature_Get(Int32 index, ref Int32 iCurrentValue, ref Int32 iDefaultValue)
        {
            // The default is 55. The current value comes from the setting
            // TargetTemperatureValue_<index> under an empty key path, which
            // NullDriver_ADL_TargetTemperature_Set writes. Convert.ToInt32 turns a null string
            // into 0 and throws FormatException on non-numeric text; nothing here catches that, so
            // the exception reaches the caller.
            iDefaultValue = 55;
            iCurrentValue = Convert.ToInt32(Settings.ReadSetting(new string[0], "TargetTemperatureValue_" + index));
            return ADL.ADL.ADL_OK;
        }

        /// <summary>
        /// Method to mock VELVIVEX.ADL.ADL.ADL_TargetTemperature_Set functionality if not doing nulldriver
        /// </summary>
        public Int32 NullDriver_ADL_TargetTemperature_Set(Int32 index, Int32 newValue)
        {
            // Stores the value under the same per-index name that the Get method reads. For
            // example, index 1 with value 80 writes TargetTemperatureValue_1 as '80'.
            Settings.WriteSetting(new string[0], "TargetTemperatureValue_" + index, newValue.ToString());
            return ADL.ADL.ADL_OK;
        }

        /// <summary>
        /// Method to mock VELVIVEX.ADL.ADL.ADL_MaxFanSpeedInfo_Get functionality if not doing nulldriver
        /// </summary>
        public Int32 NullDriver_ADL_MaxFanSpeedInfo_Get(Int32 index, ref ADLODParameterRange MaxFanSpeedinfo)
        {
            // Fixed maximum-fan-speed range of 20 to 100 in steps of 1.
            MaxFanSpeedinfo.iMin = 20;
            MaxFanSpeedinfo.iMax = 100;
            MaxFanSpeedinfo.iStep = 1;
            return ADL.ADL.ADL_OK;
        }

        /// <summary>
        /// Method to mock VELVIVEX.ADL.ADL.ADL_MaxFanSpeed_Get functionality if not doing nulldriver
        /// </summary>
        public Int32 NullDriver_ADL_MaxFanSpeed_Get(Int32 index, ref Int32 iCurrentValue, ref Int32 iDefaultValue)
        {
            // The default is 50. The current value comes from MaxFanSpeedValue_<index>, which
            // NullDriver_ADL_MaxFanSpeed_Set writes, with the same Convert.ToInt32 behaviour as
            // the target-temperature read.
            iDefaultValue = 50;
            iCurrentValue = Convert.ToInt32(Settings.ReadSetting(new string[0], "MaxFanSpeedValue_" + index));
            return ADL.ADL.ADL_OK;
        }

        /// <summary>
        /// Method to mock VELVIVEX.ADL.ADL.ADL_MaxFanSpeed_Set functionality if not doing nulldriver
        /// </summary>
        public Int32 NullDriver_ADL_MaxFanSpeed_Set(Int32 index, Int32 newValue)
        {
            Settings.WriteSetting(new string[0], "MaxFanSpeedValue_" + index, newValue.ToString());
            return ADL.ADL.ADL_OK;
        }
        #endregion

        /// <summary>
        /// Sets up a thread to test all requested GPUs.
        /// </summary>
        private void DoAutoTuneTest()
        {
            // The thread is kept in autoTuneTestThread_ and is not marked as a background thread,
            // so it keeps the process alive until the AutoTune loop returns.
            autoTuneTestThread_ = new Thread(new ThreadStart(DoAutoTuneTestThread));
            autoTuneTestThread_.Start();
        }

        /// <summary>
        /// Sets up a thread to resume the test on the GPU that was being tested before the PC crashed
        /// or the application was abruptly killed.
        /// </summary>
        private void DoAutoTuneResume()
        {
            // The resume thread is held only in a local and is a foreground thread; nothing here
            // joins it.
            Thread resumeThread_ = new Thread(new ThreadStart(DoAutoTuneResumeThread));
            resumeThread_.Start();
        }

        /// <summary>
        /// Aborts the AutoTune.
        /// </summary>
        private void DoAutoTuneAbort()
        {
            // AbortFlag_ is set first so that the GPU loops and the per-phase checks in
            // AutoTuneTestOneGPU and in the resume switch skip the work that remains.
            // isAutoTuneTesting_ is also cleared here, so the guard in DoAutoTuneTestThread no
            // longer turns a new run away.
            AbortFlag_ = true;
            ForceToKillTestEngineer();
            DeleteLKGKey();
            isAutoTuneTesting_ = false;
            AutoTuneError_ = false;
        }

        /// <summary>
        /// Sets up and starts the TestOnce thread.
        /// </summary>
        private void DoTestOnce()
        {
            Thread testOnceThread_ = new Thread(new ThreadStart(DoTestOnceThread));
            // Marked as background so that this thread does not keep the process alive at
            // shutdown.
            testOnceThread_.IsBackground = true;
            testOnceThread_.Start();
        }

        /// <summary>
        /// Force to kill the testOnce engineer.
        /// </summary>
        private void DoTestOnceAbort()
        {
            // There is no TestOnceThread_, thus there is nothing for us to abort.
            ForceToKillTestEngineer();
        }

        /// <summary>
        /// The threaded version of the autotune testing.
        /// </summary>
        private void DoAutoTuneTestThread()
        {
            // Guard against overlapping runs: while isAutoTuneTesting_ is set, a new request does
            // nothing.
            if (isAutoTuneTesting_)
            {
                //We are already auto tuning on this board. Try with another board.
            }
            else
            {
                bool whyPut_ = AutoTunePut_;
                isAutoTuneTesting_ = true;
                // A new semaphore with an initial count of zero, so any wait on it blocks until a
                // matching Release.
                ComponentApplySemaphore_ = new Semaphore(initialCount: 0, maximumCount: int.MaxValue);
                ForceToKillTestEngineer();
                SOverDrive5 caste_ = Get() as SOverDrive5;

                // The selection lists are rebuilt on each run and kept in parallel: entry k of
                // each list describes the k-th requested GPU. CurrentSelectedToBeTestedIndex_
                // walks them in the same order as the test loop below.
                CurrentSelectedToBeTestedIndex_ = 0;
                NumberOfSelectedGPUs_ = 0;
                SelectedGPUList_ = new List<int>();
                SelectedGPUMVPUTypeList_ = new List<int>();
                SelectedGPUMasterList_ = new List<int>();
                SelectedGPUMasterNumberSlaveList_ = new List<int>();
                //Before looping through the GPUs selected to be tested, we need to build the list of boards being tested.
                for (int i = 0; i < NumberOfGPUs_; i++)
                {
                    if (caste_.GetAutoTuneRequest(i).Want.Requested)
                    {
                        NumberOfSelectedGPUs_++;
                        SelectedGPUList_.Add(i);
                        SelectedGPUMVPUTypeList_.Add(GetGPUMVPUType(caste_, i));
                        SelectedGPUMasterList_.Add(caste_.GetMasterGPU(i));
                        // For a GPU with a master, the slave count is the length of that master's
                        // slave list; a negative master index records 0.
                        if (caste_.GetMasterGPU(i) >= 0)
                        {
                            SelectedGPUMasterNumberSlaveList_.Add(caste_.GetSlaveGPUs(caste_.GetMasterGPU(i)).Length);
                        }
                        else
                            SelectedGPUMasterNumberSlaveList_.Add(0);
                    }
                }

                // This second pass tests the requested GPUs. AbortFlag_ is checked before each
                // index, so an abort stops the loop between GPUs.
                for (int i = 0; ((i < NumberOfGPUs_) && (AbortFlag_ == false)); i++)
                {
                    CurrentGPUIndex_ = i;
                    //First, check that the GPU is to be tested in the AutoTune
                    if (caste_.GetAutoTuneRequest(i).Want.Requested)
                    {
                        // The top performance-level index is one less than the Current value
                        // reported for the GPU. For example, a Current of 3 targets level index 2.
                        HighestPerformanceLevel_ = caste_.GetPerformanceLevel(CurrentGPUIndex_).Value.Current - 1;
                        AutoTuneTestOneGPU();
                        CurrentSelectedToBeTestedIndex_++;
                    }
                }
                // Cleared only after the loop, including after an abort, so the guard at the top
                // blocks new runs for the whole duration.
                isAutoTuneTesting_ = false;
            }
        }

        /// <summary>
        /// Returns 1 for a master GPU, 0 for a GPU listed among its master's slaves, and -1 for a GPU
        /// with no master or not found in the slave list.
        /// </summary>
        private int GetGPUMVPUType(SOverDrive5 s, int GPUIndexInput)
        {
            // Starts at -1, which is returned when the GPU has no master or when the slave lookup
            // finds no match.
            int MVPUGPUType_ = -1;

            if (s.GetMasterGPU(GPUIndexInput) >= 0)
            {
                // A GPU that is its own master is type 1.
                if (GPUIndexInput == s.GetMasterGPU(GPUIndexInput))
                {
                    MVPUGPUType_ = 1;
                }
                else
                {
                    // The slave list fetched here belongs to GPUIndexInput itself. The result is 0
                    // when that list contains GPUIndexInput.
                    int[] SlaveGPUs_ = s.GetSlaveGPUs(GPUIndexInput);
                    foreach (int slaveGPU_ in SlaveGPUs_)
                    {
                        if (GPUIndexInput == slaveGPU_)
                        {
                            MVPUGPUType_ = 0;
                            break;
                        }
                    }
                }
            }

            return MVPUGPUType_;
        }

        /// <summary>
        /// Each individual GPU is run through its own AutoTune testing.
        /// This handles all of the individual testing.
        /// </summary>
        private void AutoTuneTestOneGPU()
        {
            //Set the GPU to testing
            SetOverdriverTestFlag(CurrentGPUIndex_, true);
            // The GPU has just been flagged as under test. CurrentPhase_ uses the same
            // AutoTunePhase values that DoAutoTuneResumeThread switches on through
            // LKGSettings_.CurrentPhase.
            CurrentPhase_ = AutoTunePhase.Starting;
            //The starting point is that we are going to set the GPU settings to their default configuration.
            if (AbortFlag_ == false)
                SetDefaultState();
            // The steps run in a fixed order: default state, core voltage to maximum, core clock,
            // memory clock, then core voltage. Each step is skipped once AbortFlag_ is set, but
            // this method does not undo the steps that already ran.
            if (AbortFlag_ == false)
                SetCoreVoltageToMax();
            if (AbortFlag_ == false)
                DoSCLK();
            if (AbortFlag_ == false)
                DoMCLK();
            if (AbortFlag_ == false)
                DoCoreVoltage();

            // Runs whether or not an abort happened, as does the cleanup that follows it.
            SendTestCommand(true);

            CurrentPhase_ = AutoTunePhase.Exiting;
            // After each GPU the LKG key is deleted and the SCLK and MCLK done flags are reset
            // before the next GPU.
            DeleteLKGKey();
            SCLKDone_ = false;
            MCLKDone_ = false;
            if (AbortFlag_ == false)
            {
                // Progress counts finished GPUs from one. While the second selected GPU is tested,
                // CurrentSelectedToBeTestedIndex_ is 1, so progress becomes 2; the caller
                // increments the index afterwards.
                AutoTuneProgressC_.SetValue(value: CurrentSelectedToBeTestedIndex_ + 1);
                if (AutoTuneError_)
                {
                    AutoTuneError_ = false;
                }
            }

            // Marks the aspect as changed and clears the GPU's test flag on every path, aborted or
            // not.
            HasChanges.Dirty = true;
            SetOverdriverTestFlag(CurrentGPUIndex_, false);
        }

        /// <summary>
        /// Updates the current settings with the last known good settings
        /// and sends them to the driver.
        /// </summary>
        private void UpdateCurrentSettingsWithLKG()
        {
            SOverDrive5 caste_ = Get() as SOverDrive5;

            // Does nothing when there is no LKG data. Core clock, memory clock and core voltage
            // are each copied only when their target feature is available. Each value goes into
            // its Requested* field and into the Want at HighestPerformanceLevel_, so that index
            // must already be set for CurrentGPUIndex_.
            if (LKGSettings_.Exists)
            {
                //Update the current settings in the application.
                IntegerListStepsFeature target_ = caste_.GetCoreClockTarget(CurrentGPUIndex_);
                if (target_.Usability.Available)
                {
                    RequestedCoreClock_ = LKGSettings_.CoreClock;
                    target_.GetWant(HighestPerformanceLevel_).Requested = RequestedCoreClock_;
                }
                target_ = caste_.GetMemoryClockTarget(CurrentGPUIndex_);
                if (target_.Usability.Available)
                {
                    RequestedMemoryClock_ = LKGSettings_.MemoryClock;
                    target_.GetWant(HighestPerformanceLevel_).Requested = RequestedMemoryClock_;
                }
                target_ = caste_.GetCoreVoltageTarget(CurrentGPUIndex_);
                if (target_.Usability.Available)
                {
                    RequestedCoreVoltage_ = LKGSettings_.CoreVoltage;
                    target_.GetWant(HighestPerformanceLevel_).Requested = RequestedCoreVoltage_;
                }

                //Send the updated settings to the driver
                OD5Put(caste_);
                // The caste is updated before OD5Put and ApplyandWait run, so the values sent are
                // the LKG ones.
                ApplyandWait();
            }
        }

        /// <summary>
        /// The resume testing that happens on a separate thread, if necessary.
        /// </summary>
        private void DoAutoTuneResumeThread()
        {
            // Set before the LKG check, so it is true even when there is nothing to resume.
            resumeStarted_ = true;

            if (LKGSettings_.Exists)
            {
                // Kept in a local because CurrentGPUIndex_ moves on when later GPUs are tested; it
                // is used at the end to clear this GPU's test flag.
                int resumedGPU_ = LKGSettings_.CurrentGPU;
                SetOverdriverTestFlag(resumedGPU_, true);
                ComponentApplySemaphore_ = new Semaphore(initialCount: 0, maximumCount: int.MaxValue);
                bool mustRedo_ = false;
                isAutoTuneTesting_ = true;
                // The abort flag is cleared here, so a flag left over from an earlier abort does
                // not stop the resume.
                AbortFlag_ = false;
                CurrentGPUIndex_ = LKGSettings_.CurrentGPU;
                ForceToKillTestEngineer();
                SOverDrive5 caste_ = Get() as SOverDrive5;
                // Must be set before UpdateCurrentSettingsWithLKG, which writes the LKG values
                // into the Want at this level.
                HighestPerformanceLevel_ = caste_.GetPerformanceLevel(CurrentGPUIndex_).Value.Current - 1;
                UpdateCurrentSettingsWithLKG();
                /*Depending on where the test was during the driver initiated crash,
                 * we need to limit the redoing of the test as closely as possible.
                 * The first section is where the LKG data
                 * was in the middle of testing, but had not finished.
                 * The ADL functions will not be called unless testing has
                 * advanced beyond each phase.
                 */
                switch (LKGSettings_.CurrentPhase)
                {
                    // The cases fall through with goto, so resuming at a phase runs that phase and
                    // every later one. mustRedo_ records whether an earlier phase was rerun in
                    // this pass.
                    case (int)AutoTunePhase.Starting:
                        if (AbortFlag_ == false) { SetDefaultState(); mustRedo_ = true; }
                        goto case (int)AutoTunePhase.SettingToDefault;
                    case (int)AutoTunePhase.SettingToDefault:
                        if (AbortFlag_ == false) { SetCoreVoltageToMax(); mustRedo_ = true; }
                        goto case (int)AutoTunePhase.SettingCoreVoltageToMax;
                    case (int)AutoTunePhase.SettingCoreVoltageToMax:
                        if (AbortFlag_ == false) { DoSCLK(); mustRedo_ = true; }
                        goto case (int)AutoTunePhase.TestingCoreClock;
                    // When this phase is entered directly, with mustRedo_ still false, the core
                    // clock is first lowered from the LKG value and then DoSCLK runs again. When
                    // an earlier phase was rerun, DoSCLK runs without that step.
                    case (int)AutoTunePhase.TestingCoreClock:
                        if (AbortFlag_ == false)
                        {
                            if (mustRedo_ == false)
                            {
                                DecrementCoreClock(LKGSettings_.CoreClock);
                            }
                            DoSCLK(); mustRedo_ = true;
                        }
                        goto case (int)AutoTunePhase.TestingMemoryClock;
                    // The same rule applies to the memory clock. For example, a saved phase of
                    // TestingMemoryClock lowers the memory clock from its LKG value, reruns
                    // DoMCLK, then falls through to IncrementCoreVoltage and Exiting.
                    case (int)AutoTunePhase.TestingMemoryClock:
                        if (AbortFlag_ == false)
                        {
                            if (mustRedo_ == false)
                            {
                                DecrementMemoryClock(LKGSettings_.MemoryClock);
                            }
                            DoMCLK();
                        }
                        goto case (int)AutoTunePhase.TestingCoreVoltage;
                    // This phase calls IncrementCoreVoltage with the LKG voltage rather than
                    // DoCoreVoltage.
                    case (int)AutoTunePhase.TestingCoreVoltage:
                        if (AbortFlag_ == false) { IncrementCoreVoltage(LKGSettings_.CoreVoltage); }
                        goto case (int)AutoTunePhase.Exiting;
                    // Exiting runs SendTestCommand and resets the done flags even after an abort;
                    // only the progress update in default checks AbortFlag_.
                    case (int)AutoTunePhase.Exiting:
                        SendTestCommand(true);
                        SCLKDone_ = false;
                        MCLKDone_ = false;
                        goto default;
                    // A phase value that matches no case lands here directly and only updates
                    // progress.
                    default:
                        if (AbortFlag_ == false)
                        {
                            AutoTuneProgressC_.SetValue(value: CurrentSelectedToBeTestedIndex_ + 1);
                            if (AutoTuneError_)
                            {
                                AutoTuneError_ = false;
                            }
                        }
                        break;
                }

                // Counts the resumed GPU as finished before the remaining GPUs are tested.
                CurrentSelectedToBeTestedIndex_++;
                //Check the remaining GPUs
                if (LKGSettings_.CurrentGPU < (NumberOfGPUs_ - 1))
                {
                    // Resume continues with every higher GPU index that was requested, like the
                    // normal test loop.
                    for (int i = LKGSettings_.CurrentGPU + 1; ((i < NumberOfGPUs_) && (AbortFlag_ == false)); i++)
                    {
                        // Each later requested GPU goes through the full AutoTuneTestOneGPU
                        // sequence, as in the normal test loop.
                        CurrentGPUIndex_ = i;
                        if (caste_.GetAutoTuneRequest(i).Want.Requested)
                        {
                            AutoTuneTestOneGPU();
                            CurrentSelectedToBeTestedIndex_++;
                        }
                    }
                }
                // Cleared once all remaining GPUs are done, after which ForceToKillTestEngineer is
                // called once more.
                isAutoTuneTesting_ = false;
                ForceToKillTestEngineer();
                // Clears the flag of the resumed GPU flagged at the start; later GPUs clear their
                // own flag.
                SetOverdriverTestFlag(resumedGPU_, false);
            }
            else
                LKGSettings_.Exists = false;
        }

        /// <summary>
        /// Thread where a HW test is done.
        /// </summary>
        private void DoTestOnceThread()
        {
            // isManualTesting_ stays set for the whole test, from flagging the GPU to the final
            // apply.
            isManualTesting_ = true;
            SetOverdriverTestFlag(CurrentGPUIndex_, true);
            SOverDrive5 caste_ = Get() as SOverDrive5;
            int GPUToManuallyTest = 0;
            //The timer only allows 60 seconds for the testing to complete unless it reports that the test is still running.
            AutoTuneTimer_ = new Timer(TimerEventTestOnce);
            // Both the due time and the period are 60000 ms, so TimerEventTestOnce fires every 60
            // seconds until the timer is disposed after the engine returns.
            AutoTuneTimer_.Change(dueTime: 1000 * 60, period: 1000 * 60);
            ForceToKillTestEngineer();
            ComponentApplySemaphore_ = new Semaphore(initialCount: 0, maximumCount: int.MaxValue);
            // Only the first GPU with a TestOnce request is tested; if no GPU is requested, GPU 0
            // is used.
            for (int i = 0; i < NumberOfGPUs_; i++)
            {
                if (caste_.GetTestOnceRequest(i).Want.Requested)
                {
                    GPUToManuallyTest = i;
                    break;
                }
            }
            // Runs synchronously on this thread. Its result is written into that GPU's TestOnce
            // results before the caste is put and applied.
            Result result_ = StartTestEngine(TestMode.TestOnce, GPUToManuallyTest);
            caste_.GetTestOnceResults(GPUToManuallyTest).Want.Requested = result_;
            if (AutoTuneTimer_ != null)
            {
                // Disposed as soon as the engine returns, so no further timer callbacks fire for
                // this test.
                AutoTuneTimer_.Dispose();
            }
            // Uses the base Put rather than OD5Put to push the result, then calls ApplyandWait
            // before the flags are cleared.
            base.Put(caste_);
            ApplyandWait();
            isManualTesting_ = false;
            SetOverdriverTestFlag(CurrentGPUIndex_, false);
        }
    }
}
