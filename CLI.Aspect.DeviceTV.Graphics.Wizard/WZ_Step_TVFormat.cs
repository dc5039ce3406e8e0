/*
 * Runs the TV format step of the wizard. ShowStep creates a single shared format form on first
 * use, adds it to the plug-in panel and populates it from the aspect. When moving forward,
 * HideStep applies the pending format change if there is one, then calls Destroy on the form.
 * Cleanup disposes the shared form so that a later ShowStep builds a new one.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Wizard
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using VELVIVEX.LOG.Foundation;

    using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using VELVIVEX.CLI.Foundation;

    internal sealed class WZ_Step_TVFormat : Step, IObserveComponentUpdated
    {
        private StringHolder s;

        /// <summary>
        /// Static and shared by all instances of this step; it stays alive between visits until
        /// Cleanup disposes it and sets it to null.
        /// </summary>
        private static WZ_DeviceTVFormatForm form;

        private ITask iTask;

        internal WZ_Step_TVFormat(StringHolder stringHolder_) : base (WZStepType.Format.ToString())
        {
            this.s = stringHolder_;
        }

        internal void Initialize(Step backStep_, Step foreStep_)
        {
            this.Title_ = this.s.lblStrTVFormatStepTitle.Text;
            this.Description_ = new string[] { this.s.lblStrTVFormatStepDescription.Text };
            this.Banner_ = this.s.pbLogo.Image;

            base.InitializeSteps(backStep_, foreStep_);
        }

        public sealed override void ShowStep(ITask iTask_)
        {

            // Any failure creating or populating the form is logged and swallowed rather than
            // propagated to the wizard.
            try
            {
                if (form == null)
                {
                    form = new WZ_DeviceTVFormatForm(iTask_.IWZAspect, this.s);
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                form.Populate(iTask_.IWZAspect);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        public sealed override void HideStep(ITask iTask_, bool movingForward_)
        {
            this.iTask = iTask_;
            if (movingForward_)
            {
                SDeviceTV sDevice;

                sDevice = iTask_.IWZAspect.SAspect as SDeviceTV;
                // A null aspect or a format with no pending change skips the apply, so moving
                // forward without edits applies nothing.
                if (sDevice != null && sDevice.Format.UnApplied())
                {
                    WZUI.Runtime.Apply(ApplyType.Restorable);
                }
            }

            // Bullet-proofing with respect to component updates happening at weird times with the Wizard.
            if (form != null)
            {
                form.Destroy();
            }
        }

        internal static void Cleanup()
        {
            if (form != null)
            {
                form.Dispose();
                // Clearing the field after Dispose makes the next ShowStep create a new form
                // rather than reuse the disposed one.
                form = null;
            }
        }

        /// <summary>
        /// Implements the observer interface without reacting to component updates.
        /// </summary>
        public void NotifyeeComponentUpdated(SComponent newSComponent)
        {
        }
    }
}
