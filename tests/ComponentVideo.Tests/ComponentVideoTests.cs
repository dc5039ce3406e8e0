using System;
using System.Linq;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.ComponentVideo.Tests
{
    /// <summary>
    /// The Runtime with the component video aspect over the simulated card with a smart North American HDTV dongle
    /// plugged in, cloning the flat panel's desktop (SIMULATED_CV, read when the card is first used).
    /// </summary>
    public sealed class CVRuntime : IDisposable
    {
        internal readonly InProcessRuntime Runtime;

        public CVRuntime()
        {
            Environment.SetEnvironmentVariable("SIMULATED_CV", "smart+clone");
            Runtime = new InProcessRuntime("RT_DeviceCV2", "CLI.Aspect.DeviceCV2.Graphics.Runtime");
        }

        internal static Display Output
        {
            get { return Device.Displays.Single(d => d.Kind == DisplayKind.ComponentVideo); }
        }

        internal SDeviceCV2 CV
        {
            get { return Runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(SDeviceCV2.AspectName + "." + Output.Index) as SDeviceCV2; }
        }

        /// <summary>A page's Put and OK, and what the aspect publishes then.</summary>
        internal SDeviceCV2 Apply(SDeviceCV2 cv)
        {
            cv.IAspect.Put(cv, false, PutType.Client);
            Runtime.Component.Apply();
            // the adapter's update after an apply reaches the aspect on another thread and drops what a client
            // puts before it (the aspect reads the card again): a user's next change comes after it
            System.Threading.Thread.Sleep(1000);
            return CV;
        }

        public void Dispose()
        {
            Runtime.Dispose();
            // the custom format switch is the user's setting: drop what the tests chose
            Settings.DeleteSetting(new[] { "Runtime\\Graphics\\" + SDeviceCV2.AspectName + "." + Output.Index }, "UseCustomSettings");
        }
    }

    public class ComponentVideoTests : IClassFixture<CVRuntime>
    {
        private readonly CVRuntime cv;

        public ComponentVideoTests(CVRuntime cv)
        {
            this.cv = cv;
        }

        [Fact]
        public void Custom_HDTV_formats_replace_the_dongle_s_and_decide_the_output_s_modes()
        {
            SDeviceCV2 state = cv.CV;
            Assert.Equal(ConnectType.ct_HDMI_WITH_NA, state.Connection_Type.DongleType);
            Assert.True(state.FormatSettings.DongleSettings.F_720p60);
            FormatsInfo formats = new FormatsInfo(state.FormatSettings.CustomSettings.Current);
            formats.F_720p60 = false;
            formats.F_1080i30 = false;
            formats.F_576p50 = true;
            state.FormatSettings.CustomSettings.Requested = formats;
            state.UseCustomSettings.Control.Requested = true;
            state = cv.Apply(state);

            Assert.True(state.UseCustomSettings.Control.Current);
            Assert.False(state.FormatSettings.CustomSettings.Current.F_720p60);
            Assert.True(state.FormatSettings.CustomSettings.Current.F_576p50);
            Assert.DoesNotContain(CVRuntime.Output.Modes, m => m.Height == 720 || m.Height == 1080);
            Assert.Contains(CVRuntime.Output.Modes, m => m.Width == 720 && m.Height == 576 && m.RefreshRate == 50);
        }
   
        [Fact]
        public void An_advanced_timing_added_reaches_the_output_and_one_removed_leaves_it()
        {
            SDeviceCV2 state = cv.CV;
            DisplayCustomizedMode timing = new DisplayCustomizedMode(700, 460, 720, 480, 60, 0);
            state.CustomFormats.Control.Requested.AddFormat(timing);
            state = cv.Apply(state);

            Assert.Contains(CVRuntime.Output.Modes, m => m.Width == 700 && m.Height == 460 && m.RefreshRate == 60);
            Assert.Equal(1, state.CustomFormats.Control.Current.Count);

            state.CustomFormats.Control.Requested.RemoveAll();
            state = cv.Apply(state);
            Assert.DoesNotContain(CVRuntime.Output.Modes, m => m.Width == 700 && m.Height == 460);
            Assert.Equal(0, state.CustomFormats.Control.Current.Count);
        }

        [Fact]
        public void Colour_adjustments_applied_reach_the_output()
        {
            SDeviceCV2 state = cv.CV;
            state.ColourCorrection.SaturationControl.Requested = 140;
            state = cv.Apply(state);

            Assert.Equal(140, Device.Get(CVRuntime.Output.Settings, "DEM.Colour", new DeviceCommon2InfoStruct()).Saturation.CurrentValue);
            Assert.Equal(140, state.ColourCorrection.SaturationControl.Current);
        }
    }
}
