/*
 * Checks the StartNow window controller and its power page against fakes. Each test builds a
 * Devices fake and may register an A4 on it with a starting status and preset. The page is an
 * AS4ViewModelController over that A4's Caste. Page commands are expected to record the requested
 * value under a4.Put and to raise devices.Applies once per apply. Window tests use Host to capture
 * the processes a command starts, to read and delete user settings, and to set private fields.
 * RestoreDefaults acts only on pages the window has already built.
 */
using System;
using System.Reflection;
using VELVIVEX.CLI.Aspect.A4.A4.Shared;
using VELVIVEX.CLI.Component.StartNow;
using Xunit;

namespace VELVIVEX.StartNow.Tests
{
    /// <summary>
    /// The jobs of the StartNow window (StartNowMainViewModelController) and of its power (A4) page.
    /// </summary>
    public class MainPageTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every Fact, so Host.Ready() runs before
        /// each test, not once for the class.
        /// </summary>
        public MainPageTests()
        {
            Host.Ready();
        }

        [Fact]
        public void A_preset_puts_the_chosen_A4_preset_and_applies_it_through_the_Runtime()
        {
            Devices devices = new Devices();
            A4 a4 = new A4(devices, true, A4Preset.Balanced);
            AS4ViewModelController page = new AS4ViewModelController(a4.Caste);
            // The page starts on the A4's preset, Balanced, which shows as index 1; Responsive is
            // index 2, a mapping the Runtime-change test also relies on.
            Assert.Equal(1, page.ViewModel.SelectedPresetIndex);

            // The index is changed first and the command is executed after it, as a binding would
            // do. The put is expected to carry index 2, which is Responsive.
            page.ViewModel.SelectedPresetIndex = 2;
            page.ViewModel.AS4_Presets_ValueChanged.Execute(null);

            Assert.Equal(A4Preset.Responsive, a4.Put.A4PresetOption.Want.Requested);
            // One command makes exactly one apply, not one apply per changed value.
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void The_A4_switch_puts_the_checked_state_and_applies_it()
        {
            Devices devices = new Devices();
            A4 a4 = new A4(devices, false, A4Preset.Balanced);
            AS4ViewModelController page = new AS4ViewModelController(a4.Caste);
            // The A4 was built with status false, so the switch starts unchecked.
            Assert.False(page.ViewModel.A4_IsChecked);

            page.ViewModel.A4_IsChecked = true;
            page.ViewModel.A4_Command.Execute(null);

            Assert.True(a4.Put.A4Status.Want.Requested);
            Assert.Equal(1, devices.Applies);
        }
    
        [Fact]
        public void Goto_CCC_starts_the_Dashboard_through_CallMOM()
        {
            // The component has no A4 registered, so the window is built without a power page.
            StartNowMainViewModelController main = new StartNowMainViewModelController(new Devices().Component);

            // starts holds one argument list per process started. The command must start exactly
            // one process, with the single argument Dashboard.
            var starts = Host.Starts(1, () => Host.ThenClose(() => main.Goto_CCC_Command_Execute(null)));

            Assert.Equal(new[] { "Dashboard" }, Assert.Single(starts));
        }
    
        [Fact]
        public void Always_Goto_CCC_keeps_the_choice_and_starts_the_Dashboard()
        {
            StartNowMainViewModelController main = new StartNowMainViewModelController(new Devices().Component);
            // The finally block deletes the AlwaysStartCCC user setting, so the stored choice does
            // not carry into later tests or runs.
            try
            {
                var starts = Host.Starts(1, () => Host.ThenClose(() => main.Always_Goto_CCC_Command_Execute(null)));

                Assert.Equal(new[] { "Dashboard" }, Assert.Single(starts));
                // The choice is stored as the string "True", not as a bool.
                Assert.Equal("True", Host.ReadUser("StartNow", "AlwaysStartCCC"));
            }
            finally
            {
                Host.DeleteUser("StartNow", "AlwaysStartCCC");
            }
        }

        [Fact]
        public void RestoreDefaults_puts_and_applies_the_defaults_of_a_page_that_differs_from_them()
        {
            Devices devices = new Devices();
            // The A4 starts on and Responsive. The asserts below show that the defaults are off
            // and Balanced, so both values differ from them.
            A4 a4 = new A4(devices, true, A4Preset.Responsive);
            StartNowMainViewModelController main = new StartNowMainViewModelController(devices.Component);
            // before the window has built its pages there is nothing to restore
            main.RestoreDefaults_Command_Execute(null);
            // With no page built, the restore puts nothing and applies nothing.
            Assert.Equal(0, devices.Applies);

            // the pages as the window builds them (UpdateContentWorker)
            Host.SetField(main, "AS4ViewModelController_", new AS4ViewModelController(a4.Caste));
            main.RestoreDefaults_Command_Execute(null);

            Assert.Equal(A4Preset.Balanced, a4.Put.A4PresetOption.Want.Requested);
            Assert.False(a4.Put.A4Status.Want.Requested);
            // Both status and preset were changed, yet there is a single apply: the restore puts
            // both values and then applies once.
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void RestoreDefaults_leaves_a_page_at_its_defaults_alone()
        {
            Devices devices = new Devices();
            // This A4 starts off and Balanced, which are exactly the defaults.
            A4 a4 = new A4(devices, false, A4Preset.Balanced);
            StartNowMainViewModelController main = new StartNowMainViewModelController(devices.Component);
            Host.SetField(main, "AS4ViewModelController_", new AS4ViewModelController(a4.Caste));

            main.RestoreDefaults_Command_Execute(null);

            // An empty Put shows that not even the unchanged default values were written.
            Assert.Empty(a4.Aspect.Put);
            Assert.Equal(0, devices.Applies);
        }

        [Fact]
        public void Without_the_A4_caste_the_power_page_is_unsupported_and_hides_its_settings()
        {
            Devices devices = new Devices();
            // Supported is false while no A4 caste is registered on the component. Registering one
            // below turns it, and the window's own Supported, to true.
            Assert.False(AS4ViewModelController.Supported(devices.Component));
            // A null caste gives a page that is not supported: its settings group is collapsed and
            // its commands are left null.
            AS4ViewModelController page = new AS4ViewModelController(null);

            Assert.False(page.IsSupported);
            Assert.Equal(System.Windows.Visibility.Collapsed, page.ViewModel.GroupSettingVisibility);
            Assert.Null(page.ViewModel.A4_Command);

            // Only the constructor's effect of registering on devices is needed here; the instance
            // is not kept.
            new A4(devices, false, A4Preset.Balanced);
            Assert.True(AS4ViewModelController.Supported(devices.Component));
            Assert.True(StartNowMainViewModelController.Supported(devices.Component));
        }

        [Fact]
        public void A_change_the_Runtime_reports_is_shown_and_the_next_put_goes_to_the_new_aspect()
        {
            Devices devices = new Devices();
            A4 a4 = new A4(devices, false, A4Preset.PowerSaving);
            AS4ViewModelController page = new AS4ViewModelController(a4.Caste);

            ((VELVIVEX.CLI.Foundation.NotifyCCAA)a4.Aspect.Events["ValueUpdated"])(null, a4.Aspect4(true, A4Preset.Responsive));
            Assert.True(page.ViewModel.A4_IsChecked);
            // Responsive maps to index 2.
            Assert.Equal(2, page.ViewModel.SelectedPresetIndex);
            // Executing the switch command after the change puts the preset the event brought.
            // This shows the page took the new value from the event.
            page.ViewModel.A4_Command.Execute(null);
            Assert.Equal(A4Preset.Responsive, a4.Put.A4PresetOption.Want.Requested);

            // Destroy detaches the page's handler, which leaves the event null.
            page.Destroy();
            Assert.Null(a4.Aspect.Events["ValueUpdated"]);
        }
    }
}
