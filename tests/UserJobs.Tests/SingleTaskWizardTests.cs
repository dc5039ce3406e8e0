/*
 * Drives the SingleTaskWizard component inside the test process. WithTheWizard writes a manifest
 * for it with two wizard aspects of the Demo aspect and clears CUI's static Initialized flag. It
 * runs the wizard on an STA thread and waits for its WizardForm to finish loading. The test's
 * action then runs on the form's thread before the form is closed. Finally it scans only the part
 * of ACE.log written during the run for NullReferenceException. Field, Named and DoubleClick reach
 * private state, child controls and the protected double-click handler by name through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.SingleTaskWizard;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.UserJobs.Tests
{
    public class SingleTaskWizardTests
    {
        /// <summary>
        /// Looks for an instance field of that name, public or not, first; if there is none, it
        /// reads a non-public instance property of that name.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            FieldInfo field = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)(field != null ? field.GetValue(target) : target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target, null));
        }

        private static Control Named(Control parent, string name)
        {
            // Searches all descendants, not only direct children, and gives null when none
            // matches.
            return parent.Controls.Find(name, true).FirstOrDefault();
        }

        [Fact]
        public void The_single_task_wizard_waits_on_its_task_list_and_runs_the_task_the_user_chose_with_Go()
        {
            WithTheWizard(form =>
            {
                // the list waits for the user: no task runs, the Go button is there for the selected one
                IStep selection = Field<IStep>(form, "SelStep");
                // The selection step starts as the current step, so no task runs yet.
                Assert.Same(selection, Field<IStep>(form, "CurStep"));
                TreeView tasks = (TreeView)Named(form, "tvEasyTask");
                // Two easy tasks are listed; index 1 is the Graphics task.
                Assert.Equal(new[] { "Modify and test all ScreenSaver settings", "Easy ScreenSaver Setup Task (Graphics)" },
                    tasks.Nodes.Cast<TreeNode>().Select(n => n.Text));

                tasks.SelectedNode = tasks.Nodes[1];
                // Selecting a node alone leaves the list as the current step.
                Assert.Same(selection, Field<IStep>(form, "CurStep"));
                ((Button)Named(form, "btnForEasyTaskGo")).PerformClick();
                // After Go, the chosen task is current and its first step is the current step.
                ITask task = Field<ITask>(form, "CurTask");
                Assert.Equal("Easy ScreenSaver Setup Task (Graphics)", task.Title);
                Assert.Same(task.FirstStep, Field<IStep>(form, "CurStep"));
            });
        }

        /// <summary>
        /// The single task wizard over the Demo aspect's wizard, as the component starts it: what the user does runs
        /// on the window's thread; the window is closed then, and the log of the run holds no NullReferenceException.
        /// </summary>
        private static void WithTheWizard(Action<Form> user)
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
            {
                // The manifest goes into Host.DataHome. Both aspects share the name WZ_DemoAspect
                // but point at different libraries.
                string file = Path.Combine(Host.DataHome, "SingleTaskWizard.xml");
                File.WriteAllText(file, "<ace version=\"1\"><component name=\"SingleTaskWizard\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                    "<location file=\"CLI.Component.SingleTaskWizard\" ext=\"dll\"/><caste name=\"WZ_GraphicsCaste\" company=\"PRIRETIA\" filter=\"\">" +
                    "<location file=\"CLI.Caste.Graphics.Wizard\" ext=\"dll\"/>" +
                    "<aspect name=\"WZ_DemoAspect\" company=\"PRIRETIA\" filter=\"\"><location file=\"CLI.Aspect.DemoAspect.Demo.Wizard\" ext=\"dll\"/></aspect>" +
                    "<aspect name=\"WZ_DemoAspect\" company=\"PRIRETIA\" filter=\"\"><location file=\"CLI.Aspect.DemoAspect.Graphics.Wizard\" ext=\"dll\"/></aspect>" +
                    "</caste></component></ace>");
                XManifestation manifest = new XManifestation();
                Assert.True(manifest.Read(file));
                XCastesBase castes = (manifest.Components.Find("SingleTaskWizard") as XComponent).Castes;
                // Plain concatenation, so LocalAppDataPath must end with a separator.
                string log = Services.LocalAppDataPath + "ACE.log";
                // The current length marks where this run's log output starts. The log file must
                // already exist.
                long logLength = new FileInfo(log).Length;
                // (the component runs in a process of its own, which has one client UI: here each run is the first)
                FieldInfo clientUI = typeof(CUI).GetField("Initialized", BindingFlags.Static | BindingFlags.NonPublic);
                // Cleared so that this run initialises the client UI as if it were the first in
                // the process.
                clientUI.SetValue(null, false);

                Thread ui = new Thread(() =>
                {
                    // The AutoResetEvent passed in is never set by the test.
                    SingleTaskWizard wizard = new SingleTaskWizard(new string[0], new AutoResetEvent(false));
                    Assert.True(wizard.Initialize(castes));
                    wizard.Run();
                });
                // The wizard's window needs a single-threaded apartment thread.
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Form form = null;
                // Waits both for the form to exist and for its FormLoaded field to be true, so the
                // controls are populated.
                Assert.True(Host.WaitFor(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "WizardForm")) != null
                    && Field<bool>(form, "FormLoaded")));
                try
                {
                    // Control.Invoke runs the action on the form's thread and rethrows its
                    // exceptions here, so failed asserts reach the test.
                    form.Invoke((MethodInvoker)delegate { user(form); });
                }
                finally
                {
                    // The form is closed on its thread, and Run is then expected to return within
                    // 30 seconds. The published object is removed and the flag is cleared, so the
                    // next run can publish and initialise again.
                    form.Invoke((MethodInvoker)delegate { form.Close(); });
                    Assert.True(ui.Join(30000));
                    Services.UnPublishObject("Component.SingleTaskWizard");
                    clientUI.SetValue(null, false);
                }

                // FileShare.ReadWrite lets the log be opened while the runtime still has it open
                // for writing.
                using (FileStream stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Only the text written after the recorded length, that is during this run, is
                    // checked.
                    stream.Seek(logLength, SeekOrigin.Begin);
                    Assert.DoesNotContain("NullReferenceException", new StreamReader(stream).ReadToEnd());
                }
            }
        }

        private static void DoubleClick(Control control)
        {
            // OnDoubleClick is protected, so it is invoked through reflection to raise the
            // DoubleClick event without a mouse.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void A_double_click_on_an_easy_task_runs_it()
        {
            WithTheWizard(form =>
            {
                TreeView tasks = (TreeView)Named(form, "tvEasyTask");
                tasks.SelectedNode = tasks.Nodes[1];
                // A double click on the selected easy task runs it, just as Go does.
                DoubleClick(tasks);
                ITask task = Field<ITask>(form, "CurTask");
                Assert.Equal("Easy ScreenSaver Setup Task (Graphics)", task.Title);
                Assert.Same(task.FirstStep, Field<IStep>(form, "CurStep"));
            });
        }

        [Fact]
        public void The_quick_settings_tab_shows_the_chosen_aspect_s_task_and_its_description_and_a_double_click_runs_it()
        {
            WithTheWizard(form =>
            {
                ((TabControl)Named(form, "tabControl")).SelectedTab = (TabPage)Named(form, "tabPageQSettings");
                TreeView tasks = (TreeView)Named(form, "tvQuickTask");
                Assert.Equal("Choose ScreenSaver and Password option", tasks.SelectedNode.Text);
                Assert.Equal("Choose the ScreenSaver you want.", Named(form, "lblDescritionForQuickTask").Text);

                DoubleClick(tasks);
                ITask task = Field<ITask>(form, "CurTask");
                Assert.Equal("Choose ScreenSaver and Password option", task.Title);
                Assert.Same(task.FirstStep, Field<IStep>(form, "CurStep"));
            });
        }
    }
}
