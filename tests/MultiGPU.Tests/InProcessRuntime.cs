using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.MultiGPU.Tests
{
    /// <summary>
    /// The Runtime with the Graphics caste and the multi-GPU and workstation aspects, as manifest/Core.xml names them,
    /// in this process, run by the shell as CLI.EXE runs it, over a simulated CrossFire set of the given GPUs on a
    /// workstation card.
    /// </summary>
    public class InProcessRuntime : IDisposable
    {
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "MultiGPU.Tests." + Guid.NewGuid().ToString("N"));
        private static readonly string[][] Aspects =
        {
            new[] { "RT_MultiVPU2", "CLI.Aspect.MultiVPU2.Graphics.Runtime", "" },
            new[] { "RT_MultiVPU3", "CLI.Aspect.MultiVPU3.Graphics.Runtime", "" },
            new[] { "RT_MultiVPU4", "CLI.Aspect.MultiVPU4.Graphics.Runtime", "MultiVPU4" },
            new[] { "RT_ALICrossfire", "CLI.Aspect.ALICrossfire.Graphics.Runtime", "ALICrossfire" },
            new[] { "RT_WorkstationConfig", "CLI.Aspect.WorkstationConfig.Graphics.Runtime", "" },
        };
        private readonly Shell shell = new VELVIVEX.CLI.EXE.Client();
        private readonly Thread thread;

        static InProcessRuntime()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        public InProcessRuntime(int gpus, bool ali)
        {
            Device.GPUs = gpus;
            Device.ALI = ali;
            Device.Workstation = true;
            Device.SetCrossFire(new System.Collections.Generic.List<int>());
            string file = Path.Combine(DataHome, "Runtime.xml");
            string aspects = string.Empty;
            foreach (string[] aspect in Aspects)
            {
                aspects += "<aspect name=\"" + aspect[0] + "\" company=\"PRIRETIA\" filter=\"" + aspect[2] + "\"><location file=\"" + aspect[1] + "\" ext=\"dll\"/></aspect>";
            }
            File.WriteAllText(file, "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/><caste name=\"RT_GraphicsCaste_2\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.Graphics.Runtime\" ext=\"dll\"/>" + aspects + "</caste></component></ace>");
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
            for (int i = 0; i < 600 && (Services.ConnectToObject("Runtime") == null || profileManager.GetValue(Services.ConnectToObject("Runtime")) == null); i++) { Thread.Sleep(100); }
        }

        public IComponent Component
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        /// <summary>The state of the named aspect on the adapter with the displays (the CrossFire master), or null.</summary>
        public SAspect Aspect(string name)
        {
            return Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(Device.AdapterIndex).IAdapter.GetSAspect(name);
        }

        /// <summary>Puts the changed aspect state and applies it, as a page's OK does.</summary>
        public void Apply(SAspect aspect)
        {
            aspect.IAspect.Put(aspect, false, PutType.Client);
            Component.Apply();
        }

        public void Dispose()
        {
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            Assert.True(thread.Join(30000));
            // as CLI.EXE ends
            Services.Destroy();
        }
    }

    /// <summary>A CrossFire set of two GPUs.</summary>
    public sealed class CrossFireRuntime : InProcessRuntime
    {
        public CrossFireRuntime() : base(2, false) { }
    }

    /// <summary>A Quad CrossFire set of four GPUs.</summary>
    public sealed class QuadRuntime : InProcessRuntime
    {
        public QuadRuntime() : base(4, false) { }
    }
}
