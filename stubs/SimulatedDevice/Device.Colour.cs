// Colour of the simulated card (see Device.cs): which generation of desktop colour its driver offers. The ramps and
// the black and white level are kept by the driver-settings stand-in (stubs/ATIDEMOS/Colour.cs) in Settings.
namespace SimulatedDevice
{
    using System;

    public static partial class Device
    {
        /// <summary>
        /// The driver's colour aspect: the second generation ("DisplaysColour2", desktop only) unless the environment
        /// variable SIMULATED_DISPLAYSCOLOUR is 1, which offers the first ("DisplaysColour", desktop and full-screen 3D).
        /// </summary>
        public static string ColourAspect = "1" == (Environment.GetEnvironmentVariable("SIMULATED_DISPLAYSCOLOUR") ?? string.Empty).Trim()
            ? "DisplaysColour" : "DisplaysColour2";
    }
}
