/*
 * Runs the dashboard flow that turns a graphics adapter's displays into one SLS display group with
 * a chosen grid. Start checks whether other SLS-capable adapters are still extended and can
 * disable them. ExecuteSLSCreate then lets the user pick a grid from the SLS maps whose displays
 * are all cloned or disabled on the adapter. Depending on how many displays are already cloned,
 * the grid is requested at once, filled by auto-cloning, or filled one display at a time on a
 * zoomed DisplayGroupSurface. Most later progress comes from the context's
 * OnGraphicsCasteValueChanges event, whose handler reads the shared flag fields to decide whether
 * to count displays, finish the disable step, or start arranging once the new SLS map exists; the
 * paths end in SendOnFinished, directly or after ArrangeActions reports completion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Threading;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using DMContext = VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Activity whose lifetime runs from Start until a SendOnFinished call; its fields carry state
    /// between Start, the dialogs and the event handlers, and Start resets most of its flags.
    /// </summary>
    class ActivityCreateDisplayGroup : Activity
    {
        /// <summary>
        /// Result of IsAnySLSDisplayInExtendMode: None when no SLS-capable enabled cousin adapter
        /// remains, All when the selected adapter has no disabled displays and is not in a clone
        /// manner, Some otherwise.
        /// </summary>
        enum ExtendedDisplays {None, All, Some};

        /// <summary>
        /// Lets ExecuteSLSCreate re-run itself on the thread that owns SurfacesArranger_.
        /// </summary>
        private delegate void ExecuteSLSCreateDelegate();
        
        /// <summary>
        /// Set by OnRuntimeComponentUpdated so the runtime handler starts grid selection only once
        /// per Start.
        /// </summary>
        private bool passedThrough = false;
        /// <summary>
        /// Holds the ComponentUpdated handler so OnRuntimeComponentUpdated can remove the same
        /// instance it was added with.
        /// </summary>
        NotifyComponent nc = null;
        private PickGridDialog PickGridDlg_;
        /// <summary>
        /// SLS-capable displays cloned on the adapter; reloaded by GetListOfPossibleGrids and by
        /// the caste handler, and compared with the grid's cell count to choose how the group is
        /// built.
        /// </summary>
        private ReadOnlyCollection<DisplayInfo> CloneDisplaysCollection_;
        /// <summary>
        /// Disabled displays of the adapter; IsAnySLSDisplayInExtendMode fills it with all disabled
        /// displays, while GetListOfPossibleGrids and the caste handler replace it with only the
        /// SLS-capable ones.
        /// </summary>
        private ReadOnlyCollection<DisplayInfo> DisabledDisplaysCollection_;
        /// <summary>
        /// Grid picked in PickGridDialog; X * Y is the number of displays the group needs, and
        /// (0,0) means no grid was picked.
        /// </summary>
        private XY SelectedGrid_;
        private SGraphicsAdapter SGraphicsAdapter_;
        /// <summary>
        /// Canvas that was showing before the DisplayGroupSurface replaced it; the exit paths show
        /// it again so the user returns to the arranger.
        /// </summary>
        private Control CanvasToRestore_;
        /// <summary>
        /// Size and location of the zoomed group surface; they stay at -1 until
        /// CalculateZoomedSurfaceSize and CalculateZoomedSurfaceLocation set them.
        /// </summary>
        private Size ZoomedSurfaceSize = new Size(-1, -1);
        private Point ZoomedSurfaceLocation = new Point(-1, -1);
        /// <summary>
        /// Growing surface drawn over the display group canvas; SurfaceCreatingUpdateVisual(false)
        /// is called on it along the exit paths so the creating visual is cleared.
        /// </summary>
        private CLI.Caste.Graphics.Dashboard.Shared.SurfaceGrow SLSSurface_;
        /// <summary>
        /// Clone displays followed by disabled displays, offered in the palette while the group is
        /// filled.
        /// </summary>
        private List<DisplayInfo> CandidatesForSLS_;
        /// <summary>
        /// True after CIA__NextPressed requested a new SLS map; the caste handler then waits for
        /// the map, and UnsubscribeFromEvents keeps the caste subscription.
        /// </summary>
        private bool NextPressed_ = false;
        /// <summary>
        /// True while Start has asked to disable extended adapters and some SLS-capable cousin
        /// adapter may still be enabled.
        /// </summary>
        bool DisableExtendedRequested_ = false;
        /// <summary>
        /// True when ExecuteSLSCreate cloned all disabled displays itself; the caste handler then
        /// presses Next automatically once the clones fill the grid.
        /// </summary>
        bool AutoConfigure_ = false;
        /// <summary>
        /// True while the user fills the grid display by display; the caste handler then updates
        /// the Next button and progress bar.
        /// </summary>
        bool OneByOneDisplayGroupConfigure_ = false;
        ArrangeActions StartArrangeActions_;
        /// <summary>
        /// Opacity of the cloned display context menu.
        /// </summary>
        private static double MenuOpacity = 0.9f;
        private Surface SelectedSurface_;
        private SurfacesArranger SurfacesArranger_;
        /// <summary>
        /// Once the caste handler has started arranging, this makes it ignore further caste events.
        /// </summary>
        private bool OneSLSCreatedFinished = false;
        /// <summary>
        /// Set when the caste handler still saw enabled cousins; ExecuteSLSCreate then refreshes
        /// the palette before showing the grid dialog.
        /// </summary>
        bool DisableExtendedTimingIssueHappened_ = false;
        /// <summary>
        /// True from the start of arranging until OnArrangingFinished; GetMenu offers no menu while
        /// it is set.
        /// </summary>
        private bool Arranging_ = false;
        
        public ActivityCreateDisplayGroup(DMContext.IDisplayManagerCCAAContext dmContext,
            IDisplayManagerUIContext dmUIContext,
            ContentPanel contentPanel,
            PaletteInstructionArea paletteInstructionArea,
            CanvasInstructionArea canvasInstructionArea,
            DisplaysPalette displaysPalette,
            StringHolder1 stringHolder) : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        /// <summary>
        /// Entry point: adapters still extended have to be disabled before the group is made, so
        /// depending on the dialog answer the flow goes straight to ExecuteSLSCreate, waits for the
        /// disable to be applied through the caste handler, or ends at once.
        /// </summary>
        public override void Start()
        {
            // Decides whether the finally block ends the activity; paths that hand control to
            // ExecuteSLSCreate or to the event handlers clear it so the activity stays alive.
            Boolean invokeSendOnFinishedInFinalBlock = true;
            passedThrough = false;
            NextPressed_ = false;
            DisableExtendedRequested_ = false;
            AutoConfigure_ = false;
            OneByOneDisplayGroupConfigure_ = false;
            try
            {
                DmCCAAContext_.GetPresentAdapters(); //refreshes dm context display info
                // Start assumes the current canvas is a SurfacesArranger with a selected surface;
                // otherwise the dereference throws, the catch logs it and finally ends the
                // activity.
                SurfacesArranger_ = ContentPanel_.Canvas as SurfacesArranger;
                SelectedSurface_ = SurfacesArranger_.SelectedSurface;
                SGraphicsAdapter_ = SelectedSurface_.Adapter;
               
                ActivityCreateDisplayGroup.ExtendedDisplays displaysInExtendMode = ActivityCreateDisplayGroup.ExtendedDisplays.None ;
                // Also fills DisabledDisplaysCollection_ when cousins exist; only SLS-capable
                // cousins are returned.
                List<SGraphicsAdapter> adaptersInExtendMode = IsAnySLSDisplayInExtendMode(ref displaysInExtendMode);
                string strInfo = null;
                // Nothing has to be disabled, so grid selection begins directly and finishing is
                // left to the later steps.
                if (adaptersInExtendMode.Count == 0 && displaysInExtendMode.Equals(ActivityCreateDisplayGroup.ExtendedDisplays.None))
                {
                    ExecuteSLSCreate();
                    invokeSendOnFinishedInFinalBlock = false;
                }
                else
                {
                    // Only the All and Some states have a dialog message; the message chosen
                    // depends on which of them holds.
                    if (adaptersInExtendMode.Count != 0 && displaysInExtendMode.Equals(ActivityCreateDisplayGroup.ExtendedDisplays.All))              
                    {
                        strInfo = StringHolder_.lblCreateGroupDisableAllExtend.Text;
                    }
                    else if (adaptersInExtendMode.Count != 0 && displaysInExtendMode.Equals(ActivityCreateDisplayGroup.ExtendedDisplays.Some))
                    {
                        strInfo = StringHolder_.lblCreateGroupAdditionalGrids.Text;
                    }
                    // A state with no message here cannot be shown to the user, so the exception
                    // thrown is caught below and the activity ends.
                    if (strInfo == null)
                    {
                        LogMessages.ReportErrorAndThrowException("Number of extended displays to disable = " + adaptersInExtendMode.Count.ToString() + " Current extended displays state is: " + displaysInExtendMode.ToString());
                    }
                    var resultDiag = DialogResult.None;
                    SLSCreateGroupDialog SLSCreateGroupDialg;
                    using (SLSCreateGroupDialg = new SLSCreateGroupDialog(StringHolder_.lblCreateGroupDialogTitle.Text,strInfo, StringHolder_.lblCIANo.Text, StringHolder_.lblCIAYes.Text, StringHolder_.lblCreateGroupDialogHelp.Text))
                    {
                        // The dialog is modal and owned by the dashboard window's handle, so the
                        // code below runs only after the user answers.
                        resultDiag = SLSCreateGroupDialg.ShowDialog(((IWPFWindow)DBUI.IDBForm).FormHandle);

                        // Any result other than OK or Cancel, or Cancel in a state matching
                        // neither branch, leaves the flag true so finally ends the activity.
                        if (resultDiag == DialogResult.OK)
                        {
                            Boolean ChangePrimary = false;
                            // On OK the listed adapters are disabled together; if one of them was
                            // primary the selected adapter becomes primary and the loop stops at
                            // the first such adapter, otherwise the change is applied without a
                            // revert prompt.
                            DmCCAAContext_.DisableMultipleSurfaces(adaptersInExtendMode);
                            foreach (SGraphicsAdapter anAdapter in adaptersInExtendMode)
                            {
                                if (DmCCAAContext_.IsAdapterPrimary(anAdapter))
                                {
                                    DmCCAAContext_.SetPrimary(SGraphicsAdapter_);
                                    ChangePrimary = true;
                                    break;
                                 }
                            }
                            if (!ChangePrimary)
                            {
                                
                                DmCCAAContext_.AutoApplyNoRevert();
                            }
                            // The outcome of the disable arrives through
                            // OnGraphicsCasteValueChanges, whose handler sees
                            // DisableExtendedRequested_ and continues through
                            // OnRuntimeComponentUpdated, so the activity must not finish here.
                            DisableExtendedRequested_ = true;
                            OneSLSCreatedFinished = false;
                            DmCCAAContext_.OnGraphicsCasteValueChanges += new EventHandler(DmContext__OnGraphicsCasteValueChanges);
                            invokeSendOnFinishedInFinalBlock = false;
                        }
                        else if(resultDiag == DialogResult.Cancel && displaysInExtendMode.Equals(ActivityCreateDisplayGroup.ExtendedDisplays.All))
                        {
                            invokeSendOnFinishedInFinalBlock = true;
                        }
                        else if (resultDiag == DialogResult.Cancel && displaysInExtendMode.Equals(ActivityCreateDisplayGroup.ExtendedDisplays.Some))
                        {
                            ExecuteSLSCreate();
                            invokeSendOnFinishedInFinalBlock = false;
                        }
                        SLSCreateGroupDialg = null;
                    }
                }
               
                return;
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by ExecuteSLSCreate when no grid is possible
                // or none is picked, ends the activity in finally.
                LogMessages.Exception(ex);
                invokeSendOnFinishedInFinalBlock = true;
                return;
            }
            finally
            {
                //if last condition was not true
                if (invokeSendOnFinishedInFinalBlock)
                {
                    // Restores the arranger canvas if ExecuteSLSCreate had swapped in the display
                    // group surface, and clears the growing visual, before SendOnFinished.
                    if (CanvasToRestore_ != null)
                    {
                        (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                        ContentPanel_.ShowCanvas(CanvasToRestore_);
                    }
                    if (SLSSurface_ != null)
                    {
                        SLSSurface_.SurfaceCreatingUpdateVisual(false);
                    }
                    SendOnFinished();
                }
            }
        }

        /// <summary>
        /// Does nothing; cancelling from the UI runs through CIA__AbortPressed.
        /// </summary>
        public override void Abort()
        {
        }

        /// <summary>
        /// Lists SLS-capable cousin adapters of the selected adapter that are still enabled and
        /// classifies the state through the ref parameter. Example: two enabled cousins, one not
        /// SLS capable, give a one-item list; if neither is capable, the list is empty and the
        /// state is forced to None.
        /// </summary>
        List<SGraphicsAdapter> IsAnySLSDisplayInExtendMode(ref ActivityCreateDisplayGroup.ExtendedDisplays displaysInExtendMode)
        {
            List<SGraphicsAdapter> adapters = new List<SGraphicsAdapter>();
            displaysInExtendMode = ActivityCreateDisplayGroup.ExtendedDisplays.None;
            ReadOnlyCollection<int> indList = DmCCAAContext_.GetEnabledCousinsList(SGraphicsAdapter_.Index);
            if (indList.Count == 0)
            {
                displaysInExtendMode = ActivityCreateDisplayGroup.ExtendedDisplays.None;
            }
            else 
            {
                // With cousins present, the state depends on the selected adapter: no disabled
                // displays and no clone manner means All, while a clone manner or any disabled
                // display means Some.
                DisabledDisplaysCollection_ = DmCCAAContext_.GetDisabledDisplays(SGraphicsAdapter_);
                if (DisabledDisplaysCollection_.Count == 0)
                {
                    Mannerism currentManner = DmCCAAContext_.GetManner(SGraphicsAdapter_);
                    if (currentManner == Mannerism.ClonePrimary || currentManner == Mannerism.CloneSecondary)
                    {
                        displaysInExtendMode = ActivityCreateDisplayGroup.ExtendedDisplays.Some;
                    }
                    else
                    {
                        displaysInExtendMode = ActivityCreateDisplayGroup.ExtendedDisplays.All;
                    }
                }
                else
                {
                    displaysInExtendMode = ActivityCreateDisplayGroup.ExtendedDisplays.Some;
                }
            }
            foreach(int index in indList)
            {
                SGraphicsAdapter anAdapter = DmCCAAContext_.GetAdapter(index);
                adapters.Add(anAdapter);
            }
            // Non-capable adapters are collected first and removed afterwards because a List
            // cannot be changed while it is being enumerated.
            if (0 < adapters.Count)
            {
                List<SGraphicsAdapter> adaptersToRemove = new List<SGraphicsAdapter>();
                foreach (SGraphicsAdapter anAdapter in adapters)
                {
                    if (!(DmCCAAContext_.IsTheMapSLSCapable(anAdapter)))
                    {
                        adaptersToRemove.Add(anAdapter);
                    }
                }
                if (adaptersToRemove.Count > 0)
                {
                    foreach (SGraphicsAdapter aAdapter in adaptersToRemove)
                    {
                        adapters.Remove(aAdapter);
                    }
                    if (adapters.Count == 0)
                    {
                        displaysInExtendMode = ActivityCreateDisplayGroup.ExtendedDisplays.None;
                    }
                }
            }
            return adapters;

        }

        /// <summary>
        /// Lets the user pick an SLS grid and chooses how to fill it: exactly enough clones goes
        /// straight to CIA__NextPressed, clones plus disabled displays that fill the grid are all
        /// cloned automatically, and any other count opens the display group canvas for one-by-one
        /// filling. Throws when no grid is possible or none was picked.
        /// </summary>
        void ExecuteSLSCreate()
        {
            OneSLSCreatedFinished = false;
            // When reached from another thread, such as the runtime update handler, the call waits
            // three seconds and re-runs itself on the arranger's thread through Invoke; a failure
            // there restores the canvas and ends the activity.
            if (SurfacesArranger_ != null && SurfacesArranger_.InvokeRequired)
            {
                try
                {
                    Thread.Sleep(3000);
                    SurfacesArranger_.Invoke(new ExecuteSLSCreateDelegate(ExecuteSLSCreate));
                }
                catch(Exception ex)
                {
                    LogMessages.Exception(ex);
                    if (CanvasToRestore_ != null)
                    {
                        (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                        ContentPanel_.ShowCanvas(CanvasToRestore_);
                    }
                    SendOnFinished();
                }
                return;
            }
            // After a disable that was not yet complete when the caste handler ran, the palette is
            // refreshed with all displays before the grid is chosen.
            if (DisableExtendedTimingIssueHappened_)
            {
                DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
                DisableExtendedTimingIssueHappened_ = false;
            }
            List<XY> listOfPossibleGridPositions = new List<XY>();
            // Also reloads CloneDisplaysCollection_ and DisabledDisplaysCollection_, which the
            // count checks below rely on.
            GetListOfPossibleGrids(SGraphicsAdapter_, ref listOfPossibleGridPositions);
            if (listOfPossibleGridPositions.Count == 0)
            {
                throw new Exception("No possible grid to select!!!");
            }

            Angle currentOrientation = SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested.Orientation;
            // Starts at (0,0) so that closing the dialog with anything but Yes is detected below
            // as no selection.
            SelectedGrid_ = new XY();

            using (PickGridDlg_ = new PickGridDialog(listOfPossibleGridPositions, currentOrientation, StringHolder_))
            {
                LogMessages.LogError("Current thread is " + Thread.CurrentThread.Name);
                // Only a Yes result takes the dialog's selection.
                if (PickGridDlg_.ShowDialog() == DialogResult.Yes)
                {
                    SelectedGrid_ = PickGridDlg_.SelectedGrid;
                }
            }
            // Cleared after the dialog is disposed; CIA__AbortPressed checks it for null before
            // calling Abort.
            PickGridDlg_ = null;

            if (SelectedGrid_.X == 0 && SelectedGrid_.Y == 0)
            {
                throw new Exception("Grid has not been selected!");
            }
            // Example with a 3x1 grid: three SLS-capable clones already fill it, so Next is
            // simulated, and the subscription lets the caste handler start arranging once the SLS
            // map exists.
            if (CloneDisplaysCollection_.Count == (SelectedGrid_.X * SelectedGrid_.Y))
            {
                LogMessages.LogError("Number of cloned displays matches grid size, assign all displays to certain grid positions, simulate as NExt button is pressed");
                CIA__NextPressed();
                DmCCAAContext_.OnGraphicsCasteValueChanges += new EventHandler(DmContext__OnGraphicsCasteValueChanges);
                return;
            }
            else if((CloneDisplaysCollection_.Count + DisabledDisplaysCollection_.Count) == (SelectedGrid_.X * SelectedGrid_.Y))
            {
                DmCCAAContext_.AvailableAdapterClone(SGraphicsAdapter_, DisabledDisplaysCollection_);
                DmCCAAContext_.AutoApplyNoRevert();
                AutoConfigure_ = true;
                DmCCAAContext_.OnGraphicsCasteValueChanges += new EventHandler(DmContext__OnGraphicsCasteValueChanges);
                return;
            }
            else
            {
                // Any other count, for example more clone and disabled displays than the grid has
                // cells, leaves the user to add clones one at a time through the palette.
                OneByOneDisplayGroupConfigure_ = true;
            }
            DisplayGroupSurface displayGroupSurface = new DisplayGroupSurface(DmCCAAContext_, DmUIContext_, StringHolder_);
            // ShowCanvas returns the canvas it replaced, which is kept so the exit paths can bring
            // the arranger back.
            CanvasToRestore_ = ContentPanel_.ShowCanvas(displayGroupSurface);
            // A bitmap sized to the arranger is drawn from it and passed to SurfaceGrow together
            // with the selected surface's own bitmap.
            Bitmap actualCanvasBitmap = new Bitmap(SurfacesArranger_.Size.Width,SurfacesArranger_.Size.Height);
            SurfacesArranger_.DrawToBitmap(actualCanvasBitmap, SurfacesArranger_.ClientRectangle);
            // The size must be computed before the location, which centres the surface using that
            // size.
            CalculateZoomedSurfaceSize(displayGroupSurface);
            CalculateZoomedSurfaceLocation(displayGroupSurface);
            
            // The surface grows from the selected surface's size and location toward
            // ZoomedSurfaceSize; layout is suspended while it is added and started.
            SLSSurface_ = new SurfaceGrow(DmCCAAContext_, DmUIContext_, SGraphicsAdapter_, SelectedSurface_.Size, ZoomedSurfaceSize,
                SelectedSurface_.Location, new Point(0, 0), SelectedSurface_.SurfaceBitmap, actualCanvasBitmap, false);
            SLSSurface_.SurfaceCreatingUpdateVisual(true);
            displayGroupSurface.SuspendLayout();
            SLSSurface_.Location = ZoomedSurfaceLocation;
            SLSSurface_.TabIndex = 1;
            displayGroupSurface.AddSurface(SLSSurface_);
            SLSSurface_.BringToFront();
            SLSSurface_.GrowSurface();
            displayGroupSurface.ResumeLayout();
                        
            // Progress counts clones toward the grid's cell count; for a 3x2 grid with two clones
            // the bar starts at 2 of 6.
            int maxValue = SelectedGrid_.X * SelectedGrid_.Y;     
            PaletteInstructionArea_.ShowProgressBar = true;
            PaletteInstructionArea_.ProgressBarMaxValue = maxValue;
            PaletteInstructionArea_.ProgressBarValue = CloneDisplaysCollection_.Count;
            // Clones come first in the palette list, then the disabled displays.
            CandidatesForSLS_ = new List<DisplayInfo>(CloneDisplaysCollection_);
            CandidatesForSLS_.AddRange(DisabledDisplaysCollection_);
            UpdatePIAAndCIA(CandidatesForSLS_);
        }

        /// <summary>
        /// Fits the group surface to the canvas while keeping the requested mode's aspect ratio.
        /// For 90 or 270 degrees the height is 90% of the canvas height: a 1920x1080 mode on a
        /// 600-pixel canvas gives ratio 0.5625, height 540 and width 304. Otherwise a wide mode
        /// takes 80% of the parent width: 1000 gives 800x450. Failures are logged and leave the
        /// previous size.
        /// </summary>
        private void CalculateZoomedSurfaceSize(DisplayGroupSurface displayGroupSurface)
        {
            try
            {
                double aspectRatio;
                var modeInfo = new ModeInfo(SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested);
                // The rotated case measures the previous canvas, the other case the display group
                // surface's parent.
                var canvasSize = new Size(CanvasToRestore_.Size.Width, CanvasToRestore_.Size.Height);
                Angle actOrientation = SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested.Orientation;
                if ((int)actOrientation == 270 || (int)actOrientation == 90)
                {
                    aspectRatio = Convert.ToDouble(modeInfo.YRes) / Convert.ToDouble(modeInfo.XRes);
                    ZoomedSurfaceSize.Height = Convert.ToInt32(0.9  * canvasSize.Height);
                    if (aspectRatio > 1)
                    {
                        ZoomedSurfaceSize.Width = Convert.ToInt32(ZoomedSurfaceSize.Height / aspectRatio);
                    }
                    else
                    {
                        ZoomedSurfaceSize.Width = Convert.ToInt32(ZoomedSurfaceSize.Height * aspectRatio);
                    }
                }
                else
                {
                    aspectRatio = Convert.ToDouble(modeInfo.XRes) / Convert.ToDouble(modeInfo.YRes);
                    if (aspectRatio > 1)
                    {
                        ZoomedSurfaceSize.Width = Convert.ToInt32(0.8 * displayGroupSurface.Parent.Width);
                        ZoomedSurfaceSize.Height = Convert.ToInt32(ZoomedSurfaceSize.Width / aspectRatio);
                    }
                    else
                    {
                        // A mode that is not wider than tall uses 90% of the parent height; these
                        // casts truncate where Convert.ToInt32 above rounds.
                        ZoomedSurfaceSize.Height = (int)(0.9 * displayGroupSurface.Parent.Height);
                        ZoomedSurfaceSize.Width = (int)(ZoomedSurfaceSize.Height * aspectRatio);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Centres the surface in the parent with integer division: a 1000x600 parent and an
        /// 800x450 surface give (100, 75).
        /// </summary>
        private void CalculateZoomedSurfaceLocation(DisplayGroupSurface displayGroupSurface)
        {
            ZoomedSurfaceLocation.X = (displayGroupSurface.Parent.Width - ZoomedSurfaceSize.Width)/2;
            ZoomedSurfaceLocation.Y = (displayGroupSurface.Parent.Height - ZoomedSurfaceSize.Height) / 2;
        }

        /// <summary>
        /// Builds the grid choices for the adapter and, as a side effect, reloads the clone and
        /// disabled collections used elsewhere. A failure is logged and leaves the list as it was,
        /// which ExecuteSLSCreate treats as no possible grid when it is empty.
        /// </summary>
        private void GetListOfPossibleGrids(SGraphicsAdapter sGraphicsAdapter, ref List<XY> listOfPossibleGrids)
        {
            try
            {
                //get list of possible SLS maps available on current adapter
                ReadOnlyCollection<PossibleSLSMapInfo> listOfPossibleSLSMaps = DmCCAAContext_.GetPossibleSLSMapLists(sGraphicsAdapter.BDF);
                //get list of clone displays on current target surface
                CloneDisplaysCollection_ = DmCCAAContext_.GetSLSCapableClonedDisplays(sGraphicsAdapter, false);
                DisabledDisplaysCollection_ = DmCCAAContext_.GetDisabledSLSCapableDisplays(sGraphicsAdapter);

                CalculateSLSListOfPossibleGrids(listOfPossibleSLSMaps, ref listOfPossibleGrids);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Keeps a map's grid only when every display in the map is cloned or disabled on the
        /// adapter; each map display adds at most one to the count, and a grid already listed is
        /// not added again. Example: a 3x1 map of displays 1, 2 and 3 with clones {1, 2} and
        /// disabled {3} counts 3 and is kept; without display 3 it counts 2 and is skipped.
        /// </summary>
        private void CalculateSLSListOfPossibleGrids(ReadOnlyCollection<PossibleSLSMapInfo> listOfPossibleSLSMaps, ref List<XY> listOfPossibleGrids)
        {
            foreach (PossibleSLSMapInfo slsMapInfo in listOfPossibleSLSMaps)
            {
                int neededDisplayCount = 0;
                Boolean foundInClone = false;
                for (int displayIndex = 0; displayIndex < slsMapInfo.DisplayIDList.Count; displayIndex++)
                {
                    for (int cloneIndex = 0; cloneIndex < CloneDisplaysCollection_.Count; cloneIndex++)
                    {
                        if (CloneDisplaysCollection_[cloneIndex].DisplayIndex == slsMapInfo.DisplayIDList[displayIndex].DisplayIndex)
                        {
                            neededDisplayCount++;
                            foundInClone = true;
                            break;
                        }
                    }

                    // Disabled displays are searched only when the clone search missed, so a
                    // display in both lists is counted once.
                    if (!foundInClone)
                    {
                        for (int disabledIndex = 0; disabledIndex < DisabledDisplaysCollection_.Count; disabledIndex++)
                        {
                            if (DisabledDisplaysCollection_[disabledIndex].DisplayIndex == slsMapInfo.DisplayIDList[displayIndex].DisplayIndex)
                            {
                                neededDisplayCount++;
                                break;
                            }
                        }
                    }
                    // Reset for the next display of the map.
                    foundInClone = false;
                }
                if (neededDisplayCount == (slsMapInfo.Grid.X * slsMapInfo.Grid.Y) && !listOfPossibleGrids.Contains(slsMapInfo.Grid))
                {
                    listOfPossibleGrids.Add(slsMapInfo.Grid);    
                }
            }
        }

        /// <summary>
        /// Switches the instruction areas into group-building mode; Next stays disabled until the
        /// caste handler sees the clones fill the grid, and the events that drive this mode are
        /// subscribed last.
        /// </summary>
        private void UpdatePIAAndCIA(List<DisplayInfo> candidates)
        {
            PaletteInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowNotification = true;
            PaletteInstructionArea_.ShowText(StringHolder_.lblPIACreateSLS.Text);
            CanvasInstructionArea_.ShowText(StringHolder_.lblCIACreateSLS.Text);
            CanvasInstructionArea_.ShowAbortButton = true;
            CanvasInstructionArea_.ShowNextButton = true;
            CanvasInstructionArea_.EnableNextButton = false;
            DisplaysPalette_.ShowDisplays(new ReadOnlyCollection<DisplayInfo>(candidates));
            SubscribeForEvents();
        }

        private void SubscribeForEvents()
        {
            DmCCAAContext_.OnGraphicsCasteValueChanges += new EventHandler(DmContext__OnGraphicsCasteValueChanges);
            DisplaysPalette_.OnDisplaySelectionChanged += new EventHandler<DisplaySelectionChangedEventArgs>(OnDisplaySelected);
            CanvasInstructionArea_.NextPressed += CIA__NextPressed;
            CanvasInstructionArea_.AbortPressed += CIA__AbortPressed;
        }

        /// <summary>
        /// While NextPressed_ is set the caste subscription is kept, because the handler still has
        /// to see the new SLS map appear. Removing a new delegate instance works because delegates
        /// with the same target and method compare equal.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (!NextPressed_)
                DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler(DmContext__OnGraphicsCasteValueChanges);
            DisplaysPalette_.OnDisplaySelectionChanged -= new EventHandler<DisplaySelectionChangedEventArgs>(OnDisplaySelected);
            CanvasInstructionArea_.NextPressed -= CIA__NextPressed;
            CanvasInstructionArea_.AbortPressed -= CIA__AbortPressed;
        }

        /// <summary>
        /// Returns the instruction areas and palette to their default state and detaches the
        /// handlers; used when the group step ends through Next or Abort.
        /// </summary>
        private void ShowInitialActivityState()
        {
            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();
            PaletteInstructionArea_.ShowDefaultText();
            CanvasInstructionArea_.ShowAbortButton = false;
            CanvasInstructionArea_.ShowNextButton = false;
            DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
            UnsubscribeFromEvents();
        }

        /// <summary>
        /// Like ShowInitialActivityState but leaves the buttons and subscriptions alone; used when
        /// ArrangeActions reports it has finished.
        /// </summary>
        private void ShowAfterArrangeInitialActivityState()
        {
            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();
            PaletteInstructionArea_.ShowDefaultText();
            DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
        }

		/// <summary>
		/// Gives the next cell in row order after the last display already in the map. Example for
		/// a 3x2 grid: (0,0), (1,0), (2,0), (0,1), (1,1), (2,1). When the grid is full only X is
		/// reset to 0, Y keeps the caller's value, and an error is logged.
		/// </summary>
		private void GetNewGridPosition(SLSMapGridInfo SLSMapGrid, ref XY PositionInGrid)
		{
			int SLSDisplayIDCount = SLSMapGrid.SLSDisplayIDList.Count;

			if (SLSDisplayIDCount == 0)
			{
				PositionInGrid.X = 0;
				PositionInGrid.Y = 0;
				return;
			}
			else
			{
				// Only the last entry is read, so entries must be added in fill order.
				XY LastPositionInGrid = SLSMapGrid.SLSDisplayIDList[SLSDisplayIDCount - 1].PositionInGrid;
				if (LastPositionInGrid.X + 1 < SelectedGrid_.X)
				{
					PositionInGrid.X = LastPositionInGrid.X + 1;
					PositionInGrid.Y = LastPositionInGrid.Y;
					return;
				}
				
				PositionInGrid.X = 0;
				if (LastPositionInGrid.Y + 1 < SelectedGrid_.Y)
				{
					PositionInGrid.Y = LastPositionInGrid.Y + 1;
					return ;
				}
                LogMessages.LogError("Number of rows already reached maximum: Last filled row position = " + LastPositionInGrid.Y.ToString());
            }
		}

        /// <summary>
        /// Offers a remove item only when the adapter clones more than one display and the clicked
        /// display is one of them; otherwise it returns null and no menu appears.
        /// </summary>
        private ToolStripDropDown CreateClonedDisplayMenu(VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Display display)
        {
            ToolStripDropDownMenu contextMenu = null;
            ReadOnlyCollection<DisplayInfo> clonedDisplays = DmCCAAContext_.GetClonedDisplays(SGraphicsAdapter_, true);
            if (clonedDisplays.Count > 1)
            {
                int DisplayIndex = display.DisplayInfo.DisplayIndex;
                Boolean DisplayInfoFoundInClone = false;
                foreach (DisplayInfo clonedDispInfo in clonedDisplays)
                {
                    if (clonedDispInfo.DisplayIndex == DisplayIndex)
                    {
                        DisplayInfoFoundInClone = true;
                        break;
                    }
                }
                if (DisplayInfoFoundInClone)
                {
                    if (contextMenu == null)
                    {
                        contextMenu = new ToolStripDropDownMenu();
                    }
                    contextMenu.Opacity = MenuOpacity;
                    ToolStripDropDownItem aToolStripMenuItem = new ToolStripMenuItem();
                    aToolStripMenuItem = ShowRemoveDisplayMenuItem(display);
                    if (aToolStripMenuItem != null)
                    {
                        contextMenu.Items.Add(aToolStripMenuItem);
                    }
                }
            }
            return contextMenu;
        }
        /// <summary>
        /// The display is stored in Tag so OnMenuItemClick knows which display to remove.
        /// </summary>
        private ToolStripDropDownItem ShowRemoveDisplayMenuItem(VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Display display)
        {
            ToolStripMenuItem removeDisplayMenuItem = new ToolStripMenuItem(StringHolder_.lblMenuRemove.Text);
            removeDisplayMenuItem.Tag = display;
            removeDisplayMenuItem.Click += new EventHandler(OnMenuItemClick);
            return removeDisplayMenuItem;
        }

        /// <summary>
        /// This acts on the display the menu was built for.
        /// </summary>
        private void OnMenuItemClick(Object obj, EventArgs ea)
        {
            VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Display display = ((ToolStripMenuItem)obj).Tag as VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Display;
            // In one-by-one mode the resulting caste change lets the handler lower the progress
            // bar and recheck the Next button.
            DmCCAAContext_.Unclone(display.DisplayInfo, SGraphicsAdapter_);
            DmCCAAContext_.AutoApply();
        }

        /// <summary>
        /// Handle the Display selection change
        /// add a clone display with automatic position assignment
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="DisplaySelectionEventArgs"></param>
        private void OnDisplaySelected(Object sender, DisplaySelectionChangedEventArgs DisplaySelectionEventArgs)
        {
            try
            {
                VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Display display = DisplaySelectionEventArgs.NewSelection;
                // A pick is ignored when the display is unavailable or the clones already fill the
                // grid, so no more clones than cells are requested; the applied change reaches the
                // caste handler, which updates progress.
                if (display.Available && (CloneDisplaysCollection_.Count < (SelectedGrid_.X * SelectedGrid_.Y)))
                {
                    DmCCAAContext_.AvailableAdapterClone(SGraphicsAdapter_, display.DisplayInfo);
                    DmCCAAContext_.AutoApply();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        
        /// <summary>
        /// Requests a new SLS map built from the adapter's displays, or arranges directly when the
        /// adapter already has an active map with the selected grid. Called by the Next button, by
        /// ExecuteSLSCreate when clones already fill the grid, and by the caste handler in auto
        /// mode.
        /// </summary>
        private void CIA__NextPressed()
        {
            try
            {
                LogMessages.LogError("In CIA_NextPressed");
                OneByOneDisplayGroupConfigure_ = false;
                // Reloads the adapter so the current SLS values reflect the last apply.
                SGraphicsAdapter_ = (SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter);
                // An active map with a valid index and the same grid needs no re-creation, so
                // arranging starts at once.
                if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current && (-1 < SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex.Current))
                {
                    if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.Equals(SelectedGrid_))
                    {
                        //don't need to create sls, do arrange
                        try
                        {
                            LogMessages.LogError("In CIA_NextPressed, don't need to re-create SLS");
                            if (CanvasToRestore_ != null)
                            {
                                ShowInitialActivityState();
                                (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                                ContentPanel_.ShowCanvas(CanvasToRestore_);
                            }
                            Arranging_ = true;
            
                            StartArrangeActions_ = new ArrangeActions(DmCCAAContext_, DmUIContext_, ContentPanel_,
                                PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_,
                                SurfacesArranger_, SelectedSurface_, true);
                            // A true result means arranging is already complete, so the activity
                            // ends now; the finished handler is attached in either case.
                            if (StartArrangeActions_.ExecuteArrange())
                            {
                                if (SLSSurface_ != null)
                                {
                                    SLSSurface_.SurfaceCreatingUpdateVisual(false);
                                }
                                SendOnFinished();
                            }
                            if (PaletteInstructionArea_.ShowProgressBar)
                            {
                                PaletteInstructionArea_.ShowProgressBar = false;
                            }
                            StartArrangeActions_.OnArrangingFinished += new EventHandler<ArrangingFinishedEventArgs>(OnArrangingFinished);

                        }
                        catch (Exception ex)
                        {
                            LogMessages.Exception(ex);
                            if (SLSSurface_ != null)
                            {
                                SLSSurface_.SurfaceCreatingUpdateVisual(false);
                            }
                            SendOnFinished();
                        }
                        // Returning still runs the finally block below.
                        return;
                    }
                }
                //need to re-create sls
                LogMessages.LogError("In CIA_NextPressed, need to create SLS");
                SLSMapGridInfo TheSLSMapGridInfo = new SLSMapGridInfo(true);
                // The new request starts from a copy of the requested grid info with its display
                // lists emptied, then one entry per adapter display is appended in row order.
                TheSLSMapGridInfo = new SLSMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested);
                SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList.Clear();
                TheSLSMapGridInfo.SLSDisplayIDList.Clear();
                ReadOnlyCollection<DisplayIDInfo> DisplayIDInfoList = DmCCAAContext_.GetDisplayIDInfoList(SGraphicsAdapter_);
                // With no displays to place there is nothing to build; the catch ends the
                // activity.
                if (DisplayIDInfoList.Count == 0)
                {
                    throw new Exception("There is no clone displays in the list");
                }
                TheSLSMapGridInfo.Grid = SelectedGrid_;
                TheSLSMapGridInfo.PreferredDisplayID = DisplayIDInfoList[0]; // From Clone Mode take current display info
                for (int displayIndex = 0; displayIndex < DisplayIDInfoList.Count; displayIndex++)
                {
                    SLSDisplayIDInfo SLSDisplayID = new SLSDisplayIDInfo();
                    SLSDisplayID.DisplayID = DisplayIDInfoList[displayIndex];
                    XY theGridPositionInSLSMapGridInfo = new XY();
                    //Get new grid position from grids already present in TheSLSMapGridInfo
                    GetNewGridPosition(TheSLSMapGridInfo, ref theGridPositionInSLSMapGridInfo);
                    SLSDisplayID.PositionInGrid = theGridPositionInSLSMapGridInfo;
                    TheSLSMapGridInfo.SLSDisplayIDList.Add(SLSDisplayID);
                }
                // The map is written to the adapter and applied without revert; NextPressed_ then
                // tells the caste handler to wait for the new SLS map index.
                SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested = TheSLSMapGridInfo;
                SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = true;
                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                DmCCAAContext_.AutoApplyNoRevert();
                NextPressed_ = true;
                LogMessages.LogError("Create SLS requested, NExtPRessed is set to true, registered for Graphics Caste VAlue Changes event");
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
                if (SLSSurface_ != null)
                {
                    SLSSurface_.SurfaceCreatingUpdateVisual(false);
                }
                SendOnFinished();
            }
            finally
            {
                // The arranger canvas is shown again whenever the group canvas was used;
                // ShowInitialActivityState keeps the caste subscription if NextPressed_ was set
                // above.
                if (CanvasToRestore_ != null)
                {
                    ShowInitialActivityState();
                    (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                    ContentPanel_.ShowCanvas(CanvasToRestore_);
                }
            }
        }

        /// <summary>
        /// Closes an open grid dialog, resets the adapter's requested SLS grid and active flag to
        /// their current values so an unapplied request is dropped, then restores the UI and ends
        /// the activity; no apply call is made here.
        /// </summary>
        private void CIA__AbortPressed()
        {
            try
            {
                if (PickGridDlg_ != null)
                {
                    PickGridDlg_.Abort();
                }
                if (!SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.Equals(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current))
                {
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current;
                }
                if (!SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested.Equals(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current))
                {
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current;
                }
                if (PaletteInstructionArea_.ShowProgressBar)
                {
                    PaletteInstructionArea_.ShowProgressBar = false;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                ShowInitialActivityState();
                if (CanvasToRestore_ != null)
                {
                    ContentPanel_.ShowCanvas(CanvasToRestore_);
                }
                if (SLSSurface_ != null)
                {
                    SLSSurface_.SurfaceCreatingUpdateVisual(false);
                }
                SendOnFinished();
            }
        }

        /// <summary>
        /// Runs after each change of graphics values. It skips work once arranging has started or
        /// the adapter is gone, updates counts while a group is being filled, finishes the disable
        /// step, and starts arranging once the requested SLS map exists; more than one section can
        /// run in a single call when several flags are set.
        /// </summary>
        private void DmContext__OnGraphicsCasteValueChanges(object sender, EventArgs e)
        {
            if (OneSLSCreatedFinished)
            {
                return;
            }
            SGraphicsAdapter_ = DmCCAAContext_.GetSGraphicsAdapter(SGraphicsAdapter_.Index);
            if (SGraphicsAdapter_ == null)
            {
                return;
            }
            try
            {
                // The stored arranger is refreshed on each change so it is current when shown
                // again.
                if (CanvasToRestore_ is CLI.Caste.Graphics.Dashboard.Shared.SurfacesArranger)
                {
                    (CanvasToRestore_ as CLI.Caste.Graphics.Dashboard.Shared.SurfacesArranger).RefreshContent();
                }
                if (AutoConfigure_ || OneByOneDisplayGroupConfigure_)
                {
                    CandidatesForSLS_ = null;
                    // preCloneCount keeps the previous disabled count and preDisabledCount the
                    // previous clone count, each taken before its list is reloaded.
                    int preCloneCount = DisabledDisplaysCollection_.Count;
                    DisabledDisplaysCollection_ = DmCCAAContext_.GetDisabledSLSCapableDisplays(SGraphicsAdapter_);
                    int preDisabledCount = CloneDisplaysCollection_.Count;
                    CloneDisplaysCollection_ = DmCCAAContext_.GetSLSCapableClonedDisplays(SGraphicsAdapter_, true);
                    CandidatesForSLS_ = new List<DisplayInfo>(CloneDisplaysCollection_);
                    CandidatesForSLS_.AddRange(DisabledDisplaysCollection_);
                    if (OneByOneDisplayGroupConfigure_)
                    {
                        // Next is enabled exactly when the clones fill the grid, for example 4 of
                        // a 2x2.
                        CanvasInstructionArea_.EnableNextButton =  (CloneDisplaysCollection_.Count == SelectedGrid_.X * SelectedGrid_.Y);
                        if (PaletteInstructionArea_.ShowProgressBar)
                        {
                            PaletteInstructionArea_.ProgressBarValue = CloneDisplaysCollection_.Count;
                        }
                    }
                    // Reacts when exactly one disabled display went away while the clone count
                    // stayed the same, or when no disabled display remains. Example for auto mode
                    // on 2x2: before, 2 clones and 2 disabled; after, 4 clones and 0 disabled, so
                    // the second test holds and Next is pressed.
                    if ((preDisabledCount == CloneDisplaysCollection_.Count && (preCloneCount == DisabledDisplaysCollection_.Count + 1))
                        || (DisabledDisplaysCollection_.Count == 0))
                    {
                        LogMessages.LogError("All displays are cloned; number of clone displays = " + CloneDisplaysCollection_.Count.ToString() + "AutoConfigure = " + AutoConfigure_.ToString() );
                        DisplaysPalette_.ShowDisplays(new ReadOnlyCollection<DisplayInfo>(CandidatesForSLS_));
                        if (AutoConfigure_ && CloneDisplaysCollection_.Count == (SelectedGrid_.X * SelectedGrid_.Y))
                        {
                            LogMessages.LogError("About to set AutoConfigure to false and call CIA_NectPRessed");
                            AutoConfigure_ = false;
                            CIA__NextPressed();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
                if (SLSSurface_ != null)
                {
                    SLSSurface_.SurfaceCreatingUpdateVisual(false);
                }
                SendOnFinished();
                return;
            }
            // Disable step: the handler detaches itself from caste changes and, if cousins remain
            // enabled, sets the timing flag; in both cases the wait continues on runtime component
            // updates.
            if (DisableExtendedRequested_)
            {
                DisableExtendedTimingIssueHappened_ = false;
                try
                {
                    DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler(DmContext__OnGraphicsCasteValueChanges);
                    DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
                    if (DmCCAAContext_.GetEnabledCousinsList(SGraphicsAdapter_.Index).Count == 0)
                    {
                        DisableExtendedRequested_ = false;
                    }
                    else
                    {
                        LogMessages.LogError("Not all extended surfaces are yet disabled");
                        DisableExtendedTimingIssueHappened_ = true;
                    }
                    // The delegate is kept in nc so OnRuntimeComponentUpdated can detach it.
                    nc = delegate(SComponent newSComponent) { OnRuntimeComponentUpdated(newSComponent); };
                    DBUI.Runtime.ComponentUpdated += nc;
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                    if (SLSSurface_ != null)
                    {
                        SLSSurface_.SurfaceCreatingUpdateVisual(false);
                    }
                    SendOnFinished();
                }
            }
            // After Next, a GetNewSLSMapIndex result above -1 means the map exists, -2 means
            // creation failed and the activity ends, and any other value is waited out.
            if (NextPressed_)
            {
                PaletteInstructionArea_.ShowProgressBar = false;
                if (DmCCAAContext_.GetNewSLSMapIndex(SGraphicsAdapter_.BDF) > -1)
                {
                    SGraphicsAdapter_ = DmCCAAContext_.GetSGraphicsAdapter(SGraphicsAdapter_.Index);
                    if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.X != SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.Grid.X)
                        return;//There was previous SLS so wait till new SLS is created and delete previous SLS
                    try
                    {
                        NextPressed_ = false;
                        Arranging_ = true;

                        StartArrangeActions_ = new ArrangeActions(DmCCAAContext_, DmUIContext_, ContentPanel_,
                            PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_, 
                            SurfacesArranger_, SelectedSurface_, true);
                        // OneSLSCreatedFinished is set after this so later caste events are
                        // ignored while arranging runs.
                        if (StartArrangeActions_.ExecuteArrange())
                        {
                            if (SLSSurface_ != null)
                            {
                                SLSSurface_.SurfaceCreatingUpdateVisual(false);
                            }
                            SendOnFinished();
                        }
                        StartArrangeActions_.OnArrangingFinished += new EventHandler<ArrangingFinishedEventArgs>(OnArrangingFinished);
                        OneSLSCreatedFinished = true;
                        
                    }
                    catch(Exception ex)
                    {
                        LogMessages.Exception(ex);
                        if (SLSSurface_ != null)
                        {
                            SLSSurface_.SurfaceCreatingUpdateVisual(false);
                        }
                        // On failure the handler detaches and ends the activity unless arranging
                        // had already been marked as started.
                        DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler(DmContext__OnGraphicsCasteValueChanges);
                        if (!OneSLSCreatedFinished)
                        {
                            SendOnFinished();
                        }
                    }
                }
                else
                {
                    if (DmCCAAContext_.GetNewSLSMapIndex(SGraphicsAdapter_.BDF) == -2)
                    {
                        NextPressed_ = false;
                        DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler(DmContext__OnGraphicsCasteValueChanges);
                        if (SLSSurface_ != null)
                        {
                            SLSSurface_.SurfaceCreatingUpdateVisual(false);
                        }
                        SendOnFinished();
                        return;
                    }
                    // Any other index only clears the creating visual; the subscription stays, so
                    // later events are checked again.
                    if (SLSSurface_ != null)
                    {
                        SLSSurface_.SurfaceCreatingUpdateVisual(false);
                    }
                    if (OneSLSCreatedFinished)
                    {
                        SendOnFinished();
                    }
                }
            }
        }

        /// <summary>
        /// Runs on runtime component updates after the disable request. Once no enabled cousin
        /// remains, and only on the first such call, it detaches itself, waits three seconds and
        /// starts grid selection; ExecuteSLSCreate moves to the arranger's thread if needed.
        /// </summary>
        void OnRuntimeComponentUpdated(SComponent newSComponent)
        {
            if (DisableExtendedRequested_)
            {
                if (DmCCAAContext_.GetEnabledCousinsList(SGraphicsAdapter_.Index).Count == 0)
                {
                    DisableExtendedRequested_ = false;
                }
                else
                {
                    LogMessages.LogError("Not all extended surfaces are disabled");
                }
            }
            if (!DisableExtendedRequested_ && !passedThrough)
            {
                passedThrough = true;
                DBUI.Runtime.ComponentUpdated -= nc;
                nc = null;
                Thread.Sleep(3000);
                ExecuteSLSCreate();
            }
        }
        /// <summary>
        /// Ends the activity after ArrangeActions reports completion, first restoring the default
        /// UI and detaching this handler from StartArrangeActions_.
        /// </summary>
        void OnArrangingFinished(object sender, ArrangingFinishedEventArgs e)
        {
            Arranging_ = false;
            ShowAfterArrangeInitialActivityState();
            StartArrangeActions_.OnArrangingFinished -= new EventHandler<ArrangingFinishedEventArgs>(OnArrangingFinished);
            if (SLSSurface_ != null)
            {
                SLSSurface_.SurfaceCreatingUpdateVisual(false);
            }
            SendOnFinished();
        }
        /// <summary>
        /// Context menu for an object on the canvas: only displays get one, and none while
        /// arranging.
        /// </summary>
        public override ToolStripDropDown GetMenu(object o)
        {
            ToolStripDropDown menu = null;
            if ((o is VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Display) && !Arranging_)
            {
                menu = CreateClonedDisplayMenu(o as VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Display);
            }
            return menu;
        }
    }
}
