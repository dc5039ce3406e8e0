/*
 * Runs the Runtime with only the Graphics caste and its PowerXpress aspect inside the test
 * process. The tests check GPU switching, the refusal of an unsupported scheme, copy tracking, and
 * that the hybrid component finds the aspect. InProcessRuntime writes a one-component manifest
 * into a temporary data folder and calls the Shell's non-public Initialize, then Run on a thread
 * of its own. It waits for ProfileManager to be published before a test uses it, and Dispose asks
 * the component to exit and joins that thread. Parallel tests are turned off because the Runtime,
 * the Device flags and Services are shared by the whole process.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.PowerXpressHybrid;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.PowerXpress.Tests
{
    /// <summary>
    /// The Runtime with the Graphics caste and its PowerXpress aspect (as manifest/Core.xml names them), in
    /// this process, run by the shell as CLI.EXE runs it, over the simulated adapter of this process.
    /// </summary>
    internal sealed class InProcessRuntime : IDisposable
    {
        /// <summary>
        /// A GUID makes the folder new for each test run; the static constructor creates it once.
        /// </summary>
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "PowerXpress.Tests." + Guid.NewGuid().ToString("N"));
        private readonly Shell shell = new VELVIVEX.CLI.EXE.Client();
        private readonly Thread thread;

        static InProcessRuntime()
        {
            Directory.CreateDirectory(DataHome);
            // XDG_DATA_HOME points at that folder before any Runtime starts, and the working
            // directory becomes the folder holding the test assemblies.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        internal InProcessRuntime()
        {
            // Describes the Runtime component with the caste RT_GraphicsCaste_2 and its single
            // aspect RT_PowerXpress, and is rewritten on each construction.
            string file = Path.Combine(DataHome, "Runtime.xml");
            File.WriteAllText(file, "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/><caste name=\"RT_GraphicsCaste_2\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.Graphics.Runtime\" ext=\"dll\"/><aspect name=\"RT_PowerXpress\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Aspect.PowerXpress.Graphics.Runtime\" ext=\"dll\"/></aspect></caste></component></ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(file));
            XComponent component = manifest.Components.Find("Runtime") as XComponent;
            // Initialize is not public on Shell, so it is called by reflection with the
            // component's name, the component and an empty list, and it must return true.
            Assert.True((bool)typeof(Shell).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(shell, new object[] { component.Name, component, new ArrayList() }));
            // Run blocks for as long as the Runtime lives, so it gets its own thread while the
            // constructor goes on to poll.
            thread = new Thread(() => typeof(Shell).GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, new object[] { new string[0], "Runtime" }));
            thread.Start();
            // Polls up to 600 times at 100 ms, about 60 seconds, until ProfileManager is
            // published; the loop ends without an error when the time runs out.
            for (int i = 0; i < 600 && Services.ConnectToObject("ProfileManager") == null; i++) { Thread.Sleep(100); }
        }

        internal IComponent Component
        {
            // Looked up on every use, so a test gets whatever Services holds at that moment.
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        /// <summary>The PowerXpress state that the adapter publishes, or null when it has no such aspect.</summary>
        internal SPowerXpress_Fixed PowerXpress
        {
            // The as-cast yields null when adapter 0 has no PowerXpress aspect, which the platform
            // test relies on.
            get { return Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(SPowerXpress.AspectName) as SPowerXpress_Fixed; }
        }

        public void Dispose()
        {
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            // Allows 30 seconds for Run to return after PleaseExit, then unpublishes
            // Component.Runtime so the next InProcessRuntime does not find the old one.
            Assert.True(thread.Join(30000));
            Services.UnPublishObject("Component.Runtime");
        }
    }

    public class PowerXpressTests
    {
        private static int DeviceActiveGPU()
        {
            int gpu = 0;
            Assert.Equal(ADL.ADL.ADL_OK, ADL.ADL.ADL_PowerXpress_ActiveGPU_Get(0, ref gpu));
            return gpu;
        }

        [Fact]
        public void The_hybrid_window_finds_the_PowerXpress_aspect_that_the_Runtime_loads_on_the_active_adapter()
        {
            using (new InProcessRuntime())
            {
                // Built with no arguments and an unsignalled event; its non-public
                // IsPxHybridSupported must report true once the Runtime holds the aspect.
                PowerXpressHybrid component = new PowerXpressHybrid(new string[0], new AutoResetEvent(false));
                MethodInfo supported = typeof(PowerXpressHybrid).GetMethod("IsPxHybridSupported", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.True((bool)supported.Invoke(component, null));
            }
        }

        [Fact]
        public void Without_a_PowerXpress_platform_the_adapter_gets_no_PowerXpress_aspect()
        {
            // Turned off before the Runtime starts; the finally block turns it back on even when
            // the assert fails, so later tests still have a PowerXpress platform.
            Device.PowerXpress = false;
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime())
                {
                    Assert.Null(runtime.PowerXpress);
                }
            }
            finally
            {
                Device.PowerXpress = true;
            }
        }

        [Fact]
        public void TransitGPU_switches_the_desktop_GPU_on_the_device_and_the_published_status_follows_and_refuses_both()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                IPowerXpressAspect aspect = runtime.PowerXpress.IAspect as IPowerXpressAspect;
                // A switch to Integrated must reach both the device and the published status.
                aspect.TransitGPU(GpuAssignment.Integrated);
                Assert.Equal(ADL.ADL.ADL_DL_POWERXPRESS_GPU_INTEGRATED, DeviceActiveGPU());
                Assert.Equal(GpuAssignment.Integrated, runtime.PowerXpress.GPUAssignmentFeature.GpuStatus.Current);

                // A request for Both throws, and the device stays on the integrated GPU.
                Assert.ThrowsAny<Exception>(() => aspect.TransitGPU(GpuAssignment.Both));
                Assert.Equal(ADL.ADL.ADL_DL_POWERXPRESS_GPU_INTEGRATED, DeviceActiveGPU());

                aspect.TransitGPU(GpuAssignment.Discrete);
                Assert.Equal(GpuAssignment.Discrete, runtime.PowerXpress.GPUAssignmentFeature.GpuStatus.Current);
            }
        }

        [Fact]
        public void A_scheme_the_platform_lacks_is_refused_on_apply_and_the_request_returns_to_the_current_scheme()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SPowerXpress_Fixed px = runtime.PowerXpress;
                // The platform offers only the fixed scheme, so Dynamic is refused on Apply and
                // both Current and Requested read Fixed afterwards.
                Assert.False(px.SupportsDynamicScheme);
                px.PXSchemeFeature.PXScheme.Requested = PXScheme.Dynamic;
                px.IAspect.Put(px, false, PutType.Client);
                runtime.Component.Apply();
                Assert.Equal(PXScheme.Fixed, runtime.PowerXpress.PXSchemeFeature.PXScheme.Current);
                Assert.Equal(PXScheme.Fixed, runtime.PowerXpress.PXSchemeFeature.PXScheme.Requested);
            }
        }

        [Fact]
        public void A_scheme_change_on_a_copy_of_the_aspect_counts_as_unapplied_on_that_copy()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                // The copy constructor gives a page apart from the published one; changing
                // Requested on it alone, with no Put, makes it report UnApplied.
                SPowerXpress_Fixed copy = new SPowerXpress_Fixed(runtime.PowerXpress);
                Assert.False(copy.UnApplied());
                copy.PXSchemeFeature.PXScheme.Requested = PXScheme.Dynamic;
                Assert.True(copy.UnApplied());
            }
        }
    }
}
