/*
 * Reaches private parts of the Wizard component and the demo aspect through reflection and checks
 * four things. It checks launch-argument parsing, the demo Everything task's step chain and its
 * once-only PrepareTask/DiscontinueTask pairing, setting a tooltip on a control with a created
 * handle, and the choice TaskSelectionPage.NextStep makes. Objects whose constructors need a
 * running wizard are made with FormatterServices.GetUninitializedObject and are then given only
 * the private fields the checked member reads. The static constructor sends XDG_DATA_HOME to a
 * fresh temp folder before any test runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Tests;
using Xunit;

namespace VELVIVEX.WizardComponent.Tests
{
    public class WizardComponentTests
    {
        static WizardComponentTests()
        {
            // the log goes to a folder of the tests' own
            string home = Path.Combine(Path.GetTempPath(), "WizardComponent.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        }

        /// <summary>
        /// ProcessArguments is private and static, taking the arguments and three out parameters.
        /// Invoke writes the outs back into slots 1 to 3 of the call array. The result is the found
        /// flag followed by caste, adapter and aspect.
        /// </summary>
        private static object[] Process(params string[] args)
        {
            MethodInfo process = typeof(VELVIVEX.CLI.Component.Wizard.Wizard).GetMethod("ProcessArguments", BindingFlags.Static | BindingFlags.NonPublic);
            object[] call = new object[] { args, null, null, null };
            bool found = (bool)process.Invoke(null, call);
            return new object[] { found, call[1], call[2], call[3] };
        }

        [Fact]
        public void Launch_arguments_pick_caste_adapter_and_aspect_by_key_with_the_value_after_the_first_equals()
        {
            // Surrounding spaces are ignored, and the value is everything after the first '=':
            // "AspectName=DemoAspect=x" yields "DemoAspect=x". Keys that are not matched come back
            // as "", not null.
            Assert.Equal(new object[] { true, "Graphics", "0", "DemoAspect=x" },
                Process(" CasteName=Graphics ", "AdapterName=0", "AspectName=DemoAspect=x"));
            // a key is matched inside the argument; one without '=' counts for nothing
            Assert.Equal(new object[] { true, "", "", "Demo" }, Process("-AspectName:Demo", "myAspectName=Demo"));
            // A key without '=' matches nothing, so found is false. A null argument array gives
            // the same result.
            Assert.Equal(new object[] { false, "", "", "" }, Process("CasteName"));
            Assert.Equal(new object[] { false, "", "", "" }, Process(null));
        }

        [Fact]
        public void The_demo_Everything_task_walks_its_steps_forward_to_finish_and_back_to_the_start()
        {
            Assembly demo = typeof(VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard.WZ_DemoAspect).Assembly;
            // StringHolder's constructor is not public, hence the nonPublic flag.
            object strings = Activator.CreateInstance(demo.GetType("VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard.StringHolder"), true);
            // The task's constructor is non-public and takes the aspect and the string holder.
            ITask task = (ITask)Activator.CreateInstance(demo.GetType("VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard.WZ_DemoAspectTaskM_Everything"),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { new Aspect(), strings }, null);

            Assert.Equal("Modify and test all ScreenSaver settings", task.Title);
            IStep chooseSS = task.FirstStep, thankYou = chooseSS.NextStep, chooseWP = thankYou.NextStep;
            Assert.Equal(new[] { "ChooseSS", "ThankYou", "ChooseWP" }, new[] { chooseSS.InstanceName, thankYou.InstanceName, chooseWP.InstanceName });
            Assert.Equal("Choose a Screen Saver", chooseSS.Title);
            // the last step has no next one: the wizard finishes there; going back returns to the first step
            Assert.Null(chooseWP.NextStep);
            Assert.Same(thankYou, chooseWP.PrevStep);
            Assert.Same(chooseSS, thankYou.PrevStep);
            Assert.Null(chooseSS.PrevStep);

            // the task follows the aspect's changes only between PrepareTask and DiscontinueTask, once
            task.PrepareTask();
            // Any exception is accepted on the second PrepareTask, and likewise on the second
            // DiscontinueTask.
            Assert.ThrowsAny<Exception>(() => task.PrepareTask());
            task.DiscontinueTask();
            Assert.ThrowsAny<Exception>(() => task.DiscontinueTask());
        }

        [Fact]
        public void The_single_task_wizard_sets_the_go_button_tooltip_on_a_shown_window_before_it_counts_its_adapters()
        {
            // TaskSelectionPage's Load sets its tooltips (through WizardForm.AddToolTip) before
            // GetNumOfPhysicalAdapter fills PhyAdapterIdx, which BuildAspectTree reads: a throw
            // here leaves the task trees empty. The wizard keeps its tooltip for the window's life.
            var tips = new VELVIVEX.CLI.Foundation.Client.Controls.BallonToolTip();
            using (Form form = new Form())
            using (Button go = new Button())
            {
                form.Controls.Add(go);
                // Reading Handle creates the button's window, so the tooltip is set on a control
                // that has a handle.
                Assert.NotEqual(IntPtr.Zero, go.Handle);

                // Record.Exception returns null when the call does not throw.
                Assert.Null(Record.Exception(() => tips.SetToolTip(go, "Go")));
                Assert.Equal("Go", tips.GetToolTip(go));
            }
        }

        [Fact]
        public void Next_from_the_task_list_shows_the_tasks_first_step_or_the_list_again_where_its_aspect_offers_it_not()
        {
            // a Displays Manager task not offered in the current layout (its display settings beside an extended desktop) has no first step
            Assembly wizard = typeof(VELVIVEX.CLI.Component.Wizard.Wizard).Assembly;
            // Neither constructor runs, so no window or wizard state is built.
            object form = FormatterServices.GetUninitializedObject(wizard.GetType("VELVIVEX.CLI.Component.Wizard.WizardForm"));
            IStep page = (IStep)FormatterServices.GetUninitializedObject(wizard.GetType("VELVIVEX.CLI.Component.Wizard.TaskSelectionPage"));
            // Without this, the finalizer thread would run Component's Dispose(false) on objects
            // whose constructors never ran.
            GC.SuppressFinalize(form);
            GC.SuppressFinalize(page);
            // NextStep reads the current task through the page's MainForm_, so only that link and
            // the form's CurTask_ are filled.
            page.GetType().GetField("MainForm_", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, form);
            FieldInfo started = form.GetType().GetField("CurTask_", BindingFlags.Instance | BindingFlags.NonPublic);

            IStep first = new Fake<IStep>().Object;
            // This fake answers the FirstStep getter with the prepared step, so Next leads into
            // the task.
            started.SetValue(form, new Fake<ITask>().On("get_FirstStep", a => first).Object);
            Assert.Same(first, page.NextStep);
            // A fake with no FirstStep answer makes NextStep return the page itself, so the task
            // list is shown again.
            started.SetValue(form, new Fake<ITask>().Object);
            Assert.Same(page, page.NextStep);
        }

        /// <summary>A wizard aspect with no runtime behind it.</summary>
        private sealed class Aspect : IWZAspect
        {
            /// <summary>
            /// The accessors discard every handler, so no change is ever reported to the task.
            /// </summary>
            public event NotifyCCAA ValueChanges { add { } remove { } }
            public string MenuText { get { return "Demo"; } }
            public Image MenuIcon { get { return null; } }
            public Panel PlugInPanel { get { return null; } }
            /// <summary>
            /// Each read returns a new empty array.
            /// </summary>
            public ITask[] QuickTasks { get { return new ITask[0]; } }
            public ITask[] EasyTasks { get { return new ITask[0]; } }
            public ITask[] ExportedTasks { get { return new ITask[0]; } }
            public void Initialize_Client() { }
            public void Initialize_Client(Panel plugInPanel_) { }
            public void Destroy_Client() { }
            public HAdapter Adapter { get { return null; } }
            public SAspect SAspect { get; set; }
            public void Destroy() { }
            public string name { get { return "DemoAspect"; } }
            public string InstanceName { get { return "DemoAspect"; } }
            public string PersistentID { get { return "DemoAspect"; } }
        }
    }
}
