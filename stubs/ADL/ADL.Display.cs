// Stand-in for the display functions of the vendor's display library VELVIVEX.ADL (see ADL.cs): they
// report the simulated displays, their modes and mapping from SimulatedDevice, and keep the scaling,
// forced-detection, downscaling, FreeSync and HDMI settings per display. Scaling, downscaling,
// FreeSync and CE timings belong to the digital flat panel; only the TV can be forced as detected.
namespace VELVIVEX.ADL
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public static partial class ADL
    {
        public static ADL_Display_DisplayInfo_Get_Delegate ADL_Display_DisplayInfo_Get = DisplayInfoGet;
        public static ADL_Display_Modes_Get_Delegate ADL_Display_Modes_Get = ModesGet;
        public static ADL_Display_PossibleMode_Get_Delegate ADL_Display_PossibleMode_Get = PossibleModeGet;
        public static ADL_Display_PossibleMapping_Get_Delegate ADL_Display_PossibleMapping_Get = PossibleMappingGet;
        public static ADL_Display_ImageExpansion_Get_Delegate ADL_Display_ImageExpansion_Get = (int a, int d, ref int s, ref int c, ref int f) => ScalingGet(a, d, "ImageExpansion", out s, out c, out f);
        public static ADL_Display_Value_Set_Delegate ADL_Display_ImageExpansion_Set = ImageExpansionSet;
        public static ADL_Display_PreservedAspectRatio_Get_Delegate ADL_Display_PreservedAspectRatio_Get = (int a, int d, ref int s, ref int c, ref int f) => ScalingGet(a, d, "PreservedAspectRatio", out s, out c, out f);
        public static ADL_Display_Value_Set_Delegate ADL_Display_PreservedAspectRatio_Set = PreservedAspectRatioSet;
        public static ADL_Display_Value_Get_Delegate ADL_Display_ForcibleDisplay_Get = ForcibleGet;
        public static ADL_Display_Value_Set_Delegate ADL_Display_ForcibleDisplay_Set = ForcibleSet;
        public static ADL_Display_Property_Delegate ADL_Display_Property_Get = PropertyGet;
        public static ADL_Display_Property_Delegate ADL_Display_Property_Set = PropertySet;
        public static ADL_Display_Downscaling_Caps_Delegate ADL_Display_Downscaling_Caps = DownscalingCaps;
        public static ADL2_Display_FreeSyncState_Get_Delegate ADL2_Display_FreeSyncState_Get = FreeSyncGet;
        public static ADL2_Display_FreeSyncState_Set_Delegate ADL2_Display_FreeSyncState_Set = FreeSyncSet;
        public static ADL_DFP_AllowOnlyCETimings_Get_Delegate ADL_DFP_AllowOnlyCETimings_Get = CETimingsGet;
        public static ADL_Display_Value_Set_Delegate ADL_DFP_AllowOnlyCETimings_Set = CETimingsSet;
        /// <summary>
        /// Every digital flat panel reports HDMI support here, a fixed value, and the analog (MVPU)
        /// query always gives false. The library reads both from the panel that is actually
        /// connected.
        /// </summary>
        public static ADL_Display_Value_Get_Delegate ADL_DFP_HDMISupport_Get = (int a, int d, ref int v) => DfpFeatureGet(a, d, ADL_TRUE, out v);
        public static ADL_Display_Value_Get_Delegate ADL_DFP_BaseAudioSupport_Get = (int a, int d, ref int v) => DfpFeatureGet(a, d, Device.HdmiAudio ? ADL_TRUE : ADL_FALSE, out v);
        public static ADL_Display_Value_Get_Delegate ADL_DFP_MVPUAnalogSupport_Get = (int a, int d, ref int v) => DfpFeatureGet(a, d, ADL_FALSE, out v);

        // The digital flat panel can be split (ADL.DeviceProperty.cs).
        public static ADL_Display_SplitDisplay_Get_Delegate ADL_Display_SplitDisplay_Get = SplitDisplayGet;
        public static ADL_Display_SplitDisplay_Set_Delegate ADL_Display_SplitDisplay_Set = SplitDisplaySet;

        // ADLDisplayInfo.DisplayType and DisplayOutputType values.
        private const int DisplayTypeMonitor = 0;
        private const int DisplayTypeTelevision = 1;
        private const int DisplayTypeDigitalFlatPanel = 3;
        private const int DisplayTypeNotebookPanel = 2;
        private const int DisplayTypeComponentVideo = 4;
        private const int OutputTypeSVideo = 2;
        private const int OutputTypeAnalog = 3;
        private const int OutputTypeDigital = 4;

        // Desktop targets (controllers) of the adapter, and the display property that is downscaling.
        private const int NumberOfControllers = 2;
        private const int PropertyTypeDownscale = 11;

        private static int DisplayInfoGet(int adapterIndex, ref int numDisplays, out IntPtr displayInfos, int forceDetect)
        {
            displayInfos = IntPtr.Zero;
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (forceDetect != 0)
            {
                Device.DetectCables();
            }
            List<ADLDisplayInfo> infos = new List<ADLDisplayInfo>();
            lock (Device.Sync)
            {
                foreach (Display display in Device.Displays)
                {
                    ADLDisplayInfo info = new ADLDisplayInfo();
                    info.DisplayID = DisplayID(display);
                    info.DisplayControllerIndex = display.Mapped ? display.Target : -1;
                    info.DisplayName = display.Name;
                    info.DisplayType = display.Kind == DisplayKind.DigitalFlatPanel ? (Device.NotebookPanel ? DisplayTypeNotebookPanel : DisplayTypeDigitalFlatPanel)
                        : display.Kind == DisplayKind.Tv ? DisplayTypeTelevision
                        : display.Kind == DisplayKind.ComponentVideo ? DisplayTypeComponentVideo : DisplayTypeMonitor;
                    info.DisplayOutputType = display.Kind == DisplayKind.DigitalFlatPanel ? OutputTypeDigital
                        : display.Kind == DisplayKind.Tv ? OutputTypeSVideo : OutputTypeAnalog;
                    info.DisplayInfoMask = ADL_DISPLAY_DISPLAYINFO_DISPLAYCONNECTED | ADL_DISPLAY_DISPLAYINFO_DISPLAYMAPPED
                        | ADL_DISPLAY_DISPLAYINFO_FORCIBLESUPPORTED | ADL_DISPLAY_DISPLAYINFO_MVPUSUPPORTED;
                    info.DisplayInfoValue = (IsConnected(display) ? ADL_DISPLAY_DISPLAYINFO_DISPLAYCONNECTED : 0)
                        | (display.Mapped ? ADL_DISPLAY_DISPLAYINFO_DISPLAYMAPPED : 0)
                        | (display.Kind == DisplayKind.Tv ? ADL_DISPLAY_DISPLAYINFO_FORCIBLESUPPORTED : 0);
                    infos.Add(info);
                }
            }
            numDisplays = infos.Count;
            displayInfos = ToBuffer(infos);
            return Result.ADL_OK;
        }

        /// <summary>The current mode of one display, or with displayIndex -1 of every display showing the adapter's desktop.</summary>
        private static int ModesGet(int adapterIndex, int displayIndex, ref int numModes, out IntPtr modes)
        {
            modes = IntPtr.Zero;
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            List<ADLMode> list = new List<ADLMode>();
            lock (Device.Sync)
            {
                if (displayIndex != -1 && Device.FindDisplay(displayIndex) == null)
                {
                    return Result.ADL_ERR_INVALID_DISPLAY_IDX;
                }
                List<Display> mapped = Device.Displays.FindAll(d => d.Mapped && (displayIndex == -1 ? Device.OnAdapter(adapterIndex, d.Target) : d.Index == displayIndex));
                mapped.Sort((x, y) => x.Target.CompareTo(y.Target));
                foreach (Display display in mapped)
                {
                    ADLMode mode = ToADLMode(display, display.Current);
                    mode.XPos = display.X;
                    mode.YPos = display.Y;
                    mode.Orientation = display.Orientation;
                    // (a desktop across a display group: the group's size)
                    list.Add(displayIndex == -1 ? DesktopMode(display) : mode);
                }
            }
            numModes = list.Count;
            modes = ToBuffer(list);
            return Result.ADL_OK;
        }

        /// <summary>
        /// Every mode some display showing the adapter's desktop can show (while it shows none, some connected display),
        /// once each, as the card sets only a mode its display has; while the adapter's desktop is cloned (shown on
        /// several displays, not as a display group), only those whose size and depth each of them has.
        /// </summary>
        private static int PossibleModeGet(int adapterIndex, ref int numModes, out IntPtr modes)
        {
            modes = IntPtr.Zero;
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            List<Mode> distinct = new List<Mode>();
            lock (Device.Sync)
            {
                List<Display> shown = Device.Displays.FindAll(d => d.Mapped && Device.OnAdapter(adapterIndex, d.Target) && IsConnected(d));
                foreach (Display display in shown.Count > 0 ? shown : Device.Displays)
                {
                    if (IsConnected(display))
                    {
                        foreach (Mode mode in display.Modes)
                        {
                            if (!distinct.Exists(m => m.SameAs(mode)))
                            {
                                distinct.Add(mode);
                            }
                        }
                    }
                }
                List<Display> clone = Device.Displays.FindAll(d => d.Mapped && Device.OnAdapter(adapterIndex, d.Target));
                if (clone.Count > 1 && clone.TrueForAll(d => d.Target == clone[0].Target) && Device.ActiveGroupOf(clone[0]) == null)
                {
                    distinct.RemoveAll(m => !clone.TrueForAll(d => d.Modes.Exists(o => o.Width == m.Width && o.Height == m.Height && o.ColourDepth == m.ColourDepth)));
                }
            }
            distinct.Sort((x, y) => x.Width != y.Width ? x.Width.CompareTo(y.Width)
                : x.Height != y.Height ? x.Height.CompareTo(y.Height) : x.RefreshRate.CompareTo(y.RefreshRate));
            List<ADLMode> list = distinct.ConvertAll(m => ToADLMode(null, m));
            numModes = list.Count;
            modes = ToBuffer(list);
            return Result.ADL_OK;
        }

        /// <summary>
        /// The connected displays the target controller can drive while the displays in the input
        /// mappings stay on their controllers.
        /// </summary>
        private static int PossibleMappingGet(int adapterIndex, int numInput, IntPtr inputMappings, int targetControllerIndex, ref int numPossible, out IntPtr possibleMappings)
        {
            possibleMappings = IntPtr.Zero;
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (targetControllerIndex < 0 || targetControllerIndex >= NumberOfControllers || numInput < 0 || (numInput > 0 && inputMappings == IntPtr.Zero))
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            List<int> taken = new List<int>();
            for (int i = 0; i < numInput; i++)
            {
                ADLPossibleMapping input = FromBuffer<ADLPossibleMapping>(inputMappings, i);
                if (input.DisplayControllerIndex != targetControllerIndex)
                {
                    taken.Add(input.DisplayIndex);
                }
            }
            List<ADLPossibleMapping> list = new List<ADLPossibleMapping>();
            lock (Device.Sync)
            {
                foreach (Display display in Device.Displays)
                {
                    if (IsConnected(display) && !taken.Contains(display.Index))
                    {
                        ADLPossibleMapping mapping = new ADLPossibleMapping();
                        mapping.DisplayIndex = display.Index;
                        mapping.DisplayControllerIndex = targetControllerIndex;
                        list.Add(mapping);
                    }
                }
            }
            numPossible = list.Count;
            possibleMappings = ToBuffer(list);
            return Result.ADL_OK;
        }

        /// <summary>GPU scaling (image expansion, kept aspect ratio) of the flat panel and the CRT monitor: on by default.</summary>
        private static int ScalingGet(int adapterIndex, int displayIndex, string key, out int support, out int current, out int defaultValue)
        {
            int status;
            Display display = FindDisplay(adapterIndex, displayIndex, out status);
            bool supported = display != null && (display.Kind == DisplayKind.DigitalFlatPanel || display.Kind == DisplayKind.Crt);
            support = supported ? ADL_TRUE : ADL_FALSE;
            defaultValue = support;
            current = supported ? Device.Get(display.Settings, key, ADL_TRUE) : ADL_FALSE;
            return status;
        }

        private static int ScalingSet(int adapterIndex, int displayIndex, string key, int value)
        {
            return SetDigital(adapterIndex, displayIndex, key, value, value == ADL_TRUE || value == ADL_FALSE, true);
        }

        /// <summary>Stores value for a flat-panel-only setting (or one the CRT monitor has too) after the usual index and value checks.</summary>
        private static int SetDigital(int adapterIndex, int displayIndex, string key, int value, bool valid, bool monitorToo = false)
        {
            int status;
            Display display = FindDisplay(adapterIndex, displayIndex, out status);
            if (display == null)
            {
                return status;
            }
            if (display.Kind != DisplayKind.DigitalFlatPanel && !(monitorToo && display.Kind == DisplayKind.Crt))
            {
                return Result.ADL_ERR_NOT_SUPPORTED;
            }
            if (!valid)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            Device.Set(display.Settings, key, value);
            return Result.ADL_OK;
        }

        private static int ForcibleGet(int adapterIndex, int displayIndex, ref int forced)
        {
            int status;
            Display display = FindDisplay(adapterIndex, displayIndex, out status);
            if (display == null)
            {
                return status;
            }
            if (display.Kind != DisplayKind.Tv)
            {
                return Result.ADL_ERR_NOT_SUPPORTED;
            }
            forced = Device.Get(display.Settings, "Forced", ADL_FALSE);
            return Result.ADL_OK;
        }

        /// <summary>Forcing a TV makes it count as connected even when nothing is detected on its output.</summary>
        private static int ForcibleSet(int adapterIndex, int displayIndex, int forced)
        {
            int status;
            Display display = FindDisplay(adapterIndex, displayIndex, out status);
            if (display == null)
            {
                return status;
            }
            if (display.Kind != DisplayKind.Tv)
            {
                return Result.ADL_ERR_NOT_SUPPORTED;
            }
            if (forced != ADL_TRUE && forced != ADL_FALSE)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            Device.Set(display.Settings, "Forced", forced);
            return Result.ADL_OK;
        }

        private static int PropertyGet(int adapterIndex, int displayIndex, ref ADLDisplayProperty property)
        {
            int status;
            Display display = FindDisplay(adapterIndex, displayIndex, out status);
            if (display == null)
            {
                return status;
            }
            if (property.iSize != Marshal.SizeOf(typeof(ADLDisplayProperty)))
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            bool supported = PropertySupported(display, property.iPropertyType);
            property.iDefault = ADL_FALSE;
            property.iCurrent = supported ? Device.Get(display.Settings, "Property" + property.iPropertyType, ADL_FALSE) : ADL_FALSE;
            return Result.ADL_OK;
        }

        private static int PropertySet(int adapterIndex, int displayIndex, ref ADLDisplayProperty property)
        {
            int status;
            Display display = FindDisplay(adapterIndex, displayIndex, out status);
            if (display == null)
            {
                return status;
            }
            if (property.iSize != Marshal.SizeOf(typeof(ADLDisplayProperty)))
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            if (!PropertySupported(display, property.iPropertyType))
            {
                return Result.ADL_ERR_NOT_SUPPORTED;
            }
            if (property.iCurrent != ADL_TRUE && property.iCurrent != ADL_FALSE)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            Device.Set(display.Settings, "Property" + property.iPropertyType, property.iCurrent);
            return Result.ADL_OK;
        }

        /// <summary>
        /// Only the downscale property type is supported in this stub. Other types the library
        /// handles through this call, such as the expansion mode, read as off in PropertyGet and
        /// are refused in PropertySet.
        /// </summary>
        private static bool PropertySupported(Display display, int propertyType)
        {
            return propertyType == PropertyTypeDownscale && display.Kind == DisplayKind.DigitalFlatPanel;
        }

        private static int DownscalingCaps(int adapterIndex, int displayIndex, out int caps)
        {
            int status;
            Display display = FindDisplay(adapterIndex, displayIndex, out status);
            caps = display != null && PropertySupported(display, PropertyTypeDownscale) ? ADL_TRUE : ADL_FALSE;
            return status;
        }

        /// <summary>
        /// The library's ADL2_Display_FreeSyncState_Get fills its last two outputs with the panel's
        /// lowest and highest refresh rates in micro-hertz. This stub fills them with a supported
        /// flag and the state bits it accepts instead.
        /// </summary>
        private static int FreeSyncGet(int adapterIndex, int displayIndex, out int current, out int defaultValue, out int supported, out int capabilities)
        {
            int status;
            Display display = FindDisplay(adapterIndex, displayIndex, out status);
            bool digital = display != null && display.Kind == DisplayKind.DigitalFlatPanel;
            current = digital ? Device.Get(display.Settings, "FreeSync", 0) : 0;
            defaultValue = 0;
            supported = digital ? ADL_TRUE : ADL_FALSE;
            capabilities = digital ? FreeSyncStates : 0;
            return status;
        }

        /// <summary>The state bits the panel accepts.</summary>
        private const int FreeSyncStates = 0x7;

        /// <summary>
        /// The library's last argument here is a refresh rate in micro-hertz. This stub ignores it
        /// and stores only the state bits.
        /// </summary>
        private static int FreeSyncSet(int adapterIndex, int displayIndex, int state, int reserved)
        {
            return SetDigital(adapterIndex, displayIndex, "FreeSync", state, (state & ~FreeSyncStates) == 0);
        }

        /// <summary>The panel is connected over HDMI, so it can be limited to consumer-electronics timings.</summary>
        private static int CETimingsGet(int adapterIndex, int displayIndex, ref int supported, ref int current, ref int defaultValue)
        {
            int status;
            Display display = FindDisplay(adapterIndex, displayIndex, out status);
            if (display == null)
            {
                return status;
            }
            if (display.Kind != DisplayKind.DigitalFlatPanel)
            {
                return Result.ADL_ERR_NOT_SUPPORTED;
            }
            supported = ADL_TRUE;
            defaultValue = ADL_FALSE;
            current = Device.Get(display.Settings, "AllowOnlyCETimings", ADL_FALSE);
            return Result.ADL_OK;
        }

        private static int CETimingsSet(int adapterIndex, int displayIndex, int value)
        {
            return SetDigital(adapterIndex, displayIndex, "AllowOnlyCETimings", value, value == ADL_TRUE || value == ADL_FALSE);
        }

        /// <summary>What a flat panel offers: HDMI yes, HDMI audio and an analog (DVI-I) signal no.</summary>
        private static int DfpFeatureGet(int adapterIndex, int displayIndex, int panelValue, out int value)
        {
            int status;
            Display display = FindDisplay(adapterIndex, displayIndex, out status);
            value = ADL_FALSE;
            if (display == null)
            {
                return status;
            }
            if (display.Kind != DisplayKind.DigitalFlatPanel)
            {
                return Result.ADL_ERR_NOT_SUPPORTED;
            }
            value = panelValue;
            return Result.ADL_OK;
        }

        private static bool IsConnected(Display display)
        {
            return display.Connected || Device.Get(display.Settings, "Forced", ADL_FALSE) == ADL_TRUE;
        }

        private static ADLDisplayID DisplayID(Display display)
        {
            ADLDisplayID id = new ADLDisplayID();
            id.DisplayLogicalIndex = display.Index;
            id.DisplayPhysicalIndex = display.Index;
            id.DisplayLogicalAdapterIndex = display.Mapped ? Device.AdapterOfController(display.Target) : Device.AdapterIndex;
            id.DisplayPhysicalAdapterIndex = Device.AdapterIndex;
            return id;
        }

        private static ADLMode ToADLMode(Display display, Mode mode)
        {
            ADLMode result = new ADLMode();
            result.AdapterIndex = Device.AdapterIndex;
            if (display != null)
            {
                result.DisplayID = DisplayID(display);
            }
            else
            {
                result.DisplayID.DisplayLogicalIndex = -1;
                result.DisplayID.DisplayPhysicalIndex = -1;
                result.DisplayID.DisplayLogicalAdapterIndex = Device.AdapterIndex;
                result.DisplayID.DisplayPhysicalAdapterIndex = Device.AdapterIndex;
            }
            result.XRes = mode.Width;
            result.YRes = mode.Height;
            result.ColourDepth = mode.ColourDepth;
            result.RefreshRate = mode.RefreshRate;
            // Every mode of the simulated card can be shown at 0, 90, 180 and 270 degrees (the desktop's rotation).
            result.ModeValue = ModeRotations;
            return result;
        }

        /// <summary>ADLMode.ModeValue bits of the rotations a mode can be shown at: 0, 90, 180, 270 degrees.</summary>
        private const int ModeRotations = 4 | 8 | 16 | 32;
    }
}
