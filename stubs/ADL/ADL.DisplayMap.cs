// Stand-in for the desktop-layout functions of the vendor's display library VELVIVEX.ADL (see ADL.cs): the
// desktops of the simulated adapter, the displays that show them and their modes, read from and written to
// SimulatedDevice. A desktop is a target (controller) of the card (with SIMULATED_COUSINS a logical adapter of its
// own, ADL.Cousins.cs), numbered by its DisplayMapIndex; displays showing the same target clone it. A desktop's DisplayMapValue is 4 on
// one display, 8 cloned.
namespace VELVIVEX.ADL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public static partial class ADL
    {
        public static ADL_Display_DisplayMapConfig_Get_Delegate ADL_Display_DisplayMapConfig_Get = DisplayMapConfigGet;
        public static ADL_Display_DisplayMapConfig_Set_Delegate ADL_Display_DisplayMapConfig_Set = DisplayMapConfigSet;
        public static ADL_Display_Modes_Set_Delegate ADL_Display_Modes_Set = ModesSet;
        public static ADL_Adapter_Display_Caps_Delegate ADL_Adapter_Display_Caps = DisplayCaps;

        // Windows XP only: the program asks for it only there.
        public static ADL_Display_PossibleMode_WinXP_Get_Delegate ADL_Display_PossibleMode_WinXP_Get;

        private const int MapSingle = 4;
        private const int MapClone = 8;
        /// <summary>Display caps of the card: clone (4) and extended desktop (128), no stretched desktop.</summary>
        private const int CapsCloneExtended = 4 | 128;

        /// <summary>The adapter's desktop (every desktop of its GPU with the GPU-info option) with its mode, then every display showing one, by desktop.</summary>
        private static int DisplayMapConfigGet(int adapterIndex, ref int numMaps, out IntPtr maps, ref int numTargets, out IntPtr targets, int options)
        {
            maps = IntPtr.Zero;
            targets = IntPtr.Zero;
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            List<ADLDisplayMap> mapList = new List<ADLDisplayMap>();
            List<ADLDisplayTarget> targetList = new List<ADLDisplayTarget>();
            lock (Device.Sync)
            {
                List<Display> mapped = MappedDisplays().FindAll(d => (options & MapOptionGPUInfo) != 0 || Device.OnAdapter(adapterIndex, d.Target));
                foreach (Display display in mapped)
                {
                    int shown = mapped.FindAll(d => d.Target == display.Target).Count;
                    int desktop = Device.DesktopIndex(display.Target);
                    if (!mapList.Exists(m => m.DisplayMapIndex == desktop))
                    {
                        ADLDisplayMap map = new ADLDisplayMap();
                        map.DisplayMapIndex = desktop;
                        map.ADLMode = DesktopMode(display);
                        map.DisplayMapValue = shown > 1 ? MapClone : MapSingle;
                        mapList.Add(map);
                    }
                    ADLDisplayTarget target = new ADLDisplayTarget();
                    target.DisplayID = DisplayID(display);
                    target.DisplayMapIndex = desktop;
                    targetList.Add(target);
                }
            }
            numMaps = mapList.Count;
            maps = ToBuffer(mapList);
            numTargets = targetList.Count;
            targets = ToBuffer(targetList);
            return Result.ADL_OK;
        }

        /// <summary>
        /// Lays the desktops given out anew: each target display shows the desktop of its DisplayMapIndex in that
        /// desktop's mode (a desktop's first display that very mode, the displays cloning it the same size at a rate
        /// of their own), and the other displays of those desktops show none; with an adapter per desktop the other
        /// desktops keep the displays that no target takes, and on the one adapter every other display shows none. Nothing changes when a display is missing, disconnected or named for two desktops (a display shows one), a desktop is not the
        /// card's, a target names no given desktop, or a display cannot clone its desktop's mode.
        /// </summary>
        private static int DisplayMapConfigSet(int adapterIndex, int numMaps, ADLDisplayMap[] maps, int numTargets, ADLDisplayTarget[] targets)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (maps == null || targets == null)
            {
                return Result.ADL_ERR_NULL_POINTER;
            }
            if (numMaps < 1 || numTargets < 1 || numMaps > maps.Length || numTargets > targets.Length)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            lock (Device.Sync)
            {
                Display[] shown = new Display[numTargets];
                ADLDisplayMap[] desktops = new ADLDisplayMap[numTargets];
                bool[] cloning = new bool[numTargets];
                for (int i = 0; i < numTargets; i++)
                {
                    shown[i] = Device.FindDisplay(targets[i].DisplayID.DisplayLogicalIndex);
                    if (shown[i] == null)
                    {
                        return Result.ADL_ERR_INVALID_DISPLAY_IDX;
                    }
                    int map = Array.FindIndex(maps, 0, numMaps, m => m.DisplayMapIndex == targets[i].DisplayMapIndex);
                    cloning[i] = Array.FindIndex(targets, 0, i, t => t.DisplayMapIndex == targets[i].DisplayMapIndex) >= 0;
                    if (!IsConnected(shown[i]) || Array.FindIndex(targets, 0, i, t => t.DisplayID.DisplayLogicalIndex == targets[i].DisplayID.DisplayLogicalIndex && t.DisplayMapIndex != targets[i].DisplayMapIndex) >= 0 || map < 0 || Device.ControllerOfDesktop(maps[map].DisplayMapIndex) < 0 || (cloning[i] && ShownMode(shown[i], maps[map].ADLMode, true) == null))
                    {
                        return Result.ADL_ERR_INVALID_PARAM;
                    }
                    desktops[i] = maps[map];
                }
                foreach (Display display in Device.Displays)
                {
                    if (!Device.Cousins || Array.Exists(maps, m => Device.ControllerOfDesktop(m.DisplayMapIndex) == display.Target) || Array.IndexOf(shown, display) >= 0)
                    {
                        display.Mapped = false;
                    }
                }
                for (int i = 0; i < numTargets; i++)
                {
                    shown[i].Mapped = true;
                    shown[i].Target = Device.ControllerOfDesktop(desktops[i].DisplayMapIndex);
                    // (a desktop's first display that lacks its mode shows it in the display's own, as the system picks one the display has)
                    ADLMode mode = desktops[i].ADLMode;
                    if (ShownMode(shown[i], mode, cloning[i]) == null)
                    {
                        mode.XRes = shown[i].Current.Width;
                        mode.YRes = shown[i].Current.Height;
                        mode.ColourDepth = shown[i].Current.ColourDepth;
                        mode.RefreshRate = shown[i].Current.RefreshRate;
                    }
                    Show(shown[i], mode, cloning[i]);
                }
            }
            return Result.ADL_OK;
        }

        /// <summary>
        /// Sets the mode of a desktop on every display showing it (the displays cloning it the same size at a rate
        /// of their own). The desktop is the one of displayIndex, or with -1 the one of the mode's display, or with
        /// that -1 too the adapter's desktop.
        /// </summary>
        private static int ModesSet(int adapterIndex, int displayIndex, int numModes, ADLMode[] modes)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (modes == null)
            {
                return Result.ADL_ERR_NULL_POINTER;
            }
            if (numModes < 1 || numModes > modes.Length)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            lock (Device.Sync)
            {
                List<Display> mapped = MappedDisplays();
                for (int i = 0; i < numModes; i++)
                {
                    int index = displayIndex != -1 ? displayIndex : modes[i].DisplayID.DisplayLogicalIndex;
                    Display display = mapped.Find(d => index != -1 ? d.Index == index : Device.OnAdapter(adapterIndex, d.Target));
                    if (display == null)
                    {
                        return Result.ADL_ERR_INVALID_DISPLAY_IDX;
                    }
                    List<Display> desktop = mapped.FindAll(d => d.Target == display.Target);
                    if (desktop.Exists(d => ShownMode(d, modes[i], d != display) == null))
                    {
                        return Result.ADL_ERR_INVALID_PARAM;
                    }
                    foreach (Display shown in desktop)
                    {
                        Show(shown, modes[i], shown != display);
                    }
                }
            }
            return Result.ADL_OK;
        }

        private static int DisplayCaps(int adapterIndex, ref int numDisplayCaps, out IntPtr displayCaps)
        {
            displayCaps = IntPtr.Zero;
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            ADLAdapterDisplayCap caps = new ADLAdapterDisplayCap();
            caps.iAdapterDisplayCapValue = CapsCloneExtended;
            numDisplayCaps = 1;
            displayCaps = ToBuffer(new[] { caps });
            return Result.ADL_OK;
        }

        /// <summary>The displays showing a desktop, by desktop.</summary>
        private static List<Display> MappedDisplays()
        {
            List<Display> mapped = Device.Displays.FindAll(d => d.Mapped);
            mapped.Sort((x, y) => x.Target != y.Target ? x.Target.CompareTo(y.Target) : x.Index.CompareTo(y.Index));
            return mapped;
        }

        private static ADLMode DesktopMode(Display display)
        {
            ADLMode mode = ToADLMode(display, display.Current);
            mode.XPos = display.X;
            mode.YPos = display.Y;
            mode.Orientation = display.Orientation;
            // (a desktop across a display group is the group's size, from its top left display)
            DisplayGroup group = Device.ActiveGroupOf(display);
            if (group != null)
            {
                mode.XRes = group.Width;
                mode.YRes = group.Height;
                mode.XPos = Device.DesktopDisplays(display.Target).ConvertAll(d => d.X).Min();
                mode.YPos = Device.DesktopDisplays(display.Target).ConvertAll(d => d.Y).Min();
            }
            return mode;
        }

        /// <summary>The display's mode of that size, depth and refresh rate, or null when it has none.</summary>
        private static Mode FindMode(Display display, ADLMode mode)
        {
            return display.Modes.Find(m => m.Width == mode.XRes && m.Height == mode.YRes
                && m.ColourDepth == mode.ColourDepth && m.RefreshRate == (int)Math.Round(mode.RefreshRate));
        }

        /// <summary>The mode a display shows a desktop in: that very mode, or cloning it the display's fastest of that size.</summary>
        private static Mode ShownMode(Display display, ADLMode mode, bool cloning)
        {
            return FindMode(display, mode) ?? (cloning ? display.Modes.FindLast(m => m.Width == mode.XRes && m.Height == mode.YRes && m.ColourDepth == mode.ColourDepth) : null);
        }

        private static void Show(Display display, ADLMode mode, bool cloning)
        {
            display.Current = ShownMode(display, mode, cloning).Copy();
            display.X = mode.XPos;
            display.Y = mode.YPos;
            display.Orientation = mode.Orientation;
        }
    }
}
