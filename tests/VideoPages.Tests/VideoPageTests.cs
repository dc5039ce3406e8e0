/*
 * Tests that work the video pages through the shared PagesFixture, as a user would. Each test
 * opens a page from its navigation leaf, changes a control on the dashboard's thread, presses
 * Apply, and then reads the result back in two places. One is the simulated card's settings store,
 * read by Item and Card with keys under "DEM.". The other is the Runtime's video aspect state,
 * reached through Video(). Scroll and fixture.Check both end with Settle, so the Runtime's notice
 * reaches the page before the next move. The preview test calls a private static method by
 * reflection and opens no page.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using Xunit;

namespace VELVIVEX.VideoPages.Tests
{
    /// <summary>
    /// The video pages of the Dashboard (DB_MMVideo's NoPreviewForm pages) as a user works them: open the page
    /// from its navigation entry, move a control, Apply; the card gets the value and the page shows it again.
    /// </summary>
    [Collection("Video pages")]
    public class VideoPageTests
    {
        /// <summary>
        /// xUnit makes one fixture for the whole "Video pages" collection and hands it to each
        /// test, so the card keeps whatever earlier tests set.
        /// </summary>
        private readonly PagesFixture fixture;

        public VideoPageTests(PagesFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void The_basic_colour_page_sets_the_brightness_that_Apply_gives_the_card_and_shows_it_again()
        {
            Control page = fixture.Open("Leaf_MMV_BasicColor");
            // The test expects the bar value -30 to reach the card as brightness 30, so the page
            // turns the bar's sign.
            Scroll(fixture.Find<ScrollBar>(page, "sbBrightness_NP"), -30);
            fixture.Apply();

            // The value must show up both in the settings store entry for the brightness item and
            // in the aspect's overlay feature.
            Assert.Equal(30f, Item(VIDEOITEMS.CONTROLLER_VIDEO_BRIGHTNESS).CurrentValue);
            Assert.Equal(30f, Video().overlayFeature.brightness.Current);

            // Open builds the page's form anew each time, so after a detour through another page
            // the text box shows what the page reads back, not what the scroll left in it.
            fixture.Open("Leaf_MMV_Deinterlacing");
            page = fixture.Open("Leaf_MMV_BasicColor");
            string shown = null;
            fixture.OnUI(() => shown = fixture.Find<TextBox>(page, "txtBrightness_NP").Text);
            Assert.Equal("30", shown);
        }

        [Fact]
        public void Use_application_settings_on_the_colour_page_leaves_the_colours_to_the_player_on_the_card()
        {
            Control page = fixture.Open("Leaf_MMV_BasicColor");
            fixture.Check(fixture.Find<CheckBox>(page, "chboxApplication_NP"), true);
            fixture.Apply();

            // The unset default is false, so this passes only if the page actually wrote true.
            Assert.True(Card("Video.ApplicationDecides", false));
            Assert.True(Video().overlayFeature.appDecide.Current);
            bool sliders = true;
            // sliders starts out true, so a read that never happens fails the test. A freshly
            // opened page must disable its brightness track bar while the application decides.
            fixture.OnUI(() => sliders = fixture.Find<TrackBar>(fixture.Open("Leaf_MMV_BasicColor"), "tbBrightness_NP").Enabled);
            Assert.False(sliders);

            // Unticking the box must write false; the unset default here is true, so a missing key
            // fails.
            fixture.Check(fixture.Find<CheckBox>(fixture.Open("Leaf_MMV_BasicColor"), "chboxApplication_NP"), false);
            fixture.Apply();
            Assert.False(Card("Video.ApplicationDecides", true));
        }

        [Fact]
        public void The_advanced_colour_page_turns_blue_stretch_on_and_sets_flesh_tone_on_the_card()
        {
            Control page = fixture.Open("Leaf_MMV_AdvColor");
            fixture.Check(fixture.Find<CheckBox>(page, "chkBoxEnableBlueStretch_NP"), true);
            fixture.Check(fixture.Find<CheckBox>(page, "chkBoxEnableFleshTone_NP"), true);
            ScrollBar fleshTone = fixture.Find<ScrollBar>(page, "sbFleshTone_NP");
            // The bar runs reversed: with Maximum - 40 the card is expected to hold flesh tone 40.
            Scroll(fleshTone, fleshTone.Maximum - 40);
            fixture.Apply();

            Assert.True(Video().blueStretchFeature.blueStretch.Current);
            Assert.Equal(40, Video().fleshToneFeature.fleshToneCtrl.Current);
            Assert.Equal(40f, Item(VIDEOITEMS.CONTROLLER_VIDEO_FLESHTONE).CurrentValue);
        }

        [Fact]
        public void The_deinterlacing_page_sets_a_method_of_its_own_in_place_of_the_automatic_choice()
        {
            Control page = fixture.Open("Leaf_MMV_Deinterlacing");
            // The automatic choice is cleared first; otherwise the method bar's value is not the
            // one that counts.
            fixture.Check(fixture.Find<CheckBox>(page, "chboxAutoDImode_NP"), false);
            TrackBar method = fixture.Find<TrackBar>(page, "tbDIMode_NP");
            fixture.OnUI(() =>
            {
                method.Value = method.Minimum;
                // Setting Value on a TrackBar does not raise Scroll, so OnScroll is called by
                // reflection, as a drag would call it. The asserts below expect the bar's Minimum
                // to give BOB.
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(method, new object[] { EventArgs.Empty });
            });
            fixture.Settle();
            fixture.Apply();

            // Defaults of true and -1 make an unset key fail both asserts.
            Assert.False(Card("Deinterlacing.ApplicationDecides", true));
            Assert.Equal((int)DEINTERLACINGMETHOD.BOB, Card("Deinterlacing.Method", -1));
            Assert.Equal((int)DEINTERLACINGMETHOD.BOB, Video().deinterlacingFeature.deinterlacing.Current);
        }

        [Fact]
        public void The_other_settings_page_sets_denoise_smooth_playback_and_internet_video_on_the_card()
        {
            Control page = fixture.Open("Leaf_MMV_OtherSettings");
            fixture.Check(fixture.Find<CheckBox>(page, "cbSmoothVideoPlayback"), true);
            fixture.Check(fixture.Find<CheckBox>(page, "checkBoxEnableDenoise_NP"), true);
            ScrollBar denoise = fixture.Find<ScrollBar>(page, "sbDenoise_NP");
            // The bar is reversed like flesh tone: Maximum - 64 is expected to give denoise 64.
            Scroll(denoise, denoise.Maximum - 64);
            CheckBox internet = fixture.Find<CheckBox>(page, "cbInternetVideo");
            // The card's state carries over between tests, so the box is flipped from whatever
            // state it has now, and the asserts hold either way.
            bool wasOn = false;
            fixture.OnUI(() => wasOn = internet.Checked);
            fixture.Check(internet, !wasOn);
            fixture.Apply();

            Assert.Equal(64, Video().denoiseFeature.denoiseCtrl.Current);
            Assert.Equal(64f, Item(VIDEOITEMS.DENOISE).CurrentValue);
            Assert.Equal(!wasOn, Video().internetVideoFeature.internetVideo.Current);
            // The store holds 1 for internet video on and 0 for off.
            Assert.Equal(!wasOn ? 1f : 0f, Item(VIDEOITEMS.InternetVideo).CurrentValue);
            Assert.True(Video().videoPlaybackFeature.videoPlayback.Current);
            // (the driver takes smooth playback inverted: 0 for on)
            Assert.Equal(0f, Item(VIDEOITEMS.VIDEO_ITEM_VP).CurrentValue);
        }

        [Fact]
        public void Demo_mode_ticked_on_the_page_starts_the_card_s_demo_in_split_screen_and_unticked_stops_it()
        {
            Control page = fixture.Open("Leaf_MMV_OtherSettings");
            fixture.Check(fixture.Find<CheckBox>(page, "cbDemoMode"), true);
            fixture.Apply();

            Assert.True(Video().demoModeFeature.DemoModeState.Current);
            // While the demo runs, the demo item holds a value other than zero; after unticking it
            // must go back to 0.
            Assert.NotEqual(0f, Item(VIDEOITEMS.CONTROLLER_VIDEO_DEMOMODE).CurrentValue);

            fixture.Check(fixture.Find<CheckBox>(fixture.Open("Leaf_MMV_OtherSettings"), "cbDemoMode"), false);
            fixture.Apply();
            Assert.False(Video().demoModeFeature.DemoModeState.Current);
            Assert.Equal(0f, Item(VIDEOITEMS.CONTROLLER_VIDEO_DEMOMODE).CurrentValue);
        }

        [Fact]
        public void A_preview_updated_without_the_colour_settings_keeps_the_colours_of_the_picture()
        {
            // The method is private and static in the dashboard's aspect assembly, so it is
            // fetched by name. The four false arguments are the case the test's name describes.
            MethodInfo update = Assembly.Load("CLI.Aspect.MMVideo.Graphics.Dashboard").GetType("VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard.PreviewUpdater")
                .GetMethod("GetUpdatedBitmap", BindingFlags.Static | BindingFlags.NonPublic);
            using (Bitmap picture = new Bitmap(2, 2, PixelFormat.Format24bppRgb))
            {
                // Only pixel (0, 0) is set and checked; each channel may drift by at most 3 from
                // 200, 40 and 40.
                picture.SetPixel(0, 0, Color.FromArgb(200, 40, 40));
                using (Bitmap updated = (Bitmap)update.Invoke(null, new object[] { Video(), picture, false, false, false, false }))
                {
                    Color pixel = updated.GetPixel(0, 0);
                    Assert.InRange(pixel.R, 197, 203);
                    Assert.InRange(pixel.G, 37, 43);
                    Assert.InRange(pixel.B, 37, 43);
                }
            }
        }

        private static MMVideoDataStruct Item(VIDEOITEMS item)
        {
            // The key is "DEM.Video." followed by the item's number, so item 5 would read
            // "DEM.Video.5". An unset item gives a new MMVideoDataStruct.
            return Device.Get(Device.Settings, "DEM.Video." + (int)item, new MMVideoDataStruct());
        }

        private static T Card<T>(string key, T unset)
        {
            // This prepends "DEM." to the key and returns the given default when nothing is
            // stored.
            return Device.Get(Device.Settings, "DEM." + key, unset);
        }

        private SMMVideo Video()
        {
            // The path runs Runtime, graphics caste, adapter 0, video aspect; the as cast gives
            // null if that aspect is not an SMMVideo.
            return fixture.Runtime.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(SMMVideo.AspectName) as SMMVideo;
        }

        /// <summary>
        /// Moves a scroll bar as its thumb is dragged there.
        /// </summary>
        private void Scroll(ScrollBar bar, int value)
        {
            fixture.OnUI(() =>
            {
                // This raises Scroll with the bar's current value as the old one and the target as
                // the new one, as a thumb dragged and dropped there does.
                typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, bar.Value, value) });
            });
            fixture.Settle();
        }
    }
}
