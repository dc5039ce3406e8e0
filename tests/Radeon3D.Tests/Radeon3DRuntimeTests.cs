using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.FPS.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.Radeon3D.Tests
{
    /// <summary>
    /// The Runtime with the Graphics caste and its 3D aspect (as manifest/Core.xml names them), in this
    /// process, run by the shell as CLI.EXE runs it, over the simulated adapter of this process.
    /// </summary>
    internal sealed class InProcessRuntime : IDisposable
    {
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "Radeon3D.Tests." + Guid.NewGuid().ToString("N"));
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
                "<location file=\"CLI.Caste.Graphics.Runtime\" ext=\"dll\"/><aspect name=\"RT_Radeon3D\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Aspect.Radeon3D.Graphics.Runtime\" ext=\"dll\"/></aspect><aspect name=\"RT_FPS\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Aspect.FPS.Graphics.Runtime\" ext=\"dll\"/></aspect></caste></component></ace>");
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

        /// <summary>The 3D state that the adapter publishes, or null when it has no such aspect.</summary>
        internal SRadeon3D Radeon3D
        {
            get { return Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(SRadeon3D.AspectName) as SRadeon3D; }
        }

        /// <summary>The frame-rate targets that the adapter publishes, or null when it has no such aspect.</summary>
        internal SFPS FPS
        {
            get { return Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(SFPS.AspectName) as SFPS; }
        }

        internal static string Log
        {
            get { string f = Path.Combine(DataHome, "PRIRETIA", "ACE", "ACE.log"); return File.Exists(f) ? File.ReadAllText(f) : ""; }
        }

        public void Dispose()
        {
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            Assert.True(thread.Join(30000));
            Services.UnPublishObject("Component.Runtime");
        }
    }

    public class Radeon3DRuntimeTests
    {
        private static string DriverSetting(string name)
        {
            return Device.Get<string>(Device.Settings, @"DriverSettings\UMD\" + name, null);
        }

        [Fact]
        public void The_optimal_quality_preset_reaches_the_driver_as_4x_anti_aliasing_and_16x_filtering_and_reads_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SRadeon3D s = runtime.Radeon3D;
                Assert.True(s != null, InProcessRuntime.Log);
                s.Main.Control.Requested = COPBQO.OptQuality;
                s.IAspect.Put(s, false, PutType.Client);
                runtime.Component.Apply();
                Assert.Equal("5", DriverSetting("Main"));
                Assert.Equal("2", DriverSetting("AntiAlias"));
                Assert.Equal("2", DriverSetting("AntiAliasSamples"));
                Assert.Equal("16", DriverSetting("AnisoDegree"));
                s = runtime.Radeon3D;
                Assert.Equal(COPBQO.OptQuality, s.Main.Control.Current);
                Assert.Equal(OAO.On, s.AA.Control.Current);
                Assert.Equal(4, s.AA.Samples.Current);
            }
        }
    

        [Fact]
        public void A_frame_rate_target_on_mains_power_reaches_the_card_and_reads_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SFPS fps = runtime.FPS;
                Assert.True(fps != null, InProcessRuntime.Log);
                fps.GlobalACFPSSettings.CheckedStatus.Requested = true;
                fps.GlobalACFPSSettings.Want.Requested = 45;
                fps.IAspect.Put(fps, false, PutType.Client);
                runtime.Component.Apply();
                Assert.Equal(45, Device.Get(Device.Settings, "FPS.AC", 0));
                fps = runtime.FPS;
                Assert.True(fps.GlobalACFPSSettings.CheckedStatus.Current);
                Assert.Equal(45, fps.GlobalACFPSSettings.Want.Current);
            }
        }
    }
}
