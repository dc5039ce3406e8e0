using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.Runtime.Tests
{
    /// <summary>
    /// What the tests share: a data folder of their own (log, manifest, published objects, profiles), and the
    /// shell that CLI.EXE runs a component in, whose Initialize and Run it keeps internal.
    /// </summary>
    internal static class Host
    {
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "Runtime.Tests." + Guid.NewGuid().ToString("N"));
        internal static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        static Host()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(Bin);
        }

        internal static string ObjectFile(string objectName)
        {
            return Path.Combine(Services.LocalAppDataPath + "Objects", objectName);
        }

        /// <summary>
        /// The Runtime's manifest entry with the given castes of manifest/Core.xml.
        /// </summary>
        internal static XComponent Runtime(params string[] castes)
        {
            string entry = "";
            foreach (string caste in castes)
            {
                entry += "<caste name=\"" + caste + "\" company=\"PRIRETIA\" filter=\"\"><location file=\"" +
                    (caste == "RT_PlatformCaste" ? "CLI.Caste.Platform.Runtime" : "CLI.Caste.HydraVision.Runtime") + "\" ext=\"dll\"/></caste>";
            }
            string file = Path.Combine(DataHome, "Runtime.xml");
            File.WriteAllText(file, "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/>" + entry + "</component></ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(file));
            return manifest.Components.Find("Runtime") as XComponent;
        }

        internal static bool Initialize(Shell shell, XComponent component)
        {
            return (bool)typeof(Shell).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(shell, new object[] { component.Name, component, new ArrayList() });
        }

        internal static bool Run(Shell shell, string componentName)
        {
            return (bool)typeof(Shell).GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(shell, new object[] { new string[0], componentName });
        }

        internal static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 600; i++)
            {
                if (condition()) { return true; }
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// HKLM key of an installed HydraVision, which the HydraVision caste looks for.
        /// </summary>
        internal static readonly string HydraVisionKey = string.Format(@"{0}\PRIRETIA Technologies\Install\HydraVision",
            IntPtr.Size == 8 ? @"Software\Wow6432Node" : "Software");
    }

    /// <summary>
    /// The Runtime component in this process, run by the shell as CLI.EXE runs it, on a thread of its own.
    /// </summary>
    internal sealed class InProcessRuntime : IDisposable
    {
        private readonly Shell shell = new Client();
        private readonly Thread thread;

        internal InProcessRuntime(params string[] castes)
        {
            // Each runtime starts without the profiles of the one before, which may hold castes this one lacks.
            File.Delete(Services.LocalAppDataPath + "Profiles.xml");
            Assert.True(Host.Initialize(shell, Host.Runtime(castes)));
            thread = new Thread(() => Host.Run(shell, "Runtime"));
            thread.Start();
            // The profile manager is published before it has read the profiles; the Runtime holds it once it has.
            FieldInfo profileManager = typeof(VELVIVEX.CLI.Component.Runtime.Runtime).GetField("ProfileManager_", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True(Host.WaitFor(() => Services.ConnectToObject("Runtime") != null && profileManager.GetValue(Services.ConnectToObject("Runtime")) != null));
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
