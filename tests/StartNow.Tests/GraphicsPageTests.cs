/*
 * Covers the graphics page's jobs by building the aspects a test needs, then a
 * GraphicsViewModelController over them, then driving its view model. Each test gets a fresh
 * instance from xUnit: the constructor prepares Host, installs the package location and Dashboard,
 * and builds a two-adapter Graphics. Aspects are built before the page. The page applies a change
 * by putting an aspect, which the aspect's proxy records, and the tests check it through
 * graphics.Put and count applies through devices.Applies. Dashboard links are checked by watching
 * for the CLI.EXE child process the page starts.
 */
using System;
using System.Windows;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared;
using VELVIVEX.CLI.Component.StartNow;
using Xunit;

namespace VELVIVEX.StartNow.Tests
{
    /// <summary>
    /// The jobs of the video, display and gaming page (GraphicsViewModelController).
    /// </summary>
    public class GraphicsPageTests : IDisposable
    {
        /// <summary>
        /// Created with the Dashboard registered, and removed in Dispose so no test leaves it
        /// behind.
        /// </summary>
        private readonly Installed installed;
        /// <summary>
        /// A new Devices per test, so Applies counts only that test's applies.
        /// </summary>
        private readonly Devices devices = new Devices();
        private readonly Graphics graphics;

        public GraphicsPageTests()
        {
            // Forces Host's static setup, with its data folder, environment variable and WPF,
            // before any view model is made.
            Host.Ready();
            installed = new Installed(dashboard: true);
            graphics = new Graphics(devices);
        }

        public void Dispose()
        {
            installed.Dispose();
        }

        /// <summary>
        /// The page reads the aspects when it is built, so tests build theirs first. main stays
        /// null unless a test needs to open the Dashboard or restore defaults.
        /// </summary>
        private GraphicsViewModelController Page(StartNowMainViewModelController main = null)
        {
            return new GraphicsViewModelController(main, graphics.SGC);
        }

        /// <summary>
        /// Resolves the feature's ID from its name, then reads that feature's requested values.
        /// </summary>
        private static FeatureValues Requested(SMMVideo video, string feature)
        {
            return video.videoFeatureList[video.GetVideoFeatureID(feature)].ValuesControl.Requested;
        }

