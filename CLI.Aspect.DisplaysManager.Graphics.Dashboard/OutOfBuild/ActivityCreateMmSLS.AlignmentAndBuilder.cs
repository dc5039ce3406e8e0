/*
 * Implements the SLS builder's grid editing commands. They align mapped displays along a single
 * row or column, move the selected displays, set the cropping mode, and map, unmap, select and
 * place displays in the grid. The mapping, selection, offset and grid-size edits copy
 * SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested, change entries in
 * the copy and assign the copy back only when something changed. The *_Prepare methods make just
 * that edit and report whether it happened, so a caller can chain several and push once.
 * PutBuilderDataInRT stores the adapter through its IAdapter and, when asked, has IGraphicsCaste_
 * process the change as a fast update or a full change pass. UnmappedDisplays_ holds the displays
 * that UnMapUnusedDisplays_Prepare removes until ReMapUnusedDisplays restores them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Threading;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;


namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal sealed partial class ActivityCreateMmSLS : IDisplayManagerActivity, ISLSBuilderServices
    {
        /// <summary>
        /// Align Displays - Bottom-Right Corner
        /// </summary>
        /// <param name="param">Not used</param>
        private void AlignDisplays_Bottom_Right_Command_Execute(Object param)
        {
            // Lines up the far edges of the mapped displays in a one-row grid (bottoms) or a
            // one-column grid (right edges), and does nothing when there is no adapter.
            if (SGraphicsAdapter_ != null)
            {
                Dictionary<DisplayIDInfo, XY> newDisplayOffsets = new Dictionary<DisplayIDInfo, XY>();

                // Holds the smallest far edge found so far, with -1 meaning none yet. If the grid
                // is neither one row nor one column it stays -1, and the second pass leaves every
                // offset as it was.
                int slsOffset = -1;

                    {
                        SLSBuilderMapGridInfo slsMapGridInfo = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested;
                        // The first pass finds the common edge and the second moves each mapped
                        // display onto it, so both passes must see the same list.
                        foreach (SLSBuilderDisplayIDInfo displayIDInfo in slsMapGridInfo.SLSDisplayIDList)
                        {
                            if (displayIDInfo.DisplayMapped)
                            {
                                // In a one-row grid the far edge is ImageOffset.Y + DisplayMode.Y,
                                // and the smallest over the mapped displays is kept. Example:
                                // heights 1080 and 1200, both at Y 0, give bottoms 1080 and 1200,
                                // so slsOffset becomes 1080.
                                if ((1 == SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y) && ((-1 == slsOffset) || (slsOffset > (displayIDInfo.ImageOffset.Y + displayIDInfo.DisplayMode.Y))))
                                {
                                    slsOffset = displayIDInfo.ImageOffset.Y + displayIDInfo.DisplayMode.Y;
                                }
                                else if ((1 == SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X) && ((-1 == slsOffset) || (slsOffset > (displayIDInfo.ImageOffset.X + displayIDInfo.DisplayMode.X))))
                                {
                                    // In a one-column grid the same minimum search runs on the
                                    // right edge, ImageOffset.X + DisplayMode.X.
                                    slsOffset = displayIDInfo.ImageOffset.X + displayIDInfo.DisplayMode.X;
                                }
                            }
                        }
                    }


                    {
                        SLSBuilderMapGridInfo slsMapGridInfo = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested;
                        foreach (SLSBuilderDisplayIDInfo displayIDInfo in slsMapGridInfo.SLSDisplayIDList)
                        {
                            if (displayIDInfo.DisplayMapped)
                            {
                                XY newOffset = displayIDInfo.ImageOffset;
                                if (1 == SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y)
                                {
                                    // Places the display so its bottom lands on slsOffset. In the
                                    // example the 1080-high display stays at Y 0 and the 1200-high
                                    // one moves to 1080 - 1200 = -120.
                                    newOffset.Y = slsOffset - displayIDInfo.DisplayMode.Y;

                                }
                                else if (1 == SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X)
                                {
                                    // Same placement on the right edge for a one-column grid.
                                    newOffset.X = slsOffset - displayIDInfo.DisplayMode.X;

                                }
                                // Every mapped display gets an entry, changed or not, and unmapped
                                // displays are left out of the dictionary.
                                newDisplayOffsets[displayIDInfo.DisplayID] = newOffset;
                            }
                        }
                    }

                SetDisplayOffsets(new ReadOnlyDictionary<DisplayIDInfo, XY>(newDisplayOffsets));

            }
        }

        /// <summary>
        /// Align Displays - Center
        /// </summary>
        /// <param name="param">Not used</param>
        private void AlignDisplays_Center_Command_Execute(Object param)
        {
            if (SGraphicsAdapter_ != null)
            {
                Dictionary<DisplayIDInfo, XY> newDisplayOffsets = new Dictionary<DisplayIDInfo, XY>();

                // slsMode tracks the largest mode size along the single-line axis, with -1 meaning
                // none yet. slsCenter is that display's midpoint, which becomes the common centre
                // line.
                int slsCenter = 0;
                int slsMode = -1;

                    {
                        SLSBuilderMapGridInfo slsMapGridInfo = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested;
                        foreach (SLSBuilderDisplayIDInfo displayIDInfo in slsMapGridInfo.SLSDisplayIDList)
                        {
                            if (displayIDInfo.DisplayMapped)
                            {
                                // Example in a one-row grid: heights 1080 and 1440, both at Y 0.
                                // The 1440 display wins, so slsCenter is 0 + 720 = 720. On a tie
                                // the earlier display in the list is kept because the test is
                                // strictly less than.
                                if ((1 == SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y) && ((-1 == slsMode) || (slsMode < displayIDInfo.DisplayMode.Y)))
                                {
                                    slsMode = displayIDInfo.DisplayMode.Y;
                                    slsCenter = displayIDInfo.ImageOffset.Y + slsMode / 2;
                                }
                                else if ((1 == SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X) && ((-1 == slsMode) || (slsMode < displayIDInfo.DisplayMode.X)))
                                {
                                    slsMode = displayIDInfo.DisplayMode.X;
                                    // Same search on widths for a one-column grid.
                                    slsCenter = displayIDInfo.ImageOffset.X + slsMode / 2;
                                }
                            }
                        }
                    }


                    {
                        SLSBuilderMapGridInfo slsMapGridInfo = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested;
                        foreach (SLSBuilderDisplayIDInfo displayIDInfo in slsMapGridInfo.SLSDisplayIDList)
                        {
                            if (displayIDInfo.DisplayMapped)
                            {
                                XY newOffset = displayIDInfo.ImageOffset;
                                if (1 == SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y)
                                {
                                    // Centres each display on slsCenter. In the example the 1080
                                    // display moves to 720 - 540 = 180 and the 1440 display stays
                                    // at 0. Integer division drops the half pixel for odd sizes.
                                    newOffset.Y = slsCenter - displayIDInfo.DisplayMode.Y / 2;

                                }
                                else if (1 == SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X)
                                {
                                    // Same centring on X for a one-column grid.
                                    newOffset.X = slsCenter - displayIDInfo.DisplayMode.X / 2;

                                }
                                newDisplayOffsets[displayIDInfo.DisplayID] = newOffset;
                            }
                        }
                    }

                SetDisplayOffsets(new ReadOnlyDictionary<DisplayIDInfo, XY>(newDisplayOffsets));
            }
        }

        /// <summary>
        /// Handles a cell's selection toggle. Nothing happens unless param is a
        /// DBSurfaceAdvBuilderCellViewModel and both the adapter and scratchPad_ are set.
        /// </summary>
        private void OnAlignSelected(Object param)
        {
            DBSurfaceAdvBuilderCellViewModel targetCell = param as DBSurfaceAdvBuilderCellViewModel;
            if ((null != targetCell) && (null != SGraphicsAdapter_) && (null != scratchPad_))
            {
                // The cell's current IsDisplaySelected value is passed to scratchPad_, and then
                // the align direction buttons are refreshed.
                scratchPad_.SelectDisplay(targetCell.DisplayIDInfo, targetCell.IsDisplaySelected);
                RefreshAlignDirButtons();
            }
        }

        /// <summary>
        /// AlignOneDisplay_Command_Execute
        /// </summary>
        /// <param name="param">AlignOneDisplayOptions</param>
        private void AlignOneDisplay_Command_Execute(Object param)
        {
            // Nothing happens when param or scratchPad_ is null.
            if ((param != null) && (null != scratchPad_))
            {
                // The cast throws InvalidCastException if param is not an AlignOneDisplayOptions.
                AlignOneDisplayOptions command = (AlignOneDisplayOptions)param;
                // The four *More options ask scratchPad_ for the larger step, and the plain
                // options for the smaller one.
                bool moreDistance = ((AlignOneDisplayOptions.UpMore == command) ||
                                        (AlignOneDisplayOptions.DownMore == command) ||
                                        (AlignOneDisplayOptions.LeftMore == command) ||
                                        (AlignOneDisplayOptions.RightMore == command));
                // Up and UpMore map to North, Down and DownMore to South, and Left and LeftMore to
                // West. Every other option, including Right and RightMore, falls through to East.
                Direction Direction = (AlignOneDisplayOptions.UpMore== command) || (AlignOneDisplayOptions.Up == command) ? Direction.North :
                                            (AlignOneDisplayOptions.DownMore== command) || (AlignOneDisplayOptions.Down == command) ? Direction.South :
                                                (AlignOneDisplayOptions.LeftMore== command) || (AlignOneDisplayOptions.Left == command) ? Direction.West :
                                                    Direction.East;
                scratchPad_.MoveDisplays(Direction, moreDistance);
            }
        }

        /// <summary>
        /// Set Cropping Mode - Fill
        /// </summary>
        /// <param name="param">Not used</param>
        private void SetLayoutMode_Fill_Command_Execute(Object param)
        {
            // The three cropping commands differ only in the mode they pass to SetCroppingMode.
            SetCroppingMode(SLSILayoutCroppingModeEnum.CROPPINGMODE_FILL);
        }

        /// <summary>
        /// Set Cropping Mode - Fit
        /// </summary>
        /// <param name="param">Not used</param>
        private void SetLayoutMode_Fit_Command_Execute(Object param)
        {
            SetCroppingMode(SLSILayoutCroppingModeEnum.CROPPINGMODE_FIT);
        }

        /// <summary>
        /// Set Cropping Mode - Expand
        /// </summary>
        /// <param name="param">Not used</param>
        private void SetLayoutMode_Expand_Command_Execute(Object param)
        {
            SetCroppingMode(SLSILayoutCroppingModeEnum.CROPPINGMODE_EXPAND);
        }

        /// <summary>
        /// Put the Mapped Displays into the Grid - Prepare
        /// </summary>
        private bool PutDisplaysIntoGrid_Prepare()
        {
            // When BuilderDisplaysFitGrid reports that the displays already fit, nothing is
            // rearranged, and false tells the caller there is nothing to push.
            if (BuilderDisplaysFitGrid())
            {
                return false;
            }
            // SGraphicsAdapter_ must be non-null here because it is dereferenced without a check.
            int xGrid = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X;
            int yGrid = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y;
            // One arrange slot per grid cell, indexed [column, row].
            SLSBuilderArrangeData_ = new SLSArrangeDisplay[xGrid, yGrid];

            // The requested list is walked in order, and unmapped entries are skipped so they
            // never receive a cell.
            List<SLSBuilderDisplayIDInfo> unusedDisplays = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.SLSDisplayIDList;
            // ArrangeTL_ collects the smallest X and the smallest Y image offset among the placed
            // displays, with -1 as the not-yet-set marker.
            ArrangeTL_ = new XY();
            ArrangeTL_.X = -1;
            ArrangeTL_.Y = -1;

            int x = 0;
            int teamIDCount = 0;
            // Cells fill column by column. In a 2x2 grid the first four mapped displays go to
            // [0,0], [0,1], [1,0] and [1,1].
            for (int col = 0; col < xGrid; col++)
            {
                for (int row = 0; row < yGrid; row++)
                {
                    while ((x < unusedDisplays.Count) && ((false == unusedDisplays[x].DisplayMapped)))
                    {
                        x++;
                    }
                    // If there are too few mapped displays to fill every cell (for example three
                    // for a 2x2 grid), the partial arrangement is dropped and false is returned,
                    // so nothing is pushed.
                    if ((x >= unusedDisplays.Count) || (teamIDCount >= xGrid * yGrid))
                    {
                        SLSBuilderArrangeData_ = null;
                        //All done, nothing to arrange
                        return false;
                    }
                    if ((ArrangeTL_.X == -1) || (ArrangeTL_.X > unusedDisplays[x].ImageOffset.X))
                    {
                        ArrangeTL_.X = unusedDisplays[x].ImageOffset.X;
                    }
                    if ((ArrangeTL_.Y == -1) || (ArrangeTL_.Y > unusedDisplays[x].ImageOffset.Y))
                    {
                        ArrangeTL_.Y = unusedDisplays[x].ImageOffset.Y;
                    }
                    // Each slot wraps the display's entry and records its target cell as (col,
                    // row).
                    SLSBuilderArrangeData_[col, row] = new SLSArrangeDisplay(unusedDisplays[x]);
                    SLSBuilderArrangeData_[col, row].NewPositionInGrid.X = col;
                    SLSBuilderArrangeData_[col, row].NewPositionInGrid.Y = row;
                    x++;
                    teamIDCount++;
                }
            }

            // The arrange data is normalised and turned into the pending builder change only after
            // every cell is filled, and that step's result decides whether a push follows.
            NormalizeArrangeData();
            return SetArrangeData_Prepare();
        }

        /// <summary>
        /// Select All Displays - Prepare
        /// </summary>
        private bool SelectAllDisplays_Prepare()
        {
            // True when at least one display was newly selected. SelectAllDisplays uses it to
            // decide on a push.
            bool Updated = false;
            if (null != SGraphicsAdapter_)
            {
                SLSBuilderMapGridInfo slsMapGridInfo = new SLSBuilderMapGridInfo(true);
                    {
                        // The loop works on a copy of the requested grid, so the shared state is
                        // replaced in one assignment, and only when an entry changed.
                        slsMapGridInfo = new SLSBuilderMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested);
                        for (int i = 0; i < slsMapGridInfo.SLSDisplayIDList.Count; i++)
                        {
                            SLSBuilderDisplayIDInfo displayIDInfo = slsMapGridInfo.SLSDisplayIDList[i];
                            // Each unselected display becomes both selected and mapped. A display
                            // that is already selected keeps its current mapped flag.
                            if (false == displayIDInfo.DisplaySelected)
                            {
                                displayIDInfo.DisplaySelected = true;
                                displayIDInfo.DisplayMapped = true;
                                // The edited entry is written back into the copy's list by index.
                                slsMapGridInfo.SLSDisplayIDList[i] = displayIDInfo;
                                Updated = true;
                            }
                        }
                        if (Updated)
                        {
                            SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested = slsMapGridInfo;
                        }
                    }
            }
            return Updated;
        }

        /// <summary>
        /// Un-Map Unused Displays - Prepare
        /// </summary>
        private bool UnMapUnusedDisplays_Prepare()
        {
            bool Updated = false;
            if (null != SGraphicsAdapter_)
            {
                SLSBuilderMapGridInfo slsMapGridInfo = new SLSBuilderMapGridInfo(true);
                    {
                        slsMapGridInfo = new SLSBuilderMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested);
                        for (int i = 0; i < slsMapGridInfo.SLSDisplayIDList.Count; i++)
                        {
                            SLSBuilderDisplayIDInfo displayIDInfo = slsMapGridInfo.SLSDisplayIDList[i];
                            // Only displays that are mapped but not selected are unmapped, so
                            // selected displays stay in the grid.
                            if ((true == displayIDInfo.DisplayMapped) && (true != displayIDInfo.DisplaySelected))
                            {
                                displayIDInfo.DisplayMapped = false;
                                slsMapGridInfo.SLSDisplayIDList[i] = displayIDInfo;
                                Updated = true;
                                // UnmappedDisplays_ is created on first use and keeps growing
                                // across calls until ReMapUnusedDisplays sets it back to null.
                                if( UnmappedDisplays_ == null )
                                {
                                    UnmappedDisplays_ = new List<DisplayIDInfo>();
                                }
                                // The ID is recorded so ReMapUnusedDisplays can restore this
                                // display later.
                                UnmappedDisplays_.Add(displayIDInfo.DisplayID);
                            }
                        }
                        if (Updated)
                        {
                            SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested = slsMapGridInfo;
                        }
                    }
            }
            return Updated;
        }

        /// <summary>
        /// Set DisplayOffsets - Prepare
        /// </summary>
        /// <param name="displayOffsets">DisplayOffsets</param>
        public bool SetDisplayOffsets_Prepare(ReadOnlyDictionary<DisplayIDInfo, XY> displayOffsets)
        {
            bool Updated = false;
            // An empty dictionary, a null adapter or an empty display list returns false without
            // touching the state. A null dictionary throws only when the adapter is set, because
            // the adapter test runs first.
            if (null != SGraphicsAdapter_ && displayOffsets.Count > 0)
            {
                {
                    if (SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.SLSDisplayIDList.Count > 0)
                    {
                        SLSBuilderMapGridInfo slsMapGridInfo = new SLSBuilderMapGridInfo(true);
                        {
                            slsMapGridInfo = new SLSBuilderMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested);
                            for (int i = 0; i < slsMapGridInfo.SLSDisplayIDList.Count; i++)
                            {
                                SLSBuilderDisplayIDInfo displayIDInfo = slsMapGridInfo.SLSDisplayIDList[i];
                                // The lookup uses the display ID with its EDID set to null, so
                                // keys in displayOffsets are matched in that form.
                                DisplayIDInfo did = displayIDInfo.DisplayID;
                                did.EDID = null;
                                if (displayOffsets.ContainsKey(did))
                                {
                                    XY newOffsets = displayOffsets[did];
                                    // An offset equal to the current one counts as no change, so
                                    // passing in the present layout returns false.
                                    if (false == displayIDInfo.ImageOffset.Equals(newOffsets))
                                    {
                                        displayIDInfo.ImageOffset = newOffsets;
                                        slsMapGridInfo.SLSDisplayIDList[i] = displayIDInfo;
                                        Updated = true;
                                    }
                                }
                            }
                            if (Updated)
                            {
                                SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested = slsMapGridInfo;
                            }
                        }
                    }
                }
            }
            return Updated;
        }

        /// <summary>
        /// Set New Display Locations - Prepare
        /// </summary>
        /// <param name="displayGridLocations"></param>
        private bool SetDisplaysGridLocations_Prepare(ReadOnlyDictionary<DisplayIDInfo, XY> displayGridLocations)
        {
            bool Updated = false;
            // Same pattern as SetDisplayOffsets_Prepare but for PositionInGrid. Here the key is
            // the display ID as stored, with its EDID left in place.
            if (null != SGraphicsAdapter_ && displayGridLocations.Count > 0)
            {
                {
                    if (SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.SLSDisplayIDList.Count > 0)
                    {
                        SLSBuilderMapGridInfo slsMapGridInfo = new SLSBuilderMapGridInfo(true);
                        {
                            slsMapGridInfo = new SLSBuilderMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested);
                            for (int i = 0; i < slsMapGridInfo.SLSDisplayIDList.Count; i++)
                            {
                                SLSBuilderDisplayIDInfo displayIDInfo = slsMapGridInfo.SLSDisplayIDList[i];
                                if (displayGridLocations.ContainsKey(displayIDInfo.DisplayID))
                                {
                                    XY newcell = displayGridLocations[displayIDInfo.DisplayID];
                                    if (false == displayIDInfo.PositionInGrid.Equals(newcell))
                                    {
                                        displayIDInfo.PositionInGrid = newcell;
                                        slsMapGridInfo.SLSDisplayIDList[i] = displayIDInfo;
                                        Updated = true;
                                    }
                                }
                            }
                            if (Updated)
                            {
                                SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested = slsMapGridInfo;
                            }
                        }
                    }
                }
            }
            return Updated;
        }

        /// <summary>
        /// PutBuilderDataInRT
        /// </summary>
        /// <param name="processBuilder">ProcessBuilder</param>
        private void PutBuilderDataInRT(bool processBuilder)
        {
            // Shortcut for a full change pass rather than a fast update.
            PutBuilderDataInRT(processBuilder, false);
        }

        /// <summary>
        /// PutBuilderDataInRT
        /// </summary>
        /// <param name="processBuilder">ProcessBuilder</param>
        /// <param name="fastUpdate">FastUpdate</param>
        private void PutBuilderDataInRT(bool processBuilder, bool fastUpdate)
        {
            // Does nothing unless both SGraphicsAdapter_ and IGraphicsCaste_ are set.
            if ((null != SGraphicsAdapter_) && (null != IGraphicsCaste_))
            {
                // The adapter, carrying the edited Requested grid, is stored first. The builder is
                // processed only when processBuilder is true, so false just saves the state.
                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                if (processBuilder)
                {
                    if (fastUpdate)
                    {
                        // The fast update is requested by SetDisplaySelections. Every other caller
                        // here asks for the full SLS_BUILDER_PROCESS_CHANGES pass.
                        IGraphicsCaste_.ProcoessSLSBuilder(SGraphicsAdapter_.Index, SLSBUILDEROPERATIONCODE.SLS_FAST_UPDATE);
                    }
                    else
                    {
                        IGraphicsCaste_.ProcoessSLSBuilder(SGraphicsAdapter_.Index, SLSBUILDEROPERATIONCODE.SLS_BUILDER_PROCESS_CHANGES);
                    }
                }
            }
        }

        /// <summary>
        /// Set New SLS Grid
        /// </summary>
        /// <param name="newGrid">new SLS grid size</param>
        private void SetSLSGrid(XY newGrid)
        {
            if (null != SGraphicsAdapter_)
            {
                SLSBuilderMapGridInfo slsMapGridInfo = new SLSBuilderMapGridInfo(true);
                    {
                        slsMapGridInfo = new SLSBuilderMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested);
                        // Setting the current size again changes nothing. A new size is stored and
                        // put without processing the builder.
                        if (false == slsMapGridInfo.Grid.Equals(newGrid))
                        {
                            slsMapGridInfo.Grid = newGrid;
                            SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested = slsMapGridInfo;
                            PutBuilderDataInRT(false);
                        }
                    }
            }
        }

        /// <summary>
        /// Set Display Selections
        /// </summary>
        /// <param name="displaySelections">DisplaySelections</param>
        private void SetDisplaySelections(ReadOnlyDictionary<DisplayIDInfo, bool> displaySelections)
        {
            // An empty dictionary, a null adapter or an empty display list leaves everything
            // unchanged and pushes nothing.
            if (null != SGraphicsAdapter_ && displaySelections.Count > 0)
            {
                {
                    if (SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.SLSDisplayIDList.Count > 0)
                    {
                        bool Updated = false;
                        SLSBuilderMapGridInfo slsMapGridInfo = new SLSBuilderMapGridInfo(true);
                        {
                            slsMapGridInfo = new SLSBuilderMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested);
                            for (int i = 0; i < slsMapGridInfo.SLSDisplayIDList.Count; i++)
                            {
                                SLSBuilderDisplayIDInfo displayIDInfo = slsMapGridInfo.SLSDisplayIDList[i];
                                DisplayIDInfo did = displayIDInfo.DisplayID;
                                did.EDID = null;

                                // Uses the same EDID-cleared lookup as SetDisplayOffsets_Prepare.
                                if (displaySelections.ContainsKey(did))
                                {
                                    bool NewDisplaySelections = displaySelections[did];
                                    // Only the first display whose selection differs is changed,
                                    // because the break below stops the loop. Other differing
                                    // entries in displaySelections are ignored by this call.
                                    if (displayIDInfo.DisplaySelected != NewDisplaySelections)
                                    {
                                        displayIDInfo.DisplaySelected = NewDisplaySelections;
                                        if (displayIDInfo.DisplaySelected && (false == displayIDInfo.DisplayMapped))
                                        {
                                            // allow selection to map a display removed from the grid
                                            displayIDInfo.DisplayMapped = true;
                                            // A display mapped this way gets (-1, -1) for both its
                                            // mode and its offset, the same values
                                            // ReMapUnusedDisplays assigns.
                                            XY zeroOffset = new XY();
                                            zeroOffset.X = -1;
                                            zeroOffset.Y = -1;
                                            displayIDInfo.DisplayMode = zeroOffset;
                                            displayIDInfo.ImageOffset = zeroOffset;
                                        }
                                        slsMapGridInfo.SLSDisplayIDList[i] = displayIDInfo;
                                        Updated = true;
                                        break;
                                    }
                                }
                            }
                            if (Updated)
                            {
                                SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested = slsMapGridInfo;
                                // Pushed as a fast update rather than a full change pass.
                                PutBuilderDataInRT(true, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Put the Mapped Displays into the Grid
        /// </summary>
        private void PutDisplaysIntoGrid()
        {
            // Pushes only when the prepare step built an arrangement.
            if (PutDisplaysIntoGrid_Prepare())
            {
                PutBuilderDataInRT(true);
            }
        }

        /// <summary>
        /// Select All Displays
        /// </summary>
        private void SelectAllDisplays()
        {
            bool selectedAllCards = SelectAllDisplays_Prepare();
            // Selection runs first so that displays it newly maps are included when the grid is
            // filled. Both steps run before the test, and one push covers both edits.
            bool selectedAllDisplays = PutDisplaysIntoGrid_Prepare();
            if (selectedAllCards | selectedAllDisplays)
            {
                PutBuilderDataInRT(true);
            }
        }

        /// <summary>
        /// Un-Map Unused Displays 
        /// </summary>
        private void UnMapUnusedDisplays()
        {
            bool unMappedSomeDisplays = UnMapUnusedDisplays_Prepare();
            // Unmapping runs first so the removed displays are left out of the grid fill that
            // follows. One push covers both edits.
            bool putDisplaysIntoGrid = PutDisplaysIntoGrid_Prepare();
            if (unMappedSomeDisplays | putDisplaysIntoGrid)
            {
                PutBuilderDataInRT(true);
            }
        }
        
        /// <summary>
        /// Restores the displays recorded by UnMapUnusedDisplays_Prepare. It does nothing when
        /// there is no record.
        /// </summary>
        private void ReMapUnusedDisplays()
        {
            if( UnmappedDisplays_ != null )
            {
                if (null != SGraphicsAdapter_)
                {
                    bool addedDisplays = false;
                    SLSBuilderMapGridInfo slsMapGridInfo = new SLSBuilderMapGridInfo(true);
                    {
                        slsMapGridInfo = new SLSBuilderMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested);
                        for (int i = 0; i < slsMapGridInfo.SLSDisplayIDList.Count; i++)
                        {
                            SLSBuilderDisplayIDInfo displayIDInfo = slsMapGridInfo.SLSDisplayIDList[i];
                            // Only displays that are still unmapped and listed in
                            // UnmappedDisplays_ are touched. Contains matches them by
                            // DisplayIDInfo equality.
                            if ((false == displayIDInfo.DisplayMapped) && (UnmappedDisplays_.Contains(displayIDInfo.DisplayID)))
                            {
                                displayIDInfo.DisplayMapped = true;
                                XY zeroOffset = new XY();
                                zeroOffset.X = -1;
                                zeroOffset.Y = -1;
                                // Uses the same (-1, -1) mode and offset that SetDisplaySelections
                                // gives a display it maps.
                                displayIDInfo.DisplayMode = zeroOffset;
                                displayIDInfo.ImageOffset = zeroOffset;
                                slsMapGridInfo.SLSDisplayIDList[i] = displayIDInfo;
                                addedDisplays = true;
                            }
                        }
                        if (addedDisplays)
                        {
                            SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested = slsMapGridInfo;
                            // Nothing is pushed when no recorded display needed remapping.
                            PutBuilderDataInRT(true);
                        }
                    }
                }
                // The record is cleared even when the adapter is null or nothing was remapped, so
                // a later call does nothing until displays are unmapped again.
                UnmappedDisplays_ = null;
            }
        }
    }
}
