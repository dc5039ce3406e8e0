using System;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using Xunit;

namespace VELVIVEX.Video.Tests
{
    public class MMVideoTests
    {
        private static MMVideoDataStruct DeviceItem(VIDEOITEMS item)
        {
            return Device.Get(Device.Settings, "DEM.Video." + (int)item, new MMVideoDataStruct());
        }

        [Fact]
        public void Brightness_and_contrast_applied_on_the_page_reach_the_card_and_read_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                SMMVideo video = runtime.Aspect(SMMVideo.AspectName) as SMMVideo;
                Assert.NotNull(video);
                video.overlayFeature.brightness.Requested = 25;
                video.overlayFeature.contrast.Requested = 1.5f;
                video.IAspect.Put(video, false, PutType.Client);
                runtime.Component.Apply();
                Assert.Equal(25f, DeviceItem(VIDEOITEMS.CONTROLLER_VIDEO_BRIGHTNESS).CurrentValue);
                SMMVideo after = runtime.Aspect(SMMVideo.AspectName) as SMMVideo;
                Assert.Equal(25f, after.overlayFeature.brightness.Current);
                Assert.Equal(1.5f, after.overlayFeature.contrast.Current);
            }
        }
    }
}
