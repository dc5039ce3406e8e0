/*
 * Drives the GPU image-scaling controller and the second-generation colour-correction controller
 * against the simulated driver. Each test builds its device with a Values holder. The device's
 * constructors fill that holder's Secured slots through out parameters, and the same slots are
 * then passed to the controller, so both share one store. A faked IAspect turns each Put into
 * controller.Put. The tests call Parse and Reset to read the driver, show a form over a copied
 * device, change a control and call Apply. They then check the simulated settings and parse again
 * to see the value come back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.OS;
using VELVIVEX.Tests;
using Xunit;

namespace VELVIVEX.DeviceProperty.Tests
{
    /// <summary>
    /// The GPU image scaling of a display device; no device aspect of the tree holds these features
    /// yet, so this one holds just them.
    /// </summary>
    [Serializable]
    internal sealed class ScalingDevice : SAspect, ISImageScale, ISGPUScalingEnabled
    {
        /// <summary>
        /// The slots start empty; the ScalingDevice constructor fills them, and only then can they
        /// be passed to a controller.
        /// </summary>
        internal sealed class Values
        {
            internal Secured<Usability, Value_Usability> Usability, ImageScaleUsability, GPUScalingUsability;
            internal Secured<ImageScale, Value_ImageScale> ImageScaleCurrent, ImageScaleDefault;
            internal Secured<bool, Value_bool> GPUScalingCurrent, GPUScalingDefault;
            internal Tracking HasChanges, HasUpdated;
        }

        internal readonly ImageScale_Feature ImageScale;
        internal readonly GPUScalingEnabled_Feature GPUScaling;
        internal readonly DeviceInfo Info;

        /// <summary>
        /// The base call fills Usability, HasChanges and HasUpdated before the body runs, so both
        /// features receive the same tracking objects as the aspect.
        /// </summary>
        internal ScalingDevice(IAspect aspect, Values v, DeviceInfo info)
            : base("DeviceDFP.0", aspect, out v.Usability, out v.HasChanges, out v.HasUpdated, ProfileControllingOptions.None, false)
        {
            ImageScale = new ImageScale_Feature(v.HasChanges, v.HasUpdated, out v.ImageScaleUsability, out v.ImageScaleCurrent, out v.ImageScaleDefault);
            GPUScaling = new GPUScalingEnabled_Feature(v.HasChanges, v.HasUpdated, out v.GPUScalingUsability, out v.GPUScalingCurrent, out v.GPUScalingDefault);
            // Features must list both features for the base aspect to see them.
            Features = new Feature[] { ImageScale, GPUScaling };
            Info = info;
        }

        /// <summary>
        /// Makes separate copies of both features and of Info, so a page can work on its own device
        /// without changing the tested one.
        /// </summary>
        internal ScalingDevice(ScalingDevice old) : base(old)
        {
            ImageScale = new ImageScale_Feature(old.ImageScale);
            GPUScaling = new GPUScalingEnabled_Feature(old.GPUScaling);
            Features = new Feature[] { ImageScale, GPUScaling };
            Info = new DeviceInfo(old.Info);
        }

        public DeviceInfo GetDeviceInfo { get { return Info; } }
        public ImageScale_Feature GetImageScale { get { return ImageScale; } }
        public GPUScalingEnabled_Feature GetGPUScalingEnabled { get { return GPUScaling; } }
    }

    /// <summary>A second-generation device aspect as the device aspects build on SDeviceProperty2.</summary>
    [Serializable]
    internal sealed class Device2 : SDeviceProperty2
    {
        /// <summary>
        /// Ints holds three groups of five values, and Adjustable holds one flag for each group.
        /// </summary>
        internal sealed class Values
        {
            internal Secured<Usability, Value_Usability> Usability, ColourUsability;
            internal Secured<int, Value_int>[] Ints = new Secured<int, Value_int>[15];
            internal Secured<bool, Value_bool>[] Adjustable = new Secured<bool, Value_bool>[3];
            internal Tracking HasChanges, HasUpdated;
        }

        /// <summary>
        /// The base takes five ints and then one flag, three times over, in the order
        /// ColourController's argument list rebuilds.
        /// </summary>
        internal Device2(IAspect aspect, Values v, CLI.Aspect.DeviceProperty2.Graphics.Shared.SDeviceInfo info)
            : base("DeviceCRT2.1", aspect, out v.Usability, info,
                  out v.Ints[0], out v.Ints[1], out v.Ints[2], out v.Ints[3], out v.Ints[4], out v.Adjustable[0],
                  out v.Ints[5], out v.Ints[6], out v.Ints[7], out v.Ints[8], out v.Ints[9], out v.Adjustable[1],
                  out v.Ints[10], out v.Ints[11], out v.Ints[12], out v.Ints[13], out v.Ints[14], out v.Adjustable[2],
                  out v.ColourUsability, out v.HasChanges, out v.HasUpdated, ProfileControllingOptions.None, false)
        {
        }

        internal Device2(Device2 old) : base(old)
        {
        }
    }

    public class ScalingAndColour2Tests
    {
        [Fact]
        public void GPU_image_scaling_chosen_on_the_page_reaches_the_panel_and_is_read_back()
        {
            // Clears the shared simulated panel settings so that values left by an earlier test
            // are not read.
            Panel.Display.Settings.Clear();
            ATIDEMOS dem = new ATIDEMOS();
            ScalingDevice server = null;
            DevicePropertyImageScalingController controller = null;
            // The lambda captures controller and server as variables, so Put uses the controller
            // assigned below, not the null it holds here.
            IAspect aspect = new Fake<IAspect>().On("Put", a => controller.Put(server, (ScalingDevice)a[0])).Object;
            ScalingDevice.Values v = new ScalingDevice.Values();
            // The server must exist before the controller, because this constructor fills the
            // slots of v that the controller takes.
            server = new ScalingDevice(aspect, v, new DeviceInfo { DisplayIndex = 0, ControllerIndex = 0, ActualAdapterIndex = 0, DisplayState = DevicePropertyState.Enabled });
            // Both features are marked usable before the controller is made.
            v.ImageScaleUsability.SetValue(new Usability(true));
            v.GPUScalingUsability.SetValue(new Usability(true));
            controller = new DevicePropertyImageScalingController(dem, dem, v.ImageScaleCurrent, v.ImageScaleDefault, v.ImageScaleUsability,
                v.GPUScalingCurrent, v.GPUScalingDefault, v.GPUScalingUsability, false);
            controller.Parse(server);
            // With cleared settings, the driver reports that the aspect ratio is kept.
            controller.Reset(server);
            Assert.Equal(IMAGESCALING.ScaleMaintainAspectRatio, server.ImageScale.Control.Current.CurrentImageScale);

            // The form works on a copy, so the tested server only changes through
            // controller.Apply.
            server.NoteChange();
            Page page = new Page(new ScalingDevice(server));
            using (DevicePropertyImageScalingForm form = new DevicePropertyImageScalingForm())
            {
                form.Show(page.IDBTreePage);
                RadioButton fullPanel = Page.Find<RadioButton>(form, "rbFullPanelSize");
                Assert.True(Page.Find<RadioButton>(form, "rbPreserveAspectRatio").Checked);
                // Clicking the full-panel button must pass the change from the page to the server
                // before Apply runs.
                fullPanel.PerformClick();
                Assert.True(controller.Apply(server));
            }

            // Full-panel size reaches the driver as image expansion on and the kept aspect ratio
            // off.
            Assert.Equal(ADL.ADL.ADL_TRUE, SimulatedDevice.Device.Get(Panel.Display.Settings, "ImageExpansion", -1));
            Assert.Equal(ADL.ADL.ADL_FALSE, SimulatedDevice.Device.Get(Panel.Display.Settings, "PreservedAspectRatio", -1));
            // Parsing again checks that the written state reads back as full-panel size.
            controller.Parse(server);
            Assert.Equal(IMAGESCALING.ScaleFullPanelSize, server.ImageScale.Control.Current.CurrentImageScale);
        }

        [Fact]
        public void GPU_image_scaling_is_read_from_a_driver_without_the_kept_aspect_ratio_query()
        {
            Panel.Display.Settings.Clear();
            ATIDEMOS dem = new ATIDEMOS();
            ScalingDevice.Values v = new ScalingDevice.Values();
            ScalingDevice server = new ScalingDevice(new Fake<IAspect>().Object, v, new DeviceInfo { DisplayIndex = 0, ControllerIndex = 0, ActualAdapterIndex = 0, DisplayState = DevicePropertyState.Enabled });
            DevicePropertyImageScalingController controller = new DevicePropertyImageScalingController(dem, dem, v.ImageScaleCurrent, v.ImageScaleDefault, v.ImageScaleUsability,
                v.GPUScalingCurrent, v.GPUScalingDefault, v.GPUScalingUsability, false);
            // The query delegate is kept and then set to null, as for a driver that lacks it; the
            // finally block restores it for the other tests.
            VELVIVEX.ADL.ADL_Display_PreservedAspectRatio_Get_Delegate keptAspectRatioGet = ADL.ADL.ADL_Display_PreservedAspectRatio_Get;
            ADL.ADL.ADL_Display_PreservedAspectRatio_Get = null;
            try
            {
                controller.Parse(server);
                controller.Reset(server);
                // (the kept aspect ratio reads as on without the query)
                Assert.Equal(IMAGESCALING.ScaleMaintainAspectRatio, server.ImageScale.Control.Current.CurrentImageScale);
            }
            finally { ADL.ADL.ADL_Display_PreservedAspectRatio_Get = keptAspectRatioGet; }
        }

        /// <summary>The second-generation colour controller of the connected CRT (display 1), read and reset, and the device it fills.</summary>
        private static DeviceProperty2ColourCorrectionController ColourController(out Device2 server)
        {
            // Builds the same shared-slot wiring as the scaling test, for display 1 marked as
            // connected.
            Device2 device = null;
            DeviceProperty2ColourCorrectionController controller = null;
            IAspect aspect = new Fake<IAspect>().On("Put", a => controller.Put(device, (Device2)a[0])).Object;
            Device2.Values v = new Device2.Values();
            device = new Device2(aspect, v, new CLI.Aspect.DeviceProperty2.Graphics.Shared.SDeviceInfo { DisplayIndex = 1, ControllerIndex = 1, ActualAdapterIndex = 0, DisplayState = DeviceProperty2State.Connected });
            v.ColourUsability.SetValue(new Usability(true));
            // Worked order: i=0..4 gives Ints 0..4, i=5 gives Adjustable[0], i=6..10 gives Ints
            // 5..9, i=11 gives Adjustable[1], i=12..16 gives Ints 10..14, and i=17 gives
            // Adjustable[2]. The driver comes first and ColourUsability last.
            object[] args = new object[] { new ATIDEMOS() }.Concat(Enumerable.Range(0, 18).Select(i => i % 6 == 5 ? (object)v.Adjustable[i / 6] : v.Ints[i / 6 * 5 + i % 6]))
                .Concat(new object[] { v.ColourUsability }).ToArray();
            // The controller is created by reflection from that argument list.
            controller = (DeviceProperty2ColourCorrectionController)Activator.CreateInstance(typeof(DeviceProperty2ColourCorrectionController), args);
            controller.Parse(device);
            controller.Reset(device);
            server = device;
            return controller;
        }

        [Fact]
        public void Hue_saturation_and_temperature_v2_set_on_the_page_reach_the_CRT_and_show_again()
        {
            // Clears display 1's settings so the colour starts from what the driver gives.
            SimulatedDevice.Device.FindDisplay(1).Settings.Clear();
            Device2 server;
            DeviceProperty2ColourCorrectionController controller = ColourController(out server);
            Assert.Equal(6500, server.ColourCorrection.TemperatureControl.Current);

            server.NoteChange();
            Page page = new Page(new Device2(server));
            using (DeviceProperty2ColourCorrectionForm form = new DeviceProperty2ColourCorrectionForm())
            {
                form.Show(page.Leaf);
                TrackBar saturation = Page.Find<TrackBar>(form, "trackBarSaturation");
                TrackBar temperature = Page.Find<TrackBar>(form, "trackBarTemperature");
                Assert.Equal(100, saturation.Value);
                // The temperature bar shows a hundredth of the temperature: 6500 shows as 65.
                Assert.Equal(65, temperature.Value);

                saturation.Value = 140;
                // A mouse-up is raised after each Value change, as when a user's drag ends.
                Page.Raise(saturation, "OnMouseUp", Page.MouseUp);
                temperature.Value = 72;
                Page.Raise(temperature, "OnMouseUp", Page.MouseUp);
                Assert.True(controller.Apply(server));

                DeviceCommon2InfoStruct colour = SimulatedDevice.Device.Get(SimulatedDevice.Device.FindDisplay(1).Settings, "DEM.Colour", new DeviceCommon2InfoStruct());
                Assert.Equal(140, colour.Saturation.CurrentValue);
                // The bar value 72 reaches the driver as 7200, the reverse of the scale seen at
                // 65.
                Assert.Equal(7200, colour.Temperature.CurrentValue);
                controller.Parse(server);
                server.NoteChange();
                // The bar is moved locally without an apply, so only Notify can bring it back to
                // 140.
                saturation.Value = 0;
                page.Notify(new Device2(server));
                Assert.Equal(140, saturation.Value);
            }
        }

        [Fact]
        public void Hue_v2_set_back_to_0_on_the_page_reaches_a_CRT_that_shows_another_hue()
        {
            SimulatedDevice.Device.FindDisplay(1).Settings.Clear();
            DeviceCommon2InfoStruct shown = new DeviceCommon2InfoStruct();
            // Reads display 1's current colour data from the driver, changes only the hue and
            // stores it, so the controller parses a hue of 12.
            new ATIDEMOS().GetDeviceCommon2DisplayDataAndInfo(0, 1, ref shown);
            shown.Hue.CurrentValue = 12;
            SimulatedDevice.Device.Set(SimulatedDevice.Device.FindDisplay(1).Settings, "DEM.Colour", shown);
            Device2 server;
            DeviceProperty2ColourCorrectionController controller = ColourController(out server);
            Assert.Equal(12, server.ColourCorrection.HueControl.Current);

            server.NoteChange();
            Page page = new Page(new Device2(server));
            using (DeviceProperty2ColourCorrectionForm form = new DeviceProperty2ColourCorrectionForm())
            {
                form.Show(page.Leaf);
                TrackBar hue = Page.Find<TrackBar>(form, "trackBarHue");
                Assert.Equal(12, hue.Value);

                // Sets the hue back to 0 to check that a zero value is still sent to the CRT.
                hue.Value = 0;
                Page.Raise(hue, "OnMouseUp", Page.MouseUp);
                Assert.True(controller.Apply(server));

                DeviceCommon2InfoStruct colour = SimulatedDevice.Device.Get(SimulatedDevice.Device.FindDisplay(1).Settings, "DEM.Colour", new DeviceCommon2InfoStruct());
                Assert.Equal(0, colour.Hue.CurrentValue);
            }
        }

        [Fact]
        public void Colour_v2_is_not_read_from_a_disconnected_display()
        {
            Device2.Values v = new Device2.Values();
            // DisplayState is left at its default and ColourUsability is never set, so the
            // controller meets a display that is not connected.
            Device2 server = new Device2(new Fake<IAspect>().Object, v, new CLI.Aspect.DeviceProperty2.Graphics.Shared.SDeviceInfo { DisplayIndex = 1, ActualAdapterIndex = 0 });
            object[] args = new object[] { new ATIDEMOS() }.Concat(Enumerable.Range(0, 18).Select(i => i % 6 == 5 ? (object)v.Adjustable[i / 6] : v.Ints[i / 6 * 5 + i % 6]))
                .Concat(new object[] { v.ColourUsability }).ToArray();
            DeviceProperty2ColourCorrectionController controller = (DeviceProperty2ColourCorrectionController)Activator.CreateInstance(typeof(DeviceProperty2ColourCorrectionController), args);
            controller.Parse(server);
            Assert.False(server.ColourCorrection.Usability.Supported);
            // The test checks that the temperature default is 100 for this display.
            Assert.Equal(100, server.ColourCorrection.TemperatureControl.Default);
        }
    }
}
