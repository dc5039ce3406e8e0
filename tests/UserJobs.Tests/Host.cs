using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

#if !PAGES_FIXTURE // (a test project that links VideoPages.Tests/PagesFixture.cs too gets it from there)
[assembly: CollectionBehavior(DisableTestParallelization = true)]
#endif

namespace VELVIVEX.UserJobs.Tests
{
    /// <summary>
    /// What the tests share: a data folder of their own (log, registry-free settings, published objects, profiles).
    /// </summary>
    internal static class Host
    {
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "UserJobs.Tests." + Guid.NewGuid().ToString("N"));
        internal static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        static Host()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(Bin);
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
    /// The Runtime with the Graphics caste and the given aspects (name, file) under it, in this process, run by the
    /// shell as CLI.EXE runs it, on a thread of its own.
    /// </summary>
    internal sealed class InProcessRuntime : IDisposable
    {
        private readonly Shell shell = new Client();
        private readonly Thread thread;
        private readonly IDisposable loop;

        internal InProcessRuntime(params string[] aspects)
            : this(new List<string> { Caste("RT_GraphicsCaste_2", "CLI.Caste.Graphics.Runtime", aspects) })
        {
        }

        /// <summary>
        /// The Runtime with the given castes (Caste entries), in that order.
        /// </summary>
        internal InProcessRuntime(List<string> castes)
        {
            string file = Path.Combine(Host.DataHome, "Runtime.xml");
            File.WriteAllText(file, "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/>" + string.Concat(castes) + "</component></ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(file));
            XComponent component = manifest.Components.Find("Runtime") as XComponent;
            Assert.True((bool)typeof(Shell).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(shell, new object[] { component.Name, component, new ArrayList() }));
            thread = new Thread(() => typeof(Shell).GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, new object[] { new string[0], "Runtime" }));
            thread.Start();
            // the profile manager is published before it has applied the logon profile; the Runtime holds it once it has
            FieldInfo profileManager = typeof(VELVIVEX.CLI.Component.Runtime.Runtime).GetField("ProfileManager_", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True(Host.WaitFor(() => Services.ConnectToObject("Runtime") != null && profileManager.GetValue(Services.ConnectToObject("Runtime")) != null));
            // the tests' windows have their own loops (VELVIVEX.Tests.RuntimeLoop)
            loop = VELVIVEX.Tests.RuntimeLoop.Hold();
        }

        /// <summary>
        /// A caste's manifest entry with the given aspects (name, file) under it.
        /// </summary>
        internal static string Caste(string name, string file, params string[] aspects)
        {
            string entry = "";
            for (int i = 0; i + 1 < aspects.Length; i += 2)
            {
                // "RT_X/F" names the aspect RT_X with the filter F.
                string[] nameFilter = (aspects[i] + "/").Split('/');
                entry += "<aspect name=\"" + nameFilter[0] + "\" company=\"PRIRETIA\" filter=\"" + nameFilter[1] + "\"><location file=\"" + aspects[i + 1] + "\" ext=\"dll\"/></aspect>";
            }
            return "<caste name=\"" + name + "\" company=\"PRIRETIA\" filter=\"\"><location file=\"" + file + "\" ext=\"dll\"/>" + entry + "</caste>";
        }

        internal IComponent Component
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        public void Dispose()
        {
            loop.Dispose();
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            Assert.True(thread.Join(30000));
            Services.UnPublishObject("Component.Runtime");
        }
    }
}
