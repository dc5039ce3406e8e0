// Stand-in for the display settings of ATIDEMOS.DLL: custom modes, forced HDTV modes, colour, adjustments and
// options of any display, and the settings of the CRT and the digital flat panel of the simulated adapter
// (the TV's are in TV.cs, the component video output's in CV.cs). Each display keeps its values in its own store
// (SimulatedDevice.Display.Settings); custom modes are kept in its mode list too. The flat panel is the notebook's
// built-in (LCD) panel when Device.NotebookPanel is set.
using System.Collections.Generic;
using SimulatedDevice;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS :
        IDEMDeviceCommonSettings_0601, IDEMDeviceCommonSettings_0805, IDEMDeviceCommon2Settings_0601, IDEMDeviceCommon2Settings_0912,
        IDEMDeviceCommon3Settings_0601, IDEMDeviceCommon3Settings_0706, IDEMDeviceCRTSettings_0601, IDEMDeviceDFPSettings_0601,
        IDEMDeviceDFP2Settings_0601, IDEMDeviceDFP2Settings_0712, IDEMDeviceDFP2Settings_0812, IDEMDeviceLCDSettings_0601,
        IDEMDeviceComponentVideoSettings_0601
    {
        const int MaximumCustomModes = 16;
        const int CustomModeColourDepth = 32;
        /// <summary>The flag the driver gives a custom mode a user added (the component video page removes only those).</summary>
        const uint UserCustomMode = 1;

        /// <summary>The forced HDTV modes a CRT or flat panel takes: name (after its five-character prefix) and refresh rate.</summary>
        static readonly string[,] HdtvModes = { { "720p", "60" }, { "720p", "50" }, { "1080i", "30" }, { "1080i", "25" }, { "1080p", "60" } };

        static bool TakesCustomModes(Display display)
        {
            return display != null && (display.Kind == DisplayKind.Crt || display.Kind == DisplayKind.DigitalFlatPanel || display.Kind == DisplayKind.ComponentVideo);
        }

        static List<DisplayCustomizedModeStruct> CustomModes(Display display)
        {
            return Load(display.Settings, "CustomModes", new List<DisplayCustomizedModeStruct>());
        }

        public int GetCustomizedModeSupport(int adapterIndex, int displayIndex, ref bool supported)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            if (display == null)
            {
                return BadParameter;
            }
            supported = TakesCustomModes(display);
            return Ok;
        }

        public int GetDisplayCustomizedMode(int adapterIndex, int displayIndex, out DisplayCustomizedModeStruct[] modes)
        {
            int maximumModes;
            return GetDisplayCustomizedMode(adapterIndex, displayIndex, out modes, out maximumModes);
        }

        public int GetDisplayCustomizedMode(int adapterIndex, int displayIndex, out DisplayCustomizedModeStruct[] modes, out int maximumModes)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            modes = new DisplayCustomizedModeStruct[0];
            maximumModes = 0;
            if (!TakesCustomModes(display))
            {
                return Missing(adapterIndex, displayIndex);
            }
            lock (Device.Sync)
            {
                modes = CustomModes(display).ToArray();
            }
            maximumModes = MaximumCustomModes;
            return Ok;
        }

        /// <summary>A custom mode is valid when it has a size and refresh rate, lies within its base mode and the base mode within the display.</summary>
        public int ValidDisplayCustomizedMode(int adapterIndex, int displayIndex, DisplayCustomizedModeStruct mode)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            if (!TakesCustomModes(display))
            {
                return Missing(adapterIndex, displayIndex);
            }
            int width, height, refreshRate;
            Largest(display, out width, out height, out refreshRate);
            bool valid = mode.ModeWidth > 0 && mode.ModeHeight > 0 && mode.RefreshRate > 0
                && mode.ModeWidth <= mode.BaseModeWidth && mode.ModeHeight <= mode.BaseModeHeight
                && mode.BaseModeWidth <= width && mode.BaseModeHeight <= height && mode.RefreshRate <= refreshRate;
            return valid ? Ok : BadParameter;
        }

        /// <summary>Adds a valid mode the display does not have yet, to its custom modes and its mode list.</summary>
        public int AddDisplayCustomizedMode(int adapterIndex, int displayIndex, DisplayCustomizedModeStruct mode)
        {
            int result = ValidDisplayCustomizedMode(adapterIndex, displayIndex, mode);
            if (result != Ok)
            {
                return result;
            }
            Display display = FindDisplay(adapterIndex, displayIndex);
            lock (Device.Sync)
            {
                List<DisplayCustomizedModeStruct> modes = CustomModes(display);
                if (modes.Count >= MaximumCustomModes || modes.Exists(m => SameTiming(m, mode)))
                {
                    return Fail;
                }
                mode.ModeFlag |= UserCustomMode;
                modes.Add(mode);
                Keep(display.Settings, "CustomModes", modes);
                Mode added = ToMode(mode);
                if (!display.Modes.Exists(m => m.SameAs(added)))
                {
                    display.Modes.Add(added);
                }
            }
            return Ok;
        }

        /// <summary>Removes a custom mode, from the mode list too; the mode the display shows cannot be removed.</summary>
        public int DeleteDisplayCustomizedMode(int adapterIndex, int displayIndex, int modeIndex)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            if (!TakesCustomModes(display))
            {
                return Missing(adapterIndex, displayIndex);
            }
            lock (Device.Sync)
            {
                List<DisplayCustomizedModeStruct> modes = CustomModes(display);
                if (modeIndex < 0 || modeIndex >= modes.Count)
                {
                    return BadParameter;
                }
                Mode removed = ToMode(modes[modeIndex]);
                if (removed.SameAs(display.Current))
                {
                    return Fail;
                }
                modes.RemoveAt(modeIndex);
                Keep(display.Settings, "CustomModes", modes);
                display.Modes.RemoveAll(m => m.SameAs(removed));
            }
            return Ok;
        }

        static bool SameTiming(DisplayCustomizedModeStruct a, DisplayCustomizedModeStruct b)
        {
            return a.ModeWidth == b.ModeWidth && a.ModeHeight == b.ModeHeight && a.RefreshRate == b.RefreshRate
                && a.BaseModeWidth == b.BaseModeWidth && a.BaseModeHeight == b.BaseModeHeight;
        }

        static Mode ToMode(DisplayCustomizedModeStruct mode)
        {
            return new Mode((int)mode.ModeWidth, (int)mode.ModeHeight, CustomModeColourDepth, (int)mode.RefreshRate);
        }

        /// <summary>The modes the display takes.</summary>
        public int GetXDTVModeListInfo(int adapterIndex, int displayIndex, out DisplayXDTVModeDataStruct[] modes)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            modes = new DisplayXDTVModeDataStruct[0];
            if (display == null)
            {
                return BadParameter;
            }
            lock (Device.Sync)
            {
                modes = display.Modes.ConvertAll(m => new DisplayXDTVModeDataStruct { XRes = m.Width, YRes = m.Height, RefreshRate = m.RefreshRate }).ToArray();
            }
            return Ok;
        }

        public int GetDeviceHDTVForceModeInfo(int adapterIndex, int displayIndex, out DeviceCommon2HDTVModeInfoStruct[] modes)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            modes = new DeviceCommon2HDTVModeInfoStruct[0];
            if (!TakesCustomModes(display))
            {
                return Missing(adapterIndex, displayIndex);
            }
            modes = new DeviceCommon2HDTVModeInfoStruct[HdtvModes.GetLength(0)];
            for (int i = 0; i < modes.Length; i++)
            {
                modes[i].ForceModeName = "HDTV " + HdtvModes[i, 0];
                modes[i].RefreshRateName = HdtvModes[i, 1];
                modes[i].Supported = true;
                modes[i].Enabled = Load(display.Settings, "ForceHDTV." + HdtvModes[i, 0] + HdtvModes[i, 1], false);
            }
            return Ok;
        }

        /// <summary>Keeps which of the named forced HDTV modes are on; names the display does not have are refused.</summary>
        public int SetDeviceHDTVForceModeInfo(int adapterIndex, int displayIndex, DeviceCommon2HDTVModeInfoStruct[] modes)
        {
            DeviceCommon2HDTVModeInfoStruct[] known;
            int result = GetDeviceHDTVForceModeInfo(adapterIndex, displayIndex, out known);
            if (result != Ok || modes == null)
            {
                return result != Ok ? result : BadParameter;
            }
            Display display = FindDisplay(adapterIndex, displayIndex);
            foreach (DeviceCommon2HDTVModeInfoStruct mode in modes)
            {
                if (System.Array.FindIndex(known, k => k.ForceModeName == mode.ForceModeName && k.RefreshRateName == mode.RefreshRateName) < 0)
                {
                    return BadParameter;
                }
            }
            foreach (DeviceCommon2HDTVModeInfoStruct mode in modes)
            {
                Keep(display.Settings, "ForceHDTV." + mode.ForceModeName.Substring(5) + mode.RefreshRateName, mode.Enabled);
            }
            return Ok;
        }

        static DeviceCommon2InfoStruct InitialColour()
        {
            DeviceCommon2InfoStruct info = new DeviceCommon2InfoStruct();
            info.Hue = Adjustment(-30, 30, 1, 0);
            info.Saturation = Adjustment(0, 200, 1, 100);
            info.Temperature = Adjustment(4000, 10000, 100, 6500);
            return info;
        }

        public int GetDeviceCommon2DisplayDataAndInfo(int adapterIndex, int displayIndex, ref DeviceCommon2InfoStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            if (display == null)
            {
                return BadParameter;
            }
            info = Load(display.Settings, "Colour", InitialColour());
            return Ok;
        }

        /// <summary>Keeps the flagged values, when they lie in their ranges.</summary>
        public int SetDeviceCommon2DisplayDataAndInfo(int adapterIndex, int displayIndex, DeviceCommon2InfoStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            if (display == null)
            {
                return BadParameter;
            }
            DeviceCommon2InfoStruct kept = Load(display.Settings, "Colour", InitialColour());
            Take(ref kept.Hue, info.Hue);
            Take(ref kept.Saturation, info.Saturation);
            Take(ref kept.Temperature, info.Temperature);
            if (!InRange(kept.Hue, kept.Saturation, kept.Temperature))
            {
                return BadParameter;
            }
            Keep(display.Settings, "Colour", kept);
            return Ok;
        }

        /// <summary>The display adjustments: brightness and contrast of every display; underscan percentages and whether underscan is automatic of the digital flat panel and the TV.</summary>
        static bool AdjustRange(Display display, int featureId, out AdjustmentDataStruct range)
        {
            range = new AdjustmentDataStruct();
            if (featureId == (int)ATOG_COMMON_ADJUST_PARAMETERS.FC_BRIGHTNESS || featureId == (int)ATOG_COMMON_ADJUST_PARAMETERS.FC_CONTRAST)
            {
                range = Adjustment(-100, 100, 1, 0);
                return true;
            }
            if (display.Kind == DisplayKind.Crt)
            {
                return false;
            }
            switch ((ATOG_COMMON_ADJUST_PARAMETERS)featureId)
            {
                case ATOG_COMMON_ADJUST_PARAMETERS.FC_UNDERSCAN_PERCENTAGE:
                case ATOG_COMMON_ADJUST_PARAMETERS.FC_NATIVE_UNDERSCAN_PERCENTAGE:
                    range = Adjustment(0, 15, 1, 0);
                    return true;
                case ATOG_COMMON_ADJUST_PARAMETERS.FC_NATIVE_UNDERSCAN_SETTINGS:
                    range = Adjustment(0, 1, 1, 1);
                    return true;
            }
            return false;
        }

        public int GetDisplayAdjustFeatureSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, ref DisplayAdjustDataStruct data)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            AdjustmentDataStruct range;
            if (display == null || !AdjustRange(display, featureId, out range))
            {
                return display == null ? BadParameter : NotSupported;
            }
            data.Support = true;
            data.FeatureTemporyNotFunction = false;
            data.MinValue = range.MinValue;
            data.MaxValue = range.MaxValue;
            data.Step = range.Step;
            data.DefaultValue = range.DefaultValue;
            data.CurrentValue = Load(display.Settings, "Adjust." + featureId, range.DefaultValue);
            return Ok;
        }

        public int SetDisplayAdjustFeatureSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, int value, bool commit)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            AdjustmentDataStruct range;
            if (display == null || !AdjustRange(display, featureId, out range))
            {
                return display == null ? BadParameter : NotSupported;
            }
            range.CurrentValue = value;
            if (!InRange(range))
            {
                return BadParameter;
            }
            Keep(display.Settings, "Adjust." + featureId, value);
            return Ok;
        }

        public int GetDisplayOptionFeatureSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, ref DisplayOptionDataStruct data)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            if (display == null)
            {
                return BadParameter;
            }
            data.FeatureSupported = true;
            data.FeatureTemporyNotFunction = false;
            data.FeatureEnabledDefault = false;
            data.FeatureEnabled = Load(display.Settings, "Option." + featureId, false);
            return Ok;
        }

        public int SetDisplayOptionFeatureSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, bool value, bool commit)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            if (display == null)
            {
                return BadParameter;
            }
            Keep(display.Settings, "Option." + featureId, value);
            return Ok;
        }

        /// <summary>The pixel formats of the digital flat panel: constrained RGB (1), full RGB (2), YCbCr 4:2:2 (4) and its HDTV form (8).</summary>
        const int PixelFormats = 1 | 2 | 4 | 8;
        const int DefaultPixelFormat = 2;

        public int GetDisplayAdjustmentBitVectorSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, ref DisplayModeDataStruct data)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.DigitalFlatPanel);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            data.ModesSupported = PixelFormats;
            data.ModesSupportedTemp = PixelFormats;
            data.ModeDefault = DefaultPixelFormat;
            data.ModeCurrent = Load(display.Settings, "BitVector." + featureId, DefaultPixelFormat);
            data.ModeChangeRequired = false;
            return Ok;
        }

        /// <summary>Keeps one of the supported formats (a single bit).</summary>
        public int SetDisplayAdjustmentBitVectorSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, int value, bool modeChange)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.DigitalFlatPanel);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            if (value <= 0 || (value & (value - 1)) != 0 || (value & PixelFormats) != value)
            {
                return BadParameter;
            }
            Keep(display.Settings, "BitVector." + featureId, value);
            return Ok;
        }

        static CRTInfoStruct InitialCrt()
        {
            CRTInfoStruct info = new CRTInfoStruct();
            info.ScreenPosHorizontal = Adjustment(-50, 50, 1, 0);
            info.ScreenPosVertical = Adjustment(-50, 50, 1, 0);
            info.ScreenSizeHorizontal = Adjustment(0, 100, 1, 50);
            info.ScreenSizeVertical = Adjustment(0, 100, 1, 50);
            info.HorizontalSync = Switch(true);
            info.VerticalSync = Switch(true);
            info.CompositeSync = Switch(false);
            return info;
        }

        public int GetCRTDisplayDataAndInfo(int adapterIndex, int displayIndex, ref CRTInfoStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.Crt);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            info = Load(display.Settings, "CRTInfo", InitialCrt());
            return Ok;
        }

        public int SetCRTDisplayDataAndInfo(int adapterIndex, int displayIndex, CRTInfoStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.Crt);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            CRTInfoStruct kept = Load(display.Settings, "CRTInfo", InitialCrt());
            kept.ScreenPosHorizontal.CurrentValue = info.ScreenPosHorizontal.CurrentValue;
            kept.ScreenPosVertical.CurrentValue = info.ScreenPosVertical.CurrentValue;
            kept.ScreenSizeHorizontal.CurrentValue = info.ScreenSizeHorizontal.CurrentValue;
            kept.ScreenSizeVertical.CurrentValue = info.ScreenSizeVertical.CurrentValue;
            kept.HorizontalSync.CurrentValue = info.HorizontalSync.CurrentValue;
            kept.VerticalSync.CurrentValue = info.VerticalSync.CurrentValue;
            kept.CompositeSync.CurrentValue = info.CompositeSync.CurrentValue;
            if (!InRange(kept.ScreenPosHorizontal, kept.ScreenPosVertical, kept.ScreenSizeHorizontal, kept.ScreenSizeVertical))
            {
                return BadParameter;
            }
            Keep(display.Settings, "CRTInfo", kept);
            return Ok;
        }

        /// <summary>The limits start as the display's largest mode; the program may set its own (the monitor attributes).</summary>
        public int GetCRTDisplayLimitsInfo(int adapterIndex, int displayIndex, out CRTDisplayLimitsInfoStruct limits)
        {
            limits = new CRTDisplayLimitsInfoStruct();
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.Crt);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            CRTDisplayLimitsInfoStruct initial = new CRTDisplayLimitsInfoStruct();
            Largest(display, out initial.MaxResolutionX, out initial.MaxResolutionY, out initial.MaxRefreshRate);
            limits = Load(display.Settings, "CRTLimits", initial);
            return Ok;
        }

        public int SetCRTDisplayLimitsInfo(int adapterIndex, int displayIndex, CRTDisplayLimitsInfoStruct limits)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.Crt);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            if (limits.MaxResolutionX <= 0 || limits.MaxResolutionY <= 0 || limits.MaxRefreshRate <= 0)
            {
                return BadParameter;
            }
            Keep(display.Settings, "CRTLimits", limits);
            return Ok;
        }

        public int GetCRTDDCInfo(int adapterIndex, int displayIndex, ref CRTDDCStruct ddc)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.Crt);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            ddc.Supported = display.Connected;
            ddc.DisplayName = display.Name;
            Largest(display, out ddc.MaxResolutionX, out ddc.MaxResolutionY, out ddc.MaxRefreshRate);
            return Ok;
        }

        /// <summary>The modes of the displays the controller drives (all displays for a negative controller index).</summary>
        public int GetCRTControllerSupportedResolution(int adapterIndex, int controllerIndex, int[] controllerStatus, out CRTControllerResolutionInfoStruct[] resolutions)
        {
            List<CRTControllerResolutionInfoStruct> list = new List<CRTControllerResolutionInfoStruct>();
            resolutions = list.ToArray();
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            lock (Device.Sync)
            {
                foreach (Display display in Device.Displays)
                {
                    if (controllerIndex < 0 || (display.Mapped && display.Target == controllerIndex))
                    {
                        foreach (Mode mode in display.Modes)
                        {
                            list.Add(new CRTControllerResolutionInfoStruct { ResolutionX = mode.Width, ResolutionY = mode.Height, RefreshRate = mode.RefreshRate });
                        }
                    }
                }
            }
            resolutions = list.ToArray();
            return Ok;
        }

        static DFP2InfoSizeAndPosStruct InitialPanelSizeAndPosition()
        {
            DFP2InfoSizeAndPosStruct info = new DFP2InfoSizeAndPosStruct();
            info.ScreenPosHorizontal = Adjustment(-20, 20, 1, 0);
            info.ScreenPosVertical = Adjustment(-20, 20, 1, 0);
            info.ScreenSizeHorizontal = Adjustment(80, 100, 1, 100);
            info.ScreenSizeVertical = Adjustment(80, 100, 1, 100);
            return info;
        }

        public int GetDFP2DisplaySizeAndPosition(int adapterIndex, int displayIndex, ref DFP2InfoSizeAndPosStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.DigitalFlatPanel);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            info = Load(display.Settings, "DFP2SizeAndPosition", InitialPanelSizeAndPosition());
            return Ok;
        }

        public int SetDFP2DisplaySizeAndPosition(int adapterIndex, int displayIndex, DFP2InfoSizeAndPosStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.DigitalFlatPanel);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            DFP2InfoSizeAndPosStruct kept = Load(display.Settings, "DFP2SizeAndPosition", InitialPanelSizeAndPosition());
            kept.ScreenPosHorizontal.CurrentValue = info.ScreenPosHorizontal.CurrentValue;
            kept.ScreenPosVertical.CurrentValue = info.ScreenPosVertical.CurrentValue;
            kept.ScreenSizeHorizontal.CurrentValue = info.ScreenSizeHorizontal.CurrentValue;
            kept.ScreenSizeVertical.CurrentValue = info.ScreenSizeVertical.CurrentValue;
            if (!InRange(kept.ScreenPosHorizontal, kept.ScreenPosVertical, kept.ScreenSizeHorizontal, kept.ScreenSizeVertical))
            {
                return BadParameter;
            }
            Keep(display.Settings, "DFP2SizeAndPosition", kept);
            return Ok;
        }

        public int IsDFP2DisplaySupportUnderScan(int adapterIndex, int displayIndex, ref bool supported)
        {
            return PanelFact(adapterIndex, displayIndex, true, ref supported);
        }

        public int GetDFP2DDCInfo(int adapterIndex, int displayIndex, ref DFP2DDCStruct ddc)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.DigitalFlatPanel);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            ddc.Supported = display.Connected;
            ddc.DisplayName = display.Name;
            Largest(display, out ddc.MaxResolutionX, out ddc.MaxResolutionY, out ddc.MaxRefreshRate);
            return Ok;
        }

        public int GetDFP2DVIAlternateModeInfo(int adapterIndex, int displayIndex, ref bool available, ref bool current)
        {
            int result = PanelFact(adapterIndex, displayIndex, true, ref available);
            if (result == Ok)
            {
                current = Load(FindDisplay(adapterIndex, displayIndex).Settings, "DVIAlternateMode", false);
            }
            return result;
        }

        public int SetDFP2DVIAlternateModeData(int adapterIndex, int displayIndex, bool enable)
        {
            return PanelKeep(adapterIndex, displayIndex, "DVIAlternateMode", enable);
        }

        /// <summary>Reduced blanking changes the timing, so turning it on or off needs a mode change.</summary>
        public int GetDFP2DVIReduceBlankingInfo(int adapterIndex, int displayIndex, ref bool available, ref bool current, ref bool modeChangeRequired)
        {
            int result = PanelFact(adapterIndex, displayIndex, true, ref available);
            if (result == Ok)
            {
                current = Load(FindDisplay(adapterIndex, displayIndex).Settings, "DVIReduceBlanking", false);
                modeChangeRequired = true;
            }
            return result;
        }

        public int SetDFP2DVIReduceBlankingData(int adapterIndex, int displayIndex, bool enable)
        {
            return PanelKeep(adapterIndex, displayIndex, "DVIReduceBlanking", enable);
        }

        /// <summary>The flat panel is connected by DVI (no DisplayPort, no HDMI, no audio), by HDMI with audio (Device.HdmiPanel), or by DisplayPort on an MST branch (Device.MstBranch).</summary>
        public int GetDFP2DisplayPortSupport(int adapterIndex, int displayIndex, ref bool supported)
        {
            return PanelFact(adapterIndex, displayIndex, Device.OnDisplayPort(Device.FindDisplay(displayIndex)), ref supported);
        }

        public int GetDFP2BaseAudioDeviceSupport(int adapterIndex, int displayIndex, ref bool supported)
        {
            return PanelFact(adapterIndex, displayIndex, Device.HdmiPanel, ref supported);
        }

        public int GetDFP2HDMIConnectType(int adapterIndex, int displayIndex, ref bool hdmi)
        {
            return PanelFact(adapterIndex, displayIndex, Device.HdmiPanel, ref hdmi);
        }

        static int PanelFact(int adapterIndex, int displayIndex, bool fact, ref bool value)
        {
            if (FindDisplay(adapterIndex, displayIndex, DisplayKind.DigitalFlatPanel) == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            value = fact;
            return Ok;
        }

        static int PanelKeep(int adapterIndex, int displayIndex, string key, object value)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.DigitalFlatPanel);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            Keep(display.Settings, key, value);
            return Ok;
        }

        /// <summary>GPU scaling: the flat panel and the CRT monitor have it, off by default.</summary>
        public int GetDFP2GPUScaling(int adapterIndex, int displayIndex, ref bool supported, ref int current, ref int defaultValue)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.DigitalFlatPanel) ?? FindDisplay(adapterIndex, displayIndex, DisplayKind.Crt);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            supported = true;
            current = Load(display.Settings, "GPUScaling", DEM_HelperClasses.DONOT_EXECUTE);
            defaultValue = DEM_HelperClasses.DONOT_EXECUTE;
            return Ok;
        }

        public int SetDFP2GPUScaling(int adapterIndex, int controllerIndex, int displayIndex, int enable)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.DigitalFlatPanel) ?? FindDisplay(adapterIndex, displayIndex, DisplayKind.Crt);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            if (enable != DEM_HelperClasses.EXECUTE && enable != DEM_HelperClasses.DONOT_EXECUTE)
            {
                return BadParameter;
            }
            Keep(display.Settings, "GPUScaling", enable);
            return Ok;
        }

        /// <summary>The IT content flag is an HDMI feature, so the DVI panel does not have it.</summary>
        public int GetDFP2ITCFlag(int adapterIndex, int displayIndex, ref bool available, ref int current, ref int defaultValue)
        {
            int result = PanelFact(adapterIndex, displayIndex, false, ref available);
            if (result == Ok)
            {
                current = defaultValue = 0;
            }
            return result;
        }

        public int SetDFP2ITCFlag(int adapterIndex, int controllerIndex, int displayIndex, int flag)
        {
            return FindDisplay(adapterIndex, displayIndex, DisplayKind.DigitalFlatPanel) == null ? Missing(adapterIndex, displayIndex) : NotSupported;
        }

        /// <summary>The flat panel when it is the notebook's built-in panel (Device.NotebookPanel), else null.</summary>
        static Display NotebookPanel(int adapterIndex, int displayIndex)
        {
            return Device.NotebookPanel ? FindDisplay(adapterIndex, displayIndex, DisplayKind.DigitalFlatPanel) : null;
        }

        public int GetLCDDDCInfo(int adapterIndex, int displayIndex, ref LCDDDCStruct ddc)
        {
            Display display = NotebookPanel(adapterIndex, displayIndex);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            ddc.Supported = display.Connected;
            ddc.DisplayName = display.Name;
            Largest(display, out ddc.MaxResolutionX, out ddc.MaxResolutionY, out ddc.MaxRefreshRate);
            return Ok;
        }

        /// <summary>The panel's expansion and kept aspect ratio are those the display library sets (on by default).</summary>
        public int GetLCDImageExpansion(int adapterIndex, int controllerIndex, int displayIndex, ref bool supported, ref bool current, ref bool defaultValue)
        {
            Display display = NotebookPanel(adapterIndex, displayIndex);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            supported = defaultValue = true;
            current = Device.Get(display.Settings, "ImageExpansion", 1) == 1;
            return Ok;
        }

        public int SetLCDImageExpansion(int adapterIndex, int controllerIndex, int displayIndex, bool enable)
        {
            Display display = NotebookPanel(adapterIndex, displayIndex);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            Device.Set(display.Settings, "ImageExpansion", enable ? 1 : 0);
            return Ok;
        }

        public int GetLCDPerservedAspectRatio(int adapterIndex, int displayIndex, ref bool supported, ref int current, ref int defaultValue)
        {
            Display display = NotebookPanel(adapterIndex, displayIndex);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            supported = true;
            defaultValue = 1;
            current = Device.Get(display.Settings, "PreservedAspectRatio", 1);
            return Ok;
        }

        public int SetLCDPerservedAspectRatio(int adapterIndex, int controllerIndex, int displayIndex, int scaleMode)
        {
            Display display = NotebookPanel(adapterIndex, displayIndex);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            if (scaleMode != 0 && scaleMode != 1)
            {
                return BadParameter;
            }
            Device.Set(display.Settings, "PreservedAspectRatio", scaleMode);
            return Ok;
        }
    }
}
