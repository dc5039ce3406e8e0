using System;
using SimulatedDevice;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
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
        private static readonly Display Panel = Device.FindDisplay(0);

        public OlderPanelTests()
        {
            lock (Device.Sync)
            {
                Panel.Settings.Clear();
            }
            System.IO.File.Delete(System.IO.Path.Combine(Host.DataHome, "PRIRETIA", "ACE", "Profiles.xml"));
            Device.NotebookPanel = Device.OlderNotebookPanel = true;
        }

        public void Dispose()
        {
            Device.NotebookPanel = Device.OlderNotebookPanel = false;
        }

        private static SDeviceLCD2 Aspect(InProcessRuntime runtime)
        {
            return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect("DeviceLCD2.0") as SDeviceLCD2;
        }

        private static int Expansion()
        {
            int supported = 0, current = 0, defaultValue = 0;
            ADL.ADL.ADL_Display_ImageExpansion_Get(0, 0, ref supported, ref current, ref defaultValue);
            return current;
        }

        private static int KeptAspectRatio()
        {
            int supported = 0, current = 0, defaultValue = 0;
            ADL.ADL.ADL_Display_PreservedAspectRatio_Get(0, 0, ref supported, ref current, ref defaultValue);
            return current;
        }

        [Fact]
        public void The_older_notebook_panel_scaling_reaches_the_panel_and_its_toggle_cycles_it()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DeviceLCD2", "CLI.Aspect.DeviceLCD2.Graphics.Runtime"))
            {
                SDeviceLCD2 lcd = Aspect(runtime);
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
                Assert.Equal(1, Expansion());
                Assert.Equal(1, KeptAspectRatio());
                ((IDeviceLCD2)lcd.IAspect).TogglePanelSettings();
                Assert.Equal(0, KeptAspectRatio());
                Assert.Equal(LCDIMAGESCALE.NATIVE, Aspect(runtime).LCDImageScaleControls.Control.Current.CurrentImageScale);
            }
        }
    }
}
