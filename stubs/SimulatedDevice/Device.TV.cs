// The TV of the simulated card (see Device.cs): the signal formats its encoder sends, and whether it shows a
// desktop from the start. A TV is plugged in but off until the user turns it on; with the environment variable
// SIMULATED_TV=on at start it shows the second desktop in place of the CRT monitor (the card has two controllers);
// with SIMULATED_TV=only it shows the one desktop, the flat panel and the CRT monitor off.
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
            string how = Environment.GetEnvironmentVariable("SIMULATED_TV");
            bool only = "only".Equals(how, StringComparison.OrdinalIgnoreCase);
            if (only || "on".Equals(how, StringComparison.OrdinalIgnoreCase))
            {
                Display crt = Displays.Find(d => d.Kind == DisplayKind.Crt);
                Display tv = Displays.Find(d => d.Kind == DisplayKind.Tv);
                Display shown = only ? Displays.Find(d => d.Kind == DisplayKind.DigitalFlatPanel) : crt;
                tv.Mapped = true;
                tv.Target = shown.Target;
                tv.X = shown.X;
                crt.Mapped = false;
                shown.Mapped = false;
            }
        }
    }
}
