/*
 * Runs an interactive rearrangement of the displays in one display group. ExecuteArrange first
 * requests the best matching group mode on the selected adapter. CreateNewCanvasAndArrange then
 * replaces the current canvas with a DisplayGroupSurface holding a SurfaceGrow that the user
 * clicks through to pick the display order. Button presses in the canvas instruction area are
 * routed by their current label text to DoArrange, DoCancel, DoOneStepBack or FinishArrange.
 * Rearrange writes the new grid positions back to the adapter. Cancel and finish restore the saved
 * canvas and may start bezel compensation, then raise OnArrangingFinished either at once or when
 * BezelCompensateActions reports Finished. SGraphicsAdapter_ is re-read through IAdapter.Get at
 * several steps, and SLSSurface_ must exist before any event subscription, button handler or
 * visual step runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Timers;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Holds the state of one arrange session. Fields persist between the event handlers, so the
    /// handlers depend on CreateNewCanvasAndArrange having run first.
    /// </summary>
    internal class ArrangeActions
    {
        /// <summary>
        /// Matches the signature of CreateNewCanvasAndArrange, so that method can marshal itself
        /// onto the arranger's UI thread through Control.Invoke and still hand the ref flag back.
        /// </summary>
        private delegate void ExecuteSLSArrangeDelegate(ref bool finishActivity);

        /// <summary>
        /// UI and context collaborators taken from the constructors without null checks; later
        /// methods dereference most of them directly.
        /// </summary>
        private VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.IDisplayManagerCCAAContext DmCCAAContext_ = null;
        private IDisplayManagerUIContext DmUIContext_ = null;
        private VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.DisplaysPalette DisplaysPalette_ = null;
        private ContentPanel ContentPanel_ = null;
        private PaletteInstructionArea PaletteInstructionArea_ = null;
        private CanvasInstructionArea CanvasInstructionArea_ = null;

        /// <summary>
        /// Label texts from this holder are compared with the current button texts, so the text
        /// shown on each instruction-area button is what decides which action a press triggers.
        /// </summary>
        private VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1 StringHolder_ = null;

        /// <summary>
        /// When true, the user is offered Yes/No for the automatic result; when false, the user
        /// picks grids manually with Cancel, Undo and Done.
        /// </summary>
        private bool AutomaticTransition_ = false;

        /// <summary>
        /// Snapshot of the adapter being arranged; it is replaced by IAdapter.Get() before most
        /// reads and written back with IAdapter.Put before each apply.
        /// </summary>
        private VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter SGraphicsAdapter_ = null;
        /// <summary>
        /// The canvas that ShowCanvas returned when the group surface was shown; finish, cancel and
        /// failure paths refresh it and put it back.
        /// </summary>
        private Control CanvasToRestore_ = null;
        /// <summary>
        /// Created only in CreateNewCanvasAndArrange; the public members and the button handlers
        /// dereference it without a null check.
        /// </summary>
        private VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfaceGrow SLSSurface_ = null;
        private SLSEnableDisableWarningDlg SLSWarningDlg_ = null;
        /// <summary>
        /// Either passed to the second constructor or filled in lazily by ExecuteArrange from the
        /// content panel's canvas.
        /// </summary>
        private VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Surface SelectedSurface_ = null;
        private VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfacesArranger SurfacesArranger_ = null;
        /// <summary>
        /// Non-null while a bezel compensation started by ExecuteBezelCompensation is active;
        /// ExecuteBezelCompensation throws if it is already set.
        /// </summary>
        private BezelCompensateActions BezelCompensateActions_ = null;
        /// <summary>
        /// Captured at the start of ExecuteArrange, before any mode change, and passed on to
        /// BezelCompensateActions.
        /// </summary>
        private bool HadBezelModes_ = false;
        private Size InitialSize = new Size(-1, -1);
        private Size FinalSize = new Size(-1, -1);
        private Point InitialPoint = new Point(-1, -1);
        private Point FinalPoint = new Point(-1, -1);
        /// <summary>
        /// Size and Point are structs, so CalculateZoomedSurfaceSize and
        /// CalculateZoomedSurfaceLocation set their members in place on these fields.
        /// </summary>
        private Size ZoomedSurfaceSize = new Size(-1, -1);
        private Point ZoomedSurfaceLocation = new Point(-1, -1);
        /// <summary>
        /// Created by StartPolling; its Elapsed handler runs on a thread-pool thread because no
        /// synchronizing object is set.
        /// </summary>
        private System.Timers.Timer RefreshTimer_ = null;
        private const int CHECKING_TIME = 1500; //checking every 1.5 seconds.
        /// <summary>
        /// Together with the next flag this forms a two-step state for OnRuntimeComponentUpdated:
        /// it first waits for the mode to be enumerated, then for the mapping to show the applied
        /// mode. ExecuteArrange clears both flags.
        /// </summary>
        private bool CheckIfSLSModeIsEnumerated = false; //since by design SLS modes will NOT get enumerated on call to MMChild.Refresh()
        private bool CheckIfSLSModeIsApplied = false; //to allow sufficient time for mode change to take effect.
        /// <summary>
        /// Filled through the ref parameter of GetHighestMode. It is only assigned when the current
        /// mapping manner is not SLSBEZEL.
        /// </summary>
        private ModeInfo modeToSet; //highest mode supported by displays in SLS grid
        /// <summary>
        /// Handler reference that OnRuntimeComponentUpdated removes from Runtime.ComponentUpdated
        /// once the applied mode is observed.
        /// </summary>
        private NotifyComponent nc = null;

        /// <summary>
        /// Private multicast backing field for OnArrangingFinished; SendOnArrangingFinished invokes
        /// each of its handlers separately.
        /// </summary>
        private event EventHandler<VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.ArrangingFinishedEventArgs> OnArrangingFinished_;


        /// <summary>
        /// Leaves SurfacesArranger_ and SelectedSurface_ null, so ExecuteArrange takes them from
        /// ContentPanel_.Canvas and its SelectedSurface.
        /// </summary>
        public ArrangeActions(VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.IDisplayManagerCCAAContext dmContext,
            IDisplayManagerUIContext dmUIContext,
            ContentPanel contentPanel,
            PaletteInstructionArea paletteInstructionArea,
            CanvasInstructionArea canvasInstructionArea,
            VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.DisplaysPalette displaysPalette,
            VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1 stringHolder,
            bool automaticTransition)
        {
            DmCCAAContext_ = dmContext;
            DmUIContext_ = dmUIContext;
            ContentPanel_ = contentPanel;
            PaletteInstructionArea_ = paletteInstructionArea;
            CanvasInstructionArea_ = canvasInstructionArea;
            DisplaysPalette_ = displaysPalette;
            StringHolder_ = stringHolder;
            AutomaticTransition_ = automaticTransition;
        }

        /// <summary>
        /// Uses the given arranger and surface as they are; ExecuteArrange only looks them up if
        /// they are null.
        /// </summary>
        public ArrangeActions(VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.IDisplayManagerCCAAContext dmContext,
            IDisplayManagerUIContext dmUIContext,
            ContentPanel contentPanel,
            PaletteInstructionArea paletteInstructionArea,
            CanvasInstructionArea canvasInstructionArea,
            VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.DisplaysPalette displaysPalette,
            VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1 stringHolder,
            VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfacesArranger surfacesArranger,
            VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Surface selectedSurface,
            bool automaticTransition)
        {
            DmCCAAContext_ = dmContext;
            DmUIContext_ = dmUIContext;
            ContentPanel_ = contentPanel;
            PaletteInstructionArea_ = paletteInstructionArea;
            CanvasInstructionArea_ = canvasInstructionArea;
            DisplaysPalette_ = displaysPalette;
            StringHolder_ = stringHolder;
            SelectedSurface_ = selectedSurface;
            SurfacesArranger_ = surfacesArranger;
            AutomaticTransition_ = automaticTransition;
        }

        #region public members ARRANGE_ACTIONS

        /// <summary>
        /// Returns true when the activity is over at once, because of a failure or no arranger. It
        /// returns false when the growing surface is now shown and OnArrangingFinished will be
        /// raised later.
        /// </summary>
        public bool ExecuteArrange()
        {
            // Starts as true, so an exception before CreateNewCanvasAndArrange still makes the
            // finally block restore the saved canvas and report the activity as finished.
            bool finishActivity = true;
            CheckIfSLSModeIsEnumerated = false;
            CheckIfSLSModeIsApplied = false;
            try
            {
                // If the panel's canvas is not a SurfacesArranger, the as-cast yields null and the
                // next check reports an error, which the catch below logs.
                if (null == SurfacesArranger_)
                {
                    SurfacesArranger_ = ContentPanel_.Canvas as Caste.Graphics.Dashboard.Shared.SurfacesArranger;
                }

                if (null == SurfacesArranger_)
                {
                    LogMessages.ReportErrorAndThrowException("Surfaces Arranger is null object, got from ContentPanel_.CAnvas");
                }

                if (null == SelectedSurface_)
                {
                    SelectedSurface_ = SurfacesArranger_.SelectedSurface;
                }

                // The surface's adapter is replaced by a fresh copy from IAdapter.Get(), so later
                // reads see the current adapter state.
                SGraphicsAdapter_ = SelectedSurface_.Adapter;
                SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as Caste.Graphics.Shared.SGraphicsAdapter;

                ModeInfo currentMode = new ModeInfo(SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Current);
                // True when the group already had at least one bezel mode before this arrange
                // changed anything.
                HadBezelModes_ = 0 < SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count;

                // GetHighestMode requires an exact refresh-rate match in the group mode list, so
                // after this only list entries whose refresh rate is 0 can be chosen as higher
                // modes.
                currentMode.RefreshRate = 0;
                // An adapter already mapped as SLSBEZEL keeps its mode; only the canvas step below
                // runs.
                if (SGraphicsAdapter_.DisplaysManagerInfo.Mapping.Control.Current.Manner != Mannerism.SLSBEZEL)
                {
                    GetHighestMode(currentMode, ref modeToSet);

                    // before entering SLS mode, change to highest mode in the group
                    SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested = modeToSet;

                    // The requested mode must be written back with Put before AutoApplyNoRevert,
                    // or the apply would not see it.
                    SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);

                    DmCCAAContext_.AutoApplyNoRevert();
                }
                // Runs whether or not a mode change was requested; it sets finishActivity to false
                // only when the growing surface is shown.
                CreateNewCanvasAndArrange(ref finishActivity);
            }
            catch (Exception _exc)
            {
                // The exception is logged, not rethrown, so the caller still gets a bool result.
                LogMessages.Exception(_exc);
            }
            finally
            {
                // When finishActivity is false the new group canvas must stay visible, so the old
                // canvas is only restored on the finishing path.
                if (finishActivity)
                {
                    if (CanvasToRestore_ != null)
                    {
                        (CanvasToRestore_ as VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfacesArranger).RefreshContent();
                        ContentPanel_.ShowCanvas(CanvasToRestore_);
                    }
                }
            }

            return finishActivity;
        }

        /// <summary>
        /// Public add/remove wrapper around the private backing event.
        /// </summary>
        internal event EventHandler<VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.ArrangingFinishedEventArgs> OnArrangingFinished
        {
            add { OnArrangingFinished_ += value; }
            remove { OnArrangingFinished_ -= value; }
        }
        #endregion

        /// <summary>
        /// Reads the surface's SurfaceGrowing flag; this requires CreateNewCanvasAndArrange to have
        /// created SLSSurface_.
        /// </summary>
        public bool IsGrowingSurfaceOver()
        {
            return SLSSurface_.SurfaceGrowing;
        }

        /// <summary>
        /// Waits until the resize thread has ended or SurfaceGrowing is true, then aborts it.
        /// </summary>
        public void StopGrowingSurfaceThred()
        {
            // Each Join waits up to 100 ms; the loop ends as soon as the resize thread has ended
            // or the surface reports SurfaceGrowing.
            do
            {
            }
            while ((!SLSSurface_.ResizeThread.Join(100))
                && (!SLSSurface_.SurfaceGrowing));

            SLSSurface_.ResizeThread.Abort(); 
        }

        public void Block()
        {
        }

        /// <summary>
        /// Requires ZoomedSurfaceLocation, which CreateNewCanvasAndArrange computes, and
        /// SLSSurface_.
        /// </summary>
        public void ShowBlackBackgroundForm()
        {
            // this method will make static copy of growing desktop and make it visible on the background
            SLSSurface_.MakeStaticDesktopImage();

            // Places the frozen surface at the centred spot computed for the zoomed size.
            SLSSurface_.Location = ZoomedSurfaceLocation;
            SLSSurface_.SurfaceArrangingUpdateVisual(true);
            SLSSurface_.ShowBackgroundForm();
        }

        #region privates

        //context changed event handler
        private void DmContext__OnGraphicsCasteValueChanges(object sender, System.EventArgs e)
        {
            // Refreshes the adapter snapshot because the context has just reported a value change.
            SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as Caste.Graphics.Shared.SGraphicsAdapter;

            // Compensation is torn down only while one is running and the adapter no longer passes
            // IsValidSLSforBezel.
            if (BezelCompensateActions_ != null && !IsValidSLSforBezel(SGraphicsAdapter_))
            {
                // Removing the Finished handler and nulling the field keeps a later
                // ExecuteBezelCompensation from throwing.
                BezelCompensateActions_.EndBezelCompensation();
                BezelCompensateActions_.Finished -= BezelCompensate_Finished;
                BezelCompensateActions_ = null;
                // Hides both buttons and unsubscribes every handler, including this one.
                ShowInitialActivityState();
                if (CanvasToRestore_ != null)
                {
                    (CanvasToRestore_ as VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfacesArranger).RefreshContent();
                    ContentPanel_.ShowCanvas(CanvasToRestore_);
                }

                SendOnArrangingFinished();

                // Writes the refreshed snapshot back and applies it without revert.
                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);

                DmCCAAContext_.AutoApplyNoRevert();
            }
        }

        /// <summary>
        /// Returns true only when the adapter and context are non-null, the adapter is an SLS
        /// desktop, the OS version is above PlatformType.LDA and the context reports bezel support.
        /// </summary>
        private bool IsValidSLSforBezel(SGraphicsAdapter sga)
        {
            bool isSLSValid = false;

            SGraphicsAdapter sla = sga as SGraphicsAdapter;
            if (sla != null && DmCCAAContext_ != null)
            {
                if (DmCCAAContext_.IsSLSDesktop(sla) && PlatformType.LDA < Utilities.OSVersion
                    && DmCCAAContext_.GetBezelSupport(sla))
                {
                    isSLSValid = true;
                }
            }

            return isSLSValid;
        }

        /// <summary>
        /// Two-phase watcher. First it refreshes the mode list until modeToSet appears, then
        /// requests and applies that mode. Next it waits until the adapter's mapping manner is
        /// SLSBEZEL, then detaches itself and opens the arrange canvas.
        /// </summary>
        private void OnRuntimeComponentUpdated(VELVIVEX.CLI.Foundation.SComponent newSComponent)
        {
            if (CheckIfSLSModeIsEnumerated)
            {
                DmCCAAContext_.RefreshModeList(SGraphicsAdapter_.Index);

                ReadOnlyCollection<ModeInfo> _modes = SGraphicsAdapter_.DisplaysManagerInfo.GetModeList();

                // Uses ModeInfo's equality; if the mode is absent, the flag stays set and the next
                // component update checks again.
                if (_modes.Contains(modeToSet))
                {
                    CheckIfSLSModeIsEnumerated = false;
                    CheckIfSLSModeIsApplied = true;
                    SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested = modeToSet;
                    SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                    DmCCAAContext_.AutoApplyNoRevert();
                    LogMessages.LogError("In RTComponentUpdated event, mode enumerated, mode to set = " + modeToSet.XRes.ToString() + " x " + modeToSet.YRes.ToString() + "refresh rate = " + modeToSet.RefreshRate.ToString());
                }
            }
            else if (CheckIfSLSModeIsApplied)
            {
                bool adapterFound = false;
                ReadOnlyCollection<Caste.Graphics.Shared.SGraphicsAdapter> adapters = DmCCAAContext_.GetPresentAdapters();
                foreach (VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter _adapter in adapters)
                {
                    // The adapter is matched by OSAdapterIndex rather than by reference, and the
                    // field is switched to the matching entry.
                    if (_adapter.OSAdapterIndex == SGraphicsAdapter_.OSAdapterIndex)
                    {
                        SGraphicsAdapter_ = _adapter;
                        adapterFound = true;
                        break;
                    }
                }

                if (adapterFound)
                {
                    adapterFound = false;

                    SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as Caste.Graphics.Shared.SGraphicsAdapter;

                    // Any other manner leaves CheckIfSLSModeIsApplied set, so the check repeats on
                    // the next update.
                    if (Mannerism.SLSBEZEL == SGraphicsAdapter_.DisplaysManagerInfo.Mapping.Control.Current.Manner)
                    {
                        // Detaching first stops further component updates from reaching this
                        // method after the canvas is opened.
                        Component.Dashboard.Shared.Private.DBUI.Runtime.ComponentUpdated -= nc;
                        nc = null;

                        bool sendOnFinish = true;

                        CheckIfSLSModeIsApplied = false;
                        LogMessages.LogError("In Runtime Component event, SLS mode is set, about to call CreateNewCanvasAndArrange");
                        // Blocks the calling thread for two seconds before the canvas is built.
                        Thread.Sleep(2000);
                        CreateNewCanvasAndArrange(ref sendOnFinish);
                    }
                }
            }
        }

        /// <summary>
        /// Polls the surface's resize thread. Once the thread is no longer alive, it stops the
        /// auto-reset timer, shows the arranging visual and background form, and disposes the
        /// timer.
        /// </summary>
        private void TimerEventProcessor(Object sender, ElapsedEventArgs e)
        {
            LogMessages.LogError("TImer Handler starting ");
            // private Thread that grows the surface
            if (SLSSurface_.ResizeThread.IsAlive == false)
            {  
                RefreshTimer_.Stop();

                SLSSurface_.SurfaceArrangingUpdateVisual(true);
                SLSSurface_.ShowBackgroundForm();

                StopPolling();
            }            
            return;
        }

        // SurfaceGrowing over event Handler
        private void OnSurfaceGrowingFinished(object sender, VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfaceGrowingFinishedEventArgs e)
        {
            // In automatic mode the surface is only frozen and centred, with no background form,
            // while the user answers Yes or No.
            if (null != SLSSurface_)
            {
                if (AutomaticTransition_)
                {
                    SLSSurface_.MakeStaticDesktopImage();
                    SLSSurface_.Location = ZoomedSurfaceLocation;
                    LogMessages.LogError("OnSurfaceGrowingFinished received; Current thread is "
                        + Thread.CurrentThread.Name);
                }
            }

            // In manual mode ShowBlackBackgroundForm freezes and centres the surface and also
            // shows the background for picking.
            if (!AutomaticTransition_)
            {
                ShowBlackBackgroundForm();
            }

            LogMessages.LogError("OnSurfaceGrowingFinished received; Current thread is "
                + Thread.CurrentThread.Name);
        }

        // Grids Picking Over event Handler
        private void OnPickingGridsFinished(object sender, VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.PickingGridsFinishedEventArgs e)
        {
            if (null == CanvasInstructionArea_)
            {
                LogMessages.ReportNullObjectAndThrowException("Canvas Instruction Area object is null!");
            }

            // With every grid picked, Undo is disabled and only Done is enabled at the next step.
            if (CanvasInstructionArea_.ArrangeActionButtonText == StringHolder_.lblCIABtnUnDo.Text)
            {
                CanvasInstructionArea_.EnableArrangeActionButton = false;
            }
            else
            {
                LogMessages.LogError("Picking grids is finished, UnDo button is not present!");
            }

            CanvasInstructionArea_.EnableFinishArrangeActionButton = true;

            // Writes the picked order to the adapter and applies it before the background form is
            // hidden.
            Rearrange();

            SLSSurface_.HideBackgroundForm();
        }

        // First grid picked event Handler
        private void OnFirstGridPicked(object sender, VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.PickingFirstGridEventArgs e)
        {
            if (null == CanvasInstructionArea_)
            {
                LogMessages.ReportNullObjectAndThrowException("Canvas Instruction Area object is null!");
            }

            // Re-enables Undo when the button already reads Undo, for example after DoOneStepBack
            // emptied the pick list and disabled it.
            if (CanvasInstructionArea_.ArrangeActionButtonText.Equals(StringHolder_.lblCIABtnUnDo.Text))
            {
                CanvasInstructionArea_.EnableArrangeActionButton = true;
            }

            // In manual mode the first pick turns Cancel into Undo; in automatic mode, or when the
            // text already reads Undo, only a log entry is written.
            if (!AutomaticTransition_
                && !CanvasInstructionArea_.ArrangeActionButtonText.Equals(StringHolder_.lblCIABtnUnDo.Text))
            {
                CanvasInstructionArea_.ArrangeActionButtonText = StringHolder_.lblCIABtnUnDo.Text;
            }
            else
            {
                LogMessages.LogError("Flag AutomaticTransition and text on CIA button do not match!");
            }
        }

        /// <summary>
        /// Done finishes the arrange. No, which ShowCIAButtons uses in automatic mode, switches to
        /// manual picking through DoArrange. Any other text is reported as an error and logged.
        /// </summary>
        private void CIA__FinishArrangeActionPressed()
        {
            try
            {
                if (CanvasInstructionArea_.FinishArrangeActionButtonText.Equals(StringHolder_.lblCIAbtnDone.Text))
                {
                    FinishArrange();
                }
                else if (CanvasInstructionArea_.FinishArrangeActionButtonText.Equals(StringHolder_.lblCIANo.Text))
                {
                    DoArrange();
                }
                else
                {
                    LogMessages.ReportErrorAndThrowException("Finish Arrange Action button is pressed but button text: " + CanvasInstructionArea_.FinishArrangeActionButtonText.ToString() + " is not valid!");
                }
            }
            catch (Exception _exc)
            {
                LogMessages.Exception(_exc);
            }
        }

        /// <summary>
        /// Dispatch on the arrange button text: Yes accepts the automatic result, Cancel aborts,
        /// and Undo removes the last pick. Errors are logged, not rethrown.
        /// </summary>
        private void CIA__ArrangeActionPressed()
        {
            try
            {
                if (null == CanvasInstructionArea_)
                {
                    LogMessages.ReportNullObjectAndThrowException("CanvasInstructionArea object is null!");
                }

                if (CanvasInstructionArea_.ArrangeActionButtonText.Equals(StringHolder_.lblCIAYes.Text))
                {
                    FinishArrange();
                }
                else if (CanvasInstructionArea_.ArrangeActionButtonText.Equals(StringHolder_.lblCIABtnCancel.Text))
                {
                    DoCancel();
                }
                else if (CanvasInstructionArea_.ArrangeActionButtonText.Equals(StringHolder_.lblCIABtnUnDo.Text))
                {
                    DoOneStepBack();
                }
                else
                {
                    LogMessages.ReportErrorAndThrowException("Arrange Action button is pressed but button text: " + CanvasInstructionArea_.ArrangeActionButtonText.ToString() + " is not valid!");
                }
            }
            catch (Exception _exc)
            {
                LogMessages.Exception(_exc);
            }
        }

        /// <summary>
        /// Each call replaces RefreshTimer_ with a new auto-reset timer that fires every
        /// CHECKING_TIME (1500 ms) until StopPolling disposes it.
        /// </summary>
        private void StartPolling()
        {
            LogMessages.LogError("Creating timer...");

            RefreshTimer_ = new System.Timers.Timer();
            RefreshTimer_.Interval = CHECKING_TIME;
            RefreshTimer_.AutoReset = true;
            RefreshTimer_.Elapsed += new ElapsedEventHandler(TimerEventProcessor);
            RefreshTimer_.Start();
        }

        private void StopPolling()
        {
            if (RefreshTimer_ != null)
            {
                LogMessages.LogError("Removing timer");
                // A new delegate over the same target and method compares equal to the subscribed
                // one, so this removal matches the subscription.
                RefreshTimer_.Elapsed -= new ElapsedEventHandler(TimerEventProcessor);

                RefreshTimer_.Dispose();
            }
        }

        /// <summary>
        /// Switches from the automatic Yes/No prompt to manual picking: Undo stays disabled until
        /// the first pick and Done until all grids are picked.
        /// </summary>
        private void DoArrange()
        {
            SLSSurface_.SurfaceArrangingUpdateVisual(true);
            SLSSurface_.ShowBackgroundForm();
            CanvasInstructionArea_.ArrangeActionButtonText = StringHolder_.lblCIABtnUnDo.Text;
            CanvasInstructionArea_.EnableArrangeActionButton = false;
            CanvasInstructionArea_.FinishArrangeActionButtonText = StringHolder_.lblCIAbtnDone.Text;
            CanvasInstructionArea_.EnableFinishArrangeActionButton = false;
            CanvasInstructionArea_.ShowText(StringHolder_.lblCIAArrange.Text);
        }

        /// <summary>
        /// Cancels without running Rearrange, so no new order is written. It restores the old
        /// canvas and then follows the same bezel and finish path as FinishArrange.
        /// </summary>
        private void DoCancel()
        {
            SLSSurface_.HideBackgroundForm();
            SLSSurface_.SurfaceArrangingUpdateVisual(false);
            ShowInitialActivityState();
            if (CanvasToRestore_ != null)
            {
                (CanvasToRestore_ as VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfacesArranger).RefreshContent();
                ContentPanel_.ShowCanvas(CanvasToRestore_);
            }
            bool result = true;

            // Execute Bezel Compensation if required.  This has to be done in the main thread
            // so there is no conflicts with the SetAllAdapterInfo which can possibly occur after the SLS has been set.
            if ((CompensationType.BEZEL != SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.CompensationType.Current) ||
                0 == SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count)
            {
                // Runs when compensation type is not BEZEL or the bezel mode list is empty; a
                // BEZEL type with at least one bezel mode skips it.
                result = ExecuteBezelCompensation();
            }

            // False means compensation is still running; BezelCompensate_Finished raises the
            // finished event later.
            if (result)
            {
                SendOnArrangingFinished();
            }
        }

        /// <summary>
        /// Undoing a pick leaves the grid incomplete, so Done is disabled. When no picks remain,
        /// Undo is disabled as well.
        /// </summary>
        private void DoOneStepBack()
        {
            if (CanvasInstructionArea_.EnableFinishArrangeActionButton)
            {
                CanvasInstructionArea_.EnableFinishArrangeActionButton = false;
            }

            SLSSurface_.UnDo();
            if (0 == SLSSurface_.PickedGridsList.Count)
            {
                CanvasInstructionArea_.EnableArrangeActionButton = false;
            }
        }

        /// <summary>
        /// Ends the arrange: it restores the old canvas, may offer to make the group primary, then
        /// runs the bezel and finish step.
        /// </summary>
        private void FinishArrange()
        {
            SLSSurface_.SurfaceArrangingUpdateVisual(false);
            ShowInitialActivityState();
            if (CanvasToRestore_ != null)
            {
                (CanvasToRestore_ as VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfacesArranger).RefreshContent();
                ContentPanel_.ShowCanvas(CanvasToRestore_);
            }

            // Set Primary device if SLS group is created for the first time.
            if (null != SGraphicsAdapter_)
            {
                // Stays true unless another active adapter, with a different Index, is an SLS
                // desktop and primary. For example, if adapter 1 is a primary SLS desktop and this
                // adapter is index 0, it becomes false and no prompt is shown.
                bool observedSLSListOnly = true;
                ReadOnlyCollection<Caste.Graphics.Shared.SGraphicsAdapter> dispAdapters = DmCCAAContext_.GetActiveAdapters();
                foreach (SGraphicsAdapter adapter in dispAdapters)
                {
                    if (DmCCAAContext_.IsSLSDesktop(adapter) && DmCCAAContext_.IsAdapterPrimary(adapter)
                        && SGraphicsAdapter_.Index != adapter.Index)
                    {
                        observedSLSListOnly = false;
                    }
                }

                // The prompt appears only when no other group is primary and this adapter is not
                // primary yet; only a Yes answer calls SetPrimary.
                if (observedSLSListOnly && !SGraphicsAdapter_.DisplaysManagerInfo.Primary.Control.Current)
                {
                    DialogResult _dlgResult = ShowSLSWarningDlg();
                    if (DialogResult.Yes == _dlgResult)
                    {
                        DmCCAAContext_.SetPrimary(SGraphicsAdapter_);
                    }
                }
            }

            // Execute Bezel Compensation if required.  This has to be done in the main thread
            // so there is no conflicts with the SetAllAdapterInfo which can possibly occur after the SLS has been set.
            {
                bool result = true;
                // Same rule as in DoCancel: compensation runs unless the type is BEZEL and bezel
                // modes exist.
                if (CompensationType.BEZEL != SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.CompensationType.Current ||
                    0 == SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count)
                {
                    result = ExecuteBezelCompensation();
                }

                if (result)
                {
                    SendOnArrangingFinished();
                }
            }
        }

        private void CreateNewCanvasAndArrange(ref bool sendOnFinish)
        {
            // Called off the arranger's UI thread (for example from OnRuntimeComponentUpdated),
            // the method re-invokes itself synchronously on that thread.
            if (SurfacesArranger_ != null && SurfacesArranger_.InvokeRequired)
            {
                ExecuteSLSArrangeDelegate _dlg = CreateNewCanvasAndArrange;
                try
                {
                    // Invoke boxes sendOnFinish, so the value set by the marshalled call comes
                    // back in invokeArgs[0] and is copied to the caller's ref.
                    object[] invokeArgs = new object[] { sendOnFinish };
                    SurfacesArranger_.Invoke(_dlg, invokeArgs);
                    sendOnFinish = (bool)invokeArgs[0];
                }
                catch (Exception _exc)
                {
                    LogMessages.Exception(_exc);
                    if (CanvasToRestore_ != null)
                    {
                        (CanvasToRestore_ as VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfacesArranger).RefreshContent();
                        ContentPanel_.ShowCanvas(CanvasToRestore_);
                    }

                    // After a marshalling failure the old canvas is back and the caller is told to
                    // finish.
                    sendOnFinish = true;
                }
            }
            else
            {
                if (null != SurfacesArranger_)
                {
                    LogMessages.LogError("In CreateNewCanvasAndArrange, SurfacesArranger is not null");
                    // Set to true before building so that, on the direct path from ExecuteArrange,
                    // an exception here leaves finishActivity true and the finally block restores
                    // the canvas.
                    sendOnFinish = true;
                    var displayGroupSurface = new DisplayGroupSurface(DmCCAAContext_, DmUIContext_, StringHolder_);
                    // ShowCanvas returns the canvas it replaced; that canvas is kept for every
                    // restore path.
                    CanvasToRestore_ = ContentPanel_.ShowCanvas(displayGroupSurface);
                    // The group surface is sized 2 pixels smaller than its parent in each
                    // direction.
                    displayGroupSurface.Size = new Size(displayGroupSurface.Parent.Size.Width - 2, displayGroupSurface.Parent.Size.Height - 2);

                    // dump background surface into a bitmap
                    var canvasImage = new Bitmap(
                                        SurfacesArranger_.Size.Width,
                                        SurfacesArranger_.Size.Height
                    );

                    // Renders the old arranger into a bitmap of its own size; SurfaceGrow receives
                    // it as the background image.
                    SurfacesArranger_.DrawToBitmap(canvasImage, SurfacesArranger_.ClientRectangle);

                    // calculate zoomed in surface size
                    LogMessages.LogError("Background size x, y=" + displayGroupSurface.ClientSize.Width.ToString() + "," + displayGroupSurface.ClientSize.Height.ToString());
                    // Size must be computed before location, because the location centres the
                    // computed size in the parent.
                    CalculateZoomedSurfaceSize(displayGroupSurface);

                    // calculate location on zoomed in background surface
                    CalculateZoomedSurfaceLocation(displayGroupSurface);

                    // initial size and final size
                    LogMessages.LogError("Selected Surface width =" + SelectedSurface_.Size.Width.ToString() + "Selected Surface height =" + SelectedSurface_.Size.Height.ToString());
                    LogMessages.LogError("Zoomed In Surface width =" + ZoomedSurfaceSize.Width.ToString() + "Zoomed In Surface height =" + ZoomedSurfaceSize.Height.ToString());

                    // The surface grows from the selected surface's size and location to
                    // ZoomedSurfaceSize at the origin, showing the selected surface's bitmap over
                    // the canvas snapshot.
                    SLSSurface_ =
                        new VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfaceGrow(
                            DmCCAAContext_,
                            DmUIContext_,
                            SGraphicsAdapter_,
                            SelectedSurface_.Size,
                            ZoomedSurfaceSize,
                            SelectedSurface_.Location,
                            new Point(0, 0),
                            SelectedSurface_.SurfaceBitmap,
                            canvasImage,
                            false
                        );

                    displayGroupSurface.SuspendLayout();
                    SLSSurface_.TabIndex = 1;
                    displayGroupSurface.AddSurface(SLSSurface_);
                    // Handlers are attached only after SLSSurface_ exists (SubscribeForEvents
                    // checks for null) and before GrowSurface starts, so the growing-finished
                    // event reaches OnSurfaceGrowingFinished.
                    SubscribeForEvents();
                    SLSSurface_.BringToFront();
                    SLSSurface_.GrowSurface();

                    displayGroupSurface.ResumeLayout();

                    UpdateCIAAndPIAMsgs();
                    ShowCIAButtons();
                    // False tells the caller that the session continues and that the finish comes
                    // later through OnArrangingFinished.
                    sendOnFinish = false;
                }
                else
                {
                    if (CanvasToRestore_ != null)
                    {
                        (CanvasToRestore_ as VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfacesArranger).RefreshContent();
                        ContentPanel_.ShowCanvas(CanvasToRestore_);
                    }
                    sendOnFinish = true;
                }
            }
        }

        /// <summary>
        /// Detaches the context handler added by ExecuteBezelCompensation, then calls each
        /// subscriber in turn, so an exception in one is logged and the rest still run.
        /// </summary>
        private void SendOnArrangingFinished()
        {
            // The arrange is over: stop watching the bezel compensation that ExecuteBezelCompensation started.
            DmCCAAContext_.OnGraphicsCasteValueChanges -= DmContext__OnGraphicsCasteValueChanges;
            if (OnArrangingFinished_ != null)
            {
                EventHandler<ArrangingFinishedEventArgs> evtHandler;
                Delegate[] invocationList = OnArrangingFinished_.GetInvocationList();
                foreach (Delegate curDelegate in invocationList)
                {
                    evtHandler = (EventHandler<ArrangingFinishedEventArgs>)curDelegate;
                    try
                    {
                        evtHandler(this, new ArrangingFinishedEventArgs());
                    }
                    catch (Exception exc)
                    {
                        LogMessages.Exception(exc);
                    }
                }
            }
        }

        private DialogResult ShowSLSWarningDlg()
        {
            // Stays No unless the dialog returns otherwise; the using block disposes the dialog
            // and the field is cleared afterwards.
            DialogResult dlgResult = DialogResult.No;
            using (SLSWarningDlg_ = new SLSEnableDisableWarningDlg(StringHolder_.lblSetPrimaryTitle.Text, StringHolder_.lblSetPrimaryMsg.Text, string.Empty))
            {
                dlgResult = SLSWarningDlg_.ShowDialog();
            }

            SLSWarningDlg_ = null;

            return dlgResult;
        }

        /// <summary>
        /// Turns the user's pick order into new grid positions. The current displays are sorted
        /// row-major, each is assigned to a new slot from the picks, and the result is applied.
        /// </summary>
        private void Rearrange()
        {
            try
            {
                List<int> pickedGridsList = SLSSurface_.PickedGridsList;

                SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as Caste.Graphics.Shared.SGraphicsAdapter;
                var SGraphicsAdapter_SLSMapGridInfo = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid;
                SLSMapGridInfo originalArrangement_ = SGraphicsAdapter_SLSMapGridInfo.Current;
                // A copy is taken, because the sort below removes items and must not touch the
                // adapter's Current list.
                List<SLSDisplayIDInfo> posList = new List<SLSDisplayIDInfo>(originalArrangement_.SLSDisplayIDList);
                SLSMapGridInfo originalArrangement = SGraphicsAdapter_SLSMapGridInfo.Current;
                XY gridSize = originalArrangement.Grid; //user specified number of displays in group (in vert. num of scr., hor. num of scr.)
                int totalDisplays = posList.Count;
                // Picks, display count and grid cells must all agree; for a 3 by 2 grid that is
                // six displays and six picks.
                if ((totalDisplays != pickedGridsList.Count) ||
                    ((totalDisplays != (gridSize.X * gridSize.Y))))
                {
                    LogMessages.ReportErrorAndThrowException("Inconsistent number of displays!");
                }

                // Create new arrangement using UI of arrange widget
                List<int> pickedGridSortedList = new List<int>(pickedGridsList);
                int i = 0, j = 0;
                // Builds the inverse of pickedGridsList: entry i becomes the index j at which
                // value i occurs. For example, [2,0,1] becomes [1,2,0].
                for (i = 0; i < pickedGridsList.Count; i++)
                {
                    for (j = 0; j < pickedGridsList.Count; j++)
                    {
                        if (pickedGridsList[j] == i)
                        {
                            pickedGridSortedList[i] = j;
                            break;
                        }
                    }
                }

                int rowCounter = 0;
                int colCounter = 0;
                // Selection sort by PositionInGrid, smallest Y first, then smallest X. Each pass
                // appends the smallest remaining entry, removes it and restarts from the first
                // remaining one.
                SLSDisplayIDInfo highPosValueFromRemaindingSLIDs = posList[0];
                List<SLSDisplayIDInfo> sortedSLIDs = new List<SLSDisplayIDInfo>();

                // sort SLIDs based on position values
                for (int t1 = 0; t1 < totalDisplays; t1++)
                {
                    for (int t2 = 0; t2 < posList.Count; t2++)
                    {
                        if (posList[t2].PositionInGrid.Y < highPosValueFromRemaindingSLIDs.PositionInGrid.Y)
                        {
                            highPosValueFromRemaindingSLIDs = posList[t2];
                        }
                        else if (posList[t2].PositionInGrid.Y == highPosValueFromRemaindingSLIDs.PositionInGrid.Y)
                        {
                            if (posList[t2].PositionInGrid.X < highPosValueFromRemaindingSLIDs.PositionInGrid.X)
                            {
                                highPosValueFromRemaindingSLIDs = posList[t2];
                            }
                        }
                    }
                    sortedSLIDs.Add(highPosValueFromRemaindingSLIDs);
                    posList.Remove(highPosValueFromRemaindingSLIDs);
                    // After the last removal the list is empty, so the candidate is not reset.
                    if (posList.Count >= 1)
                    {
                        highPosValueFromRemaindingSLIDs = posList[0];
                    }
                }

                // create updated arranged group using sorted SLIDs and new  pickedGrids (from arrange action)
                for (int t1 = 0; t1 < totalDisplays; t1++)
                {
                    XY position = new XY();
                    position.X = colCounter;
                    position.Y = rowCounter;

                    // Slot t1 receives the sorted display whose index holds t1 in pickedGridsList.
                    // For a 3 by 1 grid with displays A, B, C and picks [2,0,1], slot 0 gets B,
                    // slot 1 gets C and slot 2 gets A.
                    SLSDisplayIDInfo newSLID = sortedSLIDs[pickedGridSortedList[t1]];
                    newSLID.PositionInGrid = position;
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList[t1] = newSLID;

                    // Stops before advancing past the last cell, so the row-overflow check cannot
                    // fire for a completely filled grid.
                    if (t1 == totalDisplays - 1) break;

                    // Row-major advance: in a 3 by 2 grid, after column 2 of row 0 the next slot
                    // is column 0 of row 1. Running out of rows with displays left raises an
                    // error.
                    if (colCounter == (gridSize.X - 1))
                    {
                        colCounter = 0;
                        if (rowCounter == (gridSize.Y - 1))
                        {
                            LogMessages.ReportErrorAndThrowException("Calculation of new display position in the grid is wrong! Current position = " + rowCounter.ToString() + "x" + colCounter.ToString());
                        }
                        rowCounter++;
                    }
                    else
                    {
                        if (colCounter == (gridSize.X - 1))
                        {
                            LogMessages.ReportErrorAndThrowException("Calculation of new display position in the grid is wrong! Current position = " + rowCounter.ToString() + "x" + colCounter.ToString());
                        }
                        colCounter++;
                    }
                }

                // The requested grid is written back first and then applied with AutoApply, not
                // the AutoApplyNoRevert used elsewhere in this class.
                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                DmCCAAContext_.AutoApply();
            }
            catch (Exception _exc)
            {
                LogMessages.Exception(_exc);
            }
        }

        /// <summary>
        /// Flattens with the first index outermost. For array[2,3] with col 2 and row 3, the result
        /// is a00, a01, a02, a10, a11, a12. Index errors are logged and the partly filled array is
        /// returned.
        /// </summary>
        private int[] ConvertMultiToOneDimension(int[,] array, int col, int row)
        {
            //arange stores all the elements
            //of the mutli-dimensional array
            int[] arange = new int[col * row];

            try
            {
                // initalize column index to 0
                int n = 0;

                //copy elements from the
                //multi-dimensional array
                //to the one dimensional arry
                for (int i = 0; i < col; i++)
                {
                    for (int j = 0; j < row; j++)
                    {
                        arange[n] = array[i, j];
                        n++;
                    }
                }
            }
            catch (Exception _exc)
            {
                LogMessages.Exception(_exc);
            }
            return arange;
        }

        private int[,] ConvertOneToMultiDimension(int[] array, int width)
        {
            // The second dimension is array.Length / width (integer division), while the loop
            // below puts up to width values under each first index before moving on. Index errors
            // are logged and the partly filled array is returned.
            int[,] array2D = new int[width, array.Length / width];
            try
            {
                int n = 0;
                int j = 0;

                for (int i = 0; i < array.Length; i++)
                {
                    if (j < width)
                    {
                        array2D[n, j] = array[i];
                        j++;
                    }
                    else
                    {
                        j = 0;
                        n++;
                        array2D[n, j] = array[i];
                        j++;
                    }
                }
            }
            catch (Exception _exc)
            {
                LogMessages.Exception(_exc);
            }

            return array2D;
        }

        private int[,] RotateMatrix(int[,] matrix, int x, int y)
        {
            int[,] rotatedMatrix = new int[y, x] ;
            try
            {
                for (int i = 0; i < y; i++)
                {
                    for (int j = 0; j < x; j++)
                    {
                        // Reads the source as [x, y] and writes result[i, j] from matrix[x - j -
                        // 1, i]. For x 2 and y 3, result[0,0] comes from matrix[1,0] and
                        // result[0,1] from matrix[0,0].
                        rotatedMatrix[i, j] = matrix[(x-j-1), i];
                    }
                }
            }
            catch (Exception _exc)
            {
                LogMessages.Exception(_exc);
            }
            return rotatedMatrix;
        }

        /// <summary>
        /// Maps each index in the current grid list to that display's PositionInGrid. The caller
        /// must pass an empty dictionary, since Dictionary.Add throws on a duplicate key and the
        /// catch then stops the fill.
        /// </summary>
        private void GetCurrentArrangement(ref Dictionary<int, XY> currentArrangement)
        {
            if (null == currentArrangement)
            {
                LogMessages.ReportNullArgumentAndThrowException("ref to current arrangement is null!");
            }

            try
            {
                SLSMapGridInfo groupByAdapterIndex = new SLSMapGridInfo(true);
                groupByAdapterIndex = new SLSMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current);
                for (int i = 0; i < groupByAdapterIndex.SLSDisplayIDList.Count; i++)
                {
                    currentArrangement.Add(i, groupByAdapterIndex.SLSDisplayIDList[i].PositionInGrid);
                }
            }
            catch (Exception _exc)
            {
                LogMessages.Exception(_exc);
            }
        }

        /// <summary>
        /// Hides both buttons and removes all handlers; UnsubscribeFromEvents requires SLSSurface_
        /// and the instruction area to be non-null.
        /// </summary>
        private void ShowInitialActivityState()
        {
            CanvasInstructionArea_.ShowFinishArrangeActionButton = false;
            CanvasInstructionArea_.ShowArrangeActionButton = false;
            UnsubscribeFromEvents();
        }

        private void UpdateCIAAndPIAMsgs()
        {
            // Update Canvas Instruction Text
            if (AutomaticTransition_)
            {
                CanvasInstructionArea_.ShowText(StringHolder_.lblCIAAutoArrange.Text);
            }
            else
            {
                CanvasInstructionArea_.ShowText(StringHolder_.lblCIAArrange.Text);
            }

            // Update Palette Instruction Text
            PaletteInstructionArea_.ShowText(" ");
            // Writes a blank palette text and turns the canvas notification on.
            CanvasInstructionArea_.ShowNotification = true;
        }

        private void ShowCIAButtons()
        {
            // Turn Instruction Area Buttons
            CanvasInstructionArea_.ShowFinishArrangeActionButton = true;
            CanvasInstructionArea_.ShowArrangeActionButton = true;
            CanvasInstructionArea_.EnableArrangeActionButton = true;

            // Automatic mode shows Yes/No with both buttons enabled. Manual mode shows
            // Cancel/Done, with Done disabled until OnPickingGridsFinished enables it.
            if (AutomaticTransition_)
            {
                CanvasInstructionArea_.ArrangeActionButtonText = StringHolder_.lblCIAYes.Text;
                CanvasInstructionArea_.FinishArrangeActionButtonText = StringHolder_.lblCIANo.Text;
            }
            else
            {
                CanvasInstructionArea_.ArrangeActionButtonText = StringHolder_.lblCIABtnCancel.Text;
                CanvasInstructionArea_.FinishArrangeActionButtonText = StringHolder_.lblCIAbtnDone.Text;
                CanvasInstructionArea_.EnableFinishArrangeActionButton = false;
            }
        }

        private void SubscribeForEvents()
        {
            if ((SLSSurface_ == null) ||
                (CanvasInstructionArea_ == null))
            {
                LogMessages.ReportNullObjectAndThrowException("SLS Surface or CIA object is null!");
            }

            // Handlers are attached one-for-one with the removals in UnsubscribeFromEvents.
            SLSSurface_.OnFirstGridPicked_ += OnFirstGridPicked;
            SLSSurface_.OnSurfaceGrowingFinished_ += OnSurfaceGrowingFinished;
            SLSSurface_.OnPickingGridsFinished_ += OnPickingGridsFinished;
            CanvasInstructionArea_.FinishArrangeACtionPressed += CIA__FinishArrangeActionPressed;
            CanvasInstructionArea_.ArrangeActionPressed += CIA__ArrangeActionPressed;
        }

        private void UnsubscribeFromEvents()
        {
            if ((SLSSurface_ == null) ||
                (CanvasInstructionArea_ == null))
            {
                LogMessages.ReportNullObjectAndThrowException("SLS Surface or CIA object is null!");
            }

            SLSSurface_.OnFirstGridPicked_ -= OnFirstGridPicked;
            SLSSurface_.OnSurfaceGrowingFinished_ -= OnSurfaceGrowingFinished;
            SLSSurface_.OnPickingGridsFinished_ -= OnPickingGridsFinished;
            CanvasInstructionArea_.FinishArrangeACtionPressed -= CIA__FinishArrangeActionPressed;
            CanvasInstructionArea_.ArrangeActionPressed -= CIA__ArrangeActionPressed;
            // Also drops the context handler that ExecuteBezelCompensation may have added.
            DmCCAAContext_.OnGraphicsCasteValueChanges -= DmContext__OnGraphicsCasteValueChanges;
        }

        /// <summary>
        /// Linear scan of the current bezel mode list using ModeInfo.Equals; an empty list gives
        /// false.
        /// </summary>
        private bool IsBezelModeListContainsMode(ModeInfo mode)
        {
            bool isContains = false;
            int listSize = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count;
            for (int i = 0; i < listSize; i++)
            {
                if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current[i].Equals(mode))
                {
                    isContains = true;
                    break;
                }
            }

            return isContains;
        }

        /// <summary>
        /// Same scan as the bezel check, over the group's SLS mode list.
        /// </summary>
        private bool IsSLSModeListContainsMode(ModeInfo mode)
        {
            bool isContains = false;
            int listSize = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current.Count;
            for (int i = 0; i < listSize; i++)
            {
                if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current[i].Equals(mode))
                {
                    isContains = true;
                    break;
                }
            }

            return isContains;
        }

        /// <summary>
        /// Example: current mode 1920x1080 at refresh 0 with matching entries 3840x1080 and
        /// 5760x1080 in the group list gives 5760x1080. That mode is then replaced by the first
        /// enumerated mode with the same orientation and resolution. If none exists, refresh rate
        /// 60 and 32-bit depth are forced.
        /// </summary>
        private void GetHighestMode(ModeInfo mode,
            ref ModeInfo highestMode)
        {
            SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as Caste.Graphics.Shared.SGraphicsAdapter;
            List<ModeInfo> currentModeList = new List<ModeInfo>(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current);

            int highestResX = mode.XRes;
            int highestResY = mode.YRes;
            ModeInfo tempMode = new ModeInfo();
            ModeInfo highestFoundMode = new ModeInfo();
            bool higherModeFound = false;

            //first finf highest resoolution among SLS mode list but exact match with rest of the parameters
            for (int i = 0; i < currentModeList.Count; i++)
            {
                tempMode = currentModeList[i];
                // Candidates must match colour depth, refresh rate, mode flag and orientation
                // exactly; only the resolution may differ.
                if (mode.ColourDepth == tempMode.ColourDepth
                    && mode.RefreshRate == tempMode.RefreshRate
                    && mode.ModeFlag == tempMode.ModeFlag
                    && mode.Orientation == tempMode.Orientation)
                {
                    // A candidate must be larger in one axis and not smaller in the other. A
                    // 5760x1000 candidate against 1920x1080 is skipped because its height is
                    // smaller.
                    if ((tempMode.XRes > highestResX
                        && tempMode.YRes >= highestResY)
                        || (tempMode.XRes >= highestResX
                        && tempMode.YRes > highestResY))
                    {
                        highestResX = tempMode.XRes;
                        highestResY = tempMode.YRes;
                        highestFoundMode = tempMode;
                        higherModeFound = true;
                    }
                }
            }

            //assigned matching match is highest resolution mode
            highestMode = higherModeFound ? highestFoundMode : mode; 

            // Now find exact match in the mode list for mode-set, break as this is the best possible match
            bool matchFound = false;
            List<ModeInfo> modeList = new List<ModeInfo>(SGraphicsAdapter_.DisplaysManagerInfo.GetModeList());
            foreach (ModeInfo m in modeList)
            {
                // Only orientation and resolution are compared, so the first such enumerated mode
                // supplies its own refresh rate and colour depth.
                if (highestMode.Orientation == m.Orientation
                    && highestMode.XRes == m.XRes
                    && highestMode.YRes == m.YRes)
                {
                    highestMode = m;
                    matchFound = true;
                    break;
                }
            }

            // There is no exact match, so can not use any matching mode from enumerate mode list. Hence, force refersh rate.
            if (!matchFound)
            {
                highestMode.RefreshRate = 60;
                highestMode.ColourDepth = Bpp.DEPTH_32;
            }
        }

        /// <summary>
        /// Computes a size that keeps the requested mode's aspect ratio and fits inside the canvas
        /// area. A zero resolution produces a non-finite ratio; Convert.ToInt32 then throws and the
        /// catch logs it.
        /// </summary>
        private void CalculateZoomedSurfaceSize(DisplayGroupSurface displayGroupSurface)
        {
            try
            {
                ModeInfo requestedMode = new ModeInfo(SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested);
                Size standardResolution = new Size(CanvasToRestore_.Size.Width, CanvasToRestore_.Size.Height);

                Angle angle = SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested.Orientation;
                // For a 90 or 270 degree rotation the ratio is YRes over XRes. For 5760x1080 on a
                // 1000x600 canvas, the height is 480 and the width is 480 × 0.1875 = 90, so the
                // 900-pixel width cap does not apply.
                if (Angle.ANGLE_270 == angle || Angle.ANGLE_90 == angle)
                {
                    double ratioWtoH = Convert.ToDouble(requestedMode.YRes) / Convert.ToDouble(requestedMode.XRes);
                    ZoomedSurfaceSize.Height = Convert.ToInt32(0.8 * standardResolution.Height);
                    ZoomedSurfaceSize.Width = Convert.ToInt32(ZoomedSurfaceSize.Height * ratioWtoH);
                    // If the width exceeds 90% of the canvas width, it is capped there, the height
                    // is recomputed from the ratio, and the height is capped at 80% again.
                    if (ZoomedSurfaceSize.Width > Convert.ToInt32(0.9 * standardResolution.Width))
                    {
                        ZoomedSurfaceSize.Width = Convert.ToInt32(0.9 * standardResolution.Width);
                        ZoomedSurfaceSize.Height = Convert.ToInt32(ZoomedSurfaceSize.Width / ratioWtoH);
                        if (ZoomedSurfaceSize.Height > Convert.ToInt32(0.8 * standardResolution.Height))
                        {
                            ZoomedSurfaceSize.Height = Convert.ToInt32(0.8 * standardResolution.Height);
                        }
                    }
                }
                else // Angle.ANGLE_NONE, Angle.ANGLE_180
                {
                    double ratioHtoW = Convert.ToDouble(requestedMode.XRes) / Convert.ToDouble(requestedMode.YRes);
                    // A landscape mode is sized from 80% of the parent width. For 5760x1080 on a
                    // 1000x600 parent, the ratio is about 5.33, giving 800 by 150.
                    if (ratioHtoW > 1.0)
                    {
                        ZoomedSurfaceSize.Width = Convert.ToInt32(0.8 * displayGroupSurface.Parent.Width);
                        ZoomedSurfaceSize.Height = Convert.ToInt32(ZoomedSurfaceSize.Width / ratioHtoW);
                    }
                    else
                    {
                        // A portrait or square mode is sized from 90% of the parent height; these
                        // casts truncate, whereas Convert.ToInt32 above rounds.
                        ZoomedSurfaceSize.Height = (int)(0.9 * displayGroupSurface.Parent.Height);
                        ZoomedSurfaceSize.Width = (int)(ZoomedSurfaceSize.Height * ratioHtoW);
                    }
                }
            }
            catch (Exception _exc)
            {
                LogMessages.Exception(_exc);
            }
        }  

        private void CalculateZoomedSurfaceLocation(DisplayGroupSurface displayGroupSurface)
        {
            // Centres the zoomed size with integer division; an 800x150 surface in a 1000x600
            // parent lands at 100, 225.
            ZoomedSurfaceLocation.X = ((displayGroupSurface.Parent.Width - ZoomedSurfaceSize.Width) / 2);
            ZoomedSurfaceLocation.Y = ((displayGroupSurface.Parent.Height - ZoomedSurfaceSize.Height) / 2);
        }

        private bool ExecuteBezelCompensation()
        {
            // Only one compensation may run per session; the field is cleared by the
            // context-change handler in DmContext__OnGraphicsCasteValueChanges.
            if (null != BezelCompensateActions_)
            {
                LogMessages.ReportErrorAndThrowException("Bezel compensation calibration activity object exists already");
            }

            // Context will be changed if bezel compensation is executed, so subscribe to avoid stale context on DMChild
            DmCCAAContext_.OnGraphicsCasteValueChanges += DmContext__OnGraphicsCasteValueChanges;

            // Grid picking and SLS automatic transition is over, launch Bezel compensation procedures
            BezelCompensateActions_ = new BezelCompensateActions(
                DmCCAAContext_,
                DmUIContext_,
                ContentPanel_,
                PaletteInstructionArea_,
                CanvasInstructionArea_,
                DisplaysPalette_,
                StringHolder_,
                true /* automatic transition */,
                HadBezelModes_
            );

            // True means compensation is done and the caller raises the finished event. False
            // means it is still running, so completion is awaited through Finished.
            bool result = BezelCompensateActions_.ExecuteBezelCompensation();
            if (!result)
            {
                BezelCompensateActions_.Finished += BezelCompensate_Finished;
            }

            return result;
        }

        private void BezelCompensate_Finished(object sender, EventArgs args)
        {
            // Ignores Finished from any object other than the current compensation instance, then
            // detaches and raises the arrange-finished event.
            if (sender == BezelCompensateActions_)
            {
                BezelCompensateActions_.Finished -= BezelCompensate_Finished;
                SendOnArrangingFinished();
            }
        }
        #endregion
    }
}
