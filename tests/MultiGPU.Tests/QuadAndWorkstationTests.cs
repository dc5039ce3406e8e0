/*
 * Runs the multi-GPU and workstation aspects through an in-process Runtime over a simulated card.
 * Each test reads an aspect's state with Aspect, sets Requested values and calls Apply, which puts
 * the state and applies the component. It then checks what reached the simulated Device, its
 * driver settings or a fresh read of the aspect. The Quad and workstation tests share one four-GPU
 * runtime, while each ALI test starts and disposes a runtime of its own. Tests in the assembly
 * never run in parallel, since the Device state is static.
 */
using System.Collections.Generic;
using System.IO;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.ALICrossfire.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared;
using VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.MultiGPU.Tests
{
    /// <summary>
    /// xUnit builds one QuadRuntime for all tests of this class and disposes it after the last, so
    /// any state a test leaves is seen by the tests that follow it.
    /// </summary>
    public class QuadAndWorkstationTests : IClassFixture<QuadRuntime>
    {
        /// <summary>
        /// Typed as the base class, because only Aspect, Apply and Component are used.
        /// </summary>
        private readonly InProcessRuntime Runtime;

        public QuadAndWorkstationTests(QuadRuntime runtime)
        {
            Runtime = runtime;
        }

        /// <summary>
        /// Reads the named string under DriverSettings in the simulated device's settings, or null
        /// when it is absent.
        /// </summary>
        private static string DriverSetting(string name)
        {
            return Device.Get<string>(Device.Settings, "DriverSettings\\" + name, null);
        }

        [Fact]
        public void Quad_CrossFire_takes_the_chosen_GPU_combination_and_switches_off()
        {
            SQuad s = Runtime.Aspect(SQuad.AspectName) as SQuad;
            Assert.True(s.VisibleToPRIRETIA, "the page's aspect shows only when the runtime makes it visible");
            // With four GPUs the runtime offers three slave combinations to choose from.
            Assert.Equal(3, s.MultiVPU4.PossibleSlaveListList.Current.SlaveAdapterCombo.Count);
            s.MultiVPU4.SelectedSlaveList.Requested = new MVPUAdapterListStruct(new List<int> { 1, 2 }, new List<string>(), true);
            s.MultiVPU4.MVPUState.Requested = true;
            Runtime.Apply(s);
            // Device.CrossFireSlaves is what the simulated card was given, so this checks that the
            // chosen combination reached it and not only the aspect.
            Assert.Equal(new List<int> { 1, 2 }, Device.CrossFireSlaves);

            // The state is read again after the Apply rather than reusing s, so the off request is
            // made on the values now current.
            s = Runtime.Aspect(SQuad.AspectName) as SQuad;
            s.MultiVPU4.MVPUState.Requested = false;
            Runtime.Apply(s);
            // Switching off empties the slave list again, as the fixture's constructor left it, so
            // the other tests on the shared runtime start from no CrossFire.
            Assert.Empty(Device.CrossFireSlaves);
        }

        [Fact]
        public void Activating_a_workstation_profile_writes_its_name_and_capabilities_to_the_driver()
        {
            SWorkstationConfig s = Runtime.Aspect(SWorkstationConfig.AspectName) as SWorkstationConfig;
            List<PROFILEENTRY> profiles = s.WorkstationProfiles.Control.Current.ProfileList;
            // Index 1 of the runtime's default profile list is expected to be "3D Modeling"; the
            // rest of the test depends on it.
            Assert.Equal("3D Modeling", profiles[1].Name);
            // The entry is copied from the requested one, so only the active profile and its index
            // change.
            WorkStationActiveProfile entry = new WorkStationActiveProfile(s.WorkstationProfileEntry.Control.Requested);
            entry.ActiveProfile = profiles[1];
            entry.CurrentSelectedIndex = 1;
            s.WorkstationProfileEntry.Control.Requested = entry;
            Runtime.Apply(s);
            Assert.Equal("3D Modeling", DriverSetting("CurrentProfile"));
            // The profile's capabilities reach the driver as decimal text.
            Assert.Equal("17", DriverSetting("Capabilities"));
            Assert.Equal("3D Modeling", (Runtime.Aspect(SWorkstationConfig.AspectName) as SWorkstationConfig).WorkstationProfileEntry.Control.Current.ActiveProfile.Name);
        }

        [Fact]
        public void The_workstation_profile_list_written_as_text_reads_back_the_same()
        {
            SWorkstationConfig s = Runtime.Aspect(SWorkstationConfig.AspectName) as SWorkstationConfig;
            // A copy is taken before the round trip, so the later comparison is not made against
            // the same object.
            WorkStationProfile before = new WorkStationProfile(s.WorkstationProfiles.Control.Requested);
            Assert.True(before.ProfileList.Count > 1);

            // The requested value is written out as text and set back from that text, which parses
            // it again.
            s.WorkstationProfiles.Control.SetRequestedValue(s.WorkstationProfiles.Control.GetRequestedValue());

            WorkStationProfile after = s.WorkstationProfiles.Control.Requested;
            Assert.Equal(before.ProfileList.Count, after.ProfileList.Count);
            Assert.True(before.Equals(after));
        }

        [Fact]
        public void The_workstation_profile_list_is_the_matched_ASIC_section_s_when_other_ASIC_sections_follow_it()
        {
            // The profile file in local app data is written with two ASIC sections: the first
            // matches every ASIC (Id ALL) and the second only Id 1, so the runtime must stop at
            // the first match.
            string file = Path.Combine(Services.LocalAppDataPath, "atifglpf.xml");
            try
            {
                File.WriteAllText(file, "<FIREGLPROFILE Version=\"1\">" +
                    "<ASIC Name=\"Simulated\"><SUPPORTEDASIC><ASICID Id=\"ALL\"/></SUPPORTEDASIC><PROFILES><PROFILE Name=\"Default\" Capabilities=\"0\" CapabilitiesEx=\"0\"/></PROFILES></ASIC>" +
                    "<ASIC Name=\"Other\"><SUPPORTEDASIC><ASICID Id=\"1\"/></SUPPORTEDASIC><PROFILES><PROFILE Name=\"Other\" Capabilities=\"11\" CapabilitiesEx=\"0\"/></PROFILES></ASIC>" +
                    "</FIREGLPROFILE>");
                // Refresh makes the runtime read the new file.
                Runtime.Component.Refresh();

                List<PROFILEENTRY> profiles = (Runtime.Aspect(SWorkstationConfig.AspectName) as SWorkstationConfig).WorkstationProfiles.Control.Current.ProfileList;
                // Only the first section's single profile may appear; "Other", from the section
                // after it, must not.
                Assert.Equal("Default", Assert.Single(profiles).Name);
            }
            finally
            {
                // the next read copies the driver's file back
                File.Delete(file);
                // The second Refresh is in finally, so the shared runtime returns to the driver's
                // list even when an assertion fails.
                Runtime.Component.Refresh();
            }
        }

        [Fact]
        public void The_quad_GPU_combinations_written_as_text_read_back_equal()
        {
            SQuad s = Runtime.Aspect(SQuad.AspectName) as SQuad;
            SlaveAdapterComboListStruct combos = s.MultiVPU4.PossibleSlaveListList.Current;
            Assert.Equal(3, combos.SlaveAdapterCombo.Count);

            SlaveAdapterComboListStruct read;
            // ToString and TryParse are checked as a pair: the text of the three combinations must
            // parse back to an equal value.
            Assert.True(Value_SlaveAdapterComboListStruct.TryParse(combos.ToString(), out read));

            Assert.Equal(3, read.SlaveAdapterCombo.Count);
            Assert.True(read.Equals(combos));
        }
    }

    /// <summary>
    /// There is no fixture here: each test builds its own runtime with ALI on and disposes it,
    /// which ends the shell's thread and destroys the services.
    /// </summary>
    public class ALICrossfireTests
    {
        [Fact]
        public void ALI_CrossFire_applies_the_desired_state_with_the_selected_slave()
        {
            // With two GPUs, adapter 1 is the only slave there can be.
            using (InProcessRuntime runtime = new InProcessRuntime(2, true))
            {
                SALICrossfire s = runtime.Aspect(SALICrossfire.AspectName) as SALICrossfire;
                Assert.Equal(new List<int> { 1 }, s.ALICrossfire.SelectedSlaveInfoList.Current.SlaveAdapterList);
                s.ALICrossfire.CrossfireDesiredState.Requested = true;
                runtime.Apply(s);
                Assert.Equal(new List<int> { 1 }, Device.CrossFireSlaves);
                // Refresh reads the state back from the simulated card, so CrossfireActualState
                // reports what the device took, not what was requested.
                runtime.Component.Refresh();
                Assert.True((runtime.Aspect(SALICrossfire.AspectName) as SALICrossfire).ALICrossfire.CrossfireActualState.Current);
            }
        }

        [Fact]
        public void ALI_CrossFire_switches_on_with_the_chosen_slave_combination()
        {
            // Three GPUs are used so that a two-slave combination, 1 and 2, can be chosen in place
            // of the default slave 1.
            using (InProcessRuntime runtime = new InProcessRuntime(3, true))
            {
                SALICrossfire s = runtime.Aspect(SALICrossfire.AspectName) as SALICrossfire;
                Assert.Equal(new List<int> { 1 }, s.ALICrossfire.SelectedSlaveInfoList.Current.SlaveAdapterList);
                s.ALICrossfire.SelectedSlaveInfoList.Requested = new SlaveInfoStruct(new List<int> { 1, 2 }, false, 0, true);
                s.ALICrossfire.CrossfireDesiredState.Requested = true;
                runtime.Apply(s);
                Assert.Equal(new List<int> { 1, 2 }, Device.CrossFireSlaves);
            }
        }
    }
}
