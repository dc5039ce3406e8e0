namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard {
    #region Include(s)
    using System;

	using VELVIVEX.CLI.Caste.Graphics.Shared;
	using VELVIVEX.CLI.Component.Wizard.Shared;
	using VELVIVEX.CLI.Component.Wizard.Shared.Private;
	#endregion

    /// <summary>
    /// Stands in the outer wizard for a nested task, showing that task's steps one by one until it
    /// runs out, then passing back to the outer flow.
    /// </summary>
    sealed internal class WZ_Step_Bridge_VideoMode : Step {

        #region Attribute(s)
        private IStep stepForBridge;
        private IStep myPrevStep;
        private IStep myNextStep;
        private IStep lastStep;
        private ITask bridgeTask;
        private WZ_DisplaysManagerTaskE_EasySetup easyTask;
        #endregion

        #region Operation(s)
        internal WZ_Step_Bridge_VideoMode(ITask task_, WZ_DisplaysManagerTaskE_EasySetup easyTask_) :
            base("Bridge_VideoMode") {
                bridgeTask = task_;
                easyTask = easyTask_;
            }

        internal void Initialize(IStep backStep_, IStep foreStep_) {
            // Next points to the bridge itself, so the outer wizard keeps coming back here while
            // inner steps remain.
            base.InitializeSteps(backStep_, this);
            myPrevStep = backStep_;
            myNextStep = foreStep_;
            // Before it is first prepared, stepForBridge equals the previous step; PrepareStep
            // reads that as a fresh entry.
            stepForBridge = backStep_;
        }

        public sealed override void ShowStep(ITask iTask_) {
            // need to determine whether to start a new task or replace the current steps
            
            // if we aren't skipping
            if (easyTask.bMMVideoSettingRequested == true) {
                easyTask.CurrentStep = this;
                stepForBridge.ShowStep(bridgeTask);
            }
            else {
                // re-use the same task associated with the original step (as before we implemented skipping)
                stepForBridge.ShowStep(iTask_);
            }
        }

        public sealed override void HideStep(ITask iTask_, Boolean movingForward_) {
            // The inner step is always hidden with the nested task, even when it was shown under
            // the outer one.
            stepForBridge.HideStep(bridgeTask, movingForward_);
            if (movingForward_) {
                IStep nextStep = stepForBridge.NextStep;
                // When the inner task runs out going forward, remember its last step for re-entry
                // from behind and hand Next to the outer flow.
                if (null == nextStep ) {
                    lastStep = stepForBridge;
                    NextStep_ = myNextStep;
                    stepForBridge = null;
                    // Discontinue the task
                    bridgeTask.DiscontinueTask();
                    easyTask.BridgeTask = null;
                        }
                else {
                    stepForBridge = nextStep;
                        }
            }
            else {
                // Going back, Next points to the bridge again so forward movement re-enters it.
                NextStep_ = this;
                IStep previousStep = stepForBridge.PrevStep;
                if (null == previousStep ) {
                    PrevStep_ = myPrevStep;
                    // Leaving backwards past the first inner step resets stepForBridge to the
                    // previous step, so the next PrepareStep is a fresh entry.
                    stepForBridge = PrevStep_;
                    // Discontinue the task
                    bridgeTask.DiscontinueTask();
                    easyTask.BridgeTask = null;
                        }
                else {
                    stepForBridge = previousStep;
                        }
            }
        } // End of void HideStep (...)

        /// <summary>
        /// Decides which inner step to show next and copies its title, banner and description onto
        /// the bridge.
        /// </summary>
        public override void PrepareStep() {
            this.easyTask.UpdateRuntimeConnector();
            // Fresh entry from the previous step.
            if (stepForBridge == PrevStep_) {
                // if we are skipping, set the right previous
                if (!easyTask.bMMVideoSettingRequested) {
                    // Skipping: step3 is shown directly and Back goes to step2.
                    stepForBridge = easyTask.step3;
                    PrevStep_ = easyTask.step2;
                        }
                else {
                    easyTask.BridgeTask = bridgeTask;
                    bridgeTask.PrepareTask();
                    stepForBridge = bridgeTask.FirstStep;
                        }
                NextStep_ = this;
                    } // End of if (1)
            else {
                // Null means the inner task was finished going forward and is now re-entered going
                // Back, so it is prepared again and resumed at its last step.
                if (stepForBridge == null) {
                    easyTask.BridgeTask = bridgeTask;
                    bridgeTask.PrepareTask();
                    stepForBridge = lastStep;
                        }
                else {
                    // On the last inner step, Next is handed to the outer flow.
                    if (null == stepForBridge.NextStep ) {
                        NextStep_ = myNextStep;
                            }
                    // if we are skipping, set the right previous
                    PrevStep_ = this;
                        } // End of if (2.1), else
                    } // End of if (2)
            
            // The chosen step must be prepared before its title, banner and description are
            // copied.
            stepForBridge.PrepareStep();

            // Set the Title, Banner and Description to the Step the TAP is showing
            Banner_ = stepForBridge.Banner;
            Description_ = stepForBridge.Description;
            Title_ = stepForBridge.Title;
        } // End of void PrepareStep ()

        internal static void Cleanup() {

        } // End of void Cleanup ()
        #endregion
    } // End of class WZ_Step_Bridge_VideoMode

    /// <summary>
    /// Same bridge for the component-video sub-wizard, used only with a single first display of
    /// type CV.
    /// </summary>
    sealed internal class WZ_Step_Bridge_CVSettings : Step {
        
        #region Attribute(s)
        private IStep stepForBridge;
        private IStep myPrevStep;
        private IStep myNextStep;
        private IStep lastStep;
        private ITask bridgeTask;
        private WZ_DisplaysManagerTaskE_EasySetup easyTask;
        #endregion

        #region Operation(s)
        internal WZ_Step_Bridge_CVSettings(ITask task_, WZ_DisplaysManagerTaskE_EasySetup easyTask_) :
            base("Bridge_VideoMode") {
                bridgeTask = task_;
                easyTask = easyTask_;
            }

        internal void Initialize(IStep backStep_, IStep foreStep_) {
            base.InitializeSteps(backStep_, this);
            myPrevStep = backStep_;
            myNextStep = foreStep_;
            stepForBridge = backStep_;
        }

        public sealed override void ShowStep(ITask iTask_) {
            // need to determine whether to start a new task or replace the current steps

            // if we aren't skipping
            if ( (easyTask.UseSecondSelectedDisplay == false) && (DisplayType.CV == easyTask.CurrentFirstDisplayInfo.DisplayType) ) 
            {
                easyTask.CurrentStep = this;
                stepForBridge.ShowStep(bridgeTask);
            }
            else {
                // re-use the same task associated with the original step (as before we implemented skipping)
                stepForBridge.ShowStep(iTask_);
            }
        }

        public sealed override void HideStep(ITask iTask_, Boolean movingForward_) {
            stepForBridge.HideStep(bridgeTask, movingForward_);
            if (movingForward_) {
                IStep nextStep = stepForBridge.NextStep;
                if (null == nextStep ) {
                    lastStep = stepForBridge;
                    NextStep_ = myNextStep;
                    stepForBridge = null;
                    // Discontinue the task
                    bridgeTask.DiscontinueTask();
                    easyTask.BridgeTask = null;
                        }
                else {
                    stepForBridge = nextStep;
                        }
            }
            else {
                NextStep_ = this;
                IStep previousStep = stepForBridge.PrevStep;
                if (null == previousStep ) {
                    PrevStep_ = myPrevStep;
                    stepForBridge = PrevStep_;
                    // Discontinue the task
                    bridgeTask.DiscontinueTask();
                    easyTask.BridgeTask = null;
                        }
                else {
                    stepForBridge = previousStep;
                        }
            }
        } // End of void HideStep (...)

        public override void PrepareStep() {
            this.easyTask.UpdateRuntimeConnector();
            if (stepForBridge == PrevStep_) {
                // if we are skipping, set the right previous
                if ( (easyTask.UseSecondSelectedDisplay == true) || (DisplayType.CV != easyTask.CurrentFirstDisplayInfo.DisplayType) ) 
                {
                    // Skipping: step4 is shown directly and Back goes to step1.
                    stepForBridge = easyTask.step4;
                    PrevStep_ = easyTask.step1;
                        }
                else {
                    easyTask.BridgeTask = bridgeTask;
                    bridgeTask.PrepareTask();
                    stepForBridge = bridgeTask.FirstStep;
                        }
            NextStep_ = this;
                    } // End of if (1)
            else {
                if (stepForBridge == null) {
                    easyTask.BridgeTask = bridgeTask;
                    bridgeTask.PrepareTask();
                    stepForBridge = lastStep;
                        }
                else {
                    if (null == stepForBridge.NextStep ) {
                        NextStep_ = myNextStep;
                            }
                    // if we are skipping, set the right previous
                    PrevStep_ = this;
                        } // End of if (2.1), else
                    } // End of if (2)
            
            stepForBridge.PrepareStep();

            // Set the Title, Banner and Description to the Step the TAP is showing
            Banner_ = stepForBridge.Banner;
            Description_ = stepForBridge.Description;
            Title_ = stepForBridge.Title;
        } // End of void PrepareStep ()

        internal static void Cleanup() {

        } // End of void Cleanup ()
        #endregion
    } // End of class WZ_Step_Bridge_CVSettings

    /// <summary>
    /// Same bridge for the TV sub-wizard, used only with a single first display of type TV.
    /// </summary>
    sealed internal class WZ_Step_Bridge_TVContentViewing : Step {
        #region Attribute(s)
        private IStep stepForBridge;
        private IStep myPrevStep;
        private IStep myNextStep;
        private IStep lastStep;
        private ITask bridgeTask;
        private WZ_DisplaysManagerTaskE_EasySetup easyTask;
        #endregion

        #region Operation(s)
        internal WZ_Step_Bridge_TVContentViewing(ITask task_, WZ_DisplaysManagerTaskE_EasySetup easyTask_) :
            base("Bridge_VideoMode") {
                bridgeTask = task_;
                easyTask = easyTask_;
            }

        internal void Initialize(IStep backStep_, IStep foreStep_) {
            base.InitializeSteps(backStep_, this);
            myPrevStep = backStep_;
            myNextStep = foreStep_;
            stepForBridge = backStep_;
        }

        public sealed override void ShowStep(ITask iTask_) {
            // need to determine whether to start a new task or replace the current steps

            // if we aren't skipping
            if ( (easyTask.UseSecondSelectedDisplay == false) && (DisplayType.TV == easyTask.CurrentFirstDisplayInfo.DisplayType) ) 
            {
                easyTask.CurrentStep = this;
                stepForBridge.ShowStep(bridgeTask);
            }
            else {
                // re-use the same task associated with the original step (as before we implemented skipping)
                stepForBridge.ShowStep(iTask_);
            }
        }

        public sealed override void HideStep(ITask iTask_, Boolean movingForward_) {
            stepForBridge.HideStep(bridgeTask, movingForward_);
            if (movingForward_) {
                IStep nextStep = stepForBridge.NextStep;
                if (null == nextStep ) {
                    lastStep = stepForBridge;
                    NextStep_ = myNextStep;
                    stepForBridge = null;
                    // Discontinue the task
                    bridgeTask.DiscontinueTask();
                    easyTask.BridgeTask = null;
                        }
                else {
                    stepForBridge = nextStep;
                        }
            }
            else {
                NextStep_ = this;
                IStep previousStep = stepForBridge.PrevStep;
                if (null == previousStep ) {
                    PrevStep_ = myPrevStep;
                    stepForBridge = PrevStep_;
                    // Discontinue the task
                    bridgeTask.DiscontinueTask();
                    easyTask.BridgeTask = null;
                        }
                else {
                    stepForBridge = previousStep;
                        }
            }
        } // End of void HideStep (...)

        public override void PrepareStep() {
            this.easyTask.UpdateRuntimeConnector();
            if (stepForBridge == PrevStep_) {
                // if we are skipping, set the right previous
                if ( (easyTask.UseSecondSelectedDisplay == true) || (DisplayType.TV != easyTask.CurrentFirstDisplayInfo.DisplayType) ) 
                {
                    // Skipping: step3 is shown directly and Back goes to step1.
                    stepForBridge = easyTask.step3;
                    PrevStep_ = easyTask.step1;
                        }
                else {
                    easyTask.BridgeTask = bridgeTask;
                    bridgeTask.PrepareTask();
                    stepForBridge = bridgeTask.FirstStep;
                        }
            NextStep_ = this;
                    } // End of if (1)
            else {
                if (stepForBridge == null) {
                    easyTask.BridgeTask = bridgeTask;
                    bridgeTask.PrepareTask();
                    stepForBridge = lastStep;
                        }
                else {
                    if (null == stepForBridge.NextStep ) {
                        NextStep_ = myNextStep;
                            }
                    // if we are skipping, set the right previous
                    PrevStep_ = this;
                        } // End of if (2.1), else
                    } // End of if (2)
            
            stepForBridge.PrepareStep();

            // Set the Title, Banner and Description to the Step the TAP is showing
            Banner_ = stepForBridge.Banner;
            Description_ = stepForBridge.Description;
            Title_ = stepForBridge.Title;
        } // End of void PrepareStep ()

        internal static void Cleanup() {

        } // End of void Cleanup ()
        #endregion
    } // End of class WZ_Step_Bridge_TVContentViewing 
} // End of namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
