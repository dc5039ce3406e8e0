using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.StartNow;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using Xunit;
using StartNowComponent = VELVIVEX.CLI.Component.StartNow.StartNow;

namespace VELVIVEX.StartNow.Tests
{
    /// <summary>
    /// The StartNow component as CLI.EXE runs it, over the Runtime of this build (its Graphics caste on the
    /// simulated adapter), which has none of the aspects StartNow's pages show.
    /// </summary>
    public class StartNowComponentTests
    {
        public StartNowComponentTests()
        {
            Host.Ready();
        }

        [Fact]
        public void Without_a_Runtime_StartNow_shows_nothing_and_asks_to_be_run_again()
        {
            StartNowComponent startNow = new StartNowComponent(new string[0], new AutoResetEvent(false));

            Assert.Empty(Host.Starts(0, () => Assert.True(startNow.Run())));
        }

        [Fact]
        public void CLI_EXE_runs_StartNow_and_set_to_always_open_the_control_centre_with_nothing_to_show_it_starts_the_Dashboard()
        {
            Settings.WriteDismissable(new[] { "StartNow" }, "AlwaysStartCCC", true);
            try
            {
                using (new InProcessRuntime())
                {
                    // StartNow's entry in manifest/Core.xml
                    XComponent entry = InProcessRuntime.Entry("StartNow", "<component name=\"StartNow\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                        "<location file=\"CLI.Component.StartNow\" ext=\"dll\"/></component>");
                    VELVIVEX.CLI.EXE.Shell shell = new Client();
                    Assert.True((bool)InProcessRuntime.Call(shell, "Initialize", entry.Name, entry, new ArrayList()));

                    var starts = Host.Starts(1, () => Assert.True((bool)InProcessRuntime.Call(shell, "Run", new string[0], entry.Name)));

                    Assert.Equal(new[] { "Dashboard" }, Assert.Single(starts));
                    // kept: on a machine StartNow cannot serve, the choice is looked at on every start
                    Assert.Equal("True", Host.ReadUser("StartNow", "AlwaysStartCCC"));
                }
            }
            finally
            {
                Host.DeleteUser("StartNow", "AlwaysStartCCC");
            }
        }

        [Fact]
        public void The_graphics_page_over_this_builds_Runtime_has_nothing_to_show()
        {
            using (new Installed())
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SGraphicsCaste graphics = runtime.Component.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
                Assert.NotNull(graphics);
                GraphicsViewModelController page = new GraphicsViewModelController(null, graphics);

                // the Runtime tells a new listener the caste at once, on a pool thread, and that pass fills the page
                Assert.True(SpinWait.SpinUntil(() => !page.IsSupported && page.ViewModel.GroupSettingVisibility == System.Windows.Visibility.Collapsed, 10000));
                Assert.False(StartNowMainViewModelController.Supported(runtime.Component));
                page.Destroy();
            }
        }
    }

    /// <summary>
    /// The Runtime component with the Graphics caste in this process, run by the shell as CLI.EXE runs it,
    /// on a thread of its own.
    /// </summary>
    internal sealed class InProcessRuntime : IDisposable
    {
        private readonly Shell shell = new Client();
        private readonly Thread thread;

        internal InProcessRuntime()
        {
            XComponent runtime = Entry("Runtime", "<component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/><caste name=\"RT_GraphicsCaste_2\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.Graphics.Runtime\" ext=\"dll\"/></caste></component>");
            Assert.True((bool)Call(shell, "Initialize", runtime.Name, runtime, new ArrayList()));
            thread = new Thread(() => Call(shell, "Run", new string[0], "Runtime"));
            thread.Start();
            Assert.True(SpinWait.SpinUntil(() => Services.ConnectToObject("ProfileManager") != null, 60000));
        }

        /// <summary>
        /// A component's manifest entry as the shell gets it.
        /// </summary>
        internal static XComponent Entry(string name, string component)
        {
            string file = Path.Combine(Host.DataHome, Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<ace version=\"1\">" + component + "</ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(file));
            return (XComponent)manifest.Components.Find(name);
        }

        /// <summary>
        /// The shell's Initialize and Run, which CLI.EXE calls and keeps internal.
        /// </summary>
        internal static object Call(Shell shell, string method, params object[] arguments)
        {
            try
            {
                return typeof(Shell).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, arguments);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        internal IComponent Component
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        public void Dispose()
        {
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            Assert.True(thread.Join(30000));
            Services.UnPublishObject("Component.Runtime");
        }
    }
}
