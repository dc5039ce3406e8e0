/*
 * Checks, over a Runtime started as a separate process, that a client in this process sees the
 * adapter and its displays and can apply and revert a mode. Both tests share one RuntimeProcess
 * through the class fixture. The mode test therefore ends by reverting to the starting
 * 1680x1050@60 that the other test expects, whichever runs first.
 */
using System.Linq;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using Xunit;

namespace VELVIVEX.GraphicsRuntime.Tests
{
    /// <summary>
    /// A client in this process and the Runtime in another, started as a user starts it.
    /// </summary>
    [Collection("2 Runtime in another process")]
    public class GraphicsRuntimeProcessTests : IClassFixture<RuntimeProcess>
    {
        private readonly RuntimeProcess runtime;

        public GraphicsRuntimeProcessTests(RuntimeProcess runtime)
        {
            this.runtime = runtime;
        }

        /// <summary>
        /// Fetches adapter 0 anew from the remote Runtime on every read, so a read after Apply sees
        /// the state as it is then rather than an earlier copy.
        /// </summary>
        private SGraphicsAdapter Adapter
        {
            get { return (SGraphicsAdapter)runtime.Runtime.GetSCaste("Graphics").ICaste.GetSAdapter(0); }
        }

        [Fact]
        public void The_runtime_finds_the_adapter_and_its_displays_and_a_client_reads_them_through_the_caste()
        {
            IComponent component = runtime.Runtime;
            // The Graphics caste must be the first name the component reports.
            Assert.Equal("Graphics", component.GetSCasteNames()[0]);
            ICaste caste = component.GetSCaste("Graphics").ICaste;
            Assert.Equal(1, caste.GetNumberOfAdapters());

            SGraphicsAdapter adapter = Adapter;
            Assert.True(adapter.Active && adapter.Present && adapter.PRIRETIASpecific);
            Assert.True(adapter.DisplaysManagerInfo.Primary.Control.Current);
            Assert.Equal(new[] { "Digital Flat Panel", "CRT Monitor", "TV" },
                adapter.DisplaysManagerInfo.GetAvailableDisplays().Select(d => d.DisplayName).ToArray());
            Assert.Equal(new[] { DisplayType.DFP, DisplayType.CRT, DisplayType.TV },
                adapter.DisplaysManagerInfo.GetAvailableDisplays().Select(d => d.DisplayType).ToArray());
            Assert.Equal(new[] { 0, 1 }, adapter.DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList.Select(d => d.DisplayIndex).ToArray());
            Assert.Equal("1680x1050@60", Host.Size(adapter.DisplaysManagerInfo.Mode.Control.Current));
            Assert.Contains(adapter.DisplaysManagerInfo.GetModeList(), m => "1280x1024@60" == Host.Size(m));
        }

        [Fact]
        public void A_mode_applied_from_a_client_reads_back_from_the_device_and_a_revert_restores_the_earlier_one()
        {
            IComponent component = runtime.Runtime;
            SGraphicsAdapter adapter = Adapter;
            adapter.DisplaysManagerInfo.Mode.Control.Requested = Host.Mode(1280, 1024, 60);
            // The request travels inside the adapter state put back through the adapter's own
            // IAdapter as a client; the component's Apply then acts on it.
            adapter.IAdapter.Put(adapter, false, PutType.Client);
            component.Apply();

            // Read through the Adapter property, not the local adapter, so the value comes from
            // the state after Apply.
            Assert.Equal("1280x1024@60", Host.Size(Adapter.DisplaysManagerInfo.Mode.Control.Current));
            Assert.True(component.GetSCaste("Graphics").ICaste.IsRestoreAvailable());

            // Revert names the caste and its DisplaysManager feature; afterwards nothing is left
            // to restore.
            component.Revert("Graphics", SGraphicsCaste.DisplaysManager_Name, null);
            Assert.Equal("1680x1050@60", Host.Size(Adapter.DisplaysManagerInfo.Mode.Control.Current));
            Assert.False(component.GetSCaste("Graphics").ICaste.IsRestoreAvailable());
        }
    }
}
