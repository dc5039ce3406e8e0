using Microsoft.Win32;
using VELVIVEX.APM.Foundation;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.UserJobs.Tests
{
    public class ProfileTests
    {
        private static void SetWaitTime(InProcessRuntime runtime, int minutes)
        {
            SDemoAspect demo = (SDemoAspect)runtime.Component.GetSCaste("Graphics").ICaste.GetSAdapter(0).IAdapter.GetSAspect(SDemoAspect.AspectName);
            demo.waitTimeFeature.Control.Requested = minutes;
            demo.IAspect.Put(demo);
            runtime.Component.Apply();
        }

        private static string WaitTime()
        {
            using (RegistryKey desktop = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop"))
            {
                return desktop.GetValue("ScreenSaveTimeOut") as string;
            }
        }

        [Fact]
        public void A_profile_saved_with_the_demo_settings_brings_them_back_after_the_runtime_restarts()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
            {
                SetWaitTime(runtime, 7);
                IPM profiles = Services.ConnectToObject("ProfileManager") as IPM;
                profiles.SaveProfile(true, new Profile("Seven minutes", EventType.ProfilesMenu, ""), null, (POption)(-1));
                SetWaitTime(runtime, 12);
            }
            Assert.Equal("720", WaitTime());

            using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
            {
                // what Load.exe asks of the profile manager
                (Services.ConnectToObject("ProfileManager") as IPM).ApplyProfile("Seven minutes");
                Assert.Equal("420", WaitTime());
            }
        }
    }
}
