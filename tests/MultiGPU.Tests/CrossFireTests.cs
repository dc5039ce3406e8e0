/*
 * CrossFire tests against a runtime and simulated device that all tests in the class share. Each
 * test takes an aspect snapshot, sets a Requested value and calls Runtime.Apply. It then checks
 * the simulated driver's state through Device and reads a fresh snapshot back. Because the fixture
 * is shared, tests that switch CrossFire on switch it off again before ending.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AEM.Plugin.HotKeys.Shared;
using HotKeySource;
using SimulatedDevice;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Shared;
using Xunit;
using MultiVPUInfo = VELVIVEX.CLI.Aspect.MultiVPU.Graphics.Shared.MultiVPUInfo;

namespace VELVIVEX.MultiGPU.Tests
{
    /// <summary>
    /// Through IClassFixture, one CrossFireRuntime serves every test here, so device and aspect
    /// state carry over between tests.
    /// </summary>
    public class CrossFireTests : IClassFixture<CrossFireRuntime>
    {
        private readonly InProcessRuntime Runtime;

        public CrossFireTests(CrossFireRuntime runtime)
        {
            Runtime = runtime;
        }

        /// <summary>
        /// Every read asks the runtime again, so it returns the aspect as it stands after the
        /// latest apply rather than an old snapshot.
        /// </summary>
        private SMultiVPU2 MultiVPU2
        {
            get { return Runtime.Aspect(SMultiVPU2.AspectName) as SMultiVPU2; }
        }

        [Fact]
        public void Enabling_CrossFire_with_the_slave_GPU_switches_the_set_on_and_reads_back_then_off_again()
        {
            SMultiVPU2 s = MultiVPU2;
            // The simulated device offers exactly one slave, adapter index 1.
            Assert.Equal(new[] { 1 }, System.Array.ConvertAll(s.SlavesList, slave => slave.SlaveAdapterIndex));
            s.MultiVPU2.Control.Requested = new MultiVPU2Info(true, 1);
            Runtime.Apply(s);
            // Device.CrossFireSlaves is the simulated driver's list of slave adapters in the set.
            Assert.Equal(new List<int> { 1 }, Device.CrossFireSlaves);
            Assert.Equal(new MultiVPU2Info(true, 1), MultiVPU2.MultiVPU2.Control.Current);

            // The off request starts from a new snapshot, not from the one that was already
            // applied.
            s = MultiVPU2;
            s.MultiVPU2.Control.Requested = new MultiVPU2Info(false, 1);
            Runtime.Apply(s);
            Assert.Empty(Device.CrossFireSlaves);
            Assert.False(MultiVPU2.MultiVPU2.Control.Current.Status);
        }

        [Fact]
        public void CrossFire_for_applications_without_a_profile_is_written_to_the_driver_and_reads_back()
        {
            SMultiVPU2 s = MultiVPU2;
            Assert.True(s.MultiVPU2AppProfile.Active);
            s.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested = true;
            Runtime.Apply(s);
            // The driver stores this switch as the string "1".
            Assert.Equal("1", Device.Get<string>(Device.Settings, "DriverSettings\\UMD\\EnableCrossfireForNonProfileApps", null));
            ((IMultiVPU2Aspect)s.IAspect).requestRefreshNow();
            Assert.True(MultiVPU2.MultiVPU2AppProfile.CFModeNonAppProfileState.Current);
        }

        [Fact]
        public void The_local_displays_of_the_slave_are_set_within_their_range_and_the_driver_refuses_more()
        {
            SMultiVPU2 s = MultiVPU2;
            Assert.True(s.LocalDisplaySupport.Active);
            // The aspect's maximum per slave is the device's LocalDisplaysPerSlave.
            Assert.Equal(Device.LocalDisplaysPerSlave, s.SlavesList[0].LocalDisplaySupport_Max);
            s.LocalDisplaySupport.Want.Requested = 1;
            Runtime.Apply(s);
            Assert.Equal(1, Device.Get(Device.Settings, "MultiGPU\\LocalDisplays", 0));
            // The page has the aspect read the driver again when it is shown.
            ((IMultiVPU2Aspect)s.IAspect).requestRefreshNow();
            Assert.Equal(1, MultiVPU2.LocalDisplaySupport.Want.Current);

            s = MultiVPU2;
            // One above the maximum; the stored value must stay at the 1 written before.
            s.LocalDisplaySupport.Want.Requested = Device.LocalDisplaysPerSlave + 1;
            Runtime.Apply(s);
            Assert.Equal(1, Device.Get(Device.Settings, "MultiGPU\\LocalDisplays", 0));
        }

        [Fact]
        public void MultiVPU3_switches_CrossFire_on_with_its_slave_and_off()
        {
            SMultiVPU3 s = Runtime.Aspect(SMultiVPU3.AspectName) as SMultiVPU3;
            // MultiVPU3 lists its slaves as plain adapter indices.
            Assert.Equal(new[] { 1 }, s.SlavesList);
            s.MultiVPU3.Control.Requested = new MultiVPUInfo(true, 1);
            Runtime.Apply(s);
            Assert.Equal(new List<int> { 1 }, Device.CrossFireSlaves);

            s = Runtime.Aspect(SMultiVPU3.AspectName) as SMultiVPU3;
            Assert.True(s.MultiVPU3.Control.Current.Status);
            s.MultiVPU3.Control.Requested = new MultiVPUInfo(false, 1);
            // The log's current length is noted so that only text written by this apply is
            // searched.
            int logged = Log.Length;
            Runtime.Apply(s);
            Assert.Empty(Device.CrossFireSlaves);
            // (the apply's reconstruct destroys the aspect before its post-apply pass is due; other aspects destroyed
            // by it may log their own refresh's exceptions)
            Assert.DoesNotMatch(@"NullReferenceException.*\n  at .*RT_MultiVPU3\.", Log.Substring(logged));
        }

        [Fact]
        public void Switching_CrossFire_leaves_one_driver_event_action_bound_per_aspect()
        {
            IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
            EventDescriptor mvpu = new EventDescriptor("GD Source", "MVPU");
            // Number of actions bound to the MVPU driver event before the switches; it must be the
            // same afterwards.
            int bound = events.GetBoundActions(mvpu).Length;
            SMultiVPU2 s = MultiVPU2;
            s.MultiVPU2.Control.Requested = new MultiVPU2Info(true, 1);
            Runtime.Apply(s);
            s = MultiVPU2;
            s.MultiVPU2.Control.Requested = new MultiVPU2Info(false, 1);
            Runtime.Apply(s);
            // the applies destroy the CrossFire aspects and make new ones, which bind their own actions
            Assert.Equal(bound, events.GetBoundActions(mvpu).Length);
        }

        /// <summary>
        /// The runtime's log file, read whole from PRIRETIA\ACE\ACE.log under
        /// InProcessRuntime.DataHome.
        /// </summary>
        private static string Log
        {
            get { return File.ReadAllText(Path.Combine(InProcessRuntime.DataHome, "PRIRETIA", "ACE", "ACE.log")); }
        }

        [Fact]
        public void The_toggle_hotkey_switches_CrossFire_on_and_off()
        {
            IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
            // Single throws unless exactly one sink action is named "Toggle CrossFire".
            AspectActionDescriptor action = events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>()
                .Single(a => a.DisplayName == "Toggle CrossFire");
            HotKeyEventDescriptor key = new HotKeyEventDescriptor(Keys.C, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
            // The Ctrl+Alt+C hotkey is started as an event source and then bound to the toggle
            // action.
            events.StartFiringEvent(key, VisibilityLevel.Basic);
            events.Bind(action, key);

            Assert.True(KeySource.Press(Keys.C | Keys.Control | Keys.Alt));
            // The action runs apart from the key press, so this polls up to 100 times, 100 ms each
            // (10 s), until the set changes.
            for (int i = 0; i < 100 && Device.CrossFireSlaves.Count == 0; i++) { Thread.Sleep(100); }
            Assert.Equal(new List<int> { 1 }, Device.CrossFireSlaves);
            Assert.True(KeySource.Press(Keys.C | Keys.Control | Keys.Alt));
            for (int i = 0; i < 100 && Device.CrossFireSlaves.Count > 0; i++) { Thread.Sleep(100); }
            Assert.Empty(Device.CrossFireSlaves);
        }
    }
}
