/*
 * Shows a detection panel as a wizard step and, when the user leaves the step, picks the next step
 * from the displays the user selected. One static panel is shared by every instance: ShowStep
 * creates it and plugs it into the wizard panel on first use, HideStep destroys its contents, and
 * Cleanup disposes it. On a forward move HideStep also scans the selected adapter's active
 * displays for the lowest and highest [adapter, controller] pair. When those disagree with the
 * user's choice, SetSingle builds a single-display change, and the wizard form runs it only if
 * SetSingle reports success.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

// User defined

using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using ControllerIndex = VELVIVEX.CLI.Caste.Graphics.Shared.DisplaysManagerInfo.ControllerIndex;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

#endregion

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    internal sealed class WZ_Step_Detection : DisplaysManagerStep
    {
        #region Class-specific Instance variables

        /// <summary>
        /// Static, so every instance of this step shares one panel. ShowStep creates it and only
        /// Cleanup clears it, so a form that HideStep has destroyed is reused and repopulated on
        /// the next show.
        /// </summary>
        private static WZ_DisplaysManagerFormDetection form;

        /// <summary>
        /// Reaches the shared panel only on the show that creates it; adapters held by later
        /// instances are not passed to an existing form.
        /// </summary>
        private IAdapter iAdapter;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// The base class receives the fixed step name "Detection" along with the string holder and
        /// the easy-setup task, which may be null.
        /// </summary>
        internal WZ_Step_Detection(StringHolder stringHolder_, WZ_DisplaysManagerTaskE_EasySetup easyTask_, IAdapter iAdapter_)
            : base(stringHolder_, easyTask_, "Detection")
        {
            this.iAdapter = iAdapter_;
        }

        #endregion

        #region Public methods: InitializeStepStructure()

        /// <summary>
        /// Reads the title and a one-line description from the string holder's labels, then links
        /// the neighbouring steps through InitializeSteps.
        /// </summary>
        internal void Initialize(Step backStep_, Step foreStep_)
        {
            this.Title_ = this.s.lblStrDetectionStepTitle.Text;
            this.Description_ = new string[] { this.s.lblStrDetectionStepDescription.Text };

            this.InitializeSteps(backStep_, foreStep_); 
        }

        #endregion


        #region Public methods: ShowStep() and HideStep()

        //Default Methods
        public sealed override void ShowStep(ITask iTask_)
        {
            try
            {
                // Only the first show builds the form and adds it to the plug-in panel; later
                // shows skip straight to Populate.
                if (null == form)
                {
                    form = new WZ_DisplaysManagerFormDetection(this.s, this.iAdapter);
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                // Without an easy-setup task the step is not recorded as current, and Populate is
                // told false.
                if (null != this.easyTask)
                {
                    this.easyTask.CurrentStep = this;
                }

                form.Populate(iTask_, null != this.easyTask);
            }
            catch (Exception exception)
            {
                // Failures are logged and not rethrown, so the wizard stays open even if the panel
                // could not be shown.
                LogMessages.Exception(exception);
            }
        }


        public sealed override void HideStep(ITask iTask_, bool movingForward_)
        {
#region leaving Wizard
            // With no easy-setup task the routing and remapping below are skipped, and the form is
            // only destroyed.
            if (null != easyTask)
            {
                // One display: a CV first display goes to step6 and a TV first display goes to
                // step7, each only if that step exists; anything else falls back to step3.
                if (false == easyTask.UseSecondSelectedDisplay)
                {
                    easyTask.SelectedMode = Mannerism.SingleDisplay;

                    if (DisplayType.CV == easyTask.FirstSelectedDisplay.DisplayType && null != easyTask.step6)
                    {
                        NextStep_ = easyTask.step6;
                    }
                    else if (DisplayType.TV == easyTask.FirstSelectedDisplay.DisplayType && null != easyTask.step7)
                    {
                        NextStep_ = easyTask.step7;
                    }
                    else
                    {
                        NextStep_ = easyTask.step3;
                    }
                }
                else
                {
                    // Two displays: the mode becomes Max and the wizard continues at step2.
                    easyTask.SelectedMode = Mannerism.Max;
                    NextStep_ = easyTask.step2;
                }

                // The routing is set whether the user moves forward or back, then saved as the
                // original next step before the wizard form refreshes its step state.
                originalNextStep = NextStep_;
                WZUI.IWZForm.UpdateStep();
                if (movingForward_)
                {
                    // If no display qualifies, these default DisplayInfo values are what the
                    // comparison after the loop sees.
                    DisplayInfo firstDisplay = new DisplayInfo();
                    DisplayInfo secondDisplay = new DisplayInfo();
                    bool foundFirstDisplay = false;
                    bool foundSecondDisplay = false;

                    SGraphicsAdapter sAdapter = easyTask.sAdapters[easyTask.currentSelectiveIndex] as SGraphicsAdapter;
                    DisplaysManagerInfo dmInfo = sAdapter.DisplaysManagerInfo;
                    ReadOnlyCollection<DisplayInfo> availableDisplays = dmInfo.GetAvailableDisplays();
                    
                    for (int i = 0; i < availableDisplays.Count; i++)
                    {
                        DisplayInfo tempDisplayInfo = availableDisplays[i];

                        // A display counts only if its status is set, it has an adapter (index not
                        // -1), and it sits on the primary or secondary controller.
                        if (tempDisplayInfo.DisplayStatus &&
                            -1 != tempDisplayInfo.AdapterIndex &&
                            (tempDisplayInfo.ControllerIndex == (int)ControllerIndex.Primary ||
                            tempDisplayInfo.ControllerIndex == (int)ControllerIndex.Secondary))
                        {
                            // The first qualifying display seeds the minimum. For example,
                            // displays at [0,1], [0,0] and [1,0] give [0,0] as first and, when
                            // tracked, [1,0] as second.
                            if (false == foundFirstDisplay)
                            {
                                firstDisplay = tempDisplayInfo;
                                foundFirstDisplay = true;
                            }
                            else
                            {
                                // Compared as an [adapter, controller] pair: the controller
                                // index decides only between displays of the same adapter.
                                if (((tempDisplayInfo.AdapterIndex <  firstDisplay.AdapterIndex) ||
                                    (tempDisplayInfo.AdapterIndex == firstDisplay.AdapterIndex &&
                                    tempDisplayInfo.ControllerIndex <  firstDisplay.ControllerIndex)))
                                {
                                    firstDisplay = tempDisplayInfo;
                                    foundFirstDisplay = true;
                                }
                            }

                            // The second display is tracked only when the adapter's requested
                            // mapping is not single-display; this checks the adapter's request,
                            // not the mode chosen above.
                            if (dmInfo.Mapping.Control.Requested.Manner != Mannerism.SingleDisplay)
                            {
                                if (false == foundSecondDisplay)
                                {
                                    secondDisplay = tempDisplayInfo;
                                    foundSecondDisplay = true;
                                }
                                else
                                {
                                    // Mirror of the first-display test with greater-than, so the
                                    // second display is the highest [adapter, controller] pair.
                                    if (((tempDisplayInfo.AdapterIndex >  secondDisplay.AdapterIndex) ||
                                        (tempDisplayInfo.AdapterIndex == secondDisplay.AdapterIndex &&
                                        tempDisplayInfo.ControllerIndex >  secondDisplay.ControllerIndex)))
                                    {
                                        secondDisplay = tempDisplayInfo;
                                        foundSecondDisplay = true;
                                    }
                                }
                            }
                        }
                    }

                    // Drops the local references before the change is considered.
                    dmInfo = null;
                    sAdapter = null;
                    
                    // The change runs when the user picked single-display mode and a second
                    // display was tracked, or when the lowest-ordered active display is not the
                    // display the user picked first, which needs remapping even in Max mode.
                    if ((easyTask.SelectedMode ==  Mannerism.SingleDisplay && foundSecondDisplay) ||
                        firstDisplay.DisplayIndex != easyTask.FirstSelectedDisplay.DisplayIndex)
                    {
                        // SetSingle returns true only when a request was issued or stored. Only
                        // then does the wizard form run this step's Run with RunCleanUp.
                        if (this.SetSingle(easyTask.currMode, easyTask, easyTask.FirstSelectedDisplay.DisplayIndex, firstDisplay, secondDisplay))
                        {
                            WZUI.IWZForm.Run(this.Run, this.RunCleanUp);
                        }
                    }
                }
            }
#endregion

            // Runs on every hide, in either direction and with or without an easy-setup task. The
            // static field keeps the destroyed form.
            form.Destroy();
        }
        #endregion

        #region Static Clean Up Methods
        /// <summary>
        /// Disposes the shared form and nulls the field, so the next ShowStep builds a new form and
        /// adds it to the panel again.
        /// </summary>
        internal static void Cleanup()
        {
          if (form != null)
          {
              form.Dispose();
              form = null;
          }
        }
        #endregion
        #region Class-specific methods: SetSingle()


        /// <summary>
        /// Returns true when a disable request, a clone-pair reassignment or a mapping write was
        /// issued. It returns false when the primary-adapter guard refuses or when an exception is
        /// logged.
        /// </summary>
        private bool SetSingle(Mannerism currMode_, DisplaysManagerTask iTask_, int firstSelectedDisplay_, DisplayInfo firstDisplay_, DisplayInfo secondDisplay_)
        {
            bool result = false;

            // Passed by reference to DisableDevices; nothing here reads its value afterwards.
            int testIndex = -1;
            IGraphicsCaste demCaste = iTask_.sGraphicsCaste.ICaste as IGraphicsCaste;

            // The lowest active display already matches the user's first pick, so only the device
            // behind the second display is disabled, addressed by its adapter, controller and
            // display indices.
            if (firstSelectedDisplay_ == firstDisplay_.DisplayIndex)
            {
                result = MappingsGeneration.DisableDevices(
                                                            iTask_.sAdapters,
                                                            iTask_.DMinfos,
                                                            demCaste,
                                                            secondDisplay_.AdapterIndex,
                                                            secondDisplay_.ControllerIndex,
                                                            secondDisplay_.DisplayIndex,
                                                            ref testIndex);
            }
            else
            {
                try
                {
                    //First option from pick
                    SGraphicsAdapter sAdapter = iTask_.sAdapters[iTask_.currentSelectiveIndex] as SGraphicsAdapter;
                    DisplaysManagerInfo dmInfo = sAdapter.DisplaysManagerInfo;

                    int indexFirstAdapter;
                    int indexSecondAdapter;

                    // Clone mode spreads the pair over two adapters, so one adapter is
                    // deactivated. Every other mode rewrites the current adapter's mapping in
                    // place.
                    switch (currMode_)
                    {
                        case Mannerism.DualDisplayClone:
                            // Adapter indices come from the controller-to-adapter list. If the
                            // caste reports the secondary controller's adapter as primary, the
                            // pair is swapped. For example, a list of [2,3] with GetPrimary
                            // returning 3 gives first=3 and second=2, so the adapter to be turned
                            // off is never the caste's primary.
                            indexFirstAdapter = sAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[(int)ControllerIndex.Primary];
                            indexSecondAdapter = sAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[(int)ControllerIndex.Secondary];
                            if (demCaste.GetPrimary() == sAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[(int)ControllerIndex.Secondary])
                            {
                                indexFirstAdapter = sAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[(int)ControllerIndex.Secondary];
                                indexSecondAdapter = sAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[(int)ControllerIndex.Primary];
                            }

                            sAdapter = iTask_.sAdapters[indexSecondAdapter] as SGraphicsAdapter;
                            dmInfo = sAdapter.DisplaysManagerInfo;


                            // The adapter about to be deactivated must not be requested as
                            // primary; in that case only an error is logged and the result stays
                            // false.
                            if (true == dmInfo.Primary.Control.Requested)
                            {
                                LogMessages.LogError("Primary adapter can not be turned off !");
                            }
                            else
                            {

                                List<DMInfo> dmInfos = new List<DMInfo>();
                                DMInfo localDMInfo = null;
                                // Copies the second adapter's requested state and marks it
                                // inactive. It is added to the request first.
                                localDMInfo = new DMInfo(
                                                                indexSecondAdapter,
                                                                sAdapter.OSAdapterIndex,
                                                                sAdapter.Present,
                                                                sAdapter.DisplaysManagerInfo.Active.Control.Requested,
                                                                sAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                                                                sAdapter.DisplaysManagerInfo.Mode.Control.Requested,
                                                                sAdapter.DisplaysManagerInfo.Mapping.Control.Requested,
                                                                sAdapter.DisplaysManagerInfo.Primary.Control.Requested);
                                localDMInfo.IsActive = false;
                                dmInfos.Add(localDMInfo);

                                localDMInfo = null;
                                sAdapter = iTask_.sAdapters[indexFirstAdapter] as SGraphicsAdapter;
                                dmInfo = sAdapter.DisplaysManagerInfo;

                                // The surviving adapter's entry puts the user's display on the
                                // primary controller, clears the secondary with -1, and switches
                                // the mapping to single-display.
                                localDMInfo = new DMInfo(
                                                                indexFirstAdapter,
                                                                sAdapter.OSAdapterIndex,
                                                                sAdapter.Present,
                                                                sAdapter.DisplaysManagerInfo.Active.Control.Requested,
                                                                sAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                                                                sAdapter.DisplaysManagerInfo.Mode.Control.Requested,
                                                                sAdapter.DisplaysManagerInfo.Mapping.Control.Requested,
                                                                sAdapter.DisplaysManagerInfo.Primary.Control.Requested);
                                this.SetDisplayIDList((int)ControllerIndex.Primary, firstSelectedDisplay_, ref localDMInfo);
                                this.SetDisplayIDList((int)ControllerIndex.Secondary, -1, ref localDMInfo);

                                localDMInfo.MapInfo.Manner = Mannerism.SingleDisplay;

                                dmInfos.Add(localDMInfo);

                                localDMInfo = null;

                                // Both entries go to the caste in a single multiple-assign
                                // request: deactivation first, then the remapped adapter.
                                demCaste.RequestDisplaysManagerMultipleAssign(dmInfos);
                                dmInfos = null;

                                result = true;
                            }
                            break;
                        default:
                            // Starts from a copy of the current adapter's requested mapping,
                            // applies the same primary, secondary and single-display edits, stores
                            // it back, and pushes the adapter through its own IAdapter.Put.
                            MapInfo currentMapInfo = new MapInfo(dmInfo.Mapping.Control.Requested);
                            this.SetDisplayIDList((int)ControllerIndex.Primary, firstSelectedDisplay_, ref currentMapInfo);
                            this.SetDisplayIDList((int)ControllerIndex.Secondary, -1, ref currentMapInfo);
                            currentMapInfo.Manner = Mannerism.SingleDisplay;
                            
                            dmInfo.Mapping.Control.Requested = currentMapInfo;
                            
                            sAdapter.IAdapter.Put(sAdapter);
                            result = true;
                            break;
                    }
                    
                    dmInfo = null;
                    sAdapter = null;
                }
                catch(Exception exception)
                {
                    // The result is set to true only after the request or Put call, so an
                    // exception before that point leaves it false.
                    LogMessages.Exception(exception);
                }
            }

            return result;
        }
        #endregion
    }
}
