/*
 * Runs the Runtime component with a Graphics caste and its Radeon3D and FPS aspects inside the
 * test process, over the simulated device, and checks that settings requested through the aspects
 * reach the device's settings store and read back. InProcessRuntime writes a manifest and an empty
 * Logon profile into a temporary data folder, starts the shell through reflection on a thread of
 * its own, and waits until the Runtime holds its profile manager; Dispose asks it to exit and
 * destroys the published services. Each test first clears the device entries the tests write, then
 * requests values, puts them on the aspect, calls Apply and compares the device's entries. Many
 * tests open a second runtime to show that a fresh start reads the values back from the device.
 * All tests share the process environment, current directory, device store and published services,
 * so they run one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AEM.Plugin.HotKeys.Shared;
using HotKeySource;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.NEWAEM.Foundation;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.FPS.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.Radeon3D.Tests
{
    /// <summary>
    /// The Runtime with the Graphics caste and its 3D aspect (as manifest/Core.xml names them), in this
    /// process, run by the shell as CLI.EXE runs it, over the simulated adapter of this process.
    /// </summary>
    internal sealed class InProcessRuntime : IDisposable
    {
        /// <summary>
        /// The GUID makes the folder unique to this test process, and the static field is shared by
        /// every runtime the tests open.
        /// </summary>
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "Radeon3D.Tests." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each InProcessRuntime gets its own shell, initialized and run through the shell's
        /// internal methods.
        /// </summary>
        private readonly Shell shell = new VELVIVEX.CLI.EXE.Client();
        private readonly Thread thread;

        /// <summary>
        /// Runs once, before the first runtime is built. The Log property and the profile file
        /// written by the constructor assume the Runtime's data lies under DataHome, which is given
        /// as XDG_DATA_HOME.
        /// </summary>
        static InProcessRuntime()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            // The manifest's location entries give bare library names, so the current directory is
            // set to the test assembly's folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        internal InProcessRuntime()
        {
            // The Runtime saves its state at exit as the Logon profile and applies it at its next start, and without a
            // profile file it applies a snapshot of what it read, on its own thread while the test goes on. With an
            // empty Logon profile a start only reads what the card holds.
            Directory.CreateDirectory(Path.Combine(DataHome, "PRIRETIA", "ACE"));
            // Every construction overwrites this file, so the second runtime of a test sees only
            // what the simulated device holds, not the profile the first runtime saved at exit.
            File.WriteAllText(Path.Combine(DataHome, "PRIRETIA", "ACE", "Profiles.xml"),
                "<Profiles version=\"1.1\"><Profile name=\"Logon\" event=\"2\" description=\"Logon\" /></Profiles>");
            string file = Path.Combine(DataHome, "Runtime.xml");
            // One single-instance Runtime component with the RT_GraphicsCaste_2 caste, which
            // carries the RT_Radeon3D and RT_FPS aspects.
            File.WriteAllText(file, "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/><caste name=\"RT_GraphicsCaste_2\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.Graphics.Runtime\" ext=\"dll\"/><aspect name=\"RT_Radeon3D\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Aspect.Radeon3D.Graphics.Runtime\" ext=\"dll\"/></aspect><aspect name=\"RT_FPS\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Aspect.FPS.Graphics.Runtime\" ext=\"dll\"/></aspect></caste></component></ace>");
            XManifestation manifest = new XManifestation();
            // The test fails here if the manifest cannot be read, before the component entry is
            // looked up.
            Assert.True(manifest.Read(file));
            XComponent component = manifest.Components.Find("Runtime") as XComponent;
            // Initialize is not public, so it is invoked by reflection with the component's name,
            // its manifest entry and an empty list; it must report success before Run is started.
            Assert.True((bool)typeof(Shell).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(shell, new object[] { component.Name, component, new ArrayList() }));
            // Run keeps its thread until the component exits; Dispose waits on this thread.
            thread = new Thread(() => typeof(Shell).GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, new object[] { new string[0], "Runtime" }));
            thread.Start();
            // the profile manager is published before its logon profile's apply, which unbinds the aspects' hotkeys; the
            // Runtime holds it once it has applied it
            FieldInfo profileManager = typeof(VELVIVEX.CLI.Component.Runtime.Runtime).GetField("ProfileManager_", BindingFlags.Instance | BindingFlags.NonPublic);
            // Polls every 100 ms, up to 600 times (about 60 s), until the Runtime is published and
            // its ProfileManager_ field is set. The loop's outcome is not asserted.
            for (int i = 0; i < 600 && (Services.ConnectToObject("Runtime") == null || profileManager.GetValue(Services.ConnectToObject("Runtime")) == null); i++) { Thread.Sleep(100); }
        }

        internal IComponent Component
        {
            // Looked up on each access rather than cached, so it reflects what is published at
            // that moment.
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        /// <summary>The 3D state that the adapter publishes, or null when it has no such aspect.</summary>
        internal SRadeon3D Radeon3D
        {
            get { return Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(SRadeon3D.AspectName) as SRadeon3D; }
        }

        /// <summary>The frame-rate targets that the adapter publishes, or null when it has no such aspect.</summary>
        internal SFPS FPS
        {
            // Same path as Radeon3D, ending at the FPS aspect.
            get { return Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(SFPS.AspectName) as SFPS; }
        }

        internal static string Log
        {
            // Returns the ACE.log text, or an empty string when no log exists yet; the tests use
            // it as the failure message when an aspect is missing.
            get { string f = Path.Combine(DataHome, "PRIRETIA", "ACE", "ACE.log"); return File.Exists(f) ? File.ReadAllText(f) : ""; }
        }

        /// <summary>
        /// Requests exit from the published Component.Runtime, then waits up to 30 s for the Run
        /// thread to end. Services.Destroy then leaves the next runtime to start with nothing
        /// published.
        /// </summary>
        public void Dispose()
        {
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            Assert.True(thread.Join(30000));
            // as CLI.EXE ends
            Services.Destroy();
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so the constructor's clean-up runs before every
    /// test.
    /// </summary>
    public class Radeon3DRuntimeTests
    {
        private static string DriverSetting(string name)
        {
            // Reads a string entry of the simulated device under DriverSettings\UMD\, or null when
            // the entry is absent.
            return Device.Get<string>(Device.Settings, @"DriverSettings\UMD\" + name, null);
        }

        /// <summary>Each test starts from the card's own 3D settings: what an earlier test set is dropped.</summary>
        public Radeon3DRuntimeTests()
        {
            // The store is changed under Device.Sync, the device's lock.
            lock (Device.Sync)
            {
                // The keys are copied first so that entries can be removed inside the loop.
                foreach (string key in new List<string>(Device.Settings.Keys))
                {
                    // Drops the UMD driver entries, the application profiles and the adapter
                    // speed, which are the keys these tests write.
                    if (key.StartsWith(@"DriverSettings\UMD\") || key == "ApplicationProfiles" || key == "Speed")
                    {
                        Device.Settings.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// The order matters: Put stages the requested values on the aspect as a client change, and
        /// only then does Apply give them to the device.
        /// </summary>
        private static void Apply(InProcessRuntime runtime, SRadeon3D s)
        {
            s.IAspect.Put(s, false, PutType.Client);
            runtime.Component.Apply();
        }

        [Fact]
        public void The_optimal_quality_preset_reaches_the_driver_as_4x_anti_aliasing_and_16x_filtering_and_reads_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SRadeon3D s = runtime.Radeon3D;
                Assert.True(s != null, InProcessRuntime.Log);
                // Only the preset is requested; the driver values below show the preset also
                // carries anti-aliasing and filtering.
                s.Main.Control.Requested = COPBQO.OptQuality;
                s.IAspect.Put(s, false, PutType.Client);
                runtime.Component.Apply();
                Assert.Equal("5", DriverSetting("Main"));
                // Driver values as the test expects them: Main 5 for optimal quality, AntiAlias 2
                // for overridden, sample value 2 for 4x, and an anisotropic degree of 16.
                Assert.Equal("2", DriverSetting("AntiAlias"));
                Assert.Equal("2", DriverSetting("AntiAliasSamples"));
                Assert.Equal("16", DriverSetting("AnisoDegree"));
                // Fetched again so the Current values come from the card after Apply.
                s = runtime.Radeon3D;
                Assert.Equal(COPBQO.OptQuality, s.Main.Control.Current);
                Assert.Equal(OAO.On, s.AA.Control.Current);
                Assert.Equal(4, s.AA.Samples.Current);
            }
        }
    

        [Fact]
        public void A_frame_rate_target_on_mains_power_reaches_the_card_and_reads_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SFPS fps = runtime.FPS;
                Assert.True(fps != null, InProcessRuntime.Log);
                // The target only takes effect with its check box set, so both are requested
                // before the target of 45 frames.
                fps.GlobalACFPSSettings.CheckedStatus.Requested = true;
                fps.GlobalACFPSSettings.Want.Requested = 45;
                fps.IAspect.Put(fps, false, PutType.Client);
                runtime.Component.Apply();
                // The mains-power target is kept by the device under FPS.AC, with 0 when absent.
                Assert.Equal(45, Device.Get(Device.Settings, "FPS.AC", 0));
                fps = runtime.FPS;
                Assert.True(fps.GlobalACFPSSettings.CheckedStatus.Current);
                Assert.Equal(45, fps.GlobalACFPSSettings.Want.Current);
            }
        }

        [Fact]
        public void Anti_aliasing_overridden_at_8x_enhanced_with_a_wide_tent_filter_adaptive_and_morphological_reaches_the_driver_and_reads_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SRadeon3D s = runtime.Radeon3D;
                // The card's own default leaves anti-aliasing to the application, so the override
                // starts from App.
                Assert.Equal(OAO.App, s.AA.Control.Current);
                s.AA.Control.Requested = OAO.On;
                s.AA.Samples.Requested = 8;
                s.EQAA.Control.Requested = EQAA_CoverageSamples.Enhance;
                s.AAF.Filter.Requested = "Wide-tent";
                s.AAA.AAAControl.Requested = DE.Enable;
                s.MorphologicalFiltering.Control.Requested = DE.Enable;
                Apply(runtime, s);
                Assert.Equal("2", DriverSetting("AntiAlias"));
                // 8 samples enhanced (EQAA) is the driver's value 7 of its EQAA set "5(0:2) 6(0:4) 7(0:8)"
                Assert.Equal("7", DriverSetting("AntiAliasSamples"));
                Assert.Equal("1", DriverSetting("EQAA"));
                Assert.Equal("Wide-tent", DriverSetting("AAF"));
                Assert.Equal("1", DriverSetting("AAA"));
                Assert.Equal("1", DriverSetting("MorphologicalFiltering"));
            }
            // A second start reads every value back from the device, since its Logon profile is
            // empty.
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SRadeon3D s = runtime.Radeon3D;
                Assert.Equal(OAO.On, s.AA.Control.Current);
                Assert.Equal(8, s.AA.Samples.Current);
                Assert.Equal(EQAA_CoverageSamples.Enhance, s.EQAA.Control.Current);
                Assert.Equal("Wide-tent", s.AAF.Filter.Current);
                Assert.Equal(DE.Enable, s.AAA.AAAControl.Current);
                Assert.Equal(DE.Enable, s.MorphologicalFiltering.Control.Current);
            }
        }

        [Fact]
        public void A_new_enhanced_sample_count_with_enhanced_anti_aliasing_already_applied_reaches_the_driver_as_its_enhanced_value()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SRadeon3D s = runtime.Radeon3D;
                s.AA.Control.Requested = OAO.On;
                s.AA.Samples.Requested = 8;
                s.EQAA.Control.Requested = EQAA_CoverageSamples.Enhance;
                Apply(runtime, s);
                // Fetched again so the next request starts from the applied state, with EQAA
                // already Enhance.
                s = runtime.Radeon3D;
                // Only the sample count changes; EQAA stays Enhance from the earlier Apply.
                s.AA.Samples.Requested = 4;
                Apply(runtime, s);
                // 4 samples enhanced is the driver's value 6 of its EQAA set "5(0:2) 6(0:4) 7(0:8)", not the plain 4x value 2
                Assert.Equal("6", DriverSetting("AntiAliasSamples"));
            }
        }

        [Fact]
        public void Texture_filtering_mipmap_detail_and_tessellation_reach_the_driver_and_read_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SRadeon3D s = runtime.Radeon3D;
                s.AF.Control.Requested = APQ.Quality;
                s.AF.Samples.Requested = 8;
                s.TextureFilteringQuality.Control.Requested = TFQ_HQP.Performance;
                s.TL.Control.Requested = HQPH.Performance;
                s.SurfaceFormatReplacements.Control.Requested = DE.Disable;
                s.TessellationPerformance.Samples.Requested = 16;
                Apply(runtime, s);
                Assert.Equal("2", DriverSetting("AnisoType"));
                Assert.Equal("8", DriverSetting("AnisoDegree"));
                Assert.Equal("2", DriverSetting("TextureFilteringQuality"));
                Assert.Equal("2", DriverSetting("TextureLod"));
                Assert.Equal("0", DriverSetting("SurfaceFormatReplacements"));
                // With 16 samples requested for tessellation, the driver's option entry reads 0
                // and its level entry reads 16.
                Assert.Equal("0", DriverSetting("Tessellation_OPTION"));
                Assert.Equal("16", DriverSetting("Tessellation"));
            }
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SRadeon3D s = runtime.Radeon3D;
                Assert.Equal(APQ.Quality, s.AF.Control.Current);
                Assert.Equal(8, s.AF.Samples.Current);
                Assert.Equal(TFQ_HQP.Performance, s.TextureFilteringQuality.Control.Current);
                Assert.Equal(HQPH.Performance, s.TL.Control.Current);
                Assert.Equal(DE.Disable, s.SurfaceFormatReplacements.Control.Current);
                Assert.Equal(16, s.TessellationPerformance.Samples.Current);
            }
        }

        [Fact]
        public void OpenGL_vertical_sync_and_triple_buffering_reach_the_driver_and_read_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SRadeon3D s = runtime.Radeon3D;
                // The OpenGL settings are only exercised when the aspect reports OpenGL support;
                // triple buffering starts enabled on the card.
                Assert.True(s.isOGLSpecificSupported);
                Assert.Equal(DE.Enable, s.TB_OGL.Control.Current);
                s.VS_OGL.Control.Requested = OPQO.On;
                s.TB_OGL.Control.Requested = DE.Disable;
                Apply(runtime, s);
                // Vertical sync On reaches the driver as VSyncControl 3.
                Assert.Equal("3", DriverSetting("VSyncControl"));
                Assert.Equal("0", DriverSetting("EnableTripleBuffering"));
            }
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SRadeon3D s = runtime.Radeon3D;
                Assert.Equal(OPQO.On, s.VS_OGL.Control.Current);
                Assert.Equal(DE.Disable, s.TB_OGL.Control.Current);
            }
        }

        [Fact]
        public void An_application_profile_is_created_kept_by_the_card_used_as_current_and_deleted()
        {
            const string game = @"C:\Games\Quake\quake3.exe";
            // Nested by setting name, then by GPU key 0xFFFF, then the driver value.
            Dictionary<string, Dictionary<string, string>> table = new Dictionary<string, Dictionary<string, string>>
            {
                { "AntiAlias", new Dictionary<string, string> { { "0xFFFF", "2" } } },
                { "AntiAliasSamples", new Dictionary<string, string> { { "0xFFFF", "2" } } },
                { "MultiVPU", new Dictionary<string, string> { { "0xFFFF", "0" } } },
                { "TextureFilteringQuality", new Dictionary<string, string> { { "0xFFFF", "0" } } },
            };
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                // The aspect's application-profile calls are reached through its
                // IRadeon3DApplicationProfilesAspect interface.
                IRadeon3DApplicationProfilesAspect profiles = runtime.Radeon3D.IAspect as IRadeon3DApplicationProfilesAspect;
                // The list is filled only after Init3DApplicationProfiles, so every runtime in
                // this test calls it before reading the list.
                profiles.Init3DApplicationProfiles();
                // Empty because the test class constructor removed the ApplicationProfiles entry.
                Assert.Empty(((SRadeon3D)profiles.Get()).Application3DList.AppList.Current.Application3DProfiles);
                profiles.Create3DApplicationProfileFromTable(game, table);
            }
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                // a new start finds the profile where the card keeps it
                IRadeon3DApplicationProfilesAspect profiles = runtime.Radeon3D.IAspect as IRadeon3DApplicationProfilesAspect;
                profiles.Init3DApplicationProfiles();
                // Single fails unless exactly one profile was kept.
                Application3D app = ((SRadeon3D)profiles.Get()).Application3DList.AppList.Current.Application3DProfiles.Single();
                Assert.Equal("quake3.exe", app.FileName);
                // The read-back table nests the other way round from the one created: GPU key
                // first, then setting name.
                Assert.Equal("2", app.GetProfileDataTableByGPU()["0xFFFF"]["AntiAlias"]);

                // used as current (the pages name an application by its profile's path): its settings are requested,
                // and Apply gives them to the card
                string profilePath = app.Path + @"\" + app.FileName;
                // Loading the profile requests its settings on the aspect; they reach the device
                // only with the Apply that follows.
                profiles.Load3DApplicationProfile(profilePath);
                Apply(runtime, (SRadeon3D)profiles.Get());
                Assert.Equal("2", DriverSetting("AntiAlias"));
                Assert.Equal("2", DriverSetting("AntiAliasSamples"));
                Assert.Equal("0", DriverSetting("TextureFilteringQuality"));
                // A TextureFilteringQuality driver value of 0 reads back as HiQuality.
                Assert.Equal(TFQ_HQP.HiQuality, ((SRadeon3D)profiles.Get()).TextureFilteringQuality.Control.Current);

                // Deleting must empty the list at once and also on the card, as the third start
                // confirms.
                profiles.Delete3DApplicationProfile(profilePath);
                Assert.Empty(((SRadeon3D)profiles.Get()).Application3DList.AppList.Current.Application3DProfiles);
            }
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                IRadeon3DApplicationProfilesAspect profiles = runtime.Radeon3D.IAspect as IRadeon3DApplicationProfilesAspect;
                profiles.Init3DApplicationProfiles();
                Assert.Empty(((SRadeon3D)profiles.Get()).Application3DList.AppList.Current.Application3DProfiles);
            }
        }

        [Fact]
        public void H3D_sets_the_adapter_speed_and_reads_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SRadeon3D s = runtime.Radeon3D;
                Assert.Equal(DE.Disable, s.H3D.Control.Current);
                s.H3D.Control.Requested = DE.Enable;
                Apply(runtime, s);
                // Enabling H3D writes an adapter Speed of 1 on the device, with 0 when absent.
                Assert.Equal(1, Device.Get(Device.Settings, "Speed", 0));
            }
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                // A new start reads H3D back from the speed that the card holds.
                Assert.Equal(DE.Enable, runtime.Radeon3D.H3D.Control.Current);
            }
        }

        [Fact]
        public void The_restore_hotkeys_set_the_optimal_performance_balanced_and_optimal_quality_presets()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
                // Keeps only the Radeon3D aspect's actions, from which each hotkey's action is
                // picked by its display name.
                AspectActionDescriptor[] actions = events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>()
                    .Where(a => a.AspectName == SRadeon3D.AspectName).ToArray();
                string[] names = { "Restore optimal performance setting", "Restore balanced setting", "Restore optimal quality setting" };
                // The three arrays line up with names and keys: Ctrl+Alt+F5 gives driver Main 1
                // and optimal performance, F6 gives 3 and balanced, and F7 gives 5 and optimal
                // quality.
                string[] driverValues = { "1", "3", "5" };
                COPBQO[] presets = { COPBQO.OptPerformance, COPBQO.Balanced, COPBQO.OptQuality };
                Keys[] keys = { Keys.F5, Keys.F6, Keys.F7 };
                for (int i = 0; i < names.Length; i++)
                {
                    HotKeyEventDescriptor key = new HotKeyEventDescriptor(keys[i], HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
                    // The key must fire its event before an action is bound to it.
                    events.StartFiringEvent(key, VisibilityLevel.Basic);
                    // Single fails unless exactly one action carries the display name.
                    events.Bind(actions.Single(a => a.DisplayName == names[i]), key);
                }
                for (int i = 0; i < names.Length; i++)
                {
                    // The press is simulated, and the bound action runs away from the test thread,
                    // so the driver value is polled.
                    Assert.True(KeySource.Press(keys[i] | Keys.Control | Keys.Alt));
                    // On timeout, the message names the preset and the Main value found.
                    Assert.True(WaitFor(() => DriverSetting("Main") == driverValues[i]), names[i] + ": " + DriverSetting("Main"));
                    Assert.Equal(presets[i], runtime.Radeon3D.Main.Control.Current);
                }
            }
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Tries up to 100 times at 50 ms intervals, about 5 seconds, returning as soon as the
            // condition holds.
            for (int i = 0; i < 100; i++)
            {
                if (condition()) { return true; }
                Thread.Sleep(50);
            }
            return false;
        }
    }
}
