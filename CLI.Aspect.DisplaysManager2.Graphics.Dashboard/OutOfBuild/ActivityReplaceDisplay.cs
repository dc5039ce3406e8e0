/*
 * Replaces a display with the one selected in the palette, in one step or two. Start takes the
 * selected palette display and asks the context which displays it can replace. With exactly one
 * candidate it replaces and applies at once. With more than one it remembers the selection, shows
 * only the candidates in the palette and waits: the next palette selection finishes the replace in
 * OnDisplaySelected, or Abort cancels it. Both paths call RevertToInitialState to restore the
 * palette and instruction areas before sending the finish.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.Foundation.Client.Namespace;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Activity replace display.
    /// </summary>
    internal class ActivityReplaceDisplay : Activity
    {
        /// <summary>
        /// The palette display chosen in Start, kept only on the path with several candidates.
        /// OnDisplaySelected later passes it as the first argument to Replace.
        /// </summary>
        private DisplayInfo ActivatedDisplay_;


        #region constructors

        public ActivityReplaceDisplay(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel,
                                                       PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea,
                                                       DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        #endregion constructors

        #region overrides

        public override void Start()
        {
            // Stays true unless the path with several candidates takes over. That path leaves the
            // finish to OnDisplaySelected or Abort, so Start must not also send it. If
            // ExecuteMultiStepReplace throws, the flag is still true and the activity finishes
            // here.
            bool SendFinishedInStart = true;
            try
            {
                /// Get the display from palette  
                Display replaceWith = DisplaysPalette_.SelectedItem;
                if (replaceWith != null)
                {
                    /// Get Candidates
                    List<DisplayInfo> candidates = DmCCAAContext_.GetReplaceCandidates(replaceWith.DisplayInfo);
                    // With no candidates the error is logged and the activity still finishes at
                    // the end of Start.
                    if (candidates.Count > 0)
                    {
                        // With one candidate the replace needs no further input. With two or more,
                        // for example three, those three are shown in the palette for the user to
                        // pick from.
                        if (candidates.Count == 1)
                        {
                            DmCCAAContext_.Replace(replaceWith.DisplayInfo, candidates[0]);
                            // On Vista or later, a candidate of type WD is applied with
                            // AutoApplyNoRevert. Every other case, including older systems, uses
                            // AutoApply. OnDisplaySelected makes the same choice.
                            if (Utilities.OSVersion >= OS.Vista)
                                if (candidates[0].DisplayShowType != DisplayType.WD)
                                    DmCCAAContext_.AutoApply();
                                else
                                    DmCCAAContext_.AutoApplyNoRevert();
                            else
                                DmCCAAContext_.AutoApply();
                        }
                        else
                            if (candidates.Count > 1)
                            {
                                ActivatedDisplay_ = replaceWith.DisplayInfo;
                                ExecuteMultiStepReplace(candidates);
                                SendFinishedInStart = false;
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
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            if (SendFinishedInStart)
            {
                SendOnFinished();
            }
        }

        /// <summary>
        /// Cancels the waiting second step: it restores the instruction areas and the palette,
        /// detaches the palette handlers and then reports the finish.
        /// </summary>
        public override void Abort()
        {
            RevertToInitialState();
            SendOnFinished();
        }

        #endregion overrides

        #region 'Replace <display>' 2nd phase

        /// <summary>
        /// Puts the UI into a mode for choosing a candidate. It turns on the notifications and the
        /// abort button, shows the second-step texts, fills the palette with the candidates and
        /// hooks palette events so that the next selection completes the replace.
        /// </summary>
        private void ExecuteMultiStepReplace(List<DisplayInfo> candidates)
        {
            PaletteInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowAbortButton = true;

            PaletteInstructionArea_.ShowText(StringHolder_.lblPIASecondStepReplace.Text);
            CanvasInstructionArea_.ShowText(StringHolder_.lblCIASecondStepReplace.Text);

            // ReadOnlyCollection wraps the list it is given, so this copy gives the palette a list
            // separate from the caller's candidates.
            List<DisplayInfo> tmpList = new List<DisplayInfo>();

            foreach (DisplayInfo di in candidates)
            {
                tmpList.Add(di);
            }

            DisplaysPalette_.ShowDisplays(new System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo>(tmpList));

            SubscribeForPaletteEvents();
        }

        private void SubscribeForPaletteEvents()
        {
            DisplaysPalette_.OnDisplaySelectionChanged += OnDisplaySelected;
            DisplaysPalette_.OnDisplayMouseEntered += OnDisplayMouseEntered;
            DisplaysPalette_.OnDisplayMouseLeft += OnDisplayMouseLeft;
        }

        /// <summary>
        /// Undoes SubscribeForPaletteEvents. RevertToInitialState calls it both when a selection
        /// completes the replace and when the activity is aborted.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            DisplaysPalette_.OnDisplaySelectionChanged -= OnDisplaySelected;
            DisplaysPalette_.OnDisplayMouseEntered -= OnDisplayMouseEntered;
            DisplaysPalette_.OnDisplayMouseLeft -= OnDisplayMouseLeft;
        }

        /// <summary>
        /// Second step: the display the user picks becomes the second argument to Replace, with
        /// ActivatedDisplay_ as the first. A null selection performs no replace, but the finally
        /// block still reverts the UI and finishes. Any selection change therefore ends the
        /// activity, and an exception is logged before the same cleanup.
        /// </summary>
        private void OnDisplaySelected(Object sender, DisplaySelectionChangedEventArgs DisplaySelectionEventArgs)
        {
            try
            {
                Display selectedDisplay = DisplaySelectionEventArgs.NewSelection;
                if (selectedDisplay != null)
                {
                    DmCCAAContext_.Replace(ActivatedDisplay_, selectedDisplay.DisplayInfo);
                    if (Utilities.OSVersion >= OS.Vista)
                        if (selectedDisplay.DisplayInfo.DisplayShowType != DisplayType.WD)
                            DmCCAAContext_.AutoApply();
                        else
                            DmCCAAContext_.AutoApplyNoRevert();
                    else
                        DmCCAAContext_.AutoApply();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            finally
            {
                RevertToInitialState();
                SendOnFinished();
            }
        }

        /// <summary>
        /// Hover feedback while the user chooses: the palette display under the mouse gets
        /// Marked4Destruction set, and OnDisplayMouseLeft clears it again.
        /// </summary>
        private void OnDisplayMouseEntered(Object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            Display tgtDisplay = DisplayMouseActionEventArgs.DisplayWithMouseAction;
            tgtDisplay.Marked4Destruction = true;
        }
        private void OnDisplayMouseLeft(Object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            Display tgtDisplay = DisplayMouseActionEventArgs.DisplayWithMouseAction;
            tgtDisplay.Marked4Destruction = false;
        }

        #endregion 'Replace <display>' 2nd phase

        /// <summary>
        /// Undoes ExecuteMultiStepReplace. The palette goes back from the candidate subset to the
        /// full display list that the context returns.
        /// </summary>
        private void RevertToInitialState()
        {
            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();

            UnsubscribeFromEvents();
            CanvasInstructionArea_.ShowAbortButton = false;

            DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
        }

        #region Unused

        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }

        #endregion Unused
    }
}
