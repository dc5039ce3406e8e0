using System;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.OS;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DeviceTV.Tests
{
    /// <summary>
    /// The first generation's TV aspect (RT_DeviceTV), which the wizard's TV tasks and the WPF-hosted TV pages drive.
    /// </summary>
    public sealed class FirstGenerationTVTests : IDisposable
    {
        private sealed class Previewer : MBRO
        {
        }

        private const int TvDisplay = 2;
        private readonly InProcessRuntime runtime;
        private readonly Display panel = Device.FindDisplay(0);

        public FirstGenerationTVTests()
        {
            // the TV shows the one desktop, as with SIMULATED_TV=only (the wizard offers its TV tasks only then)
            Display tv = Device.FindDisplay(TvDisplay);
            Device.FindDisplay(1).Mapped = false;
            tv.Mapped = true;
            tv.Target = panel.Target;
            tv.X = panel.X;
            panel.Mapped = false;
            tv.Settings.Clear(); // a TV as it comes, whatever an earlier test set
            // the first generation is made only beside the second, which the driver offers with it
            runtime = new InProcessRuntime("RT_DeviceTV", "CLI.Aspect.DeviceTV.Graphics.Runtime", "RT_DeviceTV2", "CLI.Aspect.DeviceTV2.Graphics.Runtime");
        }

        public void Dispose()
        {
            runtime.Dispose();
            panel.Mapped = true;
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

        [Fact]
        public void Video_viewing_chosen_in_the_wizard_puts_the_TV_in_video_mode()
        {
            // video mode is offered at the TV's video resolutions only: the content viewing step first asks for 720x480
            SGraphicsAdapter adapter = (SGraphicsAdapter)runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0);
            ModeInfo mode = new ModeInfo();
            mode.CopyFrom(adapter.DisplaysManagerInfo.Mode.Control.Requested, true);
            mode.XRes = 720;
            mode.YRes = 480;
            adapter.DisplaysManagerInfo.Mode.Control.Requested.CopyFrom(mode, true);
            adapter.IAdapter.Put(adapter);
            runtime.Component.Apply(ApplyType.Restorable);

            Assert.True(Host.WaitFor(() => Tv().VideoModeSupported.Supported), "video mode offered at 720x480");
            SDeviceTV tv = Tv();
            // the wizard's TV aspect previews the TV while its steps show: a change goes to the TV as it is put
            ((IGraphicsAspect)tv.IAspect).RegisterPreviewMode(new Previewer());
            tv.ScreenAdjustment.VideoMode.Requested = true;
            tv.IAspect.Put(tv);
            runtime.Component.Apply(ApplyType.Restorable);

            Assert.True(Card().MultimediaPassThru.CurrentValue, "the TV in video mode");
            Assert.True(Tv().ScreenAdjustment.VideoMode.Current);
        }

        [Fact]
        public void A_signal_format_chosen_in_the_wizard_reaches_the_TV()
        {
            const int PalB = 8;
            SDeviceTV tv = Tv();
            ((IGraphicsAspect)tv.IAspect).RegisterPreviewMode(new Previewer());
            tv.Format.TVSettingMode.Requested = "UserMode";
            tv.Format.Selection.Requested = 2; // by signal format
            tv.IAspect.Put(tv);
            tv = Tv();
            tv.Format.SignalFormat.Requested = PalB;
            tv.IAspect.Put(tv);
            runtime.Component.Apply(ApplyType.Restorable);

            Assert.Equal(PalB, Card().VideoFormat.CurrentValue);
            Assert.Equal(PalB, Tv().Format.SignalFormat.Current);
        }

        [Fact]
        public void Video_viewing_chosen_with_the_older_TV_aspect_is_what_the_newer_one_shows()
        {
            Assert.True(Host.WaitFor(() => Tv().VideoModeSupported.Supported), "video mode offered");
            SDeviceTV tv = Tv();
            bool wanted = !tv.ScreenAdjustment.VideoMode.Current;
            // the wizard's older TV aspect previews the TV while its steps show, then applies
            ((IGraphicsAspect)tv.IAspect).RegisterPreviewMode(new Previewer());
            tv.ScreenAdjustment.VideoMode.Requested = wanted;
            tv.IAspect.Put(tv);
            runtime.Component.Apply(ApplyType.Restorable);

            // the TV pages and the newer content viewing task read the TV through the second generation's aspect
            SAspect tv2 = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(SDeviceTV2.AspectName + "." + TvDisplay);
            Assert.Equal(wanted, ((SDeviceTV2)tv2).ScreenAdjustment.VideoMode.Current);
            Assert.Equal(wanted, ((SDeviceTV2)tv2).ScreenAdjustment.VideoMode.Requested);
        }
    }
}
