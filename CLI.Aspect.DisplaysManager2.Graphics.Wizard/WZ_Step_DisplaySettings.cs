/*
 * Shows the display settings form as one wizard step and, in easy setup, rewires the step's
 * neighbours. ShowStep rebuilds the form on each visit. It then picks the Next and Back targets
 * from whether a second display is used, the first display's type, the desktop manner and the
 * video-settings flag, and saves the result as originalNextStep. On a forward HideStep, each of
 * the two selected displays' adapters whose requested mode differs from its current mode is put.
 * Then any unapplied changes are run and the form is destroyed.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard {
    #region Include(s)
    using System;
    using System.Windows.Forms;

    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;
    #endregion begin code

    sealed internal class WZ_Step_DisplaySettings : DisplaysManagerStep {
        #region Attributes(s)
        static WZ_DisplaysManagerFormDisplaySettings form = null;
        #endregion

        #region Operation(s) 
        internal WZ_Step_DisplaySettings(StringHolder stringHolder_, DisplaysManagerTask iTask_) :
            base(stringHolder_, iTask_, "DisplaySettings") {
        }

        internal void Initialize(Step backStep_, Step foreStep_) {
            Title_ = s.lblStrDisplaySettingsStepTitleDesktop.Text;
            Description_ = new String[] { s.lblStrDisplaySettingsStepDescriptionDesktop.Text };

            base.InitializeSteps(backStep_, foreStep_);
            // Records the next step set by InitializeSteps, so ShowStep has a value to compare and
            // restore before it recomputes.
            originalNextStep = NextStep_; 
        }

        public sealed override void ShowStep(ITask iTask_) {
            try {
                if (originalNextStep != NextStep_) {
                    NextStep_ = originalNextStep;
					WZUI.IWZForm.UpdateStep();
				}

                if (form != null) {
                    form.Dispose();
                    form = null;
                }
                // A fresh form is built on each visit, after any earlier one has been disposed.
                form = new WZ_DisplaysManagerFormDisplaySettings(s);
                
                iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                
                if (easyTask != null)   { 
                    easyTask.CurrentStep = this;
                    // Set skip normal steps to hasn't been required
                    if (easyTask.UseSecondSelectedDisplay == false) {
                        // With a single display this becomes the last step. Back goes to step1
                        // only if a previous step exists, and a CV or TV display then overrides it
                        // with step6 or step7. For example, a CV display with a previous step gets
                        // step1 and then step6, which stands.
                        NextStep_ = null;
                        if (PrevStep_ != null)
                            PrevStep_ = easyTask.step1;

                        if (DisplayType.CV == easyTask.CurrentFirstDisplayInfo.DisplayType)
                            PrevStep_ = easyTask.step6;
                        else if (DisplayType.TV == easyTask.CurrentFirstDisplayInfo.DisplayType)
                            PrevStep_ = easyTask.step7;
                    }
                    else {
                        // With two displays, an extended desktop continues to step4, and any other
                        // manner ends the wizard here.
                        if (Mannerism.ExtendedDesktop == easyTask.CurrentManner_) {
                            NextStep_ = easyTask.step4;
                        }
                        else
                            NextStep_ = null;

                        // Back goes to step5 when video settings were requested and step5 exists.
                        // Otherwise it goes to step2, but only if a previous step is already set.
                        if ((easyTask.bMMVideoSettingRequested == true) && (easyTask.step5 != null)) {
                            PrevStep_ = easyTask.step5;
                        }
                        else if (PrevStep_ != null) {
                            PrevStep_ = easyTask.step2;
                        }
                    }

                    // Saved so that a later visit restores this computed next step rather than the
                    // one from Initialize.
                    originalNextStep = NextStep_; 
					WZUI.IWZForm.UpdateStep();
				}
                
                form.Populate(iTask_, null == easyTask ? false : true);
            
            }
            catch(Exception e) {
                LogMessages.Exception(e);
            }          
        }

        public sealed override void HideStep(ITask iTask_, Boolean movingForward_) {
            if (movingForward_) {
                 
                // iTask_ must be a DisplaysManagerTask with both display infos set, because the
                // cast result and the adapter lookups are used directly.
                DisplaysManagerTask task = iTask_ as DisplaysManagerTask;
                int firstAdapterIndex = task.CurrentFirstDisplayInfo.AdapterIndex;
                int secondAdapterIndex = task.CurrentSecondDisplayInfo.AdapterIndex;

                SGraphicsAdapter iSGA = task.sAdapters[firstAdapterIndex] as SGraphicsAdapter;

                DisplaysManagerInfo iDMInfo_  = iSGA.DisplaysManagerInfo;
                
                // We need to commit the changes to the first selected adapter
                // in case any changes were made
                ModeInfo modeInfo = iDMInfo_.Mode.Control.Requested;
                
                // The adapter is put only when the requested mode differs from the current one, so
                // an unchanged first adapter is not rewritten.
                if (!modeInfo.Equals(iDMInfo_.Mode.Control.Current)) {
                    iSGA.IAdapter.Put(iSGA);
                    } // End of Step 1 -> if 

                // Commit the changes on the second display
                // we need to switch the current adapter
                iSGA = task.sAdapters[secondAdapterIndex] as SGraphicsAdapter;
                
                iDMInfo_  = iSGA.DisplaysManagerInfo;

                // Same check for the second display's adapter. If both displays share one adapter
                // index, that adapter is examined twice.
                if (!(iDMInfo_.Mode.Control.Requested.Equals(iDMInfo_.Mode.Control.Current))) {
                    iSGA.IAdapter.Put(iSGA);
                }
            }

            // Unlike the other steps, this Run is not limited to the last step: any forward move
            // with unapplied changes triggers it, after the puts above.
            if ((movingForward_ == true) && (WZUI.Runtime.UnApplied() == true ) ) {
                WZUI.IWZForm.Run(Run, RunCleanUp);
            }

            if (form != null) {
                form.Destroy();
                }
        } // End of void HideStep (...)

        internal static void Cleanup() {
            // Disposes the shared static form and clears the field, so the next ShowStep starts
            // from null.
            if (form != null) {
                form.Dispose();
                form = null;
                }
        } // End of void Cleanup ()
        #endregion
    } // End of class WZ_Step_DisplaySettings
} // End of namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
