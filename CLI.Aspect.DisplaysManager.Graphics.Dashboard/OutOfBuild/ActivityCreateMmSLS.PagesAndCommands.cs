/*
 * Builds and switches the page view models of a multi-step wizard that creates an SLS layout
 * across the displays of one selected graphics adapter, and handles the commands those pages
 * raise. Each Create...Page method builds its page's view model once, attaches the shared
 * capability panel view model and makes that page current. From the display-selection page on,
 * entering from another page also starts the matching SLSBuilder step, and every method ends with
 * the page's refresh. Navigation runs through SendSMEvent with Continue, Back or Error events. The
 * selected adapter in SGraphicsAdapter_ is read by most handlers, and its requested grid size sets
 * the arrangement array bounds and the alignment directions offered.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

using VELVIVEX.CLI.Caste.Graphics.DashboardShared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation.Types;
using VELVIVEX.CLI.Foundation.Immutable;
using System.Windows.Controls;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation.Values;
using System.Windows.Forms;
using VELVIVEX.Localization.Foundation;
using VELVIVEX.CLI.Foundation.Writeable;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    #region ActivityCreateMmSLS

    internal sealed partial class ActivityCreateMmSLS : IDisplayManagerActivity, ISLSBuilderServices
    {
        #region create package, one method for each page


        private void CreateSelectDesktopPage()
        {
            // The null test on CurrentModel_ is needed: when CurrentModel_ and
            // Model1_SelectDesktop_ are both still null, the inequality alone is false and the
            // page would never be built.
            if (null == CurrentModel_ || CurrentModel_ != Model1_SelectDesktop_)
            {
                if (null == Model1_SelectDesktop_)
                {
                    // The view model gets the context plus four callbacks for identify, surface
                    // selection, use-all and use-free. Both include and exclude flags start false,
                    // so neither option is preselected.
                    Model1_SelectDesktop_ = new DB_ViewModelMMSLS_Activity_1SelectDesktop(IDisplayManagerCCAAContext_, IdentifyAll_Command_Execute, SurfaceSelection_Command_Execute, UseAllDisplays_Command_Execute, UseFreeDisplays_Command_Execute);
                    Model1_SelectDesktop_.CapabilityPanelVM = this.Model_CapabilityPanel;
                    Model1_SelectDesktop_.IsDesktopSelectionEnabled = true;
                    Model1_SelectDesktop_.IsIncludeOtherDisplaysSelected = false;
                    Model1_SelectDesktop_.IsExcludeOtherDisplaysSelected = false;
                }
                CurrentModel_ = Model1_SelectDesktop_;
            }
            // The refresh runs even when this page is already current, so re-entering it updates
            // its state without rebuilding it.
            RefreshPage1_SelectDesktop();
        }

        private void CreateSelectSLSLayoutPage()
        {
            if (null == CurrentModel_ || CurrentModel_ != Model2_SelectLayout_)
            {
                if (null == Model2_SelectLayout_)
                {
                    // The only callback is grid selection, which receives the chosen grid as an XY
                    // in SelectSLSGrid_Command_Execute.
                    Model2_SelectLayout_ = new DB_ViewModelMMSLS_Activity_2SelectGrid(SelectSLSGrid_Command_Execute);
                    Model2_SelectLayout_.CapabilityPanelVM = this.Model_CapabilityPanel;
                }
                CurrentModel_ = Model2_SelectLayout_;
            }
            RefreshPage2_SelectLayout();
        }

        private void CreateSelectDisplaysPage()
        {
            if (null == CurrentModel_ || CurrentModel_ != Model3_SelectDisplays_)
            {
                if (null == Model3_SelectDisplays_)
                {
                    Model3_SelectDisplays_ = new DB_ViewModelMMSLS_Activity_3SelectDisplayCandidates();
                    Model3_SelectDisplays_.CapabilityPanelVM = this.Model_CapabilityPanel;

                    // Candidates are gathered only when the view model is first built, and later
                    // visits reuse the same list. With no adapter selected, the list stays empty.
                    ObservableCollection<DBDisplayPaletteItemViewModel> displayCandidates = new ObservableCollection<DBDisplayPaletteItemViewModel>();

                    if (null != SGraphicsAdapter_)
                    {
                        // Each display the builder reports as available must have a counterpart
                        // among the displays mapped to this adapter. The match ignores EDID.
                        ReadOnlyCollection<DisplayInfo> mappedDisplays = this.IDisplayManagerCCAAContext_.GetAdapterDisplays(this.SGraphicsAdapter_);

                        foreach (SLSDisplayAvailableOperationInfo sdaoi in this.SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSMapDisplayAvailableOperationList.Current)
                        {
                            bool bFound = false;
                            foreach(DisplayInfo mappedDisplay in mappedDisplays)
                            {
                                if(sdaoi.DisplayID.EqualsNoEDID(mappedDisplay.DisplayID))
                                {
                                    bFound = true;
                                    // Every item uses the same radio group name, "AllDisplays",
                                    // and OnDisplaySelected as its selection callback.
                                    DBDisplayPaletteItemViewModel aItem = GenerateDisplayViewModel(mappedDisplay, "AllDisplays", OnDisplaySelected);

                                    DisplayIDInfo displayID = aItem.DisplayInfo.DisplayID;
                                    // EDID is set to null before the lookup, the same way
                                    // OnDisplaySelected prepares IDs for SetDisplaySelections.
                                    displayID.EDID = null;

                                    // The badge text is the value stored for this display in
                                    // SLSBuilderDisplayIDs_. GenerateDisplayViewModel leaves the
                                    // badge hidden, so only the text is set here.
                                    aItem.DisplayBuilderBadge = this.SLSBuilderDisplayIDs_[displayID].ToString();

                                    displayCandidates.Add(aItem);
                                    break;
                                }
                            }
                            // If any available display has no mapped counterpart, the Error event
                            // is sent and the method returns. This happens before the candidates,
                            // the back button and the current page are set.
                            if(!bFound)
                            {
                                SendSMEvent(CreateMMSlsSMEvents.Error);
                                return;
                            }
                        }
                    }

                    Model3_SelectDisplays_.DisplayCandidates = displayCandidates;

                    CreateBackButton(Model3_SelectDisplays_, true);
                }

                CurrentModel_ = Model3_SelectDisplays_;

                // The builder's display-selection step runs only when the page is entered from
                // another page, not on repeated refreshes.
                SLSBuilderSelectDisplays();
            }
            RefreshPage3_SelectDisplays();
        }

        #region internal SelectDisplays helpers

        /// <summary>
        /// Creates a palette item for one display with its checkmark visible, its badge hidden and
        /// its selection enabled. The item's selection command wraps the given callback in a
        /// RelayCommand, so clicking the item passes the item itself back to the caller.
        /// </summary>
        private DBDisplayPaletteItemViewModel GenerateDisplayViewModel(DisplayInfo displayInfo, string groupName, Action<DBDisplayPaletteItemViewModel> displaySelected)
        {
            var model = new DBDisplayPaletteItemViewModel(displayInfo, this.IDisplayManagerCCAAContext_);
            model.DisplayCheckmarkVisibility = Visibility.Visible;
            model.DisplayBadgeVisibility = Visibility.Hidden;

            var command = new RelayCommand<DBDisplayPaletteItemViewModel>(displaySelected);
            model.DisplayIsSelectedCommand = command;
            model.DisplayRadioGroupName = groupName;
            model.DisplayIsEnabled = true;

            return model;
        }

        #endregion


        private void CreateRotateDisplaysPage()
        {
            if (null == CurrentModel_ || CurrentModel_ != Model4_RotateDisplays_)
            {
                if (null == Model4_RotateDisplays_)
                {
                    Model4_RotateDisplays_ = new DB_ViewModelMMSLS_Activity_4LayoutRotation();
                    Model4_RotateDisplays_.CapabilityPanelVM = this.Model_CapabilityPanel;

                    // The rotation page shows Back and an enabled Continue. Rotations are chosen
                    // one display at a time in OnRotationSelected.
                    CreateBackButton(Model4_RotateDisplays_, true);
                    CreateContinueButton(Model4_RotateDisplays_, true, true);
                }

                CurrentModel_ = Model4_RotateDisplays_;

                SLSBuilderRotateDisplays();
            }
            RefreshPage4_RotateDisplays();
        }

        private void CreateArrangeDisplaysPage()
        {
            if (null == CurrentModel_ || CurrentModel_ != Model5_ArrangeDisplays_)
            {
                if (null == Model5_ArrangeDisplays_)
                {
                    Model5_ArrangeDisplays_ = new DB_ViewModelMMSLS_Activity_5LayoutArrangement();
                    Model5_ArrangeDisplays_.CapabilityPanelVM = this.Model_CapabilityPanel;
                    // The start command sizes a fresh arrangement grid and highlights the first
                    // display to place; see ArrangeDisplays_Start_Command_Execute.
                    Model5_ArrangeDisplays_.StartArrangement_Command = new RelayCommand(ArrangeDisplays_Start_Command_Execute);
                    
                    CreateBackButton(Model5_ArrangeDisplays_, true);

                    this.SLSBuilderArrangeData_ = null;
                }

                CurrentModel_ = Model5_ArrangeDisplays_;
                SLSBuilderArrangeDisplays();
                // Both flags are reset and the arrangement data is cleared on every entry from
                // another page. An arrangement left from an earlier visit is dropped, and the user
                // must press start again.
                this.Model5_ArrangeDisplays_.IsArrangeInProgress = false;
                this.Model5_ArrangeDisplays_.IsArrangeCompleted = false;

                this.SLSBuilderArrangeData_ = null;
            }

            RefreshPage5_ArrangeDisplays();
        }

        private void CreateAlignDisplaysPage()
        {
            if (null == CurrentModel_ || CurrentModel_ != Model6_AlignDisplays_)
            {
                if (null == Model6_AlignDisplays_)
                {
                    Model6_AlignDisplays_ = new DB_ViewModelMMSLS_Activity_6LayoutAlignment();
                    Model6_AlignDisplays_.CapabilityPanelVM = this.Model_CapabilityPanel;
                    Model6_AlignDisplays_.AlignAllDisplays_Command = new RelayCommand(OnAlignAllSelected);

                    // SurfaceBuilderVM is read right after construction, so the align-one command
                    // is attached only if the view model supplies a builder at that point.
                    if (null != this.Model6_AlignDisplays_.SurfaceBuilderVM)
                    {
                        Model6_AlignDisplays_.AlignOneDisplay_Command = new RelayCommand(AlignOneDisplay_Command_Execute);
                    }

                    if (null != SGraphicsAdapter_)
                    {
                        // A single-row grid (Y equal to 1) offers up and down alignment, and any
                        // other grid offers left and right. For example, a 3x1 grid shows the up
                        // and down buttons.
                        if (1 == SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y)
                        {
                            Model6_AlignDisplays_.IsAlignUpVisible = true;
                            Model6_AlignDisplays_.IsAlignDownVisible = true;
                            Model6_AlignDisplays_.IsAlignLeftVisible = false;
                            Model6_AlignDisplays_.IsAlignRightVisible = false;
                        }
                        else
                        {
                            Model6_AlignDisplays_.IsAlignUpVisible = false;
                            Model6_AlignDisplays_.IsAlignDownVisible = false;
                            Model6_AlignDisplays_.IsAlignLeftVisible = true;
                            Model6_AlignDisplays_.IsAlignRightVisible = true;
                        }
                    }

                    CreateBackButton(Model6_AlignDisplays_, true);
                    CreateContinueButton(Model6_AlignDisplays_, true, true);
                }

                CurrentModel_ = Model6_AlignDisplays_;

                // The builder's alignment step runs only on entry from another page, after the
                // buttons exist.
                SLSBuilderAlignDisplays();

            }
            RefreshPage6_AlignDisplays();
        }

        private void CreateLayoutModePage()
        {
            if (null == CurrentModel_ || CurrentModel_ != Model7_SetLayoutMode)
            {
                if (null == Model7_SetLayoutMode)
                {
                    Model7_SetLayoutMode = new DB_ViewModelMMSLS_Activity_7RenderMode();
                    Model7_SetLayoutMode.CapabilityPanelVM = this.Model_CapabilityPanel;
                    // Fill, Fit and Expand each get their own command, and the page also has Back
                    // and an enabled Continue.
                    Model7_SetLayoutMode.SelectRenderModeFill_Command = new RelayCommand(SetLayoutMode_Fill_Command_Execute);
                    Model7_SetLayoutMode.SelectRenderModeFit_Command = new RelayCommand(SetLayoutMode_Fit_Command_Execute);
                    Model7_SetLayoutMode.SelectRenderModeExpand_Command = new RelayCommand(SetLayoutMode_Expand_Command_Execute);
                    CreateBackButton(Model7_SetLayoutMode, true);
                    CreateContinueButton(Model7_SetLayoutMode, true, true);
                }

                CurrentModel_ = Model7_SetLayoutMode;
                SLSBuilderSelectLayoutMode();
            }

            RefreshPage7_SetLayoutMode();
        }

        #endregion

        #region create package callbacks

        /// <summary>
        /// Shows or hides custom button 2 as the Back button. When shown it is always enabled, and
        /// it sends the Back event. A null view model is ignored.
        /// </summary>
        private void CreateBackButton(DBPageViewModel vm, bool create)
        {
            if(null != vm)
            {
                if(create)
                {
                    vm.ShowCustomButton(DBPageViewModel.CUSTOM_BUTTON_2, true, Localization.Foundation.Private.DisplaysManager.BackButtonText, Localization.Foundation.Private.DisplaysManager.Tooltip_PreviousButton, new RelayCommand(Back_Command_Execute));
                }
                else
                {
                    vm.HideCustomButton(DBPageViewModel.CUSTOM_BUTTON_2);
                }
            }
        }

        /// <summary>
        /// Shows or hides custom button 1 as the Continue button with the given enabled state. It
        /// is called again with a new state to enable Continue once a step can finish.
        /// </summary>
        private void CreateContinueButton(DBPageViewModel vm, bool create, bool enable)
        {
            if (null != vm)
            {
                if (create)
                {
                    vm.ShowCustomButton(DBPageViewModel.CUSTOM_BUTTON_1, enable, Localization.Foundation.Private.DisplaysManager.NextButtonText, Localization.Foundation.Private.DisplaysManager.Tooltip_ContinueButton, new RelayCommand(Continue_Command_Execute));
                    // The template is looked up by key in DBUI resources. Because of the as cast,
                    // the template is null if that resource is not a ControlTemplate.
                    vm.Custom_Button_1_ControlTemplate = DBUI.FindResource("ActionGreenButton") as ControlTemplate;
                }
                else
                {
                    vm.HideCustomButton(DBPageViewModel.CUSTOM_BUTTON_1);
                }
            }
        }

        private void IdentifyAll_Command_Execute(object param)
        {
            // The identify window is constructed with all active adapters, and no reference to it
            // is kept.
            new IdentifyWPFWindow(this.IDisplayManagerCCAAContext_.GetActiveAdapters());
        }

        private void Continue_Command_Execute(object param)
        {
            SendSMEvent(CreateMMSlsSMEvents.Continue);
        }

        private void Back_Command_Execute(object param)
        {
            SendSMEvent(CreateMMSlsSMEvents.Back);
        }


        /// <summary>
        /// Freeze and configure choices only affect whether Continue is allowed, so they only
        /// refresh that button.
        /// </summary>
        private void FreezeSLS_Command_Execute(object param)
        {
            Refresh_ContinueBtn();
        }

        private void ConfigureSLS_Command_Execute(object param)
        {
            Refresh_ContinueBtn();
        }

        private void SurfaceSelection_Command_Execute(object param)
        {
            DBSurfaceAdvViewModel surfaceAdvVM = param as DBSurfaceAdvViewModel;
            // A parameter that is not a DBSurfaceAdvViewModel clears the selected adapter. The
            // three refreshes then bring the other-display options, Continue and the capability
            // panel in line with the new adapter or with none.
            SGraphicsAdapter_ = (null == surfaceAdvVM) ? null : surfaceAdvVM.Adapter;

            Refresh_OtherDisplaysOptions(true);
            Refresh_ContinueBtn();
            Refresh_CapabilityPanel();
        }

        private void UseAllDisplays_Command_Execute(object param)
        {
            Refresh_ContinueBtn();
        }

        private void UseFreeDisplays_Command_Execute(object param)
        {
            Refresh_ContinueBtn();
        }

        private void SelectSLSGrid_Command_Execute(object param)
        {
            if (null != param)
            {
                // The parameter is unboxed as XY, so a non-null value of any other type throws
                // here.
                SetSLSGrid((XY)param);
            }
        }

        #region  handle selection

        /// <summary>
        /// Reports one display's change as a one-entry map from its EDID-cleared ID to its current
        /// selected state, using the same key form as the badge lookup in CreateSelectDisplaysPage.
        /// </summary>
        private void OnDisplaySelected(DBDisplayPaletteItemViewModel displayModel)
        {
            DisplayIDInfo displayID = displayModel.DisplayInfo.DisplayID;
            displayID.EDID = null;

            Dictionary<DisplayIDInfo, bool> dictionary = new Dictionary<DisplayIDInfo, bool>();
            dictionary[displayID] = displayModel.DisplayIsSelected;
            this.SetDisplaySelections(new ReadOnlyDictionary<DisplayIDInfo, bool>(dictionary));
        }

        private void OnRotationSelected(object param)
        {
            DBSurfaceAdvBuilderCellViewModel displayCellModel = param as DBSurfaceAdvBuilderCellViewModel;
            if (null != displayCellModel && null != this.SGraphicsAdapter_)
            {
                // The rotation dialog is modal. After it closes, SetDisplayAngle receives whatever
                // display and angle the window reports.
                DB_ViewMMSLS_RotationWindow rotationWindow = new DB_ViewMMSLS_RotationWindow(displayCellModel.DisplayIDInfo);

                rotationWindow.CurrentDesktopOrientation = displayCellModel.CurrentDesktopOrientation;
                rotationWindow.PossibleDesktopOrientations = displayCellModel.PossibleDesktopOrientations;
                rotationWindow.Owner = DBUI.WPFWindow;

                rotationWindow.ShowDialog();

                this.SetDisplayAngle(rotationWindow.SelectedDisplayIDInfo, rotationWindow.SelectedAngle);
            }
        }

        private void ArrangeDisplays_Start_Command_Execute(object param)
        {
            if (null != SGraphicsAdapter_)
            {
                Model5_ArrangeDisplays_.IsArrangeInProgress = true;
                Model5_ArrangeDisplays_.IsArrangeCompleted = false;

                int gridX = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X;
                int gridY = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y;
                // The array is indexed [x, y] with the requested grid size. For example, a 3x2
                // grid gives six cells, all empty until displays are placed.
                SLSBuilderArrangeData_ = new SLSArrangeDisplay[gridX, gridY];

                UpdateSLSBuilderArrangeData();
                CreateContinueButton(Model5_ArrangeDisplays_, true, Arrange_CanContinue());

                // The value -1 marks that no display has been placed yet. OnArrangerSelected then
                // lowers each coordinate to the smallest image offset seen.
                ArrangeTL_ = new XY();
                ArrangeTL_.X = -1;
                ArrangeTL_.Y = -1;

                if(null != this.scratchPad_)
                {
                    // Highlighting the first display means the next cell click places that
                    // display.
                    scratchPad_.HighlightFirst();
                }
            }
        }

        private void OnArrangerSelected(object param)
        {
            DBSurfaceAdvBuilderCellViewModel displayCellModel = param as DBSurfaceAdvBuilderCellViewModel;
            // Clicks are handled only while an arrangement is running (data, adapter and scratch
            // pad present) and not yet complete.
            if(null != displayCellModel &&
                null != SGraphicsAdapter_ &&
                null != SLSBuilderArrangeData_ &&
                null != scratchPad_ &&
                !Arrange_CanContinue())
            {
                // find where this thing is in the real layout
                // find where the highlight display is going to go in the layout
                // perform move
                // advance highlight

                // exit if this is not a valid position for this display

                XY newPositionInGrid = displayCellModel.DisplayXY;

                int gridX = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X;
                int gridY = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y;

                // Clicks outside the requested grid are ignored. For a 3x2 grid, X must be 0 to 2
                // and Y must be 0 or 1.
                if (0 <= newPositionInGrid.X && gridX > newPositionInGrid.X &&
                    0 <= newPositionInGrid.Y && gridY > newPositionInGrid.Y)
                {
                    // The display currently highlighted in the scratch pad is the one placed at
                    // the clicked cell.
                    DisplayIDInfo moveThisDisplayID = scratchPad_.CrtHighlightDisplay;

                    foreach (SLSBuilderDisplayIDInfo sdidInfo in this.SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.SLSDisplayIDList)
                    {
                        if(sdidInfo.DisplayID.EqualsNoEDID(moveThisDisplayID))
                        {
                            SLSArrangeDisplay arrangedDisplayItem = new SLSArrangeDisplay(sdidInfo);
                            arrangedDisplayItem.NewPositionInGrid = newPositionInGrid;

                            // Any display already stored in that cell is replaced.
                            SLSBuilderArrangeData_[newPositionInGrid.X, newPositionInGrid.Y] = arrangedDisplayItem;

                            // This tracks the smallest image offset on each axis. For example,
                            // offsets (1920,0) and (0,0) leave ArrangeTL_ at (0,0).
                            if (-1 == ArrangeTL_.X || ArrangeTL_.X > sdidInfo.ImageOffset.X)
                                ArrangeTL_.X = sdidInfo.ImageOffset.X;
                            if (-1 == ArrangeTL_.Y || ArrangeTL_.Y > sdidInfo.ImageOffset.Y)
                                ArrangeTL_.Y = sdidInfo.ImageOffset.Y;
                            UpdateSLSBuilderArrangeData();

                            // While another display is highlighted, the same cell model is pointed
                            // at the cell from SLSBuilderArrange_GetLastEmptyCell and the method
                            // runs again. This places the remaining displays without further
                            // clicks until HighlightNext returns false or the arrangement can
                            // continue.
                            if (scratchPad_.HighlightNext())
                            {
                                (param as DBSurfaceAdvBuilderCellViewModel).DisplayXY = SLSBuilderArrange_GetLastEmptyCell();
                                OnArrangerSelected(param);
                            }
                            // Once every display is placed, the page switches to completed, the
                            // data is normalized, Continue is enabled, and SetArrangeData receives
                            // the result.
                            if (Arrange_CanContinue())
                            {
                                Model5_ArrangeDisplays_.IsArrangeInProgress = false;
                                Model5_ArrangeDisplays_.IsArrangeCompleted = true;

                                NormalizeArrangeData();

                                CreateContinueButton(Model5_ArrangeDisplays_, true, true);
                                SetArrangeData();
                                return;
                            }

                            // Only the first list entry whose ID matches is placed.
                            break;
                        }
                    }


                }
            }
        }

        private void OnAlignAllSelected(object param)
        {
            if(null != this.SGraphicsAdapter_)
            {
                // The dialog is told whether the grid is a single column (X equal to 1).
                DB_ViewMMSLS_AlignmentWindow alignmentWindow = new DB_ViewMMSLS_AlignmentWindow(SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X == 1);
                alignmentWindow.Owner = DBUI.WPFWindow;
                alignmentWindow.ShowDialog();

                // Top and Left share one handler, and Bottom and Right share another. The handler
                // chooses the axis from the grid shape. None leaves the offsets unchanged.
                switch (alignmentWindow.SelectedAlignAllDisplaysOption)
                {
                    case AlignAllDisplaysOptions.None:
                        break;

                    case AlignAllDisplaysOptions.Top:
                    case AlignAllDisplaysOptions.Left:
                        AlignDisplays_Top_Left_Command_Execute(null);
                        break;

                    case AlignAllDisplaysOptions.Bottom:
                    case AlignAllDisplaysOptions.Right:
                        AlignDisplays_Bottom_Right_Command_Execute(null);
                        break;

                    case AlignAllDisplaysOptions.Center:
                        AlignDisplays_Center_Command_Execute(null);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs in two passes over mapped displays. The first pass finds the smallest offset on the
        /// axis across the grid: Y for a single row, X for a single column. The second pass sets
        /// that coordinate on every mapped display. For example, a single row with Y offsets 10, 0
        /// and 25 gives a minimum of 0, so all three end up with Y at 0.
        /// </summary>
        private void AlignDisplays_Top_Left_Command_Execute(object param)
        {
            if (null != this.SGraphicsAdapter_)
            {
                Dictionary<DisplayIDInfo, XY> mapOffsetInfos = new Dictionary<DisplayIDInfo, XY>();

                // The value -1 marks that no offset has been seen. If the grid is neither a single
                // row nor a single column, it stays -1 and the second pass leaves every offset as
                // it was.
                int minJ = -1;
                foreach (SLSBuilderDisplayIDInfo info in this.SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.SLSDisplayIDList)
                {
                    if (info.DisplayMapped)
                    {
                        if (1 == this.SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y &&
                            (-1 == minJ || minJ > info.ImageOffset.Y))
                        {
                            minJ = info.ImageOffset.Y;
                        }
                        else if (1 == this.SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X &&
                            (-1 == minJ || minJ > info.ImageOffset.X))
                        {
                            minJ = info.ImageOffset.X;
                        }
                    }
                }

                foreach (SLSBuilderDisplayIDInfo info in this.SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.SLSDisplayIDList)
                {
                    if (info.DisplayMapped)
                    {
                        XY newOffset = info.ImageOffset;

                        if(1 == this.SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y)
                        {
                            newOffset.Y = minJ;
                        }
                        else if (1 == this.SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X)
                        {
                            newOffset.X = minJ;
                        }
                        // Every mapped display gets an entry, including those whose offset did not
                        // change.
                        mapOffsetInfos[info.DisplayID] = newOffset;
                    }
                }

                // All new offsets are applied in one call.
                this.SetDisplayOffsets(new ReadOnlyDictionary<DisplayIDInfo, XY>(mapOffsetInfos));
            }
        }

        #endregion

        #endregion
    }

    #endregion

}
