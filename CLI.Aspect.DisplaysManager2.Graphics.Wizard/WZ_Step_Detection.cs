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
    internal sealed class WZ_Step_Detection : DisplaysManagerStep
    {
        /// <summary>
        /// Static, so only one detection form exists across all instances; it is disposed before a
        /// new one is built and in Cleanup.
        /// </summary>
        static WZ_DisplaysManagerFormDetection form;
        IAdapter iAdapter;

        internal WZ_Step_Detection(StringHolder stringHolder_, WZ_DisplaysManagerTaskE_EasySetup easyTask_, IAdapter iAdapter_) : base(stringHolder_, easyTask_, "Detection")
        {
            iAdapter = iAdapter_;
        }

        internal void Initialize(Step backStep_, Step foreStep_)
        {
            Title_ = s.lblStrDetectionStepTitle.Text;
            Description_ = new String[] { s.lblStrDetectionStepDescription.Text };
            InitializeSteps(backStep_, foreStep_);
        }

        //Important
        public sealed override void ShowStep(ITask iTask_)
        {
            try
            {
                // While the wizard applies and asks to keep (its form disabled) the form shown stays: Populate fills a
                // new one only when the wizard is enabled.
                if (form != null && !WZUI.IWZForm.Form.Enabled)
                    return;

                if (form != null)
                {
                    form.Dispose();
                    form = null;
                }

                // Otherwise a new form is built on every show so it reflects the current adapter state.
                form = new WZ_DisplaysManagerFormDetection(s, iAdapter);
                
                // The form must be in the plug-in panel before Populate runs.
                iTask_.IWZAspect.PlugInPanel.Controls.Add(form);    //Mandatory Important
                if(easyTask != null)
                    easyTask.CurrentStep = this;

                // The second argument tells the form whether it runs inside the easy-setup flow.
                form.Populate(iTask_, (null == easyTask) ? false : true);
                
            }
            catch (Exception unknown)
            {
                LogMessages.Exception(unknown);
            }
        }

        /// <summary>
        /// Moving forward applies the chosen displays: a changed second display that is still
        /// enabled is disabled first, then a changed first display replaces the current one.
        /// </summary>
        public sealed override void HideStep(ITask iTask_, Boolean movingForward_)
        {
            if (movingForward_)
            {
                DisplaysManagerTask task = iTask_ as DisplaysManagerTask;
                ReadOnlyCollection<DisplayInfo> enabledDisplays = task.IDisplayManagerCCAAContext_.GetEnabledDisplays();

                // Disabling happens before Replace so the old second display no longer takes an
                // output when the first display is swapped.
                if (task.RequestedSecondDisplayInfo.Equals(task.CurrentSecondDisplayInfo) == false
                    && enabledDisplays.Contains(task.CurrentSecondDisplayInfo))
                {
                    task.IDisplayManagerCCAAContext_.DisableDisplay(task.CurrentSecondDisplayInfo);
                }

                if (task.RequestedFirstDisplayInfo.Equals(task.CurrentFirstDisplayInfo) == false)
                {
                    task.IDisplayManagerCCAAContext_.Replace(task.RequestedFirstDisplayInfo, task.CurrentFirstDisplayInfo);
                }
            }

            if (null != easyTask)
            {
                //Update NextStep_ for EasyTask, after Here, there could be 3 options DesktopMode Step. MMVideo Setting, TV or CV
                //Make sure that RequestedFirstDisplayInfo is always using the same GUID

                if (easyTask.UseSecondSelectedDisplay == false)
                {
                    // With one display in easy setup, the next step follows the type of the display
                    // picked (the current displays are read again only after the apply): CV goes to
                    // step6 and TV goes to step7 when those steps exist; anything else goes to step3.
                    // With a second display, step2 is next.
                    if (DisplayType.CV == easyTask.RequestedFirstDisplayInfo.DisplayType && easyTask.step6 != null)
                    {
                        NextStep_ = easyTask.step6;
                    }
                    else if (DisplayType.TV == easyTask.RequestedFirstDisplayInfo.DisplayType && easyTask.step7 != null)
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
                    NextStep_ = easyTask.step2;
                }

                // Saved so Run can restore this route after a kept apply.
                originalNextStep = NextStep_;
                WZUI.IWZForm.UpdateStep();              
            }

            // The apply-and-confirm cycle starts only when moving forward with unapplied changes;
            // going back never applies anything.
            if (movingForward_ && WZUI.Runtime.UnApplied())
            {
                WZUI.IWZForm.Run(this.Run, this.RunCleanUp);
            }
            // The context applies the displays itself, so often no keep question lets the caste's change notice in
            // before the next step shows: that step reads the layout applied.
            if (movingForward_)
                (iTask_ as DisplaysManagerTask).RefreshData(WZUI.Runtime.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste);
            if(form != null)
                form.Destroy();
        }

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
