/*
 * Runs the demo aspect's screen saver task against an in-process runtime. The test seeds the
 * runtime's screen saver settings and points the wizard's static WZUI runtime field at that
 * runtime. It then builds the task by reflection around a test IWZAspect whose panel receives each
 * step's controls. Finally it checks that the steps show the seeded values and that finishing
 * writes the user's picks to the current user's desktop registry key.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using Xunit;

namespace VELVIVEX.UserJobs.Tests
{
    public class WizardTests
    {
        /// <summary>The wizard's client aspect as the steps see it: the runtime's state and the panel they fill.</summary>
        private sealed class Aspect : IWZAspect
        {
            private readonly Panel panel_ = new Panel();
            /// <summary>
            /// Handlers are neither stored nor raised, so no value change notification ever reaches
            /// the test.
            /// </summary>
            public event NotifyCCAA ValueChanges { add { } remove { } }
            public string MenuText { get { return "Demo"; } }
            public Image MenuIcon { get { return null; } }
            public Panel PlugInPanel { get { return panel_; } }
            public ITask[] QuickTasks { get { return new ITask[0]; } }
            public ITask[] EasyTasks { get { return new ITask[0]; } }
            public ITask[] ExportedTasks { get { return new ITask[0]; } }
            public void Initialize_Client() { }
            public void Initialize_Client(Panel plugInPanel_) { }
            public void Destroy_Client() { }
            public HAdapter Adapter { get { return null; } }
            /// <summary>
            /// The only settable member; the test fills it with the runtime's demo aspect before
            /// the task is built and reads the screen saver list from it.
            /// </summary>
            public SAspect SAspect { get; set; }
            public void Destroy() { }
            public string name { get { return "DemoAspect"; } }
            public string InstanceName { get { return "DemoAspect"; } }
            public string PersistentID { get { return "DemoAspect"; } }
        }

        /// <summary>
        /// Depth-first search in Controls order: each child is tested as T before its own children,
        /// so the first match anywhere under parent wins; returns null when there is none.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null) { return found; }
            }
            return null;
        }

        [Fact]
        public void The_demo_steps_show_the_current_screen_saver_settings_and_Finish_applies_what_the_user_picked()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
            {
                // The demo aspect on the Graphics caste's first adapter (index 0).
                SDemoAspect current = (SDemoAspect)runtime.Component.GetSCaste("Graphics").ICaste.GetSAdapter(0).IAdapter.GetSAspect(SDemoAspect.AspectName);
                // Known values (first saver, a wait of 3, no password) are seeded so the later
                // assertions don't depend on the machine's own settings.
                current.screenSaverFeature.Control.Requested = 0;
                current.waitTimeFeature.Control.Requested = 3;
                current.passwordFeature.Control.Requested = false;
                current.IAspect.Put(current);
                runtime.Component.Apply();
                // as the Wizard joins its steps to the Runtime (a process holds one WZUI, which the other tests' wizard makes)
                typeof(WZUI).GetField("Runtime_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, runtime.Component);
                Aspect aspect = new Aspect();
                // Fetched again after Apply, so the aspect the steps use holds the applied values
                // rather than the object edited above.
                aspect.SAspect = runtime.Component.GetSCaste("Graphics").ICaste.GetSAdapter(0).IAdapter.GetSAspect(SDemoAspect.AspectName);
                Assembly demo = Assembly.Load("CLI.Aspect.DemoAspect.Demo.Wizard");
                // StringHolder and the task constructor are non-public, hence the true flag and
                // NonPublic binding; the task takes the aspect, then the strings.
                object strings = Activator.CreateInstance(demo.GetType("VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard.StringHolder"), true);
                ITask task = (ITask)Activator.CreateInstance(demo.GetType("VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard.WZ_DemoAspectTaskQ_SSandP"),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { aspect, strings }, null);

                // The second step comes from the first's NextStep, following the task's own chain.
                IStep chooseSS = task.FirstStep, chooseWP = chooseSS.NextStep;
                chooseSS.ShowStep(task);
                ComboBox screenSavers = Find<ComboBox>(aspect.PlugInPanel);
                // The box lists the descriptions of the aspect's screen saver list in order, and
                // index 0 is selected because 0 was seeded.
                Assert.Equal(((SDemoAspect)aspect.SAspect).screenSaverList.Select(s => s.Description), screenSavers.Items.Cast<string>());
                Assert.Equal(0, screenSavers.SelectedIndex);
                // false leaves the step without finishing, so nothing is applied yet.
                chooseSS.HideStep(task, false);

                chooseWP.ShowStep(task);
                NumericUpDown minutes = Find<NumericUpDown>(aspect.PlugInPanel);
                CheckBox password = Find<CheckBox>(aspect.PlugInPanel);
                Assert.Equal(3, minutes.Value);
                Assert.False(password.Checked);
                minutes.Value = 7;
                password.Checked = true;
                // true finishes the task, which is expected to apply 7 minutes and the password
                // choice.
                chooseWP.HideStep(task, true);

                using (RegistryKey desktop = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop"))
                {
                    // The wait is stored as seconds in a string: 7 × 60 = 420; the checked box
                    // reads back as "1".
                    Assert.Equal("420", desktop.GetValue("ScreenSaveTimeOut"));
                    Assert.Equal("1", desktop.GetValue("ScreenSaverIsSecure"));
                }
            }
        }
    }
}
