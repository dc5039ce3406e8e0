/*
 * Runs the clone (duplicate) flow for the display selected in the displays palette, as an Activity
 * that reports completion through SendOnFinished. Start asks the context which adapters could host
 * the clone: several put the canvas into surface selection, where a click on a candidate surface
 * picks the adapter; one goes straight to Clone; none shows a not-supported message or ends
 * quietly. Clone applies at once when the chosen adapter has room; otherwise it gathers displays
 * that could be given up, may warn, and enters display selection so the user's pick in the palette
 * is replaced by the clone. Handlers attached for either selection mode are detached by
 * ShowInitialState, which Abort and the event handlers run before finishing.
 */
using System;
using System.Linq;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using VELVIVEX.Localization.Foundation.Private;


namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityCloneDisplay : Activity
    {
        #region Private Variables
        /// <summary>
        /// Adapter that owns the display being cloned; read only when checking whether it already
        /// holds its maximum number of clone displays.
        /// </summary>
        private SGraphicsAdapter AdapterDisplayBelongsTo_ = null;
        /// <summary>
        /// Adapter chosen to host the clone; it must be set before Clone runs, either from a single
        /// candidate, from a single matching surface, or from a surface click.
        /// </summary>
        private SGraphicsAdapter AdapterSelectedToBeCloned_ = null;
        /// <summary>
        /// Display picked in the palette during display selection; it is handed to the context as
        /// the display to give up for the clone.
        /// </summary>
        private Display DisplaySelectedToRemove_ = null;
        private Display DisplaySelectedToClone_ = null;
        /// <summary>
        /// Displays that could be given up to make room; rebuilt on each Clone call and shown in
        /// the palette during display selection.
        /// </summary>
        private List<DisplayInfo> possibleDisplayCandidates = null;
        /// <summary>
        /// Set in Start before any path can reach Abort, because ShowInitialState walks this list
        /// to detach surface handlers.
        /// </summary>
        private List<SGraphicsAdapter> possibleSurfaceCandidates = null;

        /// <summary>
        /// These dialog fields are non-null only while a dialog is on screen, so Abort can abort or
        /// close whichever one is open.
        /// </summary>
        private ReplaceWarningDialog ReplaceWarningDialog_ = null;
        private OperationNotSupportedDialog OperationNotSupportedDialog_ = null;
        #endregion

        #region Constructor

        public ActivityCloneDisplay(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel,
                                    PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea,
                                    DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        public override void Start()
        {
            // Marks the palette item's attached info, when it has one, as having had clone
            // clicked.
            DisplaySelectedToClone_ = DisplaysPalette_.SelectedItem;
            if (DisplaySelectedToClone_.Tag != null)
            {
                ((DisplayApplicationsInfo)DisplaySelectedToClone_.Tag).HasCloneBeenClicked = true;
            }

            AdapterDisplayBelongsTo_ = DmCCAAContext_.GetAdapter(DisplaySelectedToClone_.DisplayInfo);
            bool isMultiGPU = true;
            // isMultiGPU is overwritten by the out argument; its starting value is never read.
            possibleSurfaceCandidates = DmCCAAContext_.GetCloneSurfaceCandidates(DisplaySelectedToClone_.DisplayInfo, out isMultiGPU);


            // Candidate count chooses the path: for example 3 candidates lead to surface
            // selection, 1 goes straight to Clone, and 0 falls through to the message branches.
            if (possibleSurfaceCandidates.Count > 1)
            {
                SubscribeToSurfaceEvents();
            }
            else if (possibleSurfaceCandidates.Count == 1)
            {
                AdapterSelectedToBeCloned_ = possibleSurfaceCandidates[0];
                Clone();
            }
            else if (!this.MGPUSLSSupported)
            {
                if (!isMultiGPU)
                {
                    ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedDuplicateMultiGPU.Text);
                }
                else
                {
                    ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedDuplicateSLS.Text);
                }
                Abort();
            }
            else
            {
                // With MGPUSLS support and a single GPU, the message depends on whether the owning
                // adapter's cloned-display count has reached MaxNumOfCloneDisplaysInOneDesktop;
                // for example a maximum of 6 with 6 already cloned shows the limit text.
                if (this.MGPUSLSSupported && possibleSurfaceCandidates.Count == 0 && !isMultiGPU)
                {
                    if (AdapterDisplayBelongsTo_.MaxNumOfCloneDisplaysInOneDesktop == DmCCAAContext_.GetClonedDisplays(AdapterDisplayBelongsTo_, true).Count)
                    {
                        ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedMoreThan6Duplicate_MGPUSLS.Text);
                        Abort();
                    }
                    else
                    {
                        // In this branch the dialog is shown and then the activity ends.
                        ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedDuplicateMultiGPU.Text);
                        Abort();
                    }
                }
                else
                {
                    // Multi-GPU with MGPUSLS support ends the activity without any message.
                    Abort();
                }
            }
        }

        /// <summary>
        /// Closes any open dialog, restores the default UI and handlers, then signals completion;
        /// callers return right after it because the activity is then over.
        /// </summary>
        public override void Abort()
        {

            if (ReplaceWarningDialog_ != null)
            {
                ReplaceWarningDialog_.Abort();
            }

            if (OperationNotSupportedDialog_ != null)
            {
                OperationNotSupportedDialog_.Close();
            }

            ShowInitialState();

            SendOnFinished();
        }
        #endregion
        #region Dialog helpers

        /// <summary>
        /// Shows the replace warning modally and returns its result. Callers treat Cancel as abort,
        /// Abort as "stay in the current state", and any other result as continue. The field is
        /// cleared after the using block disposes the dialog.
        /// </summary>
        private DialogResult ShowReplaceWarningDialog(string titleText, string captionText, string buttonText, string cancelButtonText)
        {
            System.Windows.Forms.DialogResult dr = DialogResult.Cancel;
            using (this.ReplaceWarningDialog_ = new ReplaceWarningDialog(titleText, captionText, buttonText, cancelButtonText))
            {
                dr = ReplaceWarningDialog_.ShowDialog();
            }
            this.ReplaceWarningDialog_ = null;
            return dr;
        }

        /// <summary>
        /// Shows a modal not-supported message with OK and Help buttons; the result is returned but
        /// none of the shown callers read it.
        /// </summary>
        private DialogResult ShowOperationNotSupportedDialog(string caption)
        {
            System.Windows.Forms.DialogResult dr = DialogResult.OK;
            using (this.OperationNotSupportedDialog_ = new OperationNotSupportedDialog(StringHolder_.lblNotSupportedDialogTitle.Text,
                                                                                       caption,
                                                                                       StringHolder_.lblNotSupportedBtnOK.Text,
                                                                                       StringHolder_.lblNotSupportedBtnHelp.Text))
            {
                dr = OperationNotSupportedDialog_.ShowDialog();
            }
            this.OperationNotSupportedDialog_ = null;
            return dr;
        }
        #endregion

        #region UIMethods

        /// <summary>
        /// Display-selection mode: both instruction areas show notifications and second-step text,
        /// the detect button is hidden and the canvas abort button appears.
        /// </summary>
        private void EnterModalModeDisplaySelection()
        {
            this.PaletteInstructionArea_.ShowNotification = true;
            this.CanvasInstructionArea_.ShowNotification = true;
            this.PaletteInstructionArea_.ShowText(this.StringHolder_.lblPIASecondStepClone.Text);
            this.PaletteInstructionArea_.ShowDetectButton = false;
            this.CanvasInstructionArea_.ShowAbortButton = true;
            this.CanvasInstructionArea_.ShowText(StringHolder_.lblCIASecondStepClone.Text);
        }

        /// <summary>
        /// Surface-selection mode: the palette is locked so only surfaces can be chosen, the
        /// palette text is cleared and the canvas shows the third-step text.
        /// </summary>
        private void EnterModalModeSurfaceSelection()
        {
            DisplaysPalette_.Locked = true;
            PaletteInstructionArea_.ShowDetectButton = false;
            this.CanvasInstructionArea_.ShowNotification = true;
            this.PaletteInstructionArea_.ShowText(string.Empty);
            this.PaletteInstructionArea_.ShowDetectButton = false;
            this.CanvasInstructionArea_.ShowAbortButton = true;
            this.CanvasInstructionArea_.ShowText(StringHolder_.lblCIAThirdStepClone.Text);
        }

        private void ShowDisplayCandidates()
        {
            // The palette is given a read-only view, so it lists only the displays that can be
            // given up.
            ReadOnlyCollection<DisplayInfo> readOnlyPossibleDisplayCandidates = new ReadOnlyCollection<DisplayInfo>(possibleDisplayCandidates);
            DisplaysPalette_.ShowDisplays(readOnlyPossibleDisplayCandidates);
        }

        private void ShowSurfaceCandidates()
        {
        }

        /// <summary>
        /// Returns to the idle layout: notifications off, default texts, both handler sets
        /// detached, and the palette refilled with every display the context reports.
        /// </summary>
        private void ShowInitialState()
        {
            // Reset UI
            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;
            PaletteInstructionArea_.ShowDefaultText();
            CanvasInstructionArea_.ShowAbortButton = false;
            CIAShowDefaultText();
            UnsubscribeFromDisplayEvents();
            UnsubscribeFromSurfaceEvents();
            DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
        }
        #endregion

        #region CloneLogic
        /// <summary>
        /// Completes a clone once AdapterSelectedToBeCloned_ is known; it ends by applying and
        /// finishing, by aborting, or by entering display selection and waiting for
        /// OnDisplaySelected.
        /// </summary>
        private void Clone()
        {
            // The adapter has room, so the clone is applied without giving any display up.
            if (DmCCAAContext_.IsAdapterForCloneAvailable(DisplaySelectedToClone_.DisplayInfo, AdapterSelectedToBeCloned_))
            {
                DmCCAAContext_.AvailableAdapterClone(AdapterSelectedToBeCloned_, DisplaySelectedToClone_.DisplayInfo);
                DmCCAAContext_.AutoApply();
                SendOnFinished();
            }
            else
            {
                // No room: collect displays that could be replaced by the clone.
                possibleDisplayCandidates = DmCCAAContext_.GetCloneDisplayCandidates(DisplaySelectedToClone_.DisplayInfo);
                ReadOnlyCollection<DisplayIDInfo> supportedSurfaceTypes = DmCCAAContext_.GetDisplayIDInfoList(AdapterSelectedToBeCloned_);
                DisplayInfo di = default(DisplayInfo);
                // When the adapter reports exactly one display ID type, the first candidate with
                // that DisplayID is dropped from the list; otherwise di stays default(DisplayInfo)
                // when Remove runs.
                if (supportedSurfaceTypes.Count == 1)
                {
                    foreach (DisplayInfo display in possibleDisplayCandidates)
                    {
                        DisplayIDInfo newDisplay = display.DisplayID;
                        if (newDisplay.Equals(supportedSurfaceTypes[0]))
                        {
                            di = display;
                            break;
                        }
                    }
                }
                possibleDisplayCandidates.Remove(di);
                // No candidates left: show the general not-supported text and abort.
                if (possibleDisplayCandidates == null || possibleDisplayCandidates.Count == 0)
                {
                    ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedDuplicateGeneral.Text);
                    Abort();
                }
                else if (possibleDisplayCandidates.Count == 1)
                {
                    // A single candidate is only offered when its adapter's Mannerism is one of
                    // these two values; any other Mannerism aborts without a message.
                    if (DmCCAAContext_.GetManner(DmCCAAContext_.GetAdapter(possibleDisplayCandidates[0])) == Mannerism.DELL || DmCCAAContext_.GetManner(DmCCAAContext_.GetAdapter(possibleDisplayCandidates[0])) == Mannerism.DELLCRT)
                    {

                        DialogResult dr2 = ShowReplaceWarningDialog(StringHolder_.lblReplaceDialogTitleClone.Text,
                                                                             StringHolder_.lblReplaceDialogCaptionCloneNoChoice.Text,
                                                                             StringHolder_.lblReplaceDialogBtnContinue.Text,
                                                                             StringHolder_.lblCIABtnCancel.Text);
                        // Cancel aborts, Abort leaves the activity running untouched, and any
                        // other result replaces the single candidate with the clone and applies
                        // it.
                        if (dr2 == DialogResult.Cancel)
                        {
                            Abort();
                        }
                        else if (dr2 == DialogResult.Abort)
                        {
                            // do nothing
                        }
                        else
                        {
                            DmCCAAContext_.NoAvailableAdapterClone(AdapterSelectedToBeCloned_, possibleDisplayCandidates[0], DisplaySelectedToClone_.DisplayInfo);
                            DmCCAAContext_.AutoApply();
                            SendOnFinished();
                        }
                    }
                    else
                    {
                        Abort();
                    }
                }
                else
                {
                    // allDELL stays true only if every candidate's adapter has the first of the
                    // two Mannerism values checked above; the second value does not count here.
                    bool allDELL = true;
                    for (int i = 0; i < possibleDisplayCandidates.Count; i++)
                    {
                        if (DmCCAAContext_.GetManner(DmCCAAContext_.GetAdapter(possibleDisplayCandidates[i])) != Mannerism.DELL)
                        {
                            allDELL = false;
                            break;
                        }
                    }

                    if (allDELL)
                    {
                        // Cancel aborts and Abort returns without changes. Any other result, like
                        // a mixed-Mannerism list, falls through to display selection.
                        DialogResult dr1 = ShowReplaceWarningDialog(StringHolder_.lblReplaceDialogTitleClone.Text,
                                                                             StringHolder_.lblReplaceDialogCaptionCloneWithChoice.Text,
                                                                             StringHolder_.lblReplaceDialogBtnContinue.Text,
                                                                             StringHolder_.lblCIABtnCancel.Text);
                        if (dr1 == DialogResult.Cancel)
                        {
                            Abort();
                            return;
                        }
                        else if (dr1 == DialogResult.Abort)
                        {
                            return;
                        }
                    }

                    // The user now picks the display to replace in the palette, and
                    // OnDisplaySelected finishes the clone.
                    EnterModalModeDisplaySelection();
                    ShowDisplayCandidates();
                    SubscribeToDisplayEvents();
                }
            }
        }
        #endregion

        #region Logic

        /// <summary>
        /// Each call attaches one more copy of every handler, so each subscribe must be matched by
        /// an unsubscribe through ShowInitialState.
        /// </summary>
        private void SubscribeToDisplayEvents()
        {
            DisplaysPalette_.OnDisplaySelectionChanged += new EventHandler<DisplaySelectionChangedEventArgs>(OnDisplaySelected);
            DisplaysPalette_.OnDisplayMouseEntered += new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseEntered);
            DisplaysPalette_.OnDisplayMouseLeft += new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseLeft);
        }

        private void UnsubscribeFromDisplayEvents()
        {
            // Fresh delegates detach the ones added earlier because delegate equality compares
            // target and method.
            DisplaysPalette_.OnDisplaySelectionChanged -= new EventHandler<DisplaySelectionChangedEventArgs>(OnDisplaySelected);
            DisplaysPalette_.OnDisplayMouseEntered -= new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseEntered);
            DisplaysPalette_.OnDisplayMouseLeft -= new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseLeft);
        }

        /// <summary>
        /// Makes only candidate surfaces clickable and marks the others unavailable, then decides
        /// the next step from how many canvas surfaces matched. Example: candidates with indices 0
        /// and 2 on a canvas holding surfaces 0, 1 and 2 make 0 and 2 clickable, mark 1
        /// unavailable, count 2 and enter surface selection.
        /// </summary>
        private void SubscribeToSurfaceEvents()
        {
            int candidateCount = 0;
            Surface surface = null;
            Surface surfaceOfInterest = null;
            List<int> candidateIndices = new List<int>();

            foreach (SGraphicsAdapter graphicsAdapter in possibleSurfaceCandidates)
            {
                candidateIndices.Add(graphicsAdapter.Index);
            }

            for (int i = 0 ; i < this.ContentPanel_.Canvas.Controls.Count ; i++)
            {
                surface = this.ContentPanel_.Canvas.Controls[i] as Surface;

                if (candidateIndices.Contains(surface.Adapter.Index))
                {
                    ++candidateCount;

                    surfaceOfInterest = this.ContentPanel_.Canvas.Controls[i] as Surface;

                    // event subscription
                    surface.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnSurfaceSelected);
                    surface.SurfaceUnavailable = false;
                }
                else
                {
                    // non-interested surface - make copies of DM2 unavailable
                    surface.SurfaceUnavailable = true;
                }
            }

            // A single matching surface needs no choice: its handlers are detached and its adapter
            // is cloned to directly.
            if (candidateCount == 1)
            {
                UnsubscribeFromSurfaceEvents();

                if (surfaceOfInterest != null)
                {
                    AdapterSelectedToBeCloned_ = surfaceOfInterest.Adapter;
                }
                Clone();
            }
            else if (candidateCount == 0)
            {
                // No candidate surface on the canvas ends the activity.
                Abort();
            }
            else
            {
                EnterModalModeSurfaceSelection();
            }
        }

        /// <summary>
        /// Reverses SubscribeToSurfaceEvents: click handlers come off candidate surfaces, and every
        /// surface is made available again.
        /// </summary>
        private void UnsubscribeFromSurfaceEvents()
        {
            List<int> candidateIndices = new List<int>();

            foreach (SGraphicsAdapter graphicsAdapter in possibleSurfaceCandidates)
            {
                candidateIndices.Add(graphicsAdapter.Index);
            }

            foreach (Surface surface in this.ContentPanel_.Canvas.Controls)
            {
                if (candidateIndices.Contains(surface.Adapter.Index))
                {
                    // event subscription
                    surface.MouseClick -= new System.Windows.Forms.MouseEventHandler(this.OnSurfaceSelected);
                }
                surface.SurfaceUnavailable = false;
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Maps the clicked surface back to a candidate adapter by Index; a click that matches no
        /// candidate changes nothing.
        /// </summary>
        private void OnSurfaceSelected(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                SurfacesArranger canvas = this.ContentPanel_.Canvas as SurfacesArranger;
                SGraphicsAdapter graphicsAdapter = null;
                Surface surface = sender as Surface;
                int index = surface.Adapter.Index;

                foreach (SGraphicsAdapter adapter in possibleSurfaceCandidates)
                {
                    if (adapter.Index == index)
                    {
                        graphicsAdapter = adapter;
                        break;
                    }
                }

                if (graphicsAdapter != null)
                {
                    AdapterSelectedToBeCloned_ = graphicsAdapter;
                    // StateModal is cleared while the clicked surface becomes the canvas
                    // selection, then set again.
                    canvas.StateModal = false;
                    canvas.SelectedSurface = surface;
                    canvas.StateModal = true;
                    UnsubscribeFromSurfaceEvents();

                    // The UI is reset before Clone so that, if Clone enters display selection, it
                    // starts from the idle layout.
                    ShowInitialState();
                    Clone();
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the activity is closed down rather than left
                // half-modal.
                LogMessages.Exception(ex);
                ShowInitialState();
                SendOnFinished();
            }
        }

        /// <summary>
        /// Completes a no-room clone: the newly selected palette display is given up and the clone
        /// takes its place.
        /// </summary>
        private void OnDisplaySelected(object sender, DisplaySelectionChangedEventArgs DisplaySelectionEventArgs)
        {
            try
            {
                DisplaySelectedToRemove_ = DisplaySelectionEventArgs.NewSelection;

                // Losing the selection or the source display ends the activity.
                if (DisplaySelectedToRemove_ == null || DisplaySelectedToClone_ == null)
                {
                    Abort();
                    return;
                }

                SGraphicsAdapter graphicsAdapter = DmCCAAContext_.GetAdapter(DisplaySelectedToRemove_.DisplayInfo);
                
                // Replacing a display on an adapter with this Mannerism needs confirmation; Cancel
                // aborts, while Abort returns with the palette handlers still attached so another
                // display can be picked.
                if (DmCCAAContext_.GetManner(graphicsAdapter) == Mannerism.DELL)
                {
                    DialogResult dr = ShowReplaceWarningDialog(StringHolder_.lblReplaceDialogTitleClone.Text,
                                                                         StringHolder_.lblReplaceDialogCaptionCloneNoChoice.Text,
                                                                         StringHolder_.lblReplaceDialogBtnContinue.Text,
                                                                         StringHolder_.lblCIABtnCancel.Text);

                    if (dr == DialogResult.Cancel)
                    {
                        Abort();
                        return;
                    }
                    else if (dr == DialogResult.Abort)
                    {
                        return;
                    }
                }

                // Handlers are detached before the context is changed and the palette is refilled.
                UnsubscribeFromDisplayEvents();

                DmCCAAContext_.NoAvailableAdapterClone(AdapterSelectedToBeCloned_, DisplaySelectedToRemove_.DisplayInfo, DisplaySelectedToClone_.DisplayInfo);
                DmCCAAContext_.AutoApply();

                ShowInitialState();
                SendOnFinished();
                
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);

                ShowInitialState();
                SendOnFinished();
            }
        }

        /// <summary>
        /// Hovering a candidate marks it, and every non-APU surface on its adapter, as about to be
        /// destroyed.
        /// </summary>
        private void OnDisplayMouseEntered(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            Display display = DisplayMouseActionEventArgs.DisplayWithMouseAction;
            display.Marked4Destruction = true;

            foreach (Surface surface in this.ContentPanel_.Canvas.Controls)
            {
                if (display.DisplayInfo.AdapterIndex == surface.Adapter.Index && surface.Mannerism != Mannerism.APU)
                {
                    surface.MarkedForDestruction = true;
                }
            }
        }

        /// <summary>
        /// Leaving clears the mark on the display and on all surfaces, not just those of its
        /// adapter.
        /// </summary>
        private void OnDisplayMouseLeft(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            Display display = DisplayMouseActionEventArgs.DisplayWithMouseAction;
            display.Marked4Destruction = false;

            foreach (Surface surface in this.ContentPanel_.Canvas.Controls)
            {
                surface.MarkedForDestruction = false;
            }
        }
        #endregion

        #region Menu

        /// <summary>
        /// Returns an empty drop-down, so this activity offers no menu items.
        /// </summary>
        public override ToolStripDropDown GetMenu(object o)
        {
            ToolStripDropDown contextMenu = new ToolStripDropDown();
            return contextMenu;
        }

        #endregion
    }
}
