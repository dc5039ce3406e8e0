namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;
    using ClientRuntime = VELVIVEX.CLI.Component.Client.Shared.Private.ClientRuntime;
    using VELVIVEX.CLI.Component.Client.Shared;

    /// <summary>
    /// This activity has full control over the surfaces arranger and graphics caste
    /// - operates on the surfaces arranger
    /// - performs all critical surface arranger operations
    /// - requests display surface strech manner changes
    /// - requests mode changes
    /// - asks for apply
    /// Upon completion it informs other about the activity state
    /// </summary>
    internal class ActivityCreateDisplayGroup : Activity
    {
        private bool passedThrough;
        private VELVIVEX.CLI.Foundation.NotifyComponent nc;

        private PickGridDialog PickGridDlg_;
        private ReadOnlyCollection<DisplayInfo> CloneDisplaysCollection_;
        private ReadOnlyCollection<DisplayInfo> DisabledDisplaysCollection_;

        private XY SelectedGrid_;

        private SGraphicsAdapter SGraphicsAdapter_;

        private Control CanvasToRestore_;

        private SurfaceGrow SLSSurface_;

        System.Drawing.Size InitialSize = new System.Drawing.Size(-1, -1);
        System.Drawing.Size FinalSize = new System.Drawing.Size(-1, -1);
        System.Drawing.Point InitialPoint = new System.Drawing.Point(-1, -1);
        System.Drawing.Point FinalPoint = new System.Drawing.Point(-1, -1);

        private System.Drawing.Size ZoomedSurfaceSize = new System.Drawing.Size(-1, -1);

        private System.Drawing.Point ZoomedSurfaceLocation = new System.Drawing.Point(-1, -1);

        private List<DisplayInfo> CandidatesForSLS_;
        private bool NextPressed_;
        private bool DisableExtendedRequested_;
        private enum ExtendedDisplays
        {
            None = 0,
            All,
            Some
        }
        private bool AutoConfigure_;
        private bool OneByOneDisplayGroupConfigure_;

        private static double MenuOpacity = 0.90f;

        ArrangeActions StartArrangeActions_;

        Surface SelectedSurface_;
        SurfacesArranger SurfacesArranger_;

        private bool OneSLSCreatedFinished;

        private bool DisableExtendedTimingIssueHappened_;

        private bool Arranging_;

        // Constructor

        /// <summary>
        /// Instantiates a new <see cref="ActivityCreateDisplayGroup" />being provided
        /// with all the needed data to decide what is the state of the graphics caste
        /// </summary>
        /// <param name="dmContext">
        /// The <see cref="VELVIVEX.CLI.Caste.Graphics.Shared.DMContext" /> is a pointer that leads to
        /// Caste functions (that execute commands in the graphics driver),
        /// The pointer must be passed by value to each new activity
        /// </param>
        /// <param name="dmUIContext">
        /// The <see cref="IDisplayManagerUIContext" /> is a pointer that leads to
        /// Display Manager RT functions (that operate in the realm of the
        /// Display Manager in user space)
        /// The pointer must be passed by value to each new activity
        /// </param>
        /// <param name="contentPanel">
        /// Panel that in Display Manager shows either device canvas or some type of drawing to indicate what is happening
        /// Options are: desktop, clone1, clone2, ... extendedSurface - in W7
        /// Type of drawing  - when performing operations like rotate, move, offset, zoom, spslit
        /// </param>
        /// <param name="paletteInstructionArea">
        /// Area in the Palette panel top to display informative message to user
        /// While in create or in arrange display group modes, user is instructed with available options
        /// </param>
        /// <param name="canvasInstructionArea">
        /// Area in the Canvas panel top to display informative message to user
        /// While in create or in arrange display group modes, user is instructed with available options
        /// </param>
        /// <param name="displaysPalette">
        /// The <see cref="DisplaysPalette" />  is the panel that shows all devices available
        /// to be chosen for cloning to current state
        /// </param>
        /// <remarks>
        /// Spawned from Class DisplayArranger in either web environment or in Protected IL<para />
        /// Spawns Activity classes: A-ss, B-ss, C-ss, D1-ss, D2-ss, E, F, G, H ...
        /// </remarks>
        public ActivityCreateDisplayGroup(VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext,
            ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder) : 
            base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {}

        // Methods


        /// <summary>
        /// This is a method of <see cref="Activity" /> to be implemented by this derived class
        /// The method is entered upon activity start<para />
        /// Starts the "create display group" activity :
        /// <para>
        /// - perform all logistic to reconfigure the GUI - activate CIA, PIA, Palette filtered by avaulable clone
        /// group
        /// candidates, display canvas in surface arranger instead of Desktop manager
        /// - set to pool all cloned displays until requested to restore regular canvas
        /// </para>
        /// <para>
        /// At this point the PIA shows "Drag monitor isons on display canvas to form the desired display group"
        /// of
        /// use
        /// The surface arranger cloned surfaces are there to be dragged by user onto cloned display grid - for
        /// example first
        /// cloned surface is hoisted to the (0,0) location ...
        /// </para>
        /// </summary>
        public override void Start()
        {
            bool ret = true;
            passedThrough = false;
            NextPressed_ = false;
            DisableExtendedRequested_ = false;
            AutoConfigure_ = false;
            OneByOneDisplayGroupConfigure_ = false;

            try
            {
                DmCCAAContext_.GetPresentAdapters();

                SurfacesArranger_ = ContentPanel_.Canvas as SurfacesArranger;
                SelectedSurface_ = SurfacesArranger_.SelectedSurface;
                SGraphicsAdapter_ = SelectedSurface_.Adapter;

                // a. SLS creation - look for extended desktops first - 
                ExtendedDisplays displaysInExtendMode = ExtendedDisplays.None;
                List<SGraphicsAdapter> adapters = IsAnySLSDisplayInExtendMode(ref displaysInExtendMode);
                string question = null;

                // With no SLS-capable extended adapters, grid selection can start at once and
                // needs no confirmation dialog.
                if (adapters.Count == 0 && displaysInExtendMode.Equals(ExtendedDisplays.None))
                {
                    ExecuteSLSCreate();
                    ret = false;
                    return;
                }
                else
                {
                    // The dialog text depends on whether every candidate is extended or only some
                    // of them. Any other state is treated as an error.
                    if (adapters.Count != 0 && displaysInExtendMode.Equals(ExtendedDisplays.All))
                    {
                        question = StringHolder_.lblCreateGroupDisableAllExtend.Text;
                    }
                    else if (adapters.Count != 0 && displaysInExtendMode.Equals(ExtendedDisplays.Some))
                    {
                        question = StringHolder_.lblCreateGroupAdditionalGrids.Text;
                    }

                    if (null == question)
                    {
                        LogMessages.ReportErrorAndThrowException("Number of extended displays to disable = " + adapters.Count +
                            " Current extended displays state is: " + displaysInExtendMode.ToString());
                    }

                    DialogResult ret1 = DialogResult.None;
                    SLSCreateGroupDialog dlg = null;

                    using (dlg = new SLSCreateGroupDialog(StringHolder_.lblCreateGroupDialogTitle.Text,
                        question, StringHolder_.lblCIANo.Text, 
                        StringHolder_.lblCIAYes.Text, StringHolder_.lblCreateGroupDialogHelp.Text))
                    {
                        ret1 = dlg.ShowDialog(((IWPFWindow)DBUI.IDBForm).FormHandle);

                        // On OK, the extended adapters are disabled. If one of them was primary,
                        // the selected adapter becomes primary before anything is applied. The
                        // rest of the flow continues from the driver change notification, not from
                        // here.
                        if (DialogResult.OK == ret1)
                        {
                            bool primarySurfaceFound = false;
                            DmCCAAContext_.DisableMultipleSurfaces(adapters);

                            foreach (SGraphicsAdapter adapter in adapters)
                            {
                                if (DmCCAAContext_.IsAdapterPrimary(adapter))
                                {
                                    DmCCAAContext_.SetPrimary(SGraphicsAdapter_);
                                    primarySurfaceFound = true;
                                    break;
                                }
                            }

                            // AutoApplyNoRevert is called here only when no primary was moved.
                            if (! primarySurfaceFound)
                            {
                                DmCCAAContext_.AutoApplyNoRevert();
                            }

                            DisableExtendedRequested_ = true;
                            OneSLSCreatedFinished = false;
                            DmCCAAContext_.OnGraphicsCasteValueChanges += DmContext__OnGraphicsCasteValueChanges;
                            ret = false;
                        }
                        else if ( DialogResult.Cancel == ret1 
                            && displaysInExtendMode.Equals(ExtendedDisplays.All))
                        {
                            ret = true; // Nothing to do 
                        }
                        else if (DialogResult.Cancel == ret1
                            && displaysInExtendMode.Equals(ExtendedDisplays.Some))
                        {
                            ExecuteSLSCreate();
                            ret = false;
                        }
                        dlg = null;
                    }
                }

            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
                ret = true;
            }
            finally
            {
                // If not proceeding with SLS create then need to restore surface arranger and quit activity 
                if (ret == true)
                {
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
        /// This is a method of <see cref="Activity" /> to be implemented by this derived class
        /// The method is entered upon abortion while the activity is running
        /// </summary>
        public override void Abort()
        {
        }

        /// <summary>
        /// Check the candidates for SLS to determine what is the state for create SLS
        /// </summary>
        /// <returns>
        /// true if the all the candidates are aligned with desktop or cloned
        /// </returns>
        private List<SGraphicsAdapter> IsAnySLSDisplayInExtendMode(ref ExtendedDisplays displaysInExtendMode)
        {
            List<SGraphicsAdapter> adaptersInExtendMode = new List<SGraphicsAdapter>();
            displaysInExtendMode = ExtendedDisplays.None;

            ReadOnlyCollection<int> activeCousins = DmCCAAContext_.
                GetEnabledCousinsList(SGraphicsAdapter_.Index);

            // With no enabled cousins, nothing is extended, and only the SLS-capability filtering
            // below still runs.
            if (activeCousins.Count == 0)
            {
                displaysInExtendMode = ExtendedDisplays.None;
            }
            else
            {
                // look if all displays enabled and then no other condition should be considered.
                DisabledDisplaysCollection_ = DmCCAAContext_.GetDisabledDisplays(SGraphicsAdapter_);
                // Every display is already enabled. In that case only the MonoTopLeft mannerisms
                // count as partly extended.
                if (0 == DisabledDisplaysCollection_.Count)
                {
                    Mannerism currMannerism =DmCCAAContext_.GetManner(SGraphicsAdapter_);

                    if (Mannerism.MonoTopLeft == currMannerism || Mannerism.MonoTopLeftSLS  == currMannerism)
                    {
                        displaysInExtendMode = ExtendedDisplays.Some;
                    }
                    else
                    {
                        displaysInExtendMode = ExtendedDisplays.All;
                    }
                }
                else
                {
                    displaysInExtendMode = ExtendedDisplays.Some;
                }
            }

            foreach(int index in activeCousins)
            {
                SGraphicsAdapter adapter = DmCCAAContext_.GetAdapter(index);
                adaptersInExtendMode.Add(adapter);
            }

            // Adapters whose map cannot form a group are dropped. If none remain, the state falls
            // back to None, so Start skips the confirmation.
            if (0 < adaptersInExtendMode.Count)
            {
                List<SGraphicsAdapter> adaptersNotSlsCapable = new List<SGraphicsAdapter>();
                foreach (SGraphicsAdapter adapter in adaptersInExtendMode)
                {
                    if ( ! DmCCAAContext_.IsTheMapSLSCapable(adapter))
                    {
                        adaptersNotSlsCapable.Add(adapter);
                    }
                }

                if (adaptersNotSlsCapable.Count > 0)
                {
                    foreach(SGraphicsAdapter adapter in adaptersNotSlsCapable)
                    {
                        adaptersInExtendMode.Remove(adapter);
                    }

                    if (adaptersInExtendMode.Count == 0)
                    {
                        displaysInExtendMode = ExtendedDisplays.None;
                    }
                }
            }

            return adaptersInExtendMode;
        }

        private List<SGraphicsAdapter> IsAnySLSDisplayInExtendMode1(ref ExtendedDisplays displaysInExtendMode)
        {
            List<SGraphicsAdapter> adaptersInExtendDesktopMode = new List<SGraphicsAdapter>();
            List<SGraphicsAdapter> adaptersWinXInExtendedMode = new List<SGraphicsAdapter>();
            List<SGraphicsAdapter> adaptersWinXInClonedMode = new List<SGraphicsAdapter>();

            // First look at the selected adapter to see which is its dominant mannerism
            Mannerism globalMode_ = DmCCAAContext_.GetManner(SGraphicsAdapter_);
            adaptersInExtendDesktopMode = DmCCAAContext_.GetAdaptersForGPU(SGraphicsAdapter_, delegate(SGraphicsAdapter candidate) 
            {
                return candidate.Active && !candidate.Equals(SGraphicsAdapter_); });

            // Find out which other adapters on the same VideoOutput GPU as the selected adapter are in right mannerism
            adaptersWinXInExtendedMode = DmCCAAContext_.GetAdaptersForGPU(SGraphicsAdapter_, delegate(SGraphicsAdapter candidate)
            {
                return DmCCAAContext_.GetManner(candidate) == Mannerism.MonoExtended &&
                    !candidate.Equals(SGraphicsAdapter_);
            });

            adaptersWinXInClonedMode = DmCCAAContext_.GetAdaptersForGPU(SGraphicsAdapter_, delegate(SGraphicsAdapter candidate)
            {
                return DmCCAAContext_.GetManner(candidate) == Mannerism.MonoTopLeft;
            });

            DisabledDisplaysCollection_ = DmCCAAContext_.GetDisabledSLSCapableDisplays(SGraphicsAdapter_);

            if ((0 == adaptersInExtendDesktopMode.Count) && (0 == adaptersWinXInExtendedMode.Count) &&
                Mannerism.MonoNative == globalMode_)
            {
                // no on any linked surface - primary may or may not be in extend mode
                displaysInExtendMode = ExtendedDisplays.None;
            }
            else if (0 != adaptersInExtendDesktopMode.Count && 0 != adaptersWinXInExtendedMode.Count &&
                   adaptersInExtendDesktopMode.Count == adaptersWinXInExtendedMode.Count &&
                   0 == adaptersWinXInClonedMode.Count &&
                   Mannerism.MonoExtended == globalMode_)
            {
                // The primary and some of the linked were made previously to extended mode - on primary clones may be already exists - SLS create is just another type
                displaysInExtendMode = DisabledDisplaysCollection_.Count > 0 ? ExtendedDisplays.Some : ExtendedDisplays.All;
            }
            else if (0 != adaptersInExtendDesktopMode.Count && 0 != adaptersWinXInExtendedMode.Count &&
                     0 < adaptersWinXInExtendedMode.Count && 0 != adaptersWinXInClonedMode.Count &&
                     Mannerism.MonoTopLeft == globalMode_)
            {
                // The primary and some of the linked were made previously to extended mode - on primary clones may be already exists - SLS create is just another type
                displaysInExtendMode = ExtendedDisplays.Some;
            }
            else if (0 != adaptersInExtendDesktopMode.Count && 0 != adaptersWinXInExtendedMode.Count &&
                   adaptersWinXInExtendedMode.Count == (adaptersInExtendDesktopMode.Count - adaptersWinXInClonedMode.Count) &&
                   Mannerism.MonoExtended == globalMode_)
            {
                // Primary is winX or clone but some of the links are winX and starting with fresh SLS create - no enable displays on primary - must be added here
                displaysInExtendMode = ExtendedDisplays.All;
            }

            if (0 < adaptersWinXInExtendedMode.Count)
            {
                List<SGraphicsAdapter> adaptersNotSlsCapable = new List<SGraphicsAdapter>();
                foreach (SGraphicsAdapter adapter in adaptersWinXInExtendedMode)
                {
                    bool slsCapableDisplayFound = false;
                    ReadOnlyCollection<DisplayInfo> displaysInAdapter = adapter.DisplaysManagerInfo.GetAvailableDisplays();
                    foreach (DisplayInfo displayInfo in displaysInAdapter)
                    {
                        // A display keeps its adapter only when it is active, belongs to that
                        // adapter, and has both flag bits of 10 set in SupportedManners.
                        if (-1 != displayInfo.AdapterIndex && displayInfo.DisplayStatus 
                            && adapter.Index == displayInfo.AdapterIndex &&
                            (displayInfo.SupportedManners & 10) == 10)
                        {
                            slsCapableDisplayFound = true;
                            break;
                        }
                    }
                    if (! slsCapableDisplayFound)
                    {
                        adaptersNotSlsCapable.Add(adapter);
                    }
                }

                if (adaptersNotSlsCapable.Count > 0)
                {
                    foreach (SGraphicsAdapter adapter in adaptersNotSlsCapable)
                    {
                        adaptersWinXInExtendedMode.Remove(adapter);
                    }
                }
            }

            return adaptersWinXInExtendedMode;
        }
        /// <summary>
        /// Called by layout activity when it detects creation of a group was requested and Next button is depressed
        /// Perform all actions requested to create display group
        /// 
        /// </summary>
        private void ExecuteSLSCreate()
        {
            OneSLSCreatedFinished = false;

            // When called off the UI thread, the method re-enters itself through Invoke, so
            // dialogs and controls are created on the thread that owns SurfacesArranger_.
            if (null != SurfacesArranger_ && SurfacesArranger_.InvokeRequired)
            {
                try
                {
                    // Need to wait three seconds for session and CIA_Next message to lose control to returned message  
                    System.Threading.Thread.Sleep(3000);

                    SurfacesArranger_.Invoke(new ExecuteSLSCreateDelegate(ExecuteSLSCreate));
                }
                catch (System.Exception e)
                {
                    LogMessages.Exception(e);

                    if (CanvasToRestore_ != null)
                    {
                        (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                        ContentPanel_.ShowCanvas(CanvasToRestore_);
                    }

                    SendOnFinished();
                }
            }
            else
            {

                // Displays disabled before the runtime caught up would otherwise be missing from
                // the palette.
                if (DisableExtendedTimingIssueHappened_)
                {
                    // Handle the case when display manager ui receives notification of all disabled displays before runtime
                    // the cire send the all disabled disoplays
                    DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
                    DisableExtendedTimingIssueHappened_ = false;
                }

                List<XY> listOfPossibleGrids = new List<XY>();
                GetListOfPossibleGrids(SGraphicsAdapter_, ref listOfPossibleGrids);

                if (0 == listOfPossibleGrids.Count)
                {
                    throw new Exception("No possible grid to select!!!");
                }

                // Pop up window to get grid size (cols, rows)
                Angle orientation = SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested.Orientation;
                SelectedGrid_ = new XY();

                using (PickGridDlg_ = new PickGridDialog(listOfPossibleGrids, orientation, StringHolder_))
                {
                    LogMessages.LogError("Current thread is " + System.Threading.Thread.CurrentThread.Name);
                    DialogResult dlgResult = PickGridDlg_.ShowDialog();

                    if (dlgResult == DialogResult.Yes)
                    {
                        SelectedGrid_ = PickGridDlg_.SelectedGrid;
                    }
                }
                PickGridDlg_ = null;

                // A grid of 0x0 means the picker was closed without a Yes result, because
                // SelectedGrid_ keeps its fresh default.
                if (0 == SelectedGrid_.X  && 0 == SelectedGrid_.Y)
                {
                    throw new Exception("Grid has not been selected!");
                }

                // If the existing clones already fill every cell, for example 4 clones for 2x2,
                // the group is requested at once with no user placement. The subscription that
                // follows lets the driver's reply reach the NextPressed_ branch of the handler.
                if (CloneDisplaysCollection_.Count == SelectedGrid_.X * SelectedGrid_.Y)
                {
                    // Finish the SLS create since all grid positions already been matched
                    LogMessages.LogError("Number of cloned displays matches grid size, assign all displays to certain grid positions, simulate as NExt button is pressed");
                    CIA__NextPressed();
                    DmCCAAContext_.OnGraphicsCasteValueChanges += new EventHandler(DmContext__OnGraphicsCasteValueChanges);
                    return ;
                }

                // If clones plus disabled displays exactly fill the grid, all disabled displays
                // are cloned in one request. The handler then finishes on its own through
                // AutoConfigure_.
                if ((CloneDisplaysCollection_.Count + DisabledDisplaysCollection_.Count) == (SelectedGrid_.X * SelectedGrid_.Y))
                {
                    // clone all and set SLS create - There should not be any extended displays - testing for selective list of displays
                    DmCCAAContext_.AvailableAdapterClone(SGraphicsAdapter_, DisabledDisplaysCollection_);
                    DmCCAAContext_.AutoApplyNoRevert();
                    AutoConfigure_ = true;

                    DmCCAAContext_.OnGraphicsCasteValueChanges += new EventHandler(DmContext__OnGraphicsCasteValueChanges);
                    return;
                }

                // Otherwise the user must drag the remaining displays in one by one, and the Next
                // button stays disabled until the clone count equals the number of grid cells.
                OneByOneDisplayGroupConfigure_ = true;

                // associate the palette with the new grid size and shape (surface arranger step)

                // Show the new created surface only, hide other created surfaces to make a clean canvas
                DisplayGroupSurface displayGroupSurface = new DisplayGroupSurface(DmCCAAContext_,
                    DmUIContext_, StringHolder_);

                // ShowCanvas returns the previous canvas. It is kept so every exit path can put
                // the surfaces arranger back.
                CanvasToRestore_ = ContentPanel_.ShowCanvas(displayGroupSurface);

                // A snapshot of the arranger is passed to SurfaceGrow together with the start and
                // target sizes and locations for its grow visual.
                Bitmap bitmap = new Bitmap(SurfacesArranger_.Size.Width, SurfacesArranger_.Size.Height);
                SurfacesArranger_.DrawToBitmap(bitmap, SurfacesArranger_.ClientRectangle);

                // The size must be computed before the location, because centring uses
                // ZoomedSurfaceSize.
                CalculateZoomedSurfaceSize(displayGroupSurface);
                CalculateZoomedSurfaceLocation(displayGroupSurface);

                SLSSurface_ = new SurfaceGrow(DmCCAAContext_, DmUIContext_, SGraphicsAdapter_,
                    SelectedSurface_.Size, ZoomedSurfaceSize, SelectedSurface_.Location, new System.Drawing.Point(0,0), SelectedSurface_.SurfaceBitmap, bitmap, false);

                SLSSurface_.SurfaceCreatingUpdateVisual(true);

                displayGroupSurface.SuspendLayout();
                SLSSurface_.Location = ZoomedSurfaceLocation;
                SLSSurface_.TabIndex = 1;
                displayGroupSurface.AddSurface(SLSSurface_);

                SLSSurface_.BringToFront();
                SLSSurface_.GrowSurface();
                displayGroupSurface.ResumeLayout();

                int totalSurfaces = SelectedGrid_.X * SelectedGrid_.Y;

                PaletteInstructionArea_.ShowProgressBar = true;
                PaletteInstructionArea_.ProgressBarMaxValue = totalSurfaces;
                // Progress starts at the clones already in place. With 2 clones on a 3x2 grid, the
                // bar shows 2 of 6.
                PaletteInstructionArea_.ProgressBarValue = CloneDisplaysCollection_.Count;

                // update the clone and extended candidates - then disable and remove the clones
                CandidatesForSLS_ = new List<DisplayInfo>(CloneDisplaysCollection_);
                CandidatesForSLS_.AddRange(DisabledDisplaysCollection_);

                UpdatePIAAndCIA(CandidatesForSLS_);
            }
        }

        private void CalculateZoomedSurfaceSize(DisplayGroupSurface displayGroupSurface)
        {
            try
            {
                // Set the new size of the selected surface
                ModeInfo modeInfo = new ModeInfo(SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested);

                System.Drawing.Size surfaceAreaSize = new System.Drawing.Size(CanvasToRestore_.Size.Width, CanvasToRestore_.Size.Height);

                Angle homeOrientation = SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested.Orientation;
                // For a rotated home orientation the mode resolution is read with X and Y swapped,
                // and the height is set to 90% of the canvas height first.
                if (Angle.Rotate270 == homeOrientation || Angle.Rotate90 == homeOrientation)
                {
                    // Swap the x and y resolution for calculation purpose
                    double aspectRatio = Convert.ToDouble( modeInfo.YRes) / Convert.ToDouble(modeInfo.XRes);
                    ZoomedSurfaceSize.Height = Convert.ToInt32(0.90 * surfaceAreaSize.Height);
                    if (aspectRatio > 1)
                    {
                        // Back the height from Width
                        ZoomedSurfaceSize.Width = Convert.ToInt32(ZoomedSurfaceSize.Height / aspectRatio);
                    }
                    else
                    {
                        // Back the YRes from Width
                        ZoomedSurfaceSize.Width = Convert.ToInt32(ZoomedSurfaceSize.Height * aspectRatio);
                    }
                }
                else
                {
                    // For a landscape mode, width takes 80% of the parent and height follows the
                    // aspect ratio. For example, 1920x1080 on an 800-wide parent gives 640x360.
                    // For a portrait mode, height takes 90% of the parent instead.
                    double aspectRatio = Convert.ToDouble(modeInfo.XRes) / Convert.ToDouble(modeInfo.YRes);
                    if (aspectRatio > 1)
                    {
                        ZoomedSurfaceSize.Width = Convert.ToInt32(0.8 * displayGroupSurface.Parent.Width);
                        ZoomedSurfaceSize.Height = Convert.ToInt32(ZoomedSurfaceSize.Width / aspectRatio);
                    }
                    else
                    {
                        ZoomedSurfaceSize.Height = (int)(0.90 * displayGroupSurface.Parent.Height);
                        ZoomedSurfaceSize.Width = (int)(ZoomedSurfaceSize.Height * aspectRatio);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private void CalculateZoomedSurfaceLocation(DisplayGroupSurface displayGroupSurface)
        {
            // This centres the surface in its parent. A parent of 800x600 and a surface of 640x360
            // gives the location (80, 120).
            ZoomedSurfaceLocation.X = (displayGroupSurface.Parent.Width - ZoomedSurfaceSize.Width) / 2;
            ZoomedSurfaceLocation.Y = (displayGroupSurface.Parent.Height - ZoomedSurfaceSize.Height) / 2;
        }

        private void GetListOfPossibleGrids(SGraphicsAdapter sGraphicsAdapter, ref List<XY> listOfPossibleGrids)
        {
            try
            {
                // Get list of possible SLS maps (grids) per selected adapter GPU - Cloned and Disabled must be part otherwise
                // Then the list of clone adapters is a consideration for the calculation
                ReadOnlyCollection<PossibleSLSMapInfo> listOfPossibleSLSMaps =
                    DmCCAAContext_.GetPossibleSLSMapLists(sGraphicsAdapter.BDF);

                // These two collections are the only candidates a map may use. They are refreshed
                // here, so the grid test and the later count checks see the same state.
                CloneDisplaysCollection_ = DmCCAAContext_.GetSLSCapableClonedDisplays(sGraphicsAdapter, false);
                DisabledDisplaysCollection_ = DmCCAAContext_.GetDisabledSLSCapableDisplays(sGraphicsAdapter);

                CalculateSLSListOfPossibleGrids(listOfPossibleSLSMaps, ref listOfPossibleGrids);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private void CalculateSLSListOfPossibleGrids(ReadOnlyCollection<PossibleSLSMapInfo> listOfPossibleSLSMaps, ref List<XY> listOfPossibleGrids)
        {
            foreach (var possibleSLSMap in listOfPossibleSLSMaps)
            {
                int foundCount = 0;
                bool found = false;
                for (int index = 0; index < possibleSLSMap.DisplayIDList.Count; ++index)
                {
                    for (int clones = 0; clones < CloneDisplaysCollection_.Count; ++clones)
                    {
                        if (CloneDisplaysCollection_[clones].DisplayIndex == possibleSLSMap.DisplayIDList[index].DisplayIndex)
                        {
                            ++foundCount;
                            found = true;
                            break;
                        }
                    }

                    // A disabled display is looked up only when the ID was not already matched as
                    // a clone, so one ID is never counted twice.
                    if (!found)
                    {
                        for (int disabled = 0; disabled < DisabledDisplaysCollection_.Count; ++ disabled)
                        {
                            if (DisabledDisplaysCollection_[disabled].DisplayIndex == possibleSLSMap.DisplayIDList[index].DisplayIndex)
                            {
                                ++ foundCount;
                                break;
                            }
                        }
                    }

                    // Reset for the next display ID; otherwise a single clone match would skip the
                    // disabled lookup for every later ID.
                    found = false;
                }
 
                // A map counts as possible only when every display ID it lists was matched to a
                // cloned or disabled candidate. For example, a 2x2 map needs foundCount = 4. Each
                // listed ID adds at most one to the count, because both inner loops break on the
                // first match.
                if (foundCount == possibleSLSMap.Grid.X * possibleSLSMap.Grid.Y)
                {
                    // Several maps can share the same grid size. The list keeps each size once, so
                    // the picker shows no duplicates.
                    if (!listOfPossibleGrids.Contains(possibleSLSMap.Grid))
                    {
                        listOfPossibleGrids.Add(possibleSLSMap.Grid);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the PIA and CIA according to the state of the DisztplayManagerUIApp
        /// </summary>
        /// <param name="candidates">
        /// The cloned and disabled displays that may still be placed into the display group
        /// </param>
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

        // Update events to satisfy around cloned displays only  

        /// <summary>
        /// Subscribe for all needed events
        /// </summary>
        private void SubscribeForEvents()
        {
            DmCCAAContext_.OnGraphicsCasteValueChanges += new EventHandler(DmContext__OnGraphicsCasteValueChanges);
            DisplaysPalette_.OnDisplaySelectionChanged += new EventHandler<DisplaySelectionChangedEventArgs>(OnDisplaySelected);
            CanvasInstructionArea_.NextPressed += new CanvasInstructionArea.NextPressedDelegate(CIA__NextPressed);
            CanvasInstructionArea_.AbortPressed += new CanvasInstructionArea.AbortPressedDelegate(CIA__AbortPressed);
        }

        /// <summary>
        /// Unsubscribe from all events subscribed for in <see cref="SubscribeForEvents" />
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            // After Next, the graphics-caste handler stays subscribed, because the create result
            // still arrives through it.
            if (!NextPressed_)
            {
                DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler(DmContext__OnGraphicsCasteValueChanges);
            }
            DisplaysPalette_.OnDisplaySelectionChanged -= new EventHandler<DisplaySelectionChangedEventArgs>(OnDisplaySelected);
            CanvasInstructionArea_.NextPressed -= new CanvasInstructionArea.NextPressedDelegate(CIA__NextPressed);
            CanvasInstructionArea_.AbortPressed -= new CanvasInstructionArea.AbortPressedDelegate(CIA__AbortPressed);
        }

        /// <summary>
        /// Restores the PIA, CIA and palette to their default state and drops the event subscriptions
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
        /// Restores the PIA, CIA texts and the palette once arranging has finished
        /// </summary>
        private void ShowAfterArrangeInitialActivityState()
        {
            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();
            PaletteInstructionArea_.ShowDefaultText();
            DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
        }

        private void DmContext__OnGraphicsCasteValueChanges(object sender, EventArgs e)
        {
            // After the arrange activity has taken over, later driver notifications are ignored so
            // they cannot start another arrange or end the activity a second time.
            if (OneSLSCreatedFinished)
            {
                return;
            }

            // The adapter object is fetched again by index because the cached one may be stale
            // after the driver changed state. A null result means the adapter is gone, and there
            // is nothing to update.
            SGraphicsAdapter_ = DmCCAAContext_.GetSGraphicsAdapter(SGraphicsAdapter_.Index);
            if (null == SGraphicsAdapter_)
            {
                return;
            }

            try
            {
                if (CanvasToRestore_ is SurfacesArranger)
                {
                    SurfacesArranger surfaceArranger = CanvasToRestore_ as SurfacesArranger;
                    surfaceArranger.RefreshContent();
                }

                if (AutoConfigure_ || OneByOneDisplayGroupConfigure_)
                {
                    CandidatesForSLS_ = null;

                    int prevCount = DisabledDisplaysCollection_.Count;
                    DisabledDisplaysCollection_ = DmCCAAContext_.GetDisabledSLSCapableDisplays(SGraphicsAdapter_);
                    int prevCloned = CloneDisplaysCollection_.Count;
                    CloneDisplaysCollection_ = DmCCAAContext_.GetSLSCapableClonedDisplays(SGraphicsAdapter_, true);
                    CandidatesForSLS_ = new List<DisplayInfo>(CloneDisplaysCollection_);
                    CandidatesForSLS_.AddRange(DisabledDisplaysCollection_);

                    if (OneByOneDisplayGroupConfigure_)
                    {
                        CanvasInstructionArea_.EnableNextButton = CloneDisplaysCollection_.Count == (SelectedGrid_.X * SelectedGrid_.Y);

                        if (PaletteInstructionArea_.ShowProgressBar)
                        {
                            PaletteInstructionArea_.ProgressBarValue = CloneDisplaysCollection_.Count;
                        }
                    }
                    // The candidate set counts as settled when exactly one disabled display turned
                    // into a clone without changing the clone count, or when no disabled displays
                    // remain. For example, going from 2 clones and 3 disabled to 2 clones and 2
                    // disabled matches the first case.
                    if ((prevCloned == CloneDisplaysCollection_.Count && prevCount == (DisabledDisplaysCollection_.Count + 1))
                        || 0 == DisabledDisplaysCollection_.Count)
                    {
                        // All the displays are cloned now
                        LogMessages.LogError("All displays are cloned; number of clone displays = " + CloneDisplaysCollection_.Count.ToString() + "AutoConfigure = " + AutoConfigure_.ToString());
                        DisplaysPalette_.ShowDisplays(new ReadOnlyCollection<DisplayInfo>(CandidatesForSLS_));

                        // Only the automatic path finishes by itself. It waits until the clone
                        // count equals the grid cells, for example 6 for 3x2, and then acts as if
                        // Next was pressed. AutoConfigure_ is cleared first so a later
                        // notification cannot trigger a second create request.
                        if (AutoConfigure_ && CloneDisplaysCollection_.Count == SelectedGrid_.X * SelectedGrid_.Y)
                        {
                            // Finish the SLS create since all grid positions already been matched
                            LogMessages.LogError("About to set AutoConfigure to false and call CIA_NectPRessed");
                            AutoConfigure_ = false;
                            CIA__NextPressed();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LogMessages.Exception(ex);
                if (SLSSurface_ != null)
                {
                    SLSSurface_.SurfaceCreatingUpdateVisual(false);
                }

                SendOnFinished();
                return;
            }

            // This is the path after the user agreed to disable the extended displays. The handler
            // unsubscribes itself and then waits for runtime component updates, so that the grid
            // picker starts only once no enabled cousins remain.
            if (DisableExtendedRequested_)
            {
                DisableExtendedTimingIssueHappened_ = false;

                List<SGraphicsAdapter> adapters = new List<SGraphicsAdapter>();
                try
                {
                    DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler(DmContext__OnGraphicsCasteValueChanges);
                    DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
                    if (0 == DmCCAAContext_.GetEnabledCousinsList(SGraphicsAdapter_.Index).Count)
                    {
                        DisableExtendedRequested_ = false;
                    }
                    else
                    {
                        LogMessages.LogError("Not all extended surfaces are yet disabled");
                        // The flag tells ExecuteSLSCreate to refresh the palette, because the
                        // disabled displays were reported before the runtime finished.
                        DisableExtendedTimingIssueHappened_ = true;
                    }
                    nc =
                    new VELVIVEX.CLI.Foundation.NotifyComponent(OnRuntimeComponentUpdated);
                    DBUI.Runtime.ComponentUpdated += (this.nc);
                }
                catch(Exception ex)
                {
                    LogMessages.Exception(ex);
                    if (SLSSurface_ != null)
                    {
                        SLSSurface_.SurfaceCreatingUpdateVisual(false);
                    }

                    SendOnFinished();
                }
            }

            if (NextPressed_)
            {
                PaletteInstructionArea_.ShowProgressBar = false;
                // GetNewSLSMapIndex is read as a tri-state here. A value of -1 or greater means a
                // map exists, pending or real. A value of -2 means the request failed. Any other
                // value means the result is still unknown, so the activity waits for the next
                // notification.
                if (DmCCAAContext_.GetNewSLSMapIndex(SGraphicsAdapter_.BDF) > -1)
                {
                    // Call the arrange activity here -- either pending or real slsMap were created
                    SGraphicsAdapter_ = DmCCAAContext_.GetSGraphicsAdapter(SGraphicsAdapter_.Index);
                    SLSMapGridInfo currentSLSMapGridInfo = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current;
                    // Arrange starts only when the current grid column count matches the one that
                    // was requested. Otherwise the notification is treated as intermediate.
                    if (currentSLSMapGridInfo.Grid.X == SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.Grid.X)
                    {
                        // We were able to create it OK, so we can't finish activity, we must call arrange activity for responsibility on modes and placements
                        try
                        {
                            NextPressed_ = false;

                            Arranging_ = true;
                            StartArrangeActions_ = new ArrangeActions(DmCCAAContext_, DmUIContext_, ContentPanel_, PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_,
                                StringHolder_, SurfacesArranger_, SelectedSurface_, true);
                            // When ExecuteArrange returns true, arrangement finished at once and
                            // this activity ends here. Otherwise OnArrangingFinished ends it
                            // later.
                            if (StartArrangeActions_.ExecuteArrange())
                            {
                                if (SLSSurface_ != null)
                                {
                                    SLSSurface_.SurfaceCreatingUpdateVisual(false);
                                }

                                SendOnFinished();
                            }
                            StartArrangeActions_.OnArrangingFinished += new EventHandler<ArrangingFinishedEventArgs>(OnArrangingFinished);

                            // This is set only after arrange has been started. The catch below
                            // uses it to decide whether SendOnFinished is still owed.
                            OneSLSCreatedFinished = true;
                        }
                        catch (Exception ex)
                        {
                            LogMessages.Exception(ex);
                            if (SLSSurface_ != null)
                            {
                                SLSSurface_.SurfaceCreatingUpdateVisual(false);
                            }

                            DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler(DmContext__OnGraphicsCasteValueChanges);
                            
                            if (!OneSLSCreatedFinished)
                            {
                                SendOnFinished();
                            }
                        }
                    }
                }
                else if (DmCCAAContext_.GetNewSLSMapIndex(SGraphicsAdapter_.BDF) == -2)
                {
                    // Request failed:
                    NextPressed_ = false;
                    DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler(DmContext__OnGraphicsCasteValueChanges);
                    if (SLSSurface_ != null)
                    {
                        SLSSurface_.SurfaceCreatingUpdateVisual(false);
                    }

                    SendOnFinished();
                    return;
                }
                else
                {
                    // Don't yet know if successful or not - wait until we get new notification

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

        private void OnRuntimeComponentUpdated(SComponent newSComponent)
        {
            // Runtime updates can arrive before every extended display is disabled. The flag is
            // cleared only once the selected adapter has no enabled cousins left.
            if (DisableExtendedRequested_)
            {
                List<SGraphicsAdapter> adapters = new List<SGraphicsAdapter>();
                if (0 == DmCCAAContext_.GetEnabledCousinsList(SGraphicsAdapter_.Index).Count)
                {
                    DisableExtendedRequested_ = false;
                }
                else
                {
                    LogMessages.LogError("Not all extended surfaces are disabled");
                }
            }

            // passedThrough makes sure the grid picker is launched at most once per Start, even if
            // more component updates follow. The handler is detached before the picker opens.
            if (! DisableExtendedRequested_ && ! passedThrough)
            {
                passedThrough = true;
                DBUI.Runtime.ComponentUpdated -= (this.nc);
                nc = null;

                // Need to wait three seconds for session and CIA_Next message to lose control to returned message  
                System.Threading.Thread.Sleep(3000);
              
                ExecuteSLSCreate();
            }

        }


        /// <summary>
        /// When ArrangeActivity finished performing alignment of the surface with the underneath cloned display
        /// We'll get this event to let us know to finish our current activity 
        /// </summary>
        /// <param name="sender"> ident for the event source </param>
        /// <param name="e"> event arguments </param>
        private void OnArrangingFinished(object sender, ArrangingFinishedEventArgs e)
        {
            Arranging_ = false;
            ShowAfterArrangeInitialActivityState();
            // We may be called twice, if we were a new grid created and requested WinX for left display and we detect it came back as MonoNative,
            // in this case need to known not to call again a second arrange activity for second request attempt.
            StartArrangeActions_.OnArrangingFinished -= new EventHandler<ArrangingFinishedEventArgs>(OnArrangingFinished);

            if (SLSSurface_ != null)
            {
                SLSSurface_.SurfaceCreatingUpdateVisual(false);
            }

            SendOnFinished();
        }

        /// <summary>
        /// Called when aborting this activity 
        /// </summary>
        private void CIA__AbortPressed()
        {
            try
            {
                // An open grid picker is closed so an abort cannot leave a modal dialog behind.
                if (PickGridDlg_ != null)
                {
                    PickGridDlg_.Abort();
                }

                // Check if still requested request waiting
                if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.Equals(
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current) == false)
                {
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested =
                        SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current;
                }

                if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested.Equals(
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current) == false)
                {
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested =
                        SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current;
                }

                if (PaletteInstructionArea_.ShowProgressBar)
                {
                    PaletteInstructionArea_.ShowProgressBar = false;
                }
            }
            catch(Exception ex)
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
        /// Called by palette activity upon a new cloned selection
        /// </summary>
        /// <param name="sender">
        /// The sender of the event <see cref="System.Object" />
        /// </param>
        /// <param name="DisplaySelectionEventArgs">
        /// Passed parameter that contains the selected <see cref="Display" />
        /// </param>
        private void OnDisplaySelected(object sender, DisplaySelectionChangedEventArgs DisplaySelectionEventArgs)
        {
            try
            {
                Display candidaterNewSelection = (Display)DisplaySelectionEventArgs.NewSelection;

                // A selection is cloned only while free grid cells remain. Once the clone count
                // reaches X times Y, further picks are ignored.
                if (candidaterNewSelection.Available
                    && CloneDisplaysCollection_.Count < (SelectedGrid_.X * SelectedGrid_.Y))
                {
                    DmCCAAContext_.AvailableAdapterClone(SGraphicsAdapter_, candidaterNewSelection.DisplayInfo);
                    DmCCAAContext_.AutoApply();
                }
            }
            catch(Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        private delegate void ExecuteSLSCreateDelegate();

        private void CIA__NextPressed()
        {
            try
            {
                LogMessages.LogError("In CIA_NextPressed");

                OneByOneDisplayGroupConfigure_ = false;

                // The adapter is reloaded through its interface so that Requested starts from
                // fresh driver values before it is edited.
                SGraphicsAdapter_ = ((ICCAA)SGraphicsAdapter_.IAdapter).Get() as SGraphicsAdapter; ;

                // If an active map already has the chosen grid, the create request is skipped and
                // the flow goes straight to arrangement.
                if ((true == SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current) &&
                    (-1 < SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex.Current))
                {
                    SLSMapGridInfo slsMapGridInfo = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current;
                    XY grid = slsMapGridInfo.Grid;
                    if (grid.Equals(SelectedGrid_))
                    {
                        try
                        {
                            // No need to call the SDK to create an SLS
                            LogMessages.LogError("In CIA_NextPressed, don't need to re-create SLS");

                            if (CanvasToRestore_ != null)
                            {
                                ShowInitialActivityState();
                                (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                                ContentPanel_.ShowCanvas(CanvasToRestore_);
                            }
                            Arranging_ = true;
                            StartArrangeActions_ = new ArrangeActions(DmCCAAContext_, DmUIContext_, ContentPanel_, PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_,
                                StringHolder_, SurfacesArranger_, SelectedSurface_, true);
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
                        return;
                    }
                }

                // Else reconfigure SLS to match the required gris as requested
                LogMessages.LogError("In CIA_NextPressed, need to create SLS");

                SLSMapGridInfo slsMapGrid = new SLSMapGridInfo(true);

                slsMapGrid = new SLSMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested);

                SLSMapGridInfo slsMapGridInfoRequested = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested;
                // The live Requested list is cleared as well as the copy, so stale display IDs do
                // not survive if a later step throws.
                slsMapGridInfoRequested.SLSDisplayIDList.Clear();

                slsMapGrid.SLSDisplayIDList.Clear();

                ReadOnlyCollection<DisplayIDInfo> clonedDisplays = DmCCAAContext_.GetDisplayIDInfoList(SGraphicsAdapter_);
                if (0 == clonedDisplays.Count)  // NumActive == 0
                    throw new Exception("There is no clone displays in the list");

                slsMapGrid.Grid = SelectedGrid_;
                // The first reported display becomes the preferred one, and it also takes cell
                // (0,0) in the loop below.
                slsMapGrid.PreferredDisplayID = clonedDisplays[0];

                for (int i = 0; i < clonedDisplays.Count; i++)
                {
                    SLSDisplayIDInfo slsDisplayIDInfo = new SLSDisplayIDInfo();
                    slsDisplayIDInfo.DisplayID = clonedDisplays[i];

                    XY positionInGrid = new XY();
                    GetNewGridPosition(slsMapGrid, ref positionInGrid);
                    slsDisplayIDInfo.PositionInGrid = positionInGrid;
                    slsMapGrid.SLSDisplayIDList.Add(slsDisplayIDInfo);
                }

                // Requested must be complete before Put and apply, because the driver reads it as
                // one unit. The reply is handled in DmContext__OnGraphicsCasteValueChanges once
                // NextPressed_ is true.
                SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested = slsMapGrid;

                SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = true;
                ((ICCAA)SGraphicsAdapter_.IAdapter).Put(SGraphicsAdapter_);
                DmCCAAContext_.AutoApplyNoRevert();

                NextPressed_ = true;
                LogMessages.LogError("Create SLS requested, NExtPRessed is set to true, registered for Graphics Caste VAlue Changes event");
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
                if (SLSSurface_ != null)
                {
                    SLSSurface_.SurfaceCreatingUpdateVisual(false);
                }

                SendOnFinished();
            }
            finally
            {
                // The arranger canvas is restored on both the success and failure paths whenever a
                // group surface was shown.
                if (CanvasToRestore_ != null)
                {
                    ShowInitialActivityState();
                    (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                    ContentPanel_.ShowCanvas(CanvasToRestore_);
                }
            }
        }

        /// <summary>
        /// Reference XY returns a new position according to current sls grid configuration
        /// </summary>
        /// <param name="SLSMapGrid">
        /// <see cref="SLSMapGridInfo" />
        /// </param>
        /// <param name="PositionInGrid">
        /// reference to out parameter to return the the calculated position as <see cref="XY" />
        /// </param>
        private void GetNewGridPosition(SLSMapGridInfo SLSMapGrid, ref XY PositionInGrid)
        {
            // Positions are handed out in row-major order from the last entry already in the list.
            // For a 3x2 grid the sequence is (0,0), (1,0), (2,0), (0,1), (1,1), (2,1). Because
            // each call reads the previous entry, displays must be appended in the same order the
            // positions are computed.
            int num = SLSMapGrid.SLSDisplayIDList.Count;
            if (0 == num) // This is the first location
            {
                PositionInGrid.X = 0;
                PositionInGrid.Y = 0;
                return;
            }

            SLSDisplayIDInfo lastSLSDisplayIDInfo = SLSMapGrid.SLSDisplayIDList[num - 1];
            XY prevPositionInGrid = lastSLSDisplayIDInfo.PositionInGrid;

            // Stay on the same row while another column fits. With SelectedGrid_.X = 3 and a
            // previous X of 1, the next position is X = 2 on the same row.
            if (prevPositionInGrid.X + 1 < (int)SelectedGrid_.X)
            {
                PositionInGrid.X = prevPositionInGrid.X + 1;
                PositionInGrid.Y = prevPositionInGrid.Y;
                return;
            }

            // The row is full, so wrap to column 0 and move down one row if another row fits.
            PositionInGrid.X = 0;

            if (prevPositionInGrid.Y + 1 < (int)SelectedGrid_.Y)
            {
                PositionInGrid.Y = prevPositionInGrid.Y + 1;
                return;
            }

            // Past the last row, PositionInGrid keeps X = 0 and whatever Y the caller passed in,
            // which is 0 for a fresh XY. Only the log records the overflow.
            LogMessages.LogError("Number of rows already reached maximum: Last filled row position = " + prevPositionInGrid.Y.ToString());

        }


        /// <summary>
        /// Checks whether we are showing the context menu by user and if true, it retrieves context menu
        /// with list of options as remove activate etc 
        /// </summary>
        /// <param name="display">
        /// The <see cref="Display"/> type of display that would trigger context menu (ex. desktop, clone)
        /// </param>
        /// <returns>
        /// The <see cref="ToolStripDropDown"/> Context menu as reference
        /// </returns>
        private ToolStripDropDown CreateClonedDisplayMenu(Display display)
        {
            ToolStripDropDownMenu contextMenu = null;
            ReadOnlyCollection<DisplayInfo> clonedDisplays = DmCCAAContext_.GetClonedDisplays(SGraphicsAdapter_, true);

            // The Remove option is offered only while more than one display is cloned and the
            // clicked display is one of them, so the last clone cannot be removed.
            if (clonedDisplays.Count > 1)
            {
                int candDisplayIndex = display.DisplayInfo.DisplayIndex;

                bool found = false;
                foreach (DisplayInfo dispInfo in clonedDisplays)
                {
                    if (candDisplayIndex == dispInfo.DisplayIndex)
                    {
                        found = true;
                        break;
                    }
                }

                if (found)
                {
                    if (null == contextMenu)
                    {
                        contextMenu = new ToolStripDropDownMenu();
                    }
                    contextMenu.Opacity = MenuOpacity;

                    ToolStripDropDownItem mi = new ToolStripMenuItem();
                    mi = ShowRemoveDisplayMenuItem(display);
                    if (null != mi)
                    {
                        contextMenu.Items.Add(mi);
                    }
                }
            }

            return contextMenu;

        }

        /// <summary>
        /// Shows "Remove" menu item to user in the context menu
        /// </summary>
        /// <param name="display">
        /// The <see cref="Display"/> the device that was clicked shows up to remove menu
        /// </param>
        /// <returns>
        /// On finish <see cref="ToolStripDropDownItem"/> as menu item reference will be returned
        /// </returns>
        private ToolStripDropDownItem ShowRemoveDisplayMenuItem(Display display)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem(StringHolder_.lblMenuRemove.Text);
            menuItem.Tag = display;
            menuItem.Click += new EventHandler(OnMenuItemClick);
            return menuItem;
        }

        // Respond to user click on item to be removed
        /// <summary>
        /// This method is called on removal menu item click by user<para />
        /// Removal functionality
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object"/> is the event sender - it is of the <see cref="ToolStripMenuItem"/> type
        /// </param>
        /// <param name="ea">
        /// The <see cref="System.EventArgs"/> the object that is bundling the needed information for the click event
        /// </param>
        private void OnMenuItemClick(object obj, EventArgs ea)
        {
            // The display to remove is the display the menu was built for.
            Display display = ((ToolStripMenuItem)obj).Tag as Display;
            DmCCAAContext_.Unclone(display.DisplayInfo, SGraphicsAdapter_);
            DmCCAAContext_.AutoApply();
        }

        /// <summary>
        /// Called by display manager main UI upon any click event on a device (display or desktop) that presents a display
        /// group surface
        /// Display manager main app parses the sender and decides if any menu of actions need to display to user depends on
        /// current device state
        /// </summary>
        /// <param name="o">
        /// The sender <see cref="System.Object"/> device to bring up its menu of available options such as remove clone
        /// </param>
        /// <returns>
        /// The <see cref="ToolStripDropDown"/> menu reference created by display manager main ui
        /// </returns>
        public override ToolStripDropDown GetMenu(object o)
        {
            ToolStripDropDown menu = null;
            // No menu is offered while arrangement runs, because arrange owns the surfaces during
            // that time.
            if ((o is Display) && (false == Arranging_))
            {
                menu = CreateClonedDisplayMenu(o as Display);
            }
            return menu;
        }
    }
}
