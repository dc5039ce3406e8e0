/*
 * A wizard step where the user picks how a second display joins the first: Clone, Eyefinity
 * (extend) or Single. ShowStep rebuilds a static shared form each time. It first restores
 * NextStep_ from originalNextStep, because the base Run points NextStep_ back at this step after a
 * revert. When moving forward, HideStep turns the requested manner and second display into calls
 * on the display context. In easy setup it then routes to step5 or step3. Finally it runs the
 * blocking apply with its keep-or-revert prompt when unapplied changes exist, and destroys the
 * form.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using VELVIVEX.CLI.Foundation;

    using VELVIVEX.LOG.Foundation;

    // [skip details: Internal type without any public componenet]
    internal sealed class WZ_Step_DesktopModeSelection : DisplaysManagerStep
    {
        /// <summary>
        /// The form is static, so one form is shared by every instance. Each ShowStep and Cleanup
        /// disposes the previous form before replacing or clearing it.
        /// </summary>
        internal static WZ_DisplaysManagerFormDesktopModeSelection form;

        internal WZ_Step_DesktopModeSelection(StringHolder stringHolder_, DisplaysManagerTask iTask_) : base(stringHolder_, iTask_, "DesktopModeSelection")
        {
        }

        internal void Initialize(Step backStep_, Step foreStep_)
        {
            Title_ = s.lblStrDesktopModeSelectionStepTitle.Text;
            Description_ = new String[] { s.lblStrDesktopModeSelectionStepDescription.Text };
            InitializeSteps(backStep_, foreStep_);
            // This records the forward step set by InitializeSteps. ShowStep compares against it
            // to undo the redirect that Run makes after a revert.
            originalNextStep = NextStep_;
        }

        //Important
        public sealed override void ShowStep(ITask iTask_)
        {
            try
            {
                //important for iEasy.easyTask.step5
                if (originalNextStep != NextStep_)
                {
                    // After a revert, Run has set NextStep_ to this step. Restoring the planned
                    // step here puts forward navigation back on its route, and UpdateStep
                    // refreshes the wizard to match.
                    NextStep_ = originalNextStep;
                    WZUI.IWZForm.UpdateStep();
                }

                if (form != null)
                {
                    // The old form is disposed, so each show builds a fresh form that reflects the
                    // current display state.
                    form.Dispose();
                    form = null;
                }

                form = new WZ_DisplaysManagerFormDesktopModeSelection(s);

                iTask_.IWZAspect.PlugInPanel.Controls.Add(form);    //Mandatory Important
                if (easyTask != null)
                    easyTask.CurrentStep = this;

                // The second argument is true only when the step belongs to the easy setup task.
                form.Populate(iTask_, (null == easyTask) ? false : true);

            }
            catch (Exception unknown)
            {
                LogMessages.Exception(unknown);
            }
        }

        public sealed override void HideStep(ITask iTask_, Boolean movingForward_)
        {
            if (movingForward_)
            {
                DisplaysManagerTask task = iTask_ as DisplaysManagerTask;
                // The enabled displays are read before any change is made. Below, they decide
                // whether the current second display must be disabled before the new arrangement
                // is requested.
                ReadOnlyCollection<DisplayInfo> enabledDisplays = task.IDisplayManagerCCAAContext_.GetEnabledDisplays();

                // Without a second display in use, the current second display becomes the
                // requested one, when one has been requested.
                if (task.UseSecondSelectedDisplay == false &&
                    !task.RequestedSecondDisplayInfo.Equals(task.UnInitializedDisplayInfo))
                {
                    task.CurrentSecondDisplayInfo = task.RequestedSecondDisplayInfo;
                }

                // If no second display was ever requested, the current one is used, so the switch
                // below always works on an initialized display.
                if (task.RequestedSecondDisplayInfo.Equals(task.UnInitializedDisplayInfo))
                {
                    task.RequestedSecondDisplayInfo = task.CurrentSecondDisplayInfo;
                }

                if (null == easyTask) //What ever the User selects, don't update.
                {
                    task.RequestedSecondDisplayInfo = task.CurrentSecondDisplayInfo;
                }


                // Manners other than Clone, Eyefinity and Single make no context call here.
                switch (task.RequestedManner_)
                {
                    case Mannerism.Clone:
                        {
                            // If the current second display is enabled and neither the display nor
                            // the manner changes, nothing is sent. Otherwise the current second
                            // display is disabled first. For example, going from Eyefinity with
                            // display B to Clone with B differs in manner, so B is disabled and
                            // then cloned onto the adapter of the first display.
                            if (enabledDisplays.Contains(task.CurrentSecondDisplayInfo))
                            {
                                if (true == task.RequestedSecondDisplayInfo.Equals(task.CurrentSecondDisplayInfo) &&
                                    true == task.RequestedManner_.Equals(task.CurrentManner_))
                                {
                                    //just eyecandy nothing to do
                                }
                                else
                                {
                                    task.IDisplayManagerCCAAContext_.DisableDisplay(task.CurrentSecondDisplayInfo);
                                    task.IDisplayManagerCCAAContext_.AvailableAdapterClone(task.IDisplayManagerCCAAContext_.GetAdapter(task.CurrentFirstDisplayInfo), task.RequestedSecondDisplayInfo);
                                }
                            }
                            else
                            {
                                task.IDisplayManagerCCAAContext_.AvailableAdapterClone(task.IDisplayManagerCCAAContext_.GetAdapter(task.CurrentFirstDisplayInfo), task.RequestedSecondDisplayInfo);
                            }
                        }
                        break;

                    case Mannerism.Eyefinity:
                        {
                            // This follows the Clone case, but Extend places the requested second
                            // display as an extended desktop.
                            if (enabledDisplays.Contains(task.CurrentSecondDisplayInfo))
                            {
                                if (true == task.RequestedSecondDisplayInfo.Equals(task.CurrentSecondDisplayInfo) &&
                                    true == task.RequestedManner_.Equals(task.CurrentManner_))
                                {
                                    //just eyecandy nothing to do
                                }
                                else
                                {
                                    task.IDisplayManagerCCAAContext_.DisableDisplay(task.CurrentSecondDisplayInfo);
                                    task.IDisplayManagerCCAAContext_.Extend(task.RequestedSecondDisplayInfo);
                                }
                            }
                            else
                            {
                                task.IDisplayManagerCCAAContext_.Extend(task.RequestedSecondDisplayInfo);
                            }
                        }
                        break;

                    case Mannerism.Single:
                        {
                            // Single disables the current second display whether or not it is
                            // currently enabled.
                            task.IDisplayManagerCCAAContext_.DisableDisplay(task.CurrentSecondDisplayInfo);
                        }
                        break;
                }
            }

            if (null != easyTask)
            {
                // In easy setup, step5 follows only when MM video settings were requested and that
                // step exists; otherwise step3 follows. originalNextStep is updated too, so the
                // next ShowStep does not undo this routing.
                if(easyTask.bMMVideoSettingRequested && easyTask.step5 != null)
                {
                    NextStep_ = easyTask.step5;
                }
                else
                {
                    NextStep_ = easyTask.step3;
                }

                originalNextStep = NextStep_;
                WZUI.IWZForm.UpdateStep();  

            }
            
            // Run blocks until the apply finishes and the user chooses to keep or revert.
            // RunCleanUp releases those waits if the application shuts down meanwhile.
            if (movingForward_ && WZUI.Runtime.UnApplied())
            {
                WZUI.IWZForm.Run(this.Run, this.RunCleanUp);
            }

            if (form != null)
                form.Destroy();
        }

        /// <summary>
        /// This disposes and clears the shared static form, so a later ShowStep starts from no
        /// form.
        /// </summary>
        internal static void Cleanup()
        {
            if (form != null)
            {
                form.Dispose();
                form = null;
            }
        }
    }


}
