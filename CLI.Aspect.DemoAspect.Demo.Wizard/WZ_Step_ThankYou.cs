/*
 * Implements the Everything task's middle step, which shows the static thank-you form in the
 * aspect's plug-in panel. The form is created on the first ShowStep and hidden on every HideStep.
 * On a forward move, this step applies the settings only when the adapter index is not 0. At index
 * 0, WZ_Step_ChooseSS has already run Apply when it was left.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
    internal sealed class WZ_Step_ThankYou : Step
    {
        private StringHolder s;
        private static WZ_DemoAspectFormStep2 form;

        internal WZ_Step_ThankYou(StringHolder stringHolder) :
            base("ThankYou")
        {
            s = stringHolder;
        }

        internal void Initialize(Step backStep, Step foreStep)
        {
            Title_ = s.l_DAW_S_ThankYou_Title.Text;
            Description_ = new string[] { string.Empty };
            InitializeSteps(backStep, foreStep);
        }

        public sealed override void ShowStep(ITask iTask)
        {
            // One form is shared by all instances, and it is recreated only after Cleanup has set
            // it back to null.
            if (form == null)
            {
                form = new WZ_DemoAspectFormStep2();
                IWZAspect iWZAspect = iTask.IWZAspect;
                iWZAspect.PlugInPanel.Controls.Add(form);
            }

            form.Populate(iTask.IWZAspect);

            return;
        }

        public sealed override void HideStep(ITask iTask, bool movingForward)
        {
            if (movingForward)
            {
                HAdapter iAdapter = iTask.IWZAspect.Adapter;
                SAdapter sAdapter = iAdapter.SAdapter;
                // With index 0, nothing is applied here, and with index 1, Apply runs with
                // ApplyType.Restorable.
                if (sAdapter.Index != 0) // Not Everything
                {
                    // Run SSandP only!
                    WZUI.Runtime.Apply(ApplyType.Restorable);
                }
                // Else -- Run Everything -- Just Save Settings!
            }
            // The form is hidden both when moving forward and when moving back.
            form.Destroy();
        }

        internal static void Cleanup()
        {
            if (form != null)
            {
                // Destroy the form
                // Call dispose instead of destroy at pkg cleanup since it shouldn't be shown anymore and Destroy just makes it not visible.
                form.Dispose();
                // Clearing the field makes a later ShowStep build a new form instead of using a
                // disposed one.
                form = null;
            }
        }
    }
}
