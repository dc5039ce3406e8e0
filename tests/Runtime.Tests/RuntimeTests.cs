using System;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using VELVIVEX.APM.Foundation;
using VELVIVEX.CLI.Caste.Platform.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.Runtime.Tests
{
    public class RuntimeTests
    {
        private const string Feature2 = "Platform/DisplaysManager/PlatformFeature2/PlatformFeature2_Control";

        private static SPlatformAdapter Adapter(IComponent runtime)
        {
            return (SPlatformAdapter)runtime.GetSCaste("Platform").ICaste.GetSAdapter(0);
        }

        [Fact]
        public void The_HydraVision_caste_stays_loaded_only_where_HydraVision_is_installed()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Host.HydraVisionKey, false);
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PlatformCaste", "RT_HVCaste"))
            {
                Assert.Equal(new[] { "Platform", null }, runtime.Component.GetSCasteNames());
                Assert.Null(runtime.Component.GetSCaste("HydraVision"));
            }

            Registry.LocalMachine.CreateSubKey(Host.HydraVisionKey).Close();
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime("RT_PlatformCaste", "RT_HVCaste"))
                {
                    Assert.Equal(new[] { "Platform", "HydraVision" }, runtime.Component.GetSCasteNames());
                    Assert.Equal(1, runtime.Component.GetSCaste("HydraVision").ICaste.GetNumberOfAdapters());
                }
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(Host.HydraVisionKey, false);
            }
        }

        [Fact]
        public void Applied_values_are_requested_on_the_adapter_and_a_cancel_returns_them_to_the_current_ones()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PlatformCaste"))
            {
                List<OperationType> operations = new List<OperationType>();
                runtime.Component.ComponentChanges += state => { if (OperationStage.Done == state.OperationStage) lock (operations) operations.Add(state.OperationType); };
                List<OperationStage> updates = new List<OperationStage>();
                runtime.Component.ComponentUpdated += state => updates.Add(state.OperationStage);

                runtime.Component.Apply(new Dictionary<string, object> { { Feature2, true } });
                Assert.True(Adapter(runtime.Component).PlatformFeature2.Control.Requested);

                runtime.Component.Cancel();
                Assert.False(Adapter(runtime.Component).PlatformFeature2.Control.Requested);
                // listeners of the Runtime's own process are told as the operation goes, on both events (wizard steps
                // wait for the two updates of an apply)
                Assert.Equal(new[] { OperationType.Apply, OperationType.Cancel }, operations.ToArray());
                Assert.Equal(new[] { OperationStage.Starting, OperationStage.Done, OperationStage.Starting, OperationStage.Done }, updates.ToArray());
            }
        }

        [Fact]
        public void A_forced_put_notifies_the_listeners_though_nothing_changed_and_a_listener_that_fails_is_dropped()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PlatformCaste"))
            {
                ICCAA caste = runtime.Component.GetSCaste("Platform").ICaste;
                int told = 0, failed = 0;
                // listeners are told on a pool thread
                caste.ValueChanges += (sender, state) => Interlocked.Increment(ref told);
                caste.ValueChanges += (sender, state) => { Interlocked.Increment(ref failed); throw new InvalidOperationException("gone"); };
                Assert.True(Host.WaitFor(() => told == 1 && failed == 1));

                caste.Put(caste.Get(), false);
                caste.Put(caste.Get(), true);
                caste.Put(caste.Get(), true);
                Assert.True(Host.WaitFor(() => told == 3));
                Thread.Sleep(300);
                Assert.Equal(3, told);
                Assert.Equal(1, failed);
            }
        }

        [Fact]
        public void A_client_is_told_the_notices_in_the_order_they_were_raised()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PlatformCaste"))
            {
                ICCAA caste = runtime.Component.GetSCaste("Platform").ICaste;
                ICCAA adapter = Adapter(runtime.Component).IAdapter;
                List<string> told = new List<string>();
                // (a client window's thread can take a while over the adapter's notice)
                adapter.ValueChanges += (sender, state) => { Thread.Sleep(200); lock (told) { told.Add("adapter"); } };
                caste.ValueChanges += (sender, state) => { lock (told) { told.Add("caste"); } };
                Assert.True(Host.WaitFor(() => { lock (told) { return 2 == told.Count; } }));
                lock (told) { told.Clear(); }

                adapter.Put(adapter.Get(), true);
                caste.Put(caste.Get(), true);
                Assert.True(Host.WaitFor(() => { lock (told) { return 2 == told.Count; } }));
                Assert.Equal(new[] { "adapter", "caste" }, told);
            }
        }

        [Fact]
        public void Applying_a_profile_that_does_not_exist_changes_nothing()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PlatformCaste"))
            {
                runtime.Component.Apply(new Dictionary<string, object> { { Feature2, true } });

                (Services.ConnectToObject("ProfileManager") as IProfileManager).ApplyNamedProfile("No such profile");

                Assert.True(Adapter(runtime.Component).PlatformFeature2.Control.Requested);
                Assert.Empty((Services.ConnectToObject("ProfileManager") as IPM).GetProfileList(EventType.All)
                    .Where(profile => profile.Name == "No such profile"));
            }
        }

        [Fact]
        public void A_profile_of_an_adapter_that_is_not_present_sets_nothing_on_the_present_adapter()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PlatformCaste"))
            {
                IPM profiles = Services.ConnectToObject("ProfileManager") as IPM;
                runtime.Component.Apply(new Dictionary<string, object> { { Feature2, true } });
                profiles.SaveProfile(true, new Profile("Here", EventType.Hotkey, "test"), null, POption.Unknown);
                // the same values, kept for an adapter that has gone
                Profile gone = new Profile("Gone", EventType.Hotkey, "test");
                PCaste caste = new PCaste("Platform");
                PAdapter adapter = new PAdapter("Platform.GoneUDID", caste);
                foreach (PAspect aspect in profiles.GetProfileList(EventType.All).Single(profile => profile.Name == "Here").Castes[0].Adapters[0].Aspects)
                {
                    adapter.Add(aspect);
                }
                caste.Add(adapter);
                gone.Add(caste);
                profiles.AddProfile(gone);
                runtime.Component.Apply(new Dictionary<string, object> { { Feature2, false } });

                (Services.ConnectToObject("ProfileManager") as IProfileManager).ApplyNamedProfile("Gone");

                Assert.False(Adapter(runtime.Component).PlatformFeature2.Control.Requested);
            }
        }

        [Fact]
        public void After_a_profile_whose_stored_hotkey_state_does_not_parse_fails_to_apply_later_changes_are_still_saved()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PlatformCaste"))
            {
                IPM profiles = Services.ConnectToObject("ProfileManager") as IPM;
                profiles.SaveProfile(true, new Profile("Broken", EventType.Hotkey, "test"), null, POption.Unknown);
                // an aspect hotkey kept with a state that is neither True nor False
                profiles.GetProfileList(EventType.All).Single(profile => profile.Name == "Broken").Castes[0].Adapters[0].Aspects[0]
                    .AddAction(new PAction("Toggle", "", "Hotkey", "", "F9", "1"));
                Assert.ThrowsAny<FormatException>(() => (Services.ConnectToObject("ProfileManager") as IProfileManager).ApplyNamedProfile("Broken"));
                File.Delete(Services.LocalAppDataPath + "Profiles.xml");

                runtime.Component.Apply(new Dictionary<string, object> { { Feature2, true } });

                // the profiles are written again, with the logon profile taken from the runtime, as after any change
                Assert.True(Host.WaitFor(() => File.Exists(Services.LocalAppDataPath + "Profiles.xml")));
            }
        }

        [Fact]
        public void Reverting_a_caste_the_runtime_does_not_have_is_ignored_and_leaves_no_revert_running()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PlatformCaste"))
            {
                int notices = 0;
                runtime.Component.ComponentChanges += state => notices++;

                runtime.Component.Revert("Graphics", "Overdrive3", new[] { "0" });

                Assert.False(runtime.Component.Reverting);
                Assert.Equal(0, notices);
            }
        }
    }
}
