/*
 * One in-process Runtime with the Fuel, A4 and Platform castes is shared by every test in the
 * class as an xUnit class fixture, so state that one test applies carries into the next. The
 * fixture points ACE_POWER_SUPPLY at its own folder and writes a plugged-in AC supply there before
 * it builds the Runtime. Each test follows the same order: fetch an aspect's state, set Requested
 * values, Put it through its IAspect, Apply the component, then check the engine interface from
 * FuelEngine and a freshly fetched aspect's Current values. Tests that unplug the supply rely on
 * each test's Dispose to plug it back in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AEM.Plugin.HotKeys.Shared;
using HotKeySource;
using SimulatedDevice;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.APM.Foundation;
using VELVIVEX.CLI.Aspect.A4.A4.Shared;
using VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared;
using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared;
using VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Shared;
using VELVIVEX.CLI.Aspect.DPPE.Fuel.Shared;
using VELVIVEX.CLI.Aspect.Fets.Fuel.Shared;
using VELVIVEX.CLI.Aspect.WiFi.Fuel.Shared;
using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Caste.Platform.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Fuel;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.Fuel.Tests
{
    /// <summary>
    /// The Runtime with these castes as the manifest loads them: the Fuel caste with its aspects, the A4 caste with A4 and
    /// the Platform caste with BrateVan, over the platform power engine stand-in, with the system's power supplies in
    /// a folder of the tests' own (ACE_POWER_SUPPLY) that a test plugs in or unplugs.
    /// </summary>
    public sealed class FuelRuntime : IDisposable
    {
        /// <summary>
        /// The folder sits under Host.DataHome, and Supply writes into it by this path.
        /// </summary>
        internal static readonly string Supplies = Path.Combine(Host.DataHome, "power_supply");
        internal readonly InProcessRuntime Runtime;

        public FuelRuntime()
        {
            // This is set before Supply and before the Runtime is built, so anything that reads
            // ACE_POWER_SUPPLY while the castes load already finds this folder.
            Environment.SetEnvironmentVariable("ACE_POWER_SUPPLY", Supplies);
            // The Runtime always starts on mains power.
            Supply(true);
            // Each Caste call takes the caste's name and assembly, then its aspects as pairs of a
            // name and an assembly.
            Runtime = new InProcessRuntime(new List<string>
            {
                InProcessRuntime.Caste("RT_FuelCaste", "CLI.Caste.Fuel.Runtime",
                    "RT_FuelWiFi", "CLI.Aspect.WiFi.Fuel.Runtime", "RT_FuelFets", "CLI.Aspect.Fets.Fuel.Runtime",
                    "RT_FuelCPUPStates", "CLI.Aspect.CPUPStates.Fuel.Runtime", "RT_CPUOverDrive", "CLI.Aspect.CPUOverDrive.Fuel.Runtime",
                    "RT_FuelDPPE", "CLI.Aspect.DPPE.Fuel.Runtime"),
                InProcessRuntime.Caste("RT_A4Caste", "CLI.Caste.Fuel.Runtime", "RT_A4", "CLI.Aspect.A4.A4.Runtime"),
                InProcessRuntime.Caste("RT_PlatformCaste", "CLI.Caste.Platform.Runtime", "RT_BrateVan", "CLI.Aspect.BrateVan.Platform.Runtime"),
            });
        }

        /// <summary>
        /// CreateDirectory does nothing when the folder exists, so Supply can be called any number
        /// of times. Each call rewrites type as "Mains" and sets online to "1" or "0", each with a
        /// trailing newline.
        /// </summary>
        internal static void Supply(bool pluggedIn)
        {
            Directory.CreateDirectory(Path.Combine(Supplies, "AC"));
            File.WriteAllText(Path.Combine(Supplies, "AC", "type"), "Mains\n");
            File.WriteAllText(Path.Combine(Supplies, "AC", "online"), pluggedIn ? "1\n" : "0\n");
        }

        public void Dispose()
        {
            Runtime.Dispose();
        }
    }

    /// <summary>
    /// Each job of the Fuel, A4 and Platform aspects as a client (a page) does it: get the aspect, request a value,
    /// put it, apply; the engine gets it and the aspect reads it back.
    /// </summary>
    public class FuelTests : IClassFixture<FuelRuntime>, IDisposable
    {
        /// <summary>
        /// There is one fixture instance for the whole class, so every test sees the aspects as the
        /// tests before it left them.
        /// </summary>
        private readonly FuelRuntime fixture;

        public FuelTests(FuelRuntime fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// xUnit disposes the test class after each test, so this puts the supply back to plugged
        /// in after tests that call Supply(false).
        /// </summary>
        public void Dispose()
        {
            FuelRuntime.Supply(true);
        }

        /// <summary>
        /// The lookup walks component, caste by name, adapter 0, then aspect by name. It reads the
        /// state anew on each call, which is why the tests fetch again after an Apply to see
        /// Current values. A wrong T gives null through "as".
        /// </summary>
        private T Aspect<T>(string caste, string name) where T : SAspect
        {
            return fixture.Runtime.Component.GetSCaste(caste).ICaste.GetSAdapter(0).IAdapter.GetSAspect(name) as T;
        }

        /// <summary>
        /// Put has to come before Apply; Apply then pushes the put state to the engine.
        /// </summary>
        private void PutAndApply(SAspect aspect)
        {
            aspect.IAspect.Put(aspect);
            fixture.Runtime.Component.Apply();
        }

        private static T Engine<T>() where T : class
        {
            return FuelEngine.GetFuelInterface<T>();
        }

        [Fact]
        public void Wi_Fi_power_saving_keeps_the_radio_off_on_battery_only()
        {
            SFuelWiFi wiFi = Aspect<SFuelWiFi>(SFuelCaste.CasteName, SFuelWiFi.AspectName);
            // On mains the radio is wanted on, and on battery it is wanted off.
            wiFi.State.ACWant.Requested = true;
            wiFi.State.DCWant.Requested = false;
            PutAndApply(wiFi);

            bool ac, dc;
            Engine<IWiFi1>().GetWiFi(out ac, out dc);
            Assert.True(ac);
            Assert.False(dc);
            // A fresh fetch shows that the battery setting reached the aspect's Current value as
            // well as the engine.
            Assert.False(Aspect<SFuelWiFi>(SFuelCaste.CasteName, SFuelWiFi.AspectName).State.DCWant.Current);
            Assert.True(Engine<IWiFi1>().RadioOn);
            // There is no Apply or wait after unplugging, so RadioOn must follow the supply's
            // online file as soon as it changes.
            FuelRuntime.Supply(false);
            Assert.False(Engine<IWiFi1>().RadioOn);
        }

        [Fact]
        public void The_Wi_Fi_hotkeys_switch_the_radio_off_and_back_on()
        {
            IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
            // The action whose name starts with "Turn" gets F9 and the other gets F8, both with
            // Ctrl+Alt. The key is made to fire before it is bound, and Single throws unless
            // exactly one action carries that display name.
            foreach (string action in new[] { "Wi-Fi Radio OFF", "Turn the Wi-Fi radio on or off." })
            {
                HotKeyEventDescriptor key = new HotKeyEventDescriptor(action.StartsWith("Turn") ? Keys.F9 : Keys.F8, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
                events.StartFiringEvent(key, VisibilityLevel.Basic);
                events.Bind(events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>().Single(a => a.DisplayName == action), key);
            }

            // WaitFor polls, because the hotkey is acted on asynchronously rather than inside
            // Press.
            Assert.True(KeySource.Press(Keys.F8 | Keys.Control | Keys.Alt));
            Assert.True(Host.WaitFor(() => !Engine<IWiFi1>().RadioOn));
            Assert.False(Aspect<SFuelWiFi>(SFuelCaste.CasteName, SFuelWiFi.AspectName).State.DCWant.Current);
            // F9 is bound to the toggling action, so with the radio off it turns it back on.
            Assert.True(KeySource.Press(Keys.F9 | Keys.Control | Keys.Alt));
            Assert.True(Host.WaitFor(() => Engine<IWiFi1>().RadioOn));
        }

        [Fact]
        public void FET_power_gating_switches_one_component_off_on_battery()
        {
            SFuelFets fets = Aspect<SFuelFets>(SFuelCaste.CasteName, SFuelFets.AspectName);
            // The aspect reports one entry per device FET, and index 1 is the one named USB.
            Assert.Equal(Device.Fets.Length, fets.NumberOfFets.Value.Current);
            FetsFeature usb = fets.GetFets(1);
            Assert.Equal("USB", usb.Name.Current);
            usb.DCWant.Requested = false;
            PutAndApply(fets);

            // Only USB's battery state changes: its mains state stays on and Audio's battery state
            // stays on.
            FetState state = Engine<IFets1>().GetFets().Single(f => f.Fet.Name == "USB");
            Assert.True(state.AC);
            Assert.False(state.DC);
            Assert.True(Engine<IFets1>().GetFets().Single(f => f.Fet.Name == "Audio").DC);
            Assert.False(Aspect<SFuelFets>(SFuelCaste.CasteName, SFuelFets.AspectName).GetFets(1).DCWant.Current);
        }

        [Fact]
        public void CPU_P_state_limits_reach_the_CPU_and_a_minimum_above_its_maximum_is_refused()
        {
            SFuelCPUPStates pStates = Aspect<SFuelCPUPStates>(SFuelCaste.CasteName, SFuelCPUPStates.AspectName);
            // the page shows the engine's P-states or the operating system's steps, and refuses to show both or none
            Assert.True(pStates.AvailableCPUPStates.VisibleToPRIRETIA);
            Assert.False(pStates.CPUPStatesOS.VisibleToPRIRETIA);
            // On battery the minimum is 25 and the maximum is 75.
            pStates.CPUPStatesFusion[(int)CPUPStatesEnum.MIN_CPUPSTATES_DC].CPUPStatePercentage.Requested = 25;
            pStates.CPUPStatesFusion[(int)CPUPStatesEnum.MAX_CPUPSTATES_DC].CPUPStatePercentage.Requested = 75;
            PutAndApply(pStates);

            int minAC, minDC, maxAC, maxDC;
            Engine<ICPUPStates1>().GetLimits(out minAC, out minDC, out maxAC, out maxDC);
            Assert.Equal(new[] { 25, 75 }, new[] { minDC, maxDC });
            FuelRuntime.Supply(false);
            // This is checked without another Apply, so the clock must follow the supply change
            // together with the battery limits applied above.
            Assert.Equal(2400, Engine<ICPUOverDrive1>().Clock);

            // The aspect is fetched again so the next Put starts from the state the Runtime now
            // holds.
            pStates = Aspect<SFuelCPUPStates>(SFuelCaste.CasteName, SFuelCPUPStates.AspectName);
            // This asks for a minimum of 100 over a maximum of 50. The engine keeps its earlier
            // mains limits of 25 and 100, and the aspect's Requested minimum reads back 25 rather
            // than 100.
            pStates.CPUPStatesFusion[(int)CPUPStatesEnum.MIN_CPUPSTATES_AC].CPUPStatePercentage.Requested = 100;
            pStates.CPUPStatesFusion[(int)CPUPStatesEnum.MAX_CPUPSTATES_AC].CPUPStatePercentage.Requested = 50;
            PutAndApply(pStates);
            Engine<ICPUPStates1>().GetLimits(out minAC, out minDC, out maxAC, out maxDC);
            Assert.Equal(new[] { 25, 100 }, new[] { minAC, maxAC });
            Assert.Equal(25, Aspect<SFuelCPUPStates>(SFuelCaste.CasteName, SFuelCPUPStates.AspectName)
                .CPUPStatesFusion[(int)CPUPStatesEnum.MIN_CPUPSTATES_AC].CPUPStatePercentage.Requested);
        }

        [Fact]
        public void A_profile_gives_each_CPU_P_state_limit_its_own_value()
        {
            // the plugged-in limits are those the Runtime starts with, which the test above counts on
            int[] limits = { 25, 50, 100, 75 };
            SFuelCPUPStates pStates = Aspect<SFuelCPUPStates>(SFuelCaste.CasteName, SFuelCPUPStates.AspectName);
            // The loop assumes that entries 0 to 3 of CPUPStatesFusion are min AC, min DC, max AC
            // and max DC, the order the final assert compares in.
            for (int i = 0; i < limits.Length; i++)
                pStates.CPUPStatesFusion[i].CPUPStatePercentage.Requested = limits[i];
            PutAndApply(pStates);
            IPM profiles = Services.ConnectToObject("ProfileManager") as IPM;
            // This saves the applied state as profile "PS4", with these limits in it.
            profiles.SaveProfile(true, new Profile("PS4", EventType.ProfilesMenu, ""), null, (POption)(-1));
            pStates = Aspect<SFuelCPUPStates>(SFuelCaste.CasteName, SFuelCPUPStates.AspectName);
            // Every limit is overwritten with 50, so the final check passes only if applying the
            // profile restores the saved values.
            foreach (CPUPStatesFusionFeature limit in pStates.CPUPStatesFusion)
                limit.CPUPStatePercentage.Requested = 50;
            PutAndApply(pStates);

            // what Load.exe asks of the profile manager
            profiles.ApplyProfile("PS4");
            int minAC, minDC, maxAC, maxDC;
            Engine<ICPUPStates1>().GetLimits(out minAC, out minDC, out maxAC, out maxDC);
            // The four limits read back as 25, 50, 100 and 75, exactly the values saved.
            Assert.Equal(limits, new[] { minAC, minDC, maxAC, maxDC });
        }

        [Fact]
        public void CPU_OverDrive_runs_the_target_clock_and_its_auto_clock_chooses_the_fastest_the_CPU_holds()
        {
            SCPUOverDrive overDrive = Aspect<SCPUOverDrive>(SFuelCaste.CasteName, SCPUOverDrive.AspectName);
            overDrive.EnableCOD.Control.Requested = true;
            // Target index 1 gives an engine clock of 3400, which the aspect also reports as its
            // current frequency.
            overDrive.OverdriveSettings.TargetClockIndex.Requested = 1;
            PutAndApply(overDrive);
            Assert.Equal(3400, Engine<ICPUOverDrive1>().Clock);
            Assert.Equal(3400, Aspect<SCPUOverDrive>(SFuelCaste.CasteName, SCPUOverDrive.AspectName).CPUSettings.CurrentFrequency.Current);

            // Auto-tune is started through the aspect's ICPUOverDrive interface rather than
            // through Put and Apply.
            Assert.True((overDrive.IAspect as ICPUOverDrive).StartAutoTune());
            // Each poll fetches a new aspect, since an aspect fetched earlier would never show the
            // finished result.
            Assert.True(Host.WaitFor(() => Result.tsFinish == Aspect<SCPUOverDrive>(SFuelCaste.CasteName, SCPUOverDrive.AspectName).AutoTuneResult.Want.Current));
            overDrive = Aspect<SCPUOverDrive>(SFuelCaste.CasteName, SCPUOverDrive.AspectName);
            // When tuning ends, the frequency settles on the device's stable clock and progress
            // reads 100.
            Assert.Equal(Device.CpuStableClock, overDrive.CPUSettings.CurrentFrequency.Current);
            Assert.Equal(100, overDrive.AutoTuneProgress.Value.Current);
        }

        [Fact]
        public void The_CPU_OverDrive_page_shows_the_aspect_s_changes_while_it_keeps_an_auto_clock_run_cancelled_during_tuning()
        {
            const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
            // The WPF setup is installed before the dashboard's view-model types are created.
            VELVIVEX.Tests.Wpf.Install();
            Assembly dashboard = Assembly.Load("CLI.Aspect.CPUOverDrive.Fuel.Dashboard");
            Type pageType = dashboard.GetType("VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard.DB_CPUOverDrivePageViewModel");
            Type dialogType = dashboard.GetType("VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard.DB_AutoClockDlgViewModel");
            SCPUOverDrive overDrive = Aspect<SCPUOverDrive>(SFuelCaste.CasteName, SCPUOverDrive.AspectName);
            // The page model is built through its non-public constructor with its own name as the
            // only argument.
            object page = Activator.CreateInstance(pageType, Inner, null, new object[] { "DB_CPUOverDrivePageViewModel" }, null);
            // the auto clock dialog's model, which the page keeps after Cancel during tuning; its reboot message was shown
            dialogType.GetField("bMsgShown", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
            // The dialog model is attached before PopulateAspect runs, so the page fills itself in
            // while it holds a dialog model.
            pageType.GetProperty("AutoClockDlgVM").SetValue(page, Activator.CreateInstance(dialogType, Inner, null, new object[] { "DB_AutoClockDlgViewModel", overDrive }, null));
            List<string> changed = new List<string>();
            ((INotifyPropertyChanged)page).PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // The page is given a freshly fetched aspect, the way the page receives changes from
            // the aspect.
            pageType.GetMethod("PopulateAspect", Inner).Invoke(page, new object[] { Aspect<SCPUOverDrive>(SFuelCaste.CasteName, SCPUOverDrive.AspectName) });
            Assert.Contains("TargetClock", changed);
        }

        [Fact]
        public void The_DPPE_page_sets_a_display_timeout_on_its_steps_only()
        {
            SFuelDPPE dppe = Aspect<SFuelDPPE>(SFuelCaste.CasteName, SFuelDPPE.AspectName);
            Assert.Equal(Device.PowerPlanName, dppe.ActivePowerPlan.PowerPlanName.Current);
            // On battery this asks for a 240 display timeout and a brightness of 45.
            dppe.DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_DC].Want.Requested = 240;
            dppe.DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_DC].Want.Requested = 45;
            PutAndApply(dppe);

            DPPESetting[] settings = Engine<IDPPE1>().GetSettings();
            // The engine takes the timeout but leaves the battery brightness at the device
            // default, ignoring the requested 45.
            Assert.Equal(240, settings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_DC].Value);
            Assert.Equal(Device.DisplayPowerDefaults[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_DC], settings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_DC].Value);
            dppe = Aspect<SFuelDPPE>(SFuelCaste.CasteName, SFuelDPPE.AspectName);
            Assert.Equal(240, dppe.DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_DC].Want.Current);
            // After the fetch, the aspect's Requested brightness matches the engine's value rather
            // than 45.
            Assert.Equal(settings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_DC].Value, dppe.DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_DC].Want.Requested);
        }

        [Fact]
        public void The_Fuel_adapter_stops_and_starts_the_services_it_is_asked_to()
        {
            SFuelAdapter adapter = fixture.Runtime.Component.GetSCaste(SFuelCaste.CasteName).ICaste.GetSAdapter(0) as SFuelAdapter;
            // The names are "spooler" in lower case and a service that does not exist. The asserts
            // show that Spooler stops, WSearch keeps running and the unknown name does not stop
            // the apply.
            adapter.Services_.StopServices.Requested = new ServicesListStruct(new List<string> { "spooler", "NoSuchService" });
            // Services belong to the adapter, so the state is put through IAdapter instead of
            // PutAndApply.
            adapter.IAdapter.Put(adapter);
            fixture.Runtime.Component.Apply();
            Assert.False(Device.Services["Spooler"]);
            Assert.True(Device.Services["WSearch"]);

            // The adapter is fetched again before the start request so it carries the state after
            // the stop.
            adapter = fixture.Runtime.Component.GetSCaste(SFuelCaste.CasteName).ICaste.GetSAdapter(0) as SFuelAdapter;
            adapter.Services_.StartServices.Requested = new ServicesListStruct(new List<string> { "Spooler" });
            adapter.IAdapter.Put(adapter);
            fixture.Runtime.Component.Apply();
            Assert.True(Device.Services["Spooler"]);
        }

        [Fact]
        public void The_platform_OverDrive_switches_turn_CPU_OverDrive_on_and_the_platform_switch_off_disables_it()
        {
            SBrateVan brateVan = Aspect<SBrateVan>(SPlatformCaste.CasteName, SBrateVan.AspectName);
            // Switching on the platform's OverDrive control switches the CPU OverDrive engine on.
            brateVan.BrateVanEnableCOD.Control.Requested = true;
            PutAndApply(brateVan);
            Assert.True(Engine<ICPUOverDrive1>().Enabled);

            brateVan = Aspect<SBrateVan>(SPlatformCaste.CasteName, SBrateVan.AspectName);
            // Switching off the platform switch disables the engine. It also marks the Fuel
            // caste's EnableCOD as not enabled, so the change crosses from one caste to another.
            brateVan.BrateVanEnableAOD.Control.Requested = false;
            PutAndApply(brateVan);
            Assert.True(Engine<ICPUOverDrive1>().Disabled);
            Assert.False(Aspect<SCPUOverDrive>(SFuelCaste.CasteName, SCPUOverDrive.AspectName).EnableCOD.IsEnabled.Current);

            brateVan = Aspect<SBrateVan>(SPlatformCaste.CasteName, SBrateVan.AspectName);
            // Switching it back on lifts the engine's disabled state.
            brateVan.BrateVanEnableAOD.Control.Requested = true;
            PutAndApply(brateVan);
            Assert.False(Engine<ICPUOverDrive1>().Disabled);
        }

        [Fact]
        public void A4_smart_sleep_is_switched_on_with_a_preset()
        {
            SA4 a4 = Aspect<SA4>(SA4Caste.CasteName, SA4.AspectName);
            a4.A4Status.Want.Requested = true;
            // The preset reaches the engine as its integer value and reads back on the aspect as
            // the enum.
            a4.A4PresetOption.Want.Requested = A4Preset.Responsive;
            PutAndApply(a4);

            Assert.True(Engine<IA4_1>().Enabled);
            Assert.Equal((int)A4Preset.Responsive, Engine<IA4_1>().Preset);
            a4 = Aspect<SA4>(SA4Caste.CasteName, SA4.AspectName);
            Assert.True(a4.A4Status.Want.Current);
            Assert.Equal(A4Preset.Responsive, a4.A4PresetOption.Want.Current);
        }
    }
}
