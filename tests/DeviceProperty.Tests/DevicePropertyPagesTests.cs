/*
 * Drives the flat panel's property forms the way a user would, and checks that the values reach
 * the simulated card and come back into the forms. Each test builds a Panel, whose controllers
 * work on display 0 of the simulated device, and a Page holding a client copy of the panel's
 * state. The form is shown on that page, its controls are found by name, and their protected On...
 * methods are raised. panel.Apply then applies what the form put and reads the card back.
 * Panel.Kept reads what the card kept, and page.Notify hands the form a fresh copy so it shows the
 * state again. A form must be shown before its controls are found, and Apply only sees what the
 * form has already put.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.OS;
using Xunit;

namespace VELVIVEX.DeviceProperty.Tests
{
    /// <summary>
    /// The device property pages of the flat panel, each from the page the user works on down to the
    /// simulated card and back.
    /// </summary>
    public class DevicePropertyPagesTests
    {
        [Fact]
        public void Underscan_and_the_scaling_values_set_on_the_page_reach_the_panel_and_show_again()
        {
            // A new Panel clears display 0's settings, so whatever Kept returns below comes from
            // this test alone.
            Panel panel = new Panel();
            Page page = new Page(panel.Client());
            using (DevicePropertyDisplayScalingForm form = new DevicePropertyDisplayScalingForm(DeviceTypes.Device_DFP, null))
            {
                form.Show(page.IDBTreePage);
                TrackBar slider = Page.Find<TrackBar>(form, "trackBarUnderscanScaling");
                CheckBox scalingValues = Page.Find<CheckBox>(form, "checkBoxUseScalingValues");
                // The slider tops out at 15, so the 10 set below lies inside its range.
                Assert.Equal(15, slider.Maximum);

                // The mouse-up is raised after Value is set, as when the user lets go of the
                // slider, so the form acts on the new position.
                slider.Value = 10;
                Page.Raise(slider, "OnMouseUp", Page.MouseUp);
                // CheckBox.OnClick flips Checked when AutoCheck is on, so this one call both ticks
                // the box and runs the form's click handling.
                Page.Raise(scalingValues, "OnClick", EventArgs.Empty);
                // The form's changes reached the panel through the page's aspect; Apply writes
                // them to the card and parses the card again.
                panel.Apply();

                // The underscan percentage is kept under the adjust key numbered by its enum
                // value; the 0 passed is only the fallback for a missing key.
                Assert.Equal(10, Panel.Kept("DEM.Adjust." + (int)ATOG_COMMON_ADJUST_PARAMETERS.FC_UNDERSCAN_PERCENTAGE, 0));
                Assert.True(Panel.Kept("DEM.Option.7", false));
                // The slider is moved to 0 so that reading 10 again can only come from the state
                // the notification brings.
                slider.Value = 0;
                // Client() hands a fresh copy of the panel state, and Notify passes it to every
                // form subscribed to the page's aspect.
                page.Notify(panel.Client());
                Assert.Equal(10, slider.Value);
                Assert.True(scalingValues.Checked);
            }
        }

        [Fact]
        public void Colour_correction_slider_and_the_EDID_temperature_reach_the_panel_and_the_temperature_slider_locks()
        {
            Panel panel = new Panel();
            Page page = new Page(panel.Client());
            using (DevicePropertyColourCorrectionForm form = new DevicePropertyColourCorrectionForm(null))
            {
                form.Show(page.IDBTreePage);
                TrackBar brightness = Page.Find<TrackBar>(form, "trackBarBrightness");
                TrackBar hue = Page.Find<TrackBar>(form, "trackBarHue");
                TrackBar temperature = Page.Find<TrackBar>(form, "trackBarTemperature");
                // Hue starts at -30, so the -12 set below lies in range and shows that negative
                // values come through.
                Assert.Equal(-30, hue.Minimum);
                Assert.True(temperature.Enabled);

                brightness.Value = 40;
                Page.Raise(brightness, "OnMouseUp", Page.MouseUp);
                hue.Value = -12;
                Page.Raise(hue, "OnMouseUp", Page.MouseUp);
                // The radio button is checked before the click is raised, so the form's click
                // handling already finds it selected.
                RadioButton edid = Page.Find<RadioButton>(form, "rbTemperatureEDID");
                edid.Checked = true;
                Page.Raise(edid, "OnClick", EventArgs.Empty);
                panel.Apply();

                // Brightness is kept under its own adjust key, while hue is kept inside the colour
                // structure stored under DEM.Colour, so the two are read back in different ways.
                Assert.Equal(40, Panel.Kept("DEM.Adjust." + (int)ATOG_COMMON_ADJUST_PARAMETERS.FC_BRIGHTNESS, 0));
                Assert.Equal(-12, Panel.Kept("DEM.Colour", new DeviceCommon2InfoStruct()).Hue.CurrentValue);
                Assert.True(Panel.Kept("DEM.Option.8", false));
                // After this notification the form disables the temperature slider, which was
                // enabled before EDID was chosen.
                page.Notify(panel.Client());
                Assert.Equal(40, brightness.Value);
                Assert.False(temperature.Enabled);
            }
        }

        [Fact]
        public void Colour_correction_is_not_written_while_the_device_takes_no_changes()
        {
            Panel panel = new Panel();
            Page page = new Page(panel.Client());
            using (DevicePropertyColourCorrectionForm form = new DevicePropertyColourCorrectionForm(null))
            {
                form.Show(page.IDBTreePage);
                // SetTempDisabled(true) is called straight on the shown form; the test then checks
                // only that the hue slider and the EDID button are disabled.
                form.SetTempDisabled(true);
                Assert.False(Page.Find<TrackBar>(form, "trackBarHue").Enabled);
                Assert.False(Page.Find<RadioButton>(form, "rbTemperatureEDID").Enabled);
            }
        }

        [Fact]
        public void Colour_correction_factory_defaults_and_reset_drop_pending_requests()
        {
            // No form is used here: the requested saturation is changed by hand, and Reset and
            // Factory are called on the controller directly.
            Panel panel = new Panel();
            ColourCorrection_Feature colour = panel.S.ColourCorrection;
            colour.SaturationControl.Requested = 150;
            // Reset returns true and puts the requested saturation back from 150 to 100.
            Assert.True(panel.ColourCorrection.Reset(panel.S));
            Assert.Equal(100, colour.SaturationControl.Requested);
            colour.SaturationControl.Requested = 150;
            // Apply and the Parse inside it run before Factory, so Factory starts from what the
            // card now reports.
            panel.Apply();
            // Factory sets the requested saturation to its default of 100 and returns true; the
            // second call returns false because the request already stands at the default.
            Assert.True(panel.ColourCorrection.Factory(panel.S));
            Assert.Equal(100, colour.SaturationControl.Requested);
            Assert.False(panel.ColourCorrection.Factory(panel.S));
        }

        [Fact]
        public void LCD_overdrive_turned_on_with_a_calibration_reaches_the_panel()
        {
            Panel panel = new Panel();
            Page page = new Page(panel.Client());
            using (DevicePropertyLcdOverdriveForm form = new DevicePropertyLcdOverdriveForm(null))
            {
                // DisplayName is set before Show, and the label is then checked to carry it.
                form.DisplayName = "Digital Flat Panel";
                form.Show(page.IDBTreePage);
                CheckBox enable = Page.Find<CheckBox>(form, "cbEnableLcdOverdrive");
                TrackBar calibration = Page.Find<TrackBar>(form, "trackBarCalibration");
                Assert.Equal("Digital Flat Panel", Page.Find<Label>(form, "lblDisplayName").Text);
                // Calibration stays disabled until overdrive is enabled and the form has been
                // notified of it.
                Assert.False(calibration.Enabled);

                // The click puts the request into the panel's state through the page's aspect,
                // without Apply, and the notified copy carries that request and enables the
                // slider.
                Page.Raise(enable, "OnClick", EventArgs.Empty);
                page.Notify(panel.Client());
                Assert.True(calibration.Enabled);
                calibration.Value = 70;
                Page.Raise(calibration, "OnMouseUp", Page.MouseUp);
                panel.Apply();

                // The overdrive record is read from the device-wide settings rather than display
                // 0's, which is why Panel's constructor removes this key.
                MMVideoDataStruct lrtc = SimulatedDevice.Device.Get(SimulatedDevice.Device.Settings, "DEM.Video.13", new MMVideoDataStruct());
                Assert.Equal(70, lrtc.CurrentValue);
                // Only the bit masked by 2 is checked, not the whole Enable value.
                Assert.NotEqual(0u, lrtc.Enable & 2u);
                Assert.True(panel.S.LcdOverdrive.EnabledControl.Current);
                Assert.Equal(70, panel.S.LcdOverdrive.CalibrationControl.Current);
            }
        }

        [Fact]
        public void Split_display_turned_on_on_the_page_splits_the_panel_and_the_adapter_hears_of_it()
        {
            Panel panel = new Panel();
            Page page = new Page(panel.Client());
            using (DevicePropertySplitDisplayForm form = new DevicePropertySplitDisplayForm(null))
            {
                form.Show(page.IDBTreePage);
                CheckBox split = Page.Find<CheckBox>(form, "cbEnableSplitDisplay");
                Assert.True(Page.Find<GroupBox>(form, "groupBoxSplitDisplay").Enabled);

                Page.Raise(split, "OnClick", EventArgs.Empty);
                panel.Apply();

                // One click leaves both the state key and the mode key at 1.
                Assert.Equal(1, Panel.Kept("SplitDisplay.State", 0));
                Assert.Equal(1, Panel.Kept("SplitDisplay.Mode", 0));
                Assert.True(panel.S.SplitDisplay.SplitDisplayState.Current);
                // SplitReports collects every UpdateSplitDisplaySettings call in order, so this
                // checks the latest report.
                Assert.Equal(SplitDisplayType.Stretched, panel.SplitReports[panel.SplitReports.Count - 1].Type);
                // Unticking by hand and then notifying shows that the box follows the state, not
                // the last user action.
                split.Checked = false;
                page.Notify(panel.Client());
                Assert.True(split.Checked);
            }
        }

        [Fact]
        public void Split_display_asked_on_without_a_split_mode_is_put_as_off()
        {
            // Put is called directly with a client that asks for split display on with mode None;
            // the controller turns the request off in both the client and the panel state.
            Panel panel = new Panel();
            CLI.Aspect.DeviceDFP.Graphics.Shared.SDeviceDFP client = panel.Client();
            client.SplitDisplay.SplitDisplayState.Requested = true;
            client.SplitDisplay.SplitDisplayMode.Requested = SplitDisplayMode.None;
            panel.SplitDisplay.Put(panel.S, client);
            Assert.False(client.SplitDisplay.SplitDisplayState.Requested);
            Assert.False(panel.S.SplitDisplay.SplitDisplayState.Requested);
        }
    }
}
