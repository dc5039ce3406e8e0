/*
 * Runs a colour layer against the Runtime's colour aspect of the primary display, one generation
 * per test, with each test building and disposing its own runtime. xUnit runs the constructor and
 * Dispose around each test. The constructor removes the card's stored gamma ramp, so CardRamp
 * reads a default ramp until one is written. Dispose sets the colour generation back to
 * DisplaysColour2 after the first test switches it. Results are checked both on the simulated
 * card's ramp and through a new layer that reads the aspect back.
 */
using System;
using System.Reflection;
using System.Threading;
using PRIRETIA.MACE;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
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
            // Device.Settings is shared with the simulated card, so it is changed only under
            // Device.Sync.
            lock (Device.Sync)
            {
                Device.Settings.Remove("DEM.Gamma");
            }
        }

        public void Dispose()
        {
            Device.ColourAspect = "DisplaysColour2";
        }

        /// <summary>
        /// Returns the green entry of the card's 16-bit ramp at a level of 0 to 255. A linear ramp
        /// holds level times 257 there (255 * 257 = 65535), so the middle level 128 reads 32896.
        /// </summary>
        private static ushort CardRamp(int level)
        {
            return Device.Get(Device.Settings, "DEM.Gamma", new ControllerGamma16Data()).TriGamma16[level].RgbtGreen;
        }

        [Fact]
        public void FirstGenerationPreviewsOnTheCardCancelsAndApplies()
        {
            // The generation is chosen before the runtime starts, so that the runtime loads the
            // first-generation aspect.
            Device.ColourAspect = "DisplaysColour";
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DisplaysColour", "CLI.Aspect.DisplaysColour.Graphics.Runtime"))
            {
                ColourLayer colour = new ColourLayer(runtime.Component);
                // Gamma is compared to two decimal places.
                Assert.Equal(16.67f, colour.getGamma(), 2);
                Assert.Equal(1, colour.setGamma(50));
                // After setGamma(50) the middle entry must lie more than 10000 above linear, above
                // 42896: the preview is already on the card before any Apply.
                Assert.True(CardRamp(128) > 128 * 257 + 10000);

                colour.Cancel();
                // Cancel must bring the middle entry back to within 300 of the linear 32896.
                Assert.InRange(CardRamp(128), 128 * 257 - 300, 128 * 257 + 300);
                Assert.Equal(16.67f, new ColourLayer(runtime.Component).getGamma(), 2);

                colour.setBrightness(75);
                colour.Apply();
                Assert.Equal(75f, new ColourLayer(runtime.Component).getBrightness(), 2);
                // With brightness 75 applied, the darkest entry rises above 5000.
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
                // The applied ramp is kept, so it can be checked that a cancelled request later
                // leaves it unchanged.
                ushort applied = CardRamp(128);
                Assert.True(applied > 128 * 257 + 2000);
                colour.Disconnect();

                colour = new ColourLayer(runtime.Component);
                colour.setGamma(60);
                colour.Cancel();
                // Apply after Cancel must write nothing new: the gamma and the ramp both stay as
                // they were.
                colour.Apply();
                Assert.Equal(16.67f, new ColourLayer(runtime.Component).getGamma(), 2);
                Assert.Equal(applied, CardRamp(128));
                colour.Disconnect();
            }
        }

        [Fact]
        public void DisconnectStopsTheShellPoll()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DisplaysColour2", "CLI.Aspect.DisplaysColour2.Graphics.Runtime"))
            {
                ColourLayer colour = new ColourLayer(runtime.Component);
                // The layer's private System.Threading.Timer is read by reflection, so that the
                // test can check it is disposed.
                Timer poll = (Timer)typeof(ColourLayer).GetField("m_Timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(colour);
                colour.Disconnect();
                // (a timer that can no longer be set ticks no more: the layer no longer rewrites the colour when the shell starts or ends)
                Assert.Throws<ObjectDisposedException>(() => poll.Change(500, 500));
            }
        }

        [Fact]
        public void SecondGenerationKeepsTheThreeValuesOfOneApplyWhenTheFirstPutsNoticeComesLate()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_DisplaysColour2", "CLI.Aspect.DisplaysColour2.Graphics.Runtime"))
            {
                // The test hooks the aspect's ValueChanges. The handler signals told and then
                // blocks until go, so that a notice is held back while the layer's setters run.
                ColourLayer colour = new ColourLayer(runtime.Component);
                // the Runtime tells its clients one notice after the other: a client that waits holds back the layer's
                IGraphicsCaste caste = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste as IGraphicsCaste;
                ICCAA aspect = caste.GetSAspect(caste.GetPrimary(), "DisplaysColour2").IAspect;
                ColourSetting start = (aspect.Get() as SDisplaysColour2).Desktop.Control.Current;
                AutoResetEvent told = new AutoResetEvent(false), go = new AutoResetEvent(false);
                bool holding = true;
                NotifyCCAA waiting = (sender, state) => { if (holding) { told.Set(); go.WaitOne(); } };
                aspect.ValueChanges += waiting;
                try
                {
                    // This waits until a notice is held, so that the notices that follow queue
                    // behind it.
                    Assert.True(told.WaitOne(30000));
                    colour.setBrightness(75);
                    colour.setContrast(60);
                    // the brightness's notice reaches the layer between the contrast and the gamma
                    go.Set();
                    Assert.True(told.WaitOne(30000));
                    colour.setGamma(30);
                }
                finally
                {
                    // The handler is removed and holding cleared before go is set, so the blocked
                    // handler returns and any later notice passes straight through.
                    aspect.ValueChanges -= waiting;
                    holding = false;
                    go.Set();
                }
                colour.Apply();

                ColourLayer readBack = new ColourLayer(runtime.Component);
                // Gamma is rounded to two places, so 30 compares exactly.
                float[] values = { readBack.getBrightness(), readBack.getContrast(), (float)Math.Round(readBack.getGamma(), 2) };
                readBack.Disconnect();
                colour.Disconnect();

                // (the colour the other tests start from)
                SDisplaysColour2 applied = aspect.Get() as SDisplaysColour2;
                // The starting colour is restored before the assertion, so that a failed test
                // still leaves the colour on the simulated card, which outlives this runtime, as
                // the other tests expect.
                applied.Desktop.Control.Requested = start;
                aspect.Put(applied);
                runtime.Component.Apply();
                Assert.Equal(new[] { 75f, 60f, 30f }, values);
            }
        }
    }
}
