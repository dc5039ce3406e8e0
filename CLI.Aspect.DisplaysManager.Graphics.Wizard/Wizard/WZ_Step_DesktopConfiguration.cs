/*
 * Runs the desktop configuration page of the displays wizard. ShowStep puts back the original
 * forward link, builds a form on first use and fills it, and HideStep starts the apply work when
 * the user moves forward from the final step with changes pending. The form is static, so all
 * instances share it until Cleanup disposes it.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using System;

    internal sealed class WZ_Step_DesktopConfiguration : DisplaysManagerStep
    {
        // Singleton
        private static WZ_DisplaysManagerFormDesktopConfiguration form = null;

        #region Constructor

        internal WZ_Step_DesktopConfiguration(StringHolder stringHolder_, DisplaysManagerTask iTask_) : base(stringHolder_, iTask_, "DesktopConfiguration")
        {}

        #endregion

        #region Public Procedures

        /// <summary>
        /// Call before showing: sets the page texts from the string holder, then links both
        /// neighbours.
        /// </summary>
        internal void Initialize(Step backStep_, Step foreStep_)
        {
            Title_ = s.lblStrDesktopConfigurationStepTitle.Text;
            Description_ = new string[] { s.lblStrDesktopConfigurationStepDescription.Text };
            InitializeSteps(backStep_, foreStep_);
        }

        public override sealed void ShowStep(ITask iTask_)
        {
            try
            {
                // Reset the next step to the original
                if (originalNextStep != NextStep_)
                {
                    // NextStep_ may have been changed elsewhere; restoring it and calling
                    // UpdateStep lets the wizard form reflect the restored link.
                    NextStep_ = originalNextStep;
                    WZUI.IWZForm.UpdateStep();
                }

                // Construct the form if required

                if (form == null)
                {
                    form = new WZ_DisplaysManagerFormDesktopConfiguration(s);
                    // Added to the plug-in panel only once, when the shared form is first built.
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                // Track our step progression for easy setup
                if (null != easyTask)
                {
                    // CurrentStep is recorded only during easy setup, and Populate is told which
                    // mode applies.
                    easyTask.CurrentStep = this;
                }

                form.Populate(iTask_, (null != easyTask));
            }
            catch (Exception ee)
            {
                // Errors while showing are logged and not rethrown.
                LogMessages.Exception(ee);
            }
        }

        public override sealed void HideStep(ITask iTask_, bool movingForward_)
        {
            // Something was requested for apply - start the bootstrap in the hide
            if (movingForward_ && null == NextStep_ && WZUI.Runtime.UnApplied())
            {
                // Apply starts only when moving forward, with no next step, and with unapplied
                // changes.
                WZUI.IWZForm.Run(new WorkerThread(Run), new WorkerThread(RunCleanUp));
            }

            if (form != null)
            {
                // Clean up any text boxes that may be active
                form.Destroy();
            }
        }

        internal static void Cleanup()
        {
            if (form != null)
            {
                form.Dispose();
                // Clearing the field lets a later ShowStep build a fresh form.
                form = null;
            }
        }

        #endregion
    }
} // End of Namespace
