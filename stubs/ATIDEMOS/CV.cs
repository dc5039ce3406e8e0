// Stand-in for the component video settings of ATIDEMOS.DLL (IDEMDeviceComponentVideoSettings_0601) over the
// simulated card's component video output (SimulatedDevice's Device.CV.cs): the dongle's connection and formats, the
// formats the user chose instead of the dongle's (the formats in effect decide the modes the output offers, beside
// its custom modes), centred timing, and the picture's size and position (underscan).
using SimulatedDevice;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS
    {
        static CV2InfoSizeAndPosStruct InitialCvSizeAndPosition()
        {
            CV2InfoSizeAndPosStruct info = new CV2InfoSizeAndPosStruct();
            info.ScreenPosHorizontal = Adjustment(-32, 32, 1, 0);
            info.ScreenPosVertical = Adjustment(-32, 32, 1, 0);
            info.ScreenSizeHorizontal = Adjustment(80, 100, 1, 100);
            info.ScreenSizeVertical = Adjustment(80, 100, 1, 100);
            return info;
        }

        public int GetCV2DisplaySizeAndPosition(int adapterIndex, int displayIndex, ref CV2InfoSizeAndPosStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.ComponentVideo);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            info = Load(display.Settings, "CV2SizeAndPosition", InitialCvSizeAndPosition());
            return Ok;
        }

        public int SetCV2DisplaySizeAndPosition(int adapterIndex, int displayIndex, CV2InfoSizeAndPosStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.ComponentVideo);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            lock (Device.Sync)
            {
                CV2InfoSizeAndPosStruct kept = Load(display.Settings, "CV2SizeAndPosition", InitialCvSizeAndPosition());
                kept.ScreenPosHorizontal.CurrentValue = info.ScreenPosHorizontal.CurrentValue;
                kept.ScreenPosVertical.CurrentValue = info.ScreenPosVertical.CurrentValue;
                kept.ScreenSizeHorizontal.CurrentValue = info.ScreenSizeHorizontal.CurrentValue;
                kept.ScreenSizeVertical.CurrentValue = info.ScreenSizeVertical.CurrentValue;
                if (!InRange(kept.ScreenPosHorizontal, kept.ScreenPosVertical, kept.ScreenSizeHorizontal, kept.ScreenSizeVertical))
                {
                    return BadParameter;
                }
                Keep(display.Settings, "CV2SizeAndPosition", kept);
            }
            return Ok;
        }

        public int IsCV2DisplaySupportUnderScan(int adapterIndex, int displayIndex, ref bool supported)
        {
            return GetComponentVideoCentreTimingSupport(adapterIndex, displayIndex, ref supported);
        }

        public int GetComponentVideoCentreTimingSupport(int adapterIndex, int displayIndex, ref bool supported)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.ComponentVideo);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            supported = true;
            return Ok;
        }

        public int GetComponentVideoCentreTiming(int adapterIndex, int displayIndex, ref bool centred)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.ComponentVideo);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            centred = Load(display.Settings, "CVCentreTiming", false);
            return Ok;
        }

        public int SetComponentVideoCentreTiming(int adapterIndex, int displayIndex, bool centred)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.ComponentVideo);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            Keep(display.Settings, "CVCentreTiming", centred);
            return Ok;
        }

        static uint CvFormatsSupported(Display display)
        {
            return Device.CvJapan(display) ? Device.CvJapaneseFormats : Device.CvNorthAmericanFormats;
        }

        public int GetComponentVideoDongleSettings(int adapterIndex, int displayIndex, ref int connectType, ref uint dongleSettings, ref uint customSettingsSupport, ref uint customSettings)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.ComponentVideo);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            connectType = Device.CvConnectType(display);
            dongleSettings = Device.CvDongleFormats(display);
            customSettingsSupport = CvFormatsSupported(display);
            customSettings = Load(display.Settings, "CVCustomFormats", dongleSettings);
            return Ok;
        }

        public int SetComponentVideoUseDongleSetting(int adapterIndex, int displayIndex)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.ComponentVideo);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            lock (Device.Sync)
            {
                Keep(display.Settings, "CVOverride", false);
                OfferCvFormats(display);
            }
            return Ok;
        }

        /// <summary>The formats the user chose, one of them at least and only those the output takes, in place of the dongle's.</summary>
        public int SetComponentVideoUseOverrideSetting(int adapterIndex, int displayIndex, uint settings)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.ComponentVideo);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            if ((settings & ~CvFormatsSupported(display)) != 0 || Device.CvModes(settings, Device.CvJapan(display)).Count == 0)
            {
                return BadParameter;
            }
            lock (Device.Sync)
            {
                Keep(display.Settings, "CVCustomFormats", settings);
                Keep(display.Settings, "CVOverride", true);
                OfferCvFormats(display);
            }
            return Ok;
        }

        /// <summary>
        /// The output offers the modes of the formats in effect and its custom modes; where the mode it shows is no
        /// longer among them, it shows the first, and so do the displays cloning its desktop.
        /// </summary>
        static void OfferCvFormats(Display display)
        {
            uint formats = Load(display.Settings, "CVOverride", false) ? Load(display.Settings, "CVCustomFormats", 0u) : Device.CvDongleFormats(display);
            display.Modes.Clear();
            display.Modes.AddRange(Device.CvModes(formats, Device.CvJapan(display)));
            foreach (DisplayCustomizedModeStruct custom in CustomModes(display))
            {
                Mode mode = ToMode(custom);
                if (!display.Modes.Exists(m => m.SameAs(mode)))
                {
                    display.Modes.Add(mode);
                }
            }
            if (!display.Modes.Exists(m => m.SameAs(display.Current)))
            {
                display.Current = display.Modes[0].Copy();
                Device.Displays.FindAll(d => d != display && d.Mapped && display.Mapped && d.Target == display.Target).ForEach(d => d.Current = display.Current.Copy());
            }
        }
    }
}
