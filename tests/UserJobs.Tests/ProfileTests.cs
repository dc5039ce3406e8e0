using Microsoft.Win32;
using VELVIVEX.APM.Foundation;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.UserJobs.Tests
{
    /// <summary>
    /// The Demo aspect's screen saver wait time, as the tests set it through the Runtime and read it back.
    /// </summary>
    internal static class ScreenSaver
    {
        /// <summary>
        /// Applies the Demo aspect's screen saver wait time through the Runtime.
        /// </summary>
        internal static void SetWaitTime(InProcessRuntime runtime, int minutes)
        {
            SDemoAspect demo = (SDemoAspect)runtime.Component.GetSCaste("Graphics").ICaste.GetSAdapter(0).IAdapter.GetSAspect(SDemoAspect.AspectName);
            demo.waitTimeFeature.Control.Requested = minutes;
            demo.IAspect.Put(demo);
            runtime.Component.Apply();
        }

        /// <summary>
        /// The screen saver wait time in seconds as the registry holds it.
        /// </summary>
        internal static string WaitTime()
        {
            using (RegistryKey desktop = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop"))
            {
                return desktop.GetValue("ScreenSaveTimeOut") as string;
            }
        }
    }

    public class ProfileTests
    {
        [Fact]
        public void A_profile_saved_with_the_demo_settings_brings_them_back_after_the_runtime_restarts()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
            {
                ScreenSaver.SetWaitTime(runtime, 7);
                IPM profiles = Services.ConnectToObject("ProfileManager") as IPM;
                profiles.SaveProfile(true, new Profile("Seven minutes", EventType.ProfilesMenu, ""), null, (POption)(-1));
                ScreenSaver.SetWaitTime(runtime, 12);
            }
            Assert.Equal("720", ScreenSaver.WaitTime());

            using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
            {
                // what Load.exe asks of the profile manager
                (Services.ConnectToObject("ProfileManager") as IPM).ApplyProfile("Seven minutes");
                Assert.Equal("420", ScreenSaver.WaitTime());
            }
        }
    }
}
