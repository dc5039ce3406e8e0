using System;
using System.Linq;
using SimulatedDevice;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DevicePanels.Tests
{
    public class PanelTests
    {
        private static T Aspect<T>(InProcessRuntime runtime, string name) where T : SAspect
        {
            return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(name) as T;
        }

        [Fact]
        public void ExploreLcd()
        {
            Device.NotebookPanel = true;
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime("RT_DeviceLCD/DeviceLCD2", "CLI.Aspect.DeviceLCD.Graphics.Runtime"))
                {
                    SDeviceLCD lcd = Aspect<SDeviceLCD>(runtime, "DeviceLCD.0");
                    Assert.NotNull(lcd);
                    Console.WriteLine(lcd.LCDImageScaleControls.Control.Current + " / " + lcd.DeviceInfo.DisplayState + " " + lcd.LCDInfoText.Control.Current + " cr " + lcd.CustomResolutionsControls.Usability.Supported);
                }
            }
            finally { Device.NotebookPanel = false; }
        }

        [Fact]
        public void Explore()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DeviceDFP/DeviceDFP2", "CLI.Aspect.DeviceDFP.Graphics.Runtime"))
            {
                SDeviceDFP dfp = Aspect<SDeviceDFP>(runtime, "DeviceDFP.0");
                Assert.NotNull(dfp);
                Console.WriteLine(dfp.DFPImageScaleControls.Control.Current + " / " + dfp.DeviceInfo.DisplayState + " supported " + dfp.CustomResolutionsControls.Usability.Supported);
            }
        }
    }
}
