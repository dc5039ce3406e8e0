/*
 * Extends the display selected in the displays palette, disabling another display when the context
 * requires it. Start asks the context for candidates to disable. With none, it either extends and
 * auto-applies at once or shows a not-supported dialog. With candidates, it asks for confirmation;
 * one candidate is replaced directly, while several switch the palette to show only the candidates
 * and leave the activity open until OnDisplaySelected or Abort resets the UI and calls
 * SendOnFinished. The dialog fields hold a dialog only while it is on screen, so Abort can close
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Extend activity that contains the "Replace warning if needed" logic and also contains
    /// the step in which the user selects the InactiveDisplay that is to be replaced.
    /// 
    /// States that should occur inside of this activity:
    /// --- no adapters need to be replaced 
    ///     (begin, execute step; end activity)
    /// --- adapters are candidates for replace but there is not enough information to decide which to replace 
    ///		(begin, show the replace warning dialog, show the candidate displays in the palette, 
    ///      wait for user selection, execute step; end activity)
    /// </summary>
    internal class ActivityExtendDisplay2 : Activity
    {
        #region "Fields"

        /// <summary>
        /// Set only in the multi-step path, from the palette selection event; it is the display
        /// passed to Extend as the one to disable.
        /// </summary>
        private Display DisplaySelectedToDisable_;

        /// <summary>
        /// Captured in Start and read again in OnDisplaySelected, so it must keep its value while
        /// the activity waits for the user's choice.
        /// </summary>
        private Display DisplaySelectedToExtend_;

        /// <summary>
        /// Non-null only while ShowDialog is running; it is assigned inside the using block and
        /// reset to null afterwards, so Abort can tell whether a dialog is open.
        /// </summary>
        private ReplaceWarningDialog ReplaceWarningDialog_;
        private OperationNotSupportedDialog OperationNotSupportedDialog_;
        #endregion
        #region "Interface"

        /// <summary>
        /// Constructor
        /// </summary>
        public ActivityExtendDisplay2(IDisplayManagerCCAAContext dmContext
            , IDisplayManagerUIContext dmUIContext
            , ContentPanel contentPanel
            , PaletteInstructionArea paletteInstructionArea
            , CanvasInstructionArea canvasInstructionArea
            , DisplaysPalette displaysPalette
            , StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        /// <summary>
        /// Activity start (post constructor logic) method
        /// </summary>
        public override void Start()
        {
            //The activity ends unless the user still has to choose a display to replace
            bool ContinueEvent = true;
            // Filled by the out parameter of GetCandidatesForDisablingWhenExtend. When it is true
            // and there are no candidates, the not-supported dialog is shown instead of extending.
            bool choiceNotNeeded = false;

            List<DisplayInfo> CandidatesForDisablingWhenExtend = new List<DisplayInfo>();
            try
            {
                //Get the display selected to extend
                DisplaySelectedToExtend_ = DisplaysPalette_.SelectedItem;
                // A Tag of another type makes this cast throw InvalidCastException. The catch
                // below logs it, and SendOnFinished still runs because ContinueEvent is true.
                if (DisplaySelectedToExtend_.Tag != null)
                {
                    ((DisplayApplicationsInfo)DisplaySelectedToExtend_.Tag).HasExtendBeenClicked = true;
                }
                //The Replace options is shown if extend required the disable of a candidate
                CandidatesForDisablingWhenExtend = DmCCAAContext_.GetCandidatesForDisablingWhenExtend(DisplaySelectedToExtend_.DisplayInfo, out choiceNotNeeded);

                // With no candidates, extending goes ahead only when the context does not report
                // choiceNotNeeded and IsExtendAvailable returns true; otherwise a dialog explains
                // why it cannot.
                if (CandidatesForDisablingWhenExtend.Count == 0)
                {
                    // No replace is needed
                    if (choiceNotNeeded || !DmCCAAContext_.IsExtendAvailable(DisplaySelectedToExtend_.DisplayInfo))
                    {
                        // Every path under this branch ends in the not-supported dialog, and only
                        // the caption differs. The adapter-specific caption can appear only when
                        // MGPUSLSSupported is true and choiceNotNeeded is false.
                        if (!MGPUSLSSupported)
                        {
                            this.ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedDialogCaption.Text);
                        }
                        else
                        {
                            if (choiceNotNeeded)
                            {
                                this.ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedDialogCaption.Text);
                            }
                            else
                            {
                                // Compares the enabled cousins of the display's adapter with that
                                // adapter's limit. For example, MaxNumOfExtendedDesktops 4 with 4
                                // enabled cousins picks the specific caption, while 3 enabled
                                // cousins falls back to the general caption.
                                SGraphicsAdapter sGraphicsAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(DisplaySelectedToExtend_.DisplayInfo);
                                ReadOnlyCollection<int> CousinsListEnabled = DmCCAAContext_.GetEnabledCousinsList(sGraphicsAdapter.Index);
                                if (sGraphicsAdapter.MaxNumOfExtendedDesktops == CousinsListEnabled.Count)
                                {
                                    this.ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedMoreThan16Extend_MGPUSLS.Text);
                                }
                                else
                                {
                                    this.ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedDialogCaption.Text);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Extend is followed by AutoApply. ContinueEvent stays true, so the
                        // activity finishes at the end of Start.
                        DmCCAAContext_.Extend(DisplaySelectedToExtend_.DisplayInfo);
                        DmCCAAContext_.AutoApply();
                    }
                }
                else if (0 < CandidatesForDisablingWhenExtend.Count)
                {
                    // Blocks until the dialog closes. Any result other than Yes, including closing
                    // it through Abort, takes the abort path.
                    DialogResult Continue = ShowReplaceWarningDialog();
                    if (DialogResult.Yes == Continue /*The user wants to continue to the extend*/)
                    {
                        // With exactly one candidate there is nothing to choose, so that display
                        // is replaced without further input.
                        if (1 == CandidatesForDisablingWhenExtend.Count)
                        {
                            DmCCAAContext_.Extend(DisplaySelectedToExtend_.DisplayInfo, CandidatesForDisablingWhenExtend[0]);
                            DmCCAAContext_.AutoApply();
                        }
                        else
                        {
                            // ContinueEvent is cleared so Start does not finish the activity.
                            // Finishing is left to OnDisplaySelected or Abort.
                            ExecuteMultiStepExtend(CandidatesForDisablingWhenExtend);
                            ContinueEvent = false;
                        }
                    }
                    else
                    {
                        // Abort already calls SendOnFinished, so ContinueEvent is cleared and
                        // SendOnFinished is not called a second time below.
                        Abort();
                        ContinueEvent = false;
                    }
                }
                else
                {
                    throw new Exception("List of adapter for possible replace is null.");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. Whether SendOnFinished runs depends on
                // ContinueEvent at the moment of the throw, so a failure before the multi-step
                // branch clears it still finishes the activity.
                LogMessages.Exception(ex);
            }

            if (ContinueEvent)
            {
                SendOnFinished();
            }
        }

        /// <summary>
        /// Abort method
        /// </summary>
        public override void Abort()
        {
            // Closes whichever dialog is currently on screen. Closing the replace warning makes
            // its ShowDialog return a result other than Yes.
            if (ReplaceWarningDialog_ != null)
            {
                ReplaceWarningDialog_.Abort();
            }
            if (OperationNotSupportedDialog_ != null)
            {
                OperationNotSupportedDialog_.Close();
            }
            // Restores the palette and instruction areas and detaches the palette handlers before
            // the activity reports that it has finished.
            ShowInitialActivityState();
            SendOnFinished();
        }

        private void ExecuteMultiStepExtend(List<DisplayInfo> candidates)
        {
            // Switches the UI to the second step: notifications, step texts, an abort button and a
            // palette restricted to the candidates. Handlers are attached last, so only selections
            // made in this restricted palette reach OnDisplaySelected.
            PaletteInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowNotification = true;
            PaletteInstructionArea_.ShowText(StringHolder_.lblPIASecondStepExtend.Text);
            CanvasInstructionArea_.ShowText(StringHolder_.lblCIASecondStepExtend.Text);
            CanvasInstructionArea_.ShowAbortButton = true;
            DisplaysPalette_.ShowDisplays(new ReadOnlyCollection<DisplayInfo>(candidates));
            SubscribeForEvents();
        }

        private void ShowInitialActivityState()
        {
            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();
            PaletteInstructionArea_.ShowDefaultText();
            CanvasInstructionArea_.ShowAbortButton = false;
            try
            {
                // A failure while reloading the full display list is ignored, so the handlers are
                // still removed below.
                DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
            }
            catch
            {
            }

            // Removing handlers that were never added has no effect on a C# event, so this is
            // harmless after the single-step paths too.
            UnsubscribeFromEvents();
        }

        private void SubscribeForEvents()
        {
            DisplaysPalette_.OnDisplaySelectionChanged += new EventHandler<DisplaySelectionChangedEventArgs>(OnDisplaySelected);
            DisplaysPalette_.OnDisplayMouseEntered += new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseEntered);
            DisplaysPalette_.OnDisplayMouseLeft += new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseLeft);
        }

        private void UnsubscribeFromEvents()
        {
            // Removing a newly built delegate works because delegates with the same target and
            // method compare equal.
            DisplaysPalette_.OnDisplaySelectionChanged -= new EventHandler<DisplaySelectionChangedEventArgs>(OnDisplaySelected);
            DisplaysPalette_.OnDisplayMouseEntered -= new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseEntered);
            DisplaysPalette_.OnDisplayMouseLeft -= new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseLeft);
        }

        private DialogResult ShowReplaceWarningDialog()
        {
            DialogResult dr = DialogResult.Cancel;
            // The field is assigned in the using statement so Abort can reach the dialog while it
            // is modal. The dialog is disposed when the block ends.
            using (ReplaceWarningDialog_ = new ReplaceWarningDialog(StringHolder_.lblReplaceDialogTitleExtend.Text, StringHolder_.lblReplaceDialogCaptionExtend.Text, StringHolder_.lblReplaceDialogBtnContinue.Text, StringHolder_.lblCIABtnCancel.Text))
            {
                dr = ReplaceWarningDialog_.ShowDialog();
            }
            ReplaceWarningDialog_ = null;
            return dr;
        }

        private DialogResult ShowOperationNotSupportedDialog(string caption)
        {
            DialogResult dr = DialogResult.OK;
            using (OperationNotSupportedDialog_ = new OperationNotSupportedDialog(StringHolder_.lblNotSupportedDialogTitle.Text,
                                                                                caption,
                                                                                StringHolder_.lblNotSupportedBtnOK.Text,
                                                                                StringHolder_.lblNotSupportedBtnHelp.Text))
            {
                dr = OperationNotSupportedDialog_.ShowDialog();
            }
            OperationNotSupportedDialog_ = null;
            return dr;
        }

        public override ToolStripDropDown GetMenu(object o)
        {
            // This activity offers no context menu.
            return null;
        }

        private void OnDisplaySelected(object sender, DisplaySelectionChangedEventArgs DisplaySelectionEventArgs)
        {
            try
            {
                try
                {
                    // The user's pick ends the multi-step path. The finally block resets the UI
                    // and finishes the activity even when Extend or AutoApply throws.
                    DisplaySelectedToDisable_ = DisplaySelectionEventArgs.NewSelection;
                    DmCCAAContext_.Extend(DisplaySelectedToExtend_.DisplayInfo, DisplaySelectedToDisable_.DisplayInfo);
                    DmCCAAContext_.AutoApply();
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
            finally
            {
                ShowInitialActivityState();
                SendOnFinished();
            }
        }

        private void OnDisplayMouseEntered(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            Display DisplayWithMouseAction = DisplayMouseActionEventArgs.DisplayWithMouseAction;
            // The flag is set while the mouse is over a candidate and cleared in
            // OnDisplayMouseLeft.
            DisplayWithMouseAction.Marked4Destruction = true;
        }

        private void OnDisplayMouseLeft(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            Display DisplayWithMouseAction = DisplayMouseActionEventArgs.DisplayWithMouseAction;
            DisplayWithMouseAction.Marked4Destruction = false;
        }
        #endregion
    }
}
