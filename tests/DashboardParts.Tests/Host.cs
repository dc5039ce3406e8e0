using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using VELVIVEX.APM.Foundation;
using VELVIVEX.CLI.Caste.Platform.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.DashboardParts.Tests
{
    /// <summary>
    /// What the tests share: a data folder of their own (log, manifest, published objects), the shell's
    /// Initialize and Run, which CLI.EXE keeps internal, and reading a private member of a window.
    /// </summary>
    internal static class Host
    {
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "DashboardParts.Tests." + Guid.NewGuid().ToString("N"));

        static Host()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        internal static XComponent Component(string name, string file)
        {
            string manifestFile = Path.Combine(DataHome, name + ".xml");
            File.WriteAllText(manifestFile, "<ace version=\"1\"><component name=\"" + name + "\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"" + file + "\" ext=\"dll\"/></component></ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(manifestFile));
            return manifest.Components.Find(name) as XComponent;
        }

        internal static bool Initialize(Shell shell, string name, XComponent xc)
        {
            return (bool)Call(shell, "Initialize", name, xc, new ArrayList());
        }

        internal static bool Run(Shell shell, string name)
        {
            return (bool)Call(shell, "Run", new string[0], name);
        }

        private static object Call(Shell shell, string method, params object[] arguments)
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

        private static readonly System.Collections.Concurrent.BlockingCollection<Action> UiWork = new System.Collections.Concurrent.BlockingCollection<Action>();

        /// <summary>
        /// Runs the work on the tests' one window thread. Mono's X11 driver sends a message loop's quit to the
        /// thread that first used it, so every window of the tests lives on that one thread, as in the program.
        /// </summary>
        internal static Thread StartOnUi(Action work)
        {
            lock (UiWork)
            {
                if (UiThread == null)
                {
                    UiThread = new Thread(() => { foreach (Action next in UiWork.GetConsumingEnumerable()) next(); });
                    UiThread.SetApartmentState(ApartmentState.STA);
                    UiThread.IsBackground = true;
                    UiThread.Start();
                }
            }
            UiWork.Add(work);
            return UiThread;
        }

        private static Thread UiThread;

        internal static T OnUi<T>(Func<T> work)
        {
            T result = default(T);
            Exception failure = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                StartOnUi(() =>
                {
                    try { result = work(); }
                    catch (Exception e) { failure = e; }
                    finally { done.Set(); }
                });
                done.WaitOne();
            }
            if (failure != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            }
            return result;
        }

        internal static T Field<T>(object owner, string name) where T : class
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return field.GetValue(owner) as T;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The Runtime in a process of its own, started as a user starts it (CLI.EXE Runtime) once the manifest is
    /// registered with the project's own step; it publishes into the tests' data folder.
    /// </summary>
    public sealed class RuntimeProcess : IDisposable
    {
        private const string Feature = "Platform/DisplaysManager/PlatformFeature2/PlatformFeature2_Control";
        private readonly Process process;

        public RuntimeProcess()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Run("csharp", "manifest/register.csx", Path.GetFullPath(Path.Combine(bin, "..")));
            process = Start("mono", "CLI.EXE.exe Runtime", bin);
            for (int i = 0; i < 600 && !File.Exists(ObjectFile("ProfileManager")); i++)
            {
                Thread.Sleep(100);
            }
        }

        internal IComponent Runtime
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        /// <summary>
        /// The value the Runtime holds for the Platform caste's PlatformFeature2 on its first adapter.
        /// </summary>
        internal bool PlatformFeature2
        {
            get { return ((SPlatformAdapter)Runtime.GetSCaste("Platform").ICaste.GetSAdapter(0)).PlatformFeature2.Control.Requested; }
            set { Runtime.Apply(new Dictionary<string, object> { { Feature, value.ToString() } }); }
        }

        /// <summary>
        /// Saves the Runtime's settings with PlatformFeature2 at the value given as a profile of that trigger.
        /// </summary>
        internal void SaveProfile(string name, EventType trigger, bool platformFeature2)
        {
            PlatformFeature2 = platformFeature2;
            IPM profileManager = Services.ConnectToObject("ProfileManager") as IPM;
            profileManager.SaveProfile(true, new Profile(name, trigger, name), null, POption.Unknown);
        }

        private static Process Start(string program, string arguments, string folder)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            start.EnvironmentVariables["XDG_DATA_HOME"] = Host.DataHome;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }

        private static void Run(string program, string arguments, string folder)
        {
            using (Process run = Start(program, arguments, folder))
            {
                run.WaitForExit();
            }
        }

        private static string ObjectFile(string objectName)
        {
            return Path.Combine(Services.LocalAppDataPath + "Objects", objectName);
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            foreach (string objectName in new[] { "Runtime", "ProfileManager", "HotKeyManager", "AEM", "Component.Runtime" })
            {
                File.Delete(ObjectFile(objectName));
            }
        }
    }

    [CollectionDefinition("Runtime")]
    public class RuntimeCollection : ICollectionFixture<RuntimeProcess>
    {
    }
}
