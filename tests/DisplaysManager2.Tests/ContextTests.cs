using System.Collections.Generic;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DisplaysManager2.Tests
{
    /// <summary>
    /// The Displays Manager's jobs through its context (DMContext), as the Displays Manager pages' activities call
    /// it, over the Runtime in this process and the simulated card.
    /// </summary>
    public class ContextTests
    {
        /// <summary>The context, updated with the caste and adapters the Runtime publishes, as DB_SurfacesManager does.</summary>
        private static IDisplayManagerCCAAContext Context(InProcessRuntime runtime, out SGraphicsAdapter adapter)
        {
            SCaste caste = runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
            IRuntimeConnector connector;
            IDisplayManagerCCAAContext context = new DisplayManagerCCAANContext(out connector);
            List<SGraphicsAdapter> adapters = new List<SGraphicsAdapter>();
            foreach (SAdapter sAdapter in caste.ICaste.GetSAdapters())
            {
                adapters.Add(sAdapter as SGraphicsAdapter);
            }
            connector.Update(caste, adapters, caste.ICaste as IGraphicsCaste);
            adapter = adapters[0];
            return context;
        }

        private static int PanelOrientation
        {
            get { lock (Device.Sync) { return Device.FindDisplay(0).Orientation; } }
        }

        [Fact]
        public void Rotating_a_desktop_turns_it_on_the_card_and_the_revert_after_the_countdown_turns_it_back()
        {
            // One desktop (the flat panel): the CRT as a second desktop needs a cousin adapter that the simulated card
            // does not have (README, Displays Manager).
            lock (Device.Sync) { Device.FindDisplay(1).Mapped = false; }
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime())
                {
                    SGraphicsAdapter adapter;
                    IDisplayManagerCCAAContext context = Context(runtime, out adapter);
                    Assert.True(context.IsAdapterPrimary(adapter));

                    context.Rotate(adapter, Angle.RotateRight);
                    Assert.Equal(90, PanelOrientation);
                    Assert.Equal(Angle.RotateRight, (runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) as SGraphicsAdapter).DisplaysManagerInfo.Mode.Control.Current.Orientation);

                    // The page's revert dialog answers no (or its countdown ends): the page has the Runtime revert.
                    runtime.Component.Revert(SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysManager_Name, null);
                    Assert.Equal(0, PanelOrientation);
                }
            }
            finally
            {
                lock (Device.Sync)
                {
                    Device.FindDisplay(0).Orientation = 0;
                    Device.FindDisplay(1).Mapped = true;
                }
            }
        }

        [Fact]
        public void The_first_display_of_a_cloned_desktop_is_its_preferred_one()
        {
            // The flat panel and the CRT show one desktop (cloned).
            lock (Device.Sync) { Device.FindDisplay(1).Target = 0; }
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime())
                {
                    SGraphicsAdapter adapter;
                    IDisplayManagerCCAAContext context = Context(runtime, out adapter);
                    Assert.Equal(Mannerism.DualClone, context.GetManner(adapter));
                    List<DisplayInfo> displays = new List<DisplayInfo>(context.GetEnabledDisplays());
                    Assert.Equal(2, displays.Count);
                    Assert.True(context.IsPrefered(displays.Find(display => display.DisplayIndex == 0)));
                    Assert.False(context.IsPrefered(displays.Find(display => display.DisplayIndex == 1)));
                }
            }
            finally
            {
                lock (Device.Sync) { Device.FindDisplay(1).Target = 1; }
            }
        }
    }
}
