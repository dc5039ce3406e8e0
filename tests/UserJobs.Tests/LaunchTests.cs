using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using HotKeySource;
using Microsoft.Win32;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.UserJobs.Tests
{
    public class LaunchTests
    {
        [Fact]
        public void The_launch_hotkey_starts_the_component_that_the_settings_translate_CCC_to()
        {
            // the manifest as the project's install step registers it, for the program the hotkey starts
            using (Process register = Process.Start(new ProcessStartInfo("csharp", "manifest/register.csx")
                { WorkingDirectory = Path.GetFullPath(Path.Combine(Host.Bin, "..")), UseShellExecute = false }))
            {
                Assert.True(register.WaitForExit(60000));
            }
            using (RegistryKey launch = Registry.CurrentUser.CreateSubKey(@"Software\PRIRETIA\ACE\Runtime\LaunchKeys\HKLaunchDB"))
            {
                launch.SetValue("Modifier", "Ctrl+Alt");
                launch.SetValue("Key", "C");
                launch.SetValue("State", "True");
            }
            using (RegistryKey translation = Registry.CurrentUser.CreateSubKey(@"Software\PRIRETIA\ACE\MOM\Translation"))
            {
                // as the Wizard leaves it once it has run
                translation.SetValue("CCC", "Wizard,Dashboard");
            }

            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
                {
                    Assert.True(KeySource.Press(Keys.C | Keys.Control | Keys.Alt), "pressed");
                    Assert.True(Host.WaitFor(() => Services.ConnectToObject("Component.Wizard") != null), "started");
                    // asked again until it goes: a request before its window is made only marks it as leaving
                    Assert.True(Host.WaitFor(() =>
                    {
                        HComponent wizard = Services.ConnectToObject("Component.Wizard") as HComponent;
                        try { if (wizard != null) { wizard.PleaseExit(); } }
                        catch (System.Runtime.Remoting.RemotingException) { } // it went while asked
                        return wizard == null;
                    }));
                }
            }
            finally
            {
                // the other tests' runtimes keep the launch key unset
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\PRIRETIA\ACE\Runtime\LaunchKeys\HKLaunchDB");
            }
            using (RegistryKey components = Registry.CurrentUser.OpenSubKey(@"Software\PRIRETIA\ACE\MOM\Components"))
            {
                // what StartNow's link to the control centre looks for
                Assert.Contains("Dashboard", components.GetValueNames());
            }
        }
    }
}
