/*
 * Exercises the video aspect of an in-process runtime over a simulated device. Most tests set
 * Requested values on a fetched SMMVideo, put them as a client and apply, then check both the
 * device's stored items and a freshly fetched aspect's Current values. The hotkey test binds keys
 * through the event manager and undoes the bindings before the runtime is disposed. One test calls
 * the deinterlace capability validator directly.
 */
using System.Linq;
using System.Windows.Forms;
using AEM.Plugin.HotKeys.Shared;
using HotKeySource;
using SimulatedDevice;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.Video.Tests
{
    /// <summary>
    /// The video aspect (RT_MMVideo) in the Runtime over the simulated card: what a page or a hotkey sets reaches
    /// the card's video items and reads back.
    /// </summary>
    public class MMVideoTests
    {
        /// <summary>
        /// Reads a video item from the device settings under "DEM.Video." plus the enum's integer
        /// value, so an item of value 3 reads "DEM.Video.3"; a new MMVideoDataStruct is passed as
        /// the default.
        /// </summary>
        internal static MMVideoDataStruct DeviceItem(VIDEOITEMS item)
        {
            return Device.Get(Device.Settings, "DEM.Video." + (int)item, new MMVideoDataStruct());
        }

        /// <summary>
        /// Asks the runtime again on every call for the graphics caste's first adapter's video
        /// aspect; the as cast yields null if that aspect isn't an SMMVideo.
        /// </summary>
        internal static SMMVideo Video(InProcessRuntime runtime)
        {
            return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(SMMVideo.AspectName) as SMMVideo;
        }

        [Fact]
        public void Brightness_and_contrast_applied_on_the_page_reach_the_card_and_read_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_MMVideo", "CLI.Aspect.MMVideo.Graphics.Runtime"))
            {
                SMMVideo video = Video(runtime);
                video.overlayFeature.brightness.Requested = 25;
                video.overlayFeature.contrast.Requested = 1.5f;
                // Put as a client with false, then Apply, the same pair every test here uses
                // before reading results.
                video.IAspect.Put(video, false, PutType.Client);
                runtime.Component.Apply();

                // The device item holds floats, so the requested 25 is compared as 25f.
                Assert.Equal(25f, DeviceItem(VIDEOITEMS.CONTROLLER_VIDEO_BRIGHTNESS).CurrentValue);
                Assert.Equal(1.5f, DeviceItem(VIDEOITEMS.CONTROLLER_VIDEO_CONTRAST).CurrentValue);
                // A fresh fetch, so Current is checked rather than anything left on the edited
                // object.
                SMMVideo after = Video(runtime);
                Assert.Equal(25f, after.overlayFeature.brightness.Current);
                Assert.Equal(1.5f, after.overlayFeature.contrast.Current);
            }
        }

        [Fact]
        public void The_wizard_s_colour_preset_is_applied_and_reads_back_and_application_settings_clear_it()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_MMVideo", "CLI.Aspect.MMVideo.Graphics.Runtime"))
            {
                // as the adjustments step's preset list writes it (the second preset), then Finish
                SMMVideo video = Video(runtime);
                // The preset is requested as the enum's int value.
                video.mainSetFeature.mainSet.Requested = (int)MAINOVERLAYSET.MAIN_PRESET2;
                video.IAspect.Put(video, false, PutType.Client);
                runtime.Component.Apply();
                Assert.Equal((int)MAINOVERLAYSET.MAIN_PRESET2, Video(runtime).mainSetFeature.mainSet.Current);

                // "let the application decide" drops the preset
                video = Video(runtime);
                video.overlayFeature.appDecide.Requested = true;
                video.mainSetFeature.mainSet.Requested = 0;
                video.IAspect.Put(video, false, PutType.Client);
                runtime.Component.Apply();
                Assert.Equal(0, Video(runtime).mainSetFeature.mainSet.Current);
                // Besides the preset dropping to 0, the device must store the application-decides
                // flag; false is the default read when it is absent.
                Assert.True(Device.Get(Device.Settings, "DEM.Video.ApplicationDecides", false));
            }
        }

        [Fact]
        public void Theater_mode_s_full_screen_ratio_reaches_the_card_and_keeps_the_settings_high_bits()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_MMVideo", "CLI.Aspect.MMVideo.Graphics.Runtime"))
            {
                SMMVideo video = Video(runtime);
                // Keeps the bits under mask 0xF0; for example Current 0x35 gives 0x30, and the
                // request becomes 0x30 + 0x02 = 0x32.
                int high = video.theaterFeature.theaterSettings.Current & 0xF0;
                // as the theater page's full screen choice writes it
                video.theaterFeature.theaterSettings.Requested = (video.theaterFeature.theaterSettings.Requested & 0xF0) + 0x02;
                video.IAspect.Put(video, false, PutType.Client);
                runtime.Component.Apply();

                // -1 is the default read when the key is absent, and it never equals a masked
                // value plus 2.
                Assert.Equal(high + 0x02, Device.Get(Device.Settings, "DEM.TheaterMode.Settings", -1));
                Assert.Equal(high + 0x02, Video(runtime).theaterFeature.theaterSettings.Current);
            }
        }

        [Fact]
        public void The_overlay_brightness_and_demo_mode_hotkeys_change_the_card()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_MMVideo", "CLI.Aspect.MMVideo.Graphics.Runtime"))
            {
                // Brightness before any key, to compare against the step of 5 the hotkey must add.
                float before = Video(runtime).overlayFeature.brightness.Current;
                // The event manager is reached as the "AEM" service object; the as cast gives null
                // if it isn't an IEventManager.
                IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
                HotKeyEventDescriptor brighter = Bind(events, SMMVideo.hkIncOverlayBrightness, Keys.F8);
                HotKeyEventDescriptor demoOn = Bind(events, SMMVideo.hkDemoModeOn, Keys.F9);

                // Press must report true; Control and Alt match the Ctrl+Alt modifiers Bind
                // registers.
                Assert.True(KeySource.Press(Keys.F8 | Keys.Control | Keys.Alt));
                // The new value is awaited with Host.WaitFor, which must return true, rather than
                // read once after the press.
                Assert.True(Host.WaitFor(() => DeviceItem(VIDEOITEMS.CONTROLLER_VIDEO_BRIGHTNESS).CurrentValue == before + 5));
                Assert.True(KeySource.Press(Keys.F9 | Keys.Control | Keys.Alt));
                Assert.True(Host.WaitFor(() => DeviceItem(VIDEOITEMS.CONTROLLER_VIDEO_DEMOMODE).CurrentValue != 0));
                // A freshly fetched aspect must also report demo mode on.
                Assert.True(Video(runtime).demoModeFeature.DemoModeState.Current);

                // (the keys are the process's own, which the next Runtime's event manager would find taken)
                foreach (HotKeyEventDescriptor hotKey in new[] { brighter, demoOn })
                {
                    // Every action bound to the key is unbound, each looked up by sink and action
                    // name, before the key stops firing.
                    foreach (BindingDescriptor binding in events.GetBoundActions(hotKey))
                    {
                        events.Unbind(events.TryGetAction(binding.SinkName, binding.ActionName), hotKey);
                    }
                    events.StopFiringEvent(hotKey);
                }
            }
        }

        [Fact]
        public void A_deinterlace_capability_with_no_defined_bit_is_not_valid()
        {
            Assert.True(Value_DeinterlaceCaps.TryValidate(VIDEOCAPS_DEINTERLACE.MMCAPS_DEINT_WEAVE));
            Assert.True(Value_DeinterlaceCaps.TryValidate(VIDEOCAPS_DEINTERLACE.MMCAPS_DEINT_BOB));
            // A value with a bit the enum does not define, here 0x0002, must fail while each
            // defined flag passes.
            Assert.False(Value_DeinterlaceCaps.TryValidate((VIDEOCAPS_DEINTERLACE)0x0002));
        }

        /// <summary>
        /// Finds the aspect sink's action whose display name equals actionName (Single throws on
        /// none or several), makes a Ctrl+Alt hotkey for the key, starts it firing at Basic
        /// visibility, binds it, and returns the hotkey so the caller can undo both.
        /// </summary>
        private static HotKeyEventDescriptor Bind(IEventManager events, string actionName, Keys key)
        {
            AspectActionDescriptor action = events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>()
                .Single(a => a.DisplayName == actionName);
            HotKeyEventDescriptor hotKey = new HotKeyEventDescriptor(key, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
            events.StartFiringEvent(hotKey, VisibilityLevel.Basic);
            events.Bind(action, hotKey);
            return hotKey;
        }
    }
}
