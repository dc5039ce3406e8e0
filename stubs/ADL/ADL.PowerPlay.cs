// Stand-in for the PowerPlay functions of the vendor's display library VELVIVEX.ADL (see ADL.cs), which the
// PowerPlay runtime aspects call: the simulated card (SimulatedDevice.Device.PowerPlay, Device.Power.cs) has the
// PowerPlay of one generation (ADL_PP_VERSION_*), Device.PowerPlayLevels performance levels, a preferred level for each power source, the battery charge below
// which the low-battery level applies, three power-saving options and a VariBright level. The driver takes the
// power source from the system (kernel32 GetSystemPowerStatus, stubs/Win32Native) and runs the card at the
// preferred level of that source, or at the highest level while PowerPlay is off. The settings are kept in
// SimulatedDevice.Device.Settings.
namespace VELVIVEX.ADL
{
    using System.Runtime.InteropServices;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    /// <summary>What the card's PowerPlay offers: its generation (ADL_PP_VERSION_*), the number of levels, the options
    /// (ADL_PP_OPTION_* bits) and VariBright's range.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ADLPowerPlayCaps
    {
        public int iVersion;
        public int iLevels;
        public int iOptions;
        public int iVariBrightMin;
        public int iVariBrightMax;
        public int iVariBrightStep;
    }

    /// <summary>PowerPlay's settings: on or off, the preferred level of each power source (ADL_PP_SOURCE_*), the
    /// low-battery threshold in percent, the options that are on (ADL_PP_OPTION_* bits) and the VariBright level.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ADLPowerPlaySettings
    {
        public int iEnabled;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public int[] aiLevel;
        public int iLowBatteryThreshold;
        public int iOptions;
        public int iVariBrightLevel;
    }

    /// <summary>What the driver does now: the power source (ADL_PP_SOURCE_*), the level it runs at, and the battery
    /// charge in percent (-1 without a battery).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ADLPowerPlayStatus
    {
        public int iPowerSource;
        public int iLevel;
        public int iBatteryPercent;
    }

    public delegate int ADL_PowerPlay_Caps_Delegate(int adapterIndex, ref ADLPowerPlayCaps caps);
    public delegate int ADL_PowerPlay_Settings_Get_Delegate(int adapterIndex, ref ADLPowerPlaySettings current, ref ADLPowerPlaySettings defaults);
    public delegate int ADL_PowerPlay_Settings_Set_Delegate(int adapterIndex, ADLPowerPlaySettings settings);
    public delegate int ADL_PowerPlay_Status_Get_Delegate(int adapterIndex, ref ADLPowerPlayStatus status);

    public static partial class ADL
    {
        public const int ADL_PP_VERSION_3 = 3;
        public const int ADL_PP_VERSION_4 = 4;
        public const int ADL_PP_VERSION_DPPE = 5;
        public const int ADL_PP_SOURCE_PLUGGEDIN = 0;
        public const int ADL_PP_SOURCE_HIGHBATTERY = 1;
        public const int ADL_PP_SOURCE_LOWBATTERY = 2;
        public const int ADL_PP_OPTION_COLOR_DEPTH_REDUCTION = 1;
        public const int ADL_PP_OPTION_REFRESH_RATE_REDUCTION = 2;
        public const int ADL_PP_OPTION_VARIBRIGHT = 4;

        public static ADL_PowerPlay_Caps_Delegate ADL_PowerPlay_Caps = PowerPlayCaps;
        public static ADL_PowerPlay_Settings_Get_Delegate ADL_PowerPlay_Settings_Get = PowerPlaySettingsGet;
        public static ADL_PowerPlay_Settings_Set_Delegate ADL_PowerPlay_Settings_Set = PowerPlaySettingsSet;
        public static ADL_PowerPlay_Status_Get_Delegate ADL_PowerPlay_Status_Get = PowerPlayStatusGet;

        private const string PowerPlayKey = "PowerPlay\\";
        private const int PowerPlayOptions = ADL_PP_OPTION_COLOR_DEPTH_REDUCTION | ADL_PP_OPTION_REFRESH_RATE_REDUCTION | ADL_PP_OPTION_VARIBRIGHT;

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct SYSTEM_POWER_STATUS
        {
            internal byte ACLineStatus;
            internal byte BatteryFlag;
            internal byte BatteryLifePercent;
            internal byte SystemStatusFlag;
            internal uint BatteryLifeTime;
            internal uint BatteryFullLifeTime;
        }

        [DllImport("kernel32.dll")]
        private static extern bool GetSystemPowerStatus(ref SYSTEM_POWER_STATUS status);

        private static int PowerPlayStatus(int adapterIndex)
        {
            return !IsAdapter(adapterIndex) ? Result.ADL_ERR_INVALID_ADL_IDX : Device.PowerPlay == PowerPlayGeneration.None ? Result.ADL_ERR_NOT_SUPPORTED : Result.ADL_OK;
        }

        private static int PowerPlayCaps(int adapterIndex, ref ADLPowerPlayCaps caps)
        {
            int status = PowerPlayStatus(adapterIndex);
            if (status == Result.ADL_OK)
            {
                caps.iVersion = Device.PowerPlay == PowerPlayGeneration.PowerPlay3 ? ADL_PP_VERSION_3
                    : Device.PowerPlay == PowerPlayGeneration.PowerPlay4 ? ADL_PP_VERSION_4 : ADL_PP_VERSION_DPPE;
                caps.iLevels = Device.PowerPlayLevels;
                caps.iOptions = PowerPlayOptions;
                caps.iVariBrightMin = 0;
                caps.iVariBrightMax = Device.VariBrightLevels - 1;
                caps.iVariBrightStep = 1;
            }
            return status;
        }

