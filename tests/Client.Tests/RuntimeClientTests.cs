/*
 * Runs client components against a Runtime in another process, reached through the RuntimeProcess
 * fixture the class shares across its tests. The profile tests follow one pattern:
 * SaveProfileThenChange saves PlatformFeature2 under a profile name and flips it, Load runs the
 * Load component with arguments, and the asserts check whether the saved value came back and
 * whether the newly logged text holds an exception.
 */
using System.Diagnostics;
using System.IO;
using VELVIVEX.APM.Foundation;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.Client.Tests
{
    /// <summary>
    /// Client components and Load against the Runtime in another process.
    /// </summary>
    [Collection("Runtime")]
    public class RuntimeClientTests : IClassFixture<RuntimeProcess>
    {
        private readonly RuntimeProcess runtime;

        public RuntimeClientTests(RuntimeProcess runtime)
        {
            this.runtime = runtime;
        }

        /// <summary>
        /// Saves the Runtime's present settings as the named profile, then changes PlatformFeature2.
        /// </summary>
        private void SaveProfileThenChange(string name, bool saved)
        {
            // For example, (Quiet, false) saves Quiet with the feature false and leaves the
            // Runtime at true, so a later true means no profile was applied.
            runtime.PlatformFeature2 = saved;
            IPM profileManager = Services.ConnectToObject("ProfileManager") as IPM;
            profileManager.SaveProfile(true, new Profile(name, EventType.ProfilesMenu, name), null, POption.Unknown);
            runtime.PlatformFeature2 = !saved;
            Assert.Equal(!saved, runtime.PlatformFeature2);
        }

        /// <summary>
        /// Runs the Load component in a shell, as "CLI.EXE Load &lt;arguments&gt;" does; returns what it logged.
        /// </summary>
        private static string Load(params string[] arguments)
        {
            string log = Services.LocalAppDataPath + "ACE.log";
            // Only the text this run adds is returned: the length before is where reading starts,
            // 0 when the log does not exist yet.
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            Shell shell = new VELVIVEX.CLI.EXE.Client();
            Assert.True(Host.Initialize(shell, "Load", Host.Component("Load", "", "CLI.Component.Load"), arguments));
            Assert.True(Host.Run(shell, "Load"));
            // FileShare.ReadWrite lets the file open while another handle still has it open for
            // writing.
            using (FileStream file = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                file.Seek(before, SeekOrigin.Begin);
                return new StreamReader(file).ReadToEnd();
            }
        }

        [Fact]
        public void A_window_component_reaches_the_Runtime_in_another_process()
        {
            WindowProbe probe = new WindowProbe(new string[0]);

            // Platform is among the Runtime's caste names, so the probe reached it.
            Assert.Contains("Platform", probe.IRuntime.GetSCasteNames());
            // Run returns false, and the steps show the UI made before detection and destroyed
            // after DerivedRun.
            Assert.False(probe.Run());
            Assert.Equal(new[] { "Create_UI", "DerivedDetection", "DerivedRun", "Destroy_UI" }, probe.Steps);
        }

        [Fact]
        public void The_Load_component_applies_the_saved_profile_its_arguments_name()
        {
            SaveProfileThenChange("Quiet", false);

            string logged = Load("ProfileName=Quiet");

            Assert.False(runtime.PlatformFeature2);
            Assert.DoesNotContain("Exception", logged);
        }

        [Fact]
        public void The_Load_component_changes_nothing_for_an_unknown_profile()
        {
            runtime.PlatformFeature2 = true;

            string logged = Load("ProfileName=Nobody");

            Assert.True(runtime.PlatformFeature2);
            Assert.DoesNotContain("Exception", logged);
        }

        [Theory]
        [InlineData("Profile=Quiet.amp", "Profile importing is not supporter.")]
        [InlineData("ProfileName", "")]
        [InlineData("ProfileName=", "")]
        public void Arguments_that_name_no_profile_apply_none(string argument, string logged)
        {
            SaveProfileThenChange("Quiet", false);

            // Contains with an empty string always passes, so the last two cases check only that
            // the feature stays true.
            Assert.Contains(logged, Load(argument));
            Assert.True(runtime.PlatformFeature2);
        }

        [Fact]
        public void Load_exe_applies_a_saved_profile_and_passes_over_an_unknown_one()
        {
            SaveProfileThenChange("Loud", true);

            // An unknown name still exits with 0, and the feature keeps the false that
            // SaveProfileThenChange left.
            Process unknown = RuntimeProcess.Start("Load.exe Nobody");
            unknown.WaitForExit();
            Assert.Equal(0, unknown.ExitCode);
            Assert.False(runtime.PlatformFeature2);

            // The quoted name is applied and brings back the saved true.
            Process load = RuntimeProcess.Start("Load.exe \"Loud\"");
            load.WaitForExit();
            Assert.Equal(0, load.ExitCode);
            Assert.True(runtime.PlatformFeature2);
        }
    }
}
