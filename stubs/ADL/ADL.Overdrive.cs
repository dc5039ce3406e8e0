// Stand-in for the Overdrive functions of the vendor's display library VELVIVEX.ADL (see ADL.cs). The
// simulated card is an Overdrive 6 part with two performance levels (clocks in units of 10 kHz), a
// fan, a power limit, a target temperature and a thermal-limit unlock; what is set is kept in
// SimulatedDevice.Device.Settings and read back, its load and heat are the device's (ADL.OverDriveHeat.cs). Its caps
// report the generation of the device (Device.OverDrive5.cs).
// Overdrive 5 power control does not exist on it.
namespace VELVIVEX.ADL
{
    using System;
    using System.Runtime.InteropServices;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public static partial class ADL
    {
        public static ADL_Overdrive_Caps_Delegate ADL_Overdrive_Caps = OverdriveCaps;
        public static ADL_Overdrive6_Capabilities_Get_Delegate ADL_Overdrive6_Capabilities_Get = OD6CapabilitiesGet;
        public static ADL_Overdrive6_CapabilitiesEx_Get_Delegate ADL_Overdrive6_CapabilitiesEx_Get = OD6CapabilitiesExGet;
        public static ADL_Overdrive6_State_Delegate ADL_Overdrive6_StateInfo_Get = OD6StateInfoGet;
        public static ADL_Overdrive6_State_Delegate ADL_Overdrive6_State_Set = OD6StateSet;
        public static ADL_Overdrive6_StateEx_Get_Delegate ADL_Overdrive6_StateEx_Get = OD6StateExGet;
        public static ADL_Overdrive6_StateEx_Set_Delegate ADL_Overdrive6_StateEx_Set = OD6StateExSet;
        public static ADL_Overdrive6_CurrentStatus_Get_Delegate ADL_Overdrive6_CurrentStatus_Get = OD6CurrentStatusGet;
        public static ADL_Overdrive_Value_Get_Delegate ADL_Overdrive6_Temperature_Get = OD6TemperatureGet;
        public static ADL_Overdrive6_ThermalController_Caps_Delegate ADL_Overdrive6_ThermalController_Caps = OD6ThermalControllerCaps;
        public static ADL_Overdrive6_FanSpeed_Get_Delegate ADL_Overdrive6_FanSpeed_Get = OD6FanSpeedGet;
        public static ADL_Overdrive6_FanSpeed_Set_Delegate ADL_Overdrive6_FanSpeed_Set = OD6FanSpeedSet;
        public static ADL_Overdrive_Reset_Delegate ADL_Overdrive6_FanSpeed_Reset = OD6FanSpeedReset;
        public static ADL_Overdrive_Range_Get_Delegate ADL_Overdrive6_FanPWMLimitRangeInfo_Get = (int a, ref ADLODParameterRange r) => RangeGet(a, FanLimitRange, ref r);
        public static ADL_Overdrive_Data_Get_Delegate ADL_Overdrive6_FanPWMLimitData_Get = (int a, ref int c, ref int d) => DataGet(a, FanLimitRange, ref c, ref d);
        public static ADL_Overdrive_Value_Set_Delegate ADL_Overdrive6_FanPWMLimitData_Set = (a, v) => DataSet(a, FanLimitRange, v);
        public static ADL_Overdrive_Range_Get_Delegate ADL_Overdrive6_TargetTemperatureRangeInfo_Get = (int a, ref ADLODParameterRange r) => RangeGet(a, TargetTemperatureRange, ref r);
        public static ADL_Overdrive_Data_Get_Delegate ADL_Overdrive6_TargetTemperatureData_Get = (int a, ref int c, ref int d) => DataGet(a, TargetTemperatureRange, ref c, ref d);
        public static ADL_Overdrive_Value_Set_Delegate ADL_Overdrive6_TargetTemperatureData_Set = (a, v) => DataSet(a, TargetTemperatureRange, v);
        public static ADL_Overdrive_Caps_Out_Delegate ADL_Overdrive6_PowerControl_Caps = OD6PowerControlCaps;
        public static ADL_Overdrive_PowerControlInfo_Get_Delegate ADL_Overdrive6_PowerControlInfo_Get = OD6PowerControlInfoGet;
        public static ADL_Overdrive_Data_Out_Get_Delegate ADL_Overdrive6_PowerControl_Get = OD6PowerControlGet;
        public static ADL_Overdrive_Value_Set_Delegate ADL_Overdrive6_PowerControl_Set = (a, v) => DataSet(a, PowerControlRange, v);
        public static ADL_Overdrive6_ThermalLimitUnlock_Get_Delegate ADL_Overdrive6_ThermalLimitUnlock_Get = OD6ThermalLimitUnlockGet;
        public static ADL_Overdrive6_ThermalLimitUnlock_Set_Delegate ADL_Overdrive6_ThermalLimitUnlock_Set = OD6ThermalLimitUnlockSet;
        public static ADL_Overdrive_Value_Get_Delegate ADL_Overdrive6_FuzzyController_Caps = OD6FuzzyControllerCaps;

        // Overdrive 5 power control belongs to the earlier generation of parts.
        public static ADL_Overdrive_Caps_Out_Delegate ADL_Overdrive5_PowerControl_Caps;
        public static ADL_Overdrive_PowerControlInfo_Get_Delegate ADL_Overdrive5_PowerControlInfo_Get;
        public static ADL_Overdrive_Data_Out_Get_Delegate ADL_Overdrive5_PowerControl_Get;
        public static ADL_Overdrive_Value_Set_Delegate ADL_Overdrive5_PowerControl_Set;

        /// <summary>A setting of the card: its key in the store, limits, step and default.</summary>
        private sealed class Range
        {
            public readonly string Key;
            public readonly int Min;
            public readonly int Max;
            public readonly int Step;
            public readonly int Default;

            public Range(string key, int min, int max, int step, int defaultValue)
            {
                Key = key;
                Min = min;
                Max = max;
                Step = step;
                Default = defaultValue;
            }

            public int Current
            {
                get { return Device.Get(Device.Settings, Key, Default); }
            }

            public bool Contains(long value)
            {
                return value >= Min && value <= Max && (value - Min) % Step == 0;
            }
        }

        private static readonly Range FanLimitRange = new Range("OD6.MaxFanSpeed", 20, 100, 1, 100);
        private static readonly Range TargetTemperatureRange = new Range("OD6.TargetTemperature", 60, 95, 1, 80);
        private static readonly Range PowerControlRange = new Range("OD6.PowerControl", -20, 20, 1, 0);
        private static readonly Range EngineClockPercentRange = new Range("OD6.EngineClockPercent", -20, 20, 1, 0);
        private static readonly Range MemoryClockPercentRange = new Range("OD6.MemoryClockPercent", -20, 20, 1, 0);
        private static readonly Range CoreClockRange = new Range(null, 30000, 110000, 500, 0);
        private static readonly Range MemoryClockRange = new Range(null, 15000, 150000, 500, 0);
        private static readonly ADLOD6PerformanceLevel[] DefaultLevels =
        {
            new ADLOD6PerformanceLevel { CoreClock = 30000, MemoryClock = 15000 },
            new ADLOD6PerformanceLevel { CoreClock = 85000, MemoryClock = 120000 },
        };

        private const int FanMaxRPM = 4000;

        // ADLOD6ThermalControllerCaps.Capabilities, ADLOD6CapabilitiesEx.Capabilities and
        // ADLOD6FanSpeedInfo.SpeedType bits.
        private const int ThermalCapsFanControl = 0x2;
        private const int ThermalCapsFanPercentRead = 0x100;
        private const int ThermalCapsFanPercentWrite = 0x200;
        private const int ThermalCapsFanRPMRead = 0x400;
        private const int ThermalCapsFanRPMWrite = 0x800;
        private const int CapabilitiesExFanRPM = 0x80;
        private const int FanSpeedTypeUserDefined = 0x100;

        private static int OverdriveCaps(int adapterIndex, ref int supported, ref int enabled, ref int version)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            supported = ADL_TRUE;
            enabled = ADL_TRUE;
            version = Device.OverdriveVersion;
            return Result.ADL_OK;
        }