        /// <summary>By default PowerPlay is on, plugged in runs at the highest level, on battery at the lowest, below
        /// 20 percent charge; the options are off and VariBright is in the middle.</summary>
        private static ADLPowerPlaySettings PowerPlayDefaults()
        {
            ADLPowerPlaySettings defaults = new ADLPowerPlaySettings();
            defaults.iEnabled = ADL_TRUE;
            defaults.aiLevel = new int[] { Device.PowerPlayLevels - 1, 0, 0 };
            defaults.iLowBatteryThreshold = 20;
            defaults.iVariBrightLevel = Device.VariBrightLevels / 2;
            return defaults;
        }

        private static ADLPowerPlaySettings PowerPlayCurrent()
        {
            ADLPowerPlaySettings defaults = PowerPlayDefaults();
            ADLPowerPlaySettings current = new ADLPowerPlaySettings();
            current.iEnabled = AdapterValue(PowerPlayKey + "Enabled", defaults.iEnabled);
            current.aiLevel = new int[3];
            for (int source = 0; source < current.aiLevel.Length; source++)
            {
                current.aiLevel[source] = AdapterValue(PowerPlayKey + "Level" + source, defaults.aiLevel[source]);
            }
            current.iLowBatteryThreshold = AdapterValue(PowerPlayKey + "LowBatteryThreshold", defaults.iLowBatteryThreshold);
            current.iOptions = AdapterValue(PowerPlayKey + "Options", defaults.iOptions);
            current.iVariBrightLevel = AdapterValue(PowerPlayKey + "VariBrightLevel", defaults.iVariBrightLevel);
            return current;
        }

        private static int PowerPlaySettingsGet(int adapterIndex, ref ADLPowerPlaySettings current, ref ADLPowerPlaySettings defaults)
        {
            int status = PowerPlayStatus(adapterIndex);
            if (status == Result.ADL_OK)
            {
                current = PowerPlayCurrent();
                defaults = PowerPlayDefaults();
            }
            return status;
        }

        /// <summary>Takes all settings, or none when a level, the threshold (0 to 99), an option or the VariBright level
        /// is out of range.</summary>
        private static int PowerPlaySettingsSet(int adapterIndex, ADLPowerPlaySettings settings)
        {
            int status = PowerPlayStatus(adapterIndex);
            if (status != Result.ADL_OK)
            {
                return status;
            }
            bool valid = settings.aiLevel != null && settings.aiLevel.Length == 3
                && settings.iLowBatteryThreshold >= 0 && settings.iLowBatteryThreshold <= 99
                && (settings.iOptions & ~PowerPlayOptions) == 0
                && settings.iVariBrightLevel >= 0 && settings.iVariBrightLevel < Device.VariBrightLevels;
            for (int source = 0; valid && source < settings.aiLevel.Length; source++)
            {
                valid = settings.aiLevel[source] >= 0 && settings.aiLevel[source] < Device.PowerPlayLevels;
            }
            if (!valid)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            lock (Device.Sync)
            {
                Device.Settings[PowerPlayKey + "Enabled"] = settings.iEnabled == ADL_FALSE ? ADL_FALSE : ADL_TRUE;
                for (int source = 0; source < settings.aiLevel.Length; source++)
                {
                    Device.Settings[PowerPlayKey + "Level" + source] = settings.aiLevel[source];
                }
                Device.Settings[PowerPlayKey + "LowBatteryThreshold"] = settings.iLowBatteryThreshold;
                Device.Settings[PowerPlayKey + "Options"] = settings.iOptions;
                Device.Settings[PowerPlayKey + "VariBrightLevel"] = settings.iVariBrightLevel;
            }
            return Result.ADL_OK;
        }

        /// <summary>The source is plugged in unless the system runs on battery; on battery it is the low-battery
        /// source below the threshold.</summary>
        private static int PowerPlayStatusGet(int adapterIndex, ref ADLPowerPlayStatus status)
        {
            int result = PowerPlayStatus(adapterIndex);
            if (result == Result.ADL_OK)
            {
                ADLPowerPlaySettings current = PowerPlayCurrent();
                SYSTEM_POWER_STATUS power = new SYSTEM_POWER_STATUS();
                if (!GetSystemPowerStatus(ref power))
                {
                    power.ACLineStatus = 1;
                    power.BatteryLifePercent = 255;
                }
                status.iBatteryPercent = power.BatteryLifePercent > 100 ? -1 : power.BatteryLifePercent;
                status.iPowerSource = power.ACLineStatus != 0 ? ADL_PP_SOURCE_PLUGGEDIN
                    : status.iBatteryPercent >= 0 && status.iBatteryPercent < current.iLowBatteryThreshold ? ADL_PP_SOURCE_LOWBATTERY : ADL_PP_SOURCE_HIGHBATTERY;
                status.iLevel = current.iEnabled == ADL_FALSE ? Device.PowerPlayLevels - 1 : current.aiLevel[status.iPowerSource];
            }
            return result;
        }
    }
}
