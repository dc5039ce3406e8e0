/*
 * Extends the desktop onto the display selected in the palette, first asking the context which
 * displays would have to be disabled to make room. If none have to go, Start either extends and
 * applies at once or shows a not-supported dialog that picks its message from the adapter's
 * limits. One candidate is replaced after the user confirms a warning. Several candidates start a
 * second step: the palette shows only those displays and palette event handlers wait for the user
 * to pick one, and ShowInitialActivityState later restores the palette and detaches them. The
 * finishActivity flag keeps Start from calling SendOnFinished when Abort or the selection handler
 * will do it.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;



#endregion

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    ////////////////////////////////////////////////////////////////////////////////////
    #region ActivityExtendDisplay2 CLASS DECLARATION

    /// <summary>
    /// Extend<D2> Activity class
    /// </summary>
    internal class ActivityExtendDisplay2 : Activity
    {
        #region Private members

        /// <summary>
        /// Display picked in the second step; set only by OnDisplaySelected and passed to Extend as
        /// the display to give up.
        /// </summary>
        private Display DisplaySelectedToDisable_;

        /// <summary>
        /// Captured at Start and read again by OnDisplaySelected, so it must still hold the
        /// original choice when the second step completes.
        /// </summary>
        private Display DisplaySelectedToExtend_;

        /// <summary>
        /// Non-null only while the replace warning is open, so Abort can close it; cleared again
        /// once the dialog has been disposed.
        /// </summary>
        private ReplaceWarningDialog ReplaceWarningDialog_;

        /// <summary>
        /// Non-null only while the not-supported dialog is open, so Abort can close it.
        /// </summary>
        private OperationNotSupportedDialog OperationNotSupportedDialog_;

        #endregion
	
        #region Public methods

        public ActivityExtendDisplay2(
            IDisplayManagerCCAAContext dmContext,
            IDisplayManagerUIContext dmUIContext,
            ContentPanel contentPanel, 
            PaletteInstructionArea paletteInstructionArea,
            CanvasInstructionArea canvasInstructionArea,
            DisplaysPalette displaysPalette,
            StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        /// <summary>
        /// Start Activity
        /// </summary>
        public override void Start()
        {
            // Starts true so that every path that does not hand completion to someone else,
            // including a caught exception, ends the activity at the bottom of Start.
            bool finishActivity = true;
            bool notSupported = false;
            List<DisplayInfo> candidatesToDisable = new List<DisplayInfo>();

            try
            {
                // With no palette selection the Tag access throws, and the catch below logs it
                // before the activity finishes.
                DisplaySelectedToExtend_ = DisplaysPalette_.SelectedItem;
                // The tag is cast to DisplayApplicationsInfo; a tag of any other type throws and
                // ends in the catch below.
                if (DisplaySelectedToExtend_.Tag != null)
                {
                    ((DisplayApplicationsInfo)DisplaySelectedToExtend_.Tag).HasExtendBeenClicked = true;
                }

                // notSupported is set by the context and is checked in the empty-list branch to
                // tell a rejected extend from a possible one.
                candidatesToDisable = DmCCAAContext_.GetCandidatesForDisablingWhenExtend(
                    DisplaySelectedToExtend_.DisplayInfo, out notSupported);

                // An empty list means nothing has to be given up, so the extend goes ahead unless
                // the context reports it as unavailable.
                if (0 == candidatesToDisable.Count)
                {
                    // We can only extend to a previous disabled display because it is the same as extend to a display that it is not arranged anywhere
                    // At adapter level the extend is done by creating a desktop
                    // Hence at desktop level the extend for linear as well as non-linear operation ie Extend[A], Extend[B], Extend[C]
                    if (notSupported || !DmCCAAContext_.IsExtendAvailable(DisplaySelectedToExtend_.DisplayInfo))
                    {
                        // 2. We need to inform user for

                        // (i) Trying to extend more than supported CRTs 
                        // Base on DSR: If someone tries to extend more than supported CRTs on LANLETRA, inform user that feature is not supported.
                        // GDI_LIMIT = 16
                        // MAX_EYEFINITY_DISPLAYS = 6
                        // Solution :  MaxNumOfEyefinityDisplays == MaxNumOfExtendedDesktops
                        // Total CRTs supported 22 in case of discrete gpu, 12 in case of igpu.

                        // (ii) Cases where MGPUSLS is not supported
                        if (!MGPUSLSSupported)
                        {
                            // Without MGPUSLS support the generic not-supported caption is shown.
                            ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedDialogCaption.Text);
                        }
                        else
                        {
                            // (iv) Trying to extend to more than 16 displays in case of Mgpusls
                            if (notSupported) // "current system configuration does not support"
                            {
                                ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedDialogCaption.Text);
                            }
                            else
                            {
                                // If no adapter is found, the adapter.Index access below throws
                                // and the catch logs it.
                                SGraphicsAdapter adapter = DmCCAAContext_.GetAdapterForEnabledDisplay(DisplaySelectedToExtend_.DisplayInfo);
                                // List of all cousin enabled adapters
                                ReadOnlyCollection<int> coupleOfMGPUSLSIndexList = DmCCAAContext_.GetEnabledCousinsList(adapter.Index);
                                // Example: with MaxNumOfExtendedDesktops 6 and six enabled cousin
                                // adapters, the MGPUSLS limit message is shown; with five, the
                                // generic caption is shown instead.
                                if (adapter.MaxNumOfExtendedDesktops == coupleOfMGPUSLSIndexList.Count) // "No. of extended Display exceeding the supported max limit for MGPUSLS"
                                {
                                    ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedMoreThan16Extend_MGPUSLS.Text);
                                }
                                else
                                {
                                    ShowOperationNotSupportedDialog(StringHolder_.lblNotSupportedDialogCaption.Text);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Extend only changes the pending configuration in the context; AutoApply
                        // follows so the change takes effect without a separate apply step.
                        DmCCAAContext_.Extend(DisplaySelectedToExtend_.DisplayInfo);
                        DmCCAAContext_.AutoApply();
                    }
                }
                else if (0 < candidatesToDisable.Count)
                {
                    // Any answer other than Yes, including closing the dialog, takes the Abort
                    // path.
                    DialogResult dialogResult = ShowReplaceWarningDialog();
                    if (DialogResult.Yes == dialogResult)
                    {
                        if (1 == candidatesToDisable.Count)
                        {
                            // With exactly one candidate there is no choice to make, so it is
                            // replaced directly.
                            DmCCAAContext_.Extend(DisplaySelectedToExtend_.DisplayInfo, candidatesToDisable[0]);
                            DmCCAAContext_.AutoApply();
                        }
                        else
                        {
                            // Completion is left to OnDisplaySelected or Abort, which both call
                            // SendOnFinished.
                            ExecuteMultiStepExtend(candidatesToDisable);
                            finishActivity = false;
                        }
                    }
                    else
                    {
                        // Declining the warning runs the full Abort path, which calls
                        // SendOnFinished, so it is not called again at the end of Start.
                        Abort();
                        finishActivity = false;
                    }
                }
                else
                {
                    throw new Exception("List of adapter for possible replace is null.");
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and not rethrown, so the activity still finishes below
                // unless finishActivity was cleared first.
                LogMessages.Exception(exception);
            }

            if (finishActivity)
            {
                SendOnFinished();
            }
        }

        /// <summary>
        /// Abort Activity
        /// </summary>
        public override void Abort()
        {
            // Cancel due to replace warning dialog
            if (null != ReplaceWarningDialog_)
            {
                // Closes a replace warning that is still open when the activity is aborted.
                ReplaceWarningDialog_.Abort();
            }

            // Not Supported due to max CRT's
            if (null != OperationNotSupportedDialog_)
            {
                OperationNotSupportedDialog_.Close();
            }

            // Restores the full palette and detaches the second-step handlers before reporting
            // completion.
            ShowInitialActivityState();
            SendOnFinished();
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// ExecuteMultiStepExtend
        /// </summary>
        private void ExecuteMultiStepExtend(List<DisplayInfo> candidates)
        {
            // Puts both instruction areas into notification mode with second-step text and an
            // abort button, so the user can either pick a display or cancel.
            PaletteInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowNotification = true;
            PaletteInstructionArea_.ShowText(StringHolder_.lblPIASecondStepExtend.Text);
            CanvasInstructionArea_.ShowText(StringHolder_.lblCIASecondStepExtend.Text);
            CanvasInstructionArea_.ShowAbortButton = true;

            // Limits the palette to the candidates, so any selection made in this step is one of
            // them.
            DisplaysPalette_.ShowDisplays(new ReadOnlyCollection<DisplayInfo>(candidates));

            // The handlers are attached only for the second step; ShowInitialActivityState removes
            // them.
            SubscribeForEvents();
        }

        /// <summary>
        /// ShowInitialActivityState
        /// </summary>
        private void ShowInitialActivityState()
        {
            // Reverses the notification mode, text and abort button set by ExecuteMultiStepExtend.
            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();
            PaletteInstructionArea_.ShowDefaultText();
            CanvasInstructionArea_.ShowAbortButton = false;
            
            try
            {                
                // A failure while refreshing the palette is swallowed so the unsubscribe below
                // still runs; otherwise a later palette selection would trigger another extend.
                DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());                
            }
            catch
            {                
            }

            UnsubscribeFromEvents();
        }

        /// <summary>
        /// SubscribeForEvents
        /// </summary>
        private void SubscribeForEvents()
        {
            DisplaysPalette_.OnDisplaySelectionChanged += OnDisplaySelected;
            DisplaysPalette_.OnDisplayMouseEntered += OnDisplayMouseEntered;
            DisplaysPalette_.OnDisplayMouseLeft += OnDisplayMouseLeft;
        }

        /// <summary>
        /// UnsubscribeForEvents
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            DisplaysPalette_.OnDisplaySelectionChanged -= OnDisplaySelected;
            DisplaysPalette_.OnDisplayMouseEntered -= OnDisplayMouseEntered;
            DisplaysPalette_.OnDisplayMouseLeft -= OnDisplayMouseLeft;
        }
		
        /// <summary>
        /// ShowReplaceWarningDialog
        /// </summary>
        private DialogResult ShowReplaceWarningDialog()
        {
            DialogResult dialogResult = DialogResult.Cancel;
            // The dialog is stored in the field while it is modal so Abort can reach it; the using
            // block disposes it and the next line clears the reference.
            using (ReplaceWarningDialog_ = new ReplaceWarningDialog(StringHolder_.lblReplaceDialogTitleExtend.Text, StringHolder_.lblReplaceDialogCaptionExtend.Text, StringHolder_.lblReplaceDialogBtnContinue.Text, StringHolder_.lblCIABtnCancel.Text))
            {
                dialogResult = ReplaceWarningDialog_.ShowDialog();
            }
            ReplaceWarningDialog_ = null;
            return dialogResult;
        }

        private DialogResult ShowOperationNotSupportedDialog(string caption)
        {
            DialogResult dialogResult = DialogResult.OK;
            // Stored in the field for the same reason as the replace warning, so Abort can close
            // it while it is modal.
            using (OperationNotSupportedDialog_ = new OperationNotSupportedDialog(StringHolder_.lblNotSupportedDialogTitle.Text, caption, StringHolder_.lblNotSupportedBtnOK.Text, StringHolder_.lblNotSupportedBtnHelp.Text))
            {
                dialogResult = OperationNotSupportedDialog_.ShowDialog();
            }
            OperationNotSupportedDialog_ = null;
            return dialogResult;
        }      
        
        #endregion		
		
        #region Overriden methods
        
        /// <summary>
        /// Returns null, so this activity offers no context menu.
        /// </summary>
        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }
        
        #endregion
		
        #region EventHandlers

        /// <summary>
        /// OnDisplaySelected
        /// </summary>
        private void OnDisplaySelected(object sender, DisplaySelectionChangedEventArgs DisplaySelectionEventArgs)
        {
            try
            {
                // The newly selected candidate becomes the display to disable; a null selection
                // throws on DisplayInfo and is logged.
                DisplaySelectedToDisable_ = DisplaySelectionEventArgs.NewSelection;
                DmCCAAContext_.Extend(DisplaySelectedToExtend_.DisplayInfo, DisplaySelectedToDisable_.DisplayInfo);
                DmCCAAContext_.AutoApply();
            }
            catch (Exception exception)
            {
                    LogMessages.Exception(exception);
            }
            finally
            {
                // Runs whether the extend succeeded or threw, so the activity never stays in the
                // second step with handlers attached.
                ShowInitialActivityState();        
                SendOnFinished();
            }
        }


        /// <summary>
        /// OnDisplayMouseEntered
        /// </summary>
        private void OnDisplayMouseEntered(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            // Hovering a candidate marks it for destruction, showing which display would be
            // disabled if it were picked.
            DisplayMouseActionEventArgs.DisplayWithMouseAction.Marked4Destruction = true;
        }

        /// <summary>
        /// OnDisplayMouseLeft
        /// </summary>
        private void OnDisplayMouseLeft(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            // Clears the mark when the pointer leaves, so only the hovered display is shown as
            // marked.
            DisplayMouseActionEventArgs.DisplayWithMouseAction.Marked4Destruction = false;
        }

        #endregion        
    }
    
    #endregion
}
