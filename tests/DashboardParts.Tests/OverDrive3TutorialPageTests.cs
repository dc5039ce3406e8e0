/*
 * Builds the OverDrive3 tutorial page by reflection on the tests' window thread, loads it and sets
 * its defaults, then checks that the machine's settings key holds a DOT Level of 0. The key is
 * deleted before and after, so the page starts with none and later tests do too.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace VELVIVEX.DashboardParts.Tests
{
    /// <summary>
    /// The OverDrive3 tutorial's page (internal to CLI.AIB.TutorialOverDrive3.Tutorial.Dashboard), which keeps its level
    /// under the machine's settings key.
    /// </summary>
    public class OverDrive3TutorialPageTests
    {
        private const string SettingsKey = @"Software\PRIRETIA\ACE\Settings";

        [Fact]
        public void The_defaults_store_the_level_off_where_no_settings_key_was_written()
        {
            const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
            // The second argument, false, lets the delete pass when the key is already absent.
            Registry.LocalMachine.DeleteSubKeyTree(SettingsKey, false);
            Assembly tutorial = Assembly.Load("CLI.AIB.TutorialOverDrive3.Tutorial.Dashboard");
            try
            {
                Host.OnUi(() =>
                {
                    // The argument true lets Activator use the holder's non-public constructor;
                    // the page's constructor takes the holder as its one argument.
                    object strings = Activator.CreateInstance(tutorial.GetType("VELVIVEX.CLI.AIB.TutorialOverDrive3.Tutorial.Dashboard.StringHolder"), true);
                    Type pageType = tutorial.GetType("VELVIVEX.CLI.AIB.TutorialOverDrive3.Tutorial.Dashboard.GUI_Adv");
                    using (UserControl page = (UserControl)Activator.CreateInstance(pageType, Inner, null, new[] { strings }, null))
                    {
                        // The load handler runs before SetDefaults, with the page itself as
                        // sender.
                        pageType.GetMethod("GUI_Adv_Load", Inner).Invoke(page, new object[] { page, EventArgs.Empty });

                        pageType.GetMethod("SetDefaults", Inner).Invoke(page, null);
                    }
                    return true;
                });

                Assert.Equal(0, Registry.LocalMachine.OpenSubKey(SettingsKey).GetValue("DOT Level"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(SettingsKey, false);
            }
        }
    }
}
