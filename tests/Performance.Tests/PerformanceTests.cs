/*
 * Starts the graphics Runtime component inside the test process over a simulated adapter, and
 * drives its performance aspects with xUnit the way dashboard pages and hotkeys would.
 * RuntimeFixture writes a manifest into a fresh temporary folder, initializes the shell by
 * reflection, and runs it on its own thread. It then waits until the Runtime is published with its
 * profile manager, and tears everything down once, after the class's tests. Tests read an aspect
 * with Get, change Requested values and commit them with Apply. They then check the aspect's
 * Current values and what the simulated device recorded. All tests share one Runtime and one
 * device, so parallel runs are off and tests set shared settings back.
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
using AEM.Plugin.HotKeys.Shared;
using HotKeySource;
using SimulatedDevice;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Aspect.AForce.Graphics.Shared;
using VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared;
using VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared;
using VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.Performance.Tests
{
    /// <summary>
    /// The Runtime with the Graphics caste and the performance runtime aspects (as manifest/Core.xml names
    /// them), in this process, run by the shell as CLI.EXE runs it, over the simulated adapter of this process.
    /// </summary>
    public sealed class RuntimeFixture : IDisposable
    {
        /// <summary>
        /// One folder per test run, named with a new GUID without dashes, so a manifest or settings
        /// written here cannot meet those of another run.
        /// </summary>
        private static readonly string DataHome = Path.Combine(Path.GetTempPath(), "Performance.Tests." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Pairs of an aspect name followed by the runtime assembly file that holds it. The
        /// constructor walks this array two at a time, so it must keep an even length and the
        /// name-then-file order.
        /// </summary>
        private static readonly string[] Aspects =
        {
            "RT_AForce", "CLI.Aspect.AForce.Graphics.Runtime", "RT_VPURecover", "CLI.Aspect.VPURecover.Graphics.Runtime",
            "RT_IntegratedUMAFrameBuffer", "CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Runtime", "RT_SmartGart", "CLI.Aspect.SmartGart.Graphics.Runtime",
            "RT_OverDrive3", "CLI.Aspect.OverDrive3.Graphics.Runtime", "RT_OverDrive2", "CLI.Aspect.OverDrive2.Graphics.Runtime",
            "RT_OverDrive5", "CLI.Aspect.OverDrive5.Graphics.Runtime",
        };
        /// <summary>
        /// The settings path of the OverDrive3 user agreement. The agreement field reads it when
        /// the fixture is built, and Dispose writes the saved value back, so tests may change it
        /// freely.
        /// </summary>
        private static readonly string[] OverDrive3Settings = { "Runtime", "Graphics", SOverDrive3.AspectName };
        /// <summary>
        /// Initialize and Run are non-public members of Shell, so this instance is only driven
        /// through reflection below.
        /// </summary>
        private readonly Shell shell = new Client();
        /// <summary>
        /// Runs the shell's Run loop for the fixture's lifetime; Dispose joins it after asking the
        /// component to exit.
        /// </summary>
        private readonly Thread thread;
        /// <summary>
        /// Held from the end of the constructor and released first in Dispose, before the component
        /// is told to exit.
        /// </summary>
        private readonly IDisposable loop;
        /// <summary>The user's OverDrive3 agreement (a setting of the user's, which the tests change) as it was.</summary>
        private readonly string agreement = Settings.ReadSetting(OverDrive3Settings, "UserAgreement") ?? DateTime.MinValue.ToString();

        public RuntimeFixture()
        {
            VELVIVEX.Tests.Wpf.Install();
            Directory.CreateDirectory(DataHome);
            // Set for the whole process before the manifest is written and the shell starts, so
            // anything the Runtime starts afterwards sees the temporary folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            // Chosen on the simulated device before any aspect is loaded, so every aspect sees
            // this value from its first read.
            Device.OverdriveVersion = 5;
            // no OverDrive5 auto-tune left unfinished (its last known good settings would offer a resume instead)
            Settings.DeleteSetting(new[] { "Graphics", "OverDrive5", "LKG" }, "CurrentGPU");
            // Relative paths resolve against the test build's output from here on; later,
            // Path.GetFullPath("DXStress.exe") relies on this.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // Collects one aspect element per pair in Aspects; on an odd-length array the i + 1
            // index would run past the end.
            string entries = "";
            for (int i = 0; i < Aspects.Length; i += 2)
            {
                // For example, i = 0 gives an aspect named RT_AForce whose location is the file
                // CLI.Aspect.AForce.Graphics.Runtime with the dll extension.
                entries += "<aspect name=\"" + Aspects[i] + "\" company=\"PRIRETIA\" filter=\"\"><location file=\"" + Aspects[i + 1] + "\" ext=\"dll\"/></aspect>";
            }
            // The manifest describes one single-instance Runtime component with two castes: the
            // Graphics caste holding the aspect entries, and the Platform caste with none.
            string file = Path.Combine(DataHome, "Runtime.xml");
            File.WriteAllText(file, "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/><caste name=\"RT_GraphicsCaste_2\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.Graphics.Runtime\" ext=\"dll\"/>" + entries + "</caste><caste name=\"RT_PlatformCaste\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.Platform.Runtime\" ext=\"dll\"/></caste></component></ace>");
            // The file just written is read back through the manifest reader, so the shell gets
            // the same component object it would get from a manifest on disk.
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(file));
            // The cast with as yields null if the entry is not an XComponent, and the Initialize
            // call would then fail when it reads component.Name.
            XComponent component = manifest.Components.Find("Runtime") as XComponent;
            // Initialize takes the component name, the component and an empty ArrayList, and it
            // must return true. An exception inside it reaches the test wrapped in a
            // TargetInvocationException.
            Assert.True((bool)typeof(Shell).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(shell, new object[] { component.Name, component, new ArrayList() }));
            // Run does not return until the shell ends, so it gets its own thread, with no
            // arguments and the component name Runtime. Dispose makes it end through PleaseExit.
            thread = new Thread(() => typeof(Shell).GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, new object[] { new string[0], "Runtime" }));
            thread.Start();
            // the profile manager is published before its logon profile's apply, which unbinds the aspects' hotkeys; the
            // Runtime holds it once it has applied it
            FieldInfo profileManager = typeof(VELVIVEX.CLI.Component.Runtime.Runtime).GetField("ProfileManager_", BindingFlags.Instance | BindingFlags.NonPublic);
            // Polls every 100 ms, up to 600 times (about 60 s), until the Runtime is published and
            // its ProfileManager_ field is set. If that never happens, the loop just ends; there
            // is no assertion here.
            for (int i = 0; i < 600 && (Services.ConnectToObject("Runtime") == null || profileManager.GetValue(Services.ConnectToObject("Runtime")) == null); i++) { Thread.Sleep(100); }
            // the tests' windows have their own loops (VELVIVEX.Tests.RuntimeLoop)
            loop = VELVIVEX.Tests.RuntimeLoop.Hold();
        }

        /// <summary>
        /// Looked up again on every access rather than cached, so it reflects whatever the services
        /// currently publish, and it is null if nothing is published under that name.
        /// </summary>
        public IComponent Component
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        /// <summary>What the adapter publishes of the aspect.</summary>
        public T Get<T>(string aspectName) where T : SAspect
        {
            // Goes from the Graphics caste to adapter 0 and then to the named aspect. A mismatched
            // type gives null through the as cast. Each call returns what is published now, which
            // is why tests call Get again after every change.
            return Component.GetSCaste("Graphics").ICaste.GetSAdapter(0).IAdapter.GetSAspect(aspectName) as T;
        }

        /// <summary>A page's Put and OK.</summary>
        public T Apply<T>(T aspect) where T : SAspect
        {
            // Put hands the edited values to the aspect, and the component's Apply commits
            // everything pending. The aspect is then read again by its InstanceName, so the caller
            // sees the Current values that resulted, not the object it edited.
            aspect.IAspect.Put(aspect);
            Component.Apply();
            return Get<T>(aspect.InstanceName);
        }

        /// <summary>
        /// The teardown order is fixed: release the loop, ask the component to exit, and wait up to
        /// 30 s for the shell thread (the assert fails the cleanup otherwise). Then destroy the
        /// services and restore the OverDrive3 agreement read at construction.
        /// </summary>
        public void Dispose()
        {
            loop.Dispose();
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            Assert.True(thread.Join(30000));
            // as CLI.EXE ends
            Services.Destroy();
            Settings.WriteSetting(OverDrive3Settings, "UserAgreement", agreement);
        }
    }

    /// <summary>
    /// Uses a class fixture, so one Runtime serves every test here. With parallelization off, the
    /// tests run one after another against the state the earlier ones left. That is why many of
    /// them read the starting value and flip it, rather than assuming a default.
    /// </summary>
    public class PerformanceTests : IClassFixture<RuntimeFixture>
    {
        private readonly RuntimeFixture runtime;

        public PerformanceTests(RuntimeFixture runtime)
        {
            this.runtime = runtime;
        }

        /// <summary>
        /// Reads a string under DriverSettings\ on the simulated device, null when it is missing.
        /// For example, DriverSetting("FastWrite") reads DriverSettings\FastWrite.
        /// </summary>
        private static string DriverSetting(string name)
        {
            return Device.Get<string>(Device.Settings, "DriverSettings\\" + name, null);
        }

        /// <summary>Loads the simulated GPU, as the stress program does, while the action runs.</summary>
        private static void UnderLoad(Action action)
        {
            // The load file holds this process's ID followed by 100, and it exists only while the
            // action runs.
            Directory.CreateDirectory(Path.GetDirectoryName(Device.LoadFile));
            File.WriteAllText(Device.LoadFile, Process.GetCurrentProcess().Id + " 100");
            // The file is deleted in finally, so an assertion failing inside the action still
            // leaves no load behind for the next test.
            try { action(); }
            finally { File.Delete(Device.LoadFile); }
        }

        [Fact]
        public void VPU_Recover_applies_its_settings_to_the_driver_and_its_hotkey_switches_recovery_off()
        {
            SVPURecover vpu = runtime.Get<SVPURecover>(SVPURecover.AspectName);
            // Asks for Disable and commits it. The driver setting must then read "1", which sets
            // up the state the hotkey has to undo.
            vpu.DisableSmartSave.Control.Requested = ED.Disable;
            vpu = runtime.Apply(vpu);
            Assert.Equal(ED.Disable, vpu.DisableSmartSave.Control.Current);
            Assert.Equal("1", DriverSetting("DisableSmartSave"));

            // The event manager is published as AEM, and it lists the actions that can be bound to
            // events.
            IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
            // Single throws unless exactly one aspect action has this display name, so a missing
            // or duplicated action fails here.
            AspectActionDescriptor action = events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>()
                .Single(a => a.DisplayName == "Disable VPU Recover");
            // Ctrl+Alt+F9 is declared as a hotkey event, started firing, and bound to the action,
            // in that order, before the key is pressed.
            HotKeyEventDescriptor key = new HotKeyEventDescriptor(Keys.F9, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
            events.StartFiringEvent(key, VisibilityLevel.Basic);
            events.Bind(action, key);
            // The press uses the Windows Forms key flags (Control, Alt) for the same combination
            // that the descriptor gives as HotKeyModifiers. It must report true.
            Assert.True(KeySource.Press(Keys.F9 | Keys.Control | Keys.Alt));
            // The action reaches the driver on another thread, so this polls every 100 ms, up to
            // about 10 s, for the setting to read "0". The aspect read afterwards must then show
            // Enable.
            for (int i = 0; i < 100 && "0" != DriverSetting("DisableSmartSave"); i++) { Thread.Sleep(100); }
            Assert.Equal(ED.Enable, runtime.Get<SVPURecover>(SVPURecover.AspectName).DisableSmartSave.Control.Current);
        }

        [Fact]
        public void AForce_goes_to_the_driver_and_asks_for_one_restart()
        {
            SAForce aForce = runtime.Get<SAForce>(SAForce.AspectName);
            // Requests the opposite of the current state, so the test changes something whatever
            // state earlier runs left.
            aForce.AForce.Control.Requested = !aForce.AForce.Control.Current;
            aForce = runtime.Apply(aForce);
            // The driver value must follow the resulting state: "42" when on, "0" when off.
            Assert.Equal(aForce.AForce.Control.Current ? "42" : "0", DriverSetting("aForce"));
            // The first call reports a restart, and the second reports none. Asking consumes the
            // request, so one change asks for one restart.
            Assert.True(aForce.IAspect.IsRebootRequire());
            Assert.False(aForce.IAspect.IsRebootRequire());
        }

        [Fact]
        public void The_UMA_frame_buffer_takes_only_a_size_the_platform_offers_and_the_change_needs_a_restart()
        {
            SIntegratedUMAFrameBuffer uma = runtime.Get<SIntegratedUMAFrameBuffer>(SIntegratedUMAFrameBuffer.AspectName);
            // The sizes the platform offers, in this order. The page test below also builds its
            // list from UMAList.
            Assert.Equal(new[] { 32, 64, 128, 256 }, uma.UMAList);
            // 100 is not in the list, so after the Put a fresh read must not show it as requested.
            uma.UMAFeature.Control.Requested = 100;
            uma.IAspect.Put(uma);
            Assert.NotEqual(100, runtime.Get<SIntegratedUMAFrameBuffer>(SIntegratedUMAFrameBuffer.AspectName).UMAFeature.Control.Requested);

            // Always chooses a listed size that differs from the current one: 256 goes to 32, and
            // any other size (for example 64) goes to 256.
            uma.UMAFeature.Control.Requested = uma.UMAFeature.Control.Current == 256 ? 32 : 256;
            // Kept before Apply, because Apply replaces uma with a fresh object.
            int size = uma.UMAFeature.Control.Requested;
            uma = runtime.Apply(uma);
            Assert.Equal(size, uma.UMAFeature.Control.Current);
            Assert.True(uma.IAspect.IsRebootRequire());
        }

        [Fact]
        public void The_UMA_frame_buffer_page_lists_the_sizes_and_selects_the_current_one_when_first_shown()
        {
            // Non-public instance fields and methods of the page classes are reached through
            // reflection with these flags.
            const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
            // (a dashboard's process has one client UI, and the OverDrive5 page's case makes its own: each is the first)
            FieldInfo clientUI = typeof(DBUI).BaseType.GetField("Initialized", BindingFlags.Static | BindingFlags.NonPublic);
            // Reset before the test and again at the end, so this DBUI and the ones later tests
            // create each start as the process's first client UI.
            clientUI.SetValue(null, false);
            DBUI ui = new DBUI(runtime.Component, "DBUI");
            Form window = new Form();
            window.Show();
            // Fake<T>.On answers a member by name, with get_ names answering property reads. Here
            // the form reports a standard user and the window shown above.
            ui.SetIDBForm(new Fake<IDBForm>().On("get_UserType", a => UserType.Standard).On("get_Form", a => window).Object);
            SAdapter adapter = runtime.Component.GetSCaste("Graphics").ICaste.GetSAdapter(0);
            HCaste caste = new Fake<HCaste>().On("get_InstanceName", a => "Graphics").Object;
            // The adapter handle gives the page the real adapter the Runtime publishes, and a
            // caste fake whose instance name is Graphics.
            HAdapter hAdapter = new Fake<HAdapter>().On("get_SAdapter", a => adapter).On("get_Caste", a => caste).Object;
            SIntegratedUMAFrameBuffer uma = runtime.Get<SIntegratedUMAFrameBuffer>(SIntegratedUMAFrameBuffer.AspectName);
            Type aspectType = Assembly.Load("CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Dashboard")
                .GetType("VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Dashboard.DB_IntegratedUMAFrameBuffer");
            // The page class is loaded from its dashboard assembly by name and built with the
            // aspect name, the adapter handle and the aspect's current state.
            IDBAspect aspect = (IDBAspect)Activator.CreateInstance(aspectType, SIntegratedUMAFrameBuffer.AspectName, hAdapter, uma);
            Panel panel = new Panel();
            window.Controls.Add(panel);
            // The panel is already on the shown window when the client side is initialized on it.
            aspect.Initialize_Client(panel);

            // The page's first Show, before any driver change reaches it.
            object control = aspectType.GetField("umaFrameBufferControl", Inner).GetValue(aspect);
            // The Show overload that takes a tree leaf is picked by its parameter types; a bare
            // fake leaf is enough for it.
            control.GetType().GetMethod("Show", new[] { typeof(IDBTreeNodeLeaf) }).Invoke(control, new object[] { new Fake<IDBTreeNodeLeaf>().Object });
            object form = control.GetType().GetField("umaFrameBufferForm", Inner).GetValue(control);
            ComboBox sizes = (ComboBox)form.GetType().GetField("cmbbxUMA", Inner).GetValue(form);
            // Each offered size becomes an item with " MB" after it, in list order; for example,
            // 32 becomes "32 MB".
            Assert.Equal(uma.UMAList.Select(size => size + " MB").ToArray(), sizes.Items.Cast<string>().ToArray());
            // The selection must match the requested size at first show, before any change from
            // the driver arrives.
            Assert.Equal(uma.UMAFeature.Control.Requested + " MB", sizes.SelectedItem);
            aspect.Destroy_Client();
            window.Dispose();
            clientUI.SetValue(null, false);
        }

        [Fact]
        public void SmartGart_keeps_fast_write_for_the_next_start_within_the_AGP_speeds_of_the_bus()
        {
            SSmartGart smartGart = runtime.Get<SSmartGart>(SSmartGart.AspectName);
            // The AGP range of the simulated bus is 4, and a request of 16 is refused on the
            // object itself. No Put is needed for the read-back to differ.
            Assert.Equal(4, smartGart.AGPSpeed.Control.AGPRange);
            smartGart.AGPSpeed.Control.Requested = 16;
            Assert.NotEqual(16, smartGart.AGPSpeed.Control.Requested);

            // Toggles fast write from its current state, so the test always makes a change.
            OffOn fastWrite = smartGart.FastWrite.Control.Current == OffOn.On ? OffOn.Off : OffOn.On;
            smartGart.FastWrite.Control.Requested = fastWrite;
            smartGart = runtime.Apply(smartGart);
            Assert.Equal(fastWrite, smartGart.FastWrite.Control.Current);
            // The driver records the enum's underlying integer as text.
            Assert.Equal(((int)fastWrite).ToString(), DriverSetting("FastWrite"));
            Assert.True(smartGart.IAspect.IsRebootRequire());
        }

        [Fact]
        public void OverDrive2_switches_on_and_reports_the_heat_of_the_loaded_card()
        {
            SOverDrive2 overDrive = runtime.Get<SOverDrive2>(SOverDrive2.AspectName);
            overDrive.OverDrive.Control.Requested = true;
            // Turning OverDrive2 on must reach the driver as "1".
            overDrive = runtime.Apply(overDrive);
            Assert.True(overDrive.OverDrive.Control.Current);
            Assert.Equal("1", DriverSetting("OverDrive2"));

            // Read before the load starts, as the baseline for the comparison below.
            int idle = overDrive.Temperature.Control.Current;
            int busy = 0;
            // Refresh makes the runtime aspect read the device again while the load file exists.
            // busy is set inside the lambda so the value survives after UnderLoad returns.
            UnderLoad(() => { ((BaseRuntime)overDrive.IAspect).Refresh(); busy = runtime.Get<SOverDrive2>(SOverDrive2.AspectName).Temperature.Control.Current; });
            // Busy must exceed idle by more than 20 °C; for example, 40 idle needs at least 61
            // busy. The message shows both readings.
            Assert.True(busy > idle + 20, idle + " °C idle, " + busy + " °C busy");
        }

        [Fact]
        public void OK_on_a_page_that_changes_no_display_leaves_the_displays_nothing_to_restore()
        {
            SOverDrive2 overDrive = runtime.Get<SOverDrive2>(SOverDrive2.AspectName);
            // Saved so that the second Apply below can put the setting back for later tests.
            bool before = overDrive.OverDrive.Control.Current;
            overDrive.OverDrive.Control.Requested = !before;
            overDrive = runtime.Apply(overDrive);
            // the Displays Manager's keep question (Reverting -displaysmanager) is asked while the Graphics caste can restore
            Assert.False(runtime.Component.GetSCaste("Graphics").ICaste.IsRestoreAvailable());
            overDrive.OverDrive.Control.Requested = before;
            runtime.Apply(overDrive);
        }

        [Fact]
        public void OverDrive3_takes_clocks_once_unlocked_and_a_revert_restores_the_clocks_before()
        {
            SOverDrive3 overDrive = runtime.Get<SOverDrive3>(SOverDrive3.AspectName);
            // The clock the card runs before the test. Both the refused request and the revert are
            // checked against it.
            int stock = overDrive.CoreClock.Control.Current;
            IAspect_OverDrive3 aspect = (IAspect_OverDrive3)overDrive.IAspect;
            // Writes the same path the fixture restores in Dispose. Refresh then makes the aspect
            // read the agreement again, and the request of 10000 over stock that follows must read
            // back as stock.
            Settings.WriteSetting(new[] { "Runtime", "Graphics", SOverDrive3.AspectName }, "UserAgreement", DateTime.MinValue.ToString());
            ((BaseRuntime)overDrive.IAspect).Refresh();
            overDrive = runtime.Get<SOverDrive3>(SOverDrive3.AspectName);
            overDrive.CoreClock.Control.Requested = stock + 10000;
            Assert.Equal(stock, overDrive.CoreClock.Control.Requested);

            // After Unlock, the same request is accepted. Once it is applied, the aspect must be
            // able to restore the clocks it had before.
            aspect.Unlock(DateTime.Now);
            overDrive = runtime.Get<SOverDrive3>(SOverDrive3.AspectName);
            overDrive.CoreClock.Control.Requested = stock + 10000;
            overDrive = runtime.Apply(overDrive);
            Assert.Equal(stock + 10000, overDrive.CoreClock.Control.Current);
            Assert.True(overDrive.IAspect.IsRestoreAvailable());

            // Reverts the OverDrive3 aspect of the Graphics caste, with the argument "0", and the
            // core clock must be back at stock.
            runtime.Component.Revert("Graphics", SOverDrive3.AspectName, new[] { "0" });
            Assert.Equal(stock, runtime.Get<SOverDrive3>(SOverDrive3.AspectName).CoreClock.Control.Current);
        }

        [Fact]
        public void OverDrive3_clocks_kept_with_Yes_stay_kept_through_the_next_OK()
        {
            SOverDrive3 overDrive = runtime.Get<SOverDrive3>(SOverDrive3.AspectName);
            // Uses the default clock as the value to return to at the end, since earlier tests may
            // have left Current elsewhere.
            int stock = overDrive.CoreClock.Control.Default;
            IAspect_OverDrive3 aspect = (IAspect_OverDrive3)overDrive.IAspect;
            aspect.Unlock(DateTime.Now);
            overDrive = runtime.Get<SOverDrive3>(SOverDrive3.AspectName);
            // A fixed clock, so the final check can compare against the exact value that was kept.
            overDrive.CoreClock.Control.Requested = 88500;
            runtime.Apply(overDrive);

            // the page's keep dialog (Reverting -overdrive3 0), answered Yes
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            // A Windows Forms timer ticks on this thread's message loop. It looks every 200 ms for
            // a visible form of type Revert_Overdrive3, stops itself so the click happens only
            // once, and presses the Yes button. Find searches child controls too, and [0] throws
            // if there is no such button.
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Revert_Overdrive3" && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    ((Button)dialog.Controls.Find("btnYes", true)[0]).PerformClick();
                }
            };
            // Started before Run, so it is already ticking when the dialog appears. It is disposed
            // once Run returns.
            timer.Start();
            // Runs the reverting component with a fake shell and the arguments Reverting
            // -overdrive3 0.
            new VELVIVEX.CLI.Component.Reverting.Reverting(new Fake<IShell>().Object, new[] { "Reverting", "-overdrive3", "0" }).Run();
            timer.Dispose();

            // OK on another page: OverDrive 3's page asks to keep (DB_OverDrive3) while its clocks can be restored
            runtime.Component.Apply();
            overDrive = runtime.Get<SOverDrive3>(SOverDrive3.AspectName);
            Assert.False(overDrive.IAspect.IsRestoreAvailable());
            Assert.Equal(88500, overDrive.CoreClock.Control.Current);

            // Sets the default clock back through the aspect's own Apply, rather than the
            // component's, so later tests start from stock.
            overDrive.CoreClock.Control.Requested = stock;
            overDrive.IAspect.Put(overDrive);
            aspect.Apply(false, true);
        }

        [Fact]
        public void An_OverDrive3_test_under_load_passes_a_clock_the_card_holds_and_fails_one_past_it()
        {
            IAspect_OverDrive3 aspect = (IAspect_OverDrive3)runtime.Get<SOverDrive3>(SOverDrive3.AspectName).IAspect;
            // Unlocked first, since clock requests are refused while the agreement is not
            // accepted.
            aspect.Unlock(DateTime.Now);
            UnderLoad(() =>
            {
                SOverDrive3 overDrive = runtime.Get<SOverDrive3>(SOverDrive3.AspectName);
                overDrive.CoreClock.Control.Requested = 90000;
                overDrive.IAspect.Put(overDrive);
                // The && means GetTestResult is read only when Apply succeeds. The clock the card
                // holds must pass.
                Assert.True(aspect.Apply(true, true) && aspect.GetTestResult());

                overDrive.CoreClock.Control.Requested = 110000;
                overDrive.IAspect.Put(overDrive);
                // Apply itself still succeeds past what the card holds, but the test result must
                // fail, and the core clock must fall back to its default.
                Assert.True(aspect.Apply(true, true));
                Assert.False(aspect.GetTestResult());
                Assert.Equal(overDrive.CoreClock.Control.Default, runtime.Get<SOverDrive3>(SOverDrive3.AspectName).CoreClock.Control.Current);
            });
        }

        /// <summary>The Overdrive 5 levels the card keeps (stubs/ATIDEMOS), the highest one.</summary>
        private static ODPerformanceLevel CardLevel(int level)
        {
            // For example, level 2 reads DEM.OD5.Level2. A new ODPerformanceLevel is returned when
            // the device has none.
            return Device.Get(Device.Settings, "DEM.OD5.Level" + level, new ODPerformanceLevel());
        }

        [Fact]
        public void OverDrive5_sets_the_clocks_and_voltage_of_the_highest_level_while_overclocking_is_on_and_the_defaults_once_it_is_off()
        {
            SOverDrive5 overDrive = runtime.Get<SOverDrive5>(SOverDrive5.AspectName);
            // The level count minus one is the index of the highest level; for example, a Current
            // of 3 gives index 2.
            int level = overDrive.GetPerformanceLevel(0).Value.Current - 1;
            // The aspect must already report itself as unlocked, because this test does not unlock
            // it.
            Assert.True(overDrive.Unlocked.Want.Current);
            // Steps up from the defaults: 4 core clock steps, 2 memory steps and 2 voltage steps.
            // For example, a default of 50000 with a step of 500 gives 52000.
            int coreClock = overDrive.GetCoreClockTarget(0).GetWant(level).Default + overDrive.GetCoreClockTarget(0).Step.Current * 4;
            int memoryClock = overDrive.GetMemoryClockTarget(0).GetWant(level).Default + overDrive.GetMemoryClockTarget(0).Step.Current * 2;
            int coreVoltage = overDrive.GetCoreVoltageTarget(0).GetWant(level).Default + overDrive.GetCoreVoltageTarget(0).Step.Current * 2;
            overDrive.OverclockEnabled.Want.Requested = true;
            overDrive.GetCoreClockTarget(0).GetWant(level).Requested = coreClock;
            overDrive.GetMemoryClockTarget(0).GetWant(level).Requested = memoryClock;
            overDrive.GetCoreVoltageTarget(0).GetWant(level).Requested = coreVoltage;
            overDrive = runtime.Apply(overDrive);
            Assert.Equal(coreClock, overDrive.GetCoreClockTarget(0).GetWant(level).Current);
            // The simulated card must hold exactly what was applied for that level, on all three
            // values.
            Assert.Equal(coreClock, CardLevel(level).CoreClock);
            Assert.Equal(memoryClock, CardLevel(level).MemoryClock);
            Assert.Equal(coreVoltage, CardLevel(level).CoreVoltage);

            // With overclocking off, the card's core clock must go back to the default whatever is
            // still requested.
            overDrive.OverclockEnabled.Want.Requested = false;
            overDrive = runtime.Apply(overDrive);
            Assert.Equal(overDrive.GetCoreClockTarget(0).GetWant(level).Default, CardLevel(level).CoreClock);
        }

        [Fact]
        public void OverDrive5_leaves_nothing_unapplied_once_its_polling_has_read_the_card()
        {
            // a page's listener starts the polling (first after a second), which reads the target temperature and
            // maximum fan speed; the page then puts what it shows, with nothing changed
            NotifyCCAA listener = (sender, s) => { };
            IAspect aspect = runtime.Get<SOverDrive5>(SOverDrive5.AspectName).IAspect;
            aspect.ValueChanges += listener;
            try
            {
                // 2.5 s leaves room for the first poll after one second to read the card.
                Thread.Sleep(2500);
                // Putting back an unchanged read must leave nothing unapplied; otherwise the
                // polled values would look like pending user changes.
                aspect.Put(runtime.Get<SOverDrive5>(SOverDrive5.AspectName));
                Assert.False(runtime.Component.UnApplied());
            }
            finally { aspect.ValueChanges -= listener; }
        }

        [Fact]
        public void OverDrive5_runs_the_fan_at_the_speed_set_by_hand_and_gives_it_back_to_the_card_on_automatic()
        {
            SOverDrive5 overDrive = runtime.Get<SOverDrive5>(SOverDrive5.AspectName);
            overDrive.OverclockEnabled.Want.Requested = true;
            // Manual algorithm, percent protocol and a target of 85 are all needed, together with
            // overclocking on, for the hand-set speed.
            overDrive.GetFanSpeedAlgorithm(0).Want.Requested = Algorithm.Manual;
            overDrive.GetFanSpeedProtocol(0).Want.Requested = Protocol.Percent;
            overDrive.GetFanSpeedPercentTarget(0).Want.Requested = 85;
            overDrive = runtime.Apply(overDrive);
            // The device reports -1 when the setting is absent. 85 here means the applied speed
            // reached the card.
            Assert.Equal(85, Device.Get(Device.Settings, "DEM.OD5.FanSpeedPercent", -1));
            ((BaseRuntime)overDrive.IAspect).Refresh();
            overDrive = runtime.Get<SOverDrive5>(SOverDrive5.AspectName);
            Assert.Equal(85, overDrive.GetFanSpeedPercentActual(0).Now.Current);
            Assert.Equal(Algorithm.Manual, overDrive.GetFanSpeedAlgorithm(0).Want.Current);

            overDrive.GetFanSpeedAlgorithm(0).Want.Requested = Algorithm.Automatic;
            runtime.Apply(overDrive);
            // Going back to automatic must remove the hand-set speed from the device, so the
            // lookup falls back to -1.
            Assert.Equal(-1, Device.Get(Device.Settings, "DEM.OD5.FanSpeedPercent", -1));
        }

        [Fact]
        public void An_OverDrive5_test_once_passes_the_clocks_the_card_holds_and_fails_a_core_clock_past_its_voltage()
        {
            SOverDrive5 overDrive = UseStressEngine();
            // 0 keeps the clock as it is, which must pass. The highest core clock the list allows
            // for the top level must fail.
            Assert.Equal(Result.Passed, TestOnce(0));
            Assert.Equal(Result.Failed, TestOnce(overDrive.GetCoreClockTarget(0).GetMaxList(overDrive.GetPerformanceLevel(0).Value.Current - 1).Current));
        }

        /// <summary>The stress test engine that OverDrive5's tests run (the user settings name it), found by the aspect.</summary>
        private SOverDrive5 UseStressEngine()
        {
            // Both settings name DXStress.exe in the build output, which the constructor made the
            // current directory.
            Settings.WriteSetting(new[] { "Graphics", "OverDrive5" }, "STEEngine", Path.GetFullPath("DXStress.exe"));
            Settings.WriteSetting(new[] { "Graphics", "OverDrive5" }, "STECLI", Path.GetFullPath("DXStress.exe"));
            SOverDrive5 overDrive = runtime.Get<SOverDrive5>(SOverDrive5.AspectName);
            ((BaseRuntime)overDrive.IAspect).Refresh();
            return runtime.Get<SOverDrive5>(SOverDrive5.AspectName);
        }

        [Fact]
        public void An_OverDrive5_auto_tune_raises_the_core_clock_while_the_tests_pass_keeping_the_last_good_one_until_aborted()
        {
            // The same last-known-good path the constructor clears and this test checks is cleared
            // again at the end.
            string[] lastKnownGood = { "Graphics", "OverDrive5", "LKG" };
            SOverDrive5 overDrive = UseStressEngine();
            int level = overDrive.GetPerformanceLevel(0).Value.Current - 1;
            int stock = overDrive.GetCoreClockTarget(0).GetWant(level).Default;
            overDrive.OverclockEnabled.Want.Requested = true;
            overDrive.GetCoreClockTarget(0).GetWant(level).Requested = stock;
            // Pins the card at the default clock first, so any rise seen afterwards comes from the
            // auto-tune.
            overDrive = runtime.Apply(overDrive);
            Assert.Equal(stock, CardLevel(level).CoreClock);
            overDrive.GetAutoTuneRequest(0).Want.Requested = true;
            runtime.Apply(overDrive);
            // Parses the last good core clock, and gives 0 when it is missing or not a number,
            // which keeps the waits below comparable with stock.
            Func<int> lastGood = () => { int clock; return int.TryParse(Settings.ReadSetting(lastKnownGood, "CoreClock"), out clock) ? clock : 0; };
            try
            {
                // Polls every 100 ms, up to 600 times (about 60 s), until the last good clock
                // rises above stock.
                for (int i = 0; i < 600 && lastGood() <= stock; i++) { Thread.Sleep(100); }
                Assert.True(lastGood() > stock, "the last good core clock " + lastGood());
                // While testing, the card runs at or above the last clock that passed.
                Assert.True(CardLevel(level).CoreClock >= lastGood());
            }
            finally
            {
                // The abort is sent in finally, so a failing assertion still stops the auto-tune
                // before other tests run.
                overDrive = runtime.Get<SOverDrive5>(SOverDrive5.AspectName);
                overDrive.AutoTuneAbort.Want.Requested = true;
                runtime.Apply(overDrive);
            }
            // the auto-tune ends (after the step the abort stopped has gone back to the last good clock) by taking the card out of its test mode
            for (int i = 0; i < 300 && Device.Get(Device.Settings, "DEM.OD5.Feature." + (int)Overdrive5EventSetting.OVERDRIVE_EVENT_POLLING_ENABLE, false); i++) { Thread.Sleep(100); }
            for (int i = 0; i < 300 && Settings.ReadSetting(lastKnownGood, "CurrentGPU") != null; i++) { Thread.Sleep(100); }
            // Once the auto-tune has ended, CurrentGPU must be gone, so no unfinished tune is left
            // to offer a resume.
            Assert.Null(Settings.ReadSetting(lastKnownGood, "CurrentGPU"));
        }

        /// <summary>
        /// The page's Test once at a core clock of the highest level (0: as it is): its result once the test is done,
        /// after which the page takes the request back, as its Accept does.
        /// </summary>
        private Result TestOnce(int coreClock)
        {
            SOverDrive5 overDrive = runtime.Get<SOverDrive5>(SOverDrive5.AspectName);
            // The highest level index, as in the tests above.
            int level = overDrive.GetPerformanceLevel(0).Value.Current - 1;
            overDrive.OverclockEnabled.Want.Requested = true;
            if (coreClock != 0)
            {
                overDrive.GetCoreClockTarget(0).GetWant(level).Requested = coreClock;
            }
            // Cleared together with the request, so a result left by an earlier call cannot be
            // mistaken for this one.
            overDrive.GetTestOnceResults(0).Want.Requested = Result.UnKnown;
            overDrive.GetTestOnceRequest(0).Want.Requested = true;
            runtime.Apply(overDrive);
            Result result = Result.UnKnown;
            // Polls every 100 ms, up to about 30 s. The aspect reports the result in the Requested
            // value of the results target. If nothing arrives, UnKnown is returned and the
            // caller's assertion fails.
            for (int i = 0; i < 300 && result == Result.UnKnown; i++)
            {
                Thread.Sleep(100);
                result = runtime.Get<SOverDrive5>(SOverDrive5.AspectName).GetTestOnceResults(0).Want.Requested;
            }
            // After the pause, the request and result are cleared and applied, so the next call
            // starts from UnKnown.
            Thread.Sleep(500);
            overDrive = runtime.Get<SOverDrive5>(SOverDrive5.AspectName);
            overDrive.GetTestOnceRequest(0).Want.Requested = false;
            overDrive.GetTestOnceResults(0).Want.Requested = Result.UnKnown;
            runtime.Apply(overDrive);
            return result;
        }
            /// <summary>
            /// The cast fakes stand in for the dashboard's tree. The leaf records what it is told
            /// about visibility, and the sub-node captures the controller that the page registers.
            /// </summary>
            [Fact]
        public void The_OverDrive5_page_shows_once_the_terms_are_accepted_and_sets_the_core_clock_of_the_highest_level()
        {
            const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
            // The settings path of the platform's terms, saved below and restored at the end.
            string[] terms = { "Runtime", "Platform", "BrateVan" };
            DBUI ui = new DBUI(runtime.Component, "DBUI");
            // The dashboard's window: the runtime's notices reach the page on its thread.
            Form window = new Form();
            window.Show();
            ui.SetIDBForm(new Fake<IDBForm>().On("get_UserType", a => UserType.Standard).On("get_Form", a => window).Object);
            ui.SetWPFWindow(new System.Windows.Window());
            SAdapter adapter = runtime.Component.GetSCaste("Graphics").ICaste.GetSAdapter(0);
            HCaste caste = new Fake<HCaste>().On("get_InstanceName", a => "Graphics").Object;
            HAdapter hAdapter = new Fake<HAdapter>().On("get_SAdapter", a => adapter).On("get_Caste", a => caste).Object;
            Assembly dashboard = Assembly.Load("CLI.Aspect.OverDrive5.Graphics.Dashboard");
            Type aspectType = dashboard.GetType("VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard.DB_OverDrive5");
            // The page's constructor is not public, so it is found with the non-public flags and
            // given the adapter handle and the aspect's current state.
            IDBAspect aspect = (IDBAspect)Activator.CreateInstance(aspectType, Inner, null, new object[] { hAdapter, runtime.Get<SOverDrive5>(SOverDrive5.AspectName) }, null);
            // The parameterless overload of Initialize_Client is chosen with Type.EmptyTypes.
            aspectType.GetMethod("Initialize_Client", Type.EmptyTypes).Invoke(aspect, null);

            // The dashboard's tree: the page's leaves, each shown as the terms say.
            IDBTreePage page = null;
            bool visible = true;
            // The lambda captures the variable page, so it may still be null here; it is set
            // before the leaf's controller is first asked for.
            IDBTreePage leaf = new Fake<IDBTreePage>().On("get_IDBAspect", a => aspect).On("set_Visible", a => visible = (bool)a[0])
                .On("get_LeafNode", a => new Fake<IDBTreeNodeLeaf>().Object).On("get_IDBAspectViewModelController", a => page.IDBAspectViewModelController).Object;
            IDBAspectViewModelController controller = null;
            IDBTreeNodeSub sub = null;
            // A one-argument Add returns the sub-node itself. Any other Add captures its third
            // argument as the controller and returns the leaf, or null when that argument is null.
            sub = new Fake<IDBTreeNodeSub>().On("Add", a => a.Length == 1 ? (object)sub : (controller = (IDBAspectViewModelController)a[2]) == null ? null : leaf).Object;
            IDBTreeNodeRoot root = new Fake<IDBTreeNodeRoot>().On("get_UserType", a => UserType.Standard).On("Add", a => sub).Object;
            page = new Fake<IDBTreePage>().On("get_IDBAspect", a => aspect).On("get_IDBAspectViewModelController", a => controller).Object;

            // The terms are removed first and the tree is built. The leaf must be hidden, and
            // after the terms are accepted the rebuild must show it.
            string accepted = Settings.ReadSetting(terms, "EULA_Accepted");
            Settings.DeleteSetting(terms, "EULA_Accepted");
            aspect.BuildTreeForAdvancedView(root);
            Assert.False(visible);
            Settings.WriteSetting(terms, "EULA_Accepted", bool.TrueString);
            aspect.BuildTreeForAdvancedView(root);
            Assert.True(visible);

            controller.Show(page);
            // Show leaves the page's form in a static field of the control class, and it is added
            // to the window so it can run on this thread.
            UserControl form = (UserControl)dashboard.GetType("VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard.DB_OverDrive5Control").GetField("mainForm", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            window.Controls.Add(form);
            Type formType = form.GetType();
            // Pumps messages every 20 ms, up to about 6 s, until the form holds the aspect's
            // state; it arrives through the window's thread.
            for (int i = 0; i < 300 && formType.GetField("sOverDrive5", Inner).GetValue(form) == null; i++) { Application.DoEvents(); Thread.Sleep(20); }
            ((CheckBox)formType.GetField("checkboxEnableOD5Settings", Inner).GetValue(form)).Checked = true;
            runtime.Component.Apply();
            // Waits in the same way until the form's copy shows overclocking enabled, before the
            // slider is moved.
            for (int i = 0; i < 300 && !((SOverDrive5)formType.GetField("sOverDrive5", Inner).GetValue(form)).OverclockEnabled.Want.Current; i++) { Application.DoEvents(); Thread.Sleep(20); }
            TrackBar clock = (TrackBar)formType.GetField("tbRequestedGPUClock", Inner).GetValue(form);
            // One step up from the clock the card runs.
            clock.Value += 1;
            // Setting Value in code does not raise a TrackBar's Scroll event, so the page's
            // handler is invoked by hand.
            formType.GetMethod("trackbar_Scroll", Inner).Invoke(form, new object[] { clock, EventArgs.Empty });
            runtime.Component.Apply();

            SOverDrive5 overDrive = runtime.Get<SOverDrive5>(SOverDrive5.AspectName);
            int level = overDrive.GetPerformanceLevel(0).Value.Current - 1;
            Assert.True(overDrive.OverclockEnabled.Want.Current);
            // The slider counts steps above the list minimum. For example, a minimum of 30000, a
            // position of 5 and a step of 500 give 32500 on the card.
            Assert.Equal(overDrive.GetCoreClockTarget(0).GetMinList(level).Current + clock.Value * overDrive.GetCoreClockTarget(0).Step.Current, CardLevel(level).CoreClock);
            Assert.Equal(CardLevel(level).CoreClock, overDrive.GetCoreClockTarget(0).GetWant(level).Current);
            // Turns overclocking off, closes the window, and restores the terms setting to what it
            // was, deleting it if it had not existed.
            overDrive.OverclockEnabled.Want.Requested = false;
            runtime.Apply(overDrive);
            window.Dispose();
            if (accepted == null) { Settings.DeleteSetting(terms, "EULA_Accepted"); } else { Settings.WriteSetting(terms, "EULA_Accepted", accepted); }
        }

        [Fact]
        public void The_OverDrive3_tutorial_page_loads_with_the_level_off_where_no_settings_key_was_written()
        {
            const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
            Assembly tutorial = Assembly.Load("CLI.AIB.TutorialOverDrive3.Tutorial.Dashboard");
            // Passing true lets Activator use the holder's non-public default constructor.
            object strings = Activator.CreateInstance(tutorial.GetType("VELVIVEX.CLI.AIB.TutorialOverDrive3.Tutorial.Dashboard.StringHolder"), true);
            Type pageType = tutorial.GetType("VELVIVEX.CLI.AIB.TutorialOverDrive3.Tutorial.Dashboard.GUI_Adv");
            // The tutorial page's constructor is not public, and it takes the string holder.
            UserControl page = (UserControl)Activator.CreateInstance(pageType, Inner, null, new[] { strings }, null);
            // A machine hive that holds no Software\PRIRETIA\ACE\Settings key.
            pageType.GetField("rkHKLM").SetValue(page, Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\PRIRETIA\Tests\EmptyMachine"));
            // The load handler is invoked directly, with the page as the sender, because the
            // control is never shown.
            pageType.GetMethod("GUI_Adv_Load", Inner).Invoke(page, new object[] { page, EventArgs.Empty });
            // With no settings key to read, the level must be 0 and the page must still mark
            // itself initialized.
            Assert.Equal(0, pageType.GetField("DOTLevel").GetValue(page));
            Assert.True((bool)pageType.GetField("bInitialized").GetValue(page));
            page.Dispose();
        }
    }
}
