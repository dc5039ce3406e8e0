using System;
using PRIRETIA.MACE;
using SimulatedDevice;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace OtherPrograms.Tests
{
    /// <summary>
    /// PRIRETIA.MACE's colour layer over the Runtime's colour aspect of the primary display, on a driver of each colour
    /// generation: what it previews and applies reaches the simulated card and reads back; Cancel restores it.
    /// </summary>
    public sealed class ColourLayerTests : IDisposable
    {
        public ColourLayerTests()
        {
            lock (Device.Sync)
            {
                Device.Settings.Remove("DEM.Gamma");
            }
        }

        public void Dispose()
        {
            Device.ColourAspect = "DisplaysColour2";
        }

        private static ushort CardRamp(int level)
        {
            return Device.Get(Device.Settings, "DEM.Gamma", new ControllerGamma16Data()).TriGamma16[level].RgbtGreen;
        }

        [Fact]
        public void FirstGenerationPreviewsOnTheCardCancelsAndApplies()
        {
            Device.ColourAspect = "DisplaysColour";
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DisplaysColour", "CLI.Aspect.DisplaysColour.Graphics.Runtime"))
            {
                ColourLayer colour = new ColourLayer(runtime.Component);
                Assert.Equal(16.67f, colour.getGamma(), 2);
                Assert.Equal(1, colour.setGamma(50));
                Assert.True(CardRamp(128) > 128 * 257 + 10000);

                colour.Cancel();
                Assert.InRange(CardRamp(128), 128 * 257 - 300, 128 * 257 + 300);
                Assert.Equal(16.67f, new ColourLayer(runtime.Component).getGamma(), 2);

                colour.setBrightness(75);
                colour.Apply();
                Assert.Equal(75f, new ColourLayer(runtime.Component).getBrightness(), 2);
                Assert.True(CardRamp(0) > 5000);
                colour.Disconnect();
            }
        }

        [Fact]
        public void SecondGenerationAppliesTheDesktopColourAndCancelsARequest()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DisplaysColour2", "CLI.Aspect.DisplaysColour2.Graphics.Runtime"))
            {
                ColourLayer colour = new ColourLayer(runtime.Component);
                Assert.Equal(50f, colour.getContrast());
                colour.setContrast(60);
                colour.Apply();
                Assert.Equal(60f, new ColourLayer(runtime.Component).getContrast());
                ushort applied = CardRamp(128);
                Assert.True(applied > 128 * 257 + 2000);
                colour.Disconnect();

                colour = new ColourLayer(runtime.Component);
                colour.setGamma(60);
                colour.Cancel();
                colour.Apply();
                Assert.Equal(16.67f, new ColourLayer(runtime.Component).getGamma(), 2);
                Assert.Equal(applied, CardRamp(128));
                colour.Disconnect();
            }
        }
    }
}
