using SimulatedDevice;
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.Displays.Tests
{
    /// <summary>
    /// The Vivid Desktop presets (209) over colour v2's desktop and full-screen 3D colour, and the displays' HDMI audio devices
    /// of the Graphics caste, through the Runtime in this process.
    /// </summary>
    public class VividDesktopAndAudioTests
    {
        private static readonly string[] Aspects = { "RT_DisplaysColour2", "CLI.Aspect.DisplaysColour2.Graphics.Runtime" };

        public VividDesktopAndAudioTests()
        {
            // the display tests' own clean start: no earlier logon profile, no colour left on the card
            new DisplaysTests().Dispose();
        }

        [Fact]
        public void A_preset_puts_the_desktop_and_full_screen_3D_colour_on_the_card_and_reads_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime(Aspects))
            {
                SDisplaysColour2 colour = DisplaysTests.Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName);
                Assert.Equal(colour.Desktop.Control.Default, colour.FullScreen3D.Control.Current);

                // the page's "Dark Scenery" preset as GUI_Adv sends it: the desktop, then full-screen 3D, each with a Put
                ColourSetting preset = colour.Desktop.Control.Requested;
                preset.Brightness_Red = preset.Brightness_Green = preset.Brightness_Blue = 12f;
                preset.Contrast_Red = preset.Contrast_Green = preset.Contrast_Blue = 144f;
                preset.Gamma_Red = preset.Gamma_Green = preset.Gamma_Blue = 1.3f;
                colour.Desktop.Control.Requested = preset;
                colour.IAspect.Put(colour);
                colour.FullScreen3D.Control.Requested = preset;
                colour.IAspect.Put(colour);
                runtime.Component.Apply();

                // the full-screen 3D ramp (sent for broadcast) is the desktop's, brighter than the identity ramp
                ControllerGamma16Data fullScreen = Device.Get(Device.Settings, "DEM.Gamma3D", new ControllerGamma16Data());
                Assert.Equal(DisplaysTests.Ramp().TriGamma16[128].RgbtGreen, fullScreen.TriGamma16[128].RgbtGreen);
                Assert.True(fullScreen.TriGamma16[128].RgbtGreen > 128 * 257 + 5000);

                // a new client reads both back; a full-screen 3D colour the card can't take (contrast 0, brightness -100) is refused
                colour = DisplaysTests.Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName);
                Assert.Equal(preset, colour.Desktop.Control.Current);
                Assert.Equal(preset, colour.FullScreen3D.Control.Current);
                ColourSetting dark = preset;
                dark.Contrast_Green = 0f;
                dark.Brightness_Green = -100f;
                colour.FullScreen3D.Control.Requested = dark;
                colour.IAspect.Put(colour);
                runtime.Component.Apply();
                Assert.Equal(preset, DisplaysTests.Aspect<SDisplaysColour2>(runtime, SDisplaysColour2.AspectName).FullScreen3D.Control.Current);
            }
        }

        [Fact]
        public void The_HDMI_display_is_an_audio_output_device_and_the_default_one_takes_only_a_device_of_the_list()
        {
            Device.HdmiAudio = true;
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime())
                {
                    SGraphicsCaste caste = runtime.Component.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
                    AudioDeviceInfo panel = Assert.Single(caste.Audio.AudioDevicesInfoList.Current.AudioDevicesInfoList);
                    Assert.Equal("Digital Flat Panel", panel.DeviceFriendlyName);
                    Assert.Equal(DeviceStatus.DEVICE_STATE_ACTIVE, panel.DeviceStatus);
                    Assert.True(caste.Audio.Usability.Supported);
                    Assert.Equal(panel, caste.Audio.DefaultAudioDevice.Current);

                    // a device that no display has is put back at the apply
                    AudioDeviceInfo absent = panel;
                    absent.DeviceID = "HDMI\\0.9";
                    caste.Audio.DefaultAudioDevice.Requested = absent;
                    caste.ICaste.Put(caste);
                    runtime.Component.Apply();
                    caste = runtime.Component.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
                    Assert.Equal(panel, caste.Audio.DefaultAudioDevice.Current);
                    Assert.Equal(panel, caste.Audio.DefaultAudioDevice.Requested);
                }
            }
            finally
            {
                Device.HdmiAudio = false;
            }
        }
    }
}
