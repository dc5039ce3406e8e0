// Stand-in state of the platform around the simulated card (see Device.cs), which the Fuel engine stand-in
// (stubs/CLI.Foundation.Fuel) reads and sets: the machine's services and whether each runs, the CPU (its
// P-states, its OverDrive clocks and the fastest it holds), the power switches (FETs) of its components, the
// active power plan's display settings, and the Wi-Fi radio. What the engine sets is kept in Settings under "Fuel\".
namespace SimulatedDevice
{
    using System.Collections.Generic;

    /// <summary>A component whose power the platform can switch off (a FET), by PCI class and subclass.</summary>
    public sealed class Fet
    {
        public readonly int Index;
        public readonly byte ClassID;
        public readonly byte SubClassID;
        public readonly string Name;
        public readonly string Description;

        public Fet(int index, byte classID, byte subClassID, string name, string description)
        {
            Index = index;
            ClassID = classID;
            SubClassID = subClassID;
            Name = name;
            Description = description;
        }
    }

    public static partial class Device
    {
        /// <summary>The machine's services and whether each runs; lock on Sync to change them.</summary>
        public static readonly Dictionary<string, bool> Services = new Dictionary<string, bool>
        {
            { "Spooler", true },
            { "WSearch", true },
            { "wuauserv", true },
            { "Themes", true },
        };

        /// <summary>The CPU's P-states (MHz), the fastest first.</summary>
        public static readonly int[] CpuPStates = { 3200, 2400, 1600, 800 };

        /// <summary>The clocks (MHz) and core voltages (V) CPU OverDrive offers; the first is the CPU's own.</summary>
        public static readonly double[] CpuOverDriveClocks = { 3200, 3400, 3600, 3800, 4000 };
        public static readonly double[] CpuOverDriveVoltages = { 1.200, 1.250, 1.300, 1.350, 1.400 };

        /// <summary>The clock (MHz) a CPU multiplier step stands for, and the fastest clock this CPU runs stably.</summary>
        public const double CpuBusClock = 200;
        public const double CpuStableClock = 3600;

        /// <summary>Seconds the Fuel engine's auto-clock tries each clock under load.</summary>
        public const int CpuAutoClockSecondsPerClock = 1;

        /// <summary>
        /// The active power plan, and its display power settings: the display dim, display off and sleep timeouts
        /// (seconds, up to five hours, in minutes), then the brightness (percent, in tens), each plugged in then on battery.
        /// </summary>
        public const string PowerPlanName = "Balanced";
        public const string PowerPlanGUID = "381b4222-f694-41f0-9685-ff5bb260df2e";
        public static readonly int[] DisplayPowerDefaults = { 300, 120, 600, 300, 1800, 900, 100, 60 };
        public const int DisplayPowerTimeouts = 6;
        public const int DisplayPowerLongestTimeout = 18000;

        public static readonly Fet[] Fets =
        {
            new Fet(2, 0x04, 0x03, "Audio", "High definition audio controller"),
            new Fet(5, 0x0C, 0x03, "USB", "USB host controller"),
            new Fet(7, 0x01, 0x06, "SATA", "SATA controller of the optical drive"),
        };
    }
}
