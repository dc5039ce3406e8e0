/*
 * Starts the Runtime as a separate process and checks it from this test process through the
 * objects it publishes. RuntimeProcess first registers the manifest by running register.csx from
 * the folder above Host.Bin. It then starts the command that MOMStartInfo builds for Start Runtime
 * and waits for the ProfileManager object file. RuntimeProcessTests shares one such process across
 * its tests through the class fixture, while RuntimeExitTests starts and stops its own. Stop asks
 * the component to exit and waits; Dispose kills the process only when that does not end it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using VELVIVEX.APM.Foundation;
using VELVIVEX.CLI.Caste.Platform.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.Runtime.Tests
{
    /// <summary>
    /// The Runtime started as a user starts it (CLI.EXE Runtime, once the manifest is registered with the
    /// project's own step), in a process of its own.
    /// </summary>
    public sealed class RuntimeProcess : IDisposable
    {
        internal readonly Process Process;

        public RuntimeProcess()
        {
            ProcessStartInfo register = new ProcessStartInfo("csharp", "manifest/register.csx");
            register.WorkingDirectory = Path.GetFullPath(Path.Combine(Host.Bin, ".."));
            register.UseShellExecute = false;
            // The registration step runs to its end before the Runtime is started.
            using (Process run = Process.Start(register))
            {
                run.WaitForExit();
            }
            // the command CallMOM runs for "Start Runtime"
            Process = Process.Start(Communications.MOMStartInfo(new[] { "Start", "Runtime" }));
            // The ProfileManager object file is taken as the sign that the Runtime is up; the exit
            // test shows it is among the files removed when the Runtime ends.
            Host.WaitFor(() => File.Exists(Host.ObjectFile("ProfileManager")));
        }

        internal IComponent Runtime
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        internal SPlatformAdapter Adapter
        {
            get { return (SPlatformAdapter)Runtime.GetSCaste("Platform").ICaste.GetSAdapter(0); }
        }

        /// <summary>
        /// Asks the Runtime to exit, as a client can; true when its process ended in time.
        /// </summary>
        internal bool Stop()
        {
            HComponent component = Services.ConnectToObject("Component.Runtime") as HComponent;
            // Null when the Runtime never published itself or has already gone; the method then
            // only waits for the process, up to 30 seconds.
            if (component != null)
            {
                component.PleaseExit();
            }
            return Process.WaitForExit(30000);
        }

        public void Dispose()
        {
            // Stop is tried first; Kill runs only when the process is still alive after Stop's
            // 30-second wait.
            if (!Process.HasExited && !Stop())
            {
                Process.Kill();
            }
        }
    }

    /// <summary>
    /// IClassFixture builds one RuntimeProcess for all tests of this class and disposes it after
    /// them, so these tests share one process and its state.
    /// </summary>
    public class RuntimeProcessTests : IClassFixture<RuntimeProcess>
    {
        private readonly RuntimeProcess runtime;

        public RuntimeProcessTests(RuntimeProcess runtime)
        {
            this.runtime = runtime;
        }

        [Fact]
        public void The_runtime_cli_exe_starts_loads_its_castes_and_answers_a_client_in_another_process()
        {
            IComponent component = runtime.Runtime;

            Assert.NotNull(component);
            Assert.Contains("Platform", component.GetSCasteNames());
            Assert.Equal("Platform", runtime.Adapter.InstanceName);
            Assert.NotNull(Services.ConnectToObject("HotKeyManager"));
            Assert.NotNull(Services.ConnectToObject("ProfileManager") as IPM);
            Assert.False(runtime.Process.HasExited);
        }

        [Fact]
        public void A_profile_saved_through_the_profile_manager_is_written_to_Profiles_xml_and_applied_again()
        {
            IPM profiles = Services.ConnectToObject("ProfileManager") as IPM;
            SPlatformAdapter adapter = runtime.Adapter;
            // PlatformFeature2 is requested on, the profile Evening is saved, and Profiles.xml
            // must hold True for that feature under the Platform caste and adapter.
            adapter.PlatformFeature2.Control.Requested = true;
            adapter.IAdapter.Put(adapter);

            profiles.SaveProfile(true, new Profile("Evening", EventType.Hotkey, "test"), null, POption.Unknown);
            XmlDocument saved = new XmlDocument();
            saved.Load(Services.LocalAppDataPath + "Profiles.xml");
            Assert.Equal("True", saved.SelectSingleNode("/Profiles/Profile[@name='Evening']/Caste[@name='Platform']" +
                "/Adapter[@name='Platform.PlatformAdapterUDID']/Aspect/Feature[@name='PlatformFeature2']/Property/@value").Value);

            adapter = runtime.Adapter;
            // Turning the feature off before applying Evening makes the apply visible: afterwards
            // the requested value is true again.
            adapter.PlatformFeature2.Control.Requested = false;
            adapter.IAdapter.Put(adapter);
            Assert.False(runtime.Adapter.PlatformFeature2.Control.Requested);

            (Services.ConnectToObject("ProfileManager") as IProfileManager).ApplyNamedProfile("Evening");
            Assert.True(runtime.Adapter.PlatformFeature2.Control.Requested);
            Assert.Contains(profiles.GetProfileList(EventType.All), profile => profile.Name == "Evening");
        }
    }

    public class RuntimeExitTests
    {
        [Fact]
        public void Asked_to_exit_the_runtime_withdraws_what_it_published_and_its_process_ends()
        {
            using (RuntimeProcess runtime = new RuntimeProcess())
            {
                Assert.True(File.Exists(Host.ObjectFile("Runtime")));

                Assert.True(runtime.Stop());

                // A clean exit gives code 0, and none of the four object files may remain.
                Assert.Equal(0, runtime.Process.ExitCode);
                foreach (string name in new[] { "Runtime", "AEM", "HotKeyManager", "ProfileManager" })
                {
                    Assert.False(File.Exists(Host.ObjectFile(name)), name);
                }
            }
        }

        [Fact]
        public void A_runtime_starts_in_a_process_that_still_holds_the_castes_of_a_runtime_that_has_exited()
        {
            // The caste taken from the exited process is held until after the in-process runtime
            // has started and been disposed; GC.KeepAlive stops the reference from being collected
            // earlier.
            SCaste caste;
            using (RuntimeProcess runtime = new RuntimeProcess())
            {
                caste = runtime.Runtime.GetSCaste("Platform");
                Assert.True(runtime.Stop());
            }
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PlatformCaste"))
            {
                Assert.Equal(new[] { "Platform" }, runtime.Component.GetSCasteNames());
            }
            GC.KeepAlive(caste);
        }
    }
}
