// Stand-in for the platform power engine "Fuel" (VELVIVEX.CLI.Foundation.Fuel, the vendor's service and driver
// that the Fuel caste and its aspects talk to), over the simulated platform (SimulatedDevice.Device, Device.Fuel.cs):
// it starts and stops the machine's services, keeps the Wi-Fi radio, the FETs and the CPU's P-state range for each
// power source, CPU OverDrive (its clock, and an auto-clock that tries the clocks under load), the display power
// settings (DPPE) and A4 smart sleep. The power source comes from the system (kernel32 GetSystemPowerStatus,
// stubs/Win32Native), and what runs now follows it: a change of power source takes effect at once. The settings
// are kept in SimulatedDevice.Device.Settings under "Fuel\".
namespace VELVIVEX.CLI.Foundation.Fuel
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Threading;
    using SimulatedDevice;

    /// <summary>A service the engine can start and stop, and whether it runs.</summary>
    [Serializable]
    public sealed class ServiceInfo
    {
        public readonly string Name;
        public readonly bool Started;

        public ServiceInfo(string name, bool started)
        {
            Name = name;
            Started = started;
        }
    }

    public interface IServices1
    {
        ServiceInfo[] GetSupportedServices();
        void QueueStartServiceRequest(string name);
        void QueueStopServiceRequest(string name);
    }

    /// <summary>The Wi-Fi radio: on or off plugged in (AC) and on battery (DC), and whether it is on now.</summary>
    public interface IWiFi1
    {
        void GetWiFi(out bool ac, out bool dc);
        void SetWiFi(bool ac, bool dc);
        bool RadioOn { get; }
    }

    /// <summary>A power switch (FET) of a component: powered plugged in (AC) and on battery (DC).</summary>
    [Serializable]
    public sealed class FetState
    {
        public Fet Fet;
        public bool AC;
        public bool DC;
    }

    public interface IFets1
    {
        FetState[] GetFets();
        /// <summary>False for an index the platform has no FET of.</summary>
        bool SetFet(int index, bool ac, bool dc);
    }

    /// <summary>
    /// The CPU's P-states (MHz, the fastest first) and the range of them it may use on each power source, in percent
    /// of its fastest P-state.
    /// </summary>
    public interface ICPUPStates1
    {
        int[] PStates { get; }
        int Percentage(int pState);
        void GetLimits(out int minAC, out int minDC, out int maxAC, out int maxDC);
        /// <summary>False, and nothing set, when a percentage is no P-state's or a minimum is above its maximum.</summary>
        bool SetLimits(int minAC, int minDC, int maxAC, int maxDC);
    }

    public enum AutoClockState
    {
        NotRun,
        Running,
        Finished,
        Aborted,
    }

    /// <summary>
    /// CPU OverDrive: the clocks it offers with their voltages, whether it runs the clock chosen, whether the platform
    /// has switched it off, the clock, multiplier and voltage the CPU runs at now, and the auto-clock that tries each
    /// clock under load for TestSeconds and chooses the fastest the CPU holds.
    /// </summary>
    public interface ICPUOverDrive1
    {
        double[] Clocks { get; }
        double[] Voltages { get; }
        bool Enabled { get; set; }
        /// <summary>Set to an index outside Clocks is refused.</summary>
        int TargetIndex { get; set; }
        bool Disabled { get; set; }
        double Clock { get; }
        double Multiplier { get; }
        double Voltage { get; }
        int TestSeconds { get; }
        void StartAutoClock();
        void AbortAutoClock();
        AutoClockState AutoClock { get; }
        int AutoClockProgress { get; }
    }

    /// <summary>One display power setting (seconds, or percent of brightness) with its range.</summary>
    [Serializable]
    public sealed class DPPESetting
    {
        public int Value;
        public int Default;
        public int Min;
        public int Max;
        public int Step;
    }

    /// <summary>
    /// The display power settings of the active power plan, in this order: display dim, display off and sleep timeouts,
    /// brightness, each plugged in then on battery.
    /// </summary>
    public interface IDPPE1
    {
        DPPESetting[] GetSettings();
        /// <summary>False when the value is outside the setting's range or off its steps.</summary>
        bool SetSetting(int index, int value);
        string PowerPlanName { get; }
        string PowerPlanGUID { get; }
    }

    /// <summary>A4 smart sleep: on or off, and its preset (0 power saving, 1 balanced, 2 responsive).</summary>
    public interface IA4_1
    {
        bool Enabled { get; set; }
        /// <summary>Set to anything but 0, 1 or 2 is refused.</summary>
        int Preset { get; set; }
    }

    public static class FuelEngine
    {
        private static readonly Engine Instance = new Engine();

        /// <summary>The engine's interface of that kind, or null when it has none.</summary>
        public static T GetFuelInterface<T>() where T : class
        {
            return Instance as T;
        }

        /// <summary>Whether the system runs on battery now.</summary>
        public static bool OnBattery
        {
            get
            {
                SYSTEM_POWER_STATUS power = new SYSTEM_POWER_STATUS();
                return GetSystemPowerStatus(ref power) && power.ACLineStatus == 0;
            }
        }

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

        private sealed class Engine : IServices1, IWiFi1, IFets1, ICPUPStates1, ICPUOverDrive1, IDPPE1, IA4_1
        {
            private const string Key = "Fuel\\";
            private Timer AutoClockTimer_;
            private int AutoClockTicks_;

            private static T Get<T>(string name, T fallback)
            {
                return Device.Get(Device.Settings, Key + name, fallback);
            }

            private static void Set(string name, object value)
            {
                Device.Set(Device.Settings, Key + name, value);
            }

            #region IServices1

            public ServiceInfo[] GetSupportedServices()
            {
                lock (Device.Sync)
                {
                    List<ServiceInfo> services = new List<ServiceInfo>();
                    foreach (KeyValuePair<string, bool> service in Device.Services)
                    {
                        services.Add(new ServiceInfo(service.Key, service.Value));
                    }
                    return services.ToArray();
                }
            }

            /// <summary>The engine takes a request at once; a name it doesn't know is ignored.</summary>
            public void QueueStartServiceRequest(string name)
            {
                SetService(name, true);
            }

            public void QueueStopServiceRequest(string name)
            {
                SetService(name, false);
            }

            private static void SetService(string name, bool started)
            {
                lock (Device.Sync)
                {
                    if (Device.Services.ContainsKey(name))
                    {
                        Device.Services[name] = started;
                    }
                }
            }

            #endregion

            #region IWiFi1

            public void GetWiFi(out bool ac, out bool dc)
            {
                ac = Get("WiFiAC", true);
                dc = Get("WiFiDC", true);
            }

            public void SetWiFi(bool ac, bool dc)
            {
                Set("WiFiAC", ac);
                Set("WiFiDC", dc);
            }

            public bool RadioOn
            {
                get { return Get(OnBattery ? "WiFiDC" : "WiFiAC", true); }
            }

            #endregion

            #region IFets1

            public FetState[] GetFets()
            {
                List<FetState> fets = new List<FetState>();
                foreach (Fet fet in Device.Fets)
                {
                    fets.Add(new FetState { Fet = fet, AC = Get("FetAC" + fet.Index, true), DC = Get("FetDC" + fet.Index, true) });
                }
                return fets.ToArray();
            }

            public bool SetFet(int index, bool ac, bool dc)
            {
                if (!Array.Exists(Device.Fets, fet => fet.Index == index))
                {
                    return false;
                }
                Set("FetAC" + index, ac);
                Set("FetDC" + index, dc);
                return true;
            }

            #endregion

            #region ICPUPStates1

            public int[] PStates
            {
                get { return (int[])Device.CpuPStates.Clone(); }
            }

            public int Percentage(int pState)
            {
                return (int)Math.Round(pState * 100.0 / Device.CpuPStates[0]);
            }

            /// <summary>By default the CPU uses all its P-states plugged in and the slower half on battery.</summary>
            public void GetLimits(out int minAC, out int minDC, out int maxAC, out int maxDC)
            {
                int slowest = Percentage(Device.CpuPStates[Device.CpuPStates.Length - 1]);
                minAC = Get("CPUMinAC", slowest);
                minDC = Get("CPUMinDC", slowest);
                maxAC = Get("CPUMaxAC", 100);
                maxDC = Get("CPUMaxDC", Percentage(Device.CpuPStates[Device.CpuPStates.Length / 2]));
            }

            public bool SetLimits(int minAC, int minDC, int maxAC, int maxDC)
            {
                List<int> percentages = new List<int>(Array.ConvertAll(Device.CpuPStates, Percentage));
                foreach (int percentage in new[] { minAC, minDC, maxAC, maxDC })
                {
                    if (!percentages.Contains(percentage)) { return false; }
                }
                if (minAC > maxAC || minDC > maxDC)
                {
                    return false;
                }
                lock (Device.Sync)
                {
                    Set("CPUMinAC", minAC);
                    Set("CPUMinDC", minDC);
                    Set("CPUMaxAC", maxAC);
                    Set("CPUMaxDC", maxDC);
                }
                return true;
            }

            /// <summary>The fastest P-state the CPU may use on the power source it runs on now.</summary>
            private int FastestPState()
            {
                int minAC, minDC, maxAC, maxDC;
                GetLimits(out minAC, out minDC, out maxAC, out maxDC);
                int max = OnBattery ? maxDC : maxAC;
                return Array.Find(Device.CpuPStates, pState => Percentage(pState) <= max);
            }

            #endregion

            #region ICPUOverDrive1

            public double[] Clocks
            {
                get { return (double[])Device.CpuOverDriveClocks.Clone(); }
            }

            public double[] Voltages
            {
                get { return (double[])Device.CpuOverDriveVoltages.Clone(); }
            }

            public bool Enabled
            {
                get { return Get("CODEnabled", false); }
                set { Set("CODEnabled", value); }
            }

            public int TargetIndex
            {
                get { return Get("CODTarget", 0); }
                set { if (value >= 0 && value < Device.CpuOverDriveClocks.Length) { Set("CODTarget", value); } }
            }

            public bool Disabled
            {
                get { return Get("CODDisabled", false); }
                set { Set("CODDisabled", value); }
            }

            /// <summary>Running OverDrive's clock while it is on and the CPU may use its fastest P-state.</summary>
            private bool OverClocked
            {
                get { return Enabled && !Disabled && FastestPState() == Device.CpuPStates[0]; }
            }

            public double Clock
            {
                get { return OverClocked ? Device.CpuOverDriveClocks[TargetIndex] : FastestPState(); }
            }

            public double Multiplier
            {
                get { return Clock / Device.CpuBusClock; }
            }

            public double Voltage
            {
                get { return OverClocked ? Device.CpuOverDriveVoltages[TargetIndex] : Math.Round(0.8 + 0.4 * FastestPState() / Device.CpuPStates[0], 3); }
            }

            public int TestSeconds
            {
                get { return Device.CpuAutoClockSecondsPerClock * Device.CpuOverDriveClocks.Length; }
            }

            public AutoClockState AutoClock
            {
                get { return Get("AutoClock", AutoClockState.NotRun); }
            }

            public int AutoClockProgress
            {
                get { return Get("AutoClockProgress", 0); }
            }

            /// <summary>Tries the clocks from the slowest up, one each second; a clock past the fastest the CPU holds
            /// fails its test, and the one before it becomes OverDrive's clock.</summary>
            public void StartAutoClock()
            {
                lock (Device.Sync)
                {
                    if (AutoClockTimer_ != null) { return; }
                    AutoClockTicks_ = 0;
                    Set("AutoClock", AutoClockState.Running);
                    Set("AutoClockProgress", 0);
                    AutoClockTimer_ = new Timer(AutoClockTick, null, Device.CpuAutoClockSecondsPerClock * 1000, Device.CpuAutoClockSecondsPerClock * 1000);
                }
            }

            private void AutoClockTick(object state)
            {
                lock (Device.Sync)
                {
                    if (AutoClockTimer_ == null) { return; }
                    int tried = AutoClockTicks_++;
                    bool held = Device.CpuOverDriveClocks[tried] <= Device.CpuStableClock;
                    if (held) { Set("CODTarget", tried); }
                    Set("AutoClockProgress", 100 * AutoClockTicks_ / Device.CpuOverDriveClocks.Length);
                    if (!held || AutoClockTicks_ == Device.CpuOverDriveClocks.Length)
                    {
                        Set("AutoClockProgress", 100);
                        Set("AutoClock", AutoClockState.Finished);
                        StopAutoClock();
                    }
                }
            }

            public void AbortAutoClock()
            {
                lock (Device.Sync)
                {
                    if (AutoClockTimer_ == null) { return; }
                    Set("AutoClock", AutoClockState.Aborted);
                    StopAutoClock();
                }
            }

            private void StopAutoClock()
            {
                AutoClockTimer_.Dispose();
                AutoClockTimer_ = null;
            }

            #endregion

            #region IDPPE1

            public DPPESetting[] GetSettings()
            {
                DPPESetting[] settings = new DPPESetting[Device.DisplayPowerDefaults.Length];
                for (int i = 0; i < settings.Length; i++)
                {
                    bool brightness = i >= Device.DisplayPowerTimeouts;
                    settings[i] = new DPPESetting { Value = Get("DPPE" + i, Device.DisplayPowerDefaults[i]), Default = Device.DisplayPowerDefaults[i], Min = 0, Max = brightness ? 100 : Device.DisplayPowerLongestTimeout, Step = brightness ? 10 : 60 };
                }
                return settings;
            }

            public bool SetSetting(int index, int value)
            {
                DPPESetting setting = GetSettings()[index];
                if (value < setting.Min || value > setting.Max || (value - setting.Min) % setting.Step != 0)
                {
                    return false;
                }
                Set("DPPE" + index, value);
                return true;
            }

            public string PowerPlanName
            {
                get { return Device.PowerPlanName; }
            }

            public string PowerPlanGUID
            {
                get { return Device.PowerPlanGUID; }
            }

            #endregion

            #region IA4_1

            bool IA4_1.Enabled
            {
                get { return Get("A4Enabled", false); }
                set { Set("A4Enabled", value); }
            }

            public int Preset
            {
                get { return Get("A4Preset", 1); }
                set { if (value >= 0 && value <= 2) { Set("A4Preset", value); } }
            }

            #endregion
        }
    }
}
