/*
 * Starts the Runtime component inside the test process, on its own thread, from a manifest written
 * into a fresh temporary data directory. It seeds the update notification settings first and sets
 * up the dashboard UI once ProfileManager is published. Tests reach aspect states through the
 * Graphics caste's first adapter with Get. They change Requested values, and Apply puts them,
 * applies the component and reads the state back; the tests then check Current values and stored
 * settings. Page tests build dashboard, wizard and tutorial forms through nonpublic constructors
 * and methods, with Fake interfaces standing in for the tree around them. Test parallelization is
 * off because every test shares the one Runtime and its settings.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Shared;
using VELVIVEX.CLI.Aspect.LanviNex.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared;
using VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.Information.Tests
{
    /// <summary>
    /// The Runtime with the Graphics caste and the information runtime aspects (as manifest/Core.xml names
    /// them), in this process, run by the shell as CLI.EXE runs it, over the simulated adapter of this process.
    /// </summary>
    public sealed class RuntimeFixture : IDisposable
    {
        /// <summary>
        /// A new GUID in "N" form (32 hex digits, no hyphens) gives each process its own data
        /// directory; being static, it is made once per process.
        /// </summary>
        private static readonly string DataHome = Path.Combine(Path.GetTempPath(), "Information.Tests." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Name and file pairs: even entries are aspect names and the following odd entries are the
        /// files that implement them.
        /// </summary>
        private static readonly string[] Aspects =
        {
            "RT_InfoCentre", "CLI.Aspect.InfoCentre.Graphics.Runtime", "RT_UpdateNotification", "CLI.Aspect.UpdateNotification.Graphics.Runtime",
            "RT_LanviNex", "CLI.Aspect.LanviNex.Graphics.Runtime",
        };
        /// <summary>
        /// Settings paths shared with the tests for reading the stored values back.
        /// </summary>
        internal static readonly string[] UpdateNotification = { "Graphics", "UpdateNotification" };
        internal static readonly string[] LanviNex = { "Graphics", "LanviNex" };
        private readonly Shell shell = new Client();
        private readonly Thread thread;
        private readonly IDisposable loop;

        public RuntimeFixture()
        {
            VELVIVEX.Tests.Wpf.Install();
            Directory.CreateDirectory(DataHome);
            // XDG_DATA_HOME points at the temporary directory for the rest of the process.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // The installed version that the driver doesn't report, and the last check long ago (a check falls due).
            Settings.WriteSetting(new[] { "Graphics", "UpdateNotification", "Catalyst" }, "TestVersion", "8.632.1.2000");
            Settings.WriteSetting(UpdateNotification, "LastUpdateCheckDate", DateTime.Now.AddDays(-30).ToLongDateString());
            Settings.WriteSetting(UpdateNotification, "AutomaticUpdate", bool.FalseString);
            string entries = "";
            for (int i = 0; i < Aspects.Length; i += 2)
            {
                // Each pair becomes one aspect element; i = 0 gives RT_InfoCentre located in
                // CLI.Aspect.InfoCentre.Graphics.Runtime.dll.
                entries += "<aspect name=\"" + Aspects[i] + "\" company=\"PRIRETIA\" filter=\"\"><location file=\"" + Aspects[i + 1] + "\" ext=\"dll\"/></aspect>";
            }
            string file = Path.Combine(DataHome, "Runtime.xml");
            // One single-instance Runtime component whose Graphics caste holds the three aspect
            // entries built above.
            File.WriteAllText(file, "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/><caste name=\"RT_GraphicsCaste_2\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.Graphics.Runtime\" ext=\"dll\"/>" + entries + "</caste></component></ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(file));
            // The cast with as yields null if the Runtime entry is not an XComponent, and the call
            // below would then throw.
            XComponent component = manifest.Components.Find("Runtime") as XComponent;
            // Initialize is nonpublic and is given the component's name, its manifest entry and an
            // empty ArrayList; it must return true.
            Assert.True((bool)typeof(Shell).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(shell, new object[] { component.Name, component, new ArrayList() }));
            // Run keeps the thread busy for as long as the component runs; Dispose joins this
            // thread after asking the component to exit.
            thread = new Thread(() => typeof(Shell).GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, new object[] { new string[0], "Runtime" }));
            thread.Start();
            // Polls up to 600 times with 100 ms sleeps, about a minute, until ProfileManager is
            // published. The loop does not assert, so a timeout shows only as later failures.
            for (int i = 0; i < 600 && Services.ConnectToObject("ProfileManager") == null; i++) { Thread.Sleep(100); }
            // the tests' windows have their own loops (VELVIVEX.Tests.RuntimeLoop)
            loop = VELVIVEX.Tests.RuntimeLoop.Hold();
            Dashboard();
        }

        /// <summary>The Dashboard's user interface as the WPF pages see it: the Runtime, the standard view, a window.</summary>
        private void Dashboard()
        {
            // DBUI is built over the running component. The form reports a standard user, and a
            // WPF window is set for pages that need one.
            DBUI ui = new DBUI(Component, "DBUI");
            ui.SetIDBForm(new Fake<IDBForm>().On("get_UserType", a => UserType.Standard).Object);
            ui.SetWPFWindow(new System.Windows.Window());
        }

        /// <summary>
        /// A WPF page's aspect controller (made as its dashboard aspect makes it) shown on a page of the adapter whose
        /// aspect sends it the Runtime's state of that aspect; the page's view model.
        /// </summary>
        public T ShowPage<T>(string assembly, string controller, string aspectName) where T : DBPageViewModel
        {
            NotifyCCAA notify = null;
            // The controller subscribes to ValueChanges while showing; the handler it passes as
            // the first argument is captured in notify.
            IDBAspect aspect = new Fake<IDBAspect>().On("add_ValueChanges", a => notify = (NotifyCCAA)a[0]).Object;
            IDBTreeNodeRoot root = new Fake<IDBTreeNodeRoot>().On("get_UserType", a => UserType.Standard).Object;
            IDBTreePage page = new Fake<IDBTreePage>().On("get_IDBAspect", a => aspect).On("get_Root", a => root).Object;
            IDBAspectViewModelController pages = (IDBAspectViewModelController)Activator.CreateInstance(Assembly.Load(assembly).GetType(controller),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { controller }, null);
            pages.Show(page);
            // Show has to run before this call so that notify is set. The Runtime's current state
            // of the aspect is then delivered as an update, and only after that does Create make
            // the view model.
            notify(null, Get<SAspect>(aspectName));
            return (T)pages.Create();
        }

        public IComponent Component
        {
            // Looked up on every access, so it is null whenever no IComponent is published under
            // "Runtime".
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        /// <summary>What the adapter publishes of the aspect.</summary>
        public T Get<T>(string aspectName) where T : SAspect
        {
            // Only the Graphics caste's first adapter is asked. The as cast yields null when the
            // aspect is not of type T.
            return Component.GetSCaste("Graphics").ICaste.GetSAdapter(0).IAdapter.GetSAspect(aspectName) as T;
        }

        /// <summary>A page's Put and OK.</summary>
        public T Apply<T>(T aspect) where T : SAspect
        {
            // Put sends the requested values, the component's Apply makes them take effect, and a
            // fresh Get returns the state as it now is.
            aspect.IAspect.Put(aspect);
            Component.Apply();
            return Get<T>(aspect.InstanceName);
        }

        public void Dispose()
        {
            // The order matters: the loop is released, the component is asked to exit, its thread
            // gets 30 seconds to finish, and only then is the component unpublished.
            loop.Dispose();
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            Assert.True(thread.Join(30000));
            Services.UnPublishObject("Component.Runtime");
        }
    }

    public class InformationTests : IClassFixture<RuntimeFixture>
    {
        private readonly RuntimeFixture runtime;

        public InformationTests(RuntimeFixture runtime)
        {
            this.runtime = runtime;
        }

        [Fact]
        public void The_information_centre_reads_the_card_and_the_system()
        {
            // RefreshInformation returns a newly read SInfoCentre instead of the state cached when
            // the aspect was fetched.
            SInfoCentre info = (runtime.Get<SInfoCentre>(SInfoCentre.AspectName).IAspect as IInformationCentre).RefreshInformation();
            // The exact BIOS version string that this process's adapter reports; the tests below
            // look for the same text.
            Assert.Equal("113-B50701-100", info.BIOSVersion);
            Assert.False(string.IsNullOrEmpty(info.AdapterName));
            Assert.False(string.IsNullOrEmpty(info.WindowsVersion));
        }

        [Fact]
        public void The_information_page_lists_the_card_copies_it_and_opens_System_Info()
        {
            const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
            Assembly dashboard = Assembly.Load("CLI.Aspect.InfoCentre.Graphics.Dashboard");
            Type formType = dashboard.GetType("VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard.InformationCentreForm");
            object hardware = Enum.Parse(dashboard.GetType("VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard.InformationType"), "GraphicsHardware");
            // The page is made for the GraphicsHardware view and placed in a shown window, so its
            // controls have handles before they are filled.
            UserControl page = (UserControl)Activator.CreateInstance(formType, Inner, null, new[] { hardware }, null);
            using (Form window = new Form())
            {
                window.Controls.Add(page);
                window.Show();
                // What the page's Show does before the caste's update reaches it.
                formType.GetField("StringHolder", Inner).SetValue(page, Activator.CreateInstance(dashboard.GetType("VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard.StringHolder"), true));
                formType.GetField("Showing", Inner).SetValue(page, true);
                SGraphicsCaste caste = runtime.Component.GetSCaste("Graphics") as SGraphicsCaste;
                // Passing the caste and all its adapters, as an update from the caste would, fills
                // the list.
                formType.GetMethod("GraphicsCasteValueUpdated", Inner).Invoke(page, new object[] { caste, caste.ICaste.GetSAdapters() });

                ListView list = (ListView)formType.GetField("lstvwInfoCentre", Inner).GetValue(page);
                // The version is expected in the second column, so items with a single column are
                // skipped.
                Assert.Contains(list.Items.Cast<ListViewItem>(), item => item.SubItems.Count > 1 && item.SubItems[1].Text == "113-B50701-100");

                formType.GetMethod("menuItemListViewCopyAll_Click", Inner).Invoke(page, new object[] { null, EventArgs.Empty });
                Assert.Contains("113-B50701-100", CopiedText());

                // Records the System Info processes already running, so that only one started by
                // the click counts.
                int[] before = Process.GetProcesses().Where(p => IsSystemInfo(p)).Select(p => p.Id).ToArray();
                formType.GetMethod("btnSystemInfo_Click", Inner).Invoke(page, new object[] { null, EventArgs.Empty });
                Process systemInfo = null;
                // Waits up to 50 times 100 ms, five seconds, for a new System Info process; it is
                // killed after the check.
                for (int i = 0; i < 50 && systemInfo == null; i++) { Thread.Sleep(100); systemInfo = Process.GetProcesses().FirstOrDefault(p => !before.Contains(p.Id) && IsSystemInfo(p)); }
                Assert.NotNull(systemInfo);
                systemInfo.Kill();
            }
        }

        // What the copy put on the clipboard, read from Mono's own clipboard store. (Mono's Clipboard.GetText
        // asks the X server, which asks this same process; with the Runtime's hot key thread sharing its X lock
        // that took minutes on a loaded machine and came back empty.)
        private static string CopiedText()
        {
            const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic;
            // Reads the static Clipboard field of Mono's XplatUIX11 and calls its GetPlainText,
            // both nonpublic.
            object clipboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Clipboard", Any | BindingFlags.Static).GetValue(null);
            return (string)clipboard.GetType().GetMethod("GetPlainText", Any | BindingFlags.Instance).Invoke(clipboard, null);
        }

        private static bool IsSystemInfo(Process process)
        {
            // A process's command line is read from /proc; a process that ends before its file is
            // read raises IOException and counts as not a match.
            try { return File.ReadAllText("/proc/" + process.Id + "/cmdline").Contains("msinfo32.exe"); }
            catch (IOException) { return false; }
        }

        [Fact]
        public void Automatic_update_notification_is_kept_as_the_users_setting()
        {
            SUpdateNotification update = runtime.Get<SUpdateNotification>(SUpdateNotification.AspectName);
            Assert.False(update.AutoUpdateNotification.Control.Current);
            update.AutoUpdateNotification.Control.Requested = true;
            update = runtime.Apply(update);
            Assert.True(update.AutoUpdateNotification.Control.Current);
            // The setting is stored as the string form of the boolean, so True is written after it
            // is switched on.
            Assert.Equal(bool.TrueString, Settings.ReadSetting(RuntimeFixture.UpdateNotification, "AutomaticUpdate"));

            update.AutoUpdateNotification.Control.Requested = false;
            Assert.False(runtime.Apply(update).AutoUpdateNotification.Control.Current);
            Assert.Equal(bool.FalseString, Settings.ReadSetting(RuntimeFixture.UpdateNotification, "AutomaticUpdate"));
        }

        [Fact]
        public void Check_now_asks_the_update_server_and_remind_me_later_sets_the_reminder()
        {
            // A free port of this machine, so that a run beside this one doesn't take the same.
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://localhost:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            // Mono runs UpdateServer.exe from the current directory set by the fixture, with
            // output redirected so its first line can be read.
            Process server = Process.Start(new ProcessStartInfo("mono", "UpdateServer.exe " + url) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            try
            {
                // ReadLine blocks until the server prints its first line, so the check below
                // starts only once the server listens.
                Assert.StartsWith("UpdateServer listening", server.StandardOutput.ReadLine());
                Settings.WriteSetting(RuntimeFixture.UpdateNotification, "Server", url);
                Settings.WriteSetting(RuntimeFixture.UpdateNotification, "ReminderSet", string.Empty);
                SUpdateNotification update = runtime.Get<SUpdateNotification>(SUpdateNotification.AspectName);
                update.TriggerUpdateCheck.Control.Requested = true;
                runtime.Apply(update);

                Form dialog = null;
                // Polls up to 30 seconds for a visible form whose type name is
                // UpdateNotificationDlg.
                for (int i = 0; i < 300 && dialog == null; i++)
                {
                    Thread.Sleep(100);
                    dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "UpdateNotificationDlg" && f.Visible);
                }
                Assert.NotNull(dialog);
                // The answer from the server arrives after the dialog appears, so
                // UpdateIsAvailable is polled for up to ten seconds.
                for (int i = 0; i < 100 && !(bool)dialog.GetType().GetProperty("UpdateIsAvailable").GetValue(dialog); i++) { Thread.Sleep(100); }
                // The server's newest package for this device (DEV_0001), newer than the installed 8.632.1.2000.
                Assert.True((bool)dialog.GetType().GetProperty("UpdateIsAvailable").GetValue(dialog));
                // The version the server offers is expected as this exact string.
                Assert.Equal("8.640.0.0", dialog.GetType().GetProperty("AvailableVersion").GetValue(dialog));
                // Invoke runs the click on the dialog's own thread.
                dialog.Invoke(new Action(() => ((Button)dialog.Controls.Find("btnRemindMe", true)[0]).PerformClick()));
                for (int i = 0; i < 100 && !Services.TRUE(Settings.ReadSetting(RuntimeFixture.UpdateNotification, "ReminderSet")); i++) { Thread.Sleep(100); }
                Assert.Equal(bool.TrueString, Settings.ReadSetting(RuntimeFixture.UpdateNotification, "ReminderSet"));
                // A check made today stores today's long date, replacing the value set thirty days
                // back.
                Assert.Equal(DateTime.Now.ToLongDateString(), Settings.ReadSetting(RuntimeFixture.UpdateNotification, "LastUpdateCheckDate"));
            }
            finally
            {
                // The server is killed only if it is still running, so a server that has already
                // ended does not make Kill throw.
                if (!server.HasExited) server.Kill();
            }
        }

        [Fact]
        public void The_web_page_settings_read_back_and_show_on_startup_sets_the_dashboards_first_page()
        {
            SLanviNex lanviNex = runtime.Get<SLanviNex>(SLanviNex.AspectName);
            Assert.NotNull(lanviNex);
            lanviNex.AllowWebContent.AllowWebContent.Requested = false;
            lanviNex.ShowPageOnStartup.ShowPageOnStartup.Requested = false;
            lanviNex = runtime.Apply(lanviNex);
            Assert.False(lanviNex.AllowWebContent.AllowWebContent.Current);
            // Each page setting is stored under the LanviNex settings path as a boolean string.
            Assert.Equal(bool.FalseString, Settings.ReadSetting(RuntimeFixture.LanviNex, "AllowWebContent"));

            lanviNex.ShowPageOnStartup.ShowPageOnStartup.Requested = true;
            lanviNex = runtime.Apply(lanviNex);
            Assert.True(lanviNex.ShowPageOnStartup.ShowPageOnStartup.Current);
            Assert.Equal(bool.TrueString, Settings.ReadSetting(RuntimeFixture.LanviNex, "ShowPageOnStartup"));
            Assert.Equal("LeafName=Leaf_LanviNex", Settings.ReadSetting(new[] { "Dashboard" }, "ForcePage"));
        }
        [Fact]
        public void The_update_notification_page_switches_automatic_notification()
        {
            DB_UpdateNotificationPageViewModel page = runtime.ShowPage<DB_UpdateNotificationPageViewModel>("CLI.Aspect.UpdateNotification.Graphics.Dashboard",
                "VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Dashboard.DB_UpdateNotificationViewModelController", SUpdateNotification.AspectName);
            // Starts from automatic update off, as the fixture seeds it and as the earlier test
            // leaves it.
            Assert.False(page.AutoUpdate_IsEnabled);
            Assert.Equal(System.Windows.Visibility.Collapsed, page.ScheduledUpdateCheckDate_Visibility);

            page.AutoUpdate_IsEnabled = true;
            // Setting the property alone is not enough; running the command applies the change to
            // the Runtime.
            page.AutoUpdate_Command.Execute(null);
            Assert.True(runtime.Get<SUpdateNotification>(SUpdateNotification.AspectName).AutoUpdateNotification.Control.Current);
            Assert.Equal(bool.TrueString, Settings.ReadSetting(RuntimeFixture.UpdateNotification, "AutomaticUpdate"));
            page.AutoUpdate_IsEnabled = false;
            page.AutoUpdate_Command.Execute(null);
            Assert.Equal(bool.FalseString, Settings.ReadSetting(RuntimeFixture.UpdateNotification, "AutomaticUpdate"));
        }

        [Fact]
        public void The_web_page_shows_its_settings_and_turns_show_on_startup_off()
        {
            SLanviNex lanviNex = runtime.Get<SLanviNex>(SLanviNex.AspectName);
            lanviNex.ShowPageOnStartup.ShowPageOnStartup.Requested = true;
            lanviNex.AllowWebContent.AllowWebContent.Requested = false;
            // The values are applied before the page is shown, so the page must read them from the
            // state delivered in ShowPage.
            runtime.Apply(lanviNex);
            DB_LanviNexPageViewModel page = runtime.ShowPage<DB_LanviNexPageViewModel>("CLI.Aspect.LanviNex.Graphics.Dashboard",
                "VELVIVEX.CLI.Aspect.LanviNex.Graphics.Dashboard.DB_LanviNexViewModelController", SLanviNex.AspectName);
            Assert.True(page.ShowPageOnStartup);
            Assert.False(page.AllowWebContent);
            Assert.Equal(System.Windows.Visibility.Visible, page.ShowPageOnStartupVisibility);

            page.ShowPageOnStartup = false;
            page.ShowPageOnStartup_Command.Execute(null);
            Assert.False(runtime.Get<SLanviNex>(SLanviNex.AspectName).ShowPageOnStartup.ShowPageOnStartup.Current);
            Assert.Equal(bool.FalseString, Settings.ReadSetting(RuntimeFixture.LanviNex, "ShowPageOnStartup"));
            // A null read means no ForcePage entry remains after show-on-startup is turned off.
            Assert.Null(Settings.ReadSetting(new[] { "Dashboard" }, "ForcePage"));
        }

        [Fact]
        public void The_wizards_information_step_shows_the_software_or_the_hardware_of_the_card()
        {
            const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
            Assembly wizard = Assembly.Load("CLI.Aspect.InfoCentre.Graphics.Wizard");
            // StringHolder is created through its nonpublic constructor; the true argument allows
            // that.
            object strings = Activator.CreateInstance(wizard.GetType("VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard.StringHolder"), true);
            Type stepType = wizard.GetType("VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard.WZ_Step_ChooseInformation");
            IStep step = (IStep)Activator.CreateInstance(stepType, Inner, null, new[] { strings }, null);
            SCaste caste = runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
            Panel panel = new Panel();
            HCaste hCaste = new Fake<HCaste>().On("get_SCaste", a => caste).Object;
            HAdapter adapter = new Fake<HAdapter>().On("get_SAdapter", a => caste.ICaste.GetSAdapter(0)).On("get_Caste", a => hCaste).Object;
            // The task hands the step this aspect. Its panel receives the step's form, and its
            // adapter leads to the caste and to adapter 0.
            IWZAspect aspect = new Fake<IWZAspect>().On("get_PlugInPanel", a => panel).On("get_Adapter", a => adapter).Object;
            Form window = new Form();
            window.Controls.Add(panel);
            window.Show();
            step.ShowStep(new Fake<ITask>().On("get_IWZAspect", a => aspect).Object);

            // ShowStep put the step's form into the panel as its first control.
            UserControl form = (UserControl)panel.Controls[0];
            TabControl tabs = (TabControl)form.Controls.Find("tabControlInfoType", true)[0];
            ListView software = (ListView)form.Controls.Find("lstviewSoftware", true)[0];
            ListView hardware = (ListView)form.Controls.Find("lstvwHardware", true)[0];
            // The software list fills at once, its first column expected to read the literal text
            // lblstrInfoCentreProvider.Text.
            Assert.Contains(software.Items.Cast<ListViewItem>(), item => item.SubItems[0].Text == "lblstrInfoCentreProvider.Text");
            // The hardware list stays empty until its tab is chosen.
            Assert.Empty(hardware.Items);
            tabs.SelectedIndex = 1;
            Assert.Contains(hardware.Items.Cast<ListViewItem>(), item => item.SubItems.Count > 1 && item.SubItems[1].Text == "113-B50701-100");
            // The step keeps its form in static state, so Cleanup runs before the window goes
            // away.
            stepType.GetMethod("Cleanup", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            window.Dispose();
        }
        [Fact]
        public void The_tutorial_information_page_lists_the_adapter_when_it_updates()
        {
            const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
            Assembly tutorial = Assembly.Load("CLI.AIB.TutorialInfoCentre.Tutorial.Dashboard");
            object strings = Activator.CreateInstance(tutorial.GetType("VELVIVEX.CLI.AIB.TutorialInfoCentre.Tutorial.Dashboard.StringHolder"), true);
            Type pageType = tutorial.GetType("VELVIVEX.CLI.AIB.TutorialInfoCentre.Tutorial.Dashboard.GUI_Std");
            UserControl page = (UserControl)Activator.CreateInstance(pageType, Inner, null, new[] { strings }, null);
            SCaste caste = runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
            HCaste hCaste = new Fake<HCaste>().On("get_SCaste", a => caste).Object;
            HAdapter adapter = new Fake<HAdapter>().On("get_Caste", a => hCaste).Object;
            IDBAspect aspect = new Fake<IDBAspect>().On("get_Adapter", a => adapter).Object;
            IDBTreeNodeRoot root = new Fake<IDBTreeNodeRoot>().On("get_IDBAspect", a => aspect).Object;
            // Show is taken by its exact parameter type IDBTreeNodeLeaf. The leaf's root leads
            // through the aspect and adapter to the Graphics caste.
            pageType.GetMethod("Show", Inner, null, new[] { typeof(IDBTreeNodeLeaf) }, null).Invoke(page, new object[] { new Fake<IDBTreeNodeLeaf>().On("get_Root", a => root).Object });

            SGraphicsAdapter update = (SGraphicsAdapter)caste.ICaste.GetSAdapter(0);
            // An update carrying adapter 0 fills the list, and the adapter's own name is expected
            // in the second column.
            pageType.GetMethod("AdapterValueUpdated", Inner).Invoke(page, new object[] { null, update });
            ListView list = (ListView)page.Controls.Find("listViewData", true)[0];
            Assert.Contains(list.Items.Cast<ListViewItem>(), item => item.SubItems.Count > 1 && item.SubItems[1].Text == update.AdapterName);
            page.Dispose();
        }
    }
}
