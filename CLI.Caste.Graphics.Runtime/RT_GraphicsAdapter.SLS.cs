using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    /// <summary>
    /// The adapter's display group (SLS map) through the display library: the group its desktop has (on or off, its grid,
    /// the displays in the cells, their bezel offsets and the modes it spans), a client's request for a new group, for
    /// switching it on or off, re-arranging it and its bezel compensation, and the groups its GPU's connected displays can
    /// form, which the caste keeps for every GPU (AllPossibleSLSMaps).
    /// </summary>
    public abstract partial class RT_GraphicsAdapter
    {
        /// <summary>The values of the adapter's display group features that the runtime writes.</summary>
        internal sealed class SLSValues
        {
            internal Secured<Usability, Value_Usability> Usability, CapsUsability;
            internal Secured<bool, Value_bool> Active, ActiveDefault, BezelEnable, BezelEnableDefault, ConvertToSLSSupported;
            internal Secured<int, Value_int> Index;
            internal Secured<SLSMapGridInfo, Value_SLSMapGridInfo> Grid, GridDefault;
            internal Secured<List<ModeInfo>, Value_SLSModeList> Modes, BezelModes;
            internal Secured<CompensationType, Value_CompensationType> Compensation;
            internal Secured<XY, Value_XY> View;
        }

        internal readonly SLSValues SLSMap_ = new SLSValues();

        /// <summary>Takes a client's display group requests; true when one differs from the adapter's.</summary>
        internal bool PutSLS(SGraphicsAdapter client)
        {
            SLSMapInfo_Feature mine = S.DisplaysManagerInfo.SLSMapInfo, theirs = client.DisplaysManagerInfo.SLSMapInfo;
            bool changed = false;
            if (mine.SLSMapActive.Requested != theirs.SLSMapActive.Requested)
            {
                mine.SLSMapActive.Requested = theirs.SLSMapActive.Requested;
                changed = true;
            }
            if (!mine.SLSMapGrid.Requested.Equals(theirs.SLSMapGrid.Requested))
            {
                mine.SLSMapGrid.Requested = new SLSMapGridInfo(theirs.SLSMapGrid.Requested);
                changed = true;
            }
            if (mine.BezelEnable.Requested != theirs.BezelEnable.Requested)
            {
                mine.BezelEnable.Requested = theirs.BezelEnable.Requested;
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Sends the requested display group to the card: a new group where the desktop has none, or another grid or other
        /// displays are asked for (switched on at once), else the displays into their new cells, the group on or off, and
        /// bezel compensation with each cell's offset. True when the card was asked for a change.
        /// </summary>
        internal bool ApplySLS()
        {
            SLSMapInfo_Feature info = S.DisplaysManagerInfo.SLSMapInfo;
            if (null == ADL.ADL.ADL_Display_SLSMapConfig_Get || !info.UnApplied())
            {
                return false;
            }
            SLSMapGridInfo requested = info.SLSMapGrid.Requested, current = info.SLSMapGrid.Current;
            int[] cells = Cells(requested), currentCells = Cells(current);
            int index = SLSMap_.Index.Value.Value;
            int status = ADL.ADL.ADL_OK;
            if (info.SLSMapActive.Requested && null != cells && (index < 0 || !requested.Grid.Equals(current.Grid) || null == currentCells || cells.Except(currentCells).Any()))
            {
                status = ADL.ADL.ADL_Display_SLSMapConfig_Create(Index, requested.Grid.X, requested.Grid.Y, cells, ref index);
                if (ADL.ADL.ADL_OK == status)
                {
                    status = ADL.ADL.ADL_Display_SLSMapConfig_SetState(Index, index, ADL.ADL.ADL_TRUE);
                }
            }
            else if (index >= 0)
            {
                if (null != cells && null != currentCells && !cells.SequenceEqual(currentCells))
                {
                    status = ADL.ADL.ADL_Display_SLSMapConfig_Rearrange(Index, index, cells);
                }
                if (info.SLSMapActive.Requested != SLSMap_.Active.Value.Value)
                {
                    status |= ADL.ADL.ADL_Display_SLSMapConfig_SetState(Index, index, info.SLSMapActive.Requested ? ADL.ADL.ADL_TRUE : ADL.ADL.ADL_FALSE);
                }
                float[] offsets = Offsets(requested);
                if (info.BezelEnable.Requested != SLSMap_.BezelEnable.Value.Value || (null != offsets && !offsets.SequenceEqual(Offsets(current) ?? new float[0])))
                {
                    status |= ADL.ADL.ADL_Display_BezelOffset_Set(Index, index, info.BezelEnable.Requested ? ADL.ADL.ADL_TRUE : ADL.ADL.ADL_FALSE, offsets);
                }
            }
            if (ADL.ADL.ADL_OK != status)
            {
                LogMessages.LogError("FAILED: display group (SLS) request of adapter " + Index + ": " + status);
            }
            return true;
        }

        /// <summary>
        /// Reads the desktop's display group from the card, and the groups its GPU's displays can form; the requests follow
        /// unless they are kept.
        /// </summary>
        internal void RefreshSLS(bool keepRequests)
        {
            if (null == ADL.ADL.ADL_Display_SLSMapConfig_Get)
            {
                return;
            }
            int index = -1, columns = 0, rows = 0, active = 0, bezel = 0, width = 0, height = 0, displayWidth = 0, displayHeight = 0;
            int[] displays = new int[0];
            float[] offsets = new float[0];
            if (ADL.ADL.ADL_OK != ADL.ADL.ADL_Display_SLSMapConfig_Get(Index, ref index, ref columns, ref rows, ref displays, ref active, ref bezel,
                ref offsets, ref width, ref height, ref displayWidth, ref displayHeight))
            {
                return;
            }
            SLSMap_.Usability.SetValue(new Usability(true));
            SLSMap_.CapsUsability.SetValue(new Usability(true));
            SLSMap_.ConvertToSLSSupported.SetValue(true);
            SLSMap_.Index.SetValue(index);
            SLSMap_.Active.SetValue(index >= 0 && ADL.ADL.ADL_TRUE == active);
            SLSMap_.BezelEnable.SetValue(index >= 0 && ADL.ADL.ADL_TRUE == bezel);
            SLSMap_.Compensation.SetValue(index >= 0 ? CompensationType.BezelCompensationN : CompensationType.None);
            SLSMap_.View.SetValue(new XY { X = displayWidth, Y = displayHeight });
            SLSMapGridInfo grid = new SLSMapGridInfo(true);
            // (the desktop's own map index, as its display maps number it)
            grid.SurfaceMapIndex = Math.Max(0, S.OSAdapterIndex - 1);
            grid.Grid = new XY { X = columns, Y = rows };
            for (int cell = 0; cell < displays.Length; cell++)
            {
                DisplayInfo display = AvailableDisplays.Find(d => d.DisplayIndex == displays[cell]);
                SLSDisplayIDInfo id = new SLSDisplayIDInfo();
                id.DisplayID = display.DisplayID;
                id.DisplayID.DisplayIndex = displays[cell];
                id.PositionInGrid = new XY { X = cell % columns, Y = cell / columns };
                id.BezelOffset = new XY_float { X = offsets[2 * cell], Y = offsets[2 * cell + 1] };
                grid.SLSDisplayIDList.Add(id);
            }
            if (grid.SLSDisplayIDList.Count > 0)
            {
                grid.PreferredDisplayID = grid.SLSDisplayIDList[0].DisplayID;
            }
            SLSMap_.Grid.SetValue(grid);
            // (the group's span without gaps, and with bezel compensation the desktop's size with them)
            ModeInfo span = new ModeInfo(Mode_Current.Value.Value);
            span.XRes = columns * displayWidth;
            span.YRes = rows * displayHeight;
            SLSMap_.Modes.SetValue(index >= 0 ? new List<ModeInfo> { span } : new List<ModeInfo>());
            ModeInfo bezelMode = new ModeInfo(span);
            bezelMode.XRes = width;
            bezelMode.YRes = height;
            SLSMap_.BezelModes.SetValue(index >= 0 && ADL.ADL.ADL_TRUE == bezel ? new List<ModeInfo> { bezelMode } : new List<ModeInfo>());
            // (a desktop across its group is shown in the manner of a display group, in the group's span, which it lists)
            MapInfo mapping = new MapInfo(Mapping_Current.Value.Value);
            if (SLSMap_.Active.Value.Value)
            {
                ModeList.RemoveAll(mode => mode.Equals(span, false));
                ModeList.Add(span);
                mapping.Manner = Mannerism.SLS;
                Mapping_Current.SetValue(mapping);
            }
            if (!keepRequests)
            {
                S.DisplaysManagerInfo.Mapping.Control.Requested = mapping;
                SLSMapInfo_Feature info = S.DisplaysManagerInfo.SLSMapInfo;
                info.SLSMapActive.Requested = SLSMap_.Active.Value.Value;
                info.SLSMapGrid.Requested = new SLSMapGridInfo(grid);
                info.BezelEnable.Requested = SLSMap_.BezelEnable.Value.Value;
            }
            RT_GraphicsCaste.SetPossibleSLSMaps(BDFInfo, PossibleSLSMaps());
        }

        /// <summary>The grids (columns x rows, up to four cells) that the GPU's connected displays can form, as the card says.</summary>
        private List<PossibleSLSMapInfo> PossibleSLSMaps()
        {
            List<DisplayInfo> connected = AvailableDisplays.FindAll(d => d.DisplayStatus);
            List<PossibleSLSMapInfo> maps = new List<PossibleSLSMapInfo>();
            for (int set = 1; set < 1 << connected.Count; set++)
            {
                List<DisplayInfo> displays = connected.Where((d, i) => 0 != (set & 1 << i)).ToList();
                for (int columns = 1; displays.Count >= 2 && displays.Count <= 4 && columns <= displays.Count; columns++)
                {
                    int valid = ADL.ADL.ADL_FALSE;
                    if (0 == displays.Count % columns && ADL.ADL.ADL_OK == ADL.ADL.ADL_Display_SLSMapConfig_Valid(Index, columns, displays.Count / columns,
                        displays.Select(d => d.DisplayIndex).ToArray(), ref valid) && ADL.ADL.ADL_TRUE == valid)
                    {
                        PossibleSLSMapInfo map = new PossibleSLSMapInfo();
                        map.Grid = new XY { X = columns, Y = displays.Count / columns };
                        map.DisplayIDList = displays.Select(d => d.DisplayID).ToList();
                        maps.Add(map);
                    }
                }
            }
            return maps;
        }

        /// <summary>The display of each cell, row by row, or null when a cell is empty, taken twice or outside the grid.</summary>
        private static int[] Cells(SLSMapGridInfo grid)
        {
            int[] cells = Enumerable.Repeat(-1, Math.Max(0, grid.Grid.X * grid.Grid.Y)).ToArray();
            foreach (SLSDisplayIDInfo id in grid.SLSDisplayIDList)
            {
                int cell = id.PositionInGrid.Y * grid.Grid.X + id.PositionInGrid.X;
                if (id.PositionInGrid.X < 0 || id.PositionInGrid.X >= grid.Grid.X || cell < 0 || cell >= cells.Length || -1 != cells[cell])
                {
                    return null;
                }
                cells[cell] = id.DisplayID.DisplayIndex;
            }
            return cells.Length > 0 && !cells.Contains(-1) ? cells : null;
        }

        /// <summary>Each cell's bezel offset (x, y), row by row, or null where the cells are not whole.</summary>
        private static float[] Offsets(SLSMapGridInfo grid)
        {
            if (null == Cells(grid))
            {
                return null;
            }
            float[] offsets = new float[2 * grid.SLSDisplayIDList.Count];
            foreach (SLSDisplayIDInfo id in grid.SLSDisplayIDList)
            {
                int cell = id.PositionInGrid.Y * grid.Grid.X + id.PositionInGrid.X;
                offsets[2 * cell] = id.BezelOffset.X;
                offsets[2 * cell + 1] = id.BezelOffset.Y;
            }
            return offsets;
        }
    }

    public abstract partial class RT_GraphicsCaste
    {
        private Secured<Usability, Value_Usability> UsabilityAllPossibleSLSMaps;
        private Secured<List<PossibleSLSMapInfoComb>, Value_PossibleSLSMapsData> PossibleSLSMaps_Current;
        private Secured<List<PossibleGridInfo>, Value_PossibleGridsPatternData> PossibleGridsPattern_Current;

        /// <summary>Keeps the display groups a GPU can form, in place of those it had.</summary>
        internal void SetPossibleSLSMaps(BDF bdf, List<PossibleSLSMapInfo> maps)
        {
            List<PossibleSLSMapInfoComb> all = new List<PossibleSLSMapInfoComb>(PossibleSLSMaps_Current.Value.Value);
            all.RemoveAll(comb => comb.BDFInfo.Equals(bdf));
            PossibleSLSMapInfoComb gpu = new PossibleSLSMapInfoComb();
            gpu.BDFInfo = bdf;
            gpu.PossibleSLSMapList = maps;
            all.Add(gpu);
            UsabilityAllPossibleSLSMaps.SetValue(new Usability(true));
            PossibleSLSMaps_Current.SetValue(all);
        }
    }
}
