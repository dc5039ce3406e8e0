// Stand-in for the vendor's display library (see ADL.cs): the load and heat of the simulated Overdrive 6 part,
// from the device (SimulatedDevice/Device.OverDrive.cs). Busy, it runs its highest level; the core voltage of a
// level follows its place between the lowest and highest (950 to 1150 mV).
namespace VELVIVEX.ADL
{
    using SimulatedDevice;

    public static partial class ADL
    {
        /// <summary>The temperature (°C) the load and the level in use give; the level, load and fan speed in effect.</summary>
        private static int OD6Heat(out int level, out int activity, out int fanPercent)
        {
            activity = Device.Activity;
            level = activity >= Device.BusyActivity ? DefaultLevels.Length - 1 : 0;
            ADLOD6PerformanceLevel inUse = CustomLevel(level);
            int milliVolts = 950 + 200 * level / (DefaultLevels.Length - 1);
            return Device.Temperature(inUse.CoreClock / 100, inUse.MemoryClock / 100, milliVolts, activity, Device.Get(Device.Settings, "OD6.FanSpeedPercent", -1), out fanPercent);
        }
    }
}
