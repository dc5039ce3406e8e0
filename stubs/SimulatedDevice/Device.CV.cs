// The component video output of the simulated card (see Device.cs): an HDTV dongle on its video connector. The
// environment variable SIMULATED_CV plugs one in at start: "smart" or "dumb" for a North American dongle, "smart-jp"
// or "dumb-jp" for a Japanese (D-terminal) one. It then shows the second desktop in place of the CRT monitor (the
// card has two controllers), or with "+clone" after the dongle's name (such as "smart+clone") the flat panel's
// desktop beside it (a clone). A smart dongle learns from the TV which formats it takes; a dumb one sends standard
// definition only until the user chooses the formats. The formats in effect decide the modes the output offers
// (the driver-settings stand-in's CV.cs keeps the user's choice).
namespace SimulatedDevice
{
    using System;

    public static partial class Device
    {
        /// <summary>The driver's connection codes of the dongles: DVI (dumb) and HDMI (smart), North American or Japanese.</summary>
        public const int CvDviNorthAmerican = 4;
        public const int CvDviJapan = 5;
        public const int CvHdmiNorthAmerican = 6;
        public const int CvHdmiJapan = 7;

        /// <summary>
        /// The formats, one bit each, and the mode each gives (width, height, refresh rate). North American: 480i,
        /// 480p, 540p, 720p, 1080i, 16:9 (a picture shape, no mode of its own), 720p at 50 Hz, 1080i at 25 Hz, 576i,
        /// 576p. Japanese: D1 (480i), D2 (480p), D3 (1080i), D4 (720p), D5 (1080p). Then the optimized desktop the
        /// driver offers beside 720p and 1080i (and D5): nine tenths of the picture each way, inside the TV's
        /// overscan (1152x648, 1776x1000).
        /// </summary>
        public static readonly int[,] CvNorthAmericanModes = { { 1, 720, 480, 30 }, { 2, 720, 480, 60 }, { 4, 960, 540, 60 }, { 8, 1280, 720, 60 },
            { 16, 1920, 1080, 30 }, { 128, 1280, 720, 50 }, { 256, 1920, 1080, 25 }, { 512, 720, 576, 25 }, { 1024, 720, 576, 50 },
            { 8, 1152, 648, 60 }, { 16, 1776, 1000, 30 }, { 128, 1152, 648, 50 }, { 256, 1776, 1000, 25 } };
        public static readonly int[,] CvJapaneseModes = { { 1, 720, 480, 30 }, { 2, 720, 480, 60 }, { 4, 1920, 1080, 30 }, { 8, 1280, 720, 60 }, { 16, 1920, 1080, 60 },
            { 4, 1776, 1000, 30 }, { 8, 1152, 648, 60 }, { 16, 1776, 1000, 60 } };
        public const uint CvNorthAmericanFormats = 0x7DF;
        public const uint CvJapaneseFormats = 0x1F;
        /// <summary>What a smart dongle learns from the TV: 480i, 480p, 720p, 1080i and 16:9, or D1 to D4.</summary>
        const uint CvSmartNorthAmericanFormats = 0x5B;
        const uint CvSmartJapaneseFormats = 0xF;

        static partial void StartComponentVideo()
        {
            string dongle = (Environment.GetEnvironmentVariable("SIMULATED_CV") ?? "").ToLowerInvariant();
            bool clone = dongle.EndsWith("+clone");
            dongle = clone ? dongle.Substring(0, dongle.Length - 6) : dongle;
            bool japan = dongle.EndsWith("-jp");
            string kind = japan ? dongle.Substring(0, dongle.Length - 3) : dongle;
            if (kind != "smart" && kind != "dumb")
            {
                return;
            }
            bool smart = kind == "smart";
            Display cv = new Display(3, "Component Video", "SIM", DisplayKind.ComponentVideo);
            cv.Settings["CV.ConnectType"] = smart ? (japan ? CvHdmiJapan : CvHdmiNorthAmerican) : (japan ? CvDviJapan : CvDviNorthAmerican);
            cv.Settings["CV.DongleFormats"] = smart ? (japan ? CvSmartJapaneseFormats : CvSmartNorthAmericanFormats) : 1u;
            Add(cv, CvModes(CvDongleFormats(cv), japan).ToArray());
            Display crt = Displays.Find(d => d.Kind == DisplayKind.Crt);
            Display shown = clone ? Displays.Find(d => d.Kind == DisplayKind.DigitalFlatPanel) : crt;
            cv.Mapped = true;
            cv.Target = shown.Target;
            cv.X = shown.X;
            crt.Mapped = clone;
            if (clone)
            {
                // the flat panel shows the dongle's modes up to its own size scaled (GPU scaling), the clone the largest
                System.Collections.Generic.List<Mode> both = cv.Modes.FindAll(m => m.Width <= shown.Current.Width && m.Height <= shown.Current.Height);
                shown.Modes.AddRange(both);
                both.Sort((x, y) => (x.Width * x.Height).CompareTo(y.Width * y.Height));
                shown.Current = both[both.Count - 1].Copy();
                cv.Current = shown.Current.Copy();
            }
        }

        public static int CvConnectType(Display display)
        {
            return Get(display.Settings, "CV.ConnectType", 0);
        }

        public static bool CvJapan(Display display)
        {
            int connectType = CvConnectType(display);
            return connectType == CvDviJapan || connectType == CvHdmiJapan;
        }

        /// <summary>The formats the dongle sends of itself.</summary>
        public static uint CvDongleFormats(Display display)
        {
            return Get(display.Settings, "CV.DongleFormats", 0u);
        }

        /// <summary>The modes the given formats give, in the table's order.</summary>
        public static System.Collections.Generic.List<Mode> CvModes(uint formats, bool japan)
        {
            int[,] table = japan ? CvJapaneseModes : CvNorthAmericanModes;
            System.Collections.Generic.List<Mode> modes = new System.Collections.Generic.List<Mode>();
            for (int i = 0; i < table.GetLength(0); i++)
            {
                if ((formats & (uint)table[i, 0]) != 0)
                {
                    modes.Add(new Mode(table[i, 1], table[i, 2], 32, table[i, 3]));
                }
            }
            return modes;
        }
    }
}
