// The TV of the simulated card (see Device.cs): the signal formats its encoder sends, and whether it shows a
// desktop from the start. A TV is plugged in but off until the user turns it on; with the environment variable
// SIMULATED_TV=on at start it shows the second desktop in place of the CRT monitor (the card has two controllers).
namespace SimulatedDevice
{
    using System;

    public static partial class Device
    {
        /// <summary>The video formats (one bit each, NTSC M = 1 up to SECAM L = 0x20000) the encoder sends: NTSC and PAL, no SECAM.</summary>
        public const int TvSignalFormats = 0x3FFF;
        public const int TvDefaultSignalFormat = 1;

        static partial void StartTv()
        {
            if ("on".Equals(Environment.GetEnvironmentVariable("SIMULATED_TV"), StringComparison.OrdinalIgnoreCase))
            {
                Display crt = Displays.Find(d => d.Kind == DisplayKind.Crt);
                Display tv = Displays.Find(d => d.Kind == DisplayKind.Tv);
                tv.Mapped = true;
                tv.Target = crt.Target;
                tv.X = crt.X;
                crt.Mapped = false;
            }
        }
    }
}
