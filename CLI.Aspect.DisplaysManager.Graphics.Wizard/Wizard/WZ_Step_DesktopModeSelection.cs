/*
 * Runs the wizard step where a desktop mode (Single, Clone, Extend, HStretch, VStretch) is chosen
 * for the displays of the currently selected graphics adapter. ShowStep reuses one static form,
 * restoring NextStep_ first if it was redirected, and fills the form from the task. When the user
 * moves forward, HideStep scans the available displays for the lowest and highest (adapter,
 * controller) pair. It compares them and the current mode with the task's stored choice, then
 * hands off to ChangeManner, SetSingle, SetDualCloneHStretch or SetExtend. Those helpers either
 * Put a changed mapping on one adapter or submit several DMInfo entries through
 * RequestDisplaysManagerMultipleAssign, and a true result makes the step call WZUI.IWZForm.Run
 * with Run and RunCleanUp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    /// <summary>
    /// Two task shapes are handled: when easyTask is set, HideStep also picks the next step and
    /// compares against easyTask's stored displays; otherwise it works from the passed
    /// DisplaysManagerTask alone.
    /// </summary>
    internal sealed class WZ_Step_DesktopModeSelection : DisplaysManagerStep
    {
        /// <summary>
        /// Shared by every instance of this step. ShowStep creates it on first use, HideStep only
        /// calls Destroy on it, and it is disposed and reset to null only by the static Cleanup.
        /// </summary>
        internal static WZ_DisplaysManagerFormDesktopModeSelection form;
        internal WZ_Step_DesktopModeSelection(StringHolder stringHolder_, DisplaysManagerTask iTask_) : base(stringHolder_, iTask_, "DesktopModeSelection") { }
        /// <summary>
        /// Must run before the step is shown, because ShowStep compares NextStep_ against the
        /// originalNextStep snapshot taken here.
        /// </summary>
        internal void Initialize(Step backStep_, Step foreStep_)
        {
            Title_ = s.lblStrDesktopModeSelectionStepTitle.Text;
            Description_ = new string[] { s.lblStrDesktopModeSelectionStepDescription.Text };
            InitializeSteps(backStep_, foreStep_);

            // Taken after InitializeSteps because that call sets NextStep_; a snapshot taken
            // earlier would hold the previous value and ShowStep would restore the wrong target.
            originalNextStep = NextStep_;
        }
        public override sealed void ShowStep(ITask iTask_)
        {
            try
            {
                // HideStep on the easy path can point NextStep_ at another step, so showing this
                // step again first puts back the snapshot and refreshes the wizard form's
                // navigation.
                if (originalNextStep != NextStep_)
                {
                    NextStep_ = originalNextStep;
                    WZUI.IWZForm.UpdateStep();
                }
 
                // Created once and added to the plug-in panel; later shows reuse the same control
                // instead of adding a second copy.
                if (form == null)
                {
                    form = new WZ_DisplaysManagerFormDesktopModeSelection(s);
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                // Marks this step as current on the easy task so that task's state refers to this
                // step while it is shown.
                if (easyTask != null)
                {
                    easyTask.CurrentStep = this;
                }

                // The second argument tells the form whether the easy task path is active.
                form.Populate(iTask_, null != easyTask);
            }
            catch (Exception exception)
            {
                // Failures are logged and swallowed, so the wizard keeps going even when the form
                // could not be filled.
                LogMessages.Exception(exception);
            }
        }
        /// <summary>
        /// Called on leaving the step in either direction. On the easy path the next step is always
        /// re-chosen, but requests are built only when moving forward. The form is destroyed at the
        /// end in every case.
        /// </summary>
        public override sealed void HideStep(ITask iTask_, bool movingForward_)
        {
            // Set only by a helper that actually submitted a request; it alone decides whether Run
            // is started.
            bool bRequestSet = false;

            if (easyTask != null)
            {
                // The target is step5 only when the easy task asked for the video setting and
                // step5 exists; otherwise it is step3.
                if (easyTask.bMMVideoSettingRequested && easyTask.step5 != null)
                {
                    NextStep_ = easyTask.step5;
                }
                else
                {
                    NextStep_ = easyTask.step3;
                }

                // The snapshot is updated too, so the restore check in ShowStep keeps this choice
                // on the next show instead of reverting it.
                originalNextStep = NextStep_;
                WZUI.IWZForm.UpdateStep();
 
                if (movingForward_)
                {
                    // find firstDisplay with min and secondDisplay with max [adapter, controller]
                    DisplayInfo firstDisplay = new DisplayInfo();
                    DisplayInfo secondDisplay = new DisplayInfo();
                    // These flags tell "no candidate yet" apart from the default DisplayInfo
                    // values the two locals start with.
                    bool isFound = false;
                    bool isSecondDisplaySetted = false;

                    SGraphicsAdapter sgAdapter = easyTask.sAdapters[easyTask.currentSelectiveIndex] as SGraphicsAdapter;
                    DisplaysManagerInfo DMInfo = sgAdapter.DisplaysManagerInfo;
                    ReadOnlyCollection<DisplayInfo> available = DMInfo.GetAvailableDisplays();
                    // Example: displays at (adapter, controller) (1,0), (0,1), (0,0) and (2,3).
                    // The (2,3) display is skipped because only controllers 0 and 1 count.
                    // firstDisplay ends as (0,0), and secondDisplay ends as (1,0) when the mapping
                    // is not Single.
                    for (int i = 0; i < available.Count; ++i)
                    {
                        DisplayInfo display = available[i];
                        // Only enabled displays that belong to an adapter take part; an
                        // AdapterIndex of -1 is excluded.
                        if (display.DisplayStatus && -1 != display.AdapterIndex)
                        {
                            // Ordering is lexicographic on (AdapterIndex, ControllerIndex); with a
                            // single qualifying display, first and second are the same display.
                            if (0 == display.ControllerIndex || 1 == display.ControllerIndex)
                            {
                                if (!isFound)
                                {
                                    firstDisplay = display;
                                    isFound = true;
                                }
                                else if (display.AdapterIndex < firstDisplay.AdapterIndex ||
                                    (display.AdapterIndex == firstDisplay.AdapterIndex &&
                                    display.ControllerIndex < firstDisplay.ControllerIndex))
                                {
                                    firstDisplay = display;
                                    isFound = true;
                                }
                                // A second display is tracked only when the adapter's requested
                                // mapping is not Single. Otherwise isSecondDisplaySetted stays
                                // false and secondDisplay keeps its default values.
                                if (DMInfo.Mapping.Control.Requested.Manner != Mannerism.Single) // not single
                                {
                                    if (!isSecondDisplaySetted)
                                    {
                                        secondDisplay = display;
                                        isSecondDisplaySetted = true;
                                    }
                                    else if (display.AdapterIndex > secondDisplay.AdapterIndex ||
                                    (display.AdapterIndex == secondDisplay.AdapterIndex &&
                                    display.ControllerIndex > secondDisplay.ControllerIndex))
                                    {
                                        secondDisplay = display;
                                        isSecondDisplaySetted = true;
                                    }
                                }
                            }
                        }
                    }
                    DMInfo = null;
                    sgAdapter = null;
                    // The first branch needs the scanned first display, the found second display
                    // and the stored second display to all match what the easy task already holds.
                    // The second branch covers a changed mode or either display differing.
                    try
                    {
                        // same firstdisplay, same bSecondDisplaySetted, same second display, mode changed
                        if (easyTask.FirstSelectedDisplay.DisplayIndex == firstDisplay.DisplayIndex &&
                            isSecondDisplaySetted != false &&
                            easyTask.UseSecondSelectedDisplay &&
                           easyTask.SecondSelectedDisplay.DisplayIndex == secondDisplay.DisplayIndex)
                        {
                            // With the same displays and the same mode there is nothing to change,
                            // so no request is made and Run is not started.
                            if (easyTask.currMode != easyTask.SelectedMode)
                            {
                                bRequestSet = ChangeManner(easyTask.currMode, easyTask.SelectedMode, easyTask, secondDisplay);
                            }
                        }
                        // is other mode
                        else if (easyTask.currMode != easyTask.SelectedMode ||
                            easyTask.FirstSelectedDisplay.DisplayIndex != firstDisplay.DisplayIndex ||
                            (isSecondDisplaySetted && easyTask.UseSecondSelectedDisplay &&
                           easyTask.SecondSelectedDisplay.DisplayIndex != secondDisplay.DisplayIndex))
                        {
                            // Extend goes through SetExtend; every other selected mode goes
                            // through SetDualCloneHStretch. Both receive the easy task's stored
                            // FirstSelectedDisplay and SecondSelectedDisplay indices, not the
                            // indices found by the scan.
                            if (Mannerism.Extend == easyTask.SelectedMode)
                            {
                                bRequestSet = SetExtend(easyTask.currMode, easyTask,
                                    easyTask.FirstSelectedDisplay.DisplayIndex,
                                    easyTask.SecondSelectedDisplay.DisplayIndex,
                                    easyTask.SecondSelectedDisplay);
                            }
                            else
                            {
                                bRequestSet = SetDualCloneHStretch(easyTask.currMode,
                                    easyTask.SelectedMode, easyTask,
                                    easyTask.FirstSelectedDisplay.DisplayIndex,
                                    easyTask.SecondSelectedDisplay.DisplayIndex);
                            }
                        }

                        // Run is started only after a helper reports that it submitted a request,
                        // so an unchanged selection or a refused change leaves the adapters alone.
                        if (bRequestSet)
                        {
                            WZUI.IWZForm.Run(Run, RunCleanUp);
                        }
                    }
                    catch (Exception exception)
                    {
                        LogMessages.Exception(exception);
                    }
                }
            }
            else if (movingForward_)
            {
                // Non-easy path: the task and the adapter at currentSelectiveIndex come from the
                // ITask that was passed in.
                _iTask = iTask_ as DisplaysManagerTask;
                // -1 means no display chosen; the second index stays -1 when the scan finds no
                // second display.
                int firstSelectedDisplay = -1;
                int secondSelectedDisplay = -1;

                // find firstDisplay with min and secondDisplay with max [adapter, controller]
                DisplayInfo firstDisplay = new DisplayInfo();
                DisplayInfo secondDisplay = new DisplayInfo();
                bool isFound = false;
                bool isSecondDisplaySetted = false;

                // Same scan as on the easy path, run against this task's selected adapter.
                SGraphicsAdapter sgAdapter = _iTask.sAdapters[_iTask.currentSelectiveIndex] as SGraphicsAdapter;
                DisplaysManagerInfo DMInfo = sgAdapter.DisplaysManagerInfo;
                ReadOnlyCollection<DisplayInfo> available = DMInfo.GetAvailableDisplays();
                for (int i = 0; i < available.Count; ++i)
                {
                    DisplayInfo display = available[i];
                    if (display.DisplayStatus && -1 != display.AdapterIndex)
                    {
                        if (0 == display.ControllerIndex || 1 == display.ControllerIndex)
                        {
                            if (!isFound)
                            {
                                firstDisplay = display;
                                isFound = true;
                            }
                            else if (display.AdapterIndex < firstDisplay.AdapterIndex ||
                                (display.AdapterIndex == firstDisplay.AdapterIndex &&
                                display.ControllerIndex < firstDisplay.ControllerIndex))
                            {
                                firstDisplay = display;
                                isFound = true;
                            }
                            if (DMInfo.Mapping.Control.Requested.Manner != Mannerism.Single) // not single
                            {
                                if (!isSecondDisplaySetted)
                                {
                                    secondDisplay = display;
                                    isSecondDisplaySetted = true;
                                }
                                else if (display.AdapterIndex > secondDisplay.AdapterIndex ||
                                (display.AdapterIndex == secondDisplay.AdapterIndex &&
                                display.ControllerIndex > secondDisplay.ControllerIndex))
                                {
                                    secondDisplay = display;
                                    isSecondDisplaySetted = true;
                                }
                            }
                        }
                    }
                }
                DMInfo = null;
                sgAdapter = null;
                // Indices come straight from the scan, so firstSelectedDisplay always equals
                // firstDisplay.DisplayIndex from this point on.
                firstSelectedDisplay = firstDisplay.DisplayIndex;
                if (isSecondDisplaySetted)
                {
                    secondSelectedDisplay = secondDisplay.DisplayIndex;
                }
                try
                {
                    // For Single, SetSingle receives SelectedMode in its current-mode slot.
                    // Because firstSelectedDisplay matches firstDisplay here, it takes its
                    // DisableDevices branch with secondDisplay.
                    if ((iTask_ as DisplaysManagerTask).SelectedMode == Mannerism.Single)
                    {
                        bRequestSet = SetSingle((iTask_ as DisplaysManagerTask).SelectedMode,
                            _iTask, firstSelectedDisplay, firstDisplay, secondDisplay);
                    }
                    else if (firstSelectedDisplay == firstDisplay.DisplayIndex)
                    {
                        // Other modes need a second display from the scan; ChangeManner is then
                        // called only when the mode actually differs.
                        if (isSecondDisplaySetted &&
                            secondSelectedDisplay == secondDisplay.DisplayIndex)
                        {
                            DisplaysManagerTask disMgrTaskInfo = iTask_ as DisplaysManagerTask;
                            // primary stays 0 when the task cast fails; otherwise it is the
                            // adapter index reported by GetPrimary.
                            int primary = 0;
                            if (disMgrTaskInfo != null)
                            {
                                IGraphicsCaste iCaste = disMgrTaskInfo.sGraphicsCaste.ICaste as IGraphicsCaste;
                                primary = iCaste.GetPrimary();
                            }
                            // Passes on the display that is not on the primary adapter. Example:
                            // first on adapter 0 and second on adapter 1 with primary 0 gives
                            // secondDisplay; with primary 1 it gives firstDisplay.
                            DisplayInfo secondDisplayInfo = primary == firstDisplay.AdapterIndex ? secondDisplay : firstDisplay;
                            if ((iTask_ as DisplaysManagerTask).currMode != (iTask_ as DisplaysManagerTask).SelectedMode)
                            {
                                bRequestSet = ChangeManner((iTask_ as DisplaysManagerTask).currMode, (iTask_ as DisplaysManagerTask).SelectedMode, _iTask, secondDisplayInfo);
                            }
                        }
                    }
                    if (bRequestSet)
                    {
                        WZUI.IWZForm.Run(Run, RunCleanUp);
                    }
                }
                catch (Exception exception)
                {
                    LogMessages.Exception(exception);
                }
            }
            // Runs for both directions and both task shapes, after any request was handed to Run.
            form.Destroy();
        }
        /// <summary>
        /// Static, so it releases the form shared by all instances; resetting it to null makes the
        /// next ShowStep build a new one.
        /// </summary>
        internal static void Cleanup()
        {
            if (form != null)
            {
                form.Dispose();
                form = null;
            }
        }
        /// <summary>
        /// Dispatches on the target mode and then on the source mode. Extend always goes to
        /// SetExtend; Clone and HStretch targets use the matching MappingsGeneration conversion.
        /// Any other pair, such as a VStretch or Single target or a source equal to the target,
        /// leaves bRet false.
        /// </summary>
        bool ChangeManner(Mannerism currMode_, Mannerism selectedMode_, DisplaysManagerTask iTask_, DisplayInfo secondDisplay_)
        {
            bool bRet = false;
            // Filled by reference by the conversions that start from Extend; its value is not read
            // afterwards.
            int primaryAdapterIndex = -1;
            IGraphicsCaste iCaste = iTask_.sGraphicsCaste.ICaste as IGraphicsCaste;
            switch (selectedMode_)
            {
                case Mannerism.Extend:
                    bRet = SetExtend(currMode_, iTask_,
                        iTask_.FirstSelectedDisplay.DisplayIndex,
                        iTask_.SecondSelectedDisplay.DisplayIndex,
                        iTask_.SecondSelectedDisplay);
                    break;
                case Mannerism.Clone:
                    switch (currMode_)
                    {
                        case Mannerism.Extend:
                            // Conversions that start from Extend also receive the caste and the
                            // second display's controller; the ones starting from HStretch or
                            // VStretch receive only its adapter index.
                            bRet = MappingsGeneration.ChangeMannerFromExtendedToClone(iTask_.sAdapters, iTask_.DMinfos, iCaste, secondDisplay_.AdapterIndex, secondDisplay_.ControllerIndex, ref primaryAdapterIndex);
                            break;
                        case Mannerism.HStretch:
                            bRet = MappingsGeneration.ChangeMannerFromHStretchToClone(iTask_.sAdapters, iTask_.DMinfos, secondDisplay_.AdapterIndex);
                            break;
                        case Mannerism.VStretch:
                            bRet = MappingsGeneration.ChangeMannerFromVStretchToClone(iTask_.sAdapters, iTask_.DMinfos, secondDisplay_.AdapterIndex);
                            break;
                    }
                    break;
                case Mannerism.HStretch:
                    switch (currMode_)
                    {
                        case Mannerism.Extend:
                            bRet = MappingsGeneration.ChangeMannerFromExtendedToHStretch(iTask_.sAdapters, iTask_.DMinfos, iCaste, secondDisplay_.AdapterIndex, secondDisplay_.ControllerIndex, ref primaryAdapterIndex);
                            break;
                        case Mannerism.Clone:
                            bRet = MappingsGeneration.ChangeMannerFromCloneToHStretch(iTask_.sAdapters, iTask_.DMinfos, secondDisplay_.AdapterIndex);
                            break;
                        case Mannerism.VStretch:
                            bRet = MappingsGeneration.ChangeMannerFromVStretchToHStretch(iTask_.sAdapters, iTask_.DMinfos, secondDisplay_.AdapterIndex);
                            break;
                    }
                    break;
            }
            return bRet;
        }
        /// <summary>
        /// Two cases. When the selected display is the scanned first one, the second display's
        /// device is disabled through DisableDevices. Otherwise the mapping is rewritten to show
        /// only the selected display, either across the two adapters of
        /// ControllerDEMAdapterIndexList or on the selected adapter alone.
        /// </summary>
        bool SetSingle(Mannerism currMode_, DisplaysManagerTask iTask_, int firstSelectedDisplay_, DisplayInfo firstDisplay_, DisplayInfo secondDisplay_)
        {
            bool bRet = false;
            int primaryAdapterIndex = -1;
            IGraphicsCaste iCaste = iTask_.sGraphicsCaste.ICaste as IGraphicsCaste;
            if (firstSelectedDisplay_ == firstDisplay_.DisplayIndex)
            {
                bRet = MappingsGeneration.DisableDevices(iTask_.sAdapters, iTask_.DMinfos, iCaste,
                    secondDisplay_.AdapterIndex, secondDisplay_.ControllerIndex, secondDisplay_.DisplayIndex, ref primaryAdapterIndex);
            }
            else
            {
                try
                {
                    SGraphicsAdapter sgAdapter = iTask_.sAdapters[iTask_.currentSelectiveIndex] as SGraphicsAdapter;
                    DisplaysManagerInfo DMInfo = sgAdapter.DisplaysManagerInfo;
                    if (currMode_ == Mannerism.Extend)
                    {
                        // The two entries are ordered so the one reported by GetPrimary is kept.
                        // Example: list [2,3] with primary 3 gives first 3 and second 2; any other
                        // primary gives first 2 and second 3.
                        int firstAdapterIndex = sgAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
                        int secondAdapterIndex = sgAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1];
                        if (iCaste.GetPrimary() == sgAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1])
                        {
                            firstAdapterIndex = sgAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1];
                            secondAdapterIndex = sgAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
                        }
                        sgAdapter = iTask_.sAdapters[secondAdapterIndex] as SGraphicsAdapter;
                        DMInfo = sgAdapter.DisplaysManagerInfo;
                        // If the adapter to be switched off is requested as primary, nothing is
                        // submitted and bRet stays false.
                        if (DMInfo.Primary.Control.Requested)
                        {
                            LogMessages.LogError("Primary adapter can not be turned off !");
                        }
                        else
                        {
                            // The list holds the adapter being switched off first, then the kept
                            // adapter with a Single mapping, and both go out in one
                            // RequestDisplaysManagerMultipleAssign call.
                            List<DMInfo> DMInfoList = new List<DMInfo>();
                            DMInfo DMInfo_ = null;
                            DMInfo_ = new DMInfo(secondAdapterIndex, sgAdapter.OSAdapterIndex, sgAdapter.Present,
                                sgAdapter.DisplaysManagerInfo.Active.Control.Requested, sgAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                                sgAdapter.DisplaysManagerInfo.Mode.Control.Requested, sgAdapter.DisplaysManagerInfo.Mapping.Control.Requested,
                                sgAdapter.DisplaysManagerInfo.Primary.Control.Requested);
                            DMInfo_.IsActive = false;
                            DMInfoList.Add(DMInfo_);
                            DMInfo_ = null;

                            sgAdapter = iTask_.sAdapters[firstAdapterIndex] as SGraphicsAdapter;
                            DMInfo = sgAdapter.DisplaysManagerInfo;
                            DMInfo_ = new DMInfo(firstAdapterIndex, sgAdapter.OSAdapterIndex, sgAdapter.Present,
                                sgAdapter.DisplaysManagerInfo.Active.Control.Requested, sgAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                                sgAdapter.DisplaysManagerInfo.Mode.Control.Requested, sgAdapter.DisplaysManagerInfo.Mapping.Control.Requested,
                                sgAdapter.DisplaysManagerInfo.Primary.Control.Requested);
                            // Slot 0 gets the chosen display and slot 1 gets -1, so the mapping
                            // keeps only one display.
                            SetDisplayIDList(0, firstSelectedDisplay_, ref DMInfo_);
                            SetDisplayIDList(1, -1, ref DMInfo_);
                            DMInfo_.MapInfo.Manner = Mannerism.Single;
                            DMInfoList.Add(DMInfo_);
                            DMInfo_ = null;
                            iCaste.RequestDisplaysManagerMultipleAssign(DMInfoList);
                            DMInfoList = null;
                            bRet = true;
                         }
                    }
                    else
                    {
                        // Without Extend, only the selected adapter changes: a MapInfo is built
                        // from its requested mapping, edited, stored back as the request, and
                        // pushed with Put.
                        MapInfo mapInfo = new MapInfo(DMInfo.Mapping.Control.Requested);
                        SetDisplayIDList(0, firstSelectedDisplay_, ref mapInfo);
                        SetDisplayIDList(1, -1, ref mapInfo);
                        mapInfo.Manner = Mannerism.Single;
                        DMInfo.Mapping.Control.Requested = mapInfo;
                        sgAdapter.IAdapter.Put(sgAdapter);
                        bRet = true;
                    }
                    DMInfo = null;
                    sgAdapter = null;
                }
                catch (Exception exception)
                {
                    LogMessages.Exception(exception);
                }
            }
            return bRet;
        }
        /// <summary>
        /// Mirrors the non-disable branch of SetSingle, but writes both display indices and uses
        /// selectedMode_ as the mapping manner. It therefore serves Clone, HStretch, VStretch and
        /// any other non-Extend target that HideStep sends here.
        /// </summary>
        bool SetDualCloneHStretch(Mannerism currMode_, Mannerism selectedMode_, DisplaysManagerTask iTask_, int firstSelectedDisplay_, int secondSelectedDisplay_)
        {
            bool bRet = false;
            IGraphicsCaste iCaste = iTask_.sGraphicsCaste.ICaste as IGraphicsCaste;
            SGraphicsAdapter sgCurrAdapter = iTask_.sAdapters[iTask_.currentSelectiveIndex] as SGraphicsAdapter;
            DisplaysManagerInfo DMInfo_ = sgCurrAdapter.DisplaysManagerInfo;
            // Built from the requested mapping before the branch, but only the non-Extend branch
            // uses it.
            MapInfo mapInfo = new MapInfo(DMInfo_.Mapping.Control.Requested);
            try
            {
                if (currMode_ == Mannerism.Extend)
                {
                    // Same primary-first ordering as in SetSingle: when GetPrimary equals entry 1,
                    // the two adapter indices swap.
                    int firstAdapterIndex = sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
                    int secondAdapterIndex = sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1];
                    if (iCaste.GetPrimary() == sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1])
                    {
                        secondAdapterIndex = sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
                        firstAdapterIndex = sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1];
                        secondAdapterIndex = sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
                    }
                    sgCurrAdapter = iTask_.sAdapters[secondAdapterIndex] as SGraphicsAdapter;
                    DMInfo_ = sgCurrAdapter.DisplaysManagerInfo;
                    // A second adapter requested as primary is not turned off; the error is logged
                    // and bRet stays false.
                    if (DMInfo_.Primary.Control.Requested)
                    {
                        LogMessages.LogError("Primary adapter can not be turned off !");
                    }
                    else
                    {
                        // The deactivated adapter comes first and the kept adapter second; the
                        // kept adapter gets both displays and the selected manner.
                        List<DMInfo> DMInfoList = new List<DMInfo>();
                        DMInfo DMInfo = null;
                        DMInfo = new DMInfo(secondAdapterIndex, sgCurrAdapter.OSAdapterIndex, sgCurrAdapter.Present,
                            sgCurrAdapter.DisplaysManagerInfo.Active.Control.Requested, sgCurrAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                            sgCurrAdapter.DisplaysManagerInfo.Mode.Control.Requested, sgCurrAdapter.DisplaysManagerInfo.Mapping.Control.Requested,
                            sgCurrAdapter.DisplaysManagerInfo.Primary.Control.Requested);
                        DMInfo.IsActive = false;
                        DMInfoList.Add(DMInfo);
                        DMInfo = null;

                        sgCurrAdapter = iTask_.sAdapters[firstAdapterIndex] as SGraphicsAdapter;
                        DMInfo_ = sgCurrAdapter.DisplaysManagerInfo;
                        DMInfo = new DMInfo(firstAdapterIndex, sgCurrAdapter.OSAdapterIndex, sgCurrAdapter.Present,
                            sgCurrAdapter.DisplaysManagerInfo.Active.Control.Requested, sgCurrAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                            sgCurrAdapter.DisplaysManagerInfo.Mode.Control.Requested, sgCurrAdapter.DisplaysManagerInfo.Mapping.Control.Requested,
                            sgCurrAdapter.DisplaysManagerInfo.Primary.Control.Requested);
                        SetDisplayIDList(0, firstSelectedDisplay_, ref DMInfo);
                        SetDisplayIDList(1, secondSelectedDisplay_, ref DMInfo);
                        DMInfo.MapInfo.Manner = selectedMode_;
                        DMInfoList.Add(DMInfo);
                        DMInfo = null;
                        iCaste.RequestDisplaysManagerMultipleAssign(DMInfoList);
                        DMInfoList = null;
                        bRet = true;
                    }
                }
                else
                {
                    // Non-Extend source: the new mapping is stored as the selected adapter's
                    // request and pushed through Put, with no multi-adapter request.
                    SetDisplayIDList(0, firstSelectedDisplay_, ref mapInfo);
                    SetDisplayIDList(1, secondSelectedDisplay_, ref mapInfo);
                    mapInfo.Manner = selectedMode_;
                    DMInfo_.Mapping.Control.Requested = mapInfo;
                    sgCurrAdapter.IAdapter.Put(sgCurrAdapter);
                    bRet = true;
                }
                DMInfo_ = null;
                sgCurrAdapter = null;
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
            return bRet;
        }
        /// <summary>
        /// Starting from Extend, both adapters in ControllerDEMAdapterIndexList are rebuilt from
        /// the task's cached DMinfos, keeping their slot-0 display and putting secondDisplay in
        /// slot 1. Starting from any other mode, the first other adapter from GetAllCousins that is
        /// not currently active is switched on. bRet stays false when there is no such adapter.
        /// </summary>
        bool SetExtend(Mannerism currMode_, DisplaysManagerTask iTask_,
            int firstSelectedDisplay_, int secondSelectedDisplay_, DisplayInfo secondDisplay)
        {
            bool bRet = false;
            IGraphicsCaste iCaste = iTask_.sGraphicsCaste.ICaste as IGraphicsCaste;
            SGraphicsAdapter sgCurrAdapter = iTask_.sAdapters[iTask_.currentSelectiveIndex] as SGraphicsAdapter;
            DisplaysManagerInfo DMInfo_ = sgCurrAdapter.DisplaysManagerInfo;
            try
            {
                if (currMode_ == Mannerism.Extend)
                {
                    List<DMInfo> DMInfoList = new List<DMInfo>();
                    DMInfo DMInfo = null;
                    DMInfo DMInfoCurrent = iTask_.DMinfos[iTask_.currentSelectiveIndex];
                    SGraphicsAdapter firstAdapter = iTask_.sAdapters[sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0]] as SGraphicsAdapter;
                    DMInfo DMInfoFirst = iTask_.DMinfos[sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0]];
                    DisplaysManagerInfo DMInfo0 = firstAdapter.DisplaysManagerInfo;
                    SGraphicsAdapter secondAdapter = iTask_.sAdapters[sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1]] as SGraphicsAdapter;
                    DMInfo DMInfoSecond = iTask_.DMinfos[sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1]];
                    DisplaysManagerInfo DMInfo1 = secondAdapter.DisplaysManagerInfo;
                    // The last constructor argument is false here, unlike the requested primary
                    // flag passed in SetSingle and SetDualCloneHStretch.
                    DMInfo = new DMInfo(sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0],
                        firstAdapter.OSAdapterIndex, firstAdapter.Present,
                        DMInfoFirst.IsActive, DMInfoFirst.IsPrimary, DMInfoFirst.ModeInfo, DMInfoFirst.MapInfo, false);
                    // The entry's own slot-0 index is passed back in, so slot 0 keeps its display
                    // while slot 1 takes secondDisplay.
                    SetDisplayIDList(0, DMInfo.MapInfo.DisplayIDList[0].DisplayIndex, ref DMInfo);
                    SetDisplayIDList(1, secondDisplay.DisplayIndex, ref DMInfo);
                    // Mode settings are copied again from the cached entry after the mapping
                    // edits.
                    DMInfo.ModeInfo.CopyFrom(DMInfoFirst.ModeInfo, false);
                    DMInfoList.Add(DMInfo);
                        DMInfo = null;
                        DMInfo = new DMInfo(sgCurrAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1],
                            secondAdapter.OSAdapterIndex, secondAdapter.Present,
                            DMInfoSecond.IsActive, DMInfoSecond.IsPrimary, DMInfoSecond.ModeInfo, DMInfoSecond.MapInfo, false);
                    SetDisplayIDList(0, DMInfo.MapInfo.DisplayIDList[0].DisplayIndex, ref DMInfo);
                    SetDisplayIDList(1, secondDisplay.DisplayIndex, ref DMInfo);
                    DMInfo.ModeInfo.CopyFrom(DMInfoSecond.ModeInfo, false);
                    DMInfoList.Add(DMInfo);
                    DMInfo = null;
                    // Both rebuilt entries go out in one request, entry 0 first.
                    iCaste.RequestDisplaysManagerMultipleAssign(DMInfoList);
                    bRet = true;
                }
                else
                {
                    List<int> otherAdapterList = null;
                    // Proceeds only when GetAllCousins reports a positive count; it also fills
                    // otherAdapterList.
                    if (0 < iCaste.GetAllCousins(iTask_.currentSelectiveIndex, out otherAdapterList))
                    {
                        for (int i = 0; i < otherAdapterList.Count; i++)
                        {
                            int adapterIndex = otherAdapterList[i];
                            sgCurrAdapter = iTask_.sAdapters[adapterIndex] as SGraphicsAdapter;
                            DMInfo_ = sgCurrAdapter.DisplaysManagerInfo;
                            // The other adapter's live (Current) state is checked, not its
                            // requested state, and only an inactive adapter is used.
                            if (!DMInfo_.Active.Control.Current)
                            {
                                List<DMInfo> DMInfoList = new List<DMInfo>();                                
                                // Built from the adapter's Current values with IsActive then
                                // forced true, so the request switches it on.
                                DMInfo DMInfo_single = new DMInfo(adapterIndex, sgCurrAdapter.OSAdapterIndex, sgCurrAdapter.Present,
                                    DMInfo_.Active.Control.Current, DMInfo_.Primary.Control.Current,
                                    DMInfo_.Mode.Control.Current, DMInfo_.Mapping.Control.Current, false);
                                DMInfo_single.IsActive = true;
                                DMInfoList.Add(DMInfo_single);

                                sgCurrAdapter = iTask_.sAdapters[iTask_.currentSelectiveIndex] as SGraphicsAdapter;
                                DMInfo_ = sgCurrAdapter.DisplaysManagerInfo;
                                // If the selected adapter's requested slot 0 holds -1, the newly
                                // activated adapter carries both displays and the Extend manner
                                // itself.
                                if (-1 == DMInfo_.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex)
                                {
                                    DMInfo DMInfo_Duplicated = DMInfoList[0];
                                    SetDisplayIDList(0, firstSelectedDisplay_, ref DMInfo_Duplicated);
                                    SetDisplayIDList(1, secondSelectedDisplay_, ref DMInfo_Duplicated);
                                    // SetDisplayIDList takes the entry by ref, so the possibly
                                    // replaced reference is written back into the list.
                                    DMInfoList[0] = DMInfo_Duplicated;
                                    DMInfoList[0].MapInfo.Manner = Mannerism.Extend;
                                }
                                else
                                {
                                    // Otherwise the selected adapter gets a second entry built
                                    // from its requested values, holding both displays and Extend.
                                    // It goes after the activation entry.
                                    DMInfo_single = new DMInfo(iTask_.currentSelectiveIndex, sgCurrAdapter.OSAdapterIndex, sgCurrAdapter.Present,
                                        DMInfo_.Active.Control.Requested, DMInfo_.Primary.Control.Requested,
                                        DMInfo_.Mode.Control.Requested, DMInfo_.Mapping.Control.Requested, false);
                                    SetDisplayIDList(0, firstSelectedDisplay_, ref DMInfo_single);
                                    SetDisplayIDList(1, secondSelectedDisplay_, ref DMInfo_single);
                                    DMInfo_single.MapInfo.Manner = Mannerism.Extend;
                                    DMInfoList.Add(DMInfo_single);
                                    DMInfo_single = null;
                                }

                                iCaste.RequestDisplaysManagerMultipleAssign(DMInfoList);
                                DMInfoList = null;
                                bRet = true;
                                // Only the first inactive adapter is used; the remaining ones are
                                // not examined.
                                break;
                            }
                        }
                    }
                    otherAdapterList = null;
                }
                DMInfo_ = null;
                sgCurrAdapter = null;
            }
            catch (Exception exception)
            {
                // Exceptions are logged, and bRet keeps whatever value it had before the failure.
                LogMessages.Exception(exception);
            }
            return bRet;
        }
    }
}
