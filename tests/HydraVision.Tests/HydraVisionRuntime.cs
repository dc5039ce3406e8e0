using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AEM.Plugin.HotKeys.Shared;
using HotKeySource;
using Microsoft.Win32;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.HydraVision.Tests
{
    /// <summary>
    /// The Runtime with the Graphics caste and the HydraVision caste with its five aspects (as manifest/Core.xml names
    /// them), in this process, run by the shell as CLI.EXE runs it, with HydraVision installed in bin/ (the engine
    /// stand-in HydraDM.exe is there) and the tests' own data folder, where the engine lists its windows.
    /// </summary>
    public sealed class HydraVisionRuntime : IDisposable
    {
        internal const string HKCUHydraVision = @"Software\PRIRETIA\HydraVision2k";
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "HydraVision.Tests." + Guid.NewGuid().ToString("N"));
        private readonly Shell shell = new Client();
        private readonly Thread thread;
        /// <summary>The engine started before the Runtime (as a session starts it), and the engine running after the Runtime's first apply.</summary>
        internal readonly Process EngineStartedFirst, EngineAfterStart;

        public HydraVisionRuntime()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.SetCurrentDirectory(bin);
            Registry.CurrentUser.DeleteSubKeyTree(HKCUHydraVision, false);
            using (RegistryKey install = Registry.LocalMachine.CreateSubKey((IntPtr.Size == 8 ? @"Software\Wow6432Node" : "Software") + @"\PRIRETIA Technologies\Install\HydraVision"))
            {
                install.SetValue("InstallDir", bin.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            }
            EngineStartedFirst = Process.Start("mono", Path.Combine(bin, "HydraDM.exe"));
            Assert.True(WaitFor(() => Window("wcBralatiaDesktop") != null));
            string aspects = string.Join("", new[] { "DeskMan", "MultiDesk", "HydraGrid:Grid", "MDProp", "Settings" }.Select(a =>
                "<aspect name=\"RT_" + a.Split(':')[0] + "\" company=\"PRIRETIA\" filter=\"\"><location file=\"CLI.Aspect." + a.Split(':').Last() +
                ".HydraVision.Runtime\" ext=\"dll\"/></aspect>"));
            string file = Path.Combine(DataHome, "Runtime.xml");
            File.WriteAllText(file, "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/><caste name=\"RT_GraphicsCaste_2\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.Graphics.Runtime\" ext=\"dll\"/></caste><caste name=\"RT_HVCaste\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.HydraVision.Runtime\" ext=\"dll\"/>" + aspects + "</caste></component></ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(file));
            XComponent component = manifest.Components.Find("Runtime") as XComponent;
            Assert.True((bool)typeof(Shell).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(shell, new object[] { component.Name, component, new ArrayList() }));
            thread = new Thread(() => typeof(Shell).GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, new object[] { new string[0], "Runtime" }));
            thread.Start();
            // the profile manager is published before its logon profile's apply, which unbinds the aspects' hotkeys; the
            // Runtime holds it once it has applied it
            FieldInfo profileManager = typeof(VELVIVEX.CLI.Component.Runtime.Runtime).GetField("ProfileManager_", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True(WaitFor(() => !(Services.ConnectToObject("Runtime") == null || profileManager.GetValue(Services.ConnectToObject("Runtime")) == null)));
            // the Runtime's first apply, which a user's logon profile makes (the tests' Graphics caste has no aspects of one)
            Component.Apply();
            EngineAfterStart = Window("wcBralatiaDesktop");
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

        internal IComponent Component
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        /// <summary>The aspect's state as the Runtime holds it on the HydraVision adapter.</summary>
        internal T Get<T>(string aspectName) where T : SAspect
        {
            return Component.GetSCaste("HydraVision").ICaste.GetSAdapter(0).IAdapter.GetSAspect(aspectName) as T;
        }

        /// <summary>Puts the changed state and applies the Runtime, as OK on a page does; returns the state read back.</summary>
        internal T Apply<T>(T changed) where T : SAspect
        {
            changed.IAspect.Put(changed);
            Component.Apply();
            return Get<T>(changed.InstanceName);
        }

        /// <summary>A value as the engine left it: Mono reads another process's changes only into a newly opened key.</summary>
        internal static object Value(string key, string name)
        {
            using (RegistryKey opened = Registry.CurrentUser.OpenSubKey(HKCUHydraVision + key))
            {
                return opened == null ? null : opened.GetValue(name);
            }
        }

        /// <summary>The process that lists a window under this class or title in the data folder, or null.</summary>
        internal static Process Window(string name)
        {
            string file = Path.Combine(Path.Combine(Services.LocalAppDataPath, "Windows"), name);
            int id;
            return File.Exists(file) && int.TryParse(File.ReadAllText(file).Split(' ')[1], out id) && Directory.Exists("/proc/" + id)
                ? Process.GetProcessById(id) : null;
        }

        /// <summary>Binds Ctrl+Alt+key to the HydraVision action of that name.</summary>
        internal static void Bind(string actionName, Keys key)
        {
            IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
            AspectActionDescriptor action = events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>()
                .Single(a => a.CasteName == "HydraVision" && a.DisplayName == actionName);
            HotKeyEventDescriptor hotKey = new HotKeyEventDescriptor(key, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
            events.StartFiringEvent(hotKey, VisibilityLevel.Basic);
            events.Bind(action, hotKey);
        }

        /// <summary>Types Ctrl+Alt+key, as into one of the program's windows.</summary>
        internal static void Press(Keys key)
        {
            Assert.True(KeySource.Press(key | Keys.Control | Keys.Alt));
        }

        public void Dispose()
        {
            Process engine = Window("wcBralatiaDesktop");
            if (engine != null)
            {
                engine.Kill();
                engine.WaitForExit();
            }
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            Assert.True(thread.Join(30000));
            // as CLI.EXE ends
            Services.Destroy();
            Registry.CurrentUser.DeleteSubKeyTree(HKCUHydraVision, false);
        }
    }
}
