// The flat panel of the simulated card (see Device.cs) as the two device aspects meet it: an external digital
// flat panel on DVI (of an older driver with SIMULATED_PANEL=dfp2), one on HDMI when Device.HdmiPanel is set (SIMULATED_PANEL=hdmi at start), or the notebook's
// built-in LCD panel when Device.NotebookPanel is set (SIMULATED_PANEL=lcd, or lcd2 for an older driver), which is how the driver then reports it. The panel keeps the
// custom resolutions the user gives it: their full timings, each one of the panel's modes as well.
namespace SimulatedDevice
{
    using System;
    using System.Collections.Generic;

    /// <summary>One custom resolution: the size and refresh rate and the timings that give it.</summary>
    public sealed class CustomTiming
    {
        public int Width;
        public int Height;
        public int RefreshRate;
        public int Standard;
        public int HTotal;
        public int HFrontPorch;
        public int HSyncWidth;
        public bool HPositive;
        public int VTotal;
        public int VFrontPorch;
        public int VSyncWidth;
        public bool VPositive;
        /// <summary>In kHz.</summary>
        public int PixelClock;

        public CustomTiming Copy()
        {
            return (CustomTiming)MemberwiseClone();
        }

        public bool SameMode(CustomTiming other)
        {
            return Width == other.Width && Height == other.Height && RefreshRate == other.RefreshRate;
        }
    }

    public static partial class Device
    {
        /// <summary>The notebook panel of an older driver (SIMULATED_PANEL=lcd2), which offers the older notebook panel aspect.</summary>
        public static bool OlderNotebookPanel = "lcd2".Equals(Environment.GetEnvironmentVariable("SIMULATED_PANEL"), StringComparison.OrdinalIgnoreCase);
        public static bool NotebookPanel = OlderNotebookPanel || "lcd".Equals(Environment.GetEnvironmentVariable("SIMULATED_PANEL"), StringComparison.OrdinalIgnoreCase);
        public static bool HdmiPanel = "hdmi".Equals(Environment.GetEnvironmentVariable("SIMULATED_PANEL"), StringComparison.OrdinalIgnoreCase);
        /// <summary>The external flat panel of an older driver (SIMULATED_PANEL=dfp2), which offers the older flat panel aspect.</summary>
        public static bool OlderFlatPanel = "dfp2".Equals(Environment.GetEnvironmentVariable("SIMULATED_PANEL"), StringComparison.OrdinalIgnoreCase);

        /// <summary>The custom resolutions kept for the display (the live list; lock Sync around its use).</summary>
        public static List<CustomTiming> CustomTimings(Display display)
        {
            lock (Sync)
            {
                object kept;
                if (!display.Settings.TryGetValue("CustomTimings", out kept))
                {
                    display.Settings["CustomTimings"] = kept = new List<CustomTiming>();
                }
                return (List<CustomTiming>)kept;
            }
        }
    }
}
