// Stand-in state: how busy the simulated GPU is and the heat its clocks make, for the Overdrive stand-ins
// (ATIDEMOS' Overdrive 5 and ADL's Overdrive 6 calls). The GPU is busy while a stress program loads it
// (stubs/DXStress keeps LoadFile, "<process id> <percent>", while it runs); otherwise it does a little desktop
// work. The power that its core clock and voltage and its memory clock draw at that load, against the
// cooling of its fan, gives its temperature; the fan's automatic control speeds up with the heat. Under load
// a core clock that its voltage cannot hold, or heat past the limit, hangs the GPU: the driver recovers it,
// and the stand-ins count the hangs (Hangs) and name a dump of the last one.
namespace SimulatedDevice
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;

    public static partial class Device
    {
        public const int AmbientTemperature = 30;
        public const int ThermalLimit = 100;
        public const int DesktopActivity = 2;
        /// <summary>A load from this many percent up runs the GPU at its highest performance level.</summary>
        public const int BusyActivity = 50;
        /// <summary>The fan's automatic control: its slowest speed, and where it starts to speed up.</summary>
        public const int AutoFanMinimumPercent = 30;
        private const int AutoFanFromTemperature = 50;

        /// <summary>How many times the GPU hung and was recovered since the machine started.</summary>
        public static int Hangs;

        /// <summary>Where a stress program that loads the GPU says so while it runs.</summary>
        public static string LoadFile
        {
            get { return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PRIRETIA"), "ACE"), "GPU.load"); }
        }

        /// <summary>Percent of the GPU busy: the stress program's load while it runs, else the desktop's.</summary>
        public static int Activity
        {
            get
            {
                try
                {
                    string[] load = File.ReadAllText(LoadFile).Split(' ');
                    Process.GetProcessById(int.Parse(load[0], CultureInfo.InvariantCulture)).Dispose();
                    return Math.Max(DesktopActivity, Math.Min(100, int.Parse(load[1], CultureInfo.InvariantCulture)));
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
                {
                    return DesktopActivity;
                }
            }
        }

        /// <summary>Watts drawn: the board's own, and at that load the core's (growing with clock and voltage squared) and the memory's.</summary>
        public static double Power(int coreClockMHz, int memoryClockMHz, int coreMilliVolts, int activity)
        {
            double volts = coreMilliVolts / 1000.0;
            return 10 + activity / 100.0 * (coreClockMHz * volts * volts * 0.05 + memoryClockMHz * 0.02);
        }

        /// <summary>The automatic fan speed for a temperature: its slowest up to 50 °C, then 2 % more a degree.</summary>
        public static int AutoFanPercent(int temperature)
        {
            return Math.Max(AutoFanMinimumPercent, Math.Min(100, AutoFanMinimumPercent + 2 * (temperature - AutoFanFromTemperature)));
        }

        /// <summary>
        /// The temperature (°C) the GPU settles at, with the fan at fanPercent or, when that is negative, under
        /// automatic control; fanInEffect is the fan speed it runs at then.
        /// </summary>
        public static int Temperature(int coreClockMHz, int memoryClockMHz, int coreMilliVolts, int activity, int fanPercent, out int fanInEffect)
        {
            double power = Power(coreClockMHz, memoryClockMHz, coreMilliVolts, activity);
            int temperature = AmbientTemperature;
            fanInEffect = fanPercent < 0 ? AutoFanMinimumPercent : fanPercent;
            for (int i = 0; i < 50; i++)
            {
                // degrees per watt: the heat sink alone, and less the faster the fan blows
                temperature = (int)Math.Round(AmbientTemperature + power * 0.75 / (0.25 + fanInEffect / 100.0));
                if (fanPercent >= 0 || fanInEffect == AutoFanPercent(temperature))
                {
                    break;
                }
                fanInEffect = (fanInEffect + AutoFanPercent(temperature) + 1) / 2;
            }
            return temperature;
        }

        /// <summary>Whether the GPU runs those clocks at that voltage: its core up to 400 MHz and 550 MHz a volt, its memory up to 1250 MHz.</summary>
        public static bool Holds(int coreClockMHz, int memoryClockMHz, int coreMilliVolts)
        {
            return coreClockMHz <= 400 + coreMilliVolts * 550 / 1000 && memoryClockMHz <= 1250;
        }
    }
}
