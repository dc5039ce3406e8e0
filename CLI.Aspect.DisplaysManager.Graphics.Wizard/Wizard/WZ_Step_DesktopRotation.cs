/*
 * Runs the desktop rotation page of the displays wizard in the same way as the configuration page:
 * ShowStep restores the forward link, builds one shared static form and fills it, and HideStep
 * starts the apply work only on a forward move from the final step with pending changes. Unlike
 * the configuration page, it does not record itself as the easy setup's CurrentStep.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using System;

    internal sealed class WZ_Step_DesktopRotation : DisplaysManagerStep
    {
        // Singleton
        private static WZ_DisplaysManagerFormDesktopRotation form = null;

        #region Constructor

        internal WZ_Step_DesktopRotation(StringHolder stringHolder_, DisplaysManagerTask iTask_) : base(stringHolder_, iTask_, "DesktopRotation")
        {}

        #endregion

        #region Public Procedures

        /// <summary>
        /// Call before showing, so the titles and neighbour links exist.
        /// </summary>
        internal void Initialize(Step backStep_, Step foreStep_)
        {
            Title_ = s.lblStrDesktopRotationStepTitle.Text;
            Description_ = new string[] { s.lblStrDesktopRotationStepDescription.Text };
            InitializeSteps(backStep_, foreStep_);
        }

        public override sealed void ShowStep(ITask iTask_)
        {
            try
            {
                // Reset the next step to the original
                if (originalNextStep != NextStep_)
                {
                    // Puts back originalNextStep and lets the wizard form refresh its navigation.
                    NextStep_ = originalNextStep;
                    WZUI.IWZForm.UpdateStep();
                }

                // Construct the form if required

                if (form == null)
                {
                    // Built on first show and reused afterwards, since the field is static.
                    form = new WZ_DisplaysManagerFormDesktopRotation(s);
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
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
                // Run and RunCleanUp are passed to the wizard form as worker delegates.
                WZUI.IWZForm.Run(new WorkerThread(Run), new WorkerThread(RunCleanUp));
            }

            // Clean up any text boxes that may be active
            form.Destroy();
        }

        internal static void Cleanup()
        {
            if (form != null)
            {
                form.Dispose();
                // Reset so the next ShowStep builds a new form.
                form = null;
            }
        }

        #endregion
    }
} // End of Namespace
