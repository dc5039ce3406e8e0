// Stand-in state for the graphics hardware this machine lacks: one simulated adapter with a digital flat
// panel, a CRT monitor and a TV. The device stand-ins (ADL, DEM) read and write it, so what the program sets
// through either is kept and read back. Lock on Device.Sync around changes that touch several values.
namespace SimulatedDevice
{
    using System.Collections.Generic;

    public enum DisplayKind
    {
        DigitalFlatPanel,
        Crt,
        Tv,
        ComponentVideo,
    }

    public sealed class Mode
    {
        public int Width;
        public int Height;
        public int ColourDepth;
        public int RefreshRate;

        public Mode(int width, int height, int colourDepth, int refreshRate)
        {
            Width = width;
            Height = height;
            ColourDepth = colourDepth;
            RefreshRate = refreshRate;
        }

        public Mode Copy()
        {
            return new Mode(Width, Height, ColourDepth, RefreshRate);
        }

        public bool SameAs(Mode other)
        {
            return other != null && Width == other.Width && Height == other.Height
                && ColourDepth == other.ColourDepth && RefreshRate == other.RefreshRate;
        }
    }

    public sealed class Display
    {
        public readonly int Index;
        public readonly string Name;
        public readonly string Manufacturer;
        public readonly DisplayKind Kind;
        public bool Connected = true;

        /// <summary>Whether the display shows part of the desktop, and which desktop target it shows.</summary>
        public bool Mapped;
        public int Target;
        public int X;
        public int Y;
        public int Orientation;
        public readonly List<Mode> Modes = new List<Mode>();
        public Mode Current;
        public readonly Dictionary<string, object> Settings = new Dictionary<string, object>();

        public Display(int index, string name, string manufacturer, DisplayKind kind)
        {
            Index = index;
            Name = name;
            Manufacturer = manufacturer;
            Kind = kind;
        }
    }

    public static partial class Device
    {
        public static readonly object Sync = new object();
        public const int AdapterIndex = 0;
        public const string AdapterName = "VELVIVEX Simulated Graphics Adapter";
        public const string AdapterDeviceName = @"\\.\DISPLAY1";
        public const int BusNumber = 1;
        /// <summary>The vendor's PCI id, which the program looks for in the device id (RT_GraphicsCaste.DeviceID_Vendor_PRIRETIA).</summary>
        public const int VendorId = 0x1002;
        public const int DeviceId = 0x0001;
        public static readonly Dictionary<string, object> Settings = new Dictionary<string, object>();
        /// <summary>
        /// Whether the card is the discrete GPU of a PowerXpress (switchable graphics) laptop beside an integrated
        /// GPU; its scheme and active GPU are kept in Settings under "PowerXpress\".
        /// </summary>
        public static bool PowerXpress = true;
        public static readonly List<Display> Displays = new List<Display>();

        static Device()
        {
            Display panel = Add(new Display(0, "Digital Flat Panel", "SIM", DisplayKind.DigitalFlatPanel),
                new[] { new Mode(800, 600, 32, 60), new Mode(1024, 768, 32, 60), new Mode(1280, 1024, 32, 60),
                    new Mode(1680, 1050, 16, 60), new Mode(1680, 1050, 32, 59), new Mode(1680, 1050, 32, 60) });
            Display crt = Add(new Display(1, "CRT Monitor", "SIM", DisplayKind.Crt),
                new[] { new Mode(640, 480, 32, 60), new Mode(800, 600, 32, 75), new Mode(1024, 768, 32, 85), new Mode(1280, 1024, 32, 75) });
            Add(new Display(2, "TV", "SIM", DisplayKind.Tv),
                new[] { new Mode(640, 480, 32, 60), new Mode(720, 576, 32, 50), new Mode(1280, 720, 32, 60) });
            panel.Current = panel.Modes[panel.Modes.Count - 1].Copy();
            panel.Mapped = true;
            panel.Target = 0;
            crt.Current = crt.Modes[2].Copy();
            crt.Mapped = true;
            crt.Target = 1;
            crt.X = panel.Current.Width;
            StartComponentVideo();
            StartTv();
            StartMst();
        }

        static partial void StartComponentVideo();

        static partial void StartTv();

        static partial void StartMst();

        private static Display Add(Display display, Mode[] modes)
        {
            display.Modes.AddRange(modes);
            display.Current = modes[0].Copy();
            Displays.Add(display);
            return display;
        }

        /// <summary>
        /// The cables as the user plugs them while the card runs: the file that SIMULATED_UNPLUGGED names lists the
        /// indexes of the displays unplugged, one a line (without the file they stay as they are). The driver looks
        /// when the program asks it to detect displays.
        /// </summary>
        public static void DetectCables()
        {
            string path = System.Environment.GetEnvironmentVariable("SIMULATED_UNPLUGGED");
            if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
            {
                List<string> unplugged = new List<string>(System.IO.File.ReadAllLines(path)).ConvertAll(line => line.Trim());
                lock (Sync)
                {
                    Displays.ForEach(display => display.Connected = !unplugged.Contains(display.Index.ToString()));
                }
            }
        }

        public static Display FindDisplay(int index)
        {
            return Displays.Find(d => d.Index == index);
        }

        /// <summary>The value stored under key, or fallback if nothing was stored yet.</summary>
        public static T Get<T>(Dictionary<string, object> store, string key, T fallback)
        {
            lock (Sync)
            {
                object value;
                return store.TryGetValue(key, out value) && value is T ? (T)value : fallback;
            }
        }

        public static void Set(Dictionary<string, object> store, string key, object value)
        {
            lock (Sync)
            {
                store[key] = value;
            }
        }
    }
}