        private static int OD6CapabilitiesGet(int adapterIndex, ref ADLOD6Capabilities capabilities)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            capabilities.Capabilities = (int)(ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_SCLK_CUSTOMIZATION | ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_MCLK_CUSTOMIZATION
                | ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_GPU_ACTIVITY_MONITOR | ADL_OD6_CAPABILITY.ADL_OD6_CAPABILITY_AUTO_OVERDRIVE_ENABLED)
                | (int)ADLODParameterFlagDefs.ADLOD6_SUPPORTED_PERFORMANCE;
            capabilities.SupportedStates = (int)(ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_DEFAULT_PERFORMANCE | ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_CUSTOM_PERFORMANCE);
            capabilities.NumberOfPerformanceLevels = DefaultLevels.Length;
            capabilities.CoreClockRange = ToOD6Range(CoreClockRange);
            capabilities.MemoryClockRange = ToOD6Range(MemoryClockRange);
            return Result.ADL_OK;
        }

        private static int OD6CapabilitiesExGet(int adapterIndex, out ADLOD6CapabilitiesEx capabilities)
        {
            capabilities = new ADLOD6CapabilitiesEx();
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            capabilities.Capabilities = (int)(OD6FeatureCaps.OD6_FEATURE_CAP_SET_CLOCK_SUPPORTED | OD6FeatureCaps.OD6_FEATURE_CAP_CHANGE_MEMORY_CLOCK_SUPPORTED
                | OD6FeatureCaps.OD6_FEATURE_CAP_POWER_LIMIT_SUPPORTED | OD6FeatureCaps.OD6_FEATURE_CAP_THERMAL_LIMIT_UNLOCK_SUPPORTED) | CapabilitiesExFanRPM;
            capabilities.SupportedStates = (int)(ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_DEFAULT_PERFORMANCE | ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_CUSTOM_PERFORMANCE);
            capabilities.EngineClockPercent = ToOD6Range(EngineClockPercentRange);
            capabilities.MemoryClockPercent = ToOD6Range(MemoryClockPercentRange);
            capabilities.PowerControlPercent = ToOD6Range(PowerControlRange);
            return Result.ADL_OK;
        }

        /// <summary>
        /// Fills the caller's ADLOD6StateInfo buffer with the default levels, or with the custom
        /// (current) ones for the other state types; at most as many levels as the caller asks for.
        /// </summary>
        private static int OD6StateInfoGet(int adapterIndex, int stateType, IntPtr stateInfo)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (stateInfo == IntPtr.Zero)
            {
                return Result.ADL_ERR_NULL_POINTER;
            }
            if (!Enum.IsDefined(typeof(OD6PARAMTYPE), stateType) || stateType == (int)OD6PARAMTYPE.ODN_GAMING_SET)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            ADLOD6StateInfo info = (ADLOD6StateInfo)Marshal.PtrToStructure(stateInfo, typeof(ADLOD6StateInfo));
            bool defaults = stateType == (int)ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_DEFAULT_PERFORMANCE;
            info.NumberOfPerformanceLevels = DefaultLevels.Length;
            info.PerformanceLevels = new ADLOD6PerformanceLevel[ADL_OD6_MAX_PERFORMANCE_LEVELS];
            for (int i = 0; i < DefaultLevels.Length; i++)
            {
                info.PerformanceLevels[i] = defaults ? DefaultLevels[i] : CustomLevel(i);
            }
            Marshal.StructureToPtr(info, stateInfo, false);
            return Result.ADL_OK;
        }

        /// <summary>Takes custom levels from the caller's ADLOD6StateInfo buffer; every clock must lie in the card's range.</summary>
        private static int OD6StateSet(int adapterIndex, int stateType, IntPtr stateInfo)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (stateInfo == IntPtr.Zero)
            {
                return Result.ADL_ERR_NULL_POINTER;
            }
            if (stateType != (int)OD6PARAMTYPE.ODN_GAMING_SET && stateType != (int)ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_CUSTOM_PERFORMANCE)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            ADLOD6StateInfo info = (ADLOD6StateInfo)Marshal.PtrToStructure(stateInfo, typeof(ADLOD6StateInfo));
            if (info.NumberOfPerformanceLevels != DefaultLevels.Length)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            for (int i = 0; i < DefaultLevels.Length; i++)
            {
                if (!CoreClockRange.Contains(info.PerformanceLevels[i].CoreClock) || !MemoryClockRange.Contains(info.PerformanceLevels[i].MemoryClock))
                {
                    return Result.ADL_ERR_INVALID_PARAM;
                }
            }
            lock (Device.Sync)
            {
                for (int i = 0; i < DefaultLevels.Length; i++)
                {
                    Device.Settings["OD6.Level" + i + ".CoreClock"] = info.PerformanceLevels[i].CoreClock;
                    Device.Settings["OD6.Level" + i + ".MemoryClock"] = info.PerformanceLevels[i].MemoryClock;
                }
            }
            return Result.ADL_OK;
        }

        /// <summary>The gaming state as percentages; the optimal (default) state is all zero.</summary>
        private static int OD6StateExGet(int adapterIndex, int stateType, out ADLOD6StateEx state)
        {
            state = new ADLOD6StateEx();
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (stateType == (int)OD6PARAMTYPE.ODNORMALACTIVITY_GET_OPTIMAL)
            {
                return Result.ADL_OK;
            }
            if (stateType != (int)OD6PARAMTYPE.ODN_GAMING_GET)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            state.EngineClockPercent = EngineClockPercentRange.Current;
            state.MemoryClockPercent = unchecked((uint)MemoryClockPercentRange.Current);
            state.PowerControlPercent = PowerControlRange.Current;
            return Result.ADL_OK;
        }

        /// <summary>
        /// Sets the gaming percentages. A memory percentage outside its range leaves the memory
        /// percentage as it is, so the memory clock stays with the absolute levels.
        /// </summary>
        private static int OD6StateExSet(int adapterIndex, int stateType, ref ADLOD6StateEx state)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (stateType != (int)OD6PARAMTYPE.ODN_GAMING_SET)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            int memory = unchecked((int)state.MemoryClockPercent);
            if (!EngineClockPercentRange.Contains(state.EngineClockPercent) || !PowerControlRange.Contains(state.PowerControlPercent))
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            lock (Device.Sync)
            {
                Device.Settings[EngineClockPercentRange.Key] = state.EngineClockPercent;
                Device.Settings[PowerControlRange.Key] = state.PowerControlPercent;
                if (MemoryClockPercentRange.Contains(memory))
                {
                    Device.Settings[MemoryClockPercentRange.Key] = memory;
                }
            }
            return Result.ADL_OK;
        }

        /// <summary>The level the card runs at for its load, and the load.</summary>
        private static int OD6CurrentStatusGet(int adapterIndex, out ADLOD6CurrentStatus status)
        {
            status = new ADLOD6CurrentStatus();
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            int level, activity, fan;
            OD6Heat(out level, out activity, out fan);
            ADLOD6PerformanceLevel inUse = CustomLevel(level);
            status.CoreClock = inUse.CoreClock;
            status.MemoryClock = inUse.MemoryClock;
            status.ActivityPercent = activity;
            status.CurrentPerformanceLevel = level;
            // The bus speed is a fixed value in this stub, while the display library reports the
            // speed the card's bus actually runs at.
            status.CurrentBusSpeed = 25000;
            return Result.ADL_OK;
        }

        /// <summary>Temperature in millidegrees Celsius.</summary>
        private static int OD6TemperatureGet(int adapterIndex, ref int temperature)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            int level, activity, fan;
            // The temperature is worked out from the simulated load and level rather than read
            // from a sensor, as the display library does.
            temperature = OD6Heat(out level, out activity, out fan) * 1000;
            return Result.ADL_OK;
        }

        private static int OD6ThermalControllerCaps(int adapterIndex, out ADLOD6ThermalControllerCaps caps)
        {
            caps = new ADLOD6ThermalControllerCaps();
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            caps.Capabilities = ThermalCapsFanControl | ThermalCapsFanPercentRead | ThermalCapsFanPercentWrite | ThermalCapsFanRPMRead | ThermalCapsFanRPMWrite;
            caps.FanMinPercent = 0;
            caps.FanMaxPercent = 100;
            caps.FanMinRPM = 0;
            caps.FanMaxRPM = FanMaxRPM;
            return Result.ADL_OK;
        }

        /// <summary>The speed the user set, or the automatic speed when none is set (or after a reset).</summary>
        private static int OD6FanSpeedGet(int adapterIndex, out ADLOD6FanSpeedInfo info)
        {
            info = new ADLOD6FanSpeedInfo();
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            int percent = Device.Get(Device.Settings, "OD6.FanSpeedPercent", -1);
            int level, activity;
            info.SpeedType = (int)(ADL_OD6_FANCTRL.ADL_OD6_FANCTRL_SPEED_TYPE_PERCENT | ADL_OD6_FANCTRL.ADL_OD6_FANCTRL_SPEED_TYPE_RPM)
                | (percent < 0 ? 0 : FanSpeedTypeUserDefined);
            OD6Heat(out level, out activity, out info.FanSpeedPercent);
            info.FanSpeedRPM = info.FanSpeedPercent * FanMaxRPM / 100;
            return Result.ADL_OK;
        }

        /// <summary>Takes an ADLOD6FanSpeedValue, in percent or RPM, from the caller's buffer.</summary>
        private static int OD6FanSpeedSet(int adapterIndex, IntPtr fanSpeedValue)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (fanSpeedValue == IntPtr.Zero)
            {
                return Result.ADL_ERR_NULL_POINTER;
            }
            ADLOD6FanSpeedValue value = (ADLOD6FanSpeedValue)Marshal.PtrToStructure(fanSpeedValue, typeof(ADLOD6FanSpeedValue));
            int percent;
            if (value.SpeedType == ADL_OD6_FANCTRL.ADL_OD6_FANCTRL_SPEED_TYPE_PERCENT && value.FanSpeed >= 0 && value.FanSpeed <= 100)
            {
                percent = value.FanSpeed;
            }
            else if (value.SpeedType == ADL_OD6_FANCTRL.ADL_OD6_FANCTRL_SPEED_TYPE_RPM && value.FanSpeed >= 0 && value.FanSpeed <= FanMaxRPM)
            {
                percent = value.FanSpeed * 100 / FanMaxRPM;
            }
            else
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            Device.Set(Device.Settings, "OD6.FanSpeedPercent", percent);
            return Result.ADL_OK;
        }

        private static int OD6FanSpeedReset(int adapterIndex)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            lock (Device.Sync)
            {
                // A reset in this stub only forgets the stored percentage, so later reads fall
                // back to the automatic speed that OD6Heat works out; no fan hardware is touched.
                Device.Settings.Remove("OD6.FanSpeedPercent");
            }
            return Result.ADL_OK;
        }

        private static int RangeGet(int adapterIndex, Range range, ref ADLODParameterRange result)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            result.iMin = range.Min;
            result.iMax = range.Max;
            result.iStep = range.Step;
            return Result.ADL_OK;
        }

        private static int DataGet(int adapterIndex, Range range, ref int current, ref int defaultValue)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            current = range.Current;
            defaultValue = range.Default;
            return Result.ADL_OK;
        }

        private static int DataSet(int adapterIndex, Range range, int value)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (!range.Contains(value))
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            Device.Set(Device.Settings, range.Key, value);
            return Result.ADL_OK;
        }

        private static int OD6PowerControlCaps(int adapterIndex, out int caps)
        {
            caps = ADL_FALSE;
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            caps = ADL_TRUE;
            return Result.ADL_OK;
        }

        private static int OD6PowerControlGet(int adapterIndex, out int current, out int defaultValue)
        {
            current = 0;
            defaultValue = 0;
            return DataGet(adapterIndex, PowerControlRange, ref current, ref defaultValue);
        }

        private static int OD6PowerControlInfoGet(int adapterIndex, out ADLPowerControlInfo info)
        {
            info = new ADLPowerControlInfo();
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            info.iMinValue = PowerControlRange.Min;
            info.iMaxValue = PowerControlRange.Max;
            info.iStepValue = PowerControlRange.Step;
            return Result.ADL_OK;
        }

        /// <summary>The card has one thermal limit, so the limit type is not told apart.</summary>
        private static int OD6ThermalLimitUnlockGet(int adapterIndex, int limitType, ref int current)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            current = Device.Get(Device.Settings, "OD6.ThermalLimitUnlock", ADL_OD6_THERMAL_LIMIT_LOCKED);
            return Result.ADL_OK;
        }

        private static int OD6ThermalLimitUnlockSet(int adapterIndex, int limitType, int unlock)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (unlock != ADL_TRUE && unlock != ADL_FALSE)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            Device.Set(Device.Settings, "OD6.ThermalLimitUnlock", unlock);
            return Result.ADL_OK;
        }

        /// <summary>
        /// The stub reports fuzzy fan control as supported on every valid adapter, whereas the
        /// display library asks the card.
        /// </summary>
        private static int OD6FuzzyControllerCaps(int adapterIndex, ref int supported)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            supported = ADL_TRUE;
            return Result.ADL_OK;
        }

        private static ADLOD6PerformanceLevel CustomLevel(int level)
        {
            ADLOD6PerformanceLevel result = new ADLOD6PerformanceLevel();
            result.CoreClock = Device.Get(Device.Settings, "OD6.Level" + level + ".CoreClock", DefaultLevels[level].CoreClock);
            result.MemoryClock = Device.Get(Device.Settings, "OD6.Level" + level + ".MemoryClock", DefaultLevels[level].MemoryClock);
            return result;
        }

        private static ADLOD6ParameterRange ToOD6Range(Range range)
        {
            ADLOD6ParameterRange result = new ADLOD6ParameterRange();
            result.Min = range.Min;
            result.Max = range.Max;
            result.Step = range.Step;
            return result;
        }
    }
}
