/*
 * Shows the desktop rotation form in the task's plug-in panel as one wizard step. ShowStep puts
 * back the original next step, creates the static form and adds it to the panel on the first visit
 * only, then repopulates it. HideStep runs the pending apply when leaving the last step forward
 * with unapplied changes, then destroys the form. The static Cleanup disposes the form and clears
 * it.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard {
    #region Include(s)
    using System;

	using VELVIVEX.CLI.Component.Wizard.Shared;
	using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
	using VELVIVEX.LOG.Foundation;
    #endregion

    sealed internal class WZ_Step_DesktopRotation : DisplaysManagerStep {

        #region Attribute(s)
	    static WZ_DisplaysManagerFormDesktopRotation form = null;
        #endregion

        #region Operation(s) 
        internal WZ_Step_DesktopRotation(StringHolder stringHolder_, DisplaysManagerTask iTask_) :
            base(stringHolder_, iTask_, "DesktopRotation") {
        }

        internal void Initialize(Step backStep_, Step foreStep_) {
            Title_ = s.lblStrDesktopRotationStepTitle.Text;
            Description_ = new String[] { s.lblStrDesktopRotationStepDescription.Text };

            base.InitializeSteps(backStep_, foreStep_);
        }

        public sealed override void ShowStep(ITask iTask_) {
            try {

				
				if (originalNextStep != NextStep_) {
                    NextStep_ = originalNextStep;
					WZUI.IWZForm.UpdateStep();
				}
                
                // Unlike the desktop configuration step, later visits reuse this form and only
                // repopulate it. This step also never sets easyTask.CurrentStep.
                if (form == null) {
			        form = new WZ_DisplaysManagerFormDesktopRotation(s);
			        iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }
                
                // The second argument is true only when an easy-setup task is attached.
                form.Populate(iTask_,  null == easyTask ? false : true);
            
            }
            catch(Exception e) {
                LogMessages.Exception(e);
            }          
        } // End of void ShowStep 

        public sealed override void HideStep(ITask iTask_, Boolean movingForward_) {
            if ((movingForward_ == true) && (NextStep_ == null) && (WZUI.Runtime.UnApplied() == true ) ) {
                WZUI.IWZForm.Run(Run, RunCleanUp);
            }

            if (form != null) {
                // Destroy runs on every hide, but the field keeps its reference, so the next
                // ShowStep reuses the same object. Only Cleanup disposes it and sets it to null.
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
    } // End of class WZ_Step_DesktopRotation
} // End of namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
