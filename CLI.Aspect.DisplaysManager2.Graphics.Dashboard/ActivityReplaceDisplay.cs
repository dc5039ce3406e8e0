/*
 * Replaces the display selected in the palette with another display, either at once or after a
 * second user step. Start asks the context for replace candidates. With exactly one candidate it
 * replaces and applies immediately. With several, it turns the palette into a candidate list,
 * subscribes to palette events and holds back OnFinished until the user picks a candidate or
 * aborts. Both ends of that multi-step path go through RevertToInitialState, which drops the
 * palette subscriptions and restores the full display list before SendOnFinished.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityReplaceDisplay : Activity
    {
        #region Members

        /// <summary>
        /// The display being replaced; it is set only when the multi-step path starts and is read
        /// by OnDisplaySelected.
        /// </summary>
        private DisplayInfo ActivatedDisplay_;

        #endregion

        public ActivityReplaceDisplay(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, 
            ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea,
            DisplaysPalette displaysPalette, StringHolder1 stringHolder) 
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {            
        }

        #region Methods

        public override void Start()
        {
            // Cleared only on the multi-step path, where OnDisplaySelected or Abort sends
            // OnFinished later; every other outcome, including a logged exception or an empty
            // candidate list, sends it at the end of Start.
            bool sendOnFinish = true;
            try
            {
                Display selectedDisplay = DisplaysPalette_.SelectedItem;
                if (selectedDisplay != null)
                {
                    List<DisplayInfo> replaceCandidates = DmCCAAContext_.GetReplaceCandidates(selectedDisplay.DisplayInfo);
                    if (replaceCandidates.Count != 0)
                    {
                        if (replaceCandidates.Count == 1)
                        {
                            DmCCAAContext_.Replace(selectedDisplay.DisplayInfo, replaceCandidates[0]);
                            // On Vista or later, a WD-type replacement is applied with
                            // AutoApplyNoRevert and any other type with AutoApply; older systems
                            // always use AutoApply. Example: a single WD candidate on Vista leads
                            // to AutoApplyNoRevert.
                            if(Utilities.OSVersion >= Utilities.OSType.OS_TYPE_VISTA)
                            {
                                if(replaceCandidates[0].DisplayShowType != DisplayType.WD)
                                    DmCCAAContext_.AutoApply();
                                else
                                    DmCCAAContext_.AutoApplyNoRevert();
                            }
                            else
                                DmCCAAContext_.AutoApply();
                        }
                        else if (replaceCandidates.Count > 1)
                        {
                            // The source display is saved before the palette content changes,
                            // because the selection event carries only the chosen candidate.
                            ActivatedDisplay_ = selectedDisplay.DisplayInfo;
                            ExecuteMultiStepReplace(replaceCandidates);
                            sendOnFinish = false;
                        }
                    }
                    else
                    {
                        LogMessages.LogError("No candidtaes for replacement");    
                    }
                }
                else
                {
                    LogMessages.LogError("Replace - no display selected");
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
            if(sendOnFinish)
                SendOnFinished();
        }

        /// <summary>
        /// Should be called only if insturction area gives such option (it happens if multi step interactive process is in use)!
        /// </summary>
        public override void Abort()
        {
            // Meant only for the multi-step wait: it undoes the UI changes and unsubscribes, then
            // reports finish without replacing anything.
            RevertToInitialState();
            SendOnFinished();
        }
        
        private void ExecuteMultiStepReplace(List<DisplayInfo> candidates)
        {
            // The notification and abort button tell the user that a second step is pending and
            // let them cancel it.
            PaletteInstructionArea_.ShowNotification = true;
            
            CanvasInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowAbortButton = true;

            PaletteInstructionArea_.ShowText(StringHolder_.lblPIASecondStepReplace.Text);
            CanvasInstructionArea_.ShowText(StringHolder_.lblCIASecondStepReplace.Text);

            // Candidates are copied into a new list, so the ReadOnlyCollection given to the
            // palette wraps this copy and not the context's list.
            List<DisplayInfo> tempList = new List<DisplayInfo>();
            foreach (DisplayInfo di in candidates)
                tempList.Add(di);

            DisplaysPalette_.ShowDisplays(new ReadOnlyCollection<DisplayInfo>(tempList));
            SubscribeForPaletteEvents();
        }
        
        private void SubscribeForPaletteEvents()
        {
            // These handlers are added each time a multi-step replace begins and removed in
            // RevertToInitialState; adding them twice without a removal would run each handler
            // twice per event.
            DisplaysPalette_.OnDisplaySelectionChanged += new EventHandler<DisplaySelectionChangedEventArgs>(OnDisplaySelected);
            DisplaysPalette_.OnDisplayMouseEntered += new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseEntered);
            DisplaysPalette_.OnDisplayMouseLeft += new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseLeft);
        }

        private void UnsubscribeFromEvents()
        {
            // Removing with new delegate instances works because delegates to the same method on
            // the same object compare equal.
            DisplaysPalette_.OnDisplaySelectionChanged -= new EventHandler<DisplaySelectionChangedEventArgs>(OnDisplaySelected);
            DisplaysPalette_.OnDisplayMouseEntered -= new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseEntered);
            DisplaysPalette_.OnDisplayMouseLeft -= new EventHandler<DisplayWithMouseActionEventArgs>(OnDisplayMouseLeft);
        }

        #endregion 

        #region EventHandlers

        private void OnDisplaySelected(object sender, DisplaySelectionChangedEventArgs DisplaySelectionEventArgs)
        {
            try
            {
                // A null new selection replaces nothing, but the finally block still ends the
                // activity.
                Display selectedDisplay = DisplaySelectionEventArgs.NewSelection;
                if (selectedDisplay != null)
                {
                    DmCCAAContext_.Replace(ActivatedDisplay_, selectedDisplay.DisplayInfo);
                    if(Utilities.OSVersion >= Utilities.OSType.OS_TYPE_VISTA)
                    {
                        if(selectedDisplay.DisplayInfo.DisplayShowType != DisplayType.WD)
                            DmCCAAContext_.AutoApply();
                        else
                            DmCCAAContext_.AutoApplyNoRevert();
                    }
                    else
                        DmCCAAContext_.AutoApply();
               }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
            finally
            {
                // Success, a null selection and an exception all pass through here, so the palette
                // is restored and OnFinished is sent once per selection event.
                RevertToInitialState();
                SendOnFinished();
            }
        }

        private void OnDisplayMouseEntered(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            // Sets Marked4Destruction on the display under the pointer; OnDisplayMouseLeft clears
            // it when the pointer leaves.
            DisplayMouseActionEventArgs.DisplayWithMouseAction.Marked4Destruction = true;
        }

        private void OnDisplayMouseLeft(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            DisplayMouseActionEventArgs.DisplayWithMouseAction.Marked4Destruction = false;
        }

        #endregion

        #region Utility

        private void RevertToInitialState()
        {
            // Undoes each UI change made by ExecuteMultiStepReplace, then unsubscribes so later
            // palette selections no longer trigger a replace.
            PaletteInstructionArea_.ShowNotification = false;
            
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();

            UnsubscribeFromEvents();
            CanvasInstructionArea_.ShowAbortButton = false;
            // Refills the palette from the context's full attached-display list, replacing the
            // candidate list shown during the second step.
            DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
        }

        #endregion


        /// <summary>
        /// This activity supplies no menu.
        /// </summary>
        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }
    }
}
