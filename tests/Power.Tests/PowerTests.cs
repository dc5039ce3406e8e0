/*
 * Runs the PowerPlay and PowerXpress aspects through an in-process Runtime over the simulated
 * card, one runtime per test. The power supplies are files in a folder of the tests' own, named by
 * ACE_POWER_SUPPLY, which Supply rewrites to plug in, unplug or change the charge. Each test picks
 * the card's PowerPlay generation and the aspects to load through Start. It then puts requested
 * values, applies the component and reads the card back through ADL on adapter 0. Changes of power
 * source reach the runtime asynchronously, so those checks poll with Host.WaitFor. The constructor
 * and Dispose reset the shared device state around each test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AEM.Plugin.HotKeys.Shared;
using HotKeySource;
using Microsoft.Win32;
using SimulatedDevice;
using VELVIVEX.ADL;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared;
using VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Shared;
using VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared;
using VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.Tests;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.Power.Tests
{
    /// <summary>
    /// The power aspects' jobs through the Runtime in this process, over the simulated card, with the system's power
    /// supplies in a folder of the tests' own (ACE_POWER_SUPPLY) that a test plugs in or unplugs.
    /// </summary>
    public class PowerTests : IDisposable
    {
        /// <summary>
        /// Supplies mirrors Linux's /sys/class/power_supply: an AC folder with type and online
        /// files, and a BAT0 folder with type and capacity files.
        /// </summary>
        private static readonly string Supplies = Path.Combine(Host.DataHome, "power_supply");

        public PowerTests()
        {
            Environment.SetEnvironmentVariable("ACE_POWER_SUPPLY", Supplies);
            // Every test starts plugged in, at 80% charge.
            Supply(true, 80);
            lock (Device.Sync)
            {
                // The keys are copied with ToList before any are removed, so the dictionary is not
                // changed while it is enumerated. This drops the settings that an earlier test
                // wrote to the card.
                foreach (string key in Device.Settings.Keys.Where(k => k.StartsWith("PowerPlay\\") || k.StartsWith("PowerXpress\\")).ToList())
                {
                    Device.Settings.Remove(key);
                }
            }
        }

        public void Dispose()
        {
            // Dispose restores the generation and the static PowerXpress scheme that some tests
            // change. DeleteSubKeyTree with false does not throw when the aspect's registry key is
            // missing.
            Device.PowerPlay = PowerPlayGeneration.Dppe;
            Device.PowerXpressDynamic = false;
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\PRIRETIA\ACE\" + SPowerXpress.AspectName, false);
        }

        /// <summary>
        /// All four files are rewritten on each call, with the charge as decimal text and a
        /// trailing newline, e.g. "25\n".
        /// </summary>
        private static void Supply(bool pluggedIn, int charge)
        {
            Directory.CreateDirectory(Path.Combine(Supplies, "AC"));
            Directory.CreateDirectory(Path.Combine(Supplies, "BAT0"));
            File.WriteAllText(Path.Combine(Supplies, "AC", "type"), "Mains\n");
            File.WriteAllText(Path.Combine(Supplies, "AC", "online"), pluggedIn ? "1\n" : "0\n");
            File.WriteAllText(Path.Combine(Supplies, "BAT0", "type"), "Battery\n");
            File.WriteAllText(Path.Combine(Supplies, "BAT0", "capacity"), charge + "\n");
        }

        /// <summary>
        /// The generation is set before the runtime is built, so the aspects see it as they load.
        /// Aspects is passed on as given: name and assembly pairs.
        /// </summary>
        private static InProcessRuntime Start(PowerPlayGeneration generation, params string[] aspects)
        {
            Device.PowerPlay = generation;
            return new InProcessRuntime(aspects);
        }

        private static T Aspect<T>(InProcessRuntime runtime, string name) where T : SAspect
        {
            return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(name) as T;
        }

        /// <summary>
        /// ADL fills both current and default settings; the call must return ADL_OK, and only the
        /// current settings are returned.
        /// </summary>
        private static ADLPowerPlaySettings Card()
        {
            ADLPowerPlaySettings current = new ADLPowerPlaySettings(), defaults = new ADLPowerPlaySettings();
            Assert.Equal(ADL.ADL.ADL_OK, ADL.ADL.ADL_PowerPlay_Settings_Get(0, ref current, ref defaults));
            return current;
        }

        /// <summary>
        /// Returns the PowerXpress GPU that the simulated card reports as active on adapter 0.
        /// </summary>
        private static int ActiveGPU()
        {
            int gpu = 0;
            Assert.Equal(ADL.ADL.ADL_OK, ADL.ADL.ADL_PowerXpress_ActiveGPU_Get(0, ref gpu));
            return gpu;
        }

        [Fact]
        public void PowerPlay3_writes_the_preferred_level_and_the_battery_threshold_to_the_card_and_follows_the_power_source()
        {
            using (InProcessRuntime runtime = Start(PowerPlayGeneration.PowerPlay3, "RT_PowerPlay3", "CLI.Aspect.PowerPlay3.Graphics.Runtime"))
            {
                SPowerPlay3 powerPlay = Aspect<SPowerPlay3>(runtime, SPowerPlay3.AspectName);
                // The constructor's plugged-in supply makes the plugged-in source active from the
                // start.
                Assert.True(powerPlay.PluggedIn.ActivePowerSource.Current);
                powerPlay.PluggedIn.PreferredSetting.Requested = 1;
                powerPlay.LowBattery.BatteryLevelThreshold.Requested = 30;
                powerPlay.IAspect.Put(powerPlay);
                runtime.Component.Apply();
                // aiLevel holds one level per power source, indexed by the ADL source constants.
                Assert.Equal(1, Card().aiLevel[ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN]);
                Assert.Equal(30, Card().iLowBatteryThreshold);
                // The active setting is read from a fresh aspect, so it reflects what the runtime
                // read back after the Apply.
                Assert.Equal(1, Aspect<SPowerPlay3>(runtime, SPowerPlay3.AspectName).PluggedIn.ActiveSetting.Current);

                // unplugged below the new threshold: the card runs the low-battery level, which the aspect learns from the power broadcast
                Supply(false, 25);
                // WaitFor polls until the aspect has seen the change of power source; the
                // assertion fails if that never happens.
                Assert.True(Host.WaitFor(() => Aspect<SPowerPlay3>(runtime, SPowerPlay3.AspectName).LowBattery.ActivePowerSource.Current));
                powerPlay = Aspect<SPowerPlay3>(runtime, SPowerPlay3.AspectName);
                // The battery level follows the capacity file, 25.
                Assert.Equal(25, powerPlay.HighBattery.BatteryLevel.Current);
                // The low-battery setting the aspect reports must match the level the card holds
                // for that source.
                Assert.Equal(Card().aiLevel[ADL.ADL.ADL_PP_SOURCE_LOWBATTERY], powerPlay.LowBattery.ActiveSetting.Current);
            }
        }

        [Fact]
        public void A_battery_threshold_the_card_refuses_leaves_its_settings_and_the_request_returns_to_the_threshold_in_effect()
        {
            using (InProcessRuntime runtime = Start(PowerPlayGeneration.PowerPlay3, "RT_PowerPlay3", "CLI.Aspect.PowerPlay3.Graphics.Runtime"))
            {
                SPowerPlay3 powerPlay = Aspect<SPowerPlay3>(runtime, SPowerPlay3.AspectName);
                // The threshold in effect is kept, to check that the refused value of 150 changes
                // nothing.
                int threshold = Card().iLowBatteryThreshold;
                powerPlay.LowBattery.BatteryLevelThreshold.Requested = 150;
                powerPlay.PluggedIn.PreferredSetting.Requested = 0;
                powerPlay.IAspect.Put(powerPlay);
                runtime.Component.Apply();
                Assert.Equal(threshold, Card().iLowBatteryThreshold);
                // The preferred setting from the same Apply still reaches the card: requested 0
                // shows as level PowerPlayLevels - 1.
                Assert.Equal(Device.PowerPlayLevels - 1, Card().aiLevel[ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN]);
                // A fresh read shows the request set back to the threshold in effect, not the
                // refused 150.
                Assert.Equal(threshold, Aspect<SPowerPlay3>(runtime, SPowerPlay3.AspectName).LowBattery.BatteryLevelThreshold.Requested);
            }
        }

        [Fact]
        public void A_battery_threshold_typed_above_99_on_the_PowerPlay3_page_is_put_as_99()
        {
            using (InProcessRuntime runtime = Start(PowerPlayGeneration.PowerPlay3, "RT_PowerPlay3", "CLI.Aspect.PowerPlay3.Graphics.Runtime"))
            {
                // Private instance members of the dashboard form are reached through these flags.
                const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
                // A DBUI is set up on the component with a fake form before the dashboard form is
                // built.
                new DBUI(runtime.Component, "DBUI").SetIDBForm(new Fake<IDBForm>().Object);
                Assembly dashboard = Assembly.Load("CLI.Aspect.PowerPlay3.Graphics.Dashboard");
                // Passing true lets Activator use a non-public constructor.
                object strings = Activator.CreateInstance(dashboard.GetType("VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Dashboard.StringHolder"), true);
                Type formType = dashboard.GetType("VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Dashboard.PowerPlay3Form");
                // The form is built through its constructor that takes the string holder, which
                // may be non-public.
                using (UserControl form = (UserControl)Activator.CreateInstance(formType, Inner | BindingFlags.Public, null, new[] { strings }, null))
                {
                    // The form is given the aspect state directly, so its text box edits that
                    // state.
                    formType.GetField("SPowerPlay3_", Inner).SetValue(form, Aspect<SPowerPlay3>(runtime, SPowerPlay3.AspectName));
                    ((TextBox)formType.GetField("tbBatteryLevelPercentage", Inner).GetValue(form)).Text = "150";
                    // A freshly read aspect shows 99: typing 150 alone puts the clamped value,
                    // with no Apply.
                    Assert.Equal(99, Aspect<SPowerPlay3>(runtime, SPowerPlay3.AspectName).LowBattery.BatteryLevelThreshold.Requested);
                }
            }
        }

        [Fact]
        public void The_PowerPlay_hotkeys_turn_PowerPlay_off_and_on_and_the_card_then_runs_its_highest_level()
        {
            using (InProcessRuntime runtime = Start(PowerPlayGeneration.PowerPlay3, "RT_PowerPlay3", "CLI.Aspect.PowerPlay3.Graphics.Runtime"))
            {
                // Unplugged at 80% charge, the high-battery source becomes active.
                Supply(false, 80);
                Assert.True(Host.WaitFor(() => Aspect<SPowerPlay3>(runtime, SPowerPlay3.AspectName).HighBattery.ActivePowerSource.Current));
                IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
                // Ctrl+Alt+F8 is bound to the action that turns PowerPlay off, and Ctrl+Alt+F9 to
                // the one that turns it on. Single throws unless exactly one aspect action has
                // that display name.
                foreach (string action in new[] { SPowerPlay3.HK_DISABLE_POWERPLAY, SPowerPlay3.HK_ENABLE_POWERPLAY })
                {
                    HotKeyEventDescriptor key = new HotKeyEventDescriptor(action == SPowerPlay3.HK_DISABLE_POWERPLAY ? Keys.F8 : Keys.F9, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
                    events.StartFiringEvent(key, VisibilityLevel.Basic);
                    events.Bind(events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>().Single(a => a.DisplayName == action), key);
                }

                // The key press comes from the simulated key source; the card is then polled until
                // PowerPlay reads as off.
                Assert.True(KeySource.Press(Keys.F8 | Keys.Control | Keys.Alt));
                Assert.True(Host.WaitFor(() => ADL.ADL.ADL_FALSE == Card().iEnabled));
                ADLPowerPlayStatus status = new ADLPowerPlayStatus();
                Assert.Equal(ADL.ADL.ADL_OK, ADL.ADL.ADL_PowerPlay_Status_Get(0, ref status));
                // With PowerPlay off, the card runs its highest level, PowerPlayLevels - 1.
                Assert.Equal(Device.PowerPlayLevels - 1, status.iLevel);
                Assert.True(KeySource.Press(Keys.F9 | Keys.Control | Keys.Alt));
                Assert.True(Host.WaitFor(() => ADL.ADL.ADL_TRUE == Card().iEnabled));
            }
        }

        [Fact]
        public void PowerPlay4_writes_one_battery_setting_for_the_whole_battery_range_and_the_VariBright_level()
        {
            using (InProcessRuntime runtime = Start(PowerPlayGeneration.PowerPlay4, "RT_PowerPlay4", "CLI.Aspect.PowerPlay4.Graphics.Runtime"))
            {
                SPowerPlay4 powerPlay = Aspect<SPowerPlay4>(runtime, SPowerPlay4.AspectName);
                // The test expects these enabled-state bits on mains power, 42 in all.
                Assert.Equal(32 | 8 | 2, powerPlay.PluggedIn.NumOfStatesEnabled.Current);
                powerPlay.HighBattery.PreferredSetting.Requested = 1;
                powerPlay.VariBright.OptionEnabled.Requested = true;
                powerPlay.VariBright.OptionLevel.Requested = 3;
                powerPlay.IAspect.Put(powerPlay);
                runtime.Component.Apply();
                ADLPowerPlaySettings card = Card();
                // Only the high-battery preference was set, yet both battery entries read 1, while
                // the plugged-in entry stays at the highest level.
                Assert.Equal(new[] { Device.PowerPlayLevels - 1, 1, 1 }, card.aiLevel);
                Assert.Equal(ADL.ADL.ADL_PP_OPTION_VARIBRIGHT, card.iOptions);
                Assert.Equal(3, card.iVariBrightLevel);
                Assert.Equal(3, Aspect<SPowerPlay4>(runtime, SPowerPlay4.AspectName).VariBright.OptionLevel.Current);
            }
        }

        [Fact]
        public void Only_the_card_s_PowerPlay_generation_loads_and_PowerPlay_DPPE_writes_its_settings_and_sets_its_defaults()
        {
            using (InProcessRuntime runtime = Start(PowerPlayGeneration.Dppe, "RT_PowerPlay3", "CLI.Aspect.PowerPlay3.Graphics.Runtime", "RT_PowerPlayDPPE", "CLI.Aspect.PowerPlayDPPE.Graphics.Runtime"))
            {
                // Although both aspects are listed, only the DPPE generation the card reports
                // loads, so the PowerPlay3 aspect is null.
                Assert.Null(Aspect<SPowerPlay3>(runtime, SPowerPlay3.AspectName));
                SPowerPlayDPPE powerPlay = Aspect<SPowerPlayDPPE>(runtime, SPowerPlayDPPE.AspectName);
                powerPlay.Battery.PreferredSetting.Requested = 2;
                // Options is indexed by the feature option's value.
                powerPlay.Options[(int)VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared.FeatureOptions.VARI_BRIGHT].OptionEnabled.Requested = true;
                powerPlay.IAspect.Put(powerPlay);
                runtime.Component.Apply();
                Assert.Equal(2, Card().aiLevel[ADL.ADL.ADL_PP_SOURCE_LOWBATTERY]);
                Assert.Equal(ADL.ADL.ADL_PP_OPTION_VARIBRIGHT, Card().iOptions);

                IPowerPlayDPPEAspect aspect = powerPlay.IAspect as IPowerPlayDPPEAspect;
                // After the non-default changes the aspect must not report defaults.
                Assert.False(aspect.AtDefaults());
                // SetDefaults alone does not reach the card; the Apply after it writes the
                // defaults.
                aspect.SetDefaults();
                runtime.Component.Apply();
                Assert.Equal(0, Card().aiLevel[ADL.ADL.ADL_PP_SOURCE_HIGHBATTERY]);
                Assert.Equal(0, Card().iOptions);
                Assert.True(aspect.AtDefaults());
            }
        }

        [Fact]
        public void PowerXpress_switches_to_the_battery_s_GPU_when_unplugged_only_when_asked_to()
        {
            using (InProcessRuntime runtime = Start(PowerPlayGeneration.None, "RT_PowerXpress", "CLI.Aspect.PowerXpress.Graphics.Runtime"))
            {
                // With the dynamic scheme off, the aspect is the fixed-scheme one. It is moved to
                // the high-performance GPU first, so that unplugging has a switch to make.
                SPowerXpress_Fixed powerXpress = Aspect<SPowerXpress_Fixed>(runtime, SPowerXpress.AspectName);
                (powerXpress.IAspect as IPowerXpressAspect).TransitGPU(GpuAssignment.High_Performance);
                // The aspect is read again, because the transit changed its state.
                powerXpress = Aspect<SPowerXpress_Fixed>(runtime, SPowerXpress.AspectName);
                powerXpress.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Requested = true;
                powerXpress.IAspect.Put(powerXpress);
                runtime.Component.Apply();

                Supply(false, 60);
                // The switch to the integrated GPU on unplugging is asynchronous, so it is polled
                // for.
                Assert.True(Host.WaitFor(() => ADL.ADL.ADL_DL_POWERXPRESS_GPU_INTEGRATED == ActiveGPU()));
                Assert.True(Host.WaitFor(() => GpuAssignment.Power_Saving == Aspect<SPowerXpress_Fixed>(runtime, SPowerXpress.AspectName).GPUAssignmentFeature.GpuStatus.Current));
                // plugged in again, with no automatic switching on mains power: the integrated GPU stays
                Supply(true, 60);
                // This waits until the aspect reads the mains switching option as off.
                Assert.True(Host.WaitFor(() => !Aspect<SPowerXpress_Fixed>(runtime, SPowerXpress.AspectName).AutoSwitchingFeature.AutoSwitchingToACModeGPUOnACControl.Current));
                // There is no event to wait for when no switch should happen, so the test sleeps 3
                // seconds and then checks that the integrated GPU is still active.
                System.Threading.Thread.Sleep(3000);
                Assert.Equal(ADL.ADL.ADL_DL_POWERXPRESS_GPU_INTEGRATED, ActiveGPU());
            }
        }

        [Fact]
        public void In_the_dynamic_scheme_an_application_gets_its_GPU_in_the_driver_s_list_and_shows_as_running_on_the_high_performance_GPU()
        {
            // The dynamic scheme is set before Start, so the dynamic aspect loads; Dispose turns
            // it off again.
            Device.PowerXpressDynamic = true;
            using (InProcessRuntime runtime = Start(PowerPlayGeneration.None, "RT_PowerXpress", "CLI.Aspect.PowerXpress.Graphics.Runtime"))
            using (Process sleep = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false }))
            {
                SPowerXpress_Dynamic powerXpress = Aspect<SPowerXpress_Dynamic>(runtime, SPowerXpress.AspectName);
                // In the dynamic scheme a manual GPU transit is expected to throw.
                Assert.ThrowsAny<Exception>(() => (powerXpress.IAspect as IPowerXpressAspect).TransitGPU(GpuAssignment.Power_Saving));
                // The listed application matches the sleep process started above, whose running
                // copy the aspect then reports.
                powerXpress.PXBrowsedApplicationListFeature.Control.Requested = new PXApplicationList(new System.Collections.Generic.List<PXApplication> {
                    new PXApplication { ApplicationName = "sleep", ApplicationPath = "/bin", Version = "1", GPUConfig = (int)GPUConfig.PERFORMANCE } });
                powerXpress.IAspect.Put(powerXpress);
                runtime.Component.Apply();

                ADLPXApplication[] listed = null;
                // ADL fills the array with the driver's application list, which must hold exactly
                // the one entry with the high-performance GPU.
                Assert.Equal(ADL.ADL.ADL_OK, ADL.ADL.ADL_PowerXpress_Applications_Get(0, ref listed));
                Assert.Equal("sleep", listed.Single().strName);
                Assert.Equal(ADL.ADL.ADL_PX_GPU_HIGH_PERFORMANCE, listed.Single().iGPU);
                powerXpress = Aspect<SPowerXpress_Dynamic>(runtime, SPowerXpress.AspectName);
                Assert.Equal("sleep", powerXpress.RunningPXApplicationListFeature.PXRunningAppList.Current.PXApplicationsList.Single().ApplicationName);
                // While sleep runs with the performance setting, the aspect reports the
                // high-performance GPU as active.
                Assert.True(powerXpress.RunningPXApplicationListFeature.IsHighPerformanceGPUActive.Current);
                // The process is killed before the runtime is disposed, so that it does not
                // outlive the test for its full 60 seconds.
                sleep.Kill();
            }
        }
    }
}
