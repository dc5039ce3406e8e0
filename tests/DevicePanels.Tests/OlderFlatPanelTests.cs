/*
 * Tests the older flat panel aspect and its pages with the simulated device switched to an older
 * driver, each test starting its own in-process Runtime. The constructor clears the panel's
 * settings, deletes the saved profiles file and turns the older-panel mode on; Dispose turns it
 * off again. A test either clicks controls on a page built for the aspect or changes the aspect
 * directly. It then applies the Runtime and reads the panel's settings and the aspect's Current
 * values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DevicePanels.Tests
{
    /// <summary>
    /// The older flat panel aspect (DeviceDFP2), which an older driver offers for the flat panel, and its pages, through
    /// the Runtime in this process.
    /// </summary>
    public class OlderFlatPanelTests : IDisposable
    {
        /// <summary>
        /// Display 0 of the simulated device, the flat panel all tests here use.
        /// </summary>
        private static readonly Display Panel = Device.FindDisplay(0);

        public OlderFlatPanelTests()
        {
            // The panel's settings are shared with the simulated device, so they are cleared under
            // its lock.
            lock (Device.Sync)
            {
                Panel.Settings.Clear();
            }
            // File.Delete does not throw when the file is absent, so the first test runs as well
            // as later ones.
            System.IO.File.Delete(System.IO.Path.Combine(Host.DataHome, "PRIRETIA", "ACE", "Profiles.xml"));
            // xUnit makes a new instance for every test, so this constructor and Dispose wrap each
            // test.
            Device.OlderFlatPanel = true;
        }

        public void Dispose()
        {
            Device.OlderFlatPanel = false;
        }

        /// <summary>
        /// Each test disposes its own Runtime through using, so none shares state with another.
        /// </summary>
        private static InProcessRuntime Start()
        {
            return new InProcessRuntime("RT_DeviceDFP2", "CLI.Aspect.DeviceDFP2.Graphics.Runtime");
        }

        private static SDeviceDFP2 Aspect(InProcessRuntime runtime)
        {
            // The cast with as gives null if the aspect found is not an SDeviceDFP2.
            return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect("DeviceDFP2.0") as SDeviceDFP2;
        }

        private static Control ShowPage(InProcessRuntime runtime, string form)
        {
            // The page type and its control-args type are named in the DFP2 Dashboard assembly and
            // built over the current aspect.
            return PanelTests.ShowPage(runtime, "CLI.Aspect.DeviceDFP2.Graphics.Dashboard", "VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard." + form,
                "VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard.DB_DeviceDFP2ControlArgs", Aspect(runtime));
        }

        [Fact]
        public void The_older_flat_panel_attributes_page_centres_the_image_reduces_the_DVI_frequency_and_shows_the_panel_information()
        {
            using (InProcessRuntime runtime = Start())
            {
                Control page = ShowPage(runtime, "DeviceDFPAttributes");
                Assert.True(((RadioButton)page.Controls.Find("rbFullPanelSize", true)[0]).Checked);
                // The maximum resolution label shows the simulated panel's largest mode.
                Assert.Equal("1680x1050", page.Controls.Find("labelMaxResolution", true)[0].Text);
                PanelTests.Click(page, "rbUseCenterTiming");
                PanelTests.Click(page, "cbReduceDVI");
                runtime.Component.Apply();

                // Expansion starts at 1, so reading 0 shows the call wrote the panel's value.
                int supported = 0, expansion = 1, defaultValue = 0;
                VELVIVEX.ADL.ADL.ADL_Display_ImageExpansion_Get(0, 0, ref supported, ref expansion, ref defaultValue);
                Assert.Equal(0, expansion);
                Assert.True(Device.Get(Panel.Settings, "DEM.DVIReduceBlanking", false));
                SDeviceDFP2 dfp = Aspect(runtime);
                // Centred timing is read back as native scaling.
                Assert.Equal(IMAGESCALE.NATIVE_SCALING, dfp.DFPImageScaleControls.Control.Current.CurrentImageScale);
                Assert.True(dfp.ReduceDVISettingControls.Control.Current);
            }
        }

        [Fact]
        public void The_older_flat_panel_HDTV_support_page_forces_an_HDTV_mode_on_the_panel()
        {
            // the warning the page shows before it forces a mode, dismissed for good earlier
            Settings.WriteDismissable(new[] { SDeviceDFP2.AspectName }, "DeviceDFP2HDTVFormatsWarning", true);
            // The finally clears the dismissed warning even if the test fails, so other tests see
            // it again.
            try
            {
            using (InProcessRuntime runtime = Start())
            {
                Control page = ShowPage(runtime, "DeviceDFPTroubleShoot");
                CheckedListBox modes = (CheckedListBox)page.Controls.Find("checkedListBox_HDTVModes", true)[0];
                // First throws if no listed mode contains "720p60"; its index is then the one to
                // check.
                int mode720p60 = modes.Items.IndexOf(modes.Items.Cast<object>().First(m => m.ToString().Contains("720p60")));
                modes.SetItemChecked(mode720p60, true);
                runtime.Component.Apply();

                // false is the default when the key was never written.
                Assert.True(Device.Get(Panel.Settings, "DEM.ForceHDTV.720p60", false));
                Assert.True(Aspect(runtime).TroubleShootControls.Control.Current.Force720p60TroubleShoot);
            }
            }
            finally { Settings.WriteDismissable(new[] { SDeviceDFP2.AspectName }, "DeviceDFP2HDTVFormatsWarning", false); }
        }

        [Fact]
        public void The_older_flat_panel_colour_correction_reaches_the_panel()
        {
            using (InProcessRuntime runtime = Start())
            {
                SDeviceDFP2 dfp = Aspect(runtime);
                // 140 is set straight on the aspect, as a page would request it, then put and
                // applied.
                dfp.ColourCorrection.SaturationControl.Requested = 140;
                dfp.IAspect.Put(dfp);
                runtime.Component.Apply();
                Assert.Equal(140, Device.Get(Panel.Settings, "DEM.Colour", new DeviceCommon2InfoStruct()).Saturation.CurrentValue);
                Assert.Equal(140, Aspect(runtime).ColourCorrection.SaturationControl.Current);
            }
        }
    }
}
