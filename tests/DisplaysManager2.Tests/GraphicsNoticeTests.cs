using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DisplaysManager2.Tests
{
    /// <summary>
    /// The Graphics caste's notices as a client takes them: the Displays Manager 2 page shows the desktops of the last
    /// notice it is told.
    /// </summary>
    public class GraphicsNoticeTests
    {
        [Fact]
        public void A_client_is_told_the_Graphics_castes_notices_in_the_order_they_were_raised()
        {
            using (DesktopMappingTests.Desktops desktops = new DesktopMappingTests.Desktops(() => { }))
            {
                List<SGraphicsAdapter> adapters;
                IDisplayManagerCCAAContext context = desktops.Context(out adapters);
                IGraphicsCaste caste = desktops.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste as IGraphicsCaste;
                // the client is still busy with the first notice when the next change is raised: a notice told beside it
                // (on a thread of its own) would come within two seconds
                ManualResetEvent nextRaised = new ManualResetEvent(false);
                ManualResetEvent toldBeside = new ManualResetEvent(false);
                List<SAdapter[]> taken = new List<SAdapter[]>();
                int told = 0;
                int busy = 0;
                NotifyGraphicsCaste client = (newSCaste, newSAdapters) =>
                {
                    if (1 < Interlocked.Increment(ref busy)) { toldBeside.Set(); }
                    if (1 == Interlocked.Increment(ref told))
                    {
                        nextRaised.WaitOne(30000);
                        toldBeside.WaitOne(2000);
                    }
                    lock (taken) { taken.Add(newSAdapters); }
                    Interlocked.Decrement(ref busy);
                };
                caste.GraphicsCasteValueChanges += client;
                try
                {
                    context.SetPrimary(adapters[1]);
                    Assert.True(Host.WaitFor(() => 1 <= told));
                    context = desktops.Context(out adapters);
                    context.SetPrimary(adapters[0]);
                    nextRaised.Set();

                    // the client ends with the desktops as they are (the first desktop the primary one again), each notice
                    // told once the one before it was taken
                    Assert.True(Host.WaitFor(() =>
                    {
                        lock (taken)
                        {
                            return 2 <= taken.Count && taken.Last().OfType<SGraphicsAdapter>()
                                .Any(adapter => adapter.DisplaysManagerInfo.Primary.Control.Current && 0 == Device.ControllerOfAdapter(adapter.Index));
                        }
                    }));
                    Assert.False(toldBeside.WaitOne(0));
                }
                finally
                {
                    nextRaised.Set();
                    caste.GraphicsCasteValueChanges -= client;
                }
            }
        }
    }
}
