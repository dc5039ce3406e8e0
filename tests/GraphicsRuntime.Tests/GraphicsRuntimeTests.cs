/*
 * Runs the Graphics caste inside this process over the simulated device. It checks apply, refusal,
 * cancel, accept, forced apply, detection and caste order against what the device itself shows.
 * Each test builds and disposes its own InProcessRuntime, but the device state is static and
 * outlives it. Every test therefore leaves display 0 at the starting 1680x1050@60 and display 2
 * connected.
 */
using System.Collections.Generic;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using Xunit;

namespace VELVIVEX.GraphicsRuntime.Tests
{
    /// <summary>
    /// The Graphics caste in a Runtime in this process, over the simulated adapter of this process, whose
    /// state the tests read and put back.
    /// </summary>
    [Collection("1 Runtime in this process")]
    public class GraphicsRuntimeTests
    {
        /// <summary>
        /// Reads display 0's current mode straight from the device under its lock, formatted like
        /// Host.Size, for example 1024x768@60, so tests compare the device itself with what the
        /// adapter reports.
        /// </summary>
        private static string PanelMode
        {
            get { lock (Device.Sync) { Mode mode = Device.FindDisplay(0).Current; return mode.Width + "x" + mode.Height + "@" + mode.RefreshRate; } }
        }

        /// <summary>
        /// Sets the requested mode on a freshly fetched adapter state and puts that same object
        /// back with the given put type, without forcing a change notification.
        /// </summary>
        private static void Request(InProcessRuntime runtime, ModeInfo mode, PutType putType)
        {
            SGraphicsAdapter adapter = runtime.Adapter;
            adapter.DisplaysManagerInfo.Mode.Control.Requested = mode;
            adapter.IAdapter.Put(adapter, false, putType);
        }

        [Fact]
        public void An_applied_mode_is_the_one_the_device_shows_and_a_revert_puts_the_earlier_one_back()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                Request(runtime, Host.Mode(1024, 768, 60), PutType.Client);
                runtime.Component.Apply();
                Assert.Equal("1024x768@60", PanelMode);
                Assert.Equal("1024x768@60", Host.Size(runtime.Adapter.DisplaysManagerInfo.Mode.Control.Current));

                runtime.Component.Revert(SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysManager_Name, null);
                Assert.Equal("1680x1050@60", PanelMode);
                Assert.False(runtime.Caste.IsRestoreAvailable());
            }
        }

        [Fact]
        public void A_mode_the_adapter_cannot_show_is_refused_when_a_client_puts_it_and_nothing_reaches_the_device()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                Request(runtime, Host.Mode(1111, 777, 60), PutType.Client);
                // A refused request reads back as the current mode, 1680x1050@60, instead of
                // 1111x777.
                Assert.Equal("1680x1050@60", Host.Size(runtime.Adapter.DisplaysManagerInfo.Mode.Control.Requested));

                runtime.Component.Apply();
                Assert.Equal("1680x1050@60", PanelMode);
            }
        }

        [Fact]
        public void A_cancel_returns_the_requested_mode_to_the_current_one_and_the_device_keeps_its_mode()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                Request(runtime, Host.Mode(800, 600, 60), PutType.Client);
                // The request is pending but not yet applied until Apply or Cancel.
                Assert.True(runtime.Caste.UnApplied());

                runtime.Component.Cancel();
                Assert.Equal("1680x1050@60", Host.Size(runtime.Adapter.DisplaysManagerInfo.Mode.Control.Requested));
                Assert.False(runtime.Caste.UnApplied());
                runtime.Component.Apply();
                Assert.Equal("1680x1050@60", PanelMode);
            }
        }

        [Fact]
        public void A_change_that_is_kept_or_applied_without_revert_leaves_nothing_to_revert()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                Request(runtime, Host.Mode(1280, 1024, 60), PutType.Client);
                runtime.Component.Apply();
                Assert.True(runtime.Caste.IsRestoreAvailable());
                // After Accept the change can no longer be reverted, so the Revert below leaves
                // 1280x1024@60 on the panel.
                runtime.Component.Accept();
                Assert.False(runtime.Caste.IsRestoreAvailable());
                runtime.Component.Revert(SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysManager_Name, null);
                Assert.Equal("1280x1024@60", PanelMode);

                Request(runtime, Host.Mode(1680, 1050, 60), PutType.Client);
                // A forced apply sets the mode without leaving anything to restore, unlike the
                // plain Apply above.
                runtime.Component.Apply(ApplyType.Force);
                Assert.Equal("1680x1050@60", PanelMode);
                Assert.False(runtime.Caste.IsRestoreAvailable());
            }
        }

        [Fact]
        public void Detection_finds_a_display_unplugged_and_plugged_in_again()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                try
                {
                    // Device is static and shared with later tests, so the display is unplugged
                    // inside try and plugged back in by finally even if an assertion fails.
                    lock (Device.Sync) { Device.FindDisplay(2).Connected = false; }
                    runtime.Component.Detect();
                    Assert.False(runtime.Adapter.DisplaysManagerInfo.GetAvailableDisplays()[2].DisplayStatus);
                    Assert.Equal(new[] { 2 }, runtime.Adapter.DisplaysManagerInfo.GetUnconnectedDisplays());
                }
                finally
                {
                    lock (Device.Sync) { Device.FindDisplay(2).Connected = true; }
                }
                // Detects again after reconnecting, so the runtime's view matches the device
                // before the runtime is disposed.
                runtime.Component.Detect();
                Assert.True(runtime.Adapter.DisplaysManagerInfo.GetAvailableDisplays()[2].DisplayStatus);
            }
        }

        [Fact]
        public void The_graphics_caste_comes_first_whatever_its_place_and_version_in_the_manifest()
        {
            // Platform is listed before Graphics in the manifest, yet the reported order puts
            // Graphics first.
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PlatformCaste", "RT_GraphicsCaste_2"))
            {
                Assert.Equal(new[] { "Graphics", "Platform" }, runtime.Component.GetSCasteNames());
            }
        }
    }
}
