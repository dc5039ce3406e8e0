using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    /// <summary>
    /// Display-settings page whose back and next links are rewired on each show to follow the
    /// chosen display type and mode of the easy setup task.
    /// </summary>
    internal sealed class WZ_Step_DisplaySettings : DisplaysManagerStep
    {
        /// <summary>
        /// One form is shared by every instance and kept across visits; only Cleanup disposes it,
        /// HideStep just calls Destroy on it.
        /// </summary>
        static WZ_DisplaysManagerFormDisplaySettings form;

        internal WZ_Step_DisplaySettings( StringHolder stringHolder_,
                                          DisplaysManagerTask iTask_) : base( stringHolder_, iTask_, "DisplaySettings")
        {
        }

        internal void Initialize( Step backStep_, Step foreStep_)
        {
            Title_ = s.lblStrDisplaySettingsStepTitleDesktop.Text;
            Description_ = new string[] { s.lblStrDisplaySettingsStepDescriptionDesktop.Text};
            InitializeSteps(backStep_, foreStep_);
            // Remembered so ShowStep can restore the next link after a previous visit pointed it
            // elsewhere.
            originalNextStep = NextStep_;
        }

        public sealed override void ShowStep(ITask iTask_)
        {
            try
            {
                // Restore the next link first, so the easy setup branch below starts from the
                // value set in Initialize or on the last show.
                if (originalNextStep != NextStep_)
                {
                    NextStep_ = originalNextStep;
                    // The wizard form is told to redraw its navigation whenever a link changes.
                    WZUI.IWZForm.UpdateStep();
                }

                if (null == form)
                {
                    form = new WZ_DisplaysManagerFormDisplaySettings(s);

                    // The form is added to the plug-in panel only on creation, so the panel never
                    // holds it twice.
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                if (null != easyTask)
                {   // If this is the Easy Setup Wizard
                    easyTask.CurrentStep = this;

                    if (!easyTask.UseSecondSelectedDisplay)
                    {   // easy setup wizard mode 1
                        // Do not show the next step for display setting
                        NextStep_ = null;

                        // The back link is redirected only when one exists, so a page entered with
                        // no back link keeps none.
                        if (null != PrevStep_)
                            PrevStep_ = easyTask.step1; // Entry step 1: monitor selection

                        // Adjust entry step according to selected display type
                        if (DisplayType.CV == easyTask.FirstSelectedDisplay.DisplayType)
                        {
                            // For a CV display the display-type check wins over the monitor
                            // selection set just above.
                            PrevStep_ = easyTask.step6; // Entry step 6(r350 still) or 5(r500)
                        }
                        else if (DisplayType.TV == easyTask.FirstSelectedDisplay.DisplayType)
                        {
                            PrevStep_ = easyTask.step7; // Entry step 7(RS880/RS690/r350 still) or 6(r500)
                        }
                    }
                    else
                    {   // this path, easy setup wizard mode 2, 3, 4
                        // show the next panel if a PIP setting will be needed
                        if (Mannerism.PIP == easyTask.SelectedMode)
                        {
                            NextStep_ = easyTask.step4; // PC selection
                        }
                        else
                        {
                            NextStep_ = null;
                        }

                        // The video settings page is the back target only if it was requested and
                        // exists; otherwise the main setting page is used, again only when a back
                        // link exists.
                        if (easyTask.bMMVideoSettingRequested && null != easyTask.step5)
                        {
                            PrevStep_ = easyTask.step5; // MM Video Settings
                        }
                        else if (null != PrevStep_)
                        {
                            PrevStep_ = easyTask.step2; // Main Setting
                        }
                    }

                    // Stored so the reset at the top of the next show keeps this mode's links
                    // instead of the ones from Initialize.
                    originalNextStep = NextStep_;
                    WZUI.IWZForm.UpdateStep();
                }

                // The second argument is true only when running under the easy setup task.
                form.Populate(iTask_, (null != easyTask)?true:false);
            }
            catch (Exception ex_)
            {
                LogMessages.Exception(ex_);
            }
        }

        public sealed override void HideStep(ITask iTask_, bool movingForward_)
        {
            // Changes are applied only when moving forward and something is still unapplied.
            if (movingForward_ && WZUI.Runtime.UnApplied())
            {
                WZUI.IWZForm.Run(new WorkerThread(Run), new WorkerThread(RunCleanUp));
            }

            if (null != form)
            {
                form.Destroy();
            }
        }

        internal static void Cleanup()
        {
            if (null != form)
            {
                form.Dispose();
                form = null;
            }
        }
    }

    /// <summary>
    /// Runs the steps of an embedded task as if they were one step, walking stepForBridge through
    /// that task's chain and handing back to myNextStep after its last step.
    /// </summary>
    internal sealed class WZ_Step_Bridge_VideoMode : Step
    {
        IStep stepForBridge;
        IStep myPrevStep;
        IStep myNextStep;
        IStep lastStep;
        ITask bridgeTask;
        WZ_DisplaysManagerTaskE_EasySetup easyTask;

        internal WZ_Step_Bridge_VideoMode(ITask task_, WZ_DisplaysManagerTaskE_EasySetup easyTask_): base("Bridge_VideoMode")
        {
            bridgeTask = task_;
            easyTask = easyTask_;
        }

        internal void Initialize(IStep backStep_, IStep foreStep_)
        {
            // This step is its own next step, so each forward move comes back here to show the
            // next embedded step.
            InitializeSteps(backStep_, this);
            myPrevStep = backStep_;
            myNextStep = foreStep_;
            // The bridge starts out pointing at its back step; PrepareStep takes that match as a
            // first entry.
            stepForBridge = backStep_;
        }

        public sealed override void ShowStep(ITask iTask_)
        {
            // if this step is visited
            if (true == easyTask.bMMVideoSettingRequested)
            {
                easyTask.CurrentStep = this;

                // update the current task draw in the easy setup wizard
                stepForBridge.ShowStep(bridgeTask);
            }            
            else
            {
                stepForBridge.ShowStep(iTask_);
            }

            return;
        }

        public sealed override void HideStep(ITask iTask_, bool movingForward_)
        {
            // The current embedded step is hidden first, so it still sees the position it was
            // shown at.
            stepForBridge.HideStep(bridgeTask, movingForward_);

            #region Enumerate the Steps
            if (movingForward_)
            {
                IStep tempStep = stepForBridge.NextStep;

                // Past the last embedded step: stepForBridge is cleared so PrepareStep can tell a
                // return from behind, and lastStep is kept so that return can resume it.
                if (null == tempStep) // we are at the end of the step collection
                {
                    lastStep = stepForBridge;
                    NextStep_ = myNextStep;
                    stepForBridge = null;

                    bridgeTask.DiscontinueTask();
                    easyTask.BridgeTask = null;
                }
                else
                {
                    stepForBridge=tempStep;
                }
            }
            else
            {
                NextStep_ = this;  // always go forward to return to the first step of the embedded task
                IStep tempStep = stepForBridge.PrevStep;

                if (null == tempStep) // we are at the beginning of the embedded task
                {
                    PrevStep_ = myPrevStep;
                    // Going back past the first embedded step points the bridge at its own back
                    // step again, so the next PrepareStep handles a fresh entry.
                    stepForBridge = PrevStep_;

                    bridgeTask.DiscontinueTask();
                    easyTask.BridgeTask = null;
                }
                else
                {
                    stepForBridge = tempStep;
                }
            }
            #endregion
        }

        public override void PrepareStep()
        {
            #region Special Case
            // First entry from the back step.
            if (stepForBridge == PrevStep_)
            {
                // if this step is not visited
                if (false == easyTask.bMMVideoSettingRequested)
                {   //Since dislaying setting in easy setup wizard has only one step
                    // we need to skip this step(bridge)
                    stepForBridge = easyTask.step3; // return to mode selection
                    PrevStep_ = easyTask.step2;     // return to display settings panel
                }
                else
                {
                    // The embedded task is registered with the easy setup task and prepared before
                    // its first step is taken.
                    easyTask.BridgeTask = bridgeTask;
                    bridgeTask.PrepareTask();
                    stepForBridge = bridgeTask.FirstStep;
                }

                NextStep_ = this;
            }
            else if (stepForBridge == null) // if we have already pased the last step of the embedded task
            {
                // Coming back from the page after the embedded task: it is prepared again and its
                // last step resumed.
                easyTask.BridgeTask = bridgeTask;
                bridgeTask.PrepareTask();
                stepForBridge = lastStep;
            }
            else
            {
                // On the last embedded step the next link leaves the bridge; otherwise it stays on
                // this step.
                if (null == stepForBridge.NextStep)
                {
                    NextStep_ = myNextStep;
                }

                PrevStep_ = this;
            }
            #endregion
            // The bridge takes the banner, description and title of whichever step it now stands
            // for.
            stepForBridge.PrepareStep();
            Banner_ = stepForBridge.Banner;
            Description_ = stepForBridge.Description;
            Title_ = stepForBridge.Title;
        }

        internal static void Cleanup()
        {
        }
    }
    /// <summary>
    /// Same bridge pattern as the video mode bridge, for a TV content viewing task that only runs
    /// in mode 1 with a TV as the first display.
    /// </summary>
    internal sealed class WZ_Step_Bridge_TVContentViewing : Step
    {
        IStep stepForBridge;
        IStep myPrevStep;
        IStep myNextStep;
        IStep lastStep;
        ITask bridgeTask;
        WZ_DisplaysManagerTaskE_EasySetup easyTask;

        /// <summary>
        /// Shares the step name "Bridge_VideoMode" with the video mode bridge.
        /// </summary>
        internal WZ_Step_Bridge_TVContentViewing(ITask task_, WZ_DisplaysManagerTaskE_EasySetup easyTask_) : base("Bridge_VideoMode")
        {
            bridgeTask = task_;
            easyTask = easyTask_;
        }

        internal void Initialize(IStep backStep_, IStep foreStep_)
        {
            InitializeSteps(backStep_, this);
            myPrevStep = backStep_;
            myNextStep = foreStep_;
            stepForBridge = backStep_;
        }

        public sealed override void ShowStep(ITask iTask_)
        {
            // Only show the TV Content Viewing step for TV dispaly type
            // if this step is visited
            if ((false == easyTask.UseSecondSelectedDisplay) && (DisplayType.TV == easyTask.FirstSelectedDisplay.DisplayType))
            {
                easyTask.CurrentStep = this;

                // update the current task draw in the easy setup wizard
                stepForBridge.ShowStep(bridgeTask);
            }
            else
            {
                stepForBridge.ShowStep(iTask_);
            }

            return;
        }

        public sealed override void HideStep(ITask iTask_, bool movingForward_)
        {
            stepForBridge.HideStep(bridgeTask, movingForward_);

            #region Enumerate the Steps
            if (movingForward_)
            {
                IStep tempStep = stepForBridge.NextStep;

                if (null == tempStep) // we are at the end of the step collection
                {
                    lastStep = stepForBridge;
                    NextStep_ = myNextStep;
                    stepForBridge = null;

                    bridgeTask.DiscontinueTask();
                    easyTask.BridgeTask = null;
                }
                else
                {
                    stepForBridge = tempStep;
                }
            }
            else
            {
                NextStep_ = this;  // always go forward to return to the first step of the embedded task
                IStep tempStep = stepForBridge.PrevStep;

                if (null == tempStep) // we are at the beginning of the embedded task
                {
                    PrevStep_ = myPrevStep;
                    stepForBridge = PrevStep_;

                    bridgeTask.DiscontinueTask();
                    easyTask.BridgeTask = null;
                }
                else
                {
                    stepForBridge = tempStep;
                }
            }
            #endregion
        }

        public override void PrepareStep()
        {
            #region Special Case
            if (stepForBridge == PrevStep_)
            {
                // if this step is not visited
                if (easyTask.UseSecondSelectedDisplay || (DisplayType.TV != easyTask.FirstSelectedDisplay.DisplayType))
                {   //Since dislaying setting in easy setup wizard has only one step
                    // we need to skip this step(bridge)
                    stepForBridge = easyTask.step3; // return to mode selection
                    PrevStep_ = easyTask.step1;     // return to monitor selection
                }
                else
                {
                    easyTask.BridgeTask = bridgeTask;
                    bridgeTask.PrepareTask();
                    stepForBridge = bridgeTask.FirstStep;
                }

                NextStep_ = this;
            }
            else if (stepForBridge == null) // if we have already pased the last step of the embedded task
            {
                easyTask.BridgeTask = bridgeTask;
                bridgeTask.PrepareTask();
                stepForBridge = lastStep;
            }
            else
            {
                if (null == stepForBridge.NextStep)
                {
                    NextStep_ = myNextStep;
                }

                PrevStep_ = this;
            }
            #endregion

            stepForBridge.PrepareStep();
            Banner_ = stepForBridge.Banner;
            Description_ = stepForBridge.Description;
            Title_ = stepForBridge.Title;
        }

        internal static void Cleanup()
        {
        }
    }
}
