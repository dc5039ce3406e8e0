namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared.Private;

    /// <summary>
    /// Stands in for the steps of bridgeTask. Show, hide and prepare go to stepForBridge, and its
    /// banner, description and title are copied onto this step.
    /// </summary>
    internal sealed class WZ_Step_Bridge_CVSettings : Step
    {
        private IStep stepForBridge;
        private IStep myPrevStep;
        private IStep myNextStep;
        private IStep lastStep;
        private ITask bridgeTask;
        private WZ_DisplaysManagerTaskE_EasySetup easyTask;

        internal WZ_Step_Bridge_CVSettings(ITask task_, WZ_DisplaysManagerTaskE_EasySetup easyTask_) : base("Bridge_VideoMode")
        {
            bridgeTask = task_;
            easyTask = easyTask_;
        }

        internal void Initialize(IStep backStep_, IStep foreStep_)
        {
            // The next step is this step, so Next returns here while bridged steps remain.
            InitializeSteps(backStep_, this);
            myPrevStep = backStep_;
            myNextStep = foreStep_;
            // Starting equal to the back step marks the bridge as not yet entered. PrepareStep
            // checks for that.
            stepForBridge = backStep_;
        }

        #region Public Procedures
        public sealed override void ShowStep(ITask iTask_)
        {
            // This step is only valid if CV is selected and are also first in the enabled sequence
            if (!easyTask.UseSecondSelectedDisplay && DisplayType.CV == easyTask.FirstSelectedDisplay.DisplayType)
            {
                // Update our step to ourselves
                easyTask.CurrentStep = this;

                // Show the previous step in the bridge
                stepForBridge.ShowStep(bridgeTask);
                return;
            }

            // Nothing was selected, just a completely pass through
            stepForBridge.ShowStep(iTask_);
        }

        public sealed override void HideStep(ITask iTask_, bool movingForward_)
        {
            // Go to the bridge hide
            stepForBridge.HideStep(bridgeTask, movingForward_);

            // Undo what we did in show and reestablish the correct sequence
            if (movingForward_)
            {
                // More bridge steps remain
                IStep step = stepForBridge.NextStep;
                // Move along the bridged sequence. NextStep_ stays this step, so the wizard comes
                // back here.
                if (null != step)
                {
                    stepForBridge = step;
                    return;
                }

                // This was the last step and no intermediate step is needed - restore the current and proceed
                lastStep = stepForBridge;
                // Finished: hand over to the real next step. A null stepForBridge tells
                // PrepareStep to resume at lastStep if the user comes back.
                NextStep_ = myNextStep;
                stepForBridge = null;
                bridgeTask.DiscontinueTask();
                easyTask.BridgeTask = null;
            }
            else
            {
                // Set the next back to the bypass in the sequence
                NextStep_ = this;

                // More bridge steps remain
                IStep step = stepForBridge.PrevStep;
                // Step back within the bridged sequence.
                if (null != step)
                {
                    stepForBridge = step;
                    return;
                }

                // This is the first step, restore the current and go back - we go backwards we always clean up
                PrevStep_ = myPrevStep;
                // Matching PrevStep_ puts PrepareStep back into its first-entry branch.
                stepForBridge = PrevStep_;
                bridgeTask.DiscontinueTask();
                easyTask.BridgeTask = null;
            }
        }

        /// <summary>
        /// Three states: stepForBridge equal to PrevStep_ means first entry, null means the bridge
        /// finished earlier, anything else means mid-sequence.
        /// </summary>
        public override void PrepareStep()
        {
            // We must account for erasing all display configurations from this step onward
            if (stepForBridge == PrevStep_)
            {
                if (easyTask.UseSecondSelectedDisplay || DisplayType.CV != easyTask.FirstSelectedDisplay.DisplayType)
                {
                    // No component video first display: skip the bridge, showing step4 here with
                    // step1 as its back step.
                    stepForBridge = easyTask.step4;
                    PrevStep_ = easyTask.step1;
                }
                else
                {
                    easyTask.BridgeTask = bridgeTask;
                    // Start the bridged task and begin at its first step.
                    bridgeTask.PrepareTask();
                    stepForBridge = bridgeTask.FirstStep;
                }

                // By definition we are bridged since we skipped CV
                NextStep_ = this;
            }
            else if (null == stepForBridge)
            {
                easyTask.BridgeTask = bridgeTask;
                bridgeTask.PrepareTask();
                // Restart the bridged task and resume at the step where it ended.
                stepForBridge = lastStep;
            }
            else
            {
                // If we are at the end reset status to the desired next
                if (null == stepForBridge.NextStep)
                {
                    // The last bridged step: Next now leaves the bridge.
                    NextStep_ = myNextStep;
                }

                // Mid-sequence, Back stays inside the bridge.
                PrevStep_ = this;
            }

            // Prepare the bridged step before copying its texts onto this step.
            stepForBridge.PrepareStep();

            // Copy the step descriptions
            Banner_ = stepForBridge.Banner;
            Description_ = stepForBridge.Description;
            Title_ = stepForBridge.Title;
        }

        internal static void Cleanup()
        {}

        #endregion
    }
} // End of Namespace
