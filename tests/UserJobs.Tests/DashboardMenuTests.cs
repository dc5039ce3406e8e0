/*
 * Drives the Dashboard's preference windows inside an InProcessRuntime loaded with the Demo aspect
 * or with this assembly's hotkey probe. The tests open the Profiles and Hotkeys menu windows and
 * save a profile bound to a hotkey. They also check the hotkey window's validation of keys and its
 * assigning, disabling and clearing of an action's key. Keys go in through KeySource.Press, whose
 * result the tests treat as whether a hotkey took the key. Effects show in ScreenSaver.WaitTime or
 * in RT_HotKeyProbe.Ran. Windows run on STA threads and are closed through Invoke on their own
 * thread.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HotKeySource;
using AEM.Plugin.HotKeys.Shared;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.APM.Foundation;
using VELVIVEX.CLI.Component.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.HotKeyManager;
using VELVIVEX.CLI.Component.Dashboard.ProfileManager;
using Xunit;

namespace VELVIVEX.UserJobs.Tests
{
    public class DashboardMenuTests
    {
        [Fact]
        public void The_Dashboards_profiles_and_hotkeys_menus_open_the_profile_and_hotkey_manager_windows()
        {
            // Disposing the runtime at the end of the using block takes its services and hotkeys
            // down with it.
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
            {
                // the dashboard's window model, which hears what the entries of its Profiles menu (Profiles Manager, Load
                // profiles; Event Manager) and Hotkeys menu (Hotkey manager) tell the preferences service when clicked
                EventBrokerManager brokers = new EventBrokerManager();
                try
                {
                    // The next line finds IPreferencesMenuEvents in the ServiceLocator only after
                    // this controller has been built over a throwaway Form. The instance itself is
                    // not kept.
                    new DBDashboardDialogController(new Form());
                    IPreferencesMenuEvents menus = ServiceLocator.Instance.GetService<IPreferencesMenuEvents>();
                    // Each entry pairs a menu action with the type name of the window it must
                    // open.
                    var entries = new[] { Tuple.Create<ThreadStart, string>(() => menus.LaunchProfiles(new DBMenuItem()), "DB_ProfileManager"),
                        Tuple.Create<ThreadStart, string>(() => menus.LaunchHotkeys(new DBMenuItem()), "DB_HotKeyManager") };
                    foreach (var entry in entries)
                    {
                        // a window of its own, shown modal on the thread of the click
                        Thread click = new Thread(entry.Item1);
                        // Windows Forms windows need a single-threaded apartment thread.
                        click.SetApartmentState(ApartmentState.STA);
                        click.Start();
                        Form window = null;
                        // WaitFor polls until a form of the expected type appears among the
                        // process's open forms. The type name is the failure message.
                        Assert.True(Host.WaitFor(() => (window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == entry.Item2)) != null),
                            entry.Item2);
                        // The form must be closed on its own thread, hence Invoke. Closing it ends
                        // the modal loop, so the click thread can return.
                        window.Invoke((MethodInvoker)window.Close);
                        // Ten seconds for the click thread to finish after its window closes.
                        Assert.True(click.Join(10000));
                    }
                }
                finally
                {
                    // The brokers are destroyed even when an assert fails.
                    brokers.Destroy();
                }
            }
        }

        [Fact]
        public void The_profile_window_saves_the_chosen_aspects_with_a_hotkey_that_applies_them_again()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
            using (DB_ProfileManager window = new DB_ProfileManager())
            {
                // Sets the wait time to 7 before saving, so the profile captures 7.
                ScreenSaver.SetWaitTime(runtime, 7);
                // Of the supported aspects, exactly one must be the Demo aspect.
                PAspect[] demo = window.supportedAspects.Where(a => a.Name == "DemoAspect").ToArray();
                Assert.Single(demo);
                // A profile with an empty name is refused.
                Assert.False(window.Save("", demo, Keys.F6, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt));
                Assert.True(window.Save("Seven by key", demo, Keys.F6, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt));
                // A profile saved with a key carries the Hotkey bit in its EventType.
                Assert.Contains(window.GetListOfProfiles(), p => p.Name == "Seven by key" && 0 != (p.EventType & EventType.Hotkey));

                // Moving the wait time to 12 makes applying the profile visible.
                ScreenSaver.SetWaitTime(runtime, 12);
                Assert.True(KeySource.Press(Keys.F6 | Keys.Control | Keys.Alt));
                // "420" is what WaitTime reports once the saved setting of 7 is back in place, so
                // the key applied the profile.
                Assert.True(Host.WaitFor(() => "420" == ScreenSaver.WaitTime()));
            }
        }

        [Fact]
        public void The_hotkey_window_refuses_the_keys_its_checks_name_and_assigns_enables_and_clears_the_key_of_an_aspect_action()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_HotKeyProbe", "UserJobs.Tests"))
            using (DB_HotKeyManager window = new DB_HotKeyManager())
            {
                var strings = window.Strings;
                HotKeyModifiers none = HotKeyModifiers.None, ctrl = HotKeyModifiers.Ctrl, ctrlAlt = HotKeyModifiers.Ctrl | HotKeyModifiers.Alt;
                // A null result means the key is accepted. No key, Ctrl+C, Shift+Space, and bare
                // digits, punctuation, symbols and letters are each refused with their own
                // message. Ctrl+Alt+C and a bare F8 pass.
                Assert.Equal(strings.lblstrNoHotKeyError.Text, window.Check(Keys.None, ctrlAlt));
                Assert.Contains(strings.lblstrCopy.Text, window.Check(Keys.C, ctrl));
                Assert.Null(window.Check(Keys.C, ctrlAlt));
                Assert.Equal(strings.lblstrHotKeyWhtSpcError.Text, window.Check(Keys.Space, HotKeyModifiers.Shift));
                Assert.Equal(strings.lblstrHotKeyNumberError.Text, window.Check(Keys.D5, none));
                Assert.Equal(strings.lblstrHotKeyPuncError.Text, window.Check(Keys.OemPeriod, none));
                Assert.Equal(strings.lblstrHotKeySymbolError.Text, window.Check(Keys.OemMinus, none));
                Assert.Equal(strings.lblstrHotKeyInvalidError.Text, window.Check(Keys.Q, none));
                Assert.Null(window.Check(Keys.F8, none));

                // the probe's action, under its adapter; the launch keys are among the general actions
                Assert.Contains(window.lvHotkeys.Items.Cast<ListViewItem>(), row => ((ActionDescriptor)row.Tag).Name == "HKLaunchDB");
                ListViewItem probe = null;
                // The search starts from adapter entry 1 and stops at the first adapter whose list
                // shows the probe's action.
                for (int adapter = 1; null == probe && adapter < window.cbAdapters.Items.Count; adapter++)
                {
                    window.cbAdapters.SelectedIndex = adapter;
                    probe = window.lvHotkeys.Items.Cast<ListViewItem>().FirstOrDefault(row => ((ActionDescriptor)row.Tag).DisplayName == "Probe");
                }
                ActionDescriptor action = (ActionDescriptor)probe.Tag;
                // Lets the probe's filter pass, so the action runs.
                RT_HotKeyProbe.Applies = true;

                // Assigns Ctrl+Alt+F8. The press must be taken and must signal Ran within five
                // seconds.
                Assert.True(window.Assign(action, Keys.F8, ctrlAlt));
                Assert.True(KeySource.Press(Keys.F8 | Keys.Control | Keys.Alt));
                Assert.True(RT_HotKeyProbe.Ran.WaitOne(5000));

                // Unchecking the row disables the action. The key is still taken, but the action
                // must not run within 500 ms.
                window.lvHotkeys.Items.Cast<ListViewItem>().Single(row => ((ActionDescriptor)row.Tag).Name == action.Name).Checked = false;
                Assert.True(KeySource.Press(Keys.F8 | Keys.Control | Keys.Alt));
                Assert.False(RT_HotKeyProbe.Ran.WaitOne(500));

                // Clear removes the binding, so the same press is no longer taken at all.
                window.Clear(action);
                Assert.False(KeySource.Press(Keys.F8 | Keys.Control | Keys.Alt));
            }
        }

        [Fact]
        public void A_profiles_key_changed_in_the_hotkey_window_applies_the_profile()
        {
            HotKeyModifiers ctrlAlt = HotKeyModifiers.Ctrl | HotKeyModifiers.Alt;
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
            using (DB_ProfileManager profiles = new DB_ProfileManager())
            {
                ScreenSaver.SetWaitTime(runtime, 7);
                // The profile is saved on Ctrl+Alt+F9 while the wait time is 7.
                Assert.True(profiles.Save("Seven by another key", profiles.supportedAspects.Where(a => a.Name == "DemoAspect").ToArray(), Keys.F9, ctrlAlt));
                using (DB_HotKeyManager hotKeys = new DB_HotKeyManager())
                {
                    // A profile shows in the hotkey window under its own name.
                    ActionDescriptor profile = hotKeys.lvHotkeys.Items.Cast<ListViewItem>().Select(row => (ActionDescriptor)row.Tag).Single(a => a.Name == "Seven by another key");
                    // The key is moved to Ctrl+Alt+F10, and the hotkey window is disposed before
                    // the key is pressed. This shows the change outlasts the window.
                    Assert.True(hotKeys.Assign(profile, Keys.F10, ctrlAlt));
                }

                ScreenSaver.SetWaitTime(runtime, 12);
                Assert.True(KeySource.Press(Keys.F10 | Keys.Control | Keys.Alt));
                Assert.True(Host.WaitFor(() => "420" == ScreenSaver.WaitTime()));
                // Deletes the profile so that its key does not carry into other tests.
                profiles.refProfileManager.DeleteProfile("Seven by another key");
            }
        }
    }
}
