// Stand-in state: the tuning generation of the simulated GPU that ADL's Overdrive caps report. It is an Overdrive 6
// part unless the environment variable SIMULATED_OVERDRIVE names 5 when the program starts: an Overdrive 5 part,
// whose clocks, core voltages, fan, temperature and activity the driver's Overdrive 5 calls keep and report
// (stubs/ATIDEMOS/Overdrive.cs), hanging under load past what its voltage holds.
namespace SimulatedDevice
{
    using System;

    public static partial class Device
    {
        public static int OverdriveVersion = Environment.GetEnvironmentVariable("SIMULATED_OVERDRIVE") == "5" ? 5 : 6;
    }
}
