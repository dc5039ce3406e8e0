/*
 * Drives the display group's aspects (desktop colour, display options, wireless display, display
 * mapping, panel scaling and CrossDisplay) through an in-process Runtime over the simulated card.
 * A test either sets `Requested` values, puts and applies them, or binds a hotkey through the AEM
 * event manager and presses it with `KeySource`. It then checks the simulated `Device` and a
 * freshly fetched state. The static `Device` is shared by every test. The constructor therefore
 * removes the kept logon profile, the DisplayDetection setting and every "DEM." and
 * "DriverSettings\" key, and `Dispose` resets the wireless displays and the colour aspect. Tests
 * that change the layout restore it with `FirstLayout` in a finally block. `Device.Sync` is held
 * around reads and writes of the device's shared state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AEM.Plugin.HotKeys.Shared;
using HotKeySource;
using SimulatedDevice;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using SDisplaysColour2 = VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.SDisplaysColour2;
using ColourSetting = VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.ColourSetting;
using VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Shared;
using VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Eeu;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using Settings = VELVIVEX.LOG.Foundation.Private.Settings;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.Displays.Tests
{
    /// <summary>
    /// The display group's jobs through the Runtime in this process over the simulated card.
    /// </summary>
    public class DisplaysTests : IDisposable
    {
        /// <summary>
        /// Pairs of aspect name and runtime assembly, in the same order as the two-argument
        /// constructor takes them. Every pair is passed to one Runtime.
        /// </summary>
        private static readonly string[] Aspects =
        {
            "RT_DisplaysColour2", "CLI.Aspect.DisplaysColour2.Graphics.Runtime",
            "RT_DisplaysOptions", "CLI.Aspect.DisplaysOptions.Graphics.Runtime",
        };

        /// <summary>
        /// Appended with `Concat` by the tests that need the hotkeys aspect as well.
        /// </summary>
        private static readonly string[] HotkeysHandling = { "RT_HotkeysHandling", "CLI.Aspect.HotkeysHandling.Graphics.Runtime" };

        /// <summary>
        /// The settings path under which the Runtime keeps the caste's DisplayDetection user
        /// choice.
        /// </summary>
        private static readonly string[] DisplaysOptionsSettings = { "Runtime", SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysOptions_Name };

        public DisplaysTests()
        {
            // The logon profile an earlier test's Runtime kept would be applied as the next one starts.
            System.IO.File.Delete(System.IO.Path.Combine(Host.DataHome, "PRIRETIA", "ACE", "Profiles.xml"));
            // Without this, a Manual choice left by the options test would make the next run's
            // "Automatic at the start" check fail.
            Settings.DeleteSetting(DisplaysOptionsSettings, "DisplayDetection");
            lock (Device.Sync)
            {
                // `ToList` copies the matching keys first, because the settings cannot be changed
                // while their keys are being enumerated.
                foreach (string key in Device.Settings.Keys.Where(k => k.StartsWith("DEM.") || k.StartsWith("DriverSettings\\")).ToList())
                {
                    Device.Settings.Remove(key);
                }
            }
        }

        public void Dispose()
        {
            lock (Device.Sync)
            {
                // Undoes the wireless test: scanning is stopped, the found list is emptied, and
                // every display in range is unpaired, disconnected and given its model as its name
                // again.
                Device.WirelessScanning = false;
                Device.WirelessDisplaysFound.Clear();
                foreach (WirelessDisplay display in Device.WirelessDisplaysInRange)
                {
                    display.Paired = display.Connected = false;
                    display.FriendlyName = display.Model;
                }
            }
            // `Desktop_colour_and_the_3D_colour_hotkeys...` switches the device to the older
            // colour aspect, so the default is set back here.
            Device.ColourAspect = "DisplaysColour2";
        }

        private sealed class Page : MarshalByRefObject, IMBRO { }

        /// <summary>
        /// Uses `as T`, so a missing aspect, or one of another type, gives null rather than
        /// throwing.
        /// </summary>
        internal static T Aspect<T>(InProcessRuntime runtime, string name) where T : SAspect
        {
            return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(name) as T;
        }

        internal static ControllerGamma16Data Ramp()
        {
            ControllerGamma16Data ramp = new ControllerGamma16Data();
            // The driver interface is looked up by its type's full name. `GetGamma` fills
            // controller 0's ramp and returns 0 on success.
            IDEMDisplaysColourSettings_0601 colour = VELVIVEX.DEM.OS.OS.GetIDEMI(typeof(IDEMDisplaysColourSettings_0601).ToString()) as IDEMDisplaysColourSettings_0601;
            Assert.Equal(0, colour.GetGamma(0, ref ramp));
            return ramp;
        }

        [Fact]
        public void Desktop_colour_v2_reaches_the_card_ramp_and_the_black_and_white_level()
        {
            using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
            {
                SDisplaysColour2 colour = Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName);
                ColourSetting setting = colour.Desktop.Control.Requested;
                // The default gamma of 1 is a precondition, so that the rise checked below comes
                // from this test.
                Assert.Equal(1.0f, setting.Gamma_Green);
                setting.Gamma_Red = setting.Gamma_Green = setting.Gamma_Blue = 2.0f;
                setting.Contrast_Red = 120f;
                // The changed setting is assigned back to `Requested`, so the put carries it.
                colour.Desktop.Control.Requested = setting;
                colour.BlackAndWhite.Control.Requested = 1;
                colour.IAspect.Put(colour);
                runtime.Component.Apply();

                ControllerGamma16Data ramp = Ramp();
                // gamma 2 lifts the mid tones; the red channel's contrast lifts it above the others
                Assert.True(ramp.TriGamma16[128].RgbtGreen > 128 * 257 + 10000);
                Assert.True(ramp.TriGamma16[128].RgbtRed > ramp.TriGamma16[128].RgbtGreen);
                int level = -1;
                (VELVIVEX.DEM.OS.OS.GetIDEMI(typeof(IDEMDisplaysColourSettings_0601).ToString()) as IDEMDisplaysColourSettings_0601).GetBlackAndWhiteLevel(0, ref level);
                Assert.Equal(1, level);

                // The state is fetched again, because `Current` only reflects the apply in a new
                // state.
                colour = Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName);
                Assert.Equal(2.0f, colour.Desktop.Control.Current.Gamma_Blue);
                Assert.Equal(1, colour.BlackAndWhite.Control.Current);
            }
        }

        [Fact]
        public void Desktop_colour_v2_gives_way_to_another_programs_ramp_until_it_is_reactivated()
        {
            using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
            {
                // The vendor's desktop mode is on at the start. The test expects a foreign ramp to
                // switch it off.
                Assert.True(Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName).PRIRETIAModeDesktop.Control.Current);
                // The Runtime's own ramp is kept, so the reactivation can be shown to restore it.
                ControllerGamma16Data own = Ramp();
                // another program sets its own ramp through the driver; the refresh adopts it and leaves the vendor's mode
                ControllerGamma16Data foreign = Ramp();
                // Only red is replaced, with i*128, so red at index 128 becomes 16384.
                for (int i = 0; i < 256; i++) { foreign.TriGamma16[i].RgbtRed = (ushort)(i * 128); }
                IDEMDisplaysColourSettings_0601 driver = VELVIVEX.DEM.OS.OS.GetIDEMI(typeof(IDEMDisplaysColourSettings_0601).ToString()) as IDEMDisplaysColourSettings_0601;
                Assert.Equal(0, driver.SetGamma(0, foreign));
                (runtime.Component as VELVIVEX.CLI.Component.Runtime.Runtime).Refresh(new object[] { "aspect=" + SDisplaysColour2.AspectName });
                // The refresh runs on its own thread, so the mode's change is polled for.
                Assert.True(Host.WaitFor(() => !Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName).PRIRETIAModeDesktop.Control.Current));
                // The refresh thread still sends its notice and clears the aspect's change flags; a client acts once it
                // has the notice, so the reactivation waits for that thread (a put in between would lose its own notice).
                object refreshing = Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName).IAspect;
                ((System.Threading.Thread)refreshing.GetType().GetField("RefreshThread", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(refreshing)).Join();
                // The card still holds the foreign ramp: 128*128 at index 128.
                Assert.Equal(128 * 128, Ramp().TriGamma16[128].RgbtRed);

                // Reactivate (the button of the page, which previews while it is shown): the card gets the ramp of the colour settings again
                SDisplaysColour2 colour = Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName);
                (colour.IAspect as IGraphicsAspect).RegisterPreviewMode(new Page());
                // The preview page registered just above lets the put carry the reactivation to
                // the card before the apply.
                colour.PRIRETIAModeDesktop.Control.Requested = true;
                colour.IAspect.Put(colour);
                runtime.Component.Apply();
                // The card's red at index 128 is the Runtime's own value again, not the foreign
                // one.
                Assert.Equal(own.TriGamma16[128].RgbtRed, Ramp().TriGamma16[128].RgbtRed);
                Assert.True(Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName).PRIRETIAModeDesktop.Control.Current);
            }
        }

        [Fact]
        public void Desktop_colour_and_the_3D_colour_hotkeys_reach_their_own_ramps_on_the_card()
        {
            // Selects the older colour aspect on the device before the Runtime starts. `Dispose`
            // selects the newer one again.
            Device.ColourAspect = "DisplaysColour";
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DisplaysColour", "CLI.Aspect.DisplaysColour.Graphics.Runtime"))
            {
                SDisplaysColour colour = Aspect<SDisplaysColour>(runtime, SDisplaysColour.AspectName);
                Assert.Equal(1f, colour.FullScreen3D.GammaRedControl.C);
                IAspect_DisplaysColour aspect = colour.IAspect as IAspect_DisplaysColour;
                // `SetAllChannel` sets gamma 2 on every desktop channel through the aspect
                // interface, and the brightness is written straight into the state. Neither step
                // calls `Put`.
                aspect.SetAllChannel(DisplaysColourSelection.Desktop, "Gamma", 2.0f);
                colour.Desktop.BrightnessBlueControl.T = 20f;
                // A page goes by the state's own account of its unapplied values (SingleAspectPage's OK applies only then).
                Assert.True(Aspect<SDisplaysColour>(runtime, SDisplaysColour.AspectName).UnApplied());
                // The state counts the change as unapplied before the `Apply` and as applied after
                // it.
                runtime.Component.Apply();
                Assert.False(Aspect<SDisplaysColour>(runtime, SDisplaysColour.AspectName).UnApplied());
                ControllerGamma16Data desktop = Ramp();
                Assert.True(desktop.TriGamma16[128].RgbtGreen > 128 * 257 + 10000);
                // The blue brightness lifts blue above red even at index 0, the black end of the
                // ramp.
                Assert.True(desktop.TriGamma16[0].RgbtBlue > desktop.TriGamma16[0].RgbtRed);
                Assert.Equal(2.0f, Aspect<SDisplaysColour>(runtime, SDisplaysColour.AspectName).Desktop.GammaGreenControl.C);

                IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
                HotKeyEventDescriptor key = new HotKeyEventDescriptor(Keys.F6, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
                // The key has to be fired by the event manager and bound to the aspect action
                // before the press reaches the action.
                events.StartFiringEvent(key, VisibilityLevel.Basic);
                events.Bind(events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>().Single(a => a.DisplayName == "Increase 3D Gamma"), key);
                Assert.True(KeySource.Press(Keys.F6 | Keys.Control | Keys.Alt));
                // One press of the increase action takes the 3D gamma above 1.04, starting from 1.
                Assert.True(Host.WaitFor(() => Aspect<SDisplaysColour>(runtime, SDisplaysColour.AspectName).FullScreen3D.GammaBlueControl.C > 1.04f));
                // The simulated device keeps the 3D ramp under its own setting, "DEM.Gamma3D",
                // apart from the desktop ramp.
                ControllerGamma16Data fullScreen = Device.Get(Device.Settings, "DEM.Gamma3D", new ControllerGamma16Data());
                Assert.True(fullScreen.TriGamma16[128].RgbtRed > 128 * 257);
                // The 3D hotkey leaves the desktop ramp as the apply set it.
                Assert.Equal(desktop.TriGamma16[128].RgbtGreen, Ramp().TriGamma16[128].RgbtGreen);
            }
        }

        [Fact]
        public void Display_options_force_TV_detection_and_keep_the_refresh_override_mouse_rotation_detection_and_panning()
        {
            using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
            {
                // the caste's own options: manual display detection (a user setting), panning (a driver setting)
                SGraphicsCaste caste = runtime.Component.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
                // Automatic holds only because the constructor deleted the stored DisplayDetection
                // setting.
                Assert.Equal(DisplayDetection.Automatic, caste.DisplaysOptionsInfo.DisplayDetection.Control.Current);
                caste.DisplaysOptionsInfo.DisplayDetection.Control.Requested = DisplayDetection.Manual;
                caste.DisplaysOptionsInfo.PanningMode.Control.Requested = PanningMode.Allow_Panning;
                // The caste's options are put through the caste's own interface, and the `Apply`
                // below commits them together with the aspect's.
                caste.ICaste.Put(caste);

                SDisplaysOptions options = Aspect<SDisplaysOptions>(runtime, SDisplaysOptions.AspectName);
                Assert.NotNull(options);
                // The override is only meaningful if the aspect offers a list of rates. 60 being
                // in it is checked as a precondition.
                Assert.Contains(60, options.RefreshRateOverride.RefreshRateList);
                options.ForceTVDetection.Control.Requested = !options.ForceTVDetection.Control.Current;
                options.MouseTracksOrientation.Control.Requested = true;
                options.RefreshRateOverride.Control.Requested = new RefreshRateOverrideInfo(75, RefreshRateOvrType.SelectedValue);
                options.IAspect.Put(options);
                runtime.Component.Apply();

                options = Aspect<SDisplaysOptions>(runtime, SDisplaysOptions.AspectName);
                Assert.True(options.MouseTracksOrientation.Control.Current);
                Assert.Equal(75, options.RefreshRateOverride.Control.Current.RefreshRate);
                // The driver setting stores the override as rate and type joined by a semicolon.
                Assert.Equal("75;SelectedValue", Device.Get<string>(Device.Settings, "DriverSettings\\ForceRefreshRate", null));
                caste = runtime.Component.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
                Assert.Equal(DisplayDetection.Manual, caste.DisplaysOptionsInfo.DisplayDetection.Control.Current);
                Assert.Equal(PanningMode.Allow_Panning, caste.DisplaysOptionsInfo.PanningMode.Control.Current);
                // The driver setting holds the text "2" for Allow_Panning, while the user setting
                // below holds the enum's name.
                Assert.Equal("2", Device.Get<string>(Device.Settings, "DriverSettings\\PanningMode", null));
                Assert.Equal("Manual", Settings.ReadSetting(DisplaysOptionsSettings, "DisplayDetection"));
            }
        }
    
        [Fact]
        public void A_wireless_display_is_found_by_a_scan_paired_by_its_PIN_connected_renamed_and_disconnected()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_WirelessDisplay", "CLI.Aspect.WirelessDisplay.Graphics.Runtime"))
            {
                SWirelessDisplay wireless = Aspect<SWirelessDisplay>(runtime, SWirelessDisplay.AspectName);
                // Before any scan, scanning is offered and the first display record has an empty
                // MAC address.
                Assert.True(wireless.WDGenericAction.ScanAvailable.Current);
                Assert.Equal(string.Empty, wireless.GetWirelessDisplaysInfoFeature(0).WDInfo.Current.WD_MACAddress);
                wireless.WDGenericAction.GenericAction.Requested = GenericAction.StartScanning;
                wireless.IAspect.Put(wireless);

                wireless = Aspect<SWirelessDisplay>(runtime, SWirelessDisplay.AspectName);
                // The scan's put alone shows the found displays. The first needs a PIN to pair;
                // the second uses a push button.
                Assert.True(wireless.WDGenericAction.ScanState.Current);
                Assert.Equal("00:1B:2C:3D:4E:01", wireless.GetWirelessDisplaysInfoFeature(0).WDInfo.Current.WD_MACAddress);
                Assert.Equal(PairingCapability.PinNumber, wireless.GetWirelessDisplaysPairingControlFeature(0).WD_PairingCapability.Current);
                Assert.Equal(PairingCapability.PushButton, wireless.GetWirelessDisplaysPairingControlFeature(1).WD_PairingCapability.Current);

                // the display asks for its PIN: the connect waits, then a wrong PIN fails and the right one connects
                wireless.GetWirelessDisplaysUserActionControlFeature(0).WD_UserAction.Requested = WDUserAction.Connect;
                wireless.IAspect.Put(wireless);
                wireless = Aspect<SWirelessDisplay>(runtime, SWirelessDisplay.AspectName);
                // The connect stays the current action while the PIN is awaited, and the display
                // is still only available for connection.
                Assert.Equal(WDUserAction.Connect, wireless.GetWirelessDisplaysUserActionControlFeature(0).WD_UserAction.Current);
                Assert.Equal(WDDeviceStatus.AvailableForConnection, wireless.GetWirelessDisplaysInfoFeature(0).WDStatus.Current.WD_DeviceStatus);
                wireless.GetWirelessDisplaysPairingControlFeature(0).WD_PinNumber.Requested = "1111";
                wireless.IAspect.Put(wireless);
                wireless = Aspect<SWirelessDisplay>(runtime, SWirelessDisplay.AspectName);
                // A wrong PIN gives a nonzero pairing error and leaves the simulated display
                // unconnected.
                Assert.NotEqual(0, wireless.GetWirelessDisplaysPairingControlFeature(0).WD_PairingErrorStatus.Current);
                Assert.False(Device.WirelessDisplaysInRange[0].Connected);
                wireless.GetWirelessDisplaysPairingControlFeature(0).WD_PinNumber.Requested = "12345670";
                wireless.IAspect.Put(wireless);
                // The right PIN connects on the put itself, with no apply.
                Assert.True(Device.WirelessDisplaysInRange[0].Connected);

                wireless = Aspect<SWirelessDisplay>(runtime, SWirelessDisplay.AspectName);
                Assert.Equal(WDDeviceStatus.ConnectedByYourPC, wireless.GetWirelessDisplaysInfoFeature(0).WDStatus.Current.WD_DeviceStatus);
                wireless.GetWirelessDisplaysInfoFeature(0).WD_FriendlyName.Requested = "Living room";
                wireless.GetWirelessDisplaysUserActionControlFeature(0).WD_UserAction.Requested = WDUserAction.Disconnect;
                // The rename and the disconnect travel in the same put.
                wireless.IAspect.Put(wireless);
                Assert.False(Device.WirelessDisplaysInRange[0].Connected);
                wireless = Aspect<SWirelessDisplay>(runtime, SWirelessDisplay.AspectName);
                Assert.Equal("Living room", wireless.GetWirelessDisplaysInfoFeature(0).WD_FriendlyName.Current);
                Assert.Equal(WDDeviceStatus.AvailableForConnection, wireless.GetWirelessDisplaysInfoFeature(0).WDStatus.Current.WD_DeviceStatus);
            }
        }

        [Fact]
        public void A_wireless_displays_record_reads_back_from_its_own_text()
        {
            // Every field is set, so the round trip below has to carry the nested display ID and
            // the flag as well as the strings.
            WDInfoStruct info = new WDInfoStruct
            {
                WD_DisplayIDInfo = new DisplayIDInfo { DisplayIndex = 2, EDID = "SIM", BDFInfo = new BDF(1, 0, 0) },
                WD_Model = "Big Screen",
                WD_Manufacturer = "SIM Co",
                WD_ID = 1,
                WD_MACAddress = "00:1B:2C:3D:4E:01",
                WD_PreviouslyPaired = true,
            };
            WDInfoStruct read;
            // `TryParse` must read `ToString`'s own text back, and the whole struct must then
            // compare equal.
            Assert.True(WDInfoStruct.TryParse(info.ToString(), out read));
            Assert.Equal("Big Screen", read.WD_Model);
            Assert.Equal("SIM Co", read.WD_Manufacturer);
            Assert.Equal("00:1B:2C:3D:4E:01", read.WD_MACAddress);
            Assert.Equal(info.WD_DisplayIDInfo, read.WD_DisplayIDInfo);
            Assert.Equal(info, read);
        }

        [Fact]
        public void A_wireless_displays_status_reads_back_from_its_own_text()
        {
            // The status round-trips the same way: a float, a number and an enum through
            // `ToString` and `TryParse`.
            WDStatusStruct status = new WDStatusStruct { WD_SignalStrength = 1f, WD_IPAddress = 5, WD_DeviceStatus = WDDeviceStatus.ConnectedByYourPC };
            WDStatusStruct read;
            Assert.True(WDStatusStruct.TryParse(status.ToString(), out read));
            Assert.Equal(WDDeviceStatus.ConnectedByYourPC, read.WD_DeviceStatus);
            Assert.Equal(status, read);
        }

        [Fact]
        public void Desktop_colour_v2_reads_the_drivers_gamma_default_in_a_locale_with_a_decimal_comma()
        {
            // The thread's culture is kept so the finally block can restore it.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Globalization.CultureInfo german = new System.Globalization.CultureInfo("de-DE");
            lock (Device.Sync)
            {
                // The driver's default keeps three gamma values separated by commas, with a dot as
                // the decimal point. In de-DE the comma is the decimal separator, so 1.5 is only
                // read if the aspect does not parse with the current culture. The constructor of
                // the next test removes this key.
                Device.Settings["DriverSettings\\ColourDesktopGamma_DEF"] = "1.5,1.5,1.5";
            }
            // Setting the default culture as well puts de-DE on the threads the Runtime starts,
            // not just on this one.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = german;
            System.Threading.Thread.CurrentThread.CurrentCulture = german;
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
                {
                    Assert.Equal(1.5f, Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName).Desktop.Control.Default.Gamma_Red);
                }
            }
            finally
            {
                // Null clears the process default again, so later tests get the system's culture.
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = null;
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void The_rotation_hotkeys_turn_the_desktop_on_the_card()
        {
            // One desktop on the card (the flat panel): with the CRT as a second desktop the caste looks for a cousin
            // adapter that the simulated card does not have, and lists no rotated modes.
            lock (Device.Sync) { Device.FindDisplay(1).Mapped = false; }
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
                {
                    IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
                    HotKeyEventDescriptor key = new HotKeyEventDescriptor(Keys.F7, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
                    events.StartFiringEvent(key, VisibilityLevel.Basic);
                    events.Bind(events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>().Single(a => a.DisplayName == "DM_Hotkey_Rotate90"), key);
                    Assert.True(KeySource.Press(Keys.F7 | Keys.Control | Keys.Alt));
                    // The card's display 0 must turn to 90 degrees, and then the adapter's state
                    // must show `Angle.P90`.
                    Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Device.FindDisplay(0).Orientation == 90; } }));
                    SGraphicsAdapter adapter = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) as SGraphicsAdapter;
                    Assert.True(Host.WaitFor(() => adapter.DisplaysManagerInfo.Mode.Control.Current.Orientation == Angle.P90));
                }
            }
            finally
            {
                lock (Device.Sync)
                {
                    // Restores the orientation and maps the CRT again, whatever the test got to.
                    Device.FindDisplay(0).Orientation = 0;
                    Device.FindDisplay(1).Mapped = true;
                }
            }
        }

        /// <summary>Binds a key to the Displays Manager action of that name, types it, and lets the key go again.</summary>
        private static void Type(string action, Keys key, Func<bool> reached)
        {
            IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
            HotKeyEventDescriptor hotKey = new HotKeyEventDescriptor(key, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
            // the action of the first adapter (the primary desktop's)
            AspectActionDescriptor bound = events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>().First(a => a.DisplayName == action);
            // The key has to be fired and bound before `Press` can reach the action.
            events.StartFiringEvent(hotKey, VisibilityLevel.Basic);
            events.Bind(bound, hotKey);
            try
            {
                Assert.True(KeySource.Press(key | Keys.Control | Keys.Alt));
                // `WaitFor` polls the caller's condition, since the hotkey's action runs on the
                // Runtime's own threads.
                Assert.True(Host.WaitFor(reached));
            }
            finally
            {
                // the key is the process's own, which the next Runtime's event manager would find taken
                events.Unbind(bound, hotKey);
                events.StopFiringEvent(hotKey);
            }
        }

        private static bool Shows(int display, bool mapped, int target)
        {
            // An unmapped display passes whatever its target is, so `Shows(1, false, 0)` only asks
            // that display 1 is off.
            lock (Device.Sync) { return Device.FindDisplay(display).Mapped == mapped && (!mapped || Device.FindDisplay(display).Target == target); }
        }

        /// <summary>The card's first layout again: one adapter, the panel and the CRT extended, the TV off, the CRT's own modes.</summary>
        private static void FirstLayout()
        {
            lock (Device.Sync)
            {
                // Cousins off puts both desktops back on one adapter, and removing
                // PrimaryController drops any primary choice a test made.
                Device.Cousins = false;
                Device.Settings.Remove("PrimaryController");
                Display panel = Device.FindDisplay(0), crt = Device.FindDisplay(1);
                // Removes the copy of the panel's fourth mode that the clone test gave the CRT.
                crt.Modes.RemoveAll(m => m.SameAs(panel.Modes[3]));
                panel.Mapped = crt.Mapped = true;
                Device.FindDisplay(2).Mapped = false;
                panel.Target = panel.X = 0;
                crt.Target = 1;
                // Modes are copied, so a later change to the current mode cannot alter the mode
                // lists.
                panel.Current = panel.Modes[3].Copy();
                crt.Current = crt.Modes[2].Copy();
                // Placing the CRT at the panel's width puts it to the right of the panel, which is
                // the extended layout.
                crt.X = panel.Current.Width;
            }
        }

        [Fact]
        public void The_disable_non_primary_displays_hotkey_leaves_the_primary_display_alone_on()
        {
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
                {
                    // Only the CRT goes off; the panel stays on target 0.
                    Type("DM_Hotkey_DisableAllNonPrimary", Keys.F2, () => Shows(1, false, 0) && Shows(0, true, 0));
                }
            }
            finally
            {
                FirstLayout();
            }
        }

        [Fact]
        public void The_switch_hotkey_moves_the_desktop_alone_to_the_next_display_in_its_preferred_mode()
        {
            // The test starts with only the panel showing the desktop.
            lock (Device.Sync) { Device.FindDisplay(1).Mapped = false; }
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
                {
                    // the CRT's preferred mode: the first of its own list (the panel's first, 800x600 at 60 Hz, it lacks)
                    Mode preferred = Device.FindDisplay(1).Modes[0];
                    // The desktop leaves the panel and moves to the CRT on the same target, in the
                    // CRT's preferred mode.
                    Type("DM_Hotkey_SwitchAmongstDisplay", Keys.F3, () => Shows(0, false, 0) && Shows(1, true, 0) && Device.FindDisplay(1).Current.SameAs(preferred));
                    SGraphicsAdapter adapter = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) as SGraphicsAdapter;
                    // The adapter's state has to follow the card and report the CRT's preferred
                    // width.
                    Assert.True(Host.WaitFor(() => adapter.DisplaysManagerInfo.Mode.Control.Current.XRes == preferred.Width));
                }
            }
            finally
            {
                FirstLayout();
            }
        }

        [Fact]
        public void The_clone_hotkey_shows_the_extended_desktops_displays_one_desktop()
        {
            // a CRT that can show the panel's mode too
            lock (Device.Sync) { Device.FindDisplay(1).Modes.Add(Device.FindDisplay(0).Modes[3].Copy()); }
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
                {
                    // Clone puts both displays on target 0, and the adapter's mapping then reports
                    // Clone.
                    Type("DM_Hotkey_EnableClone", Keys.F4, () => Shows(0, true, 0) && Shows(1, true, 0));
                    SGraphicsAdapter adapter = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) as SGraphicsAdapter;
                    Assert.True(Host.WaitFor(() => adapter.DisplaysManagerInfo.Mapping.Control.Current.Manner == Mannerism.Clone));
                }
            }
            finally
            {
                FirstLayout();
            }
        }

        [Fact]
        public void A_clone_hotkey_the_card_refuses_leaves_both_desktops_as_they_were()
        {
            // an adapter per desktop; the flat panel's 1680x1050, which the CRT lacks
            Device.Cousins = true;
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
                {
                    bool applied = false;
                    // Records that an apply reached its Done stage. `|=` keeps the flag true once
                    // it has been seen.
                    runtime.Component.ComponentChanges += state => applied |= OperationType.Apply == state.OperationType && OperationStage.Done == state.OperationStage;
                    // Waiting for the finished apply ensures the layout is checked after the
                    // refusal, not before the card has answered. Both displays stay on their own
                    // targets, 0 and 1.
                    Type("DM_Hotkey_EnableClone", Keys.F4, () => applied && Shows(0, true, 0) && Shows(1, true, 1));
                    lock (Device.Sync)
                    {
                        // Neither display's mode changed: the panel keeps 1680 and the CRT 1024.
                        Assert.Equal(1680, Device.FindDisplay(0).Current.Width);
                        Assert.Equal(1024, Device.FindDisplay(1).Current.Width);
                    }
                }
            }
            finally
            {
                FirstLayout();
            }
        }

        [Fact]
        public void The_swap_hotkey_exchanges_the_two_desktops_displays()
        {
            // an adapter per desktop: the panel's and the CRT's
            Device.Cousins = true;
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
                {
                    // After the swap, the panel shows target 1 and the CRT target 0.
                    Type("DM_Hotkey_SwapDisplayMapping", Keys.F5, () => Shows(0, true, 1) && Shows(1, true, 0));
                }
            }
            finally
            {
                FirstLayout();
            }
        }

        [Fact]
        public void The_extended_hotkey_gives_the_next_display_a_desktop_of_its_own()
        {
            lock (Device.Sync)
            {
                // One adapter per desktop, with the CRT off at the start.
                Device.Cousins = true;
                Device.FindDisplay(1).Mapped = false;
            }
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
                {
                    // Extended gives the CRT a desktop of its own on target 1, while the panel
                    // keeps target 0.
                    Type("DM_Hotkey_EnableExtended", Keys.F6, () => Shows(0, true, 0) && Shows(1, true, 1));
                }
            }
            finally
            {
                FirstLayout();
            }
        }

        private static int BlackAndWhiteLevel()
        {
            int level = -1;
            (VELVIVEX.DEM.OS.OS.GetIDEMI(typeof(IDEMDisplaysColourSettings_0601).ToString()) as IDEMDisplaysColourSettings_0601).GetBlackAndWhiteLevel(0, ref level);
            return level;
        }

        [Fact]
        public void The_black_and_white_level_hotkeys_set_the_PC_standard_and_the_MCE_levels_on_the_card()
        {
            // The hotkeys aspect is added to the display aspects for this test.
            using (InProcessRuntime runtime = new InProcessRuntime(Aspects.Concat(HotkeysHandling).ToArray()))
            {
                // The level is 0 at the start. The first action sets 1 and the second sets 0
                // again.
                Assert.Equal(0, BlackAndWhiteLevel());
                Type("PC Standard black/white levels", Keys.F9, () => BlackAndWhiteLevel() == 1);
                // The colour aspect's state must take over the level that the hotkey set on the
                // card.
                Assert.True(Host.WaitFor(() => Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName).BlackAndWhite.Control.Current == 1));
                Type("Microsoft MCE black/white levels", Keys.F10, () => BlackAndWhiteLevel() == 0);
            }
        }

        [Fact]
        public void The_panel_scaling_hotkey_toggles_the_notebook_panel_between_expansion_and_GPU_scaling()
        {
            // The notebook panel is turned on, and the finally block turns it off and clears
            // display 0's settings the toggle left.
            Device.NotebookPanel = true;
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime(new[] { "RT_DeviceLCD/DeviceLCD2", "CLI.Aspect.DeviceLCD.Graphics.Runtime" }.Concat(HotkeysHandling).ToArray()))
                {
                    Func<int> expansion = () =>
                    {
                        int supported = 0, current = 0, defaultValue = 0;
                        ADL.ADL.ADL_Display_ImageExpansion_Get(0, 0, ref supported, ref current, ref defaultValue);
                        return current;
                    };
                    // Expansion is on (1) at the start, and the toggle hotkey must switch it to
                    // GPU scaling (0).
                    Assert.Equal(1, expansion());
                    Type("Toggle notebook panel scaling modes", Keys.F11, () => expansion() == 0);
                }
            }
            finally
            {
                Device.NotebookPanel = false;
                lock (Device.Sync) { Device.FindDisplay(0).Settings.Clear(); }
            }
        }

        [Fact]
        public void CrossDisplay_lets_the_second_GPU_render_for_the_displays_goes_off_again_and_the_toggle_prompt_turns_it_on()
        {
            // A second GPU is what makes CrossDisplay visible, with adapter 1 as its render
            // adapter.
            Device.GPUs = 2;
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
                {
                    SGraphicsAdapter adapter = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) as SGraphicsAdapter;
                    Assert.True(adapter.DisplaysManagerInfo.CrossDisplay.VisibleToAnyone);
                    Assert.Equal(1, adapter.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Current);
                    // as the CrossDisplay page's choice does: the mode requested and put, then applied
                    adapter.DisplaysManagerInfo.CrossDisplay.XDMode.Requested = XDMode.CrossDisplay;
                    adapter.IAdapter.Put(adapter);
                    runtime.Component.Apply();
                    // While CrossDisplay is on, the device stores 1 as the render adapter. Reading
                    // with a default of -1 would also report a missing setting as -1.
                    Assert.Equal(1, Device.Get(Device.Settings, "CrossDisplay\\Render", -1));
                    // read back from the card
                    runtime.Component.Refresh();
                    adapter = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) as SGraphicsAdapter;
                    Assert.Equal(XDMode.CrossDisplay, adapter.DisplaysManagerInfo.CrossDisplay.XDMode.Current);

                    adapter.DisplaysManagerInfo.CrossDisplay.XDMode.Requested = XDMode.MultipleAdapter;
                    adapter.IAdapter.Put(adapter);
                    runtime.Component.Apply();
                    // Read with a default of 0, the -1 here shows the setting is present and set
                    // to -1, not just missing.
                    Assert.Equal(-1, Device.Get(Device.Settings, "CrossDisplay\\Render", 0));

                    // the toggle hotkey's prompt (Eeu ace10): where WPF can't show, its WinForms form asks; CrossDisplay, OK
                    runtime.Component.Refresh();
                    // The timer plays the user. A Forms timer only ticks while a message loop runs
                    // on this thread, as it does while the prompt is shown. Every 200 ms it looks
                    // for the prompt among the open forms; once found, it stops itself, checks the
                    // CrossDisplay choice and clicks OK.
                    Timer user = new Timer { Interval = 200 };
                    user.Tick += (o, e) =>
                    {
                        Form prompt = Application.OpenForms.OfType<ConfirmationDlg_OK_Cancel_Discardable>().FirstOrDefault();
                        if (null != prompt)
                        {
                            user.Stop();
                            ((RadioButton)prompt.Controls.Find("rBtnEnableXD", false)[0]).Checked = true;
                            ((Button)prompt.Controls.Find("btnOK", false)[0]).PerformClick();
                        }
                    };
                    user.Start();
                    // `Run` returns once the prompt is answered, after which the device again
                    // stores 1 as the render adapter.
                    new Eeu(new[] { "ace10" }, new System.Threading.AutoResetEvent(false)).Run();
                    Assert.Equal(1, Device.Get(Device.Settings, "CrossDisplay\\Render", -1));
                }
            }
            finally
            {
                // Puts the device back to one GPU and removes the render setting the test left.
                Device.GPUs = 1;
                lock (Device.Sync) { Device.Settings.Remove("CrossDisplay\\Render"); }
            }
        }
    }
}
