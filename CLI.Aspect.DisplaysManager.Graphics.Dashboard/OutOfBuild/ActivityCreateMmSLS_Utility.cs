/*
 * Supports the SLS creation activity: it counts GPU cousin groups, picks the graphics adapter the
 * activity works on, checks and lays out a grid of displays, builds the cell view models for the
 * rotation, arrangement and alignment pages, and switches between the error, result and freeze
 * pages. The methods share the activity's fields, mainly SGraphicsAdapter_,
 * SLSBuilderArrangeData_, CurrentModel_ and the cached page models. RefreshAdapter fills
 * SGraphicsAdapter_, which BuilderDisplaysFitGrid and UpdateSLSBuilderDisplayCollection then read.
 * SetArrangeData_Prepare sets SLSBuilderArrangeData_ to null, so the arrange helpers that read it
 * must run before it.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal sealed partial class ActivityCreateMmSLS : IDisplayManagerActivity, ISLSBuilderServices
    {
        #region Private methods

        /// <summary>
        /// Gets the number of active GPUs
        /// Resets GPU Adapter Indexes
        /// Resets GPU Cousin of index.
        /// </summary>
        /// <param name="iGraphicsCaste"></param>
        /// <param name="GPUAdapterIndexes">Reference to GPU Adapter indexes</param>
        /// <param name="GPUCousin">Passing NULL populates a non-NULL list of GPU cousins for the input GPU adapter index</param>
        /// <returns>Number of active GPUs</returns>
        static private int GetNumberOfActiveGPUs(IGraphicsCaste iGraphicsCaste, out List<int> GPUAdapterIndexes, out Dictionary<int, List<int>> GPUCousin)
        {
            int NumAdapters = 0;
            // Both out collections are created before the try block, so a caller gets empty
            // collections rather than unassigned ones when the first call into iGraphicsCaste
            // throws.
            GPUCousin = new Dictionary<int, List<int>>();
            GPUAdapterIndexes = new List<int>();

            try
            {
                // Required collections to keep track of cousins
                Dictionary<int, int> Adapter_Memo = new Dictionary<int, int>();

                SAdapter[] AdaptersArray = iGraphicsCaste.GetSAdapters();
                foreach (SAdapter SA in AdaptersArray)
                {
                    // Adapter_Memo only marks indexes already handled as part of a cousin group;
                    // the stored value is never read. Because every member of a group is marked,
                    // each group is counted once, no matter how many of its adapters appear in
                    // AdaptersArray.
                    if (!Adapter_Memo.ContainsKey(SA.Index))
                    {
                        List<int> Cousins = new List<int>();
                        iGraphicsCaste.GetAllCousins(SA.Index, out Cousins);

                        List<int> EnabledCousins = new List<int>();
                        iGraphicsCaste.GetEnabledCousins(SA.Index, out EnabledCousins);
                        // An active adapter adds itself to its own enabled-cousin list. If
                        // GetEnabledCousins yields null, that null is what later gets stored for
                        // the group in GPUCousin.
                        if (EnabledCousins != null && SA.Active)
                        {
                            EnabledCousins.Add(SA.Index);
                        }

                        // An adapter with a null or empty cousin list is neither marked nor
                        // counted, so an adapter standing alone adds nothing to NumAdapters.
                        if (Cousins != null && Cousins.Count > 0)
                        {
                            // The adapter is added to its own cousin list so that the marking loop
                            // and the search for an active member cover the whole group.
                            Cousins.Add(SA.Index);

                            // Store adapter cousins in Dictionary
                            int FirstActiveIndexOfCousinGroup = -1;
                            // The group's representative is the first member, in cousin-list
                            // order, that resolves to an active SGraphicsAdapter. Example: adapter
                            // 0 is inactive and has cousin 1, which is active. The list is [1, 0],
                            // so index 1 represents the group, and adapter 1 is skipped later
                            // because it is already marked.
                            foreach (int Index in Cousins)
                            {
                                Adapter_Memo[Index] = 0;
                                if (-1 == FirstActiveIndexOfCousinGroup)
                                {
                                    SGraphicsAdapter SGA = iGraphicsCaste.GetSAdapter(Index) as SGraphicsAdapter;
                                    if (SGA != null && SGA.Active)
                                    {
                                        FirstActiveIndexOfCousinGroup = SGA.Index;
                                    }
                                }
                            }

                            // A group with no active member is marked as handled but adds no index
                            // and no count. Note that the GPUCousin entry is keyed by the
                            // representative but holds the enabled cousins of the adapter that was
                            // first met.
                            if (-1 != FirstActiveIndexOfCousinGroup)
                            {
                                GPUAdapterIndexes.Add(FirstActiveIndexOfCousinGroup);
                                GPUCousin[FirstActiveIndexOfCousinGroup] = EnabledCousins;
                                ++NumAdapters;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is only logged. The count and the collections gathered before the
                // failure are still returned.
                LogMessages.Exception(e);
            }
            return NumAdapters;
        }

        /// <summary>
        /// Counts the active adapters whose map the context reports as SLS-capable; an empty
        /// adapter list gives 0.
        /// </summary>
        private int NumOfSLSCapableAdapters()
        {
            int RetVal = 0;
            // Get ACTIVE & EXTENDED Adapters with > 1 display that are SLS-capable
            ReadOnlyCollection<SGraphicsAdapter> adapters = IDisplayManagerCCAAContext_.GetActiveAdapters();
            foreach (SGraphicsAdapter adapter in adapters)
            {
                if (IDisplayManagerCCAAContext_.IsTheMapSLSCapable(adapter))
                {
                    ++RetVal;
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Re-picks SGraphicsAdapter_ from the current active adapters. The first rule that matches
        /// wins: on the result page with a non-negative new map index, the adapter whose current
        /// map index equals it; otherwise the first adapter whose current builder grid has a
        /// positive column count; otherwise the adapter with the same Index as the previous
        /// selection.
        /// </summary>
        private void RefreshAdapter(SGraphicsCaste sGraphicsCaste)
        {
            // The method does nothing unless an adapter is already selected. After
            // CreateFreezeSLSPage clears SGraphicsAdapter_, calls here have no effect until
            // something selects an adapter again.
            if (null != SGraphicsAdapter_
                && null != IDisplayManagerCCAAContext_)
            {
                bool AdapterSelected = false;

                ReadOnlyCollection<SGraphicsAdapter> Adapters = IDisplayManagerCCAAContext_.GetActiveAdapters();
                SGraphicsAdapter SameAdapterDifferentMap = null;

                // newSLSMapIndex_ is stored as a field here even when the lookup below finds no
                // adapter.
                newSLSMapIndex_ = sGraphicsCaste.NewSLSMapIndexInfoIndex.Control.Current.NewSLSMapIndex;
                bool ConfigurePageNewMap = ActivityState.Equals(CreateMMSlsSMStates.OnResultPage) && 0 <= newSLSMapIndex_;
                SGraphicsAdapter NewMapAdapter = ConfigurePageNewMap
                    ? Adapters.FirstOrDefault(a => a.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex.Current.Equals(newSLSMapIndex_))
                    : null;
                foreach (SGraphicsAdapter adapter in Adapters)
                {
                    // NewMapAdapter is looked up once, before the loop. If no adapter carries the
                    // new map index, each adapter falls through to the grid-column test instead.
                    if (ConfigurePageNewMap)
                    {   // The user has selected a new map specifically and has been sent to the configure page
                        if (null != NewMapAdapter)
                        {
                            SGraphicsAdapter_ = NewMapAdapter;
                            AdapterSelected = true;
                            break;
                        }
                    }

                    if (0 < adapter.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Current.Grid.X)
                    {
                        SGraphicsAdapter_ = adapter;
                        AdapterSelected = true;
                        break;
                    }
                    else if (null == SameAdapterDifferentMap)
                    {
                        // Only the first adapter whose Index matches the previous selection is
                        // kept as the fallback.
                        if (adapter.Index == SGraphicsAdapter_.Index)
                        {
                            SameAdapterDifferentMap = adapter;
                        }
                    }
                }

                // With no positive match, the selection becomes the same-index fallback, which may
                // be null.
                if (!AdapterSelected)
                {
                    SGraphicsAdapter_ = SameAdapterDifferentMap;
                }

                // This replaces even a same-index fallback found above: when desktops are not
                // reported as not-yet-disabled and exactly one adapter is active, that adapter is
                // used.
                if (!AdapterSelected && !DesktopsNotYetDisabled() && Adapters.Count == 1)
                {
                    SGraphicsAdapter_ = Adapters[0];  // Happens in Exclude-Mirror Mode
                }

                if (null == SGraphicsAdapter_)
                {
                    LogMessages.LogError(" *** NULL adapter ***");
                }
            }
        }

        /// <summary>
        /// Returns false as soon as any cell of the arrange grid is empty or holds a display with
        /// no grid column (X == -1). If there is no arrange data, it returns true. The foreach
        /// visits every element of the two-dimensional array.
        /// </summary>
        private bool Arrange_CanContinue()
        {
            bool Retval = true;

            if (null != SLSBuilderArrangeData_)
            {
                foreach (SLSArrangeDisplay SLSAD in SLSBuilderArrangeData_)
                {
                    if (null == SLSAD
                        || SLSAD.NewPositionInGrid.X == -1)
                    {
                        Retval = false;
                        break;
                    }
                }
            }
            return Retval;
        }

        /// <summary>
        /// Recomputes each display's pixel offset so the displays tile edge to edge from
        /// ArrangeTL_. X adds up the widths of the earlier columns in the same row, and Y adds up
        /// the heights of the earlier rows in the same column. Example: ArrangeTL_ is (0,0) and the
        /// modes are 1920 wide, so the columns in a row get X = 0, 1920 and 3840.
        /// </summary>
        private void NormalizeArrangeData()
        {
            if (null != SLSBuilderArrangeData_)
            {
                // Dimension 0 is the column index. Columns run in the outer loop and rows in the
                // inner loop, so the left and upper neighbours are already updated when a cell
                // reads them. Each cell is dereferenced, so every cell must be non-null, which is
                // the condition Arrange_CanContinue tests.
                for (int colIndex = 0; colIndex < SLSBuilderArrangeData_.GetLength(0); ++colIndex)
                {
                    for (int rowIndex = 0; rowIndex < SLSBuilderArrangeData_.GetLength(1); ++rowIndex)
                    {
                        SLSBuilderArrangeData_[colIndex, rowIndex].NewImageOffset.X = (0 == colIndex) ? ArrangeTL_.X
                            : SLSBuilderArrangeData_[colIndex - 1, rowIndex].NewImageOffset.X + SLSBuilderArrangeData_[colIndex - 1, rowIndex].DisplayMode.X;
                        SLSBuilderArrangeData_[colIndex, rowIndex].NewImageOffset.Y = (0 == rowIndex) ? ArrangeTL_.Y
                            : SLSBuilderArrangeData_[colIndex, rowIndex - 1].NewImageOffset.Y + SLSBuilderArrangeData_[colIndex, rowIndex - 1].DisplayMode.Y;
                    }
                }
            }
        }

        /// <summary>
        /// Collects only the displays whose new offset or new grid position differs from the
        /// current one, into two maps keyed by display ID. It hands each map to its prepare method
        /// and returns true if either one reports a change.
        /// </summary>
        private bool SetArrangeData_Prepare()
        {
            bool RetVal = false;
            if (null != SLSBuilderArrangeData_)
            {
                Dictionary<DisplayIDInfo, XY> NewImageOffsetFilter = new Dictionary<DisplayIDInfo, XY>();
                Dictionary<DisplayIDInfo, XY> PositionInGridFilter = new Dictionary<DisplayIDInfo, XY>();

                // Determine changes
                foreach (SLSArrangeDisplay SLSAD in SLSBuilderArrangeData_)
                {
                    if (!SLSAD.NewImageOffset.Equals(SLSAD.ImageOffset))
                    {
                        NewImageOffsetFilter[SLSAD.DisplayID] = SLSAD.NewImageOffset;
                    }
                    if (!SLSAD.NewPositionInGrid.Equals(SLSAD.PositionInGrid))
                    {
                        PositionInGridFilter[SLSAD.DisplayID] = SLSAD.NewPositionInGrid;
                    }
                }

                // Apply changes
                bool SetOffsetsOutcome = SetDisplayOffsets_Prepare(new ReadOnlyDictionary<DisplayIDInfo, XY>(NewImageOffsetFilter));
                // Both prepare calls run before their results are combined, so offsets and grid
                // locations are both applied even when the first one already reports a change.
                bool SetGridLocationsOutcome = SetDisplaysGridLocations_Prepare(new ReadOnlyDictionary<DisplayIDInfo, XY>(PositionInGridFilter));

                // If one or the other is true, it counts.  Both being false indicates no change.
                RetVal = SetOffsetsOutcome || SetGridLocationsOutcome;

                // Consume data
                SLSBuilderArrangeData_ = null;
            }
            // The arrange data has been cleared even when nothing changed, so any later arrange
            // helper finds SLSBuilderArrangeData_ null.
            return RetVal;
        }

        /// <summary>
        /// Builder data is only pushed through PutBuilderDataInRT when the prepare step reports a
        /// real change in offsets or grid positions.
        /// </summary>
        private void SetArrangeData()
        {
            if (SetArrangeData_Prepare())
            {
                PutBuilderDataInRT(true);
            }
        }

        /// <summary>
        /// True only for a non-null adapter that is active, supports only one SLS, has an active
        /// SLS map and has a map index of 0 or more.
        /// </summary>
        private bool IsEnabledSLSDesktop(SGraphicsAdapter adapter)
        {
            return null != adapter
                && adapter.DisplaysManagerInfo.Active.Control.Current
                && adapter.DisplaysManagerInfo.AdapterSupportOnly1SLS.Control.Current
                && adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current
                && !(adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex.Current < 0);
        }

        /// <summary>
        /// Places each mapped display with an in-range requested position into a Gridx by Gridy
        /// array. The result is true only if every cell is filled and every pair of neighbouring
        /// displays is no more than 1 pixel apart horizontally and vertically. A grid with zero
        /// columns or rows passes, because both the count and the cell total are 0.
        /// </summary>
        private bool BuilderDisplaysFitGrid()
        {
            bool RetVal= false;
            // Calculate cell lengths & widths & build a grid (+ track the number of cells filled)
            if (null != SGraphicsAdapter_)
            {
                List<SLSBuilderDisplayIDInfo> SLSDisplayIDList = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.SLSDisplayIDList;
                int Gridx = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X;
                int Gridy = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y;

                // An occupied cell is recognized by a non-zero mode width.
                SLSBuilderDisplayIDInfo[,] EdGrid = new SLSBuilderDisplayIDInfo[Gridx, Gridy];
                int CurrentFillCoverage = 0;

                foreach (SLSBuilderDisplayIDInfo SLSDID in SLSDisplayIDList)
                {
                    if (SLSDID.DisplayMapped)
                    {
                        int Colid = SLSDID.PositionInGrid.X;
                        int Rowid = SLSDID.PositionInGrid.Y;
                        if (Colid >= 0 && Colid < Gridx
                                && Rowid >= 0 && Rowid < Gridy)
                        {
                            // On a collision the loop stops placing displays, so the fill count
                            // reflects only the displays placed before it.
                            if (EdGrid[Colid, Rowid].DisplayMode.X != 0)
                            {
                                // Error!  Grid location already contains a mapped display.  // Either a double mapping OR XY change
                                break;
                            }
                            EdGrid[Colid, Rowid] = SLSDID;
                            ++CurrentFillCoverage;
                            continue;
                        }
                    }
                }
                if (CurrentFillCoverage == Gridx * Gridy)
                {
                    RetVal = true; // Count what we have found.  (False model SLS is acceptable)
                    // Test Tiling (also if the displays are only a pixel width or so apart, they are assumed to be directly up against each other)
                    foreach (int Row in Enumerable.Range(0, Gridy))
                    {
                        foreach (int Col in Enumerable.Range(0, Gridx))
                        {
                            SLSBuilderDisplayIDInfo CurrentGridPosition = EdGrid[Col, Row];
                            if (Col > 0)
                            {
                                SLSBuilderDisplayIDInfo PrevGridPosition = EdGrid[ Col - 1, Row];
                                // Gap = current left edge minus the neighbour's right edge.
                                // Example: the neighbour is at X 0 and 1920 wide, so a current X
                                // of 1921 gives a gap of 1 and passes, while 1922 gives 2 and
                                // fails. Overlaps give negative gaps and pass.
                                if (CurrentGridPosition.ImageOffset.X - PrevGridPosition.ImageOffset.X - PrevGridPosition.DisplayMode.X > 1)
                                {   // LHS is not connected to the RHS in the desired grid
                                    RetVal = false;
                                    break;
                                }
                            }
                            // This mirrors the left-neighbour test, seen from the cell on the
                            // left. The row tests below do the same vertically, using
                            // DisplayMode.Y as the height.
                            if (Col < Gridx - 1)
                            {
                                SLSBuilderDisplayIDInfo PrevGridPosition = EdGrid[ Col + 1, Row];
                                if (PrevGridPosition.ImageOffset.X - CurrentGridPosition.ImageOffset.X - CurrentGridPosition.DisplayMode.X > 1)
                                {   // RHS is not connected to the LHS in the desired grid
                                    RetVal = false;
                                    break;
                                }
                            }
                            if (Row > 0)
                            {
                                SLSBuilderDisplayIDInfo PrevGridPosition = EdGrid[Col, Row - 1];
                                if (CurrentGridPosition.ImageOffset.Y - PrevGridPosition.ImageOffset.Y - PrevGridPosition.DisplayMode.Y > 1)
                                {   // Top is not connected to the Bottom in the desired grid
                                    RetVal = false;
                                    break;
                                }
                            }
                            if (Row < Gridy - 1)
                            {
                                SLSBuilderDisplayIDInfo PrevGridPosition = EdGrid[Col, Row + 1];
                                if (PrevGridPosition.ImageOffset.Y - CurrentGridPosition.ImageOffset.Y - CurrentGridPosition.DisplayMode.Y > 1)
                                {   // Bottom is not connected to the Top in the desired grid
                                    RetVal = false;
                                    break;
                                }
                            }
                        }
                        // The inner break only leaves the column loop, so a failure has to be
                        // checked again here to stop the row loop.
                        if (!RetVal)
                        {
                            break;
                        }
                    }
                }
            }
            return RetVal;
        }

        /// <summary>
        /// At 90 or 270 degrees the resolution's X and Y are swapped. Example: a 1920x1080 mode
        /// rotated 90 gives a rectangle 1080 wide and 1920 tall at the mode's XPos, YPos.
        /// </summary>
        private Rect GetCurrentModeRectangle(SGraphicsAdapter adapter)
        {
            Angle Angle = adapter.DisplaysManagerInfo.Mode.Control.Current.Orientation;
            int width = (Angle.Equals(Angle.ANGLE270) || Angle.Equals(Angle.ANGLE90))
                            ? adapter.DisplaysManagerInfo.Mode.Control.Current.YRes
                            : adapter.DisplaysManagerInfo.Mode.Control.Current.XRes;
            int height = (Angle.Equals(Angle.ANGLE270) || Angle.Equals(Angle.ANGLE90))
                            ? adapter.DisplaysManagerInfo.Mode.Control.Current.XRes
                            : adapter.DisplaysManagerInfo.Mode.Control.Current.YRes;
            return new Rect(adapter.DisplaysManagerInfo.Mode.Control.Current.XPos, adapter.DisplaysManagerInfo.Mode.Control.Current.YPos, width, height);
        }

        /// <summary>
        /// Picks the builder view model and selection handler for the page's mode. It then builds
        /// one cell per mapped display that has a positive size, laid out inside the bounding box
        /// of all such displays. Nothing is changed for an unknown mode or when
        /// BuilderDisplaysFitGrid fails.
        /// </summary>
        private void UpdateSLSBuilderDisplayCollection(SurfaceAdvBuilderMode surfaceMode)
        {
            DB_ViewModelMMSLS_SurfaceBuilder surfaceBuilder = null;
            Action<object> SurfaceBuilder_DisplaySelectionPageMethod = null;
            switch (surfaceMode)
            {
                case SurfaceAdvBuilderMode.Rotation:
                    surfaceBuilder = Model4_RotateDisplays_.SurfaceBuilderVM;
                    SurfaceBuilder_DisplaySelectionPageMethod = OnRotationSelected;
                    break;
                case SurfaceAdvBuilderMode.Arrangement:
                    surfaceBuilder = Model5_ArrangeDisplays_.SurfaceBuilderVM;
                    SurfaceBuilder_DisplaySelectionPageMethod = OnArrangerSelected;
                    break;
                case SurfaceAdvBuilderMode.Alignment:
                    surfaceBuilder = Model6_AlignDisplays_.SurfaceBuilderVM;
                    SurfaceBuilder_DisplaySelectionPageMethod = OnAlignSelected;
                    break;
                default:
                    break;
            }

            if (null != surfaceBuilder
                && BuilderDisplaysFitGrid())
            {
                DB_ViewModelMMSLS_SurfaceForBuilder surfaceVM = new DB_ViewModelMMSLS_SurfaceForBuilder();
                surfaceVM.Adapter = SGraphicsAdapter_;

                List<SLSBuilderDisplayIDInfo> SLSDisplayIDList = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.SLSDisplayIDList;
                ObservableCollection<DBSurfaceAdvBuilderCellViewModel> cellCollection = new ObservableCollection<DBSurfaceAdvBuilderCellViewModel>();
                // Calculate the dimensions of the model surface that contains the collection of displays,
                // based on min/max X&Y values from all of the displays([x,y]+[w,h]).  The cumulative
                // dimensions are used when laying out the displays on the ui.
                double modelSurfaceMinX = -1;
                // -1 marks "not yet set" for each bound. Example: displays at (0,0) and (1920,0),
                // both 1920x1080, give min (0,0) and max (3840,1080). If no display qualifies,
                // every bound stays -1 and the surface size below comes out as 0 by 0.
                double modelSurfaceMinY = -1;
                double modelSurfaceMaxX = -1;
                double modelSurfaceMaxY = -1;

                foreach (SLSBuilderDisplayIDInfo sLSBuilderDisplayIDInfo in SLSDisplayIDList)
                {
                    if (sLSBuilderDisplayIDInfo.DisplayMapped)
                    {
                        if (0 < sLSBuilderDisplayIDInfo.DisplayMode.X
                            && 0 < sLSBuilderDisplayIDInfo.DisplayMode.Y)
                        {
                            if (-1 == modelSurfaceMinX
                                || sLSBuilderDisplayIDInfo.ImageOffset.X < modelSurfaceMinX)
                            {
                                modelSurfaceMinX = sLSBuilderDisplayIDInfo.ImageOffset.X;
                            }
                            if (-1 == modelSurfaceMinY
                                || sLSBuilderDisplayIDInfo.ImageOffset.Y < modelSurfaceMinY)
                            {
                                modelSurfaceMinY = sLSBuilderDisplayIDInfo.ImageOffset.Y;
                            }
                            if (-1 == modelSurfaceMaxX
                                || sLSBuilderDisplayIDInfo.ImageOffset.X + sLSBuilderDisplayIDInfo.DisplayMode.X > modelSurfaceMaxX)
                            {
                                modelSurfaceMaxX = sLSBuilderDisplayIDInfo.ImageOffset.X + sLSBuilderDisplayIDInfo.DisplayMode.X;
                            }
                            if (-1 == modelSurfaceMaxY
                                || sLSBuilderDisplayIDInfo.ImageOffset.Y + sLSBuilderDisplayIDInfo.DisplayMode.Y > modelSurfaceMaxY)
                            {
                                modelSurfaceMaxY = sLSBuilderDisplayIDInfo.ImageOffset.Y + sLSBuilderDisplayIDInfo.DisplayMode.Y;
                            }
                        }
                    }
                }

                // The first display emitted in list order is marked as the preferred display, and
                // no other is.
                bool firstDisplay = true;
                foreach (SLSBuilderDisplayIDInfo sLSBuilderDisplayIDInfo in SLSDisplayIDList)
                {
                    if (sLSBuilderDisplayIDInfo.DisplayMapped)
                    {
                        if (0 < sLSBuilderDisplayIDInfo.DisplayMode.X
                            && 0 < sLSBuilderDisplayIDInfo.DisplayMode.Y)
                        {
                            // The EDID is cleared before the ID is used as the key into
                            // SLSBuilderDisplayIDs_ and stored on the cell.
                            DisplayIDInfo displayIDInfo = sLSBuilderDisplayIDInfo.DisplayID;
                            // Set all values as display identifiers, excluding EDIDs.
                            displayIDInfo.EDID = null;

                            DBSurfaceAdvBuilderCellViewModel cellViewModel = new DBSurfaceAdvBuilderCellViewModel(surfaceMode);
                            cellViewModel.DisplayIDInfo = displayIDInfo;
                            cellViewModel.DisplayID = SLSBuilderDisplayIDs_[displayIDInfo];
                            cellViewModel.DisplayXY = sLSBuilderDisplayIDInfo.PositionInGrid;
                            if (SurfaceAdvBuilderMode.Arrangement == surfaceMode)
                            {
                                cellViewModel.IsPreArrangementMode = false;
                            }
                            // Positions are made relative to the bounding box's minimum, so the
                            // top-left display lands at (0,0).
                            Point locationOffset = new Point(sLSBuilderDisplayIDInfo.ImageOffset.X, (double)sLSBuilderDisplayIDInfo.ImageOffset.Y) - new Vector(modelSurfaceMinX, modelSurfaceMinY);
                            Size displaySize = new Size(sLSBuilderDisplayIDInfo.DisplayMode.X, (double)sLSBuilderDisplayIDInfo.DisplayMode.Y);
                            cellViewModel.Display = new DisplayStruct(locationOffset, displaySize);
                            if (SurfaceAdvBuilderMode.Rotation == surfaceMode)
                            {
                                cellViewModel.CurrentDesktopOrientation = new AngleSelection(sLSBuilderDisplayIDInfo.DisplayRotationAngle, sLSBuilderDisplayIDInfo.DisplayRotationAngle, false, true, "Current");
                                ObservableCollection<AngleSelection> angleSelectionCollection = new ObservableCollection<AngleSelection>();
                                // Offers three orientations: the current angle plus 90, plus 180
                                // and plus 270, each taken modulo 360. Example: a current angle of
                                // 90 gives 180, 270 and 0.
                                for (int index = 0; index < 3; ++index)
                                {
                                    Angle possibleAngle = (Angle)(((int)sLSBuilderDisplayIDInfo.DisplayRotationAngle + ((index + 1) * 90)) % 360);
                                    AngleSelection possibleAngleSelection = new AngleSelection(sLSBuilderDisplayIDInfo.DisplayRotationAngle, possibleAngle, possibleAngle == sLSBuilderDisplayIDInfo.DisplayRotationAngle, true, index.ToString());
                                    angleSelectionCollection.Add(possibleAngleSelection);
                                }
                                cellViewModel.PossibleDesktopOrientations = angleSelectionCollection;
                            }

                            // The selection from the previous surface is kept by matching display
                            // IDs without the EDID. An unselected or unmatched display keeps the
                            // cell's default selection.
                            if (null != surfaceBuilder.SurfaceViewModel
                                && null != surfaceBuilder.SurfaceViewModel.DBSurfaceAdvCellViewModelCollection)
                            {
                                foreach (DBSurfaceAdvBuilderCellViewModel EXistingDisplayIDInfo in surfaceBuilder.SurfaceViewModel.DBSurfaceAdvCellViewModelCollection)
                                {
                                    if (EXistingDisplayIDInfo.DisplayIDInfo.EqualsNoEDID(displayIDInfo))
                                    {
                                        if (!EXistingDisplayIDInfo.IsDisplaySelected)
                                        {
                                            break;
                                        }
                                        cellViewModel.IsDisplaySelected = true;
                                        break;
                                    }
                                }
                            }
                            cellViewModel.IsPreferredDisplay = firstDisplay;
                            cellViewModel.DisplaySelection_Command = new RelayCommand(surfaceBuilder.DisplaySelection_Command_Execute);
                            cellCollection.Add(cellViewModel);
                            firstDisplay = false;
                        }
                    }
                }

                // The model surface matches the bounding box, and the builder's size is the same
                // box scaled by SurfaceSizeFactor.
                surfaceVM.Surface = new SurfaceStruct(new Point(0, 0), new Size((modelSurfaceMaxX - modelSurfaceMinX), (modelSurfaceMaxY - modelSurfaceMinY)));
                surfaceBuilder.BuilderSize = new Size((modelSurfaceMaxX - modelSurfaceMinX) * DBSurfaceAdvViewModel.SurfaceSizeFactor,
                    (modelSurfaceMaxY - modelSurfaceMinY) * DBSurfaceAdvViewModel.SurfaceSizeFactor);
                surfaceVM.DBSurfaceAdvCellViewModelCollection = cellCollection;
                if (null != SurfaceBuilder_DisplaySelectionPageMethod)
                {
                    // The page-specific handler replaces the builder's selection command.
                    surfaceBuilder.DisplaySelection_Command = new RelayCommand(SurfaceBuilder_DisplaySelectionPageMethod);
                }
                surfaceBuilder.SurfaceViewModel = surfaceVM;
            }
        }

        /// <summary>
        /// Only acts when the arrange page is current. It builds one fixed-size square cell per
        /// grid slot, at column and row times PreArrangeDimension_. Example: a 3x1 grid with
        /// dimension d gives cells at X 0, d and 2d on a surface 3d wide and d tall.
        /// </summary>
        private void UpdateSLSBuilderArrangeData()
        {
            if (CurrentModel_ == Model5_ArrangeDisplays_)
            {
                DB_ViewModelMMSLS_SurfaceForBuilder surfaceVM = new DB_ViewModelMMSLS_SurfaceForBuilder();
                surfaceVM.Adapter = SGraphicsAdapter_;

                ObservableCollection<DBSurfaceAdvBuilderCellViewModel> cellCollection = new ObservableCollection<DBSurfaceAdvBuilderCellViewModel>();
                for (int colIndex = 0; colIndex < SLSBuilderArrangeData_.GetLength(0); ++colIndex)
                {
                    for (int rowIndex = 0; rowIndex < SLSBuilderArrangeData_.GetLength(1); ++rowIndex)
                    {
                        SLSArrangeDisplay AD = SLSBuilderArrangeData_[colIndex, rowIndex];
                        DBSurfaceAdvBuilderCellViewModel cellViewModel = new DBSurfaceAdvBuilderCellViewModel(SurfaceAdvBuilderMode.Arrangement);
                        cellViewModel.DisplayXY = new XY { X = colIndex, Y = rowIndex };
                        // A slot without a display is shown as a pre-arrangement cell. Only such
                        // empty slots get the builder's selection command, while slots that hold a
                        // display get its ID through the EDID-free key.
                        cellViewModel.IsPreArrangementMode = null == AD;
                        if (null != AD)
                        {
                            DisplayIDInfo displayIDInfo = AD.DisplayID;
                            displayIDInfo.EDID = null;
                            cellViewModel.DisplayID = SLSBuilderDisplayIDs_[displayIDInfo];
                        }
                        Size displaySize = new Size(DBSurfaceAdvBuilderCellViewModel.PreArrangeDimension_, DBSurfaceAdvBuilderCellViewModel.PreArrangeDimension_);
                        Point location = new Point(colIndex * DBSurfaceAdvBuilderCellViewModel.PreArrangeDimension_, rowIndex * DBSurfaceAdvBuilderCellViewModel.PreArrangeDimension_);
                        cellViewModel.Display = new DisplayStruct(location, displaySize);
                        if (cellViewModel.IsPreArrangementMode)
                        {
                            cellViewModel.DisplaySelection_Command = new RelayCommand(Model5_ArrangeDisplays_.SurfaceBuilderVM.DisplaySelection_Command_Execute);
                        }
                        cellCollection.Add(cellViewModel);
                    }
                }
                double surfaceMaxX = DBSurfaceAdvBuilderCellViewModel.PreArrangeDimension_ * SLSBuilderArrangeData_.GetLength(0);
                double surfaceMaxY = DBSurfaceAdvBuilderCellViewModel.PreArrangeDimension_ * SLSBuilderArrangeData_.GetLength(1);
                surfaceVM.Surface = new SurfaceStruct(new Point(0, 0), new Size(surfaceMaxX, surfaceMaxY));
                Model5_ArrangeDisplays_.SurfaceBuilderVM.BuilderSize = new Size(surfaceMaxX * DBSurfaceAdvViewModel.SurfaceSizeFactor, surfaceMaxY * DBSurfaceAdvViewModel.SurfaceSizeFactor);
                surfaceVM.DBSurfaceAdvCellViewModelCollection = cellCollection;
                Model5_ArrangeDisplays_.SurfaceBuilderVM.DisplaySelection_Command = new RelayCommand(OnArrangerSelected);
                Model5_ArrangeDisplays_.SurfaceBuilderVM.SurfaceViewModel = surfaceVM;
            }
        }
        #endregion // Private methods

        /// <summary>
        /// Identifies the last cell of the grid that is empty.
        /// </summary>
        /// <returns>XY location of an empty grid cell. (-1,-1) if no empty cells or more than one empty cell detected.</returns>
        public XY SLSBuilderArrange_GetLastEmptyCell()
        {
            XY emptyCellLocation = new XY();
            emptyCellLocation.X = -1;
            emptyCellLocation.Y = -1;
            // Outside the arrange page the cells are not examined, and (-1,-1) is returned.
            if (CurrentModel_ == Model5_ArrangeDisplays_)
            {
                int emptyCellCount = 0;
                foreach (DBSurfaceAdvBuilderCellViewModel cellViewModel in Model5_ArrangeDisplays_.SurfaceBuilderVM.SurfaceViewModel.DBSurfaceAdvCellViewModelCollection)
                {
                    if (cellViewModel.IsPreArrangementMode)
                    {
                        ++emptyCellCount;
                        // A second empty cell resets the result, so a location comes back only
                        // when exactly one cell is in pre-arrangement mode.
                        if (1 < emptyCellCount)
                        {
                            emptyCellLocation.X = -1;
                            emptyCellLocation.Y = -1;
                            break; // Fail (more than one empty cell detected.)
                        }
                        emptyCellLocation.X = cellViewModel.DisplayXY.X;
                        emptyCellLocation.Y = cellViewModel.DisplayXY.Y;
                    }
                }
            }
            return emptyCellLocation;
        }

        #region Private methods

        /// <summary>
        /// Registers the related links and builds a new generic error view model on each call.
        /// Unlike the result and freeze pages, this page is not cached in a field.
        /// </summary>
        private void CreateErrorPage()
        {
            IDMGlobalAspectServices_.AddRelatedLeafNodes(this, new string[]
            {   GlobalDisplaysManager.LEAF_SLSArrangement
            ,   GlobalDisplaysManager.LEAF_BezelCorrection
            ,   GlobalDisplaysManager.LEAF_OverlapCompensation
            ,   GlobalDisplaysManager.LEAF_SLSMiddleMode
            ,   GlobalDisplaysManager.LEAF_SLSTaskbar
            });

            CurrentModel_ = new DBGenericErrorPageViewModel(Localization.Foundation.Private.DisplaysManager.GenericErrorPageMessage);
        }

        private void CreateResultPage()
        {
            // The result model is created once and reused afterwards. The related links are added
            // and Refresh_ResultPage runs on every call.
            if (null == CurrentModel_ || CurrentModel_ != Model_Result_)
            {
                if (null == Model_Result_)
                {
                    Model_Result_ = new DB_ViewModelMMSLS_Activity_Result();
                    Model_Result_.ResultQuestionVisibility = Visibility.Visible;
                    Model_Result_.ResultQuestion = Localization.Foundation.Private.DisplaysManager.GenericRelatedLinkMessage;
                }
            }

            IDMGlobalAspectServices_.AddRelatedLeafNodes(this, new string[]
            {   GlobalDisplaysManager.LEAF_BezelCorrection
            ,   GlobalDisplaysManager.LEAF_OverlapCompensation
            ,   GlobalDisplaysManager.LEAF_SLSArrangement
            ,   GlobalDisplaysManager.LEAF_SLSLayoutMode
            ,   GlobalDisplaysManager.LEAF_SLSDisable
            ,   GlobalDisplaysManager.LEAF_SLSMiddleMode
            ,   GlobalDisplaysManager.LEAF_SLSTaskbar
            });

            CurrentModel_ = Model_Result_;
            Refresh_ResultPage();
        }

        /// <summary>
        /// Creates the freeze page model once, wiring the identify, freeze and configure commands,
        /// and then makes it current.
        /// </summary>
        private void CreateFreezeSLSPage()
        {
            if (null == CurrentModel_ || CurrentModel_ != Model0_FreezeSLS_)
            {
                if (null == Model0_FreezeSLS_)
                {
                    Model0_FreezeSLS_ = new DB_ViewModelMMSLS_Activity_0Create(
                        IDisplayManagerCCAAContext_,
                        IdentifyAll_Command_Execute, FreezeSLS_Command_Execute, ConfigureSLS_Command_Execute
                        );
                    Model0_FreezeSLS_.CapabilityPanelVM = Model_CapabilityPanel;
                    Model0_FreezeSLS_.IsConfigureSLSSelected = false;
                    Model0_FreezeSLS_.IsFreezeSLSSelected = false;
                }
                CurrentModel_ = Model0_FreezeSLS_;
            }

            RefreshPage0_FreezeSLS();
            // RefreshPage0_FreezeSLS runs before the adapter is cleared, so it still sees the
            // previous selection. Once the adapter is cleared, RefreshAdapter does nothing until
            // an adapter is chosen again.
            SGraphicsAdapter_ = null;
            Refresh_CapabilityPanel();
        }
        #endregion
    }
}
