// Stand-in state for the card's display groups (SLS): one desktop shown across a grid of displays of the first GPU,
// each display showing its cell of the desktop in the largest size all of them share. A desktop (controller) has at
// most one group; the group stays defined while it is off, and the desktop then shows on the group's first display
// alone. With bezel compensation on, each display sits at its bezel offset (in display widths and heights from the
// desktop's origin), so the desktop grows by the gaps. stubs/ADL/ADL.DisplayGroups.cs reads and sets it.
namespace SimulatedDevice
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class DisplayGroup
    {
        public int Index;
        public int Controller;
        public int Columns;
        public int Rows;
        /// <summary>The display of each cell, row by row.</summary>
        public int[] Displays;
        public bool Active;
        public bool Bezel;
        /// <summary>Each cell's place in display widths and heights (x, y), used while Bezel is on.</summary>
        public float[] Offsets;
        public int Width;
        public int Height;
    }

    public static partial class Device
    {
        public static readonly List<DisplayGroup> DisplayGroups = new List<DisplayGroup>();

        /// <summary>The largest size every display has a mode of, or null when they share none.</summary>
        public static Mode CommonMode(IList<int> displays)
        {
            lock (Sync)
            {
                Mode best = null;
                foreach (Mode mode in FindDisplay(displays[0]).Modes)
                {
                    bool shared = true;
                    foreach (int index in displays)
                    {
                        shared &= FindDisplay(index).Modes.Exists(m => m.Width == mode.Width && m.Height == mode.Height);
                    }
                    if (shared && (best == null || mode.Width * mode.Height > best.Width * best.Height))
                    {
                        best = mode;
                    }
                }
                return best;
            }
        }

        /// <summary>Whether the displays, connected, distinct, one a cell, can show a group of that grid.</summary>
        public static bool IsDisplayGroupValid(int columns, int rows, IList<int> displays)
        {
            lock (Sync)
            {
                if (columns < 1 || rows < 1 || displays == null || displays.Count != columns * rows || displays.Count < 2)
                {
                    return false;
                }
                List<int> seen = new List<int>();
                foreach (int index in displays)
                {
                    Display display = FindDisplay(index);
                    if (display == null || !display.Connected || seen.Contains(index))
                    {
                        return false;
                    }
                    seen.Add(index);
                }
                return CommonMode(displays) != null;
            }
        }

        /// <summary>The desktop's group, or null.</summary>
        public static DisplayGroup GroupOfController(int controller)
        {
            lock (Sync)
            {
                return DisplayGroups.Find(g => g.Controller == controller);
            }
        }

        /// <summary>Defines the desktop's group anew (off), in place of the one it had; -1 when the grid is not valid.</summary>
        public static int CreateDisplayGroup(int controller, int columns, int rows, int[] displays)
        {
            lock (Sync)
            {
                if (!IsDisplayGroupValid(columns, rows, displays))
                {
                    return -1;
                }
                DisplayGroup old = GroupOfController(controller);
                if (old != null && old.Active)
                {
                    SetDisplayGroupActive(old.Index, false);
                }
                DisplayGroups.Remove(old);
                int index = 0;
                DisplayGroups.ForEach(g => index = Math.Max(index, g.Index + 1));
                DisplayGroup group = new DisplayGroup { Index = index, Controller = controller, Columns = columns, Rows = rows, Displays = (int[])displays.Clone() };
                group.Offsets = GridOffsets(group);
                DisplayGroups.Add(group);
                return index;
            }
        }

        private static float[] GridOffsets(DisplayGroup group)
        {
            float[] offsets = new float[group.Displays.Length * 2];
            for (int cell = 0; cell < group.Displays.Length; cell++)
            {
                offsets[2 * cell] = cell % group.Columns;
                offsets[2 * cell + 1] = cell / group.Columns;
            }
            return offsets;
        }

        /// <summary>
        /// Shows the desktop across the group's displays (the desktop's other displays show none), or takes the group
        /// off: the desktop stays on its first display alone. False for an unknown group.
        /// </summary>
        public static bool SetDisplayGroupActive(int index, bool active)
        {
            lock (Sync)
            {
                DisplayGroup group = DisplayGroups.Find(g => g.Index == index);
                if (group == null)
                {
                    return false;
                }
                // (the desktop keeps its origin: its top left display's place)
                List<Display> shown = DesktopDisplays(group.Controller);
                int x = shown.Count > 0 ? shown.ConvertAll(d => d.X).Min() : 0;
                int y = shown.Count > 0 ? shown.ConvertAll(d => d.Y).Min() : 0;
                shown.ForEach(d => d.Mapped = false);
                group.Active = active;
                LayOut(group, x, y);
                return true;
            }
        }

        /// <summary>Puts the same displays into other cells; false for an unknown group or another set of displays.</summary>
        public static bool RearrangeDisplayGroup(int index, int[] displays)
        {
            lock (Sync)
            {
                DisplayGroup group = DisplayGroups.Find(g => g.Index == index);
                if (group == null || displays == null || displays.Length != group.Displays.Length || Array.Exists(displays, d => Array.IndexOf(group.Displays, d) < 0))
                {
                    return false;
                }
                group.Displays = (int[])displays.Clone();
                if (group.Active)
                {
                    SetDisplayGroupActive(group.Index, true);
                }
                return true;
            }
        }

        /// <summary>Sets bezel compensation and each cell's offset (x, y a cell); false for an unknown group or a wrong count.</summary>
        public static bool SetDisplayGroupBezel(int index, bool enable, float[] offsets)
        {
            lock (Sync)
            {
                DisplayGroup group = DisplayGroups.Find(g => g.Index == index);
                if (group == null || (offsets != null && offsets.Length != 2 * group.Displays.Length))
                {
                    return false;
                }
                group.Bezel = enable;
                group.Offsets = offsets != null ? (float[])offsets.Clone() : GridOffsets(group);
                if (group.Active)
                {
                    SetDisplayGroupActive(group.Index, true);
                }
                return true;
            }
        }

        /// <summary>Maps the group's displays (all, or the first alone while off) from the desktop's origin, and its size.</summary>
        private static void LayOut(DisplayGroup group, int x, int y)
        {
            Mode common = CommonMode(group.Displays);
            for (int cell = 0; cell < (group.Active ? group.Displays.Length : 1); cell++)
            {
                Display display = FindDisplay(group.Displays[cell]);
                Mode mode = display.Modes.FindLast(m => m.Width == common.Width && m.Height == common.Height && m.ColourDepth == common.ColourDepth)
                    ?? display.Modes.FindLast(m => m.Width == common.Width && m.Height == common.Height);
                float cx = group.Bezel ? group.Offsets[2 * cell] : cell % group.Columns;
                float cy = group.Bezel ? group.Offsets[2 * cell + 1] : cell / group.Columns;
                display.Current = mode.Copy();
                display.Mapped = true;
                display.Target = group.Controller;
                display.Orientation = 0;
                display.X = x + (int)Math.Round(cx * common.Width);
                display.Y = y + (int)Math.Round(cy * common.Height);
            }
            group.Width = common.Width;
            group.Height = common.Height;
            foreach (Display display in DesktopDisplays(group.Controller))
            {
                group.Width = Math.Max(group.Width, display.X - x + common.Width);
                group.Height = Math.Max(group.Height, display.Y - y + common.Height);
            }
        }

        /// <summary>The active group the display shows a cell of, or null.</summary>
        public static DisplayGroup ActiveGroupOf(Display display)
        {
            lock (Sync)
            {
                return display.Mapped ? DisplayGroups.Find(g => g.Active && g.Controller == display.Target && Array.IndexOf(g.Displays, display.Index) >= 0) : null;
            }
        }
    }
}
