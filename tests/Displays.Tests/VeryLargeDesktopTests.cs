/*
 * Tests the runtime aspect that spreads one desktop over several GPUs. It runs in process over a
 * simulated card that is set to two GPUs. VeryLargeDesktopRuntime is the xUnit class fixture
 * shared by every test of VeryLargeDesktopTests: it removes the stored profiles file and sets the
 * GPU count before the runtime is created, and on dispose it puts the simulated device back. Every
 * change goes through Apply, which writes a request into a fresh read of the aspect, puts it,
 * applies the component and reads the aspect again. The test class constructor first applies the
 * off state, so each test starts from a disabled desktop whatever the order of the tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.Displays.Tests
{
    /// <summary>The Runtime with the very large desktop's aspect over a simulated card of two GPUs.</summary>
    public sealed class VeryLargeDesktopRuntime : IDisposable
    {
        /// <summary>
        /// xUnit creates the fixture once for the test class, so this one runtime and its aspect
        /// state carry over from test to test.
        /// </summary>
        internal readonly InProcessRuntime Runtime;

        public VeryLargeDesktopRuntime()
        {
            // Runs before the runtime is created, so the runtime starts without this profiles file
            // under the host's data home.
            System.IO.File.Delete(System.IO.Path.Combine(Host.DataHome, "PRIRETIA", "ACE", "Profiles.xml"));
            // Must be set before the runtime is created so that it finds two GPUs; Dispose sets it
            // back to 1.
            Device.GPUs = 2;
            Runtime = new InProcessRuntime("RT_VeryLargeDesktop", "CLI.Aspect.VeryLargeDesktop.Graphics.Runtime");
        }

        /// <summary>The aspect's state as a page that opens now reads it.</summary>
        internal SVeryLargeDesktop Aspect
        {
            // Read anew on every access, so Apply's final read shows the state after the
            // component's apply and not a copy taken earlier.
            get { return DisplaysTests.Aspect<SVeryLargeDesktop>(Runtime, SVeryLargeDesktop.AspectName); }
        }

        /// <summary>Puts the request and applies it, as the page's check box does.</summary>
        internal SVeryLargeDesktop Apply(bool status, string arrangement, params int[] participants)
        {
            SVeryLargeDesktop s = Aspect;
            // Only Requested is set; Current and VeryLargeDesktopState are left for the runtime to
            // fill during the component's apply.
            s.VeryLargeDesktop.Control.Requested = new VeryLargeDesktopInfo(status, arrangement, participants);
            s.IAspect.Put(s);
            // The put alone only records the request; this apply is what changes the simulated
            // device.
            Runtime.Component.Apply();
            return Aspect;
        }

        public void Dispose()
        {
            Runtime.Dispose();
            Device.GPUs = 1;
            // The keys are copied with ToList first, so removing entries does not change the
            // collection while it is being enumerated.
            lock (Device.Sync)
            {
                foreach (string key in Device.Settings.Keys.Where(k => k.StartsWith("VeryLargeDesktop\\")).ToList())
                {
                    Device.Settings.Remove(key);
                }
            }
        }
    }

    public class VeryLargeDesktopTests : IClassFixture<VeryLargeDesktopRuntime>
    {
        private readonly VeryLargeDesktopRuntime Runtime;

        public VeryLargeDesktopTests(VeryLargeDesktopRuntime runtime)
        {
            Runtime = runtime;
            // xUnit builds a new instance of this class for each test, so every test starts
            // disabled with the 1x2 arrangement over adapters 0 and 1.
            runtime.Apply(false, "1x2", 0, 1);
        }

        [Fact]
        public void Enabling_spreads_the_desktop_over_both_adapters_and_a_new_client_reads_it_back_then_off_again()
        {
            SVeryLargeDesktop s = Runtime.Apply(true, "1x2", 0, 1);
            // While the desktop is on, the device reports the first participant, 0, as master;
            // once off it reports -1.
            Assert.Equal(0, Device.VeryLargeDesktopMaster);
            Assert.Equal(0, ((IVeryLargeDesktopAspect)s.IAspect).GetCurrentEnabledVeryLargeDesktop());
            Assert.True(s.VeryLargeDesktop.Control.Current.Equals(new VeryLargeDesktopInfo(true, "1x2", new[] { 0, 1 })));
            Assert.Equal((int)SVeryLargeDesktop.VLDSTATE_OK, s.VeryLargeDesktopState);

            s = Runtime.Apply(false, "1x2", 0, 1);
            Assert.Equal(-1, Device.VeryLargeDesktopMaster);
            Assert.False(s.VeryLargeDesktop.Control.Current.Status);
        }

        [Fact]
        public void The_arrangements_offered_fit_the_participants_and_one_with_more_cells_is_refused()
        {
            SVeryLargeDesktop s = Runtime.Aspect;
            // With two participants only the arrangements with two cells are offered, one row of
            // two or two rows of one.
            Assert.Equal(new[] { "1x2", "2x1" }, s.Arrangements);
            s = Runtime.Apply(true, "2x1", 0, 1);
            Assert.Equal("2x1", Device.VeryLargeDesktopArrangement);
            Assert.Equal("2x1", s.VeryLargeDesktop.Control.Current.CurrentArrangements);
            // Turned off again so the refused request below starts from the disabled state.
            Runtime.Apply(false, "2x1", 0, 1);

            // 2x2 has four cells for only two participants, so the request is refused: the state
            // is not OK, there is no master and Current stays off.
            s = Runtime.Apply(true, "2x2", 0, 1);
            Assert.NotEqual((int)SVeryLargeDesktop.VLDSTATE_OK, s.VeryLargeDesktopState);
            Assert.Equal(-1, Device.VeryLargeDesktopMaster);
            Assert.False(s.VeryLargeDesktop.Control.Current.Status);
        }

        [Fact]
        public void The_participants_are_the_cards_adapters_and_the_adapter_alone_is_refused()
        {
            SVeryLargeDesktop s = Runtime.Aspect;
            Assert.Equal(new[] { 0, 1 }, s.Participants);
            // the page names each by its surface number (from 1), the second GPU without a desktop too, and maps a tick back by it
            SAdapter[] adapters = Runtime.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapters();
            // Surface numbers start at 1, so participant 0 maps to surface 1 and participant 1 to
            // surface 2.
            Assert.Equal(new[] { 1, 2 }, s.Participants.Select(p => adapters[p].SurfaceIndex));
            // A single participant is refused just like an arrangement that does not fit.
            s = Runtime.Apply(true, "1x2", 0);
            Assert.Equal(-1, Device.VeryLargeDesktopMaster);
            Assert.NotEqual((int)SVeryLargeDesktop.VLDSTATE_OK, s.VeryLargeDesktopState);

            s = Runtime.Apply(true, "1x2", 0, 1);
            Assert.Equal(new List<int> { 0, 1 }, Device.VeryLargeDesktopParticipants);
            Assert.Equal(new List<int> { 0, 1 }, s.VeryLargeDesktop.Control.Current.CurrentParticipants);
            Runtime.Apply(false, "1x2", 0, 1);
        }
    }
}
