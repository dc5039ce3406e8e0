/*
 * Runs the arrange activity for a display group. ExecuteArrange may first switch a non-SLS adapter
 * to its highest SLS-capable mode. It then replaces the surfaces canvas with a display group
 * canvas that holds a growing SurfaceGrow copy of the selected surface. From then on the activity
 * moves forward mostly through events from that surface and from the two Canvas Instruction Area
 * buttons: Yes/No in automatic mode, Cancel/Undo and Done in manual grid picking. Ending through
 * FinishArrange or DoCancel hides the buttons, drops the subscriptions, restores the saved canvas
 * and may hand over to bezel compensation. OnArrangingFinished is raised either at once or when
 * that compensation reports Finished. Adapter changes are made by re-reading with IAdapter.Get,
 * setting Requested values, writing back with IAdapter.Put and then applying through the context.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
	#region ArrangeActions

	/// <summary>
	/// Class purpose: Process all events during arrange activity
	/// </summary>
	class ArrangeActions
	{
        #region Private Variables 

		/// <summary>
		/// Context used to read adapters, write modes, apply changes and decide SLS, primary and
		/// bezel support; it also raises the change event watched during bezel compensation.
		/// </summary>
		private VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.IDisplayManagerCCAAContext DmCCAAContext_;
        private IDisplayManagerUIContext DmUIContext_;
        private ContentPanel ContentPanel_;
        private PaletteInstructionArea PaletteInstructionArea_;
        private CanvasInstructionArea CanvasInstructionArea_;
        private DisplaysPalette DisplaysPalette_;
        private StringHolder1 StringHolder_;
        /// <summary>
        /// Chooses the flow: true offers Yes/No to accept or reject the arrangement; false starts
        /// manual grid picking with Cancel/Undo and Done buttons.
        /// </summary>
        private bool AutomaticTransition_;

        private SGraphicsAdapter SGraphicsAdapter_;
        /// <summary>
        /// Canvas that was on the content panel before ExecuteArrange showed the display group
        /// canvas; every end path refreshes it and shows it again, casting it to SurfacesArranger.
        /// </summary>
        private System.Windows.Forms.Control CanvasToRestore_;
        /// <summary>
        /// Growing surface created by CreateNewCanvasAndArrange; most handlers and public methods
        /// dereference it, so they need ExecuteArrange to have reached that point first.
        /// </summary>
        private SurfaceGrow SLSSurface_;

        SLSEnableDisableWarningDlg SLSWarningDlg_;
        System.Drawing.Size InitialSize = new System.Drawing.Size(-1, -1);
        System.Drawing.Size FinalSize = new System.Drawing.Size(-1, -1); 
        System.Drawing.Point InitialPoint = new System.Drawing.Point(-1, -1);
        System.Drawing.Point FinalPoint = new System.Drawing.Point(-1, -1);

        /// <summary>
        /// Surface whose adapter is arranged; if no constructor supplied it, ExecuteArrange takes
        /// the arranger's current selection.
        /// </summary>
        Surface SelectedSurface_;
        SurfacesArranger SurfacesArranger_;

        /// <summary>
        /// Target size and centred location of the grown surface, computed before SurfaceGrow is
        /// created; (-1,-1) means not yet computed.
        /// </summary>
        System.Drawing.Size ZoomedSurfaceSize = new System.Drawing.Size(-1, -1);
        System.Drawing.Point ZoomedSurfaceLocation = new System.Drawing.Point(-1, -1);
        /// <summary>
        /// Non-null while a bezel compensation started by ExecuteBezelCompensation is in progress;
        /// a second start while it is set throws.
        /// </summary>
        BezelCompensateActions BezelCompensateActions_;
        /// <summary>
        /// Whether the adapter had any bezel modes when ExecuteArrange began; it is passed on to
        /// BezelCompensateActions.
        /// </summary>
        bool HadBezelModes_;

        System.Timers.Timer RefreshTimer_;
        /// <summary>
        /// Polling interval of RefreshTimer_, in milliseconds.
        /// </summary>
        const int CHECKING_TIME = 1500; 

        /// <summary>
        /// Two-phase state for OnRuntimeComponentUpdated: first wait until modeToSet appears in the
        /// mode list, then wait until the SLS mapping is active. ExecuteArrange clears both flags.
        /// </summary>
        private bool CheckIfSLSModeIsEnumerated;
        private bool CheckIfSLSModeIsApplied;
        /// <summary>
        /// Mode chosen by GetHighestMode that ExecuteArrange or OnRuntimeComponentUpdated requests
        /// on the adapter.
        /// </summary>
        private ModeInfo modeToSet;
        /// <summary>
        /// Handler that OnRuntimeComponentUpdated removes from the runtime ComponentUpdated event
        /// once the SLS mapping is seen.
        /// </summary>
        private NotifyComponent nc;
        private event EventHandler<ArrangingFinishedEventArgs> OnArrangingFinished_;
        #endregion    
    
        #region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public ArrangeActions(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, 
			CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder, bool automaticTransition)
		{
                // This constructor leaves the arranger and selected surface null, so
                // ExecuteArrange takes them from the content panel's canvas.
                this.DmCCAAContext_ = dmContext;
                this.DmUIContext_ = dmUIContext;
                this.ContentPanel_ = contentPanel;
                this.PaletteInstructionArea_ = paletteInstructionArea;
                this.CanvasInstructionArea_ = canvasInstructionArea;
                this.DisplaysPalette_ = displaysPalette;
                this.StringHolder_ = stringHolder;
                this.AutomaticTransition_ = automaticTransition;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ArrangeActions(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea,
            CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder, SurfacesArranger surfacesArranger, Surface selectedSurface, bool automaticTransition)
        {
            this.DmCCAAContext_ = dmContext;
            this.DmUIContext_ = dmUIContext;
            this.ContentPanel_ = contentPanel;
            this.PaletteInstructionArea_ = paletteInstructionArea;
            this.CanvasInstructionArea_ = canvasInstructionArea;
            this.DisplaysPalette_ = displaysPalette;
            this.StringHolder_ = stringHolder;
            // A surface and arranger passed here are kept by ExecuteArrange in place of the
            // content panel's canvas and its selection.
            this.SelectedSurface_ = selectedSurface;
            this.SurfacesArranger_ = surfacesArranger;
            this.AutomaticTransition_ = automaticTransition;
        }
	    #endregion
    
        #region Implementation of IArrangeActions
        /// <summary>
		/// This method is called to execute arrange activity.
		/// </summary>
		/// <returns> true in case of  failure and false in case of success</returns>
		public bool ExecuteArrange()
		{
			// True until CreateNewCanvasAndArrange shows the arrange canvas; any exception before
			// that leaves it true. True therefore means nothing is waiting on events, and false
			// means the arrange UI is up.
			bool finishActivity = true;
            CheckIfSLSModeIsEnumerated = false; 
            CheckIfSLSModeIsApplied = false; 
			try
			{
				// An arranger given to the constructor wins; otherwise the content panel's current
				// canvas must be one.
				if (SurfacesArranger_ == null)
				{
                    SurfacesArranger_ = ContentPanel_.Canvas as SurfacesArranger;
				}
				if (SurfacesArranger_ == null)
				{
					LogMessages.ReportErrorAndThrowException("Surfaces Arranger is null object, got from ContentPanel_.CAnvas");
				}
				if (SelectedSurface_ == null)
				{
                    SelectedSurface_ = SurfacesArranger_.SelectedSurface;
				}
				// Replaced at once by a fresh copy from IAdapter.Get, so the checks below see
				// current adapter data rather than what the surface cached.
				this.SGraphicsAdapter_ = SelectedSurface_.Adapter;
                SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;

                ModeInfo m = new ModeInfo(
                  SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Current);
                // Read before any mode change so that bezel compensation later knows the adapter's
                // state at the start.
                HadBezelModes_ = 0 < SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count;
                // With RefreshRate 0, GetHighestMode only takes SLS list entries whose refresh
                // rate is also 0; the real rate comes from the full mode list match.
                m.RefreshRate = 0; 
                // An adapter already in SLS mapping keeps its mode. Otherwise the highest
                // SLS-capable mode is requested and applied before the canvas is built, and
                // CalculateZoomedSurfaceSize later reads that requested mode.
                if (SGraphicsAdapter_.DisplaysManagerInfo.Mapping.Control.Current.Manner != Mannerism.SLS)
                {
                    this.GetHighestMode(m, out modeToSet);
                    SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested = modeToSet;
                    SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                    DmCCAAContext_.AutoApplyNoRevert();
                }
                // On the UI thread this shows the new canvas and sets finishActivity to false; the
                // activity then goes on through events after this method returns.
                CreateNewCanvasAndArrange( ref finishActivity); 

			}
			catch(Exception ex)
			{
				LogMessages.Exception(ex);
			}
            finally
            {
                // Only when the activity ended here is the old canvas put back; if the arrange UI
                // is up, it stays on screen.
                if ((finishActivity) && (CanvasToRestore_ != null))
                {
                    (CanvasToRestore_ as SurfacesArranger).RefreshContent(); 
                    ContentPanel_.ShowCanvas(CanvasToRestore_);
                } 
            }

			// Callers get true when the activity already ended, with or without an error, and
			// false when it continues through events.
			return finishActivity;
		}

        
        /// <summary>
        /// Checks if grow surface over
        /// </summary>
        /// <returns>true if over</returns>
        public bool IsGrowingSurfaceOver()
        {
            // Returns the surface's SurfaceGrowing flag as it stands; it throws
            // NullReferenceException if no SurfaceGrow has been created yet.
            return SLSSurface_.SurfaceGrowing;
        }

        /// <summary>
        /// It streams resizing of surface activity if it is open
        /// </summary>
        public void StopGrowingSurfaceThred()
        {
            while (!SLSSurface_.ResizeThread.Join(100) && !SLSSurface_.SurfaceGrowing);
            // The loop above waits in 100 ms steps until the resize thread ends or SurfaceGrowing
            // becomes true; the thread is then aborted either way.
            SLSSurface_.ResizeThread.Abort();
        }

        /// <summary>
        /// This method is called to block all other activities when 
        /// arrange activity is processing. It is usually used to stop 
        /// any arrange timer routine
        /// </summary>
        public void Block()
        {}

        /// <summary>
        /// Shows background form when surface fully grows
        /// </summary>
        public void ShowBlackBackgroundForm()
        {
            // Takes a static desktop image, moves the surface to the centred zoomed location,
            // turns on the arranging visuals and only then shows the background form.
            SLSSurface_.MakeStaticDesktopImage();
            SLSSurface_.Location = this.ZoomedSurfaceLocation;
            SLSSurface_.SurfaceArrangingUpdateVisual(true);
            SLSSurface_.ShowBackgroundForm();
        }

        private void DmContext__OnGraphicsCasteValueChanges(object sender, EventArgs e)
        {
            // Raised by the context while bezel compensation is watched. The adapter is re-read on
            // each event so the SLS and bezel check uses current data.
            this.SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
            // Acts only while bezel compensation is running. When the re-read adapter fails
            // IsValidSLSforBezel, bezel compensation is ended and the arrange reported finished
            // before the adapter data is written back and applied.
            if (BezelCompensateActions_ != null)
            {
                if (!IsValidSLSforBezel(SGraphicsAdapter_))
                {
                    BezelCompensateActions_.EndBezelCompensation();
                    // The handler is removed and the field cleared before the UI is reset, so a
                    // later compensation can start and this one no longer reports Finished here.
                    BezelCompensateActions_.Finished -= new EventHandler(BezelCompensate_Finished);
                    BezelCompensateActions_ = null;

                    ShowInitialActivityState();
                    if (CanvasToRestore_ != null)
                    {
                        (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                        ContentPanel_.ShowCanvas(CanvasToRestore_);
                    }

                    SendOnArrangingFinished();

                    // Writes back the adapter as just re-read, without changes, and applies it
                    // without revert.
                    SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                    DmCCAAContext_.AutoApplyNoRevert();
                }
            }
        }
        private bool IsValidSLSforBezel(SGraphicsAdapter sga)
        {
            bool bret = false;
            SGraphicsAdapter dg = sga;
            // True only when the adapter and context exist, the adapter runs an SLS desktop,
            // Utilities.OSVersion as an int is above 2, and the context reports bezel support for
            // it.
            if (null != dg && null != DmCCAAContext_ && DmCCAAContext_.IsSLSDesktop(dg) && 2 < (int)Utilities.OSVersion && DmCCAAContext_.GetBezelSupport(dg))
            {
                bret = true;
            }
            return bret;
        }
        private void OnRuntimeComponentUpdated(SComponent newSComponent)
        {
            // Phase one: after each runtime update, the mode list is refreshed until modeToSet
            // appears, and then that mode is requested and applied and phase two begins.
            if (CheckIfSLSModeIsEnumerated==true)
            {
                DmCCAAContext_.RefreshModeList(SGraphicsAdapter_.Index);
                if (SGraphicsAdapter_.DisplaysManagerInfo.GetModeList().Contains(modeToSet))
                {
                    CheckIfSLSModeIsEnumerated = false;
                    CheckIfSLSModeIsApplied = true;
                    SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested  = modeToSet ;
                    SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                    DmCCAAContext_.AutoApplyNoRevert();
                    // Logged through LogError even though this is normal progress.
                    LogMessages.LogError("In RTComponentUpdated event, mode enumerated, mode to set = " + modeToSet.XRes.ToString() + " x " + modeToSet.YRes.ToString() + "refresh rate = " + modeToSet.RefreshRate.ToString());
               }
            }
            else if (CheckIfSLSModeIsApplied==true)
            {
                bool bFound = false;
                // Phase two: the adapter is found again among the present adapters by
                // OSAdapterIndex, because the object kept before the mode change may no longer be
                // current.
                foreach(VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sga in DmCCAAContext_.GetPresentAdapters())
                {
                    if (sga.OSAdapterIndex==SGraphicsAdapter_.OSAdapterIndex)
                    {
                        SGraphicsAdapter_=sga;
                        bFound=true;
                        break;
                    }
                }
                if (bFound)
                {
                    bFound = false;
                    SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                    // Once the mapping reports SLS, the runtime handler is removed and the flag
                    // cleared before the canvas is built. Because of this, later updates do not
                    // start a second arrange.
                    if ((int)Mannerism.SLS==(int)SGraphicsAdapter_.DisplaysManagerInfo.Mapping.Control.Current.Manner)
                    {
                        VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.Runtime.ComponentUpdated -= nc;
                        nc = null;
                        bool bSndFINISH = true; 
                        CheckIfSLSModeIsApplied = false;
                        LogMessages.LogError("In Runtime Component event, SLS mode is set, about to call CreateNewCanvasAndArrange");
                        // Blocks the event thread for 2000 ms before building the canvas.
                        System.Threading.Thread.Sleep(2000); 
                        // The finish flag filled in here is not read afterwards.
                        CreateNewCanvasAndArrange( ref bSndFINISH);
                    }
                }
            }
        }
        private void StartPolling()
        {
            LogMessages.LogError("Creating timer...");
            // System.Timers.Timer raises Elapsed on a thread-pool thread when it has no
            // synchronizing object. With AutoReset, TimerEventProcessor runs every 1500 ms until
            // StopPolling.
            RefreshTimer_ = new System.Timers.Timer();
            RefreshTimer_.Interval = CHECKING_TIME;
            RefreshTimer_.AutoReset = true; // Auto reset repetitif checking.
            RefreshTimer_.Elapsed += new System.Timers.ElapsedEventHandler(TimerEventProcessor);
            RefreshTimer_.Start();
        }
        private void StopPolling()
        {
            if (RefreshTimer_!=null)
            {
                LogMessages.LogError("Removing timer"); 
                // Removing a new delegate instance works because delegates are equal when they
                // have the same target and method. The timer is disposed but the field is not
                // cleared.
                RefreshTimer_.Elapsed -= new System.Timers.ElapsedEventHandler(TimerEventProcessor);
                RefreshTimer_.Dispose();
            }
        }
        private void TimerEventProcessor(Object sender, System.Timers.ElapsedEventArgs e)
        {
            LogMessages.LogError("TImer Handler starting ");
            // Polls until the SurfaceGrow resize thread has ended. Then polling stops, and the
            // arranging visuals and background form are shown in the same way
            // ShowBlackBackgroundForm does.
            if (!SLSSurface_.ResizeThread.IsAlive)
            {
                RefreshTimer_.Stop();
                SLSSurface_.SurfaceArrangingUpdateVisual(true);
                SLSSurface_.ShowBackgroundForm();
                StopPolling();
            }
        }
        private void OnSurfaceGrowingFinished(object sender, SurfaceGrowingFinishedEventArgs e)
        {
            // In automatic mode the grown surface is only frozen and moved to the zoomed location;
            // the background form is left hidden, because the user is first asked Yes/No.
            if ((null != SLSSurface_) && AutomaticTransition_)
            {
                SLSSurface_.MakeStaticDesktopImage();
                SLSSurface_.Location = this.ZoomedSurfaceLocation;
                System.Threading.Thread t = System.Threading.Thread.CurrentThread; 
                LogMessages.LogError("OnSurfaceGrowingFinished received; Current thread is " + t.Name  );
            }
            // In manual mode grid picking starts at once, so the full background form is shown.
            if (false == AutomaticTransition_)
            {
                this.ShowBlackBackgroundForm();
            }
            LogMessages.LogError("OnSurfaceGrowingFinished received; Current thread is " + System.Threading.Thread.CurrentThread.Name);
        }

        /// <summary>
        /// Handles OnPickingGridsFinished event on surface
        /// </summary>
        /// <param name="sender">surface</param>
        /// <param name="e">event args</param>
        private void OnPickingGridsFinished(object sender, PickingGridsFinishedEventArgs e)
        {
            if(null == CanvasInstructionArea_)
            {
                LogMessages.ReportNullObjectAndThrowException("Canvas Instruction Area object is null!");
            }
            // After every grid has been picked, the Undo button is disabled and Done is enabled.
            // The new order is then written through Rearrange before the background form is
            // hidden.
            if (CanvasInstructionArea_.ArrangeActionButtonText == StringHolder_.lblCIABtnUnDo.Text)
            {
                CanvasInstructionArea_.EnableArrangeActionButton = false;
            }
            else
            {
                LogMessages.LogError("Picking grids is finished, UnDo button is not present!");
            }
            CanvasInstructionArea_.EnableFinishArrangeActionButton = true;
            Rearrange();
            SLSSurface_.HideBackgroundForm();
        }

        /// <summary>
        /// Handles OnFirstGridPicked event on surface
        /// </summary>
        /// <param name="sender">surface</param>
        /// <param name="e">event args</param>
        private void OnFirstGridPicked(object sender, PickingFirstGridEventArgs e)
        {
            if (null == CanvasInstructionArea_)
            {
                LogMessages.ReportNullObjectAndThrowException("Canvas Instruction Area object is null!");
            }
            // Trace for manual mode: ShowCIAButtons left the button as an enabled Cancel. The
            // first pick changes its text to Undo, and later picks keep it enabled.
            if(CanvasInstructionArea_.ArrangeActionButtonText.Equals(StringHolder_.lblCIABtnUnDo.Text))
            {
                CanvasInstructionArea_.EnableArrangeActionButton = true;
            }
            // In automatic mode, or when Undo is already shown, only a log line is written.
            if ((false == AutomaticTransition_) && (CanvasInstructionArea_.ArrangeActionButtonText.Equals(StringHolder_.lblCIABtnUnDo.Text) == false))
            {
                CanvasInstructionArea_.ArrangeActionButtonText = StringHolder_.lblCIABtnUnDo.Text;
            }
            else
            {
                LogMessages.LogError("Flag AutomaticTransition and text on CIA button do not match!");
            }            
        }

        /// <summary>
        /// Handles FinishArrangeACtion event on Canvas Instruction Area object
        /// </summary>
        private void CIA__FinishArrangeActionPressed()
        {
            try
            {
                // The Finish button's text decides the action: Done, set in manual mode, ends the
                // arrange; No, set in automatic mode, switches to manual picking through
                // DoArrange.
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
                    // The exception is caught just below and logged, so an unknown text changes
                    // nothing.
                    LogMessages.ReportErrorAndThrowException("Finish Arrange Action button is pressed but button text: " + CanvasInstructionArea_.FinishArrangeActionButtonText + " is not valid!");
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Handles ArrangeAction event on Canvas Instruction Area object
        /// </summary>
        private void CIA__ArrangeActionPressed()
        {
            try
            {
                if (null == CanvasInstructionArea_)
                {
                    LogMessages.ReportNullObjectAndThrowException("CanvasInstructionArea object is null!");
                }
                // Same text dispatch for the other button: Yes accepts the automatic arrangement,
                // Cancel ends without rearranging, and Undo takes back the last pick.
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
                    LogMessages.ReportErrorAndThrowException("Arrange Action button is pressed but button text: " + CanvasInstructionArea_.ArrangeActionButtonText + " is not valid!");
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Raised when arrange activity is finished
        /// </summary>
        internal event EventHandler<ArrangingFinishedEventArgs> OnArrangingFinished
        {
            add
            {
                // Outside code may subscribe to or unsubscribe from OnArrangingFinished_, but only
                // this class raises it, through SendOnArrangingFinished.
                OnArrangingFinished_ += value;
            }
            remove
            {
                OnArrangingFinished_ -= value;
            }
        }
	    #endregion

        #region Private Methods

        /// <summary>
        /// Does arrange on adapters when AA is ended
        /// </summary>
        private void DoArrange()
        {
            // Moves from the automatic Yes/No prompt into manual picking. The buttons become a
            // disabled Undo and a disabled Done, and OnFirstGridPicked and OnPickingGridsFinished
            // enable them later.
            SLSSurface_.SurfaceArrangingUpdateVisual(true);
            SLSSurface_.ShowBackgroundForm();
            CanvasInstructionArea_.ArrangeActionButtonText = StringHolder_.lblCIABtnUnDo.Text;
            CanvasInstructionArea_.EnableArrangeActionButton = false;
            CanvasInstructionArea_.FinishArrangeActionButtonText = StringHolder_.lblCIAbtnDone.Text;
            CanvasInstructionArea_.EnableFinishArrangeActionButton = false;
            CanvasInstructionArea_.ShowText(StringHolder_.lblCIAArrange.Text);

        }

        /// <summary>
        /// Canceles display group detection activity
        /// </summary>
        private void DoCancel()
        {
            // Ends without calling Rearrange. Picks already written by OnPickingGridsFinished have
            // been applied by then and are not reverted here.
            SLSSurface_.HideBackgroundForm();
            SLSSurface_.SurfaceArrangingUpdateVisual(false);
            
            // Hides both buttons and removes every subscription, so late surface or button events
            // no longer reach this object.
            ShowInitialActivityState();
            if (null != CanvasToRestore_)
            {
                (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                ContentPanel_.ShowCanvas(CanvasToRestore_);
            }
            bool sendOnFinish = true; 
            // Bezel compensation is skipped only when the current compensation type is
            // BezelCompensationN and bezel modes exist. Otherwise it runs, and a false return
            // means OnArrangingFinished comes later from BezelCompensate_Finished.
            if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.CompensationType.Current != CompensationType.BezelCompensationN ||
                0 == SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count)
            {
                sendOnFinish =  ExecuteBezelCompensation();
            }
            if (sendOnFinish)
            {
                SendOnArrangingFinished();
            }            
        }
        
        /// <summary>
        /// Does one step back in activity. One press on Back button is equal to one Redo on canvas
        /// </summary>
        private void DoOneStepBack()
        {
            // Any undo makes the grid incomplete again, so Done is disabled until
            // OnPickingGridsFinished enables it.
            if (CanvasInstructionArea_.EnableFinishArrangeActionButton)
            {
                CanvasInstructionArea_.EnableFinishArrangeActionButton = false;
            }
            SLSSurface_.UnDo();
            // With no picks left there is nothing to undo, so the Undo button is disabled until
            // the next first pick.
            if (SLSSurface_.PickedGridsList.Count == 0)
            {
                CanvasInstructionArea_.EnableArrangeActionButton = false;
            }
        }
        
        /// <summary>
        /// Finishes display group detection activity
        /// </summary>
        private void FinishArrange()
        {
            SLSSurface_.SurfaceArrangingUpdateVisual(false);
            
            ShowInitialActivityState();
            if (null != CanvasToRestore_)
            {
                (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                ContentPanel_.ShowCanvas(CanvasToRestore_);
            }

            if (SGraphicsAdapter_!=null)
            {
                bool bAlone = true;
                // The adapter counts as alone unless another active adapter, with a different
                // Index, is both an SLS desktop and primary.
                foreach (SGraphicsAdapter gradapt in DmCCAAContext_.GetActiveAdapters())
                {
                    if (DmCCAAContext_.IsSLSDesktop(gradapt) &&
                         // test for primary flag
                        DmCCAAContext_.IsAdapterPrimary(gradapt) &&
                        SGraphicsAdapter_.Index != gradapt.Index)
                    {
                        bAlone = false;
                    }
                }
                // Only then, and only if this adapter is not already primary, is the user asked;
                // the adapter becomes primary only when the answer is Yes.
                if (bAlone && (false == SGraphicsAdapter_.DisplaysManagerInfo.Primary.Control.Current))
                {
                    System.Windows.Forms.DialogResult res = ShowSLSWarningDlg();
                    if (System.Windows.Forms.DialogResult.Yes == res)
                    {
                        DmCCAAContext_.SetPrimary(SGraphicsAdapter_);
                    }
                }
            }
            bool sendOnFinish = true;
            // Same bezel compensation rule as in DoCancel: a false result leaves
            // OnArrangingFinished to BezelCompensate_Finished.
            if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.CompensationType.Current != CompensationType.BezelCompensationN ||
                0 == SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count)
            {
                sendOnFinish = ExecuteBezelCompensation();
            }
            if (sendOnFinish)
            {
                SendOnArrangingFinished();
            }
        }
        
        /// <summary>
        /// Refreshes canvas with new surface
        /// </summary>
        private void CreateNewCanvasAndArrange(ref bool finishActivity)
        {
            // Controls must be built on the thread that owns the arranger. Invoke re-enters this
            // method there, and the ref result is read back from invokeArgs[0], where the
            // reflected call stores it.
            if (SurfacesArranger_ != null && SurfacesArranger_.InvokeRequired)
            {
                try
                {
                    Object[] invokeArgs = new Object[] { finishActivity };
                    SurfacesArranger_.Invoke(new ExecuteSLSArrangeDelegate(CreateNewCanvasAndArrange), invokeArgs);
                    finishActivity = (bool)invokeArgs[0];
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                    // If marshalling fails, the saved canvas is shown again and the activity
                    // counts as ended.
                    if (CanvasToRestore_ != null)
                    {
                        (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                        ContentPanel_.ShowCanvas(CanvasToRestore_);
                    }
                    finishActivity = true;
                }

            }
            else
            {
                if (SurfacesArranger_ != null)
                {
                    LogMessages.LogError("In CreateNewCanvasAndArrange, SurfacesArranger is not null"); 
                    finishActivity = true;
                    DisplayGroupSurface displayGroupCanvas = new DisplayGroupSurface(DmCCAAContext_, DmUIContext_, StringHolder_);
                    // ShowCanvas gives back the canvas it replaced. That canvas is kept for
                    // restoring, and CalculateZoomedSurfaceSize reads its size, so this call must
                    // come before the size is computed.
                    CanvasToRestore_ = ContentPanel_.ShowCanvas(displayGroupCanvas);
                    // Fills the parent minus 2 pixels in each dimension.
                    displayGroupCanvas.Size = new System.Drawing.Size(displayGroupCanvas.Parent.Size.Width - 2, displayGroupCanvas.Parent.Size.Height - 2);
                    // Snapshot of the arranger as it looks now; SurfaceGrow receives it together
                    // with the selected surface's own bitmap.
                    System.Drawing.Bitmap image = new System.Drawing.Bitmap(SurfacesArranger_.Size.Width, SurfacesArranger_.Size.Height);
                    SurfacesArranger_.DrawToBitmap(image, SurfacesArranger_.ClientRectangle);

                    CalculateZoomedSurfaceSize(displayGroupCanvas);
                    CalculateZoomedSurfaceLocation(displayGroupCanvas);
                    
                    // The surface grows from the selected surface's size and location to
                    // ZoomedSurfaceSize. Both zoom values must already be computed.
                    SLSSurface_ = new SurfaceGrow(DmCCAAContext_, DmUIContext_, SGraphicsAdapter_, SelectedSurface_.Size, ZoomedSurfaceSize, SelectedSurface_.Location, new System.Drawing.Point(0, 0), SelectedSurface_.SurfaceBitmap, image, false);
                    displayGroupCanvas.SuspendLayout();
                    SLSSurface_.TabIndex = 1;
                    displayGroupCanvas.AddSurface(SLSSurface_);
                    // Subscribed before GrowSurface starts, so the growing-finished event cannot
                    // be missed. SubscribeForEvents throws if SLSSurface_ or the instruction area
                    // is null.
                    SubscribeForEvents();
                    SLSSurface_.BringToFront();
                    SLSSurface_.GrowSurface();
                    displayGroupCanvas.ResumeLayout();
                    
                    UpdateCIAAndPIAMsgs();
                    ShowCIAButtons();
                    // The arrange UI is up; callers must not restore the old canvas, and the
                    // activity ends later through FinishArrange or DoCancel.
                    finishActivity = false;
                }
                else
                {
                    // Without an arranger there is nothing to grow, so the saved canvas, if any,
                    // is shown again.
                    if (CanvasToRestore_ != null)
                    {
                        (CanvasToRestore_ as SurfacesArranger).RefreshContent();
                        ContentPanel_.ShowCanvas(CanvasToRestore_);
                    }
                    finishActivity = true;
                }
                
            }
        }

        /// <summary>
        /// Sends event after arrange activity is finished
        /// </summary>
        private void SendOnArrangingFinished()
        {
            // The arrange is over: stop watching the bezel compensation that ExecuteBezelCompensation started.
            this.DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler(DmContext__OnGraphicsCasteValueChanges);
            if (OnArrangingFinished_ != null)
            {
                // Each handler is called on its own with its own args, so an exception from one is
                // logged and the handlers after it still run.
                foreach (EventHandler<ArrangingFinishedEventArgs> eventHandler in OnArrangingFinished_.GetInvocationList())
                {
                    try
                    {
                        eventHandler(this, new ArrangingFinishedEventArgs());
                    }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e);
                    }
                }
            }
        }

        /// <summary>
        /// Shows warning dlg for setting adapter to primary
        /// </summary>
        /// <returns>dialog result</returns>
        private DialogResult ShowSLSWarningDlg()
        {
            DialogResult retVal = DialogResult.No;
            // The dialog is disposed when the using block ends, and the field is cleared, so it
            // refers to a dialog only while it is shown.
            using (SLSWarningDlg_ = new SLSEnableDisableWarningDlg(StringHolder_.lblSetPrimaryTitle.Text, StringHolder_.lblSetPrimaryMsg.Text, ""))
            {
                retVal = SLSWarningDlg_.ShowDialog();
            }
            SLSWarningDlg_ = null;
            return retVal;
        }
        /// <summary>
        /// Writes the order of the user's picks into the adapter's requested SLS grid and applies
        /// it. Any exception, including the count check below, is logged, and nothing is written.
        /// </summary>
        private void Rearrange()
        {
            try
            {
                // Picked grid indices in pick order: pgl[k] is the grid cell picked k-th.
                System.Collections.Generic.List<int> pgl = this.SLSSurface_.PickedGridsList;
                SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                System.Collections.Generic.List<SLSDisplayIDInfo> sdil = new System.Collections.Generic.List<SLSDisplayIDInfo>(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.SLSDisplayIDList);
                XY xy = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid;
                int sdilcount = sdil.Count; 
                // The display count, the pick count and the grid's X*Y cells must all be equal;
                // for example a 3x1 grid needs 3 displays and 3 picks.
                if (sdilcount!=pgl.Count || sdilcount != (xy.X * xy.Y)) // ALL SHOULD BE THE SAME
                {
                    
                    VELVIVEX.LOG.Foundation.LogMessages.ReportErrorAndThrowException("Inconsistent number of displays!");
                }

                // first find start positions of sdil entries in grid
                System.Collections.Generic.List<int> sdil2pgl = new System.Collections.Generic.List<int>(pgl);
                // Inverts the pick list: sdil2pgl[cell] becomes the pick order of that cell. For
                // example pgl=[1,0] gives sdil2pgl=[1,0]. A cell missing from pgl keeps the value
                // copied from pgl.
                for(int n2=0;n2<pgl.Count;n2++)
                {
                    for (int n1=0;n1<pgl.Count;n1++)
                    {
                        if (pgl[n1] == n2)
                        {
                            sdil2pgl[n2]=n1; 
                            break;
                        }
                    }
                }
                // startup X,Y values in grid
                int X = 0;
                int Y = 0;
                // set up first entry from sdil
                SLSDisplayIDInfo sl = sdil[0];
                // create final list of SLSDisplayIDInfo(s)
                System.Collections.Generic.List<SLSDisplayIDInfo> lsl = new System.Collections.Generic.List<SLSDisplayIDInfo>();
                // take them one after another
                for (int i=0;i<sdilcount;i++)
                {
                    // from the sdil 
                    for (int n1=0;n1<sdil.Count;n1++)
                    {
                        // found smallest on y must find smallest on x
                        // sdil[] contais SLSDisplayIDInfo-s
                        
                        if (sdil[n1].PositionInGrid.Y < sl.PositionInGrid.Y)
                        {
                            sl = sdil[n1];
                        }
                        else if (sdil[n1].PositionInGrid.Y == sl.PositionInGrid.Y)
                        {
                            if (sdil[n1].PositionInGrid.X < sl.PositionInGrid.X)
                            {
                                sl = sdil[n1];
                            }
                        }
                    }
                    // found one moveit and repeat
                    lsl.Add(sl);
                    sdil.Remove(sl);
                    if (sdil.Count == 0) break;
                    sl = sdil[0]; 
                }
                // distribute and set final values of sls
                for (int n1 = 0; n1 < sdilcount; n1++)
                {
                    XY pos = new XY();
                    pos.X = X;
                    pos.Y = Y;
                    SLSDisplayIDInfo s = lsl[sdil2pgl[n1]];
                    s.PositionInGrid = pos;
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList[n1] = s;
                    // The loop stops after the last cell, before the position would move past the
                    // grid; the throw below guards against rows running out before every display
                    // has a cell.
                    if (n1 == (sdilcount - 1))
                        break;
                    if (X == (xy.X - 1))
                    {
                        X = 0;
                        if (Y == (xy.Y - 1))
                        {
                            VELVIVEX.LOG.Foundation.LogMessages.ReportErrorAndThrowException("Calculation of new display position in the grid is wrong! Current position = " + Y + "x" + X);
                        }
                        Y++;
                    }
                    else
                    {
                        if (X == (xy.X - 1))
                        {
                            VELVIVEX.LOG.Foundation.LogMessages.ReportErrorAndThrowException("Calculation of new display position in the grid is wrong! Current position = " + Y + "x" + X);
                        }
                        X++;
                    }  
                }
                // Writes the requested list back and applies it with AutoApply, unlike the
                // NoRevert apply used elsewhere in this class.
                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                
                DmCCAAContext_.AutoApply();
                
            }
            catch(Exception e)
            {
                LogMessages.Exception(e);
            }
           

        }
        /// <summary>
        /// Flattens [col,row] with the row index moving fastest: for col=2 and row=2 the order is
        /// [0,0], [0,1], [1,0], [1,1]. An exception is logged, and the array is returned filled up
        /// to that point.
        /// </summary>
        private int[] ConvertMultiToOneDimension(int[,] array, int col, int row)
        {
            int[] arrayReturn = new int[col * row];
            try
            {
                int i = 0;
                for (int c = 0; c < col; c++)
                {
                    for (int r = 0; r < row; r++)
                    {
                        arrayReturn[i] = array[c, r];
                        i++;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return arrayReturn;
        }

        /// <summary>
        /// Fills arrayReturn[c, r], moving r from 0 to width-1 and then going to the next c. Trace
        /// for width 2 and four items: [0,0], [0,1], [1,0], [1,1]. An exception is logged, and the
        /// partly filled array is returned.
        /// </summary>
        private int[,] ConvertOneToMultiDimension(int[] array, int width)
        {
            int[,] arrayReturn = new int[width, array.Length / width];
            try
            {
                int c = 0;
                int r = 0;
                for (int i = 0; i < array.Length; i++)
                {
                    if (r < width)
                    {
                        arrayReturn[c, r] = array[i];
                        r++;
                    }
                    else
                    {
                        r = 0;
                        c++;
                        arrayReturn[c, r] = array[i];
                        r++;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return arrayReturn;
        }
        /// <summary>
        /// Builds rotated[r,c] from matrix[maxcol-1-c, r]. For a 2x2 matrix with [0,0]=a, [0,1]=b,
        /// [1,0]=c, [1,1]=d, the result is [0,0]=c, [0,1]=a, [1,0]=d, [1,1]=b.
        /// </summary>
        private int[,] RotateMatrix(int[,] matrix, int maxcol, int maxrow)
        {
            int[,] rotated = new int[maxrow, maxcol];
            try
            {
                for (int r = 0; r < maxrow; r++)
                {
                    for (int c = 0; c < maxcol; c++)
                    {
                        rotated[r, c] = matrix[(maxcol - 1) - c, r];
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return rotated;
        }

        /// <summary>
        /// Gets current arrangement of display group
        /// </summary>
        /// <param name="currentArrangement">dictionary for storing current arrangement</param>
        private void GetCurrentArrangement(ref Dictionary<int, XY> currentArrangement)
        {
            // This check sits outside the try, so a null dictionary throws to the caller; failures
            // inside the loop, such as a key already present, are only logged.
            if (null == currentArrangement)
            {
                LogMessages.ReportNullArgumentAndThrowException("ref to current arrangement is null!");
            }
            try
            {
                SLSMapGridInfo currentSLSMapGridInfo = new SLSMapGridInfo(true);
                // Replaces the empty object made on the line above with a copy of the current
                // grid. Keys are list indexes and values are each display's grid position.
                currentSLSMapGridInfo = new SLSMapGridInfo(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current);
                for (int i = 0; i < currentSLSMapGridInfo.SLSDisplayIDList.Count; i++)
                {
                    currentArrangement.Add(i, currentSLSMapGridInfo.SLSDisplayIDList[i].PositionInGrid);
                }
              
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Shows initial activity state of arrange activity
        /// </summary>
        private void ShowInitialActivityState()
        {
            // Hides both buttons and removes every subscription, including the graphics change
            // handler. The buttons appear again only through ShowCIAButtons.
            CanvasInstructionArea_.ShowFinishArrangeActionButton = false;
            CanvasInstructionArea_.ShowArrangeActionButton = false;
            UnsubscribeFromEvents();
        }
        
        /// <summary>
        /// Updates CanvasInstruction and PaletteInstruction area messages
        /// </summary>
        private void UpdateCIAAndPIAMsgs()
        {
            if (AutomaticTransition_)
            {
                CanvasInstructionArea_.ShowText(StringHolder_.lblCIAAutoArrange.Text);
            }
            else
            {
                CanvasInstructionArea_.ShowText(StringHolder_.lblCIAArrange.Text);   
            }
            // The palette area gets a single space, which leaves it showing no instructions while
            // the arrange canvas is up.
            PaletteInstructionArea_.ShowText(" ");
            CanvasInstructionArea_.ShowNotification = true;
        }
        
        /// <summary>
        /// Shows Finish and Arrange action button
        /// </summary>
        private void ShowCIAButtons()
        {
            CanvasInstructionArea_.ShowFinishArrangeActionButton = true;
            CanvasInstructionArea_.ShowArrangeActionButton = true;
            CanvasInstructionArea_.EnableArrangeActionButton = true;
            // Automatic mode asks Yes/No with both buttons enabled. Manual mode shows Cancel and a
            // disabled Done, and Done is enabled only after every grid has been picked.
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

        /// <summary>
        /// This method is called to subscribe for needed events
        /// </summary>
        private void SubscribeForEvents()
        {
            // Both objects must exist; a null throws before any handler is attached, so the
            // subscription is never half done.
            if ((null == SLSSurface_) || (null == CanvasInstructionArea_))
            {
                LogMessages.ReportNullObjectAndThrowException("SLS Surface or CIA object is null!");
            }

            SLSSurface_.OnFirstGridPicked_ += new EventHandler<PickingFirstGridEventArgs>(OnFirstGridPicked);
            SLSSurface_.OnSurfaceGrowingFinished_ += new EventHandler<SurfaceGrowingFinishedEventArgs>(OnSurfaceGrowingFinished);
            SLSSurface_.OnPickingGridsFinished_ += new EventHandler<PickingGridsFinishedEventArgs>(OnPickingGridsFinished);
            CanvasInstructionArea_.FinishArrangeACtionPressed += new CanvasInstructionArea.FinishArrangeActionPressedDelegate(CIA__FinishArrangeActionPressed);
            CanvasInstructionArea_.ArrangeActionPressed += new CanvasInstructionArea.ArrangeActionPressedDelegate(CIA__ArrangeActionPressed);
        }

        /// <summary>
        /// This method is called to unsubscribe from events
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if ((null == SLSSurface_) || (null == CanvasInstructionArea_))
            {
                LogMessages.ReportNullObjectAndThrowException("SLS Surface or CIA object is null!");
            }

            SLSSurface_.OnFirstGridPicked_ -= new EventHandler<PickingFirstGridEventArgs>(OnFirstGridPicked);
            SLSSurface_.OnSurfaceGrowingFinished_ -= new EventHandler<SurfaceGrowingFinishedEventArgs>(OnSurfaceGrowingFinished);
            SLSSurface_.OnPickingGridsFinished_ -= new EventHandler<PickingGridsFinishedEventArgs>(OnPickingGridsFinished);
            CanvasInstructionArea_.FinishArrangeACtionPressed -= new CanvasInstructionArea.FinishArrangeActionPressedDelegate(CIA__FinishArrangeActionPressed);
            CanvasInstructionArea_.ArrangeActionPressed -= new CanvasInstructionArea.ArrangeActionPressedDelegate(CIA__ArrangeActionPressed);
            // Also removes the bezel compensation watcher, which ExecuteBezelCompensation may have
            // added.
            this.DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler(DmContext__OnGraphicsCasteValueChanges);
        }
        /// <summary>
        /// Determines whether mode is in the bezel mode list taken from Graphics Caste
        /// </summary>
        /// <param name="mode">mode to be checked</param>
        /// <returns>true if bezel mode list contains it</returns>
        private bool IsBezelModeListContainsMode(ModeInfo mode)
        {
            bool bRetVal = false;
            // Linear scan using ModeInfo.Equals over the current bezel mode list; it returns false
            // when the list is empty.
            int bezelModeListCount = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count;
            for (int i = 0; i < bezelModeListCount; i++)
            {
                if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current[i].Equals(mode))
                {
                    bRetVal = true;
                    break;
                }
            }
            return bRetVal;    
        }

        /// <summary>
        /// Determines whether mode is in the SLS mode list taken from Graphics Caste
        /// </summary>
        /// <param name="mode">mode to be checked</param>
        /// <returns>true if SLS mode list contains it</returns>
        private bool IsSLSModeListContainsMode(ModeInfo mode)
        {
            bool bRetVal = false;
            // Same linear scan over the current SLS mode list.
            int slsModeListCount = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current.Count;
            for (int i = 0; i < slsModeListCount; i++)
            {
                if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current[i].Equals(mode))
                {
                    bRetVal = true;
                    break;
                }
            }
            return bRetVal;    
        }

        /// <summary>
        /// Gets highest mode that supports SLS - mode to be set
        /// </summary>
        /// <param name="mode">best current mode</param>
        /// <returns>highest mode to be set</returns>
        private void GetHighestMode(ModeInfo mode, out ModeInfo highestMode)
        {
            // The adapter is re-read so the SLS list and the full mode list match the driver's
            // current state.
            SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;
            System.Collections.Generic.List<ModeInfo> slsModeList = new System.Collections.Generic.List<ModeInfo>(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current);
            int currentXRes = mode.XRes;
            int currentYRes = mode.YRes;

            ModeInfo currentMode = new ModeInfo();
            ModeInfo bestMode = new ModeInfo();
            bool bestModeFound = false;
            for (int i = 0; i < slsModeList.Count; i++)
            {
                currentMode = slsModeList[i];

                // Pickup only modes with valid refresh rate
                if (mode.ColourDepth == currentMode.ColourDepth
                    && mode.RefreshRate == currentMode.RefreshRate
                    && mode.ModeFlag == currentMode.ModeFlag
                    && mode.Orientation == currentMode.Orientation)
                {
                    // A candidate must be larger in one dimension and not smaller in the other
                    // than the best so far, which starts at the input's resolution. From
                    // 1920x1080, a list of 3840x1080, 5760x1080 and 3840x2160 ends at 5760x1080,
                    // because 3840 is below 5760 and the later entry is skipped.
                    if ((currentMode.XRes > currentXRes && currentMode.YRes >= currentYRes)
                        || (currentMode.XRes >= currentXRes && currentMode.YRes > currentYRes))
                    {
                        currentXRes = currentMode.XRes;
                        currentYRes = currentMode.YRes;
                        bestMode = currentMode;
                        bestModeFound = true;
                    }
                }
            }

            // With no candidate this is the mode passed in.
            highestMode = bestModeFound ? bestMode : mode;

            bool usableMode = false;
            // Looks for a full mode list entry with the same orientation and resolution and takes
            // it as it is, along with its own refresh rate and colour depth.
            foreach (ModeInfo item in new System.Collections.Generic.List<ModeInfo>(SGraphicsAdapter_.DisplaysManagerInfo.GetModeList()))
            {
                if (highestMode.Orientation == item.Orientation
                    && highestMode.XRes == item.XRes
                    && highestMode.YRes == item.YRes)
                {
                    highestMode = item;
                    usableMode = true;
                    break;

                }
            }
            // With no match, the resolution is kept and the refresh rate is forced to 60 with
            // colour depth BPP32.
            if (usableMode==false)
            {
                highestMode.RefreshRate = 60;
                highestMode.ColourDepth=Bpp.BPP32;
            }
        }

        /// <summary>
        /// Calculates surface size handling right aspect ratio 
        /// </summary>        
        private void CalculateZoomedSurfaceSize(DisplayGroupSurface displayGroupSurface)
        {
            try
            {
                System.Double aspectRatio; 
                // Reads the requested mode, which for a non-SLS adapter is the one ExecuteArrange
                // has just set; any exception is logged and ZoomedSurfaceSize keeps its previous
                // value.
                ModeInfo currentMode = new ModeInfo(SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested);
                System.Drawing.Size dsSize = new System.Drawing.Size(CanvasToRestore_.Size.Width, CanvasToRestore_.Size.Height);
                Angle ourOrientation = SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested.Orientation;

                // Portrait modes fit against the restored canvas: the height is 80 % of the canvas
                // height, and if the width is then above 90 % of the canvas width, the width is
                // capped and the height derived again, capped at 80 %. For an 800x600 canvas and
                // an aspect of 0.5 the result is 240x480.
                if (ourOrientation == Angle.Portrait || ourOrientation == Angle.ReversePortrait)
                {
                    aspectRatio = System.Convert.ToDouble(currentMode.YRes) / System.Convert.ToDouble(currentMode.XRes);
                    ZoomedSurfaceSize.Height = Convert.ToInt32(0.8 * dsSize.Height);
                    ZoomedSurfaceSize.Width = Convert.ToInt32(ZoomedSurfaceSize.Height * aspectRatio);
                    if (ZoomedSurfaceSize.Width > Convert.ToInt32(0.9 * dsSize.Width))
                    {
                        ZoomedSurfaceSize.Width = Convert.ToInt32(0.9 * dsSize.Width);
                        ZoomedSurfaceSize.Height = Convert.ToInt32(ZoomedSurfaceSize.Width / aspectRatio);

                        if (ZoomedSurfaceSize.Height > Convert.ToInt32(0.8 * dsSize.Height))
                        {
                            ZoomedSurfaceSize.Height = Convert.ToInt32(0.8 * dsSize.Height);
                        }
                    }
                }
                else
                {
                    // Landscape modes fit against the display group's parent. For a 5760x1080 mode
                    // (aspect about 5.33) and a parent 900 wide, the size is 720x135. An aspect of
                    // 1 or less uses 90 % of the parent's height instead, truncated.
                    aspectRatio = System.Convert.ToDouble(currentMode.XRes) / System.Convert.ToDouble(currentMode.YRes);
                    if (aspectRatio > 1)
                    {
                        ZoomedSurfaceSize.Width = Convert.ToInt32(0.8 * displayGroupSurface.Parent.Width);
                        ZoomedSurfaceSize.Height = Convert.ToInt32(ZoomedSurfaceSize.Width / aspectRatio);
                    }
                    else
                    {
                        ZoomedSurfaceSize.Height = (int)(0.9 * displayGroupSurface.Parent.Height);
                        ZoomedSurfaceSize.Width = (int)(ZoomedSurfaceSize.Height * aspectRatio);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Calculates the location of the zoomed surface
        /// </summary>
        private void CalculateZoomedSurfaceLocation(DisplayGroupSurface displayGroupSurface)
        {
            // Centres the surface in the parent: a 900x600 parent with a 720x135 surface gives
            // (90, 232), since integer division drops the half pixel.
            ZoomedSurfaceLocation.X = (displayGroupSurface.Parent.Width - ZoomedSurfaceSize.Width) / 2;
            ZoomedSurfaceLocation.Y = (displayGroupSurface.Parent.Height - ZoomedSurfaceSize.Height) / 2;
        }
        /// <summary>
        /// Execute bezel compensation
        /// </summary>
        private bool ExecuteBezelCompensation()
        {
            // Only one compensation may run at a time. DoCancel and FinishArrange call this inside
            // try blocks, so the throw is logged there.
            if (BezelCompensateActions_ != null)
            {
                LogMessages.ReportErrorAndThrowException("Bezel compensation calibration activity object exists already");
            }
            // Subscribed before the compensation starts, so adapter changes made during it reach
            // DmContext__OnGraphicsCasteValueChanges; SendOnArrangingFinished or
            // UnsubscribeFromEvents removes it again.
            DmCCAAContext_.OnGraphicsCasteValueChanges += new EventHandler(DmContext__OnGraphicsCasteValueChanges);
            BezelCompensateActions_ = new BezelCompensateActions(DmCCAAContext_, DmUIContext_, ContentPanel_, PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_, true, HadBezelModes_);
            // True means the compensation is already over and the caller raises
            // OnArrangingFinished; false means it goes on, and the Finished handler raises it
            // later.
            bool sendOnFinish = BezelCompensateActions_.ExecuteBezelCompensation();
            if (sendOnFinish == false)
            {
                BezelCompensateActions_.Finished += new EventHandler(BezelCompensate_Finished);
            }
            return sendOnFinish;
        }

        /// <summary>
        /// Called when bezel compensate process finishes
        /// </summary>
        /// <param name="sender">bez comp actions object</param>
        /// <param name="args">args</param>
        private void BezelCompensate_Finished(object sender, EventArgs args)
        {
            // Events from any object other than the current BezelCompensateActions_ are ignored.
            if (sender == BezelCompensateActions_)
            {
                BezelCompensateActions_.Finished -= new EventHandler(BezelCompensate_Finished);
                SendOnArrangingFinished();
            }
        }
        /// <summary>
        /// Matches CreateNewCanvasAndArrange so Control.Invoke can call it on the UI thread with
        /// the ref flag.
        /// </summary>
        private delegate void ExecuteSLSArrangeDelegate(ref bool finishActivity);
        #endregion Private Helper Methods

    }
	#endregion
}
