namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
    using System;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using WZUI = VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
    using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;

    #region DeviceCV2Step

    internal abstract class DeviceCV2Step : Step, IObserveComponentUpdated
    {
        internal StringHolder Labels;
        internal bool revertNeeded;
        internal IStep originalNextStep;
        private bool firstCallDone;
        private bool secondCallDone;
        private IComponent runtime = CUI.Runtime;

        internal DeviceCV2Step(StringHolder stringHolder_, string name_)
            : base(name_)
        {
            Labels = stringHolder_;
        }

        /// <summary>
        /// Applies pending changes and pumps messages until the component reports back, then
        /// decides whether to keep or roll back. It ends by setting NextStep_: this step again on
        /// rollback, originalNextStep otherwise.
        /// </summary>
        internal void Run()
        {
            NotifyComponent nc = null;

            try
            {
                // The observer only counts notifications, so it takes them on the Runtime's thread: switched
                // through the dialog, they failed once it was closed (its window is gone) and the Runtime
                // dropped the observer while the rollback waited for it.
                Revert_DisplaysManager qf = new Revert_DisplaysManager(15);
                nc = new NotifyComponent(new ComponentUpdated(this).NotifyComponentUpdated);

                // Both flags are reset on every run, so the call counting in
                // NotifyeeComponentUpdated starts fresh for each Apply.
                firstCallDone = false;
                secondCallDone = false;
                // HideStep's preset, read before Apply: the Apply's third and later notifications clear revertNeeded.
                bool askToKeep = this.revertNeeded;
                // Subscribe before Apply so no notification raised by Apply is missed.
                this.runtime.ComponentUpdated += nc;
                this.runtime.Apply();
                // Ends on the second ComponentUpdated notification or when RunCleanUp is called.
                // DoEvents keeps the UI pumping so those callbacks can arrive.
                while (!secondCallDone)
                {
                    Application.DoEvents();
                }

                IGraphicsCaste cs = this.runtime.GetSCaste(SGraphicsCaste.CasteName).ICaste as IGraphicsCaste;
                // revertNeeded is preset by HideStep: false for the formats step, so no keep
                // prompt appears there, and true for the other steps.
                if (askToKeep)
                {
                    // When no restore point is available there is nothing to roll back to, so the
                    // changes are kept without asking.
                    if ((cs != null) && cs.IsRestoreAvailable())
                    {
                        DialogResult answer = qf.ShowDialog();
                        // Answering No to the keep prompt is the only answer that triggers a
                        // rollback.
                        this.revertNeeded = answer == DialogResult.No;
                        qf = null;
                    }
                    else
                    {
                        this.revertNeeded = false;
                    }
                }

                if (this.revertNeeded)
                {
                    // Revert is followed by a full Apply so the restored settings take effect on
                    // the hardware.
                    this.runtime.Revert();
                    this.runtime.Apply(global::VELVIVEX.CLI.Foundation.ApplyType.NotRestorable);
                    // Cleared by a third or later notification in NotifyeeComponentUpdated, which
                    // signals that the rollback Apply has completed.
                    while (this.revertNeeded)
                    {
                        Application.DoEvents();
                    }

                    // Failed - go back to this step.
                    base.NextStep_ = this;
                }
                else
                {
                    cs.Keep();

                    // Succeeded - go to next step in sequence.
                    base.NextStep_ = this.originalNextStep;
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.Services.Exception(ex);
            }
            finally
            {
                try
                {
                    // Removing a handler that was never added does not throw for a standard event,
                    // so the catch only covers a failing runtime.
                    this.runtime.ComponentUpdated -= nc;
                }
                catch
                {
                    // Do nothing as we were not in Apply
                }

                // Refreshes the wizard so it picks up the NextStep_ chosen above.
                WZUI.IWZForm.UpdateStep();
            }
        }

        /// <summary>
        /// Releases the Apply wait loop and the rollback wait in Run.
        /// </summary>
        internal void RunCleanUp()
        {
            this.secondCallDone = true;
            firstCallDone = true;
            this.revertNeeded = false;
        }

        /// <summary>
        /// Notifications are counted. The first is ignored, the second ends the Apply wait, and any
        /// later one clears revertNeeded to end the rollback wait.
        /// </summary>
        public void NotifyeeComponentUpdated(SComponent sComponent_)
        {
            // Called during the revert (but only 2nd time)

            if (!this.firstCallDone)
            {
                this.firstCallDone = true;   // Don't respond to the first call to us notifying the parent we are done.
                return;
            }

            if (!this.secondCallDone)
            {
                this.secondCallDone = true;  // Called earlier than expected - break out of wait loop in this.Run.
                return;
            }

            if (this.revertNeeded)
            {
                this.revertNeeded = false;
            }
        }
    }
    #endregion

    #region DeviceCV2Step_Formats
    /// <summary>
    /// First step. Its changes are applied without a keep prompt because HideStep clears
    /// revertNeeded.
    /// </summary>
    internal sealed class WZ_Step_Formats : DeviceCV2Step
    {
        // Form to display
        private static WZ_DeviceCV2FormFormats form;

        internal WZ_Step_Formats(StringHolder stringHolder_)
            : base(stringHolder_, "CV Formats")
        {
        }

        internal void Initialize(Step backStep_, Step foreStep_)
        {
            // Title and description default to the NA texts until ShowStep reads the connection
            // type.
            Title_ = Labels.lblStrFormatsStepTitleNA.Text;
            Description_ = new string[] { Labels.lblStrFormatsStepDescriptionNA.Text };

            // Doesn't get called in ctor because of timing gap.
            base.InitializeSteps(backStep_, foreStep_);

            // This works around the hack used to reset the next pointer for the optional restrictive mode step.
            originalNextStep = NextStep_;
        }

        #region WiZard Navigation
        /// <summary>
        /// WiZard is telling us it is about to show this step to the user, so  
        /// we initialize any controls and properties associated with this step
        /// to reflect the user's current selections.
        /// </summary>
        /// <param name="iTask_"></param>
        public sealed override void ShowStep(global::VELVIVEX.CLI.Component.Wizard.Shared.ITask iTask_)
        {
            try
            {
                // This is to allow the Wizard to skip this step.
                if (originalNextStep != NextStep_)
                {
                    NextStep_ = originalNextStep;
                    WZUI.IWZForm.UpdateStep();
                }

                // Create the WiZard form if it doesn't already exist.
                if (null == form)
                {
                    // The form is static, so it is shared by every instance of this step and added
                    // to the panel only once. Cleanup disposes it so the next ShowStep builds a
                    // new one.
                    form = new WZ_DeviceCV2FormFormats(Labels);
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                SDeviceCV2 sd = (SDeviceCV2)iTask_.IWZAspect.SAspect;

                // Connection types not listed here keep whatever title and description were set
                // before.
                switch (sd.Connection_Type.DongleType)
                {
                    case ConnectType.ct_DVI_WITH_NA:
                    case ConnectType.ct_HDMI_WITH_NA:
                        Title_ = Labels.lblStrFormatsStepTitleNA.Text;
                        Description_ = new string[] { Labels.lblStrFormatsStepDescriptionNA.Text };
                        break;

                    case ConnectType.ct_DVI_WITH_JP:
                    case ConnectType.ct_HDMI_WITH_JP:
                        Title_ = Labels.lblStrFormatsStepTitleJP.Text;
                        Description_ = new string[] { Labels.lblStrFormatsStepDescriptionJP.Text };
                        break;
                }

                // Case-sensitive exact match on the task name marks the EasyTask flow, which
                // tracks its current step and changes navigation.
                bool isCC = String.Compare(((NamedO)iTask_).CoreName, "CV Settings EasyTask", false, global::System.Globalization.CultureInfo.InvariantCulture) == 0;
                if (isCC)
                {
                    ((WZ_DeviceCV2TaskE_CVSettings)iTask_).currentStep = this;
                }

                form.Populate(iTask_.IWZAspect, isCC);
            }
            catch (Exception exception)
            {
                LOG.Foundation.Services.Exception(exception);
            }
        }

        public sealed override void HideStep(global::VELVIVEX.CLI.Component.Wizard.Shared.ITask iTask_, bool movingForward_)
        {
            // The apply-and-confirm sequence runs only when moving forward with unapplied changes.
            // Going back leaves pending changes untouched.
            if (movingForward_ && CUI.Runtime.UnApplied())
            {
                this.revertNeeded = false;
                WZUI.IWZForm.Run(new WorkerThread(this.Run), new WorkerThread(this.RunCleanUp));
            }

            // Destroy runs in every case, including when Run was started, so the form is torn down
            // whichever way the user leaves.
            form.Destroy();
        }
        #endregion

        internal static void Cleanup()
        {
            if (null != form)
            {
                form.Dispose();
                form = null;
            }
        }
    }
    #endregion

    #region DeviceCV2Step_DisplaySettings
    internal sealed class WZ_Step_DisplaySettings : DeviceCV2Step
    {
        // Form to display
        private static WZ_DeviceCV2FormDisplaySettings form;

        internal WZ_Step_DisplaySettings(StringHolder stringHolder_)
            : base(stringHolder_, "CV DisplaySettings")
        {
        }

        internal void Initialize(Step backStep_, Step foreStep_)
        {
            Title_ = Labels.lblStrDisplaySettingsStepTitleDesktop.Text;
            Description_ = new string[] { Labels.lblStrDisplaySettingsStepDescriptionDesktop.Text };

            // Doesn't get called in ctor because of timing gap.
            base.InitializeSteps(backStep_, foreStep_);

            // This works around the hack used to reset the next pointer for the optional restrictive mode step.
            originalNextStep = NextStep_;
        }

        #region WiZard Navigation
        /// <summary>
        /// WiZard is telling us it is about to show this step to the user, so  
        /// we initialize any controls and properties associated with this step
        /// to reflect the user's current selections.
        /// </summary>
        /// <param name="iTask_"></param>
        public sealed override void ShowStep(global::VELVIVEX.CLI.Component.Wizard.Shared.ITask iTask_)
        {
            try
            {
                // This is to allow the Wizard to skip this step.
                if (originalNextStep != NextStep_)
                {
                    NextStep_ = originalNextStep;
                    WZUI.IWZForm.UpdateStep();
                }

                // Create the WiZard form if it doesn't already exist.
                if (null == form)
                {
                    form = new WZ_DeviceCV2FormDisplaySettings(Labels);
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                bool isCC = String.Compare(((NamedO)iTask_).CoreName, "CV Settings EasyTask", false, global::System.Globalization.CultureInfo.InvariantCulture) == 0;
                if (isCC)
                {
                    WZ_DeviceCV2TaskE_CVSettings task = (WZ_DeviceCV2TaskE_CVSettings)iTask_;
                    task.currentStep = this;
                    // Get last pointers.
                    NextStep_ = null;
                    originalNextStep = NextStep_;
                    // Force back button onto screen.
                    WZUI.IWZForm.UpdateStep();
                }

                bool videoMode = false;
                // The form reports whether video mode is active, and this decides which title and
                // description are used.
                form.Populate(iTask_.IWZAspect, isCC, out videoMode);
                if (videoMode)
                {
                    Title_ = Labels.lblStrDisplaySettingsStepTitleVideo.Text;
                    Description_ = new string[] { Labels.lblStrDisplaySettingsStepDescriptionVideo.Text };
                }
                else
                {
                    Title_ = Labels.lblStrDisplaySettingsStepTitleDesktop.Text;
                    Description_ = new string[] { Labels.lblStrDisplaySettingsStepDescriptionDesktop.Text };
                }
                //Need to refresh the wizard to get the title and description.
                WZUI.IWZForm.UpdateStep(); 
            }
            catch (Exception exception)
            {
                LOG.Foundation.Services.Exception(exception);
            }
        }

        public sealed override void HideStep(global::VELVIVEX.CLI.Component.Wizard.Shared.ITask iTask_, bool movingForward_)
        {
            if (movingForward_ && CUI.Runtime.UnApplied())
            {
                // Unlike the formats step, this step asks the user to keep the applied changes.
                this.revertNeeded = true;
                WZUI.IWZForm.Run(new WorkerThread(this.Run), new WorkerThread(this.RunCleanUp));
            }

            form.Destroy();
        }
        #endregion

        internal static void Cleanup()
        {
            if (null != form)
            {
                form.Dispose();
                form = null;
            }
        }
    }
    #endregion

    #region DeviceCV2Step_ContentViewing
    internal sealed class WZ_Step_ContentViewing : DeviceCV2Step
    {
        // Form to display
        private static WZ_DeviceCV2FormContentViewing form;

        internal WZ_Step_ContentViewing(StringHolder stringHolder_)
            : base(stringHolder_, "CV ContentViewing")
        {
        }

        internal void Initialize(Step backStep_, Step foreStep_)
        {
            Title_ = Labels.lblStrContentViewingStepTitle.Text;
            Description_ = new string[] { Labels.lblStrContentViewingStepDescription.Text };

            // Doesn't get called in ctor because of timing gap.
            base.InitializeSteps(backStep_, foreStep_);

            // This works around the hack used to reset the next pointer for the optional restrictive mode step.
            originalNextStep = NextStep_;
        }

        #region WiZard Navigation
        /// <summary>
        /// WiZard is telling us it is about to show this step to the user, so  
        /// we initialize any controls and properties associated with this step
        /// to reflect the user's current selections.
        /// </summary>
        /// <param name="iTask_"></param>
        public sealed override void ShowStep(global::VELVIVEX.CLI.Component.Wizard.Shared.ITask iTask_)
        {
            try
            {
                // This is to allow the Wizard to skip this step.
                if (originalNextStep != NextStep_)
                {
                    NextStep_ = originalNextStep;
                    WZUI.IWZForm.UpdateStep();
                }

                // Create the WiZard form if it doesn't already exist.
                if (null == form)
                {
                    form = new WZ_DeviceCV2FormContentViewing(Labels);
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                // Make EasyTask's final step the same as the normal steps.
                bool isCC = String.Compare(((NamedO)iTask_).CoreName, "CV Settings EasyTask", false, global::System.Globalization.CultureInfo.InvariantCulture) == 0;
                if (isCC)
                {
                    WZ_DeviceCV2TaskE_CVSettings task = (WZ_DeviceCV2TaskE_CVSettings)iTask_;
                    task.currentStep = this;
                    // In EasyTask the step after this one is the task's step3 instead of the step
                    // given to Initialize. originalNextStep is updated so the reset check keeps
                    // it.
                    NextStep_ = task.step3;
                    originalNextStep = NextStep_;
                    // Force back button onto screen.
                    WZUI.IWZForm.UpdateStep();
                }
                form.Populate(iTask_.IWZAspect, isCC);
            }
            catch (Exception exception)
            {
                LOG.Foundation.Services.Exception(exception);
            }
        }

        public sealed override void HideStep(global::VELVIVEX.CLI.Component.Wizard.Shared.ITask iTask_, bool movingForward_)
        {
            if (movingForward_ && CUI.Runtime.UnApplied())
            {
                // Changes made here also need confirmation, and they are rolled back if the user
                // does not keep them.
                this.revertNeeded = true;
                WZUI.IWZForm.Run(new WorkerThread(this.Run), new WorkerThread(this.RunCleanUp));
            }

            form.Destroy();
        }
        #endregion

        internal static void Cleanup()
        {
            if (null != form)
            {
                form.Dispose();
                form = null;
            }
        }
    }
    #endregion
}
