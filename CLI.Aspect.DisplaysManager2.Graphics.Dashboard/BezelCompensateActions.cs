/*
 * Runs the bezel compensation flow for the SLS grid of one graphics adapter. It checks support and
 * may warn, turns bezel editing on, seeds default offsets, opens a calibration window and writes
 * the window's offsets back into the adapter, then applies them or reverts them.
 * ExecuteBezelCompensation is the entry point. In the automatic case it first asks Yes/No in the
 * canvas instruction area. When bezel editing is not ready yet, it enables it and waits for a
 * graphics value-change event before opening calibration. Edits go into the Requested display list
 * of the shared SGraphicsAdapter_ snapshot and are pushed with IAdapter.Put. The Finished event
 * reports the end.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Foundation.Client.BezelUI;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

using VELVIVEX.CLI.Component.CCCMessageBox;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.Localization.Foundation.Private;

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

using Size = System.Windows.Size;


namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal sealed class BezelCompensateActions
    {
        #region Constants
        /// <summary>
        /// Settings path under which the "do not show again" flag for the bezel warning is stored.
        /// </summary>
        static readonly string[] DB_PREFIXES = new string[] { "Dashboard", "Graphics", "Bezel" };
        static readonly string HideBezelWarnKey = "HidebezelWarn";
        /// <summary>
        /// Button result codes passed to the message box; ShowBezelWarning treats only IDOK as
        /// acceptance.
        /// </summary>
        const long IDOK = 1;
        const long IDCANCEL = 2;
        #endregion Constants

        #region Private Members
        private IDisplayManagerCCAAContext DmCCAAContext_;
        private IDisplayManagerUIContext DmUIContext_;
        private ContentPanel ContentPanel_;

        private PaletteInstructionArea PaletteInstructionArea_;
        private CanvasInstructionArea CanvasInstructionArea_;
        private DisplaysPalette DisplaysPalette_;
        private readonly StringHolder1 StringHolder_;

        /// <summary>
        /// Adapter snapshot being edited; set and refreshed in ExecuteBezelCompensation and
        /// reloaded on every graphics value change. All offset methods read and write through it.
        /// </summary>
        private SGraphicsAdapter SGraphicsAdapter_;

        /// <summary>
        /// Guard that keeps the graphics value-change handler attached at most once, whatever the
        /// number of subscribe calls.
        /// </summary>
        private Boolean GCValueChangesRegistered_ = false;

        /// <summary>
        /// Calibration window; non-null only while a calibration is running. Handlers compare the
        /// event sender against it to ignore stale windows.
        /// </summary>
        private BezelCalibration Calibration_ = null;
        /// <summary>
        /// When true, the flow asks Yes/No in the canvas instruction area before doing anything. It
        /// also skips the early support warning and keeps the constructor's HadBezelModes_ value.
        /// </summary>
        private readonly bool AutomaticTransition_ = false;
        /// <summary>
        /// Whether bezel modes existed before the flow started. When true, existing offsets are
        /// kept on start and restored on cancel; when false, defaults are seeded on start and bezel
        /// is disabled on cancel.
        /// </summary>
        private bool HadBezelModes_ = false;
        #endregion Private Members

        #region Event Support
        /// <summary>
        /// Raised through OnFinished when the flow ends: No pressed, calibration done or cancelled,
        /// or calibration could not be started after a deferred start.
        /// </summary>
        public event EventHandler Finished
        {
            add { Finished_ += value; }
            remove { Finished_ -= value; }
        }
        private event EventHandler Finished_ = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Only stores references and flags; nothing happens until ExecuteBezelCompensation is
        /// called.
        /// </summary>
        public BezelCompensateActions(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder, bool automaticTransition, bool hadBezelModes)
        {
            DmCCAAContext_ = dmContext;
            DmUIContext_ = dmUIContext;
            ContentPanel_ = contentPanel;
            PaletteInstructionArea_ = paletteInstructionArea;
            CanvasInstructionArea_ = canvasInstructionArea;
            DisplaysPalette_ = displaysPalette;
            StringHolder_ = stringHolder;
            AutomaticTransition_ = automaticTransition;
            HadBezelModes_ = hadBezelModes;
        }
        #endregion Constructors


        #region Private methods
        /// <summary>
        /// Returns true if the warning was dismissed permanently before, or if the user presses OK.
        /// Returns false on Cancel or on any exception.
        /// </summary>
        private bool ShowBezelWarning()
        {
            bool show = false;
            try
            {
                if (!Settings.ReadDismissable(BezelCompensateActions.DB_PREFIXES, HideBezelWarnKey))
                {
                    CCCMessageBox Box = new CCCMessageBox(DisplaysManager.BezelWarningText,
                                                          VELVIVEX.Localization.Foundation.Private.Dashboard.CCCTitle,
                                                          CCCMessageBox.IMAGEID.Warning,
                                                          new long[] { IDOK, IDCANCEL });

                    // Cleared before showing so that, after the dialog closes, a true value can
                    // only come from the box itself. When it does, the flag is saved whichever
                    // button was pressed, and later calls return true without a dialog.
                    Box.isDismissable = false;
                    show = Box.ShowDialog(DBUI.WPFWindow) == IDOK;

                    if (Box.isDismissable)
                        Settings.WriteDismissable(DB_PREFIXES, HideBezelWarnKey, true);
                }
                else
                    show = true;

            }
            catch (Exception exception)
            {
                // A failure is logged and leaves show false, so callers treat it like a declined
                // warning.
                LogMessages.Exception(exception);
            }
            return show;
        }
        #endregion Private methods

        #region Public methods
        /// <summary>
        /// <para>Checks bezel support on the selected adapter, asks for confirmation where needed and starts
        /// the bezel compensation.</para>
        /// </summary>
        /// <returns>Whether the operation can continue.</returns>
        public bool ExecuteBezelCompensation()
        {
            // True tells the caller to carry on with its own work. False means this object has
            // taken over, through the instruction-area buttons or a calibration window, and will
            // raise Finished later.
            bool continueOperation = true;
            try 
            {
                // The thrown exception is caught below and logged, so mixed mode SLS returns true
                // without changing anything.
                if (DmCCAAContext_.MixedModeSlsSupported())
                    LogMessages.ReportErrorAndThrowException("Not supported for Mixed mode SLS");

                // Uses the adapter of the selected surface when the canvas is a SurfacesArranger
                // with a selection; otherwise SGraphicsAdapter_ keeps its earlier value.
                if (ContentPanel_.Canvas is SurfacesArranger && (ContentPanel_.Canvas as SurfacesArranger).SelectedSurface != null)
                    SGraphicsAdapter_ = (ContentPanel_.Canvas as SurfacesArranger).SelectedSurface.Adapter;

                // Reloads the adapter state through Get so that support, readiness and offsets are
                // read from current data.
                SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;

                if (!AutomaticTransition_ && !DmCCAAContext_.GetBezelSupport(SGraphicsAdapter_))
                {
                    // Declining the warning returns true, so the caller continues as if
                    // compensation was not requested.
                    if (!ShowBezelWarning())
                        return continueOperation;
                }

                if (!AutomaticTransition_)
                {
                    // In the manual path, whether bezel modes already exist is read fresh from the
                    // adapter. The automatic path relies on the value passed to the constructor.
                    HadBezelModes_ = DmCCAAContext_.BezelModesExist(SGraphicsAdapter_);
                }

                // Compensation is only started when Utilities.OSVersion, cast to int, is greater
                // than 2; otherwise true is returned with nothing done.
                if ((int)Utilities.OSVersion > 2)
                {
                    if (DmCCAAContext_.GetBezelSupport(SGraphicsAdapter_))
                    {
                        if (AutomaticTransition_)
                        {
                            // Only the Yes/No prompt is shown here; CIA_YesButtonPressed or
                            // CIA_NoButtonPressed continues the flow, so the caller must not
                            // continue.
                            ExecuteBezelCompensation_Ask();
                            continueOperation = false;
                        }
                        else
                            continueOperation = ExecuteBezelCompensation_Confirmed();
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception from the steps above is logged, and the value reached so far is
                // returned.
                LogMessages.Exception(exception);
            }
            return continueOperation;
        }

        /// <summary>
        /// Width and height are swapped for 90 and 270 degree rotations. For example, a 5760x1080
        /// mode rotated by 90 gives a 1080 wide, 5760 high rectangle at the mode's XPos and YPos.
        /// </summary>
        private Rectangle GetCurrentModeRectangle()
        {
            Angle rotation = SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Current.Orientation;
            int width = (rotation == Angle.A270 || rotation == Angle.A90) ?
                    SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Current.YRes : SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Current.XRes;
            int height = (rotation == Angle.A270 || rotation == Angle.A90) ?
                    SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Current.XRes : SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Current.YRes;

            return new Rectangle( SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Current.XPos,
                                  SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Current.YPos,
                                  width,
                                  height);
        }

        /// <summary>
        /// Requests bezel enable, pushes it and applies it. It then listens for value changes,
        /// because readiness is reported later and DmContext_OnGraphicsCasteValueChanges continues
        /// the flow from there.
        /// </summary>
        private void EnableBezelEdit()
        {
            SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelEnable.Requested = true;
            SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
            DmCCAAContext_.AutoApplyNoRevert();
            SubscribeForGCValueChanges(true);
        }

        /// <summary>
        /// Requests bezel disable and applies it; used to revert when no bezel modes existed
        /// before.
        /// </summary>
        private void DeleteBezel()
        {
            SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelEnable.Requested = false;
            SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
            DmCCAAContext_.AutoApplyNoRevert();
        }

        /// <summary>
        /// Applying is only allowed while the adapter reports bezel ready; otherwise an exception
        /// is thrown and nothing is applied.
        /// </summary>
        private void ApplyBezelMode()
        {
            if (!DmCCAAContext_.GetBezelReady(SGraphicsAdapter_))
            {
                LogMessages.ReportErrorAndThrowException("Must be on Transient Mode to apply bezel modes");
            }
            DmCCAAContext_.AutoApplyNoRevert();
        }
        
        //Cancel any temporary offsets. This is for reverting
        private void CancelBezelOffsets()
        {
            // Copies each Current bezel offset into the Requested entry at the same index. Entries
            // are paired by position in the lists, so the Current list must hold at least as many
            // entries as the Requested list.
            bool changed = false;

            for (var idx = 0; idx < SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList.Count; ++idx)
            {
                SLSDisplayIDInfo slsid = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList[idx];
                XY_float currentOffset = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.SLSDisplayIDList[idx].BezelOffset;
                if (slsid.BezelOffset != currentOffset)
                {
                    slsid.BezelOffset = currentOffset;
                    // The edited entry is stored back into the list at its index so that Put sends
                    // the new offset.
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList[idx] = slsid;
                    changed = true;
                }
            }

            // Put runs only when at least one offset differed, so an unchanged grid causes no
            // adapter write.
            if (changed)
                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
        }

        /// <summary>
        /// Seeds offsets that spread the extra mode width and height, beyond the displays' own
        /// size, evenly over the gaps between displays. Offsets are in units of one display span
        /// per grid position.
        /// </summary>
        private void SetDefaultBezelOffsets()
        {
            int gridWidth = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.X;
            int gridHeight = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.Y;
            int xspan = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSDisplayView.Current.X;
            int yspan = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSDisplayView.Current.Y;
            Rectangle currentModeRect = GetCurrentModeRectangle();
            // With one column or row there is no gap and the offset is 0. The integer division
            // truncates. Example: 3 columns of 1920 in a 6000-wide mode give (6000 - 5760) / (2 *
            // 2) = 60 pixels.
            int xoffset = (gridWidth > 1) ? (currentModeRect.Width - gridWidth * xspan) /  (2 * (gridWidth - 1)) : 0;
            int yoffset = (gridHeight > 1) ? (currentModeRect.Height - gridHeight * yspan) / (2 * (gridHeight - 1)) : 0;
            // Continuing the example, 1 + 60 / 1920 = 1.03125. The display in column 2 gets X =
            // 2.0625, which CreateCalibrationUI turns into 2.0625 * 1920 = 3960 pixels: two
            // displays plus two 60-pixel gaps.
            float xbezeloffset = 1 + xoffset / (float)xspan;
            float ybezeloffset = 1 + yoffset / (float)yspan;
            bool changed = false;

            for (var idx = 0; idx < SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList.Count; ++idx)
            {
                SLSDisplayIDInfo slsid = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList[idx];
                XY_float newOffset = new XY_float { X = slsid.PositionInGrid.X * xbezeloffset,
                                                    Y = slsid.PositionInGrid.Y * ybezeloffset };
                if (slsid.BezelOffset != newOffset)
                {
                    slsid.BezelOffset = newOffset;
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList[idx] = slsid;
                    changed = true;
                }
            }

            if (changed)
                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
        }

        private void SetBezelOffset(XY posInGrid, XY_float bezelOffset)
        {
            // The position is checked against the Current grid size; an out-of-range cell throws
            // before any entry is touched.
            if (posInGrid.X < 0 || posInGrid.X >= SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.X ||
                posInGrid.Y < 0 || posInGrid.Y >= SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.Y)
            {
                LogMessages.ReportErrorAndThrowException("Passed grid location is outside the grid definition.");
            }

            // Find the grid position that matches and change its offset.
            bool changed = false;
            // Only the first entry with a matching grid position is changed. If no entry matches,
            // nothing is written.
            for (var idx = 0; idx < SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList.Count; ++idx)
            {
                SLSDisplayIDInfo slsid = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList[idx];
                if (slsid.PositionInGrid.X == posInGrid.X && slsid.PositionInGrid.Y == posInGrid.Y)
                {
                    if (slsid.BezelOffset != bezelOffset)
                    {
                        slsid.BezelOffset = bezelOffset;
                        SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList[idx] = slsid;
                        changed = true;
                    }
                    break;
                }
            }

            if (changed)
                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
        }

        /// <summary>
        /// The prompt text depends on HadBezelModes_: keep existing compensation or add new. The
        /// finish-arrange button acts as No and the arrange button acts as Yes.
        /// </summary>
        private void ConfigureCIA()
        {
            CanvasInstructionArea_.ShowText(
                HadBezelModes_ ? StringHolder_.lblCIAKeepBezelCompensation.Text : StringHolder_.lblCIAAddBezelCompensation.Text);

            CanvasInstructionArea_.ShowFinishArrangeActionButton = true;
            CanvasInstructionArea_.FinishArrangeActionButtonText = StringHolder_.lblCIANo.Text;
            CanvasInstructionArea_.EnableFinishArrangeActionButton = true;

            CanvasInstructionArea_.ShowArrangeActionButton = true;
            CanvasInstructionArea_.ArrangeActionButtonText = StringHolder_.lblCIAYes.Text;
            CanvasInstructionArea_.EnableArrangeActionButton = true;

            SubscribeForCIAEvents(true);
        }

        /// <summary>
        /// Hides both buttons and detaches their handlers; the text shown by ConfigureCIA is left
        /// as it is.
        /// </summary>
        private void RestoreCIA()
        {
            // Restore CIA to non Arrange appearance
            CanvasInstructionArea_.ShowArrangeActionButton = false;
            CanvasInstructionArea_.ShowFinishArrangeActionButton = false;

            SubscribeForCIAEvents(false);
        }

        /// <summary>
        /// <para>Creates the bezel calibration user interface.</para>
        /// <para>The adapter must be ready for bezel editing before starting the interface.</para>
        /// </summary>
        /// <returns>Whether the operation can continue.</returns>
        private bool CreateCalibrationUI()
        {
            // True means no calibration window was started and the caller should finish. False
            // means the window is running and its Done or Exited event will finish the flow.
            bool continueOperation = true;

            // This check is outside the try below, so the exception reaches the caller of this
            // method.
            if (!DmCCAAContext_.GetBezelReady(SGraphicsAdapter_))
            {
                LogMessages.ReportErrorAndThrowException("Must be on Transient Mode to edit bezel offsets");
            }

            try
            {
                // If a calibration window already exists, nothing is created and true is returned.
                if (Calibration_ == null)
                {
                    int gridWidth = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.X;
                    int gridHeight = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.Y;
                    int xspan = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSDisplayView.Current.X;
                    int yspan = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSDisplayView.Current.Y;
                    XY steppingSize = new XY();
                    // The context fills in the step size, in pixels, that the calibration control
                    // moves displays by.
                    DmCCAAContext_.GetBezelOffsetSteppingSize(SGraphicsAdapter_, ref steppingSize);
                    Size bezelCtrlSteppingSizePixels = new Size(steppingSize.X, steppingSize.Y);
                    
                    /* For debugging, a setting keeps the calibration UI on screen and editable and
                     * stops it from staying on top.
                     */
                    bool keepTargetOnSrceenForDebug = false;
                    bool keepTargetVisibleAndEditableForDebug = false;
                    bool bezelCtrlOnTop = true;
                    // The debug setting keeps the calibration window on screen and editable, and
                    // stops it from being topmost.
                    if (Services.TRUE(Settings.ReadSetting(new String[] { "Dashboard", SGraphicsCaste.CasteName, "BezelEdit" }, "Debug")))
                    {
                        keepTargetOnSrceenForDebug = true;
                        keepTargetVisibleAndEditableForDebug = true;
                        bezelCtrlOnTop = false;
                    }

                    // The array is indexed [row, column], so its first dimension is the grid
                    // height. Every cell gets the same display span.
                    Size[,] allDisplaySizesPixels = new Size[gridHeight, gridWidth];
                    for (int row = 0; row < gridHeight; ++row)
                    {
                        for (int col = 0; col < gridWidth; ++col)
                        {
                            allDisplaySizesPixels[row, col] = new Size(xspan, yspan);
                        }
                    }

                    Rectangle currentModeRect = GetCurrentModeRectangle();
                    // The calibration window covers the current mode rectangle, so its pixel
                    // coordinates match the rotated mode.
                    Calibration_ = new BezelCalibration(new System.Windows.Point(currentModeRect.Left, currentModeRect.Top),
                                                        new Size(currentModeRect.Width, currentModeRect.Height),
                                                        gridWidth, gridHeight, allDisplaySizesPixels,
                                                        bezelCtrlSteppingSizePixels,
                                                        false, false, false, false,
                                                        keepTargetOnSrceenForDebug,
                                                        keepTargetVisibleAndEditableForDebug);

                    // If the window could not be created, it is dropped and true is returned, so
                    // the caller finishes instead of waiting.
                    if (Calibration_.Created)
                    {
                        Calibration_.Topmost = bezelCtrlOnTop;
                    }
                    else
                    {
                        Calibration_ = null;
                    }
                    
                    if (Calibration_ != null)
                    {
                        for (int idx = 0; idx < SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList.Count; ++idx)
                        {
                            SLSDisplayIDInfo slsid = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList[idx];
                            // Cell takes the row (grid Y) first and the column (grid X) second.
                            // Offsets are turned from display-span units into whole pixels by
                            // multiplying by the span and truncating.
                            Calibration_.SetDisplayOffset(new Cell(slsid.PositionInGrid.Y, slsid.PositionInGrid.X),
                                new Size((int)(slsid.BezelOffset.X * xspan), (int)(slsid.BezelOffset.Y * yspan)));
                        }

                        // Handlers are attached before StartCalibration so that events raised once
                        // the window is running are received.
                        SubscribeForCalibrationUIEvents(true);
                        Calibration_.StartCalibration();

                        continueOperation = false;
                    }
                    else
                    {
                        continueOperation = true;
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged. Depending on where they occurred, true may be returned
                // while a calibration window stays assigned.
                LogMessages.Exception(exception);
            }
            
            return continueOperation;
        }

        /// <summary>
        /// Detaches handlers, closes the window and clears the field; does nothing when no
        /// calibration is running.
        /// </summary>
        private void DestroyCalibrationUI()
        {
            if (Calibration_ != null)
            {
                SubscribeForCalibrationUIEvents(false);
                Calibration_.EndCalibration();
                Calibration_ = null;
            }
        }
        #endregion Public methods

        #region Sequencing methods
        /// <summary>
        /// Always returns false; the real continuation comes from the instruction-area button
        /// handlers.
        /// </summary>
        private bool ExecuteBezelCompensation_Ask()
        {
            ConfigureCIA();
            return false;
        }

        /// <summary>
        /// Returns true only if the flow has ended without starting a calibration window.
        /// </summary>
        private bool ExecuteBezelCompensation_Confirmed()
        {
            bool completed = false;

            if (!DmCCAAContext_.GetBezelReady(SGraphicsAdapter_))
            {
                // Bezel is not ready yet, so it is enabled and false is returned. The value-change
                // handler picks up once the adapter reports bezel ready.
                EnableBezelEdit();
                completed = false;
            }
            else
            {
                if (!HadBezelModes_)
                {
                    // Defaults are seeded only when no bezel modes existed, so existing offsets
                    // are shown unchanged in the calibration window.
                    SetDefaultBezelOffsets();
                }
                completed = ExecuteBezelCompensation_Calibrate();
            }
            return completed;
        }


        /// <summary>
        /// Public teardown for when the surrounding flow is aborted. Adapter changes are only
        /// reverted while a calibration window is open, using the same logic as a cancel. Finished
        /// is not raised.
        /// </summary>
        public void EndBezelCompensation()
        {
            SubscribeForGCValueChanges(false);
            // Detaches the Yes/No handlers whenever an instruction area exists.
            if (CanvasInstructionArea_ != null)
                SubscribeForCIAEvents(false);
            if (Calibration_ != null)
            {
                if (SGraphicsAdapter_ != null && DmCCAAContext_ != null)
                {
                    if (HadBezelModes_)
                    {
                        CancelBezelOffsets();
                        ApplyBezelMode();
                    }
                    else
                    {
                        DeleteBezel();
                    }
                }
                DestroyCalibrationUI();
            }
        }

        private bool ExecuteBezelCompensation_Calibrate()
        {
            bool completed = CreateCalibrationUI();
            return completed;
        }


        /// <summary>
        /// Idempotent in both directions because of GCValueChangesRegistered_.
        /// </summary>
        private void SubscribeForGCValueChanges(bool subscribe)
        {
            if (subscribe)
            {
                if (!GCValueChangesRegistered_)
                {
                    DmCCAAContext_.OnGraphicsCasteValueChanges += DmContext_OnGraphicsCasteValueChanges;
                    GCValueChangesRegistered_ = true;
                }
            }
            else
            {
                if (GCValueChangesRegistered_)
                {
                    DmCCAAContext_.OnGraphicsCasteValueChanges -= DmContext_OnGraphicsCasteValueChanges;
                    GCValueChangesRegistered_ = false;
                }
            }
        }

        /// <summary>
        /// No flag is kept here, unlike the value-change subscription, so subscribe and unsubscribe
        /// calls must be balanced. Removing with a new delegate works because delegates compare
        /// equal by target and method.
        /// </summary>
        private void SubscribeForCIAEvents(bool subscribe)
        {
            if (CanvasInstructionArea_ == null)
                LogMessages.ReportNullObjectAndThrowException("CIA object is null");

            if (subscribe)
            {
                CanvasInstructionArea_.FinishArrangeACtionPressed += new CanvasInstructionArea.FinishArrangeActionPressedDelegate(CIA_NoButtonPressed);
                CanvasInstructionArea_.ArrangeActionPressed += new CanvasInstructionArea.ArrangeActionPressedDelegate(CIA_YesButtonPressed);
            }
            else
            {
                CanvasInstructionArea_.FinishArrangeACtionPressed -= new CanvasInstructionArea.FinishArrangeActionPressedDelegate(CIA_NoButtonPressed);
                CanvasInstructionArea_.ArrangeActionPressed -= new CanvasInstructionArea.ArrangeActionPressedDelegate(CIA_YesButtonPressed);
            }
        }

        /// <summary>
        /// Attaches or detaches the config-changed, done and exit handlers of the current window;
        /// throws if there is no window.
        /// </summary>
        private void SubscribeForCalibrationUIEvents(bool subscribe)
        {
            if (Calibration_ == null)
                LogMessages.ReportNullObjectAndThrowException("Bezel Calibration Control object is null");

            if (subscribe)
            {
                Calibration_.DisplayConfigChanged += CalibrationUI_DisplayConfigChanged;
                Calibration_.Done += CalibrationUI_Done;
                Calibration_.Exited += CalibrationUI_Cancel;
            }
            else
            {
                Calibration_.DisplayConfigChanged -= CalibrationUI_DisplayConfigChanged;
                Calibration_.Done -= CalibrationUI_Done;
                Calibration_.Exited -= CalibrationUI_Cancel;
            }
        }

        #region Event Handlers
        private void DmContext_OnGraphicsCasteValueChanges(object sender, EventArgs e)
        {
            // Runs on every graphics value change while subscribed. It reloads the snapshot and
            // does nothing until bezel is reported ready.
            SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;
            if (DmCCAAContext_.GetBezelReady(SGraphicsAdapter_))
            {
                // Detached first, so that value changes caused by the steps below do not re-enter
                // this handler.
                SubscribeForGCValueChanges(false);
                if (!HadBezelModes_)
                {
                    SetDefaultBezelOffsets();
                }
                bool completed = ExecuteBezelCompensation_Calibrate();
                // True means no calibration window could be started, so the flow ends here.
                // Otherwise the window's events end it.
                if (completed)
                    OnFinished();
            }
        }

        private void CIA_NoButtonPressed()
        {
            RestoreCIA();
            OnFinished();
        }

        /// <summary>
        /// Bezel support is checked again because the automatic path skipped the warning in
        /// ExecuteBezelCompensation. Declining the warning behaves exactly like pressing No.
        /// </summary>
        private void CIA_YesButtonPressed()
        {
            if (!DmCCAAContext_.GetBezelSupport(SGraphicsAdapter_))
            {
                if (!ShowBezelWarning())
                {
                    CIA_NoButtonPressed();
                    return;
                }
            }

            RestoreCIA();
            // Finished is raised only if nothing is left pending. Enabling bezel or starting
            // calibration leaves a later event to finish.
            bool completed = ExecuteBezelCompensation_Confirmed();
            if (completed)
                OnFinished();
        }

        /// <summary>
        /// Ignores events from any window other than the current one, and events with null
        /// arguments.
        /// </summary>
        private void CalibrationUI_DisplayConfigChanged(object sender, DisplayConfigChangedArgs displayConfigChangedArgs)
        {
            if (Calibration_ == sender && displayConfigChangedArgs != null)
            {
                // Verify what is passed is good.
                if (displayConfigChangedArgs.DisplayCell.Row < 0 ||
                    displayConfigChangedArgs.DisplayCell.Row >= SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.Y ||
                    displayConfigChangedArgs.DisplayCell.Col < 0 ||
                    displayConfigChangedArgs.DisplayCell.Col >= SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.X)
                {
                    LogMessages.ReportErrorAndThrowException("Passed grid location is outside the grid definition.");
                }

                if (displayConfigChangedArgs.OffSurface)
                {
                    LogMessages.ReportErrorAndThrowException("Passed display offset is outside the Transient Mode surface.");
                }

                XY posInGrid = new XY
                                {
                                    X = displayConfigChangedArgs.DisplayCell.Col,
                                    Y = displayConfigChangedArgs.DisplayCell.Row
                                };
                // The pixel offset is turned back into display-span units. For example, a width of
                // 3960 with a 1920 span gives X = 2.0625, the inverse of the conversion in
                // CreateCalibrationUI.
                XY_float bezelOffset = new XY_float
                                        {
                                            X = (float)displayConfigChangedArgs.Offset.Width /
                                                SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSDisplayView.Current.X,
                                            Y = (float)displayConfigChangedArgs.Offset.Height /
                                                SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSDisplayView.Current.Y
                                        };
                SetBezelOffset(posInGrid, bezelOffset);
            }
        }

        private void CalibrationUI_Done(object sender, EventArgs args)
        {
            if (Calibration_ == sender)
            {
                //The display offsets have been changed. We are applying the new UI grid only because the
                //driver will discard the offsets when switching modes -by design.
                ApplyBezelMode();
                DestroyCalibrationUI();
                OnFinished();
            }
        }

        /// <summary>
        /// The user left the calibration. With earlier bezel modes, the Requested offsets are reset
        /// to Current and reapplied; otherwise bezel is disabled. The window is closed and Finished
        /// is raised in both cases.
        /// </summary>
        private void CalibrationUI_Cancel(object sender, EventArgs args)
        {
            if (Calibration_ == sender)
            {
                if (HadBezelModes_)
                {
                    CancelBezelOffsets();
                    ApplyBezelMode();
                }
                else
                {
                    DeleteBezel();
                }
                DestroyCalibrationUI();
                OnFinished();
            }
        }

        /// <summary>
        /// Each subscriber is called separately, so an exception in one is logged and the remaining
        /// subscribers still run.
        /// </summary>
        private void OnFinished()
        {
            if (Finished_ != null)
            {
                foreach (EventHandler Finished in Finished_.GetInvocationList())
                {
                    try
                    {
                        Finished(this, new EventArgs());
                    }
                    catch (Exception exception)
                    {
                        LogMessages.Exception(exception);
                    }
                }
            }
        }
        #endregion Event Handlers
        #endregion Sequencing methods
    }
}
