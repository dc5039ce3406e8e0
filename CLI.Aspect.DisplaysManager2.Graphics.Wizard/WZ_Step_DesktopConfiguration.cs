/*
 * Shows the desktop configuration form in the task's plug-in panel as one wizard step. ShowStep
 * puts back the original next step, disposes any earlier form and builds a fresh one on every
 * visit. When an easy-setup task is attached, it also registers itself as that task's current
 * step, then populates the form. HideStep runs the pending apply when leaving the last step
 * forward with unapplied changes, then destroys the form. The static Cleanup disposes and clears
 * the one shared form.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard {
    #region Include(s)
    using System;
	using VELVIVEX.CLI.Component.Wizard.Shared;
	using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
	using VELVIVEX.LOG.Foundation;

    #endregion
    sealed internal class WZ_Step_DesktopConfiguration : DisplaysManagerStep {
        #region Attribute(s)
        /// <summary>
        /// The form is static, so all instances share it and Cleanup can release it without an
        /// instance.
        /// </summary>
        static WZ_DisplaysManagerFormDesktopConfiguration form = null;
        #endregion

        #region Operation(s) 
        internal WZ_Step_DesktopConfiguration(StringHolder stringHolder_, DisplaysManagerTask iTask_) :
            base(stringHolder_, iTask_, "DesktopConfiguration") {
        }

        internal void Initialize(Step backStep_, Step foreStep_) {
            Title_ = s.lblStrDesktopConfigurationStepTitle.Text;
            Description_ = new String[] { s.lblStrDesktopConfigurationStepDescription.Text };

            base.InitializeSteps(backStep_, foreStep_);
        }

        public sealed override void ShowStep(ITask iTask_) {
            try {
                // If NextStep_ has drifted from originalNextStep, it is put back and the wizard
                // form is told to refresh the step.
                if (originalNextStep != NextStep_) {
                    NextStep_ = originalNextStep;
					WZUI.IWZForm.UpdateStep();
				}
                if (form != null) {
                    form.Dispose();
                    form = null;
                }
                form = new WZ_DisplaysManagerFormDesktopConfiguration(s);
            
                iTask_.IWZAspect.PlugInPanel.Controls.Add(form);

                if (easyTask != null) {
                    easyTask.CurrentStep = this;
                }

                // The second argument is true only when an easy-setup task is attached.
                form.Populate(iTask_, null == easyTask ? false : true);
            }
            catch(Exception e) {
                // Exceptions are logged and swallowed, so a failure can leave the panel without a
                // form or with a partly populated one.
                LogMessages.Exception(e);
            }          
        } // End of void ShowStep 

        public sealed override void HideStep(ITask iTask_, Boolean movingForward_) {
            // Run fires only on the last step (NextStep_ null), only when moving forward, and only
            // when the runtime reports unapplied changes.
            if ((movingForward_ == true) && (NextStep_ == null ) && (WZUI.Runtime.UnApplied() == true ) ) {
                WZUI.IWZForm.Run(Run, RunCleanUp);
            }

            if (form != null) {
                form.Destroy();
            }
        } // End of void HideStep

        internal static void Cleanup() {
            if (form != null) {
                form.Dispose();
                form = null;
            }
        } // End of void Cleanup 
        #endregion
    } // End of class WZ_Step_DesktopConfiguration
} // End of namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
