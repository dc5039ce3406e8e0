/*
 * Runs a dashboard activity that extends the desktop onto the display currently selected in the
 * palette. Start finds the adapter whose available displays include that display and takes that
 * adapter's cousin adapters from the context. It then picks one case. If the adapter is in single
 * mode, it requests and applies a new mapping at once. If it is in clone mode, or every active
 * cousin is extended, it asks through a replace-warning dialog and then waits for the user to pick
 * a display to replace. In that waiting state, OnDisplaySelected applies the change through
 * ReplaceExtend or ExtendFromAllClone, restores the initial UI and finishes. The state shared
 * across these calls is held in the adapter, display and status fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Shared.UserInteraction;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityExtendDisplay : Activity
    {

        #region Inner Classes
        /// <summary>
        /// Case reached by Start: NotActive is idle or no match, Single means a mapping was applied
        /// directly, and AllExtended or AllClone mean the activity waits for the user to choose the
        /// display to replace.
        /// </summary>
        public enum ActivityStatus
        {
            NotActive = -1,          
            Single,
            AllExtended,
            AllClone,
        };
        #endregion

        #region Constructors
        public ActivityExtendDisplay(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The checks below read CurrStatus_ as the last run left it; every path that calls
        /// SendOnFinished sets it back to NotActive first.
        /// </summary>
        public override void Start()
        {
            List<int> cousinsList = null;
            AdapterDisplayBelongsTo_ = null;

            ReadOnlyCollection<SGraphicsAdapter> adapterList = DmCCAAContext_.GetPresentAdapters();
            DisplaySelectedToExtend_ = DisplaysPalette_.SelectedItem;
            DisplayInfo displayInfoToExtend = DisplaySelectedToExtend_.DisplayInfo;
            bool bFound = false;

            #region 1. scenarios
            // Only the first adapter whose available displays contain the selected display is
            // used, because the loop breaks there.
            foreach (SGraphicsAdapter sAdapter in adapterList)
            {
                SGraphicsAdapter currSGFXAdapter = sAdapter;
                ReadOnlyCollection<DisplayInfo> availableDisplays = currSGFXAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                if (availableDisplays.Contains(displayInfoToExtend)) // the current adapter stores current display
                {
                    // For an active adapter, the context supplies the group of cousin adapters. An
                    // inactive adapter forms a group of one, itself, and bFound records this so
                    // the mapping built later uses SINGLE rather than EXTENDED.
                    if (sAdapter.Active)   // adapter is active , single or clone
                    {
                        cousinsList = DmCCAAContext_.GetCousinsList(sAdapter.Index);
                    }
                    else
                    {
                        cousinsList = new List<int>();
                        cousinsList.Add(sAdapter.Index);
                        bFound = true;
                    }
                    AdapterDisplayBelongsTo_ = sAdapter;
                    break;

                }
            }
            #endregion

            if ((cousinsList != null) && (AdapterDisplayBelongsTo_ != null))
            {
                int k;

                // Looks through the cousins for one that is inactive. The first case that sets
                // CurrStatus_ to Single or AllClone ends the outer loop at the check below.
                foreach (SGraphicsAdapter adapter in adapterList)
                {
                    for (k = 0; k < cousinsList.Count; k++)
                    {
                        if (adapter.Index == cousinsList[k])
                        {
                            if (adapter.Active == false)
                            {
                                // Stored for ExtendFromAllClone, which activates this adapter once
                                // the user has picked a display.
                                FirstNotActiveAdapter_ = adapter;
                                #region 1.scenario  -  second display is inactive
                                if (Mannerism.SINGLE == DmCCAAContext_.GetManner(AdapterDisplayBelongsTo_))
                                {
                                    CurrStatus_ = ActivityStatus.Single;
                                    SGraphicsAdapter inactiveAdapter = adapter;
                                    Mannerism mannerism = Mannerism.EXTENDED;
                                    if (bFound)
                                        mannerism = Mannerism.SINGLE;

                                    SGraphicsAdapter activeAdapter = AdapterDisplayBelongsTo_;
                                    // Starts from a copy of the owning adapter's current mapping,
                                    // so only the manner and the second display slot change.
                                    MapInfo mapInfo = new MapInfo(AdapterDisplayBelongsTo_.DisplaysManagerInfo.Mapping.Control.Current);
                                    mapInfo.Manner = mannerism;

                                    // Puts the selected display in slot 1; slot 0 keeps the
                                    // current display. If the current list is empty, the result is
                                    // [-1, selected].
                                    SetDisplayIDList(1, DisplaySelectedToExtend_.DisplayInfo.DisplayIndex, ref mapInfo);

                                    // Both adapters get the same requested mapping, and the
                                    // inactive one is also asked to become active. The Put calls
                                    // hand the requested values to each adapter before AutoApply
                                    // applies them.
                                    activeAdapter.DisplaysManagerInfo.Mapping.Control.Requested = mapInfo;
                                    inactiveAdapter.DisplaysManagerInfo.Mapping.Control.Requested = mapInfo;

                                    inactiveAdapter.DisplaysManagerInfo.Active.Control.Requested = true;

                                    inactiveAdapter.IAdapter.Put(inactiveAdapter);
                                    activeAdapter.IAdapter.Put(activeAdapter);

                                    DmCCAAContext_.AutoApply();
                                    break;
                                }
                                #endregion
                                #region 2.scenario  -->  if we want to extend clone
                                else if (Mannerism.CLONE == DmCCAAContext_.GetManner(AdapterDisplayBelongsTo_))
                                {

                                    // Yes enters the waiting state and No changes nothing. Abort
                                    // leaves Start at once, without the error log and without
                                    // SendOnFinished.
                                    DialogResult result = ShowReplaceWarningDialog();

                                    if (result == DialogResult.Yes)
                                    {
                                        CurrStatus_ = ActivityStatus.AllClone;
                                        UpdatePaletteAndInstrAreasForModalMode();
                                        SubscribeForEvents();
                                    }
                                    else if (result == DialogResult.Cancel)
                                    {
                                        CurrStatus_ = ActivityStatus.NotActive;
                                    }
                                    else if (result == DialogResult.Abort)
                                        return;
                                }
                                #endregion
                            }
                        }
                    }

                    if (CurrStatus_ == ActivityStatus.AllClone || CurrStatus_ == ActivityStatus.Single)
                    {
                        break;
                    }
                }
           
                // Third case, reached only when neither case above set a state. The owning adapter
                // must be extended, and every active cousin must be extended too.
                if (ActivityStatus.NotActive == CurrStatus_)
                {
                    bool b1stAdapterActive = true;
                    SGraphicsAdapter firstAdapterOfTheTwoWeWant2Match = AdapterDisplayBelongsTo_;
                    #region 3.scenario --> current display belongs to an adapter in extended mode and we want to replace one of the extended displays

                    if (Mannerism.EXTENDED == DmCCAAContext_.GetManner(firstAdapterOfTheTwoWeWant2Match))
                    {
                        foreach (SGraphicsAdapter adapter in adapterList)
                        {
                            for (k = 0; k < cousinsList.Count; k++)
                            {
                                if (adapter.Index == cousinsList[k])
                                {
                                    if (true == adapter.Active)
                                    {
                                        if (Mannerism.EXTENDED != DmCCAAContext_.GetManner(adapter))
                                        {
                                            // Leaves only the inner for loop; the check after it
                                            // then leaves the foreach as well.
                                            b1stAdapterActive = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!b1stAdapterActive)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        b1stAdapterActive = false;
                    }
                    if (b1stAdapterActive)
                    {
                        DialogResult result = ShowReplaceWarningDialog();

                        if (result == DialogResult.Yes)
                        {
                            CurrStatus_ = ActivityStatus.AllExtended;
                            UpdatePaletteAndInstrAreasForModalMode();
                            SubscribeForEvents();
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            CurrStatus_ = ActivityStatus.NotActive;
                        }
                        else if (result == DialogResult.Abort)
                            return;
                       
                    }
                    #endregion
                }
            }

            // A cancelled warning dialog also ends here, so it is logged the same way as a true
            // absence of a match.
            if (ActivityStatus.NotActive == CurrStatus_)
            {
                LogMessages.LogError("No matching scenario for extend activity!");
                SendOnFinished();
            }
            // The Single case has already applied its mapping, so the activity finishes at once
            // and returns to idle.
            if (ActivityStatus.Single == CurrStatus_)
            {
                CurrStatus_ = ActivityStatus.NotActive;
                SendOnFinished();
            }            
        }

        /// <summary>
        /// Closes the warning dialog if it is still open and undoes any modal UI and event
        /// subscriptions before it reports completion.
        /// </summary>
        public override void Abort()
        {
            CurrStatus_ = ActivityStatus.NotActive;
            if (ReplaceWarningDialog_ != null)
                ReplaceWarningDialog_.Abort();
            ShowInitialActivityState();

            SendOnFinished();
        }

        /// <summary>
        /// Ensures the list has two slots, both -1 when it starts empty, and then replaces only the
        /// DisplayIndex of the entry at controllerIndex. The entry is read, changed and written
        /// back, so the change reaches the list whether the entry type is a value or a reference
        /// type. Indices beyond the list's last entry throw.
        /// </summary>
        private static void SetDisplayIDList(Int32 controllerIndex, Int32 newDisplayIndex, ref DMInfo dmInfo)
        {
            DisplayIDInfo dispInfo = new DisplayIDInfo();

            if (dmInfo.MapInfo.DisplayIDList.Count == 0)
            {
                dispInfo.DisplayIndex = -1; // invalid
                dmInfo.MapInfo.DisplayIDList.Add(dispInfo);
                dmInfo.MapInfo.DisplayIDList.Add(dispInfo);
            }

            dispInfo = dmInfo.MapInfo.DisplayIDList[controllerIndex];
            dispInfo.DisplayIndex = newDisplayIndex;
            dmInfo.MapInfo.DisplayIDList[controllerIndex] = dispInfo;
        }

        /// <summary>
        /// Does the same as the DMInfo overload, but works directly on a MapInfo's DisplayIDList.
        /// </summary>
        private static void SetDisplayIDList(Int32 controllerIndex, Int32 newDisplayIndex, ref MapInfo mapInfo)
        {
            DisplayIDInfo dispInfo = new DisplayIDInfo();

            if (mapInfo.DisplayIDList.Count == 0)
            {
                dispInfo.DisplayIndex = -1; // invalid
                mapInfo.DisplayIDList.Add(dispInfo);
                mapInfo.DisplayIDList.Add(dispInfo);
            }

            dispInfo = mapInfo.DisplayIDList[controllerIndex];
            dispInfo.DisplayIndex = newDisplayIndex;
            mapInfo.DisplayIDList[controllerIndex] = dispInfo;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Switches to the second step: it turns on the notifications and the abort button, shows
        /// the second-step texts, and limits the palette to the displays enabled for the owning
        /// adapter.
        /// </summary>
        private void UpdatePaletteAndInstrAreasForModalMode()
        {
            PaletteInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowNotification = true;

            PaletteInstructionArea_.ShowText(StringHolder_.lblPIASecondStepExtend.Text);
            CanvasInstructionArea_.ShowAbortButton = true;
            CanvasInstructionArea_.ShowText(StringHolder_.lblCIASecondStepExtend.Text);   

            DisplaysPalette_.ShowEnabledDisplays(AdapterDisplayBelongsTo_.Index);
        }

        /// <summary>
        /// Reverses UpdatePaletteAndInstrAreasForModalMode and stops the palette handlers, then
        /// shows the context's full list of attached displays again.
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

        /// <summary>
        /// Moves currentCousin to the next entry of cousinsList. With [2, 4, 7], -1 becomes 2, 4
        /// becomes 7, and 7 stays 7, as does a value that is not in the list. An empty list leaves
        /// it unchanged, and a null list is reported through ReportErrorAndThrowException.
        /// </summary>
        private void UpdateCousinAdapterIndex(List<int> cousinsList, ref int currentCousin)
        {
            if (cousinsList != null)
            {
                for (int i = 0; i < cousinsList.Count; i++)
                {
                    if (currentCousin == -1)
                    {
                        currentCousin = cousinsList[0];
                        break;
                    }
                    if (currentCousin == cousinsList[i])
                    {
                        if (i + 1 < cousinsList.Count)
                            currentCousin = cousinsList[i + 1];
                        break;
                    }
                }
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("List of cousin adapters is null!");
            }

        }

        /// <summary>
        /// Subscribed only while the activity waits for a choice, and removed by
        /// ShowInitialActivityState; a second subscription without an unsubscribe would make each
        /// handler run twice.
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

        #region Methods for extending
        /// <summary>
        /// Just replace displays from clone to extend!
        /// </summary>
        private void ReplaceExtend(Display DisplaySelectedToDisable_, Display DisplaySelectedToExtend_)
        {
            // This check sits outside the try, so a null argument reaches the caller instead of
            // being logged.
            if (DisplaySelectedToDisable_ == null || DisplaySelectedToExtend_ == null)
            {
                throw new ArgumentNullException("Null Parameters: ");
            }
            try
            {
                SGraphicsAdapter activeAdapter = AdapterDisplayBelongsTo_;
                MapInfo mapInfoPrim = new MapInfo(activeAdapter.DisplaysManagerInfo.Mapping.Control.Current);

                // The second adapter is the one that currently drives the display being replaced,
                // not necessarily a cousin found in Start.
                SGraphicsAdapter inActiveAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(DisplaySelectedToDisable_.DisplayInfo);
                SGraphicsAdapter inActiveAdapterPrim = inActiveAdapter;
                MapInfo mapInfoSec = new MapInfo(inActiveAdapterPrim.DisplaysManagerInfo.Mapping.Control.Current);
                // Changes are requested and applied only when the display to disable is found in
                // both adapters' two-slot mappings. Otherwise nothing is written.
                if (UpdateMapping(mapInfoPrim, DisplaySelectedToDisable_, DisplaySelectedToExtend_) &&
                    UpdateMapping(mapInfoSec, DisplaySelectedToDisable_, DisplaySelectedToExtend_))
                {
                    activeAdapter.DisplaysManagerInfo.Mapping.Control.Requested = mapInfoPrim;
                    inActiveAdapterPrim.DisplaysManagerInfo.Mapping.Control.Requested = mapInfoSec;
                    activeAdapter.IAdapter.Put(activeAdapter);
                    inActiveAdapterPrim.IAdapter.Put(inActiveAdapterPrim);
                    DmCCAAContext_.AutoApply();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Starting from the All Clone state(2.scenario), this method will apply the desired state!
        /// It will take the activeAdapter and inActive adapter, and will take the needed data from MapInfo half of each adapter 
        /// to correctly write the values for the adapters, based on the selected display
        /// </summary>
        private void ExtendFromAllClone(Display DisplaySelectedToDisable_, Display DisplaySelectedToExtend_)
        {
            if (DisplaySelectedToDisable_ == null || DisplaySelectedToExtend_ == null)
            {
                throw new ArgumentNullException("Null Parameters: ");
            }
            try
            {
                bool madeChanges = false;
                // Uses the inactive cousin recorded in Start, and switches the owning adapter's
                // copied mapping to EXTENDED.
                SGraphicsAdapter inActiveAdapter = FirstNotActiveAdapter_;
                SGraphicsAdapter activeAdapter = AdapterDisplayBelongsTo_;
                MapInfo activeMapInfo = new MapInfo(activeAdapter.DisplaysManagerInfo.Mapping.Control.Current);
                activeMapInfo.Manner = Mannerism.EXTENDED;
                // Only the active adapter's mapping is rewritten. The inactive adapter receives
                // that same mapping as its request and is asked to become active.
                madeChanges = UpdateMapping(activeMapInfo, DisplaySelectedToDisable_, DisplaySelectedToExtend_);
                if (madeChanges)
                {

                    activeAdapter.DisplaysManagerInfo.Mapping.Control.Requested = activeMapInfo;
                    inActiveAdapter.DisplaysManagerInfo.Mapping.Control.Requested = activeMapInfo;
                    inActiveAdapter.DisplaysManagerInfo.Active.Control.Requested = true;

                    inActiveAdapter.IAdapter.Put(inActiveAdapter);
                    activeAdapter.IAdapter.Put(activeAdapter);
                    DmCCAAContext_.AutoApply();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Returns true only when both slots hold a display and one of them equals the display to
        /// disable; that slot then takes the new display. For example, with [3, 5], disabling 5 and
        /// enabling 8 gives [3, 8]. An empty slot, a display that matches no slot, or an exception
        /// (which is logged) returns false with no change.
        /// </summary>
        private bool UpdateMapping(MapInfo MapInfoToUpdate, Display displaySelectedToDisable, Display displaySelectedToEnable)
        {
            Boolean retValue = false;
            Int32 displayIndex = -1;
            try
            {
                if (MapInfoToUpdate.DisplayIDList[0].DisplayIndex != -1) // there is a display enabled on the current adapter
                {        
                    if (MapInfoToUpdate.DisplayIDList[1].DisplayIndex != -1) // primary and secondary are populated
                    {
                        if (MapInfoToUpdate.DisplayIDList[0].DisplayIndex == displaySelectedToDisable.DisplayInfo.DisplayIndex)
                        {
                            displayIndex = 1;
                        }
                        else if (MapInfoToUpdate.DisplayIDList[1].DisplayIndex == displaySelectedToDisable.DisplayInfo.DisplayIndex)
                        {
                            displayIndex = 2;
                        }

                        switch (displayIndex)
                        {
                            case 1:
                                SetDisplayIDList(0, displaySelectedToEnable.DisplayInfo.DisplayIndex, ref MapInfoToUpdate);
                                retValue = true;
                                break;
                            case 2:
                                SetDisplayIDList(1, displaySelectedToEnable.DisplayInfo.DisplayIndex, ref MapInfoToUpdate);
                                retValue = true;
                                break;
                        }
                    }
                    
                }


            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return retValue;
        }

        private DialogResult ShowReplaceWarningDialog()
        {
            // Cancel is the default in case ShowDialog throws.
            DialogResult result = DialogResult.Cancel;

            // The dialog is kept in the field while it is open so that Abort can close it; the
            // field is cleared once it has been disposed.
            using (ReplaceWarningDialog_ = new ReplaceWarningDialog(StringHolder_.lblReplaceDialogTitleExtend.Text, StringHolder_.lblReplaceDialogCaptionExtend.Text, StringHolder_.lblReplaceDialogBtnContinue.Text, StringHolder_.lblCIABtnCancel.Text))
            {
                result = ReplaceWarningDialog_.ShowDialog();
            }
            ReplaceWarningDialog_ = null;

            return result;
        }
        #endregion

        #region ContextMenu
        /// <summary>
        /// Always returns null, so no context menu is shown. For an object that is not a Display,
        /// the error is reported and the thrown exception is caught and logged here; a null object
        /// fails in ToString and is caught the same way.
        /// </summary>
        public override System.Windows.Forms.ToolStripDropDown GetMenu(object o)
        {
            try
            {
                if (!(o is Display))
                {
                    LogMessages.ReportErrorAndThrowException("GetMenu is requested by unexpected object " + o.ToString());
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return null;
        }
        #endregion

        #endregion

        #region Private Members

        /// <summary>
        /// Inactive cousin found in Start and later activated by ExtendFromAllClone.
        /// </summary>
        private SGraphicsAdapter FirstNotActiveAdapter_;

        /// <summary>
        /// Display the user picks in the waiting state, which gets replaced.
        /// </summary>
        private Display DisplaySelectedToDisable_;

        /// <summary>
        /// Palette selection at Start, which becomes the display to enable.
        /// </summary>
        private Display DisplaySelectedToExtend_;

        /// <summary>
        /// Adapter whose available displays include DisplaySelectedToExtend_; Start sets it to null
        /// before each search.
        /// </summary>
        private SGraphicsAdapter AdapterDisplayBelongsTo_;

        /// <summary>
        /// Current case of the activity; it starts as NotActive.
        /// </summary>
        private ActivityStatus CurrStatus_ = ActivityStatus.NotActive;

        /// <summary>
        /// Non-null only while the replace-warning dialog is open.
        /// </summary>
        private  ReplaceWarningDialog ReplaceWarningDialog_;

        #endregion

        #region Events and Handlers

        /// <summary>
        /// The new selection is the display to replace; the display to enable was fixed in Start. A
        /// null selection makes either helper throw before the reset below runs.
        /// </summary>
        private void OnDisplaySelected(object sender, DisplaySelectionChangedEventArgs DisplaySelectionEventArgs)
        {
            DisplaySelectedToDisable_ = DisplaySelectionEventArgs.NewSelection;
            switch (CurrStatus_)
            {
                case ActivityStatus.AllExtended:
                    ReplaceExtend(DisplaySelectedToDisable_, DisplaySelectedToExtend_);
                    break;
                case ActivityStatus.AllClone:
                    ExtendFromAllClone(DisplaySelectedToDisable_, DisplaySelectedToExtend_);
                    break;
            }
            // Any selection, even one that leads to no mapping change, ends the activity and
            // restores the initial palette and instruction areas.
            CurrStatus_ = ActivityStatus.NotActive;

            ShowInitialActivityState();

            SendOnFinished();
        }

        /// <summary>
        /// Marks the hovered display while the activity waits for a choice; OnDisplayMouseLeft
        /// clears the mark again.
        /// </summary>
        private void OnDisplayMouseEntered(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            Display displayWithMouseAction = DisplayMouseActionEventArgs.DisplayWithMouseAction;

            displayWithMouseAction.Marked4Destruction = true;
        }

        private void OnDisplayMouseLeft(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        { 
            Display displayWithMouseAction = DisplayMouseActionEventArgs.DisplayWithMouseAction;
            displayWithMouseAction.Marked4Destruction = false;
        }

        #endregion

    } // class ActivityExtendDisplay
} // VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
