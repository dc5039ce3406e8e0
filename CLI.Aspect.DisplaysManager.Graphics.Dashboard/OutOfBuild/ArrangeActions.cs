/*
 * Runs an interactive rearrangement of the displays in an SLS group on one graphics adapter.
 * ExecuteArrange finds the arranger, the selected surface and a fresh adapter copy. Unless the
 * adapter is already in MatchPrimaryOrientation mapping, it requests the largest matching SLS
 * mode. CreateNewCanvasAndArrange then swaps the content panel to a DisplayGroupSurface hosting a
 * SurfaceGrow, which grows from the selected surface to a centred zoomed size. The SurfaceGrow's
 * events drive the rest: growth finishing shows the background, picks are forwarded to
 * subscribers, and the last pick triggers Rearrange, which turns the pick order into new grid
 * positions and applies them. DoCancel and FinishArrange unsubscribe and put the saved canvas
 * back; SGraphicsAdapter_ is re-read through IAdapter.Get before each read, modify and Put.
 */
using System;
using System.Drawing;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.LOG.Foundation;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.Localization.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal class ArrangeActions
    {
        #region Definitions
        
        /// <summary>
        /// Matches the signature of CreateNewCanvasAndArrange, so that method can pass itself to
        /// Control.Invoke when called off the UI thread.
        /// </summary>
        private delegate void ExecuteSLSArrangeDelegate(ref bool finishActivity);
        /// <summary>
        /// Delay time.
        /// </summary>
        private const int CHECKING_TIME = 1500;

        /// <summary>
        /// Supplies adapter lists and mode-list refreshes, and applies requested settings through
        /// AutoApply and AutoApplyNoRevert.
        /// </summary>
        private IDisplayManagerCCAAContext DmCCAAContext_ = null;
        private IDisplayManagerUIContext DmUIContext_ = null;
        /// <summary>
        /// Swaps the visible canvas between the original surfaces arranger and the
        /// DisplayGroupSurface used while picking.
        /// </summary>
        private ContentPanel ContentPanel_ = null;
        private StringHolder1 StringHolder_ = null;
        /// <summary>
        /// Chooses what OnSurfaceGrowingFinished does: true only freezes and repositions the grown
        /// surface, false also shows the black background form.
        /// </summary>
        private bool AutomaticTransition_ = false;        

        /// <summary>
        /// Working copy of the adapter being arranged; it is replaced by IAdapter.Get before reads
        /// and written back with IAdapter.Put after changes to Requested values.
        /// </summary>
        private SGraphicsAdapter SGraphicsAdapter_ = null;

        /// <summary>
        /// Whatever ShowCanvas returned when the DisplayGroupSurface was shown; the restore paths
        /// cast it to SurfacesArranger, refresh it and show it again.
        /// </summary>
        private System.Windows.Forms.Control CanvasToRestore_ = null;

        /// <summary>
        /// The growing, grid-picking surface; null until CreateNewCanvasAndArrange builds it, so
        /// members that touch it require that call first.
        /// </summary>
        private SurfaceGrow SLSSurface_ = null; 
        private Surface SelectedSurface_ = null;
        private SurfacesArranger SurfacesArranger_ = null;
        private Size initialSize = new Size(-1, -1);
        private Size finalSize = new Size(-1, -1);
        private Point initialPoint = new Point(-1, -1);
        private Point finalPoint = new Point(-1, -1);
        /// <summary>
        /// Target size of the grown surface, computed by CalculateZoomedSurfaceSize before the
        /// SurfaceGrow is created.
        /// </summary>
        private Size ZoomedSurfaceSize = new Size(-1, -1);
        /// <summary>
        /// Top-left position that centres ZoomedSurfaceSize inside the DisplayGroupSurface's
        /// parent.
        /// </summary>
        private Point ZoomedSurfaceLocation = new Point(-1, -1);
        private bool HadBezelModes_ = false;
        /// <summary>
        /// First phase of OnRuntimeComponentUpdated: waiting for modeToSet to appear in the
        /// adapter's mode list.
        /// </summary>
        private bool CheckIfSLSModeIsEnumerated = false;
        /// <summary>
        /// Second phase of OnRuntimeComponentUpdated: modeToSet was requested, waiting for the
        /// mapping to become MatchPrimaryOrientation.
        /// </summary>
        private bool CheckIfSLSModeIsApplied = false;
        /// <summary>
        /// Mode chosen by GetHighestMode; requested in ExecuteArrange and searched for again in
        /// OnRuntimeComponentUpdated.
        /// </summary>
        private ModeInfo modeToSet = new ModeInfo();


        private NotifyComponent nc = null;

        #endregion Definitions

        #region Events

        /// <summary>
        /// Private backing event; the internal accessor below only forwards subscriptions here, and
        /// SendOnArrangingFinished raises it.
        /// </summary>
        private event EventHandler<ArrangingFinishedEventArgs> OnArrangingFinished_;
        internal event EventHandler<ArrangingFinishedEventArgs> OnArrangingFinished
        {
            add
            {
                OnArrangingFinished_ += value;
            }
            remove
            {
                OnArrangingFinished_ -= value;
            }
        }

        /// <summary>
        /// Raised by SendOnLastGridPickingFinished when the SurfaceGrow reports that all grids are
        /// picked.
        /// </summary>
        private event EventHandler<PickingGridsFinishedEventArgs> OnLastGridPickingFinished_;
        internal event EventHandler<PickingGridsFinishedEventArgs> OnLastGridPickingFinished
        {
            add
            {
                OnLastGridPickingFinished_ += value;
            }
            remove
            {
                OnLastGridPickingFinished_ -= value;
            }
        }

        /// <summary>
        /// Raised by SendOnFirstGridPickingFinished when the SurfaceGrow reports its first picked
        /// grid.
        /// </summary>
        private event EventHandler<PickingGridsFinishedEventArgs> OnFirstGridPickingFinished_;
        internal event EventHandler<PickingGridsFinishedEventArgs> OnFirstGridPickingFinished
        {
            add
            {
                OnFirstGridPickingFinished_ += value;
            }
            remove
            {
                OnFirstGridPickingFinished_ -= value;
            }
        }        

        #endregion Events

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dmContext">Context.</param>
        /// <param name="dmUIContext">UI context.</param>
        /// <param name="contentPanel">Content panel.</param>
        /// <param name="surfacesArranger">Surfaces arranger, which is used as active canvas.</param>
        /// <param name="selectedSurface">Selected surface.</param>
        /// <param name="automaticTransition">Flag identifying State.</param>
        public ArrangeActions(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, SurfacesArranger surfacesArranger, Surface selectedSurface, bool automaticTransition)
        {
            // surfacesArranger and selectedSurface may be null here; ExecuteArrange then falls
            // back to the panel's canvas and that arranger's SelectedSurface.
            DmCCAAContext_ = dmContext;
            DmUIContext_ = dmUIContext;
            ContentPanel_ = contentPanel;
            SelectedSurface_ = selectedSurface;
            SurfacesArranger_ = surfacesArranger;
            AutomaticTransition_ = automaticTransition;
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Public method for calling arrange actions needed for SLS Arranging.
        /// </summary>
        /// <returns>Status of action.</returns>
        public bool ExecuteArrange()
        {
            // Stays true unless CreateNewCanvasAndArrange builds the picking surface; a true
            // return means no arranging session is running, and the finally block restores the old
            // canvas.
            bool doFinish = true;
            // Both phase flags are cleared so OnRuntimeComponentUpdated does not act on state left
            // from an earlier run.
            CheckIfSLSModeIsEnumerated = false;
            CheckIfSLSModeIsApplied = false;
            try
            {
                #region Getting surface's object's

                if (SurfacesArranger_ == null)
                {
                    SurfacesArranger_ = ContentPanel_.Canvas as SurfacesArranger;
                }

                // Reached when neither the constructor nor the panel's canvas gave a
                // SurfacesArranger; the exception raised here is caught below and logged, and the
                // method returns true.
                if (SurfacesArranger_ == null)
                {
                    LogMessages.ReportErrorAndThrowException("Surfaces Arranger is null object, got from ContentPanel_.CAnvas");
                }

                if (SelectedSurface_ == null)
                {
                    SelectedSurface_ = SurfacesArranger_.SelectedSurface;
                }

                SGraphicsAdapter_ = SelectedSurface_.Adapter;
                // Replaces the surface's adapter with a fresh copy from IAdapter.Get; if that copy
                // is not an SGraphicsAdapter the cast yields null and the next access throws into
                // the catch below.
                SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;

                #endregion Getting surface's object's

                // Starts from the current mode, so GetHighestMode only accepts SLS modes at least
                // as large in both dimensions.
                ModeInfo highestMode = new ModeInfo(SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Current);
                HadBezelModes_ = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count > 0 ? true : false;

                // GetHighestMode requires an exact RefreshRate match, so zero here limits its
                // search to SLS modes whose RefreshRate is 0.
                highestMode.RefreshRate = 0;

                // When the mapping is already MatchPrimaryOrientation, no mode change is requested
                // and the canvas is built straight away.
                if (SGraphicsAdapter_.DisplaysManagerInfo.Mapping.Control.Current.Manner != Mannerism.MatchPrimaryOrientation)
                {
                    GetHighestMode(highestMode, ref modeToSet);
                    SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested = modeToSet;
                    // The order matters: set Requested on the local copy, Put it back to the
                    // adapter, then AutoApplyNoRevert applies it.
                    SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                    DmCCAAContext_.AutoApplyNoRevert();
                }

                CreateNewCanvasAndArrange(ref doFinish);
            }
            catch (Exception ex)
            {
                // Any failure is only logged; doFinish is still true, so the finally block shows
                // the saved canvas if one exists.
                LogMessages.Exception(ex);
            }
            finally
            {
                if (doFinish)
                {
                    if (CanvasToRestore_ != null)
                    {
                        // CanvasToRestore_ is set only once CreateNewCanvasAndArrange has shown
                        // its DisplayGroupSurface, so on a first run that fails earlier nothing is
                        // restored.
                        LogMessages.LogError("We're done!");
                        (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                        ContentPanel_.ShowCanvas(CanvasToRestore_);
                    }
                }
            }
            return doFinish;
        }

        public bool IsGrowingSurfaceOver()
        {
            // Returns the SurfaceGrow's SurfaceGrowing flag as it stands; SLSSurface_ must already
            // exist.
            return SLSSurface_.SurfaceGrowing;
        }

        public void StopGrowingSurfaceThred()
        {
            // Waits in 100 ms Join slices until the resize thread ends or SurfaceGrowing becomes
            // true, then aborts the thread.
            do
            {
            }
            while (!SLSSurface_.ResizeThread.Join(100) && !SLSSurface_.SurfaceGrowing);

            SLSSurface_.ResizeThread.Abort();
        }

        public void Block()
        {
        }

        public void ShowBlackBackgroundForm()
        {
            // Freezes the desktop image and moves the surface to the centred zoomed spot before
            // turning on the arranging visuals and the background form.
            SLSSurface_.MakeStaticDesktopImage();
            SLSSurface_.Location = ZoomedSurfaceLocation;
            SLSSurface_.SurfaceArrangingUpdateVisual(true);
            SLSSurface_.ShowBackgroundForm();
        }

        private void DmContext__OnGraphicsCasteValueChanges(object sender, EventArgs e)
        {
            // Re-reads the adapter so the mapping check below sees the state that caused this
            // event.
            SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;
            if (Mannerism.MatchPrimaryOrientation == SGraphicsAdapter_.DisplaysManagerInfo.Mapping.Control.Current.Manner)
            {
                // Unsubscribes before building the canvas, so later value changes cannot build a
                // second picking surface; the doFinishSLS result is not used.
                DmCCAAContext_.OnGraphicsCasteValueChanges -= DmContext__OnGraphicsCasteValueChanges;
                bool doFinishSLS = true;
                CreateNewCanvasAndArrange(ref doFinishSLS);
            }
            LogMessages.LogError("In Graphics CAste Value Changes");
        }

        private void OnRuntimeComponentUpdated(SComponent newSComponent)
        {
            // Two-phase wait: first for modeToSet to be enumerated, then for the applied mode to
            // produce MatchPrimaryOrientation mapping, and only then is the canvas built.
            if (CheckIfSLSModeIsEnumerated)
            {
                // The mode list is refreshed on every update; if modeToSet is still missing, the
                // flag stays set and the next update checks again.
                DmCCAAContext_.RefreshModeList(SGraphicsAdapter_.Index);
                ReadOnlyCollection<ModeInfo> modeList = SGraphicsAdapter_.DisplaysManagerInfo.GetModeList();

                if (modeList.Contains(modeToSet))
                {
                    CheckIfSLSModeIsEnumerated = false;
                    CheckIfSLSModeIsApplied = true;
                    SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested = modeToSet;
                    SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                    DmCCAAContext_.AutoApplyNoRevert();
                    LogMessages.LogError("In RTComponentUpdated event, mode enumerated, mode to set = " + modeToSet.XRes.ToString() + " x " + modeToSet.YRes.ToString() + "refresh rate = " + modeToSet.RefreshRate.ToString());
                    return;
                }
            }
            else if (CheckIfSLSModeIsApplied)
            {
                bool sgAdapterFound = false;
                // The present adapter list may hold a different object for this adapter, so it is
                // matched on OSAdapterIndex before being re-read.
                ReadOnlyCollection<SGraphicsAdapter> presentAdapters = DmCCAAContext_.GetPresentAdapters();

                foreach (SGraphicsAdapter sgAdapter in presentAdapters)
                {
                    if (sgAdapter.OSAdapterIndex == SGraphicsAdapter_.OSAdapterIndex)
                    {
                        SGraphicsAdapter_ = sgAdapter;
                        sgAdapterFound = true;
                        break;
                    }
                }

                if (sgAdapterFound)
                {
                    sgAdapterFound = false;
                    SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;

                    // Until the mapping reports MatchPrimaryOrientation, CheckIfSLSModeIsApplied
                    // stays true and later updates repeat this check.
                    if (Mannerism.MatchPrimaryOrientation == SGraphicsAdapter_.DisplaysManagerInfo.Mapping.Control.Current.Manner)
                    {
                        // Unsubscribes and clears nc first, so the canvas is created only once for
                        // this session.
                        Component.Dashboard.Shared.Private.DBUI.Runtime.ComponentUpdated -= nc;
                        nc = null;
                        bool doFinishSLS = true;
                        CheckIfSLSModeIsApplied = false;
                        LogMessages.LogError("In Runtime Component event, SLS mode is set, about to call CreateNewCanvasAndArrange");
                        // Waits two seconds on the calling thread before
                        // CreateNewCanvasAndArrange, which marshals itself to the UI thread if
                        // needed.
                        Thread.Sleep(2000);
                        CreateNewCanvasAndArrange(ref doFinishSLS);
                    }
                }
            }
        }

        /// <summary>
        /// Final action executed when surface growing is finished.
        /// Prepares the surface for the pick grid activity.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnSurfaceGrowingFinished(object sender, SurfaceGrowingFinishedEventArgs e)
        {
            //visual stuff
            if (SLSSurface_ != null)
            {
                // The automatic path only freezes and repositions the surface; the manual path
                // below does the same through ShowBlackBackgroundForm and also shows the
                // background.
                if (AutomaticTransition_)
                {
                    SLSSurface_.MakeStaticDesktopImage();
                    SLSSurface_.Location = ZoomedSurfaceLocation;
                    LogMessages.LogError("OnSurfaceGrowingFinished received; Current thread is " + Thread.CurrentThread.Name);
                }
            }

            if (!AutomaticTransition_)
            {
                ShowBlackBackgroundForm();
            }

            LogMessages.LogError("OnSurfaceGrowingFinished received; Current thread is " + Thread.CurrentThread.Name);

        }


        /// <summary>
        /// Final action executed when all grids have been picked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnPickingGridsFinished(object sender, PickingGridsFinishedEventArgs e)
        {
            // Subscribers are told first; then Rearrange writes and applies the new grid, and the
            // background form is hidden last.
            SendOnLastGridPickingFinished();
            Rearrange();
            SLSSurface_.HideBackgroundForm();
        }

        /// <summary>
        /// Event received when the first grid has been picked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnFirstGridPicked(object sender, PickingFirstGridEventArgs e)
        {
            SendOnFirstGridPickingFinished();
        }

        /// <summary>
        /// Block the surfaces arranger while doing arrange.
        /// </summary>
        private void DoArrange()
        {
            // Turns on the arranging visuals and shows the background form; this is the visual
            // part of ShowBlackBackgroundForm without the freeze and move.
            SLSSurface_.SurfaceArrangingUpdateVisual(true);
            SLSSurface_.ShowBackgroundForm();
        }

        /// <summary>
        /// Abort SLS arrange.
        /// </summary>
        public void DoCancel()
        {
            // Requires SLSSurface_; it hides the background, ends the arranging visuals,
            // unsubscribes from the surface and brings back the saved canvas without applying
            // anything.
            SLSSurface_.HideBackgroundForm();
            SLSSurface_.SurfaceArrangingUpdateVisual(false);

            ShowInitialActivityState();

            if (CanvasToRestore_ != null)
            {
                (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                ContentPanel_.ShowCanvas(CanvasToRestore_);
            }
        }

        /// <summary>
        /// Undo the last action (ungrid display group)
        /// </summary>
        public void DoOneStepBack()
        {
            // Hands the undo to the SurfaceGrow; IsGridPickUndoable tells callers whether any pick
            // is left to undo.
            SLSSurface_.UnDo();
        }

        /// <summary>
        /// Determines if last action can be reverted.
        /// </summary>
        /// <returns>Returns true if last action can be reverted.</returns>
        public Boolean IsGridPickUndoable()
        {
            Boolean undoable = false;
            // At least one picked grid means the last pick can be undone; an empty PickedGridsList
            // gives false.
            if (SLSSurface_.PickedGridsList.Count > 0)
            {
                undoable = true;
            }
            return undoable;
        }

        /// <summary>
        /// Finishes the arrange.
        /// </summary>
        public void FinishArrange()
        {
            // Unlike DoCancel, this does not hide the background form, because
            // OnPickingGridsFinished already did that after applying Rearrange.
            SLSSurface_.SurfaceArrangingUpdateVisual(false);

            ShowInitialActivityState();

            if (CanvasToRestore_ != null)
            {
                (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                ContentPanel_.ShowCanvas(CanvasToRestore_);
            }
            if (SGraphicsAdapter_ != null)
            {
                Boolean doFinishSublimeDesktopMode = true;
                // If any active adapter other than this one is both an SLS desktop and primary,
                // the primary prompt is skipped.
                ReadOnlyCollection<SGraphicsAdapter> sGAdapters = DmCCAAContext_.GetActiveAdapters();
                foreach (SGraphicsAdapter sGA in sGAdapters)
                {
                    if (DmCCAAContext_.IsSLSDesktop(sGA) && DmCCAAContext_.IsAdapterPrimary(sGA))
                    {
                        if (SGraphicsAdapter_.Index != sGA.Index)
                        {
                            doFinishSublimeDesktopMode = false;
                        }
                    }
                }
                if (doFinishSublimeDesktopMode)
                {
                    // Only a non-primary adapter is offered to become primary; ShowSLSWarningDlg
                    // returns No, so SetPrimary is not reached as written.
                    if (!SGraphicsAdapter_.DisplaysManagerInfo.Primary.Control.Current)
                    {
                        DialogResult result = ShowSLSWarningDlg();
                        if (result == DialogResult.Yes)
                        {
                            DmCCAAContext_.SetPrimary(SGraphicsAdapter_);
                        }
                    }
                }
            }
        }

        private void CreateNewCanvasAndArrange(ref bool sendOnFinish)
        {
            if (SurfacesArranger_ != null)
            {
                // Called from event threads as well as the UI thread; off the UI thread the method
                // re-enters itself through Invoke and returns.
                if (SurfacesArranger_.InvokeRequired)
                {
                    try
                    {
                        // The ref flag is boxed into an args array because Invoke writes ref
                        // results back into that array, and the next line copies the value out.
                        object[] invokeArgs = new object[] { (object)sendOnFinish };
                        SurfacesArranger_.Invoke(new ExecuteSLSArrangeDelegate(CreateNewCanvasAndArrange), invokeArgs);
                        sendOnFinish = (bool)invokeArgs[0];
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex);
                        // If the marshalled call fails, the saved canvas is shown again and
                        // sendOnFinish is set to true, telling the caller no session is running.
                        if (CanvasToRestore_ != null)
                        {
                            (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                            ContentPanel_.ShowCanvas(CanvasToRestore_);
                        }
                        sendOnFinish = true;
                    }
                    return;
                }
            }

            if (SurfacesArranger_ != null)
            {
                LogMessages.LogError("In CreateNewCanvasAndArrange, SurfacesArranger is not null");
                // Set to true first, so an exception thrown before the surface exists leaves the
                // caller treating the session as finished.
                sendOnFinish = true;
                DisplayGroupSurface dgs = new DisplayGroupSurface(DmCCAAContext_,DmUIContext_, StringHolder_);

                try
                {
                    // Makes sure the panel has the arranger as its canvas, so the ShowCanvas call
                    // below returns it as the canvas to restore.
                    if (ContentPanel_.Canvas == null)
                    {
                        ContentPanel_.Canvas = SurfacesArranger_;
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.LogError(ex.Message);
                    ContentPanel_.Canvas = SurfacesArranger_;
                }

                // CanvasToRestore_ must be set before CalculateZoomedSurfaceSize, which reads its
                // size for rotated modes.
                CanvasToRestore_ = ContentPanel_.ShowCanvas(dgs);
                // Leaves a 2-pixel margin in each dimension inside the parent, e.g. a 800x600
                // parent gives a 798x598 surface group.
                dgs.Size = new Size(dgs.Parent.Size.Width - 2, dgs.Parent.Size.Height - 2);
                dgs.BackColor = Color.Transparent;

                // Takes a snapshot of the arranger at its current size; the SurfaceGrow receives
                // it as its background image.
                Bitmap bmp = new Bitmap(SurfacesArranger_.Size.Width, SurfacesArranger_.Size.Height);
                SurfacesArranger_.DrawToBitmap(bmp, SurfacesArranger_.ClientRectangle);

                CalculateZoomedSurfaceSize(dgs);
                CalculateZoomedSurfaceLocation(dgs);


                #region Create surface

                // The surface starts at the selected surface's size and location and grows to
                // ZoomedSurfaceSize; SelectedSurface_ and SGraphicsAdapter_ must already be set by
                // ExecuteArrange.
                SLSSurface_ = new SurfaceGrow(DmCCAAContext_, DmUIContext_, SGraphicsAdapter_, SelectedSurface_.Size, ZoomedSurfaceSize, SelectedSurface_.Location, new Point(0, 0), SelectedSurface_.SurfaceBitmap, bmp, false);

                // Layout is suspended while the surface is added, and resumed only after growing
                // has started.
                dgs.SuspendLayout();
                SLSSurface_.TabIndex = 1;

                dgs.AddSurface(SLSSurface_);

                #endregion Create surface

                // Handlers are attached before GrowSurface so OnSurfaceGrowingFinished cannot be
                // missed.
                SubscribeForEvents();
                SLSSurface_.BringToFront();
                SLSSurface_.GrowSurface();
                dgs.ResumeLayout();
                // False tells ExecuteArrange the session is running; the finally block there then
                // leaves the DisplayGroupSurface on screen.
                sendOnFinish = false;
            }
            else if (CanvasToRestore_ != null)
            {
                (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                ContentPanel_.ShowCanvas(CanvasToRestore_);
                sendOnFinish = true;
            }
        }

        #region Send Events

        private void SendOnArrangingFinished()
        {
            if (OnArrangingFinished_ != null)
            {
                // Each handler is called on its own from the invocation list, so one that throws
                // does not stop the rest.
                foreach (EventHandler<ArrangingFinishedEventArgs> method in OnArrangingFinished_.GetInvocationList())
                {
                    try
                    {
                        method(this, new ArrangingFinishedEventArgs());
                    }
                    catch (Exception ex)
                    {
                        // protect other subscribers from this exception
                        LogMessages.Exception(ex);
                    }
                }
            }
        }

        private void SendOnLastGridPickingFinished()
        {
            if (OnLastGridPickingFinished_ != null)
            {
                // Same one-by-one raising as SendOnArrangingFinished, with a new argument object
                // for each handler.
                foreach (EventHandler<PickingGridsFinishedEventArgs> method in OnLastGridPickingFinished_.GetInvocationList())
                {
                    try
                    {
                        method(this, new PickingGridsFinishedEventArgs());
                    }
                    catch (Exception ex)
                    {
                        // protect other subscribers from this exception
                        LogMessages.Exception(ex);
                    }
                }
            }
        }

        private void SendOnFirstGridPickingFinished()
        {
            if (OnFirstGridPickingFinished_ != null)
            {
                // Same pattern, but for the first pick; it reuses PickingGridsFinishedEventArgs
                // rather than the surface's PickingFirstGridEventArgs.
                foreach (EventHandler<PickingGridsFinishedEventArgs> method in OnFirstGridPickingFinished_.GetInvocationList())
                {
                    try
                    {
                        method(this, new PickingGridsFinishedEventArgs());
                    }
                    catch (Exception ex)
                    {
                        // protect other subscribers from this exception
                        LogMessages.Exception(ex);
                    }
                }
            }
        }

        #endregion S

        /// <summary>
        /// Gives the answer to the SLS warning, which is always No.
        /// </summary>
        /// <returns>User clicked result.</returns>
        private DialogResult ShowSLSWarningDlg()
        {
            DialogResult result = DialogResult.No;
            return result;
        }

        #region Rearrange by inverting table

        /// <summary>
        /// Determines the new grid indexes based on the picked grid indexes.
        /// The newly determined index list is revered.
        /// </summary>
        private void Rearrange()
        {
            try
            {
                // PickedGridsList holds grid indexes in the order the user picked them; its length
                // must equal the number of displays.
                List<int> displayInfoList = SLSSurface_.PickedGridsList;

                // Re-reads the adapter so both the current map and the Requested list written
                // below come from the same fresh copy.
                SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;

                List<SLSDisplayIDInfo> displayList = new List<SLSDisplayIDInfo>(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.SLSDisplayIDList);

                XY gridSize = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid;

                int count = displayList.Count;

                // The number of picks, the number of displays and the grid cell count X*Y must all
                // match; otherwise the exception is caught below and logged, and nothing is Put or
                // applied.
                if (count != displayInfoList.Count || count != (gridSize.X * gridSize.Y))
                {
                    LogMessages.ReportErrorAndThrowException("Inconsistent number of displays!");
                }
                // Starts as a copy, so an index that never appears in the pick list keeps its
                // copied value.
                List<int> newDisplayInfoList = new List<int>(displayInfoList);

                //[i] - oldPosition, [j] - newPosition
                for (int i = 0; i < displayInfoList.Count; i++)
                {
                    // Builds the inverse of the pick list, so newDisplayInfoList[i] is the pick
                    // order of grid i. For picks [2,0,1]: 0 is at 1, 1 is at 2, 2 is at 0, giving
                    // [1,2,0].
                    for (int j = 0; j < displayInfoList.Count; j++)
                    {
                        if (displayInfoList[j] == i)
                        {
                            newDisplayInfoList[i] = j;
                            break;
                        }
                    }
                }

                int row, col;
                row = col = 0;

                // Selection sort: each outer pass takes the display with the smallest Y, breaking
                // ties by smallest X, moves it to sortedDisplayList and removes it from
                // displayList.
                SLSDisplayIDInfo tempSLSDisplayIdInfo = displayList[0];
                List<SLSDisplayIDInfo> sortedDisplayList = new List<SLSDisplayIDInfo>();

                //sort display IDs - put SLSDisplayIDInfo with smaller positionInGrid first
                for (int i = 0; i < count; i++)
                {
                    for (int j = 0; j < displayList.Count; j++)
                    {
                        // Ordering by row then column puts the sorted list in row-major grid
                        // order, the same order the position walk below uses.
                        if (displayList[j].PositionInGrid.Y < tempSLSDisplayIdInfo.PositionInGrid.Y)
                        {
                            tempSLSDisplayIdInfo = displayList[j];
                        }
                        else if (displayList[j].PositionInGrid.Y == tempSLSDisplayIdInfo.PositionInGrid.Y)
                        {
                            if (displayList[j].PositionInGrid.X < tempSLSDisplayIdInfo.PositionInGrid.X)
                            {
                                tempSLSDisplayIdInfo = displayList[j];
                            }
                        }
                    }

                    sortedDisplayList.Add(tempSLSDisplayIdInfo);
                    displayList.Remove(tempSLSDisplayIdInfo);
                    // Reseeds the candidate with the first remaining item; after the last pass the
                    // list is empty and the seed is no longer needed.
                    if (displayList.Count >= 1)
                    {
                        tempSLSDisplayIdInfo = displayList[0];
                    }
                }

                // Walks the grid cells in row-major order. For a 3x2 grid, i = 0..5 gets (col,row)
                // (0,0),(1,0),(2,0),(0,1),(1,1),(2,1).
                for (int i = 0; i < count; i++)
                {
                    XY newPositionInGrid = new XY();
                    newPositionInGrid.X = col;
                    newPositionInGrid.Y = row;

                    #region Revert positionInGrid for display
                    // Slot i takes the display that was sorted to position newDisplayInfoList[i];
                    // with inverse [1,2,0], slot 0 gets sorted display 1.
                    SLSDisplayIDInfo displayInfo = sortedDisplayList[newDisplayInfoList[i]];

                    displayInfo.PositionInGrid = newPositionInGrid;

                    // Overwrites the Requested list in place by index, so the Requested list must
                    // already have at least count entries.
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList[i] = displayInfo;

                    // The last cell needs no step, so the walk stops here instead of wrapping past
                    // the final row.
                    if (i == count - 1)
                    {
                        break;
                    }

                    // At the last column the walk wraps to column 0 of the next row; wrapping on
                    // the last row would mean more items than cells, so it throws.
                    if (col == gridSize.X - 1)
                    {
                        col = 0;

                        if (row == gridSize.Y - 1)
                        {
                            LogMessages.ReportErrorAndThrowException("Calculation of new display position in the grid is wrong! Current position = " + row.ToString() + "x" + col.ToString());
                        }
                        else
                        {
                            ++row;
                        }
                    }
                    else
                    {
                        if (col == gridSize.X - 1)
                        {
                            LogMessages.ReportErrorAndThrowException("Calculation of new display position in the grid is wrong! Current position = " + row.ToString() + "x" + col.ToString());
                        }
                        else
                        {
                            ++col;
                        }
                    }

                    #endregion
                }

                // Writes the new Requested map back, then AutoApply applies it.
                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                DmCCAAContext_.AutoApply();
            }
            catch(Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// This method converts a matrix presented as a multi dimensional array,
        /// to an array of integers.
        /// The elements in the new array are taken by columns (first column is the first in the new array, etc.). 
        /// </summary>
        /// <param name="array">Multi dimensional array (matrix). Each value present a position in grid.</param>
        /// <param name="col">Column count.</param>
        /// <param name="row">Row count.</param>
        /// <returns>Array of integers representing position in grid (values appear by columns).</returns>
        private int[] ConvertMultiToOneDimension(int[,] array, int col, int row)
        {
            // The output length is col*row; the i loop runs over the first index and j over the
            // second, so element [i,j] lands at l = i*row + j.
            int[] newArray = new int[col * row];
            try
            {
                int l = 0;
                for (int i = 0; i < col; i++)
                {
                    for (int j = 0; j < row; j++)
                    {
                        newArray[l] = array[i, j];
                        l++;
                    }
                }
            }
            catch (Exception ex)
            {
                // An index outside the matrix is logged and the partly filled array is returned.
                LogMessages.Exception(ex);
            }
            return newArray;
        }

        /// <summary>
        /// This method converts a one dimensional array to a matrix (multi dimensional array).
        /// </summary>
        /// <param name="array">Source array.</param>
        /// <param name="width">Destination matrix column count.</param>
        /// <returns>Multi dimensional array.</returns>
        private int[,] ConvertOneToMultiDimension(int[] array, int width)
        {
            // The result has width rows in the first dimension and Length/width in the second; a
            // remainder is dropped by the integer division.
            int[,] newArray = new int[width, array.Length / width];
            try
            {
                int counterOuter = 0;
                int counterInner = 0;
                for (int i = 0; i < array.Length; i++)
                {
                    // Fills across the second index up to width entries, then moves to the next
                    // first index. With 4 items and width 2: [0,0],[0,1],[1,0],[1,1].
                    if (counterInner < width)
                    {
                        newArray[counterOuter, counterInner] = array[i];
                        counterInner++;
                    }
                    else
                    {
                        counterInner = 0;
                        counterOuter++;
                        newArray[counterOuter, counterInner] = array[i];
                        counterInner++;

                    }
                }
            }
            catch (Exception ex)
            {
                // An index error is logged and the partly filled matrix is returned.
                LogMessages.Exception(ex);
            }
            return newArray;
        }

        /// <summary>
        /// This metod rotates a matrix with - 90 degees
        /// </summary>
        /// <param name="matrix">The array to rotate presented as a two dimensional array.</param>
        /// <param name="x">Number of rows in the array.</param>
        /// <param name="y">Number of columns in the array.</param>
        /// <returns>Rotated array.</returns>
        private int[,] RotateMatrix(int[,] matrix, int x, int y)
        {

            // The result swaps the dimensions. For x=2, y=3 and rows [a,b,c],[d,e,f], new[i,j] =
            // matrix[x-j-1,i] gives rows [d,a],[e,b],[f,c].
            int[,] newArray = new int[y, x];
            try
            {
                for (int i = 0; i < y; i++)
                {
                    for (int j = 0; j < x; j++)
                    {
                        newArray[i, j] = matrix[x - j - 1, i];
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return newArray;
        }

        private void GetCurrentArrangement(ref Dictionary<int, XY> currentArrangement)
        {
            // A null dictionary is reported and thrown before any work starts.
            if (currentArrangement == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("ref to current arrangement is null!");
            }
            try
            {
                SLSMapGridInfo currentSLSMapInfo = new SLSMapGridInfo(true);
                currentSLSMapInfo = new SLSMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current);
                for (int i = 0; i < currentSLSMapInfo.SLSDisplayIDList.Count; i++)
                {
                    // Keys are list indexes; a dictionary that already holds one of them makes Add
                    // throw, and that is caught and logged, leaving the entries added so far.
                    currentArrangement.Add(i, currentSLSMapInfo.SLSDisplayIDList[i].PositionInGrid);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        #endregion Rearrange by inverting table

        private void ShowInitialActivityState()
        {
            // Returning to the initial state only detaches this object from the SLSSurface_
            // events; it needs SLSSurface_ to be non-null.
            UnsubscribeFromEvents();
        }

        /// <summary>
        /// Subscribe for surface's grow and picking grid events.
        /// </summary>
        private void SubscribeForEvents()
        {
            // Events can only be attached after CreateNewCanvasAndArrange has created SLSSurface_.
            if (SLSSurface_ == null)
            {
                LogMessages.ReportNullObjectAndThrowException("SLS Surface or CIA object is null!");
            }

            SLSSurface_.OnFirstGridPicked_ += OnFirstGridPicked;
            SLSSurface_.OnSurfaceGrowingFinished_ += OnSurfaceGrowingFinished;
            SLSSurface_.OnPickingGridsFinished_ += OnPickingGridsFinished;
        }

        /// <summary>
        /// Unsubscribe from surface's grow and picking grid events.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            // DoCancel and FinishArrange reach this through ShowInitialActivityState, so both need
            // a created surface.
            if (SLSSurface_ == null)
            {
                LogMessages.ReportNullObjectAndThrowException("SLS Surface or CIA object is null!");
            }

            SLSSurface_.OnFirstGridPicked_ -= OnFirstGridPicked;
            SLSSurface_.OnSurfaceGrowingFinished_ -= OnSurfaceGrowingFinished;
            SLSSurface_.OnPickingGridsFinished_ -= OnPickingGridsFinished;
        }

        private Boolean IsSLSModeListContainsMode(ModeInfo mode)
        {
            Boolean result = false;
            // Linear search of the current SLS mode list using ModeInfo.Equals; it returns on the
            // first match and gives false for an empty list.
            for (Int32 i = 0; i < SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current.Count; i++)
            {
                if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current[i].Equals(mode))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        private void GetHighestMode(ModeInfo mode, ref ModeInfo highestMode)
        {
            // Re-reads the adapter so the SLS mode list is current.
            SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;
            List<ModeInfo> modeInfoList = new List<ModeInfo>(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current);
            Int32 maxRes = mode.XRes;
            Int32 maxVes = mode.YRes; 
            ModeInfo tempMode = new ModeInfo();
            ModeInfo bestMode = mode;
            for (Int32 i = 0; i < modeInfoList.Count; i++)
            {
                tempMode = modeInfoList[i];
                // Only modes with the same colour depth, refresh rate, mode flag and orientation
                // are compared; the rest are skipped.
                if (mode.ColourDepth == tempMode.ColourDepth && mode.RefreshRate == tempMode.RefreshRate && mode.ModeFlag == tempMode.ModeFlag && mode.Orientation == tempMode.Orientation)
                {
                    // A candidate wins if it is larger in one dimension and not smaller in the
                    // other. From 1920x1080, 5760x1080 wins; a later 3840x2160 is narrower than
                    // 5760, so it is rejected.
                    if (tempMode.XRes > maxRes && tempMode.YRes >= maxVes || tempMode.XRes >= maxRes && tempMode.YRes > maxVes)
                    {
                        maxRes = tempMode.XRes;
                        maxVes = tempMode.YRes;
                        bestMode = tempMode;
                    }
                }
                
            }
            // If no candidate passes, the starting mode is returned unchanged.
            highestMode = bestMode;

            Boolean isHighestModeInAllModeList = false;
            List<ModeInfo> allModeInfoList = new List<ModeInfo>(SGraphicsAdapter_.DisplaysManagerInfo.GetModeList());
            foreach (ModeInfo m in allModeInfoList)
            {
                // The first mode in the full mode list with the same orientation and resolution
                // replaces the result, taking that entry's refresh rate and depth.
                if (highestMode.Orientation == m.Orientation &&
                    highestMode.XRes == m.XRes &&
                    highestMode.YRes == m.YRes)
                {
                    highestMode = m;
                    isHighestModeInAllModeList = true;
                    break;
                }
            }
            if (!isHighestModeInAllModeList)
            {
                // With no entry in the full list, fixed defaults of 60 Hz and 32 bpp are used.
                highestMode.RefreshRate = 60;
                highestMode.ColourDepth = Bpp.CD_32BPP;
            }
        }

        /// <summary>
        /// Calculates the width and height of the zoomed surface (width and height of the display surface).
        /// </summary>
        /// <param name="displayGroupSurface">Display surfaces group reference.</param>
        private void CalculateZoomedSurfaceSize(DisplayGroupSurface displayGroupSurface)
        {
         try{
        double distantion;
            // Uses the Requested mode, which ExecuteArrange may just have set to modeToSet.
            ModeInfo mode = new ModeInfo(SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested);
            Size canvasToRestoreSize = new Size(CanvasToRestore_.Size.Width, CanvasToRestore_.Size.Height);
            Angle modeOrientation = SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested.Orientation;

            // For 90 and 270 degree rotation the aspect ratio is inverted and the size is fitted
            // to the saved canvas: height 80% of its height, width capped at 90% of its width.
            if (modeOrientation == Angle.Rotate90x || modeOrientation == Angle.Rotate270x)
            {
                // Example: 5760x1080 rotated on an 800x600 canvas gives ratio 0.1875, height 480
                // and width 90, well under the 720 cap.
                distantion = Convert.ToDouble(mode.YRes) / Convert.ToDouble(mode.XRes);

                ZoomedSurfaceSize.Height = Convert.ToInt32(0.8 * canvasToRestoreSize.Height);
                ZoomedSurfaceSize.Width = Convert.ToInt32(ZoomedSurfaceSize.Height * distantion);

                if (ZoomedSurfaceSize.Width > Convert.ToInt32(0.9 * canvasToRestoreSize.Width))
                {
                    ZoomedSurfaceSize.Width = Convert.ToInt32(0.9 * canvasToRestoreSize.Width);
                    ZoomedSurfaceSize.Height = Convert.ToInt32(ZoomedSurfaceSize.Width / distantion);

                    // After the width cap, the height is clamped again to 80% of the canvas
                    // height.
                    if (ZoomedSurfaceSize.Height > Convert.ToInt32(0.8 * canvasToRestoreSize.Height))
                    {
                        ZoomedSurfaceSize.Height = Convert.ToInt32(0.8 * canvasToRestoreSize.Height);
                    }
                }
            }
            else
            {
                distantion = Convert.ToDouble(mode.XRes) / Convert.ToDouble(mode.YRes);

                // Landscape modes are fitted by width to 80% of the parent. Example: 5760x1080 has
                // ratio about 5.33, so a parent 800 wide gives 640x120.
                if (distantion > 1.0)
                {
                    ZoomedSurfaceSize.Width = Convert.ToInt32(0.8 * displayGroupSurface.Parent.Width);
                    ZoomedSurfaceSize.Height = Convert.ToInt32(ZoomedSurfaceSize.Width / distantion);
                }
                else
                {
                    // Portrait or square modes are fitted by height to 90% of the parent; the int
                    // casts truncate rather than round.
                    ZoomedSurfaceSize.Height = (int)(0.9 * displayGroupSurface.Parent.Height);
                    ZoomedSurfaceSize.Width = (int)(ZoomedSurfaceSize.Height * distantion);
                }
            }
            }catch(Exception ex){
                // Any failure, such as CanvasToRestore_ being null, is logged and leaves
                // ZoomedSurfaceSize as far as it was computed.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Calculates the location of the zoomed surface (location of the display surface) in the picking grids activity state.
        /// </summary>
        /// <param name="displayGroupSurface">Display surfaces group reference.</param>
        private void CalculateZoomedSurfaceLocation(DisplayGroupSurface displayGroupSurface)
        {
            // Centres the zoomed surface; integer division rounds down. Example: an 800x600 parent
            // with a 640x120 surface gives (80, 240).
            ZoomedSurfaceLocation.X = (displayGroupSurface.Parent.Width - ZoomedSurfaceSize.Width) / 2;
            ZoomedSurfaceLocation.Y = (displayGroupSurface.Parent.Height - ZoomedSurfaceSize.Height) / 2;
        }

        #endregion Methods
    }
}
