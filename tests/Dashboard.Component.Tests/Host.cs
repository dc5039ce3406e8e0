using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;
using DashboardComponent = VELVIVEX.CLI.Component.Dashboard.Dashboard;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.Dashboard.Component.Tests
{
    /// <summary>
    /// What the tests share: a data folder of their own (log, published objects), and the manifest entries
    /// the shipped manifest has for the Runtime and the Dashboard with the Demo aspect.
    /// </summary>
    internal static class Host
    {
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "Dashboard.Component.Tests." + Guid.NewGuid().ToString("N"));
        internal static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        static Host()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(Bin);
        }

        internal static XComponent Component(string name, string file, string casteName, string casteFile, string aspectName, string aspectFile)
        {
            string path = Path.Combine(DataHome, name + ".xml");
            File.WriteAllText(path, "<ace version=\"1\"><component name=\"" + name + "\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"" + file + "\" ext=\"dll\"/><caste name=\"" + casteName + "\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"" + casteFile + "\" ext=\"dll\"/><aspect name=\"" + aspectName + "\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"" + aspectFile + "\" ext=\"dll\"/></aspect></caste></component></ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(path));
            return manifest.Components.Find(name) as XComponent;
        }

        internal static object Call(object target, string method, params object[] arguments)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// What the log got since the given length.
        /// </summary>
        internal static string LogSince(long length)
        {
            using (FileStream file = new FileStream(Services.LocalAppDataPath + "ACE.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                file.Seek(length, SeekOrigin.Begin);
                return new StreamReader(file).ReadToEnd();
            }
        }

        internal static long LogLength
        {
            get
            {
                string log = Services.LocalAppDataPath + "ACE.log";
                return File.Exists(log) ? new FileInfo(log).Length : 0;
            }
        }

        /// <summary>
        /// Runs "CLI.EXE &lt;arguments&gt;" from bin/ as a user starts it, with the tests' data folder; its exit code.
        /// </summary>
        internal static int RunProgram(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "CLI.EXE.exe " + arguments);
            start.WorkingDirectory = Bin;
            start.UseShellExecute = false;
            start.EnvironmentVariables["XDG_DATA_HOME"] = DataHome;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process run = Process.Start(start))
            {
                Assert.True(run.WaitForExit(120000));
                return run.ExitCode;
            }
        }

        internal static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300; i++)
            {
                if (condition()) { return true; }
                Thread.Sleep(100);
            }
            return false;
        }
    }

    /// <summary>
    /// The Runtime with its Graphics caste and the Demo aspect in this process, run by the shell as CLI.EXE
    /// runs it, on a thread of its own; and one Dashboard over it whose user interface is made as its run
    /// makes it, where no window can be made, on a thread of its own that runs its messages (OnUI) while the Runtime's loop
    /// waits (VELVIVEX.Tests.RuntimeLoop). A
    /// process holds one dashboard (DBUI).
    /// </summary>
    public sealed class DashboardFixture : IDisposable
    {
        private readonly Shell runtimeShell = new VELVIVEX.CLI.EXE.Client();
        private readonly Thread runtimeThread;
        private readonly Thread uiThread;
        private readonly IDisposable runtimeLoop;
        private readonly ApplicationContext context = new ApplicationContext();
        internal readonly DashboardComponent Dashboard;

        public DashboardFixture()
        {
            Assert.Equal(0, RunCsharp());
            XComponent runtime = Host.Component("Runtime", "CLI.Component.Runtime", "RT_GraphicsCaste_2", "CLI.Caste.Graphics.Runtime",
                "RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime");
            Assert.True((bool)Host.Call(runtimeShell, "Initialize", runtime.Name, runtime, new System.Collections.ArrayList()));
            runtimeThread = new Thread(() => Host.Call(runtimeShell, "Run", new string[0], "Runtime"));
            runtimeThread.Start();
            Assert.True(Host.WaitFor(() => Services.ConnectToObject("ProfileManager") != null));
            runtimeLoop = VELVIVEX.Tests.RuntimeLoop.Hold();

            Dashboard = new DashboardComponent(new string[0], new AutoResetEvent(false));
            Assert.True(Dashboard.Initialize(Host.Component("Dashboard", "CLI.Component.Dashboard", "DB_GraphicsCaste", "CLI.Caste.Graphics.Dashboard",
                "DB_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Dashboard").Castes));
            ManualResetEvent ready = new ManualResetEvent(false);
            Exception failure = null;
            uiThread = new Thread(() =>
            {
                try
                {
                    Host.Call(Dashboard, "Create_UI");
                }
                catch (Exception e)
                {
                    failure = e;
                }
                ready.Set();
                if (null == failure)
                {
                    Application.Run(context);
                }
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            ready.WaitOne();
            if (null != failure)
            {
                throw failure;
            }
        }

        /// <summary>
        /// Runs the action on the dashboard's thread, as the window's clicks run.
        /// </summary>
        internal void OnUI(Action action)
        {
            DBUI.IDBForm.Form.Invoke(action);
        }

        internal IComponent Runtime
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        /// <summary>
        /// Registers the shipped manifest (manifest/register.csx), which a program started from bin/ reads.
        /// </summary>
        private static int RunCsharp()
        {
            ProcessStartInfo start = new ProcessStartInfo("csharp", "manifest/register.csx");
            start.WorkingDirectory = Path.GetFullPath(Path.Combine(Host.Bin, ".."));
            start.UseShellExecute = false;
            using (Process run = Process.Start(start))
            {
                run.WaitForExit();
                return run.ExitCode;
            }
        }

        public void Dispose()
        {
            OnUI(() =>
            {
                Host.Call(Dashboard, "Destroy_UI");
                // (Mono posts the loop's quit to the window of the context's main form, without one to the thread that made
                // the first window: a form of this thread takes it, so that the loop has ended before the Runtime's goes on)
                context.MainForm = new Form();
                context.MainForm.Handle.ToString();
                context.ExitThread();
            });
            Dashboard.Destroy();
            Services.UnPublishObject("Component.Dashboard");
            Assert.True(uiThread.Join(30000));
            runtimeLoop.Dispose();
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            Assert.True(runtimeThread.Join(30000));
            Services.UnPublishObject("Component.Runtime");
        }
    }

    [CollectionDefinition("Dashboard")]
    public class DashboardCollection : ICollectionFixture<DashboardFixture>
    {
    }
}
