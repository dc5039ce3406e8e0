/*
 * Builds the two-step task ChooseSS, then ChooseWP, with its title and description taken from
 * StringHolder.
 */
using VELVIVEX.CLI.Component.Wizard.Shared;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
    internal sealed class WZ_DemoAspectTaskQ_SSandP : DemoTask
    {
        /// <summary>
        /// WZ_Step_ChooseSS compares the task name with "SSandP" to hide Preview and Configure, so
        /// this value must match that literal.
        /// </summary>
        internal const string myName = "SSandP";
        private readonly WZ_Step_ChooseSS step1;
        private readonly WZ_Step_ChooseWP step2;

        internal WZ_DemoAspectTaskQ_SSandP(IWZAspect iWZAspect, StringHolder s) :
            base(iWZAspect, s, myName)
        {
            this.Title_ = s.l_DAW_QT_ChooseSSandP_Title.Text;
            this.Description_ = new string[] {s.l_DAW_QT_ChooseSSandP_Description1.Text,
                             s.l_DAW_QT_ChooseSSandP_Description2.Text };

            step1 = new WZ_Step_ChooseSS(s);
            step2 = new WZ_Step_ChooseWP(s);
            step1.Initialize(null, step2);
            step2.Initialize(step1, null);
            this.FirstStep_ = step1;
        }

        /// <summary>
        /// This disposes only the forms of the two step classes this task uses.
        /// </summary>
        internal static void Cleanup_WZ()
        {
            WZ_Step_ChooseSS.Cleanup();
            WZ_Step_ChooseWP.Cleanup();
        }
    }
}
