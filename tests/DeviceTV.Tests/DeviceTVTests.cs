/*
 * Tests that TV settings changed as a client would change them reach the simulated TV and read
 * back from the Runtime. The constructor maps the TV as the only desktop before the Runtime
 * starts. Each test gets the aspect's state from `Tv()`, sets `Requested` values, and puts them
 * (`PutAndApply` also applies). It then checks the card through `ATIDEMOS` and checks a freshly
 * fetched state's `Current`. Display settings live on the static `Device` and outlast a test,
 * which is why the constructor clears the TV's settings and each test gets its own Runtime,
 * disposed after it.
 */
using System;
using SimulatedDevice;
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
    /// The TV pages' jobs as a client runs them: the TV aspect's state is read from the Runtime, a value is
    /// requested and put, the component applies it, and it reaches the simulated TV and reads back.
    /// </summary>
    public sealed class DeviceTVTests : IDisposable
    {
        /// <summary>Stands for a TV page, which previews its changes on the TV.</summary>
        private sealed class Page : MBRO
        {
        }

        /// <summary>
        /// The TV's display index. It is used both as the suffix of the aspect's name and as the
        /// display argument of the `ATIDEMOS` reads.
        /// </summary>
        private const int TvDisplay = 2;
        private readonly InProcessRuntime runtime;

        public DeviceTVTests()
        {
            // the TV shows the second desktop, as with SIMULATED_TV=on
            Display tv = Device.FindDisplay(TvDisplay);
            // The CRT is unmapped and the TV takes over its target, so the TV shows the desktop
            // the CRT showed.
            Display crt = Device.FindDisplay(1);
            crt.Mapped = false;
            tv.Mapped = true;
            tv.Target = crt.Target;
            tv.Settings.Clear(); // a TV as it comes, whatever an earlier test set
            // The Runtime is created only after the device is set up, so it finds the TV already
            // mapped when it starts.
            runtime = new InProcessRuntime("RT_DeviceTV2", "CLI.Aspect.DeviceTV2.Graphics.Runtime");
        }

        public void Dispose()
        {
            // xUnit creates a new instance for every test and disposes it afterwards, so each
            // test's Runtime ends with that test.
            runtime.Dispose();
        }

        private SDeviceTV2 Tv()
        {
            // The aspect's name is the aspect name plus "." plus the display index, looked up on
            // adapter 0 of the graphics caste. A null means the Runtime lists no TV aspect for
            // that display.
            SAspect s = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(SDeviceTV2.AspectName_ + "." + TvDisplay);
            Assert.NotNull(s);
            return (SDeviceTV2)s;
        }

        private void PutAndApply(SDeviceTV2 tv)
        {
            // `Put` hands the state's requested values to the aspect, and `Apply` then commits
            // them through the component. Without a preview page, the card only gets the values
            // after `Apply`.
            tv.IAspect.Put(tv);
            runtime.Component.Apply();
        }

        private static TV2InfoStruct Card()
        {
            TV2InfoStruct info = new TV2InfoStruct();
            // A result of 0 means the read of adapter 0's TV data succeeded. Any other result
            // fails the test before the struct is trusted.
            Assert.Equal(0, new ATIDEMOS().GetTV2DisplayDataAndInfo(0, TvDisplay, ref info));
            return info;
        }

        [Fact]
        public void Flicker_removal_set_on_the_image_quality_page_reaches_the_TV_and_reads_back()
        {
            SDeviceTV2 tv = Tv();
            // Current plus 10 guarantees a value that differs from the one already on the TV, so a
            // change that never arrived cannot pass.
            int wanted = tv.ImageQuality.FlickerRemoval.Current + 10;
            tv.ImageQuality.FlickerRemoval.Requested = wanted;
            PutAndApply(tv);

            Assert.Equal(wanted, Card().LumaFlickerRemoval.CurrentValue);
            // `Tv()` fetches a fresh state, because the local `tv` still holds the values from
            // before the apply.
            Assert.Equal(wanted, Tv().ImageQuality.FlickerRemoval.Current);
        }

        [Fact]
        public void A_signal_format_chosen_on_the_formats_page_reaches_the_TV_and_reads_back()
        {
            const int PalB = 8;
            SDeviceTV2 tv = Tv();
            tv.Format.Selection.Requested = 2; // choose by signal format (the page's third choice)
            tv.Format.SignalFormat.Requested = PalB;
            PutAndApply(tv);

            Assert.Equal(PalB, Card().VideoFormat.CurrentValue);
            Assert.Equal(PalB, Tv().Format.SignalFormat.Current);
        }

        [Fact]
        public void Video_mode_set_on_the_screen_adjustment_page_reaches_the_TV_and_reads_back()
        {
            SDeviceTV2 tv = Tv();
            // The toggle below only means something if the control is adjustable, so that is
            // checked first.
            Assert.True(tv.ScreenAdjustment.VideoMode.Adjustable);
            tv.ScreenAdjustment.VideoMode.Requested = !tv.ScreenAdjustment.VideoMode.Current;
            bool wanted = tv.ScreenAdjustment.VideoMode.Requested;
            PutAndApply(tv);

            // The card keeps the video mode as its `MultimediaPassThru` value.
            Assert.Equal(wanted, Card().MultimediaPassThru.CurrentValue);
            Assert.Equal(wanted, Tv().ScreenAdjustment.VideoMode.Current);
        }

        [Fact]
        public void Hue_set_on_the_colour_page_reaches_the_TV_and_reads_back()
        {
            SDeviceTV2 tv = Tv();
            int wanted = tv.ColourCorrection.HueControl.Current + 5;
            tv.ColourCorrection.HueControl.Requested = wanted;
            PutAndApply(tv);

            DeviceCommon2InfoStruct colour = new DeviceCommon2InfoStruct();
            // Hue is not in the TV struct. It is read from the common device struct for the same
            // adapter and display.
            Assert.Equal(0, new ATIDEMOS().GetDeviceCommon2DisplayDataAndInfo(0, TvDisplay, ref colour));
            Assert.Equal(wanted, colour.Hue.CurrentValue);
            Assert.Equal(wanted, Tv().ColourCorrection.HueControl.Current);
        }

        [Fact]
        public void A_change_on_a_previewing_TV_page_is_unapplied_and_Cancel_puts_the_TV_back()
        {
            SDeviceTV2 tv = Tv();
            int before = tv.ImageQuality.FlickerRemoval.Current;
            ((IGraphicsAspect)tv.IAspect).RegisterPreviewMode(new Page());
            tv.ImageQuality.FlickerRemoval.Requested = before + 10;
            tv.IAspect.Put(tv);

            Assert.Equal(before + 10, Card().LumaFlickerRemoval.CurrentValue); // the page previews it on the TV
            Assert.True(Tv().UnApplied(), "the page's Cancel is offered");
            // `Cancel` restores the value from before the preview, both on the card and in the
            // state.
            runtime.Component.Cancel();

            Assert.Equal(before, Card().LumaFlickerRemoval.CurrentValue);
            Assert.False(Tv().UnApplied());
        }
    }
}
