using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
    /// <summary>
    /// Last step in both tasks. Leaving it forward (Finish) applies the wait time and password chosen on it.
    /// </summary>
    internal sealed class WZ_Step_ChooseWP : Step
    {
        private StringHolder s;
        /// <summary>
        /// Static, shared by every instance in every task. It is created on first show and disposed
        /// only by Cleanup.
        /// </summary>
        private static WZ_DemoAspectFormChooseWaP form;

        internal WZ_Step_ChooseWP(StringHolder stringHolder) :
            base("ChooseWP")
        {
            s = stringHolder;
        }

        internal void Initialize(Step backStep, Step foreStep)
        {
            Title_ = s.l_DAW_S_ChooseWP_Title.Text;
            Description_ = new string[] { string.Empty };
            InitializeSteps(backStep, foreStep);
        }

        public sealed override void ShowStep(ITask iTask)
        {
            if (form == null)
            {
                form = new WZ_DemoAspectFormChooseWaP();
                iTask.IWZAspect.PlugInPanel.Controls.Add(form);
            }

            form.Populate(iTask.IWZAspect);
            return;
        }

        public sealed override void HideStep(ITask iTask, bool movingForward)
        {
            if (movingForward)
            {
                WZUI.Runtime.Apply(ApplyType.Restorable);
            }
            form.Destroy();
        }

        /// <summary>
        /// A second call does nothing, because form is set to null.
        /// </summary>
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
    }
}
