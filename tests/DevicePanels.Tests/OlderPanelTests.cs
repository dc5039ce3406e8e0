/*
 * Drives the older notebook panel aspect through an in-process Runtime over simulated display 0
 * and checks that its scaling and colour changes reach the panel. Each test builds its own Runtime
 * and gets the aspect from adapter 0 of the graphics caste. It changes the aspect through a
 * dashboard page, a wizard step or the aspect state itself, then applies. It reads the result both
 * from the driver (Expansion, KeptAspectRatio, the panel's stored settings) and from a freshly
 * fetched aspect. The constructor and Dispose switch the simulated device into and out of the
 * older notebook panel kind around every test.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.Tests;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DevicePanels.Tests
{
    /// <summary>
    /// The older notebook panel aspect (DeviceLCD2), which an older driver offers for the notebook's panel, through the
    /// Runtime in this process.
    /// </summary>
    public class OlderPanelTests : IDisposable
    {
        /// <summary>
        /// Display 0 of the simulated device, fetched once for the class; the tests clear its
        /// settings and read back what the Runtime wrote there.
        /// </summary>
        private static readonly Display Panel = Device.FindDisplay(0);

        public OlderPanelTests()
        {
            // The settings are cleared while Device.Sync is held, so the clearing does not
            // interleave with other holders of that lock; from empty settings the tests expect
            // saturation 100 and kept aspect ratio.
            lock (Device.Sync)
            {
                Panel.Settings.Clear();
            }
            // Removes the profile file an earlier Runtime may have kept, so its saved settings are
            // not applied as this test's Runtime starts; File.Delete does nothing when the file is
            // absent.
            System.IO.File.Delete(System.IO.Path.Combine(Host.DataHome, "PRIRETIA", "ACE", "Profiles.xml"));
            // Both flags are set here, before any test makes its Runtime, and Dispose clears both
            // again so later tests see a plain panel.
            Device.NotebookPanel = Device.OlderNotebookPanel = true;
        }

        public void Dispose()
        {
            Device.NotebookPanel = Device.OlderNotebookPanel = false;
        }

        private static SDeviceLCD2 Aspect(InProcessRuntime runtime)
        {
            // Fetched anew on each call, so asserts made after Apply read the state the Runtime
            // now holds; the as cast gives null if "DeviceLCD2.0" is of another type.
            return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect("DeviceLCD2.0") as SDeviceLCD2;
        }

        private static int Expansion()
        {
            int supported = 0, current = 0, defaultValue = 0;
            // Reads adapter 0, display 0; only the current value is returned, the supported and
            // default values are dropped, and current stays 0 if the call does not set it.
            ADL.ADL.ADL_Display_ImageExpansion_Get(0, 0, ref supported, ref current, ref defaultValue);
            return current;
        }

        private static int KeptAspectRatio()
        {
            int supported = 0, current = 0, defaultValue = 0;
            // Same read as Expansion for the kept aspect ratio; the toggle test reads 1 here when
            // the kept aspect ratio is chosen and 0 for the full panel.
            ADL.ADL.ADL_Display_PreservedAspectRatio_Get(0, 0, ref supported, ref current, ref defaultValue);
            return current;
        }

        [Fact]
        public void The_older_notebook_panel_attributes_page_centres_the_image_and_shows_the_panel_information()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DeviceLCD2", "CLI.Aspect.DeviceLCD2.Graphics.Runtime"))
            {
                Control page = PanelTests.ShowPage(runtime, "CLI.Aspect.DeviceLCD2.Graphics.Dashboard", "VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Dashboard.DeviceLCDAttributes",
                    "VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Dashboard.DB_DeviceLCD2ControlArgs", Aspect(runtime));
                // With cleared settings the page opens on the kept aspect ratio and labels the
                // panel's maximum resolution as 1680x1050.
                Assert.True(((RadioButton)page.Controls.Find("rbAspectRatio", true)[0]).Checked);
                Assert.Equal("1680x1050", page.Controls.Find("labelMaxResolution", true)[0].Text);
                // The click only changes the page; Apply follows before the driver is read, after
                // which expansion is off and the aspect reads centred.
                PanelTests.Click(page, "rbUseCenterTiming");
                runtime.Component.Apply();
                Assert.Equal(0, Expansion());
                Assert.Equal(LCDIMAGESCALE.CENTERED, Aspect(runtime).LCDImageScaleControls.Control.Current.CurrentImageScale);
            }
        }

        [Fact]
        public void The_older_notebook_panel_colour_correction_reaches_the_panel()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DeviceLCD2", "CLI.Aspect.DeviceLCD2.Graphics.Runtime"))
            {
                SDeviceLCD2 lcd = Aspect(runtime);
                Assert.Equal(100, lcd.ColourCorrection.SaturationControl.Current);
                // Both requests are set before a single Put, so one Put and one Apply carry
                // saturation 100 to 140 and temperature 7200 together.
                lcd.ColourCorrection.SaturationControl.Requested = 140;
                lcd.ColourCorrection.TemperatureControl.Requested = 7200;
                lcd.IAspect.Put(lcd);
                runtime.Component.Apply();
                // The panel keeps colour as one struct under "DEM.Colour"; a new struct is passed
                // as the default for Device.Get.
                DeviceCommon2InfoStruct colour = Device.Get(Panel.Settings, "DEM.Colour", new DeviceCommon2InfoStruct());
                Assert.Equal(140, colour.Saturation.CurrentValue);
                Assert.Equal(7200, colour.Temperature.CurrentValue);
                Assert.Equal(140, Aspect(runtime).ColourCorrection.SaturationControl.Current);
            }
        }

        [Fact]
        public void The_wizard_image_resizing_task_stretches_the_image_to_the_whole_panel_on_finish()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DeviceLCD2", "CLI.Aspect.DeviceLCD2.Graphics.Runtime"))
            {
                // the wizard's runtime and form (a WZUI can't be made beside the pages' DBUI in one process)
                typeof(WZUI).GetField("Runtime_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, runtime.Component);
                // The fake form stands in for the wizard window, so the step can run without one
                // being shown.
                typeof(WZUI).GetField("IWZForm_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Fake<IWZForm>().Object);
                Assembly wizard = Assembly.LoadFrom("CLI.Aspect.DeviceLCD2.Graphics.Wizard.dll");
                // The true argument lets CreateInstance use the string holder's non-public
                // constructor.
                object strings = Activator.CreateInstance(wizard.GetType("VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Wizard.StringHolder"), true);
                // The step's constructor is non-public and takes the string holder and false,
                // matched by the binding flags given.
                IStep step = (IStep)Activator.CreateInstance(wizard.GetType("VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Wizard.WZ_Step_ImageResizing"),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { strings, false }, null);
                Panel panel = new Panel();
                // The adapter and aspect fakes answer from the live Runtime, and the aspect hands
                // the step the panel it builds its controls into.
                HAdapter adapter = new Fake<HAdapter>().On("get_SAdapter", a => runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0)).Object;
                IWZAspect aspect = new Fake<IWZAspect>().On("get_SAspect", a => Aspect(runtime)).On("get_PlugInPanel", a => panel)
                    .On("get_Adapter", a => adapter).Object;
                ITask task = new Fake<ITask>().On("get_IWZAspect", a => aspect).Object;
                // ShowStep fills panel with the step's controls, which opens on the kept aspect
                // ratio as the dashboard page does.
                step.ShowStep(task);
                Assert.True(((RadioButton)panel.Controls.Find("rbAspectRatio", true)[0]).Checked);
                ((RadioButton)panel.Controls.Find("rbFullPanelSize", true)[0]).Checked = true;
                // HideStep with true finishes the step; the full panel choice turns expansion on
                // and kept aspect ratio off, which the aspect reads back as NATIVE.
                step.HideStep(task, true);
                Assert.Equal(1, Expansion());
                Assert.Equal(0, KeptAspectRatio());
                Assert.Equal(LCDIMAGESCALE.NATIVE, Aspect(runtime).LCDImageScaleControls.Control.Current.CurrentImageScale);
            }
        }

        [Fact]
        public void The_older_notebook_panel_scaling_reaches_the_panel_and_its_toggle_cycles_it()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DeviceLCD2", "CLI.Aspect.DeviceLCD2.Graphics.Runtime"))
            {
                SDeviceLCD2 lcd = Aspect(runtime);
                // Cleared settings start the aspect at the aspect-preserving scale; Requested is
                // read, changed and assigned back, so the change holds even if LCDImageScale is a
                // struct.
                Assert.Equal(LCDIMAGESCALE.ASPECT_PRSRVING, lcd.LCDImageScaleControls.Control.Current.CurrentImageScale);
                LCDImageScale scale = lcd.LCDImageScaleControls.Control.Requested;
                scale.CurrentImageScale = LCDIMAGESCALE.CENTERED;
                lcd.LCDImageScaleControls.Control.Requested = scale;
                lcd.IAspect.Put(lcd);
                runtime.Component.Apply();
                Assert.Equal(0, Expansion());
                Assert.Equal(LCDIMAGESCALE.CENTERED, Aspect(runtime).LCDImageScaleControls.Control.Current.CurrentImageScale);

                // centred goes to the kept aspect ratio (the panel offers it), then to the full panel
                ((IDeviceLCD2)lcd.IAspect).TogglePanelSettings();
                // The toggle acts at once, without Put or Apply: from centred, expansion and kept
                // aspect ratio both read 1.
                Assert.Equal(1, Expansion());
                Assert.Equal(1, KeptAspectRatio());
                ((IDeviceLCD2)lcd.IAspect).TogglePanelSettings();
                Assert.Equal(0, KeptAspectRatio());
                // The second toggle leaves expansion on with the kept aspect ratio off, which the
                // aspect reports as NATIVE.
                Assert.Equal(LCDIMAGESCALE.NATIVE, Aspect(runtime).LCDImageScaleControls.Control.Current.CurrentImageScale);
            }
        }
    }
}
