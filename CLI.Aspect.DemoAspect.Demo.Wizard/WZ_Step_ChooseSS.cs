using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
    /// <summary>
    /// Screen saver step. On a forward move with adapter index 0, it applies the settings, waits
    /// for two component updates, and asks via the dialog acceptDialog. A No answer repeats this step.
    /// </summary>
    internal sealed class WZ_Step_ChooseSS : Step, IObserveComponentUpdated
    {
        private StringHolder s;
        /// <summary>
        /// Static, so every instance of this step in every task shares one form. It is created on
        /// first show and disposed only by Cleanup.
        /// </summary>
        private static WZ_DemoAspectFormChooseSS form;
        private IStep originalNextStep;
        private bool firstCallDone;
        private bool secondCallDone;
        private DoesPeltatoLikeIt acceptDialog;

        internal WZ_Step_ChooseSS(StringHolder stringHolder) :
            base("ChooseSS")
        {
            s = stringHolder;
        }

        internal void Initialize(Step backStep, Step foreStep)
        {
            Title_ = s.l_DAW_S_ChooseSS_Title.Text;
            Description_ = new string[] {s.l_DAW_S_ChooseSS_Description1.Text,
                             s.l_DAW_S_ChooseSS_Description2.Text};
            InitializeSteps(backStep, foreStep);

            // Captured after InitializeSteps so that ShowStep and Run can restore NextStep_ after
            // Run redirects it to this step.
            originalNextStep = NextStep_;
        }

        public sealed override void ShowStep(ITask iTask)
        {
            try
            {
                // Since we MIGHT change the next step, always set it to the original assignment state.
                NextStep_ = originalNextStep;

                if (form == null)
                {
                    form = new WZ_DemoAspectFormChooseSS();
                    IWZAspect iWZAspect = iTask.IWZAspect;
                    Panel panel = iWZAspect.PlugInPanel;
                    panel.Controls.Add(form);
                }

                string taskName = iTask.name;
                // Case-sensitive invariant-culture comparison. Only the task named "SSandP" gets
                // the control group hidden.
                bool showControls = (String.Compare(taskName, "SSandP", false, CultureInfo.InvariantCulture) != 0);
                form.Populate(iTask.IWZAspect, showControls);
            }
            catch (Exception e)
            {
                // Failures are handed to Services.Exception rather than rethrown.
                Services.Exception(e);
            }
        }

        public sealed override void HideStep(ITask iTask, bool movingForward)
        {
            if (movingForward)
            {
                // Adapter index 0 applies and confirms here. Any other index applies without
                // confirmation in WZ_Step_ThankYou.HideStep.
                if (iTask.IWZAspect.Adapter.SAdapter.Index == 0)
                {
                    // Run Everything
                    WZUI.IWZForm.Run(new WorkerThread(Run), new WorkerThread(RunCleanUp));
                }
                // Else -- Don't Run -- Just Save Settings!
            }
            // The form is hidden in both directions but stays on the panel for the next show.
            form.Destroy();
        }

        internal static void Cleanup()
        {
            if (form != null)
            {
                // Destroy the form
                // Call dispose instead of destroy at pkg cleanup since it shouldn't be shown anymore and Destroy just makes it not visible.
                form.Dispose();
                form = null;
            }
        }

        /// <summary>
        /// Apply raises ComponentUpdated. The handler is removed in finally even after a
        /// failure, and errors from the removal are ignored.
        /// </summary>
        private void Run()
        {
            CLI.Foundation.IComponent iComponent = WZUI.Runtime;
            NotifyComponent notifyComponent = null;
            try
            {
                acceptDialog = new DoesPeltatoLikeIt();
                notifyComponent = new NotifyComponent(new ComponentUpdated(this, acceptDialog).NotifyComponentUpdated);
                bool false_equals_close = false;

                // Reset before subscribing so that flags left by an earlier run cannot end the
                // wait early.
                firstCallDone = false;
                secondCallDone = false;
                iComponent.ComponentUpdated += notifyComponent;
                iComponent.Apply(ApplyType.Restorable);
                // Pumps messages and exits only once secondCallDone is set, by the second update
                // or by RunCleanUp.
                while (!secondCallDone)
                {
                    Application.DoEvents();
                }

                acceptDialog.Initialize();
                DialogResult d = acceptDialog.ShowDialog(form);
                // Only an explicit No keeps the wizard on this step. Any other result, Cancel
                // included, moves on to originalNextStep.
                false_equals_close = d == DialogResult.No;
                acceptDialog.Destroy();
                acceptDialog = null;

                if (false_equals_close)
                {
                    NextStep_ = this;
                }
                else
                {
                    NextStep_ = originalNextStep;
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
            finally
            {
                try
                {
                    iComponent.ComponentUpdated -= notifyComponent;
                }
                catch
                {
                }

                // Runs even after an exception, so the wizard always picks up the NextStep_ chosen
                // above.
                WZUI.IWZForm.UpdateStep();
            }
        }

        /// <summary>
        /// Sets both flags so that the wait loop in Run exits without further updates.
        /// </summary>
        private void RunCleanUp()
        {
            secondCallDone = true;
            firstCallDone = true;
        }

        /// <summary>
        /// The first update is swallowed and the second sets secondCallDone. Later updates leave
        /// both flags set.
        /// </summary>
        public void NotifyeeComponentUpdated(SComponent newSComponent)
        {
            if (!firstCallDone)
            {
                firstCallDone = true;
                return;
            }

            secondCallDone = true;
            return;
        }
    }
}
