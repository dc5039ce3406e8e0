// Stand-in for the Overdrive 5 settings of ATIDEMOS.DLL (the multi-processor ones are in MultiGPU.cs). Its
// Overdrive 5 clocks, voltages and fan are kept in SimulatedDevice.Device.Settings: clocks in 10 kHz, voltages
// in mV, temperature in degrees Celsius,
// fan speed in percent of the fan's 4000 RPM. Its load, and the heat and fan speed that follow, are the
// device's (Device.OverDrive.cs): busy, it runs its highest level, and a hang puts its levels back to the defaults.
using System.Collections.Generic;
using SimulatedDevice;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS :
        IDEMPMOverdrive5Settings_0703, IDEMPMOverdrive5Settings_0709
    {
        static readonly ODParameterRange CoreClockRange = new ODParameterRange { Min = 30000, Max = 110000, Step = 500 };
        static readonly ODParameterRange MemoryClockRange = new ODParameterRange { Min = 15000, Max = 150000, Step = 500 };
        static readonly ODParameterRange CoreVoltageRange = new ODParameterRange { Min = 900, Max = 1300, Step = 5 };
        /// <summary>Idle, middle and full performance.</summary>
        static readonly ODPerformanceLevel[] DefaultLevels =
        {
            new ODPerformanceLevel { CoreClock = 30000, MemoryClock = 15000, CoreVoltage = 950 },
            new ODPerformanceLevel { CoreClock = 50000, MemoryClock = 90000, CoreVoltage = 1050 },
            new ODPerformanceLevel { CoreClock = 75000, MemoryClock = 90000, CoreVoltage = 1150 },
        };
        const int MaximumFanSpeedRpm = 4000;
        const int DefaultFanSpeedPercent = 30;
        const string FanSpeedKey = "OD5.FanSpeedPercent";

        public int GetOD5FeatureSettings(int adapterIndex, string udid, int featureId, ref bool supported)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            supported = true;
            return Ok;
        }

        static List<ODPerformanceLevel> CurrentLevels()
        {
            List<ODPerformanceLevel> levels = new List<ODPerformanceLevel>();
            for (int i = 0; i < DefaultLevels.Length; i++)
            {
                levels.Add(Load(Device.Settings, "OD5.Level" + i, DefaultLevels[i]));
            }
            return levels;
        }

        public int GetOD5ParameterInfo(int adapterIndex, string udid, ref ODParameters parameters, out List<ODPerformanceLevel> defaultLevels, out List<ODPerformanceLevel> currentLevels, ref bool activityReportingSupported)
        {
            defaultLevels = new List<ODPerformanceLevel>(DefaultLevels);
            currentLevels = CurrentLevels();
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            parameters.CoreClockRange = CoreClockRange;
            parameters.MemoryClockRange = MemoryClockRange;
            parameters.CoreVoltageRange = CoreVoltageRange;
            activityReportingSupported = true;
            return Ok;
        }

        public int GetOD5Activity(int adapterIndex, string udid, ref List<ODPerformanceLevel> currentLevels, ref int activityPercent, ref int performanceLevelCount)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            int fan;
            Heat(out activityPercent, out fan);
            currentLevels = CurrentLevels();
            performanceLevelCount = currentLevels.Count;
            return Ok;
        }

        /// <summary>The level the adapter runs at (its highest when busy, else its first), and its load.</summary>
        public int GetOD5Activity(int adapterIndex, string udid, out ODPerformanceLevel currentLevel, out int activityPercent, out int currentVoltage)
        {
            int fan;
            Heat(out activityPercent, out fan);
            List<ODPerformanceLevel> levels = CurrentLevels();
            currentLevel = levels[activityPercent >= Device.BusyActivity ? levels.Count - 1 : 0];
            currentVoltage = currentLevel.CoreVoltage;
            return IsAdapter(adapterIndex) ? Ok : BadParameter;
        }

        /// <summary>
        /// The temperature the load and the level in use give, and the fan speed then. A hang (the busy level's
        /// clock more than its voltage holds, or heat past the limit) is recovered: the levels go back to the defaults.
        /// </summary>
        static int Heat(out int activity, out int fanPercent)
        {
            lock (Device.Sync)
            {
                activity = Device.Activity;
                List<ODPerformanceLevel> levels = CurrentLevels();
                ODPerformanceLevel level = levels[activity >= Device.BusyActivity ? levels.Count - 1 : 0];
                int temperature = Device.Temperature(level.CoreClock / 100, level.MemoryClock / 100, level.CoreVoltage, activity, Load(Device.Settings, FanSpeedKey, -1), out fanPercent);
                if (activity >= Device.BusyActivity && (temperature > Device.ThermalLimit || !Device.Holds(level.CoreClock / 100, level.MemoryClock / 100, level.CoreVoltage)))
                {
                    for (int i = 0; i < DefaultLevels.Length; i++)
                    {
                        Device.Settings.Remove("DEM.OD5.Level" + i);
                    }
                    Device.Hangs++;
                    return Heat(out activity, out fanPercent);
                }
                return temperature;
            }
        }

        /// <summary>Keeps one value set per performance level, each in range and on its steps, the levels not falling.</summary>
        public int SetOD5PerformanceLevels(int adapterIndex, string udid, List<ODPerformanceLevel> levels)
        {
            if (!IsAdapter(adapterIndex) || levels == null || levels.Count != DefaultLevels.Length)
            {
                return BadParameter;
            }
            for (int i = 0; i < levels.Count; i++)
            {
                ODPerformanceLevel level = levels[i];
                if (!Fits(CoreClockRange, level.CoreClock) || !Fits(MemoryClockRange, level.MemoryClock) || !Fits(CoreVoltageRange, level.CoreVoltage)
                    || (i > 0 && (level.CoreClock < levels[i - 1].CoreClock || level.MemoryClock < levels[i - 1].MemoryClock)))
                {
                    return BadParameter;
                }
            }
            for (int i = 0; i < levels.Count; i++)
            {
                Keep(Device.Settings, "OD5.Level" + i, levels[i]);
            }
            return Ok;
        }

        static bool Fits(ODParameterRange range, int value)
        {
            return value >= range.Min && value <= range.Max && (value - range.Min) % range.Step == 0;
        }

        public int GetOD5TemperatureAndOffset(int adapterIndex, string udid, ref int temperature, ref int offset)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            int activity, fan;
            temperature = Heat(out activity, out fan);
            offset = 0;
            return Ok;
        }

        /// <summary>Two readings of the one fan: in percent and in RPM; the speed control mode is 1 once the program set a speed.</summary>
        public int GetFanSpeedInfo(int adapterIndex, string udid, out List<FanSpeedInfo> fanSpeeds)
        {
            fanSpeeds = new List<FanSpeedInfo>();
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            int activity, percent;
            Heat(out activity, out percent);
            int mode = Load(Device.Settings, FanSpeedKey, -1) < 0 ? 0 : 1;
            fanSpeeds.Add(new FanSpeedInfo { speedType = (int)SpeedType.PERCENTAGE, ReadSupport = true, WriteSupport = true, SpeedControlMode = mode,
                MinSpeed = 0, MaxSpeed = 100, DefaultSpeed = DefaultFanSpeedPercent, CurrentSpeed = percent });
            fanSpeeds.Add(new FanSpeedInfo { speedType = (int)SpeedType.RPM, ReadSupport = true, WriteSupport = true, SpeedControlMode = mode,
                MinSpeed = 0, MaxSpeed = MaximumFanSpeedRpm, DefaultSpeed = DefaultFanSpeedPercent * MaximumFanSpeedRpm / 100, CurrentSpeed = percent * MaximumFanSpeedRpm / 100 });
            return Ok;
        }

        public int SetFanSpeed(int adapterIndex, string udid, int speedType, int speed)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            int percent = speedType == (int)SpeedType.PERCENTAGE ? speed : speedType == (int)SpeedType.RPM ? speed * 100 / MaximumFanSpeedRpm : -1;
            if (percent < 0 || percent > 100)
            {
                return BadParameter;
            }
            Keep(Device.Settings, FanSpeedKey, percent);
            return Ok;
        }

        public int ResetDefaultFanSpeed(int adapterIndex, string udid)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            Keep(Device.Settings, FanSpeedKey, -1);
            return Ok;
        }

        /// <summary>How often the event happened: nothing happens on the simulated adapter by itself.</summary>
        public int GetOD5CountOfEvent(int adapterIndex, string udid, int eventType, ref int count)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            count = 0;
            return Ok;
        }

        public int PMSetFeatureSettings(int adapterIndex, string udid, int featureId, bool enable)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            Keep(Device.Settings, "OD5.Feature." + featureId, enable);
            return Ok;
        }
    }
}
