/*
 * Builds the three-step task ChooseSS, then ThankYou, then ChooseWP. Its title and description
 * lines come from StringHolder.
 */
using VELVIVEX.CLI.Component.Wizard.Shared;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
    internal sealed class WZ_DemoAspectTaskM_Everything : DemoTask
    {
        internal const string myName = "Everything";
        private readonly WZ_Step_ChooseSS step1;
        private readonly WZ_Step_ThankYou step2;
        private readonly WZ_Step_ChooseWP step3;

        internal WZ_DemoAspectTaskM_Everything(IWZAspect iWZAspect, StringHolder s) :
            base(iWZAspect, s, myName)
        {
            this.Title_ = s.l_DAW_ET_Everything_Title.Text;
            // Two SSandP description lines are reused, with the Everything line placed between
            // them.
            this.Description_ = new string[] {s.l_DAW_QT_ChooseSSandP_Description1.Text,
                             s.l_DAW_ET_Everything_Description3.Text,
                             s.l_DAW_QT_ChooseSSandP_Description2.Text };

            step1 = new WZ_Step_ChooseSS(s);
            step2 = new WZ_Step_ThankYou(s);
            step3 = new WZ_Step_ChooseWP(s);
            // Each step gets its back and fore neighbours, and null ends the chain. ChooseSS
            // records its fore step here, so the links must be set through Initialize.
            step1.Initialize(null, step2);
            step2.Initialize(step1, step3);
            step3.Initialize(step2, null);
            this.FirstStep_ = step1;
        }

        /// <summary>
        /// The step forms are static and shared with the SSandP task, so this disposes them for
        /// both tasks.
        /// </summary>
        internal static void Cleanup_WZ()
        {
            WZ_Step_ChooseSS.Cleanup();
            WZ_Step_ThankYou.Cleanup();
            WZ_Step_ChooseWP.Cleanup();
        }
    }
}
