using System;
using SimulatedDevice;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.OS;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DeviceTV.Tests
{
    /// <summary>
    /// The Runtime's start with the first generation's TV aspect (RT_DeviceTV) over a TV that shows the one desktop.
    /// </summary>
    public sealed class FirstGenerationTVStartTests
    {
        private const int TvDisplay = 2;

        private static int Brightness()
        {
            DisplayAdjustDataStruct data = new DisplayAdjustDataStruct();
            Assert.Equal(0, new ATIDEMOS().GetDisplayAdjustFeatureSettings(0, 0, TvDisplay, (int)ATOG_COMMON_ADJUST_PARAMETERS.FC_BRIGHTNESS, ref data));
            return data.CurrentValue;
        }

        [Fact]
        public void The_TV_keeps_its_brightness_when_the_Runtime_starts()
        {
            // the TV shows the one desktop, as with SIMULATED_TV=only, at a size where its video mode is offered
            Display panel = Device.FindDisplay(0);
            Display tv = Device.FindDisplay(TvDisplay);
            Device.FindDisplay(1).Mapped = false;
            tv.Mapped = true;
            tv.Target = panel.Target;
            tv.X = panel.X;
            panel.Mapped = false;
            tv.Settings.Clear();
            Assert.Equal(0, new ATIDEMOS().SetDisplayAdjustFeatureSettings(0, 0, TvDisplay, (int)ATOG_COMMON_ADJUST_PARAMETERS.FC_BRIGHTNESS, 30, true));
            try
            {
                using (new InProcessRuntime("RT_DeviceTV", "CLI.Aspect.DeviceTV.Graphics.Runtime", "RT_DeviceTV2", "CLI.Aspect.DeviceTV2.Graphics.Runtime"))
                {
                    Assert.Equal(30, Brightness());
                }
            }
            finally
            {
                tv.Settings.Clear();
                panel.Mapped = true;
            }
        }
    }
}
