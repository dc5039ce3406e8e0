using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.Video.Tests
{
    /// <summary>
    /// The Runtime with the Graphics caste and the video aspects (as manifest/Core.xml names them), in this
    /// process, run by the shell as CLI.EXE runs it, over the simulated adapter of this process.
    /// </summary>
    internal sealed class InProcessRuntime : IDisposable
    {
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "Video.Tests." + Guid.NewGuid().ToString("N"));
        private readonly Shell shell = new VELVIVEX.CLI.EXE.Client();
        private readonly Thread thread;

        static InProcessRuntime()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        internal InProcessRuntime()
        {
            string file = Path.Combine(DataHome, "Runtime.xml");
            File.WriteAllText(file, "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/><caste name=\"RT_GraphicsCaste_2\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.Graphics.Runtime\" ext=\"dll\"/><aspect name=\"RT_MMVideo\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Aspect.MMVideo.Graphics.Runtime\" ext=\"dll\"/></aspect></caste></component></ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(file));
            XComponent component = manifest.Components.Find("Runtime") as XComponent;
            Assert.True((bool)typeof(Shell).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(shell, new object[] { component.Name, component, new ArrayList() }));
            thread = new Thread(() => typeof(Shell).GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, new object[] { new string[0], "Runtime" }));
            thread.Start();
            for (int i = 0; i < 600 && Services.ConnectToObject("ProfileManager") == null; i++) { Thread.Sleep(100); }
        }

        internal IComponent Component
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        /// <summary>The state the adapter publishes under an aspect's name, or null when it has no such aspect.</summary>
        internal SAspect Aspect(string name)
        {
            return Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(name);
        }

        public void Dispose()
        {
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            Assert.True(thread.Join(30000));
            Services.UnPublishObject("Component.Runtime");
        }
    }
}