        [Fact]
        public void A_colour_preset_puts_the_chosen_video_preset_and_applies_it_through_the_Runtime()
        {
            graphics.MMVideo();
            GraphicsViewModelController page = Page();
            Assert.Equal(Visibility.Visible, page.ViewModel.Video_ColorPresets_Visibility);

            // Index 2 is put as 3, one more than the index, as the assertion below checks.
            page.ViewModel.SelectedPresetIndex = 2;
            page.ViewModel.Video_ColorPresets_ValueChanged.Execute(null);

            SMMVideo put = graphics.Put<SMMVideo>(SMMVideo.AspectName);
            Assert.Equal(3, put.mainSetFeature.mainSet.Requested);
            Assert.True(put.isFromAFM);
            // One change leads to exactly one apply.
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void Unchecking_colour_presets_hands_the_choice_to_the_application()
        {
            graphics.MMVideo();
            GraphicsViewModelController page = Page();
            page.ViewModel.SelectedPresetIndex = 2;

            // Clearing the check and running the command leaves the preset choice to the
            // application.
            page.ViewModel.Video_ColorPresets_IsChecked = false;
            page.ViewModel.Video_ColorPresets_Command.Execute(null);

            SMMVideo put = graphics.Put<SMMVideo>(SMMVideo.AspectName);
            Assert.True(put.overlayFeature.appDecide.Requested);
            // this handler writes the list index plus one, as the value-changed handler does
            Assert.Equal(3, put.mainSetFeature.mainSet.Requested);
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void Steady_Video_turns_on_its_feature_and_VQ_on_DX11()
        {
            graphics.MMVideo();
            GraphicsViewModelController page = Page();

            page.ViewModel.Video_SteadyVideo_IsChecked = true;
            page.ViewModel.Video_SteadyVideo_Command.Execute(null);

            SMMVideo put = graphics.Put<SMMVideo>(SMMVideo.AspectName);
            // Both features start off. Steady Video turns on CameraShake and VQOnDX11, and leaves
            // BSAllFeatures off.
            Assert.True(Requested(put, "CameraShake").BCurrent);
            Assert.True(Requested(put, "VQOnDX11").BCurrent);
            Assert.False(Requested(put, "BSAllFeatures").BCurrent);
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void Battery_mode_turns_on_its_feature()
        {
            graphics.MMVideo();
            GraphicsViewModelController page = Page();

            page.ViewModel.Video_BatteryMode_IsChecked = true;
            page.ViewModel.Video_BatteryMode_Command.Execute(null);

            Assert.True(Requested(graphics.Put<SMMVideo>(SMMVideo.AspectName), "BSAllFeatures").BCurrent);
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void Demo_mode_turns_on_the_left_right_demo()
        {
            graphics.MMVideo();
            GraphicsViewModelController page = Page();
            // Shown because MMVideo marks demo mode as supported.
            Assert.Equal(Visibility.Visible, page.ViewModel.Video_DemoMode_Visibility);

            page.ViewModel.Video_DemoMode_IsChecked = true;
            page.ViewModel.Video_DemoMode_Command.Execute(null);

            SMMVideo put = graphics.Put<SMMVideo>(SMMVideo.AspectName);
            Assert.True(put.demoModeFeature.DemoModeState.Requested);
            // Turning demo mode on also sets the left-right demo position.
            Assert.Equal((int)VIDEO_DEMO_END_POSITION.VIDEO_DEMO_MODE_LEFTRIGHT, put.demoModeFeature.DemoModeMode.Requested);
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void The_VariBright_switch_puts_the_option_and_applies_it()
        {
            graphics.PowerPlay();
            GraphicsViewModelController page = Page();
            // Checked because allowVariBrightEnabled_Current is true.
            Assert.True(page.ViewModel.Display_VariBright_IsChecked);

            page.ViewModel.Display_VariBright_IsChecked = false;
            page.ViewModel.Display_VariBright_Command.Execute(null);

            Assert.False(graphics.Put<SPowerPlayDPPE>(SPowerPlayDPPE.AspectName).Options[2].OptionEnabled.Requested);
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void The_VariBright_slider_puts_the_whole_level_it_was_moved_to()
        {
            graphics.PowerPlay();
            GraphicsViewModelController page = Page();
            // Minimum, maximum, step and value come from PowerPlay's defaults: 0, 100, 10 and 50.
            Assert.Equal(new[] { 0, 100, 10, 50 }, new[] { page.ViewModel.SliderVariBright_Min, page.ViewModel.SliderVariBright_Max, page.ViewModel.SliderVariBright_Step, page.ViewModel.SliderVariBright_Value });

            // Moving from 50 to 37.8 puts 37, so the fraction is dropped, not rounded up to 38.
            page.ViewModel.SliderVariBright_ValueChanged_Command.Execute(new RoutedPropertyChangedEventArgs<double>(50, 37.8));

            Assert.Equal(37, graphics.Put<SPowerPlayDPPE>(SPowerPlayDPPE.AspectName).Options[2].OptionLevel.Requested);
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void VariBright_with_an_empty_range_is_not_offered()
        {
            // A range from 100 to 100 is empty, so VariBright is hidden. As no other aspect is
            // built, the page and its settings group are hidden too.
            graphics.PowerPlay(min: 100, max: 100);
            GraphicsViewModelController page = Page();

            Assert.Equal(Visibility.Collapsed, page.ViewModel.Display_VariBright_Visibility);
            Assert.False(page.IsSupported);
            Assert.Equal(Visibility.Collapsed, page.ViewModel.GroupSettingVisibility);
        }

        [Fact]
        public void The_scaling_slider_puts_the_underscan_of_the_HDMI_display()
        {
            graphics.HdmiPanel();
            GraphicsViewModelController page = Page();
            Assert.Equal(Visibility.Visible, page.ViewModel.Display_Scaling_Visibility);
            // The slider starts at the current underscan, 5.
            Assert.Equal(5, page.ViewModel.SliderScaling_Value);

            page.ViewModel.SliderScaling_ValueChanged_Command.Execute(new RoutedPropertyChangedEventArgs<double>(5, 9));

            // The put goes to the DFP aspect named for display 3.
            Assert.Equal(9, graphics.Put<SDeviceDFP>(SDeviceDFP.AspectName + "." + Graphics.HdmiDisplay).UnderscanScaling.UnderscanScaling.Requested.UnderscanCurrent);
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void The_gaming_switch_puts_the_chosen_quality_or_none()
        {
            graphics.Radeon3D(COPBQO.CusSelection);
            GraphicsViewModelController page = Page();
            // A current quality of CusSelection shows the gaming switch as off.
            Assert.False(page.ViewModel.GamingSettings_IsChecked);

            page.ViewModel.GamingSettings_IsChecked = true;
            // Quality index 3 maps to HiQuality.
            page.ViewModel.SelectedQualityPrefIndex = 3;
            page.ViewModel.GamingSettings_Command.Execute(null);
            Assert.Equal(COPBQO.HiQuality, graphics.Put<SRadeon3D>(SRadeon3D.AspectName).Main.Control.Requested);

            page.ViewModel.GamingSettings_IsChecked = false;
            page.ViewModel.GamingSettings_Command.Execute(null);
            // Turning the switch off puts CusSelection. Two commands give two applies.
            Assert.Equal(COPBQO.CusSelection, graphics.Put<SRadeon3D>(SRadeon3D.AspectName).Main.Control.Requested);
            Assert.Equal(2, devices.Applies);
        }

        [Fact]
        public void A_quality_preference_puts_the_chosen_quality()
        {
            graphics.Radeon3D(COPBQO.Balanced);
            GraphicsViewModelController page = Page();
            Assert.True(page.ViewModel.GamingSettings_IsChecked);
            // Balanced shows the switch as on and the selection at index 2.
            Assert.Equal(2, page.ViewModel.SelectedQualityPrefIndex);

            page.ViewModel.SelectedQualityPrefIndex = 0;
            page.ViewModel.Gaming_QualityPref_ValueChanged.Execute(null);

            // Index 0 maps to OptPerformance.
            Assert.Equal(COPBQO.OptPerformance, graphics.Put<SRadeon3D>(SRadeon3D.AspectName).Main.Control.Requested);
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void Configure_wireless_display_opens_the_Dashboard_at_its_page()
        {
            graphics.WirelessDisplay();
            // A main controller is passed because opening the Dashboard goes through it.
            StartNowMainViewModelController main = new StartNowMainViewModelController(devices.Component);
            GraphicsViewModelController page = Page(main);
            Assert.Equal(Visibility.Visible, page.ViewModel.WD_ConfigLink_Visibility);
            try
            {
                // Waits for one CLI.EXE start and ends that process. ThenClose tolerates the
                // window close failing under Mono.
                var starts = Host.Starts(1, () => Host.ThenClose(() => page.ViewModel.WD_Configure_Command.Execute(null)));

                // The start names the Dashboard, followed by the leaf and caste to open.
                Assert.Equal(new[] { "Dashboard", "LeafName=Leaf_WirelessDisplay;CasteName=Graphics" }, Assert.Single(starts));
                // The page also stores the wireless view choice in the user settings.
                Assert.Equal("1", Host.ReadUser(@"Dashboard\Graphics\WirelessDisplay", "WirelessSelectedView"));
            }
            finally
            {
                // Removes that setting even when an assertion fails, so other tests do not see it.
                Host.DeleteUser(@"Dashboard\Graphics\WirelessDisplay", "WirelessSelectedView");
            }
        }

        [Fact]
        public void The_Steady_Video_link_opens_the_Dashboard_at_the_video_page()
        {
            graphics.MMVideo();
            StartNowMainViewModelController main = new StartNowMainViewModelController(devices.Component);
            GraphicsViewModelController page = Page(main);

            var starts = Host.Starts(1, () => Host.ThenClose(() => page.ViewModel.Video_SteadyVideo_Hyperlink_Command.Execute(null)));

            Assert.Equal(new[] { "Dashboard", "LeafName=Leaf_MMV_Global;CasteName=Graphics" }, Assert.Single(starts));
        }

        [Fact]
        public void RestoreDefaults_puts_every_changed_setting_back_and_applies_once()
        {
            graphics.MMVideo();
            // The current main set is 2 before the page is built.
            Host.Set(graphics.MMVideoValues["mainSetCurrent"], 2);
            graphics.PowerPlay();
            graphics.HdmiPanel();
            graphics.Radeon3D(COPBQO.HiQuality);
            StartNowMainViewModelController main = new StartNowMainViewModelController(devices.Component);
            GraphicsViewModelController page = Page(main);
            ((SMMVideo)graphics.Aspects[SMMVideo.AspectName]).mainSetFeature.mainSet.Requested = 2;
            // Places the page in main's private field so RestoreDefaults reaches it.
            Host.SetField(main, "GraphicsViewModelController_", page);

            main.RestoreDefaults_Command_Execute(null);

            // Each setting goes back to its default: main set 0, VariBright off, underscan 0 and
            // quality CusSelection. All four are applied once in total.
            Assert.Equal(0, graphics.Put<SMMVideo>(SMMVideo.AspectName).mainSetFeature.mainSet.Requested);
            Assert.False(graphics.Put<SPowerPlayDPPE>(SPowerPlayDPPE.AspectName).Options[2].OptionEnabled.Requested);
            Assert.Equal(0, graphics.Put<SDeviceDFP>(SDeviceDFP.AspectName + "." + Graphics.HdmiDisplay).UnderscanScaling.UnderscanScaling.Requested.UnderscanCurrent);
            Assert.Equal(COPBQO.CusSelection, graphics.Put<SRadeon3D>(SRadeon3D.AspectName).Main.Control.Requested);
            Assert.Equal(1, devices.Applies);
        }

        [Fact]
        public void StartNow_is_supported_where_a_page_has_something_to_show()
        {
            // With no aspects built, neither controller is supported. A wireless display alone is
            // enough for both.
            Assert.False(GraphicsViewModelController.Supported(devices.Component));
            Assert.False(StartNowMainViewModelController.Supported(devices.Component));

            graphics.WirelessDisplay();
            Assert.True(GraphicsViewModelController.Supported(devices.Component));
            Assert.True(StartNowMainViewModelController.Supported(devices.Component));
        }

        [Fact]
        public void Video_and_gaming_are_offered_only_on_a_machine_with_one_GPU()
        {
            // A separate Devices and a Graphics with no cousin adapter, apart from the test's
            // shared ones.
            Devices lone = new Devices();
            Graphics single = new Graphics(lone, cousin: false);
            single.MMVideo();
            single.Radeon3D(COPBQO.Balanced);
            GraphicsViewModelController page = new GraphicsViewModelController(null, single.SGC);

            // an adapter without cousins makes no GPU group, so the page counts no GPU
            Assert.Equal(Visibility.Collapsed, page.ViewModel.VideoSettingsVisibility);
            Assert.Equal(Visibility.Collapsed, page.ViewModel.GamingSettingsVisibility);
            Assert.False(page.IsSupported);
        }

        [Fact]
        public void The_video_help_joins_the_texts_of_the_video_settings_shown()
        {
            graphics.MMVideo();
            GraphicsViewModelController page = Page();

            // The help joins the texts of the shown video settings with a blank line between them,
            // in the order Steady Video, battery mode, presets, demo mode.
            Assert.Equal("LANLETRAVideoSettings_InfoText_SteadyVideo\n\nLANLETRAVideoSettings_InfoText_BatteryMode\n\nLANLETRAVideoSettings_InfoText_Presets\n\nLANLETRAVideoSettings_InfoText_DemoMode",
                page.ViewModel.LANLETRAVideoSettings_InfoText);
            page.ViewModel.Video_SteadyVideo_Visibility = Visibility.Collapsed;
            page.ViewModel.Video_DemoMode_Visibility = Visibility.Collapsed;
            // Hiding two settings drops their texts and leaves the other two in the same order.
            Assert.Equal("LANLETRAVideoSettings_InfoText_BatteryMode\n\nLANLETRAVideoSettings_InfoText_Presets", page.ViewModel.LANLETRAVideoSettings_InfoText);
        }

        [Fact]
        public void A_video_option_shown_after_binding_shows_the_video_group_and_its_help()
        {
            graphics.MMVideo();
            GraphicsViewModelController page = Page();
            // All four video settings are hidden first, so the group starts with nothing to show.
            page.ViewModel.Video_SteadyVideo_Visibility = Visibility.Collapsed;
            page.ViewModel.Video_BatteryMode_Visibility = Visibility.Collapsed;
            page.ViewModel.Video_ColorPresets_Visibility = Visibility.Collapsed;
            page.ViewModel.Video_DemoMode_Visibility = Visibility.Collapsed;
            var raised = new System.Collections.Generic.List<string>();
            page.ViewModel.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            // Showing one setting must raise change notices for the group's visibility and its
            // help text.
            page.ViewModel.Video_BatteryMode_Visibility = Visibility.Visible;

            Assert.Contains("VideoSettingsVisibility", raised);
            Assert.Contains("LANLETRAVideoSettings_InfoText", raised);
            Assert.Equal(Visibility.Visible, page.ViewModel.VideoSettingsVisibility);
        }
    }
}
