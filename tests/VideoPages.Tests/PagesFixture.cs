using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;
using DashboardComponent = VELVIVEX.CLI.Component.Dashboard.Dashboard;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.VideoPages.Tests
{
    /// <summary>
    /// The Runtime with the video aspect (RT_MMVideo) over the simulated card, and a Dashboard over it with the
    /// video pages (DB_MMVideo), in this process as CLI.EXE runs them: the Runtime on a thread of its own, the
    /// Dashboard's user interface made where no window can be made, on a thread that runs its messages while the Runtime's
    /// loop waits (VELVIVEX.Tests.RuntimeLoop). The
    /// pages' controllers name a few WPF types, which Mono lacks; the tests get them from VELVIVEX.Tests.Wpf.
    /// </summary>
    public class PagesFixture : IDisposable
    {
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "VideoPages.Tests." + Guid.NewGuid().ToString("N"));
        private readonly Shell runtimeShell = new Client();
        private readonly Thread runtimeThread;
        private readonly Thread uiThread;
        private readonly IDisposable runtimeLoop;
        private readonly ApplicationContext context = new ApplicationContext();
        internal readonly DashboardComponent Dashboard;

        /// <summary>
        /// The window's aspect area: it shows the page of the entry clicked, and has Apply and Discard.
        /// </summary>
        internal readonly DBAspectAreaVMController Area;

        public PagesFixture()
            : this("MMVideo")
        {
        }

        /// <summary>
        /// The same with the aspect of that name (RT_ and DB_ before it, in CLI.Aspect.name.Graphics.Runtime and .Dashboard),
        /// and more runtime aspects where it needs them.
        /// </summary>
        protected PagesFixture(string aspect, params string[] moreRuntimeAspects)
            : this(new[] { aspect }.Concat(moreRuntimeAspects).ToArray(), aspect)
        {
        }

        /// <summary>
        /// The Runtime with those aspects and the Dashboard with the pages of these ("name", or "name/part" for DB_name in
        /// CLI.Aspect.part.Graphics.Dashboard).
        /// </summary>
        protected PagesFixture(string[] runtimeAspects, params string[] dashboardAspects)
        {
            VELVIVEX.Tests.Wpf.Install();
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            XComponent runtime = Component("Runtime", "CLI.Component.Runtime", "RT_GraphicsCaste_2", "CLI.Caste.Graphics.Runtime",
                "RT_", ".Graphics.Runtime", runtimeAspects);
            Assert.True((bool)Call(runtimeShell, "Initialize", runtime.Name, runtime, new ArrayList()));
            runtimeThread = new Thread(() => Call(runtimeShell, "Run", new string[0], "Runtime"));
            runtimeThread.Start();
            Assert.True(WaitFor(() => Services.ConnectToObject("ProfileManager") != null));
            runtimeLoop = VELVIVEX.Tests.RuntimeLoop.Hold();

            Dashboard = new DashboardComponent(new string[0], new AutoResetEvent(false));
            Assert.True(Dashboard.Initialize(Component("Dashboard", "CLI.Component.Dashboard", "DB_GraphicsCaste", "CLI.Caste.Graphics.Dashboard",
                "DB_", ".Graphics.Dashboard", dashboardAspects).Castes));
            ManualResetEvent ready = new ManualResetEvent(false);
            Exception failure = null;
            uiThread = new Thread(() =>
            {
                try
                {
                    Call(Dashboard, "Create_UI");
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
            Area = new DBAspectAreaVMController(Controller, null);
        }

        internal IDBTreeNodeRoot Tree
        {
            get { return (IDBTreeNodeRoot)Property(Dashboard, "Tree"); }
        }

        internal DBDashboardDialogController Controller
        {
            get { return (DBDashboardDialogController)Property(Dashboard, "Controller"); }
        }

        internal IComponent Runtime
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        /// <summary>
        /// Runs the action on the dashboard's thread, as the window's clicks run.
        /// </summary>
        internal void OnUI(Action action)
        {
            DBUI.IDBForm.Form.Invoke(action);
        }

        /// <summary>
        /// A click on a navigation entry.
        /// </summary>
        internal void Click(IDBTreeLocation location)
        {
            OnUI(() => ServiceLocator.Instance.GetService<IMenuItemEvent>().MenuItemClick(new DBMenuItem { Tag = location }));
        }

        /// <summary>
        /// Clicks the page's navigation entry; the page's form as it shows.
        /// </summary>
        internal Control Open(string leafName)
        {
            IDBTreeNodeLeaf leaf = Tree.FindLeaf(leafName, true);
            Assert.NotNull(leaf);
            Click(leaf);
            IDBTreePage page = leaf.IDBTreePages[0];
            Control form = null;
            // (The page stays without a window of its own: in this process the Runtime's hotkey window runs a
            // message loop too, and Mono's X11 loops take each other's events, so a shown scroll bar would hang.)
            OnUI(() => form = ((VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBPageWinformHostViewModel)page.IDBAspectViewModelController.Create()).IDBPageForm as Control);
            Assert.NotNull(form);
            Settle();
            return form;
        }

        /// <summary>
        /// As a user's next move comes: after the Runtime's notice of the last change has reached the page (which,
        /// without a window, takes it on the Runtime's thread).
        /// </summary>
        internal void Settle()
        {
            Thread.Sleep(300);
            OnUI(() => { });
        }

        /// <summary>
        /// Ticks or clears a box as a click does.
        /// </summary>
        internal void Check(CheckBox box, bool on)
        {
            OnUI(() => box.Checked = on);
            Settle();
        }

        /// <summary>
        /// The Apply button of the Dashboard's aspect area; a keep-or-revert question that a page asks after it is answered
        /// with that button (Yes by default).
        /// </summary>
        internal void Apply(string answer = "btnYes")
        {
            OnUI(() =>
            {
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.Find(answer, true).Length > 0);
                        if (null != question)
                        {
                            ((Button)question.Controls.Find(answer, true)[0]).PerformClick();
                        }
                    };
                    timer.Start();
                    Area.Apply();
                }
            });
            Settle();
        }

        internal T Find<T>(Control page, string name) where T : Control
        {
            T found = null;
            OnUI(() => found = page.Controls.Find(name, true).OfType<T>().First());
            return found;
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

        private static XComponent Component(string name, string file, string casteName, string casteFile, string prefix, string suffix, params string[] aspects)
        {
            string path = Path.Combine(DataHome, name + ".xml");
            // ("name|filter": the aspect with that filter, which a device aspect of the first generation needs where the
            // driver doesn't name its second generation)
            string entries = string.Concat(aspects.Select(entry => entry.Split('|')).Select(aspect => "<aspect name=\"" + prefix + aspect[0].Split('/').First() +
                "\" company=\"PRIRETIA\" filter=\"" + aspect.Skip(1).FirstOrDefault() + "\"><location file=\"CLI.Aspect." + aspect[0].Split('/').Last() + suffix + "\" ext=\"dll\"/></aspect>"));
            File.WriteAllText(path, "<ace version=\"1\"><component name=\"" + name + "\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"" + file + "\" ext=\"dll\"/><caste name=\"" + casteName + "\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"" + casteFile + "\" ext=\"dll\"/>" + entries + "</caste></component></ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(path));
            return manifest.Components.Find(name) as XComponent;
        }

        private static object Property(object target, string name)
        {
            return target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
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

        public void Dispose()
        {
            OnUI(() =>
            {
                Area.Destroy();
                Call(Dashboard, "Destroy_UI");
                // (Mono posts the loop's quit to the window of the context's main form, without one to the thread that made
                // the first window, the tests' own, where it ended the next dialog shown there: a form of this thread takes it)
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

    [CollectionDefinition("Video pages")]
    public class PagesCollection : ICollectionFixture<PagesFixture>
    {
    }
}
