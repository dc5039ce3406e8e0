using System;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.OS;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DeviceTV.Tests
{
    /// <summary>
    /// The first generation's TV aspect (RT_DeviceTV), which the wizard's TV tasks and the WPF-hosted TV pages drive.
    /// </summary>
    public sealed class FirstGenerationTVTests : IDisposable
    {
        private const int TvDisplay = 2;
        private readonly InProcessRuntime runtime;

        public FirstGenerationTVTests()
        {
            Display tv = Device.FindDisplay(TvDisplay);
            Display crt = Device.FindDisplay(1);
            crt.Mapped = false;
            tv.Mapped = true;
            tv.Target = crt.Target;
            tv.Settings.Clear(); // a TV as it comes, whatever an earlier test set
            // the first generation is made only beside the second, which the driver offers with it
            runtime = new InProcessRuntime("RT_DeviceTV", "CLI.Aspect.DeviceTV.Graphics.Runtime", "RT_DeviceTV2", "CLI.Aspect.DeviceTV2.Graphics.Runtime");
        }

        public void Dispose()
        {
            runtime.Dispose();
        }

        private SDeviceTV Tv()
        {
            SAspect s = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(SDeviceTV.AspectName + "." + TvDisplay);
            Assert.NotNull(s);
            return (SDeviceTV)s;
        }

        private static TV2InfoStruct Card()
        {
            TV2InfoStruct info = new TV2InfoStruct();
            Assert.Equal(0, new ATIDEMOS().GetTV2DisplayDataAndInfo(0, TvDisplay, ref info));
            return info;
        }

        [Fact]
        public void Contrast_requested_reaches_the_TV_and_reads_back()
        {
            SDeviceTV tv = Tv();
            int wanted = tv.ImageQuality.Contrast.Current + 20;
            tv.ImageQuality.Contrast.Requested = wanted;
            tv.IAspect.Put(tv);
            runtime.Component.Apply();

            Assert.Equal(wanted, Card().Contrast.CurrentValue);
            Assert.Equal(wanted, Tv().ImageQuality.Contrast.Current);
        }
    }
}
