/*
 * Switches the selected display into cloned manner with another adapter. Start first checks
 * whether the change is possible, showing an educational message when it is not. With one
 * candidate the change is applied at once; with several, a second step asks the user to click a
 * candidate surface on the canvas. That step locks the palette, marks other surfaces unavailable
 * and hooks mouse handlers on candidates. SelectedDisplay_ and CandidatesIndex_ carry the state
 * between that step, the mouse-up handler and PutToInitialState, which undoes the UI changes
 * before the finished event is sent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;


using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using DMContext = VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;

using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityChangeMannerToCloned : Activity
    {
        /// <summary>
        /// Set only while ShowWarningDialog has the dialog open, so Abort can close it. It is null
        /// otherwise.
        /// </summary>
        private ReplaceWarningDialog DesktopDestroyingWarningDialog_;
        #region Constructor & Finalizer

        public ActivityChangeMannerToCloned(DMContext.IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder) :
            base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        #endregion

        public override void Start()
        {
            // Stays true on every path except the multi-step one, so no selection, no candidates,
            // a declined dialog and a thrown exception all finish immediately.
            bool sendOnFinishedNeeded = true;
            try
            {
                Display display = DisplaysPalette_.SelectedItem;

                if (display != null)
                {
                    List<SGraphicsAdapter> candidates = null;
                    // When this returns false, a message may already have been shown and no change
                    // is made.
                    Boolean candidatesExist = EducateUserIfMannerChangeImpossible(display, out candidates);

                    // This adapter is used only to decide whether the confirmation dialog is
                    // needed.
                    SGraphicsAdapter sgraphicsAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(display.DisplayInfo);
                    if (candidatesExist)
                    {
                        // With exactly one candidate there is nothing to choose. For example,
                        // candidates [A] leads to ChangeMannerToCloned(display, A) without
                        // entering the second step.
                        if (candidates.Count == 1)
                        {
                            // clone => cloned, do not display warning that cloned will be destroyed
                            DialogResult dialogResult = DialogResult.Yes;
                            // The result defaults to Yes, so only the Extend manner asks for
                            // confirmation. Cancel skips the change but the activity still
                            // finishes.
                            if (DmCCAAContext_.GetManner(sgraphicsAdapter) == Mannerism.Extend)
                            {
                                dialogResult = ShowWarningDialog(StringHolder_.lblReplaceDialogTitleClone.Text, StringHolder_.lblMannerChangeToClonedDeskDestrWarning.Text, StringHolder_.lblReplaceDialogBtnContinue.Text, StringHolder_.lblCIABtnCancel.Text);
                            }
                            if (dialogResult == DialogResult.Yes)
                            {
                                DmCCAAContext_.ChangeMannerToCloned(display.DisplayInfo, candidates[0]);
                                DmCCAAContext_.AutoApply();
                            }
                        }
                        else if (candidates.Count > 1)
                        {
                            // With two or more candidates, the user's click on a surface picks the
                            // target later in surface_MouseUp.
                            ExecuteaMultiStepChangeManner(display, candidates);
                            // Send onfinished later,
                            sendOnFinishedNeeded = false;
                        }
                    }

                }
                else
                {
                    // Having no selection is logged, and the activity still finishes below.
                    LogMessages.LogError("ActivityChangeMannerToCloned - No display selected");
                }
            }
            catch (Exception exc)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(exc);
            }
            // The catch swallows every exception, so this check also runs after a failure.
            if (sendOnFinishedNeeded)
            {
                SendOnFinished();
            }
        }

        /// <summary>
        /// Abort can arrive while the warning dialog is open or during the second step. It closes
        /// the dialog, restores surfaces and the palette, closes any educational message, and then
        /// reports the activity as finished.
        /// </summary>
        public override void Abort()
        {
            if (DesktopDestroyingWarningDialog_ != null)
            {
                DesktopDestroyingWarningDialog_.Abort();
            }

            PutToInitialState();
            HideEducationalDismissableMessageIfDisplayed();
            SendOnFinished();
        }
        public override ToolStripDropDown GetMenu(Object o)
        {
            return null;
        }

        #region Private & Protected Methods

        /// <summary>
        /// The dialog is held in the field for the duration of ShowDialog and disposed by the using
        /// block. The field is cleared afterwards so Abort never reaches a disposed dialog.
        /// </summary>
        private DialogResult ShowWarningDialog(String titleText, String captionText, String buttonText, String cancelButtonText)
        {
            DialogResult dialogResult = DialogResult.Cancel;
            using (DesktopDestroyingWarningDialog_ = new ReplaceWarningDialog(titleText, captionText, buttonText, cancelButtonText))
            {
                dialogResult = DesktopDestroyingWarningDialog_.ShowDialog();
            }
            DesktopDestroyingWarningDialog_ = null;
            return dialogResult;
        }

        /// <summary>
        /// The checks run in order, and the first one that matches shows its message and leaves the
        /// result false. They are: spanning-group manner (skipped on PXAI platforms), a single
        /// active adapter on the GPU, and a primary adapter in Extend manner. Only then is the
        /// context asked for candidates. A null display or adapter returns false with an empty list
        /// and no message.
        /// </summary>
        private Boolean EducateUserIfMannerChangeImpossible(Display display, out List<SGraphicsAdapter> candidates)
        {
            Boolean candidatesExist = false;
            candidates = new List<SGraphicsAdapter>();

            if (display != null)
            {
                SGraphicsAdapter disabledDisplayAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(display.DisplayInfo);
                if (disabledDisplayAdapter != null)
                {
                    // On PXAI platforms this check is bypassed and the remaining checks decide.
                    if (DmCCAAContext_.GetManner(disabledDisplayAdapter) == Mannerism.DisplaySpanningGroup && !isPXAIPlatform)
                    {
                        ShowEducationalDismissableMessage(EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_SLS_TO_CLONED);
                    }
                    else if (DmCCAAContext_.GetActiveAdaptersForGPU(display.DisplayInfo).Count == 1)
                    {
                        ShowEducationalDismissableMessage(EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_SINGLE_TO_CLONE);
                    }
                    else if (DmCCAAContext_.IsAdapterPrimary(disabledDisplayAdapter) && DmCCAAContext_.GetManner(disabledDisplayAdapter) == Mannerism.Extend)
                    {
                        ShowEducationalDismissableMessage(EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_EXTENDED_PRIMARY_TO_CLONED);
                    }
                    else
                    {
                        Boolean sls;
                        // sls is an out flag from the context that only affects which message is
                        // shown when the list is empty.
                        candidates = DmCCAAContext_.GetCandidatesForMannerChangeToCloned(display.DisplayInfo, out sls);
                        // if no candidates exist, then first clone will be destroyed, but show this info only for slss
                        if (candidates.Count == 0 && sls != false)
                        {
                            // If the message was dismissed earlier it is not shown, and the result
                            // stays false either way.
                            ShowEducationalDismissableMessage(EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_TO_CLONED_ALL_SLS);
                        }
                        else if (candidates.Count == 0)
                        {
                            LogMessages.LogError("No candidates for manner change to cloned");
                        }
                        else
                        {
                            // True only when the context returned at least one candidate.
                            candidatesExist = true;
                        }
                    }
                }
            }
            return candidatesExist;
        }

        /// <summary>
        /// Enters the second step and stores the selection and candidates in fields for the mouse
        /// handlers and PutToInitialState.
        /// </summary>
        private void ExecuteaMultiStepChangeManner(Display display, List<SGraphicsAdapter> candidates)
        {
            // A fresh set on every run, so PutToInitialState unhooks exactly the surfaces hooked
            // here.
            CandidatesIndex_ = new Dictionary<int, int>();
            SelectedDisplay_ = display.DisplayInfo;
            Candidates_ = candidates;

            // The abort button lets the user leave this waiting state through Abort.
            CanvasInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowAbortButton = true;
            CanvasInstructionArea_.ShowText(StringHolder_.lblCIASecondStepChangeMannerToCloned.Text);

            DisplaysPalette_.Locked = true;
            PaletteInstructionArea_.ShowDetectButton = false;

            foreach (SGraphicsAdapter adapter in Candidates_)
            {
                // The dictionary serves as a set of adapter indices, so duplicate indices collapse
                // into one entry.
                CandidatesIndex_[adapter.Index] = adapter.Index;
            }

            // disable rest
            foreach (Surface surface in ContentPanel_.Canvas.Controls)
            {
                // Each canvas control is cast to Surface by the foreach and matched to candidates
                // by adapter Index.
                if (CandidatesIndex_.ContainsKey(surface.Adapter.Index))
                {
                    surface.MouseDown += surface_MouseDown;
                    surface.MouseUp += surface_MouseUp;
                }
                else
                {
                    // Non-candidate surfaces are marked unavailable until PutToInitialState clears
                    // the flag.
                    surface.SurfaceUnavailable = true;
                }
            }
        }

        private void surface_MouseDown(object sender, MouseEventArgs e)
        {
            // Assumes the canvas is a SurfacesArranger. The selection is changed with StateModal
            // off, and then modal state is turned back on.
            SurfacesArranger surfaceArranger = ContentPanel_.Canvas as SurfacesArranger;
            Surface surface = sender as Surface;

            surfaceArranger.StateModal = false;
            surfaceArranger.SelectedSurface = surface;
            surfaceArranger.StateModal = true;
        }

        private void surface_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // SelectedDisplay_ was stored when the second step began.
                SGraphicsAdapter disabledDisplayAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(SelectedDisplay_);

                DialogResult dialogResult = DialogResult.Yes;
                // This is the same Extend-only confirmation as the single-candidate path in Start.
                if (DmCCAAContext_.GetManner(disabledDisplayAdapter) == Mannerism.Extend)
                {
                    dialogResult = ShowWarningDialog(StringHolder_.lblReplaceDialogTitleClone.Text, StringHolder_.lblMannerChangeToClonedDeskDestrWarning.Text, StringHolder_.lblReplaceDialogBtnContinue.Text, StringHolder_.lblCIABtnCancel.Text);
                }

                Control canvas = ContentPanel_.Canvas;
                Surface surface = sender as Surface;
                if (dialogResult == DialogResult.Yes)
                {
                    // The adapter of the surface the user released on becomes the clone target.
                    DmCCAAContext_.ChangeMannerToCloned(SelectedDisplay_, surface.Adapter);
                    DmCCAAContext_.AutoApply();
                }

                // The UI is restored and the activity finished whether the user confirmed or
                // cancelled.
                PutToInitialState();

                SendOnFinished();
            }
            catch (Exception exc)
            {
                // On failure the UI is still restored and listeners notified, so the palette does
                // not stay locked.
                LogMessages.Exception(exc);
                PutToInitialState();
                SendOnFinished();
            }
        }

        /// <summary>
        /// Reverses ExecuteaMultiStepChangeManner using the same CandidatesIndex_. Removing a
        /// handler that was never added has no effect, so this is also harmless on the Abort path.
        /// </summary>
        private void PutToInitialState()
        {
            CanvasInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowAbortButton = false;

            CIAShowDefaultText();
            PaletteInstructionArea_.ShowDefaultText();
            DisplaysPalette_.Locked = false;
            PaletteInstructionArea_.ShowDetectButton = true;

            foreach (Surface surface in ContentPanel_.Canvas.Controls)
            {
                if (CandidatesIndex_.ContainsKey(surface.Adapter.Index))
                {
                    surface.MouseDown -= surface_MouseDown;
                    surface.MouseUp -= surface_MouseUp;
                }
                else
                {
                    // With an empty index, as after construction, every surface's unavailable flag
                    // is cleared.
                    surface.SurfaceUnavailable = false;
                }
            }
        }
        #endregion

        #region Properties

        private DisplayInfo SelectedDisplay_;
        /// <summary>
        /// Starts empty so PutToInitialState works even if the second step never began.
        /// </summary>
        private Dictionary<Int32, Int32> CandidatesIndex_ = new Dictionary<int, int>();
        private List<SGraphicsAdapter> Candidates_;

        #endregion
    }
}
