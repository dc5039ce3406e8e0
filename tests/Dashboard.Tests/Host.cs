using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.Dashboard.Tests
{
    /// <summary>
    /// What the tests share: a data folder of their own (log, manifest, published objects), and manifests
    /// written the way the shipped one is.
    /// </summary>
    internal static class Host
    {
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "Dashboard.Tests." + Guid.NewGuid().ToString("N"));
        internal static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        static Host()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(Bin);
        }

        internal static XComponent Component(string name, string file, string casteName, string casteFile)
        {
            string path = Path.Combine(DataHome, name + ".xml");
            File.WriteAllText(path, "<ace version=\"1\"><component name=\"" + name + "\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"" + file + "\" ext=\"dll\"/><caste name=\"" + casteName + "\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"" + casteFile + "\" ext=\"dll\"/></caste></component></ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(path));
            return manifest.Components.Find(name) as XComponent;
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
    /// The Runtime with its Graphics caste over the simulated adapter, in this process, run by the shell as
    /// CLI.EXE runs it, on a thread of its own.
    /// </summary>
    internal sealed class InProcessRuntime : IDisposable
    {
        private readonly Shell shell = new VELVIVEX.CLI.EXE.Client();
        private readonly Thread thread;

        internal InProcessRuntime()
        {
            XComponent component = Host.Component("Runtime", "CLI.Component.Runtime", "RT_GraphicsCaste_2", "CLI.Caste.Graphics.Runtime");
            Assert.True((bool)typeof(Shell).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(shell, new object[] { component.Name, component, new ArrayList() }));
            thread = new Thread(() => typeof(Shell).GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, new object[] { new string[0], "Runtime" }));
            thread.Start();
            Assert.True(Host.WaitFor(() => Services.ConnectToObject("ProfileManager") != null));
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

    /// <summary>
    /// A dashboard component in the form of the newest client components, without a window: it connects
    /// to the Runtime and makes the castes of its manifest entry as every client component does.
    /// </summary>
    public class DashboardProbe : ClientUIComponent, IDB
    {
        public DashboardProbe(string name)
            : base(name, new string[0], new object(), new AutoResetEvent(false))
        {
        }

        public DBComponentType DBComponentType { get { return DBComponentType.Dashboard; } }

        protected override void ShowClient(string[] args) { }
        protected override void HideClient() { }
        protected override void DerivedPleaseExit() { }
        protected override void DerivedDetection() { }
        protected override void Create_UI() { }
        protected override void Destroy_UI() { }
        protected override void DerivedRun() { }
        protected override void PreRun() { }
    }

    /// <summary>
    /// The same client component, but one that is not a dashboard.
    /// </summary>
    public sealed class PlainProbe : ClientUIComponent
    {
        public PlainProbe()
            : base("PlainProbe", new string[0], new object(), new AutoResetEvent(false))
        {
        }

        protected override void ShowClient(string[] args) { }
        protected override void HideClient() { }
        protected override void DerivedPleaseExit() { }
        protected override void DerivedDetection() { }
        protected override void Create_UI() { }
        protected override void Destroy_UI() { }
        protected override void DerivedRun() { }
        protected override void PreRun() { }
    }
}
