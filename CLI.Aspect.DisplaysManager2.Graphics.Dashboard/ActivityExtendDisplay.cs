/*
 * Drives a dashboard activity that extends the display picked in the palette onto an additional
 * adapter, choosing one of three paths from the current manner of the adapter that owns that
 * display. Start finds the owning adapter and its cousin adapters. In the Single case it builds
 * and applies the new mapping at once. In the AllClone and AllExtended cases it asks for
 * confirmation, switches the palette into a modal mode and waits for the user to pick the display
 * to replace. OnDisplaySelected then applies the replacement, and it, Start or Abort ends the
 * activity through SendOnFinished. The fields carry the chosen adapters, displays and status
 * between Start and the event handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityExtendDisplay : Activity
    {
        /// <summary>
        /// Cousin adapter that is not yet active, found in Start; ExtendFromAllClone later requests
        /// the shared mapping on it and turns it on.
        /// </summary>
        private SGraphicsAdapter FirstNotActiveAdapter_;
        /// <summary>
        /// Display the user clicks in modal mode, read from the palette selection event; its slot
        /// in the mapping is handed to DisplaySelectedToExtend_.
        /// </summary>
        private Display DisplaySelectedToDisable_;
        /// <summary>
        /// Palette selection captured when Start runs; it is the display being added in every
        /// scenario.
        /// </summary>
        private Display DisplaySelectedToExtend_;
        /// <summary>
        /// Adapter whose available displays contain DisplaySelectedToExtend_; it is reset to null
        /// at each Start and stays null if no adapter claims the display.
        /// </summary>
        private SGraphicsAdapter AdapterDisplayBelongsTo_;
        /// <summary>
        /// Holds the warning dialog only while it is shown modally, so Abort can close it;
        /// otherwise null.
        /// </summary>
        private ReplaceWarningDialog ReplaceWarningDialog_;
        /// <summary>
        /// Scenario chosen by Start; OnDisplaySelected uses it to choose how to apply the
        /// replacement.
        /// </summary>
        private ActivityStatus CurrStatus_ = ActivityStatus.NotActive;

        public ActivityExtendDisplay(IDisplayManagerCCAAContext dmContext,
                                     IDisplayManagerUIContext dmUIContext,
                                     ContentPanel contentPanel,
                                     PaletteInstructionArea paletteInstructionArea,
                                     CanvasInstructionArea canvasInstructionArea,
                                     DisplaysPalette displaysPalette,
                                     StringHolder1 stringHolder)
                                     : 
            base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)   
        {
        }

        /// <summary>
        /// Ends with SendOnFinished when nothing matches or the Single path applied its change;
        /// AllClone and AllExtended leave the activity running until a display is selected or Abort
        /// is called.
        /// </summary>
        public override void Start()
        {
            List<int> cousinIndexList = null;
            AdapterDisplayBelongsTo_ = null;

            // Each foreach below walks this same snapshot of present adapters.
            ReadOnlyCollection<SGraphicsAdapter> sGraphicsAdapterCollection = DmCCAAContext_.GetPresentAdapters();

            // Assumes the palette has a selection; a null SelectedItem would fail on the next
            // line.
            DisplaySelectedToExtend_ = DisplaysPalette_.SelectedItem;
            DisplayInfo displayInfo4Extend = DisplaySelectedToExtend_.DisplayInfo;

            bool active = false;
            foreach (SGraphicsAdapter sGraphicsAdapter in sGraphicsAdapterCollection)
            {
                // The first adapter that can drive the selected display wins; the break below
                // stops the search there.
                if (sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays().Contains(displayInfo4Extend))
                {
                    if (sGraphicsAdapter.Active)
                    {
                        // An active owner contributes the cousin list kept by the context.
                        cousinIndexList = DmCCAAContext_.GetCousinsList(sGraphicsAdapter.Index);
                    }
                    else
                    {
                        // An inactive owner gets a one-entry list holding its own index, so the
                        // cousin loop below can only match that adapter.
                        cousinIndexList = new List<int>();
                        cousinIndexList.Add(sGraphicsAdapter.Index);

                        // Set only when the owning adapter is inactive; it later picks Single
                        // rather than Clone as the requested manner.
                        active = true;
                    }

                    AdapterDisplayBelongsTo_ = sGraphicsAdapter;
                    break;
                }
            }
            // Both stay null when no adapter lists the display, which skips straight to the
            // NotActive error path.
            if ((cousinIndexList != null) && (AdapterDisplayBelongsTo_ != null))
            {
                //Extend Single Scenario - Start
                foreach (SGraphicsAdapter sGraphicsAdapter in sGraphicsAdapterCollection)
                {
                    // Matches each present adapter against the cousin indexes to find one that is
                    // not active and can take the extended display.
                    for (int cousinIndex = 0; cousinIndex < cousinIndexList.Count; cousinIndex++)
                    {
                        if ((sGraphicsAdapter.Index == cousinIndexList[cousinIndex]) && (!sGraphicsAdapter.Active))
                        {
                            // Recorded before the manner test so the AllClone path can reach the
                            // same adapter later from ExtendFromAllClone.
                            FirstNotActiveAdapter_ = sGraphicsAdapter;

                            SGraphicsAdapter sGraphicsAdapterActive = AdapterDisplayBelongsTo_;

                            // Single manner means the change can be applied with no user choice,
                            // so the whole request is built and sent here.
                            if (DmCCAAContext_.GetManner(sGraphicsAdapterActive) == Mannerism.Single)
                            {
                                CurrStatus_ = ActivityStatus.Single;

                                // Creating cousin - DMInfo - member object
                                SGraphicsAdapter cousinSGraphicsAdapter = sGraphicsAdapter;

                                // Creating non-ref copy of the active controller's mapping data - MapInfo.
                                MapInfo activeControllerMapInfo = new MapInfo(sGraphicsAdapterActive.DisplaysManagerInfo.Mapping.Control.Current);

                                // The copy starts from the owner's current mapping; only its
                                // manner is swapped, Single when the owner was inactive, otherwise
                                // Clone.
                                if (active)
                                    activeControllerMapInfo.Manner = Mannerism.Single; //Extend Single - New - Start
                                else
                                    activeControllerMapInfo.Manner = Mannerism.Clone; //Extend Single - New - Start

                                // Modifying the non-ref copies with user/consumer requested adapter settings - display id and active controller manner.
                                SetDisplayIDList(1, DisplaySelectedToExtend_.DisplayInfo.DisplayIndex, ref activeControllerMapInfo);

                                // Sending the requests to DisplayManager
                                sGraphicsAdapterActive.DisplaysManagerInfo.Mapping.Control.Requested = activeControllerMapInfo;
                                // The cousin is given the same MapInfo object as the owner, so
                                // both adapters request an identical mapping.
                                cousinSGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested = activeControllerMapInfo;
                                // Requests that the cousin be switched on along with the new
                                // mapping.
                                cousinSGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested = true;

                                // Put Requests for All Affected Adapters
                                cousinSGraphicsAdapter.IAdapter.Put(cousinSGraphicsAdapter);
                                // Both adapters must be Put before AutoApply so their requests are
                                // applied together.
                                sGraphicsAdapterActive.IAdapter.Put(sGraphicsAdapterActive);

                                // Apply All Sent Requests!
                                DmCCAAContext_.AutoApply();

                                // Leaves only the inner cousin loop; the status check after it
                                // ends the outer adapter loop.
                                break; //Extend Single - Finish
                            }
                            else if (Mannerism.AllClone == DmCCAAContext_.GetManner(sGraphicsAdapterActive))
                            //Extend Single - New - Finish
                            {
                                //Extend from All Clone Scenario - START
                                DialogResult dialogResult = ShowReplaceWarningDialog();

                                // Yes switches into modal mode and waits for the display to
                                // replace. Cancel keeps NotActive, which ends the activity through
                                // the error log below. Abort returns at once without calling
                                // SendOnFinished.
                                if (DialogResult.Yes == dialogResult)
                                {
                                    CurrStatus_ = ActivityStatus.AllClone;

                                    UpdatePaletteAndInstrAreasForModalMode();
                                    SubscribeForEvents();
                                }
                                else if (DialogResult.Cancel == dialogResult)
                                {
                                    CurrStatus_ = ActivityStatus.NotActive;
                                }
                                else if (DialogResult.Abort == dialogResult)
                                {
                                    return;
                                }
                            }
                        }
                    }

                    // Stops scanning more adapters once a scenario has been chosen.
                    if (CurrStatus_ == ActivityStatus.AllClone)
                    {
                        break;
                    }
                    else if (CurrStatus_ == ActivityStatus.Single)
                    {
                        break;
                    }
                }

                // Reached when no inactive cousin led to a scenario, or the user cancelled the
                // AllClone dialog.
                if (ActivityStatus.NotActive == CurrStatus_)
                {
                    //Extend from All Extended Scenario - START 
                    SGraphicsAdapter activeSGraphicsAdapter = AdapterDisplayBelongsTo_;
                    // This path covers an owner in Clone manner whose active cousins are all in
                    // Clone manner too, and records it as AllExtended.
                    if (Mannerism.Clone == DmCCAAContext_.GetManner(activeSGraphicsAdapter))
                    {
                        bool isAllExtended = true;

                        foreach (SGraphicsAdapter sGraphicsAdapter in sGraphicsAdapterCollection)
                        {
                            for (int cousinIndex = 0; cousinIndex < cousinIndexList.Count; cousinIndex++)
                            {
                                // Inactive cousins are ignored; any active cousin in a manner
                                // other than Clone rules the path out.
                                if ((sGraphicsAdapter.Index == cousinIndexList[cousinIndex]) && (sGraphicsAdapter.Active) && (Mannerism.Clone != DmCCAAContext_.GetManner(sGraphicsAdapter)))
                                {
                                    isAllExtended = false;
                                    break;
                                }
                            }

                            // Stops the outer loop as soon as the inner loop finds a cousin that
                            // breaks the rule.
                            if (!isAllExtended)
                                break;
                        }

                        // Uses the same dialog outcomes as the AllClone branch, with AllExtended
                        // as the modal status.
                        if (isAllExtended)
                        {
                            DialogResult dialogResult = ShowReplaceWarningDialog();

                            if (DialogResult.Yes == dialogResult)
                            {
                                CurrStatus_ = ActivityStatus.AllExtended;

                                UpdatePaletteAndInstrAreasForModalMode();
                                SubscribeForEvents();
                            }
                            else if (DialogResult.Cancel == dialogResult)
                            {
                                CurrStatus_ = ActivityStatus.NotActive;
                            }
                            else if (DialogResult.Abort == dialogResult)
                            {
                                return;
                            }
                        }

                    }
                    //Extend from All Extended Scenario - END
                    //Extend Single - Finish
                }
            }

            // Covers an unknown display, an unmatched manner and a cancelled dialog; all of them
            // log the same error and finish.
            if (CurrStatus_ == ActivityStatus.NotActive)
            {
                LogMessages.LogError("No matching scenario for extend activity!");
                SendOnFinished();
            }

            // The Single request was already applied above, so the status is cleared and the
            // activity ends.
            if (CurrStatus_ == ActivityStatus.Single)
            {
                CurrStatus_ = ActivityStatus.NotActive;
                SendOnFinished();
            }
        }

        /// <summary>
        /// Returns the UI to its default state whether or not the activity reached modal mode.
        /// </summary>
        public override void Abort()
        {
            CurrStatus_ = ActivityStatus.NotActive;

            // Closes a dialog that is still open, so the modal ShowDialog call in
            // ShowReplaceWarningDialog returns.
            if (null != ReplaceWarningDialog_)
                ReplaceWarningDialog_.Abort();

            ShowInitialActivityState();

            SendOnFinished();
        }

        /// <summary>
        /// Same logic as the MapInfo overload below, working on the MapInfo held inside a DMInfo.
        /// </summary>
        private static void SetDisplayIDList(int controllerIndex, int newDisplayIndex, ref DMInfo dmInfo)
        {
            DisplayIDInfo disData = new DisplayIDInfo();
            // An empty list is padded to two slots holding -1 so that index 0 and 1 both exist
            // before one is overwritten.
            if (dmInfo.MapInfo.DisplayIDList.Count == 0)
            {
                disData.DisplayIndex = -1;
                dmInfo.MapInfo.DisplayIDList.Add(disData);
                dmInfo.MapInfo.DisplayIDList.Add(disData);
            }

            // Read, changed and written back through the indexer, so the change reaches the list
            // even when the element is a copied value.
            disData = dmInfo.MapInfo.DisplayIDList[controllerIndex];
            disData.DisplayIndex = newDisplayIndex;
            dmInfo.MapInfo.DisplayIDList[controllerIndex] = disData;
        }

        /// <summary>
        /// Sets the display in one controller slot of the mapping. Example: empty list,
        /// controllerIndex 1, newDisplayIndex 5 gives [-1, 5]. Only indexes 0 and 1 exist after
        /// padding.
        /// </summary>
        private static void SetDisplayIDList(int controllerIndex, int newDisplayIndex, ref MapInfo mapInfo)
        {
            DisplayIDInfo disData = new DisplayIDInfo();
            if (mapInfo.DisplayIDList.Count == 0)
            {
                disData.DisplayIndex = -1;
                mapInfo.DisplayIDList.Add(disData);
                mapInfo.DisplayIDList.Add(disData);
            }

            disData = mapInfo.DisplayIDList[controllerIndex];
            disData.DisplayIndex = newDisplayIndex;
            mapInfo.DisplayIDList[controllerIndex] = disData;
        }

        /// <summary>
        /// Puts the palette and canvas into the second step, where the user picks the display to
        /// give up; the palette shows only the displays enabled for the owning adapter.
        /// </summary>
        private void UpdatePaletteAndInstrAreasForModalMode()
        {
            PaletteInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowNotification = true;

            PaletteInstructionArea_.ShowText(StringHolder_.lblPIASecondStepExtend.Text);
            CanvasInstructionArea_.ShowAbortButton = true;
            CanvasInstructionArea_.ShowText(StringHolder_.lblCIASecondStepExtend.Text);
            // Assumes AdapterDisplayBelongsTo_ is set, which Start guarantees on both paths that
            // reach this call.
            DisplaysPalette_.ShowEnabledDisplays(AdapterDisplayBelongsTo_.Index);
        }

        /// <summary>
        /// Reverses UpdatePaletteAndInstrAreasForModalMode: hides the notifications and Abort
        /// button, restores the default text, detaches the palette events and lists all attached
        /// displays again.
        /// </summary>
        private void ShowInitialActivityState()
        {
            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;

            PaletteInstructionArea_.ShowDefaultText();
            CanvasInstructionArea_.ShowAbortButton = false;
            CIAShowDefaultText();

            UnsubscribeFromEvents();
            DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
        }

        /// <param name="cousinsList"></param>
        /// <param name="currentCousin"></param>
        private void UpdateCousinAdapterIndex(List<int> cousinsList, ref int currentCousin)
        {
            // Moves currentCousin to the next index in the list. Example: with [2, 4, 6], -1
            // becomes 2, 4 becomes 6, and 6 or an unlisted value stays unchanged. An empty list
            // leaves -1 as it is.
            if (cousinsList != null)
            {
                for (int cousin = 0; cousin < cousinsList.Count; cousin++)
                {
                    if (currentCousin == -1)
                    {
                        currentCousin = cousinsList[0];
                        break;
                    }
                    else if (currentCousin == cousinsList[cousin])
                    {
                        if (cousin + 1 < cousinsList.Count)
                        {
                            currentCousin = cousinsList[cousin + 1];
                            break;
                        }
                    }
                }
            }
            else
            {
                // A null list is reported through the logger, which throws.
                LogMessages.ReportErrorAndThrowException("List of cousin adapters is null!");
            }
        }

        /// <summary>
        /// Attached only in modal mode; ShowInitialActivityState detaches the same three handlers.
        /// </summary>
        private void SubscribeForEvents()
        {
            DisplaysPalette_.OnDisplaySelectionChanged += OnDisplaySelected;
            DisplaysPalette_.OnDisplayMouseEntered += OnDisplayMouseEntered;
            DisplaysPalette_.OnDisplayMouseLeft += OnDisplayMouseLeft;
        }

        private void UnsubscribeFromEvents()
        {
            DisplaysPalette_.OnDisplaySelectionChanged -= OnDisplaySelected;
            DisplaysPalette_.OnDisplayMouseEntered -= OnDisplayMouseEntered;
            DisplaysPalette_.OnDisplayMouseLeft -= OnDisplayMouseLeft;
        }

    	/// <param name="selectedDisplayToDisable">The Selected Display to Replace</param>
    	/// <param name="selectedDisplayToExtend">The Selected Display to Extend</param>
        private void ReplaceExtend(Display selectedDisplayToDisable, Display selectedDisplayToExtend)
        {
            // Both displays are needed; null input throws before any request is built.
            if ((null == selectedDisplayToDisable) || (null == selectedDisplayToExtend))
            {
                throw new ArgumentNullException("Null Parameters: ");
            }

            try
            {
                SGraphicsAdapter activeSGraphicsAdapter = AdapterDisplayBelongsTo_;
                // Works on copies of the current mappings of the owning adapter and of the adapter
                // that now shows the display being replaced.
                MapInfo activeSGraphicsAdapterMapInfoRequested = new MapInfo(activeSGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current);

                SGraphicsAdapter selectedDisplayToDisableSGraphicsAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(selectedDisplayToDisable.DisplayInfo);
                MapInfo selectedDisplayToDisableSGraphicsAdapterMapInfoRequested = new MapInfo(selectedDisplayToDisableSGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current);

                // Both mappings must contain the display being replaced. The && skips the second
                // update when the first fails, and then nothing is requested.
                if (UpdateMapping(activeSGraphicsAdapterMapInfoRequested, selectedDisplayToDisable, selectedDisplayToExtend) &&
                    UpdateMapping(selectedDisplayToDisableSGraphicsAdapterMapInfoRequested, selectedDisplayToDisable, selectedDisplayToExtend))
                {
                    activeSGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested = activeSGraphicsAdapterMapInfoRequested;
                    selectedDisplayToDisableSGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested = selectedDisplayToDisableSGraphicsAdapterMapInfoRequested;

                    activeSGraphicsAdapter.IAdapter.Put(activeSGraphicsAdapter);
                    selectedDisplayToDisableSGraphicsAdapter.IAdapter.Put(selectedDisplayToDisableSGraphicsAdapter);

                    // Applied only after both adapters have been Put, so the swap happens in one
                    // apply.
                    DmCCAAContext_.AutoApply();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so OnDisplaySelected still resets the UI and
                // finishes.
                LogMessages.Exception(ex);
            }
        }

        /// <param name="displaySelectedToDisable_"></param>
        /// <param name="displaySelectedToExtend_"></param>
        private void ExtendFromAllClone(Display displaySelectedToDisable_, Display displaySelectedToExtend_)
        {
            // Null input throws before the try, so that exception reaches OnDisplaySelected rather
            // than the log.
            if ((null == displaySelectedToDisable_) || (null == displaySelectedToExtend_))
            {
                throw new ArgumentNullException("Null Parameters: ");
            }

            try
            {
                // Creating cousin - DMInfo - member object
                SGraphicsAdapter cousinSGraphicsAdapter = FirstNotActiveAdapter_;

                // Creating non-ref copy of the active controller's mapping data - MapInfo.
                SGraphicsAdapter activeControllerAdapter = AdapterDisplayBelongsTo_;

                // The copy is forced to Clone manner before the replaced slot is swapped for the
                // extended display.
                MapInfo activeControllerMapInfo = new MapInfo(activeControllerAdapter.DisplaysManagerInfo.Mapping.Control.Current);
                activeControllerMapInfo.Manner = Mannerism.Clone;


                // Modifying the non-ref copies with user/consumer requested adapter settings - display id and active controller manner.
                if (UpdateMapping(activeControllerMapInfo, displaySelectedToDisable_, displaySelectedToExtend_))
                {
                    // Sending the requests to DisplayManager
                    activeControllerAdapter.DisplaysManagerInfo.Mapping.Control.Requested = activeControllerMapInfo;
                    // As in the Single path of Start, the cousin shares the owner's requested
                    // MapInfo object.
                    cousinSGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested = activeControllerMapInfo;
                    // Switches on the inactive cousin found in Start.
                    cousinSGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested = true;

                    // Put Requests for All Affected Adapters
                    cousinSGraphicsAdapter.IAdapter.Put(cousinSGraphicsAdapter);
                    activeControllerAdapter.IAdapter.Put(activeControllerAdapter);

                    // Apply All Sent Requests!
                    DmCCAAContext_.AutoApply();
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or applying is logged and swallowed.
                LogMessages.Exception(ex);
            }
        }

        /// <param name="MapInfoToUpdate"></param>
        /// <param name="displaySelectedToDisable"></param>
        /// <param name="displaySelectedToEnable"></param>
        private bool UpdateMapping(MapInfo MapInfoToUpdate, Display displaySelectedToDisable, Display displaySelectedToEnable)
        {
            // Returns true only when both slots hold a display and one of them equals the display
            // to disable. Example: slots [3, 7], disable 7, enable 9 gives [3, 9] and true. With
            // [3, -1] or no match it returns false and leaves the list as it was.
            bool bUpdated = false;
            try
            {
                int state = -1;
                // A -1 in either slot means that controller shows nothing, so no replacement is
                // made.
                if (-1 != MapInfoToUpdate.DisplayIDList[0].DisplayIndex)
                {
                    if (-1 != MapInfoToUpdate.DisplayIDList[1].DisplayIndex)
                    {
                        if (MapInfoToUpdate.DisplayIDList[0].DisplayIndex == displaySelectedToDisable.DisplayInfo.DisplayIndex)
                        {
                            // Slot 0 is checked first, so if both slots hold the display to
                            // disable, only slot 0 is replaced.
                            state = 1;
                        }
                        else if (MapInfoToUpdate.DisplayIDList[1].DisplayIndex == displaySelectedToDisable.DisplayInfo.DisplayIndex)
                        {
                            state = 2;
                        }

                        switch (state)
                        {
                            case 1:
                                SetDisplayIDList(0, displaySelectedToEnable.DisplayInfo.DisplayIndex, ref MapInfoToUpdate);
                                bUpdated = true;
                                break;
                            case 2:
                                SetDisplayIDList(1, displaySelectedToEnable.DisplayInfo.DisplayIndex, ref MapInfoToUpdate);
                                bUpdated = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a list shorter than two entries, is logged and gives
                // false.
                LogMessages.Exception(ex);
            }

            return bUpdated;
        }

        /// <summary>
        /// Returns Cancel when the dialog produces no other result.
        /// </summary>
        private DialogResult ShowReplaceWarningDialog()
        {
            DialogResult dialogResult = DialogResult.Cancel;

            // The dialog is kept in ReplaceWarningDialog_ while it is shown so Abort can reach it,
            // and the using block disposes it afterward.
            using (ReplaceWarningDialog form = ReplaceWarningDialog_ = new ReplaceWarningDialog(StringHolder_.lblReplaceDialogTitleExtend.Text, StringHolder_.lblReplaceDialogCaptionExtend.Text, StringHolder_.lblReplaceDialogBtnContinue.Text, StringHolder_.lblCIABtnCancel.Text))
            {
                dialogResult = ReplaceWarningDialog_.ShowDialog();
            }

            // Cleared so that a later Abort does not act on the disposed dialog.
            ReplaceWarningDialog_ = null;
            return dialogResult;
        }

        /// <param name="o"></param>
        public override System.Windows.Forms.ToolStripDropDown GetMenu(object o)
        {
            // Always returns null, so this activity offers no context menu; other objects are only
            // logged.
            try
            {
                if (!(o is VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Display))
                {
                    // A null argument makes o.ToString throw here as well, and the catch below
                    // logs that too.
                    LogMessages.ReportErrorAndThrowException("GetMenu is requested by unexpected object " + o.ToString());
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return null;
        }

        /// <param name="sender"></param>
        /// <param name="DisplaySelectionEventArgs"></param>
        private void OnDisplaySelected(object sender, DisplaySelectionChangedEventArgs DisplaySelectionEventArgs)
        {          
            // The clicked display becomes the one to replace; DisplaySelectedToExtend_ still holds
            // the display chosen in Start.
            DisplaySelectedToDisable_ = DisplaySelectionEventArgs.NewSelection;

            // Only the two modal statuses apply a change; any other status goes straight to
            // cleanup.
            switch (CurrStatus_)
            {
                case ActivityStatus.AllExtended:
                    ReplaceExtend(DisplaySelectedToDisable_, DisplaySelectedToExtend_);                    
                    break;
                case ActivityStatus.AllClone:
                    ExtendFromAllClone(DisplaySelectedToDisable_, DisplaySelectedToExtend_);
                    break;
            }

             // Runs whatever the apply step did, so one selection always ends the modal mode and
             // the activity.
             CurrStatus_ = ActivityStatus.NotActive;
             ShowInitialActivityState();
             SendOnFinished();
        }

        /// <param name="sender"></param>
        /// <param name="DisplayMouseActionEventArgs"></param>
        private void OnDisplayMouseEntered(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            // Flags the display under the pointer while it is hovered; OnDisplayMouseLeft clears
            // the flag.
            DisplayMouseActionEventArgs.DisplayWithMouseAction.Marked4Destruction =true;            
        }

        /// <param name="sender"></param>
        /// <param name="DisplayMouseActionEventArgs"></param>
        private void OnDisplayMouseLeft(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            DisplayMouseActionEventArgs.DisplayWithMouseAction.Marked4Destruction = false;   
        }

        /// <summary>
        /// NotActive is the idle state. Single is only set briefly inside Start, and the other two
        /// values mark the modal mode that waits for a display selection.
        /// </summary>
        public enum ActivityStatus : int
        {
            NotActive = -1,
            Single = 0,
            AllExtended = 1,
            AllClone = 2,
        }
    }
}
