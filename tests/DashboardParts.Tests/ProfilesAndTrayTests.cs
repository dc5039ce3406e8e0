/*
 * Drives the Dashboard's profile manager, its save-profile dialog and the Systemtray component
 * against the Runtime that the Runtime collection's RuntimeProcess shares among these tests. Each
 * test saves profiles through that Runtime and sets PlatformFeature2 away from the saved value. It
 * then acts through the window and reads the feature back, so the Runtime's value shows which
 * profile was applied. Windows are made and used on Host's one window thread.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.APM.Foundation;
using VELVIVEX.CLI.Component.Dashboard.ProfileManager;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Tests;
using Xunit;

namespace VELVIVEX.DashboardParts.Tests
{
    /// <summary>
    /// The Dashboard's profile manager window and the system tray against the Runtime in another process.
    /// </summary>
    [Collection("Runtime")]
    public class ProfilesAndTrayTests
    {
        private readonly RuntimeProcess runtime;

        public ProfilesAndTrayTests(RuntimeProcess runtime)
        {
            this.runtime = runtime;
        }

        [Fact]
        public void The_profile_manager_lists_the_saved_profiles_with_their_trigger_and_activates_one()
        {
            // Evening holds the feature off, and the feature is turned on afterwards, so
            // activating Evening shows as the feature going back to false.
            runtime.SaveProfile("Evening", EventType.Hotkey, false);
            runtime.PlatformFeature2 = true;

            Host.OnUi(() =>
            {
                using (DB_ProfileManager profileManager = new DB_ProfileManager())
                {
                    // Single fails the test when the list holds no Evening or more than one.
                    NamedProfileDescriptor evening = profileManager.GetListOfProfiles().Single(p => p.Name == "Evening");
                    Assert.Equal(EventType.Hotkey, evening.EventType);

                    profileManager.ActivateProfile("Evening");
                }
                return true;
            });

            Assert.False(runtime.PlatformFeature2);
        }

        [Fact]
        public void An_aspect_cannot_be_saved_as_a_profile_under_a_name_a_profile_already_has_in_any_case()
        {
            runtime.SaveProfile("Displays", EventType.ProfilesMenu, false);
            // The fake answers only the name getter, with the name of the profile just saved.
            IDBAspect aspect = new Fake<IDBAspect>().On("get_name", args => "Displays").Object;

            Host.OnUi(() =>
            {
                using (DB_ProfileManager profileManager = new DB_ProfileManager())
                using (Form saveProfile = (Form)Activator.CreateInstance(typeof(DB_ProfileManager).Assembly.GetType("VELVIVEX.CLI.Component.Dashboard.ProfileManager.SaveProfile", true),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { aspect, aspect.name, null, profileManager }, null))
                {
                    // the dialog offers the aspect's name first
                    Assert.False(Host.Field<Button>(saveProfile, "btnSave").Enabled);

                    // A name that no saved profile has enables Save.
                    Host.Field<TextBox>(saveProfile, "tbProfileName").Text = "Displays at night";
                    Assert.True(Host.Field<Button>(saveProfile, "btnSave").Enabled);
                    // This differs from Displays only in case, and Save is disabled again.
                    Host.Field<TextBox>(saveProfile, "tbProfileName").Text = "displays";
                    Assert.False(Host.Field<Button>(saveProfile, "btnSave").Enabled);
                }
                return true;
            });
        }

        [Fact]
        public void The_tray_menu_offers_the_profiles_the_tray_triggers_and_applies_the_one_chosen()
        {
            // MenuOnly is triggered from the profiles menu and TrayQuiet from the tray, with
            // different feature values, so after the feature is set on, the value read back tells
            // which one was applied.
            runtime.SaveProfile("MenuOnly", EventType.ProfilesMenu, true);
            runtime.SaveProfile("TrayQuiet", EventType.SystemTray, false);
            runtime.PlatformFeature2 = true;

            Shell shell = new VELVIVEX.CLI.EXE.Client();
            Assert.True(Host.Initialize(shell, "Systemtray", Host.Component("Systemtray", "CLI.Component.Systemtray")));
            bool ran = false;
            ManualResetEvent trayEnded = new ManualResetEvent(false);
            // Run blocks until the tray ends, so it runs on the window thread; ran keeps its
            // result and trayEnded marks its return.
            Host.StartOnUi(() => { ran = Host.Run(shell, "Systemtray"); trayEnded.Set(); });

            object component = Services.ConnectToObject("Component.Systemtray");
            Control trayThread = null;
            // Polls up to 300 times at 100 ms, about 30 seconds, for the tray's control to exist
            // with a handle, which Invoke needs.
            for (int i = 0; i < 300 && (trayThread == null || !trayThread.IsHandleCreated); i++)
            {
                Thread.Sleep(100);
                trayThread = Host.Field<Control>(component, "control");
            }
            ContextMenuStrip menu = null;
            trayThread.Invoke((MethodInvoker)delegate
            {
                Assert.NotNull(Host.Field<NotifyIcon>(component, "NotifyIcon_").Icon);
                menu = Host.Field<ContextMenuStrip>(component, "Menu_");
                // The opening handler is called directly with a cancel argument; the assertions
                // below read the items it leaves in the menu, which is never shown.
                component.GetType().GetMethod("Menu_Opening", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(component, new object[] { menu, new System.ComponentModel.CancelEventArgs(true) });
            });
            string[] texts = menu.Items.Cast<ToolStripItem>().Select(item => item.Text).ToArray();
            Assert.Contains("TrayQuiet", texts);
            // A profile triggered only from the profiles menu is not offered, and the exit entry
            // comes last.
            Assert.DoesNotContain("MenuOnly", texts);
            Assert.Equal("menuExit", texts.Last());

            trayThread.Invoke((MethodInvoker)delegate { menu.Items.Cast<ToolStripItem>().First(item => item.Text == "TrayQuiet").PerformClick(); });
            Assert.False(runtime.PlatformFeature2);

            // Clicking the last entry, exit, ends the tray's run; the wait allows 30 seconds, and
            // ran must then be true.
            trayThread.Invoke((MethodInvoker)delegate { menu.Items.Cast<ToolStripItem>().Last().PerformClick(); });
            Assert.True(trayEnded.WaitOne(30000));
            Assert.True(ran);
        }
    }
}
