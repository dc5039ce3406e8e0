using VELVIVEX.APM.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.UserJobs.Tests
{
    public class ProfileTests
    {
        [Fact]
        public void A_profile_saved_with_the_demo_settings_brings_them_back_after_the_runtime_restarts()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
            {
                Host.SetWaitTime(runtime, 7);
                IPM profiles = Services.ConnectToObject("ProfileManager") as IPM;
                profiles.SaveProfile(true, new Profile("Seven minutes", EventType.ProfilesMenu, ""), null, (POption)(-1));
                Host.SetWaitTime(runtime, 12);
            }
            Assert.Equal("720", Host.WaitTime());

            using (InProcessRuntime runtime = new InProcessRuntime("RT_DemoAspect", "CLI.Aspect.DemoAspect.Demo.Runtime"))
            {
                // what Load.exe asks of the profile manager
                (Services.ConnectToObject("ProfileManager") as IPM).ApplyProfile("Seven minutes");
                Assert.Equal("420", Host.WaitTime());
            }
        }
    }
}
