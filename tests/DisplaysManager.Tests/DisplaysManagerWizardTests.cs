using System;
using System.Linq;
using System.Reflection;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DisplaysManager.Tests
{
    /// <summary>
    /// The Displays Manager wizard's jobs through its own code and the Graphics caste of a Runtime in this process,
    /// over the simulated card showing one desktop (the flat panel; the wizard's display settings and rotation tasks
    /// are offered only then).
    /// </summary>
    public class DisplaysManagerWizardTests : IDisposable
    {
        private readonly InProcessRuntime runtime;

        public DisplaysManagerWizardTests()
        {
            lock (Device.Sync)
            {
                Device.FindDisplay(1).Mapped = false;
                Device.FindDisplay(0).Current = Device.FindDisplay(0).Modes.Last().Copy();
                Device.FindDisplay(0).Orientation = 0;
            }
            runtime = new InProcessRuntime();
        }

        public void Dispose()
        {
            runtime.Dispose();
            lock (Device.Sync) { Device.FindDisplay(1).Mapped = true; }
        }

        private SGraphicsAdapter Adapter
        {
            get { return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) as SGraphicsAdapter; }
        }

        private static MethodInfo ModesGeneration(string name)
        {
            return Assembly.Load("CLI.Aspect.DisplaysManager.Graphics.Wizard").GetType("VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.ModesGeneration")
                .GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic);
        }

        /// <summary>The display settings step: the resolution the user picks in its list, as the step puts and applies it.</summary>
        private void Apply(Func<ModeInfo, ModeInfo> change)
        {
            SGraphicsAdapter adapter = Adapter;
            ModeInfo mode = adapter.DisplaysManagerInfo.Mode.Control.Requested;
            adapter.DisplaysManagerInfo.Mode.Control.Requested = change(mode);
            adapter.IAdapter.Put(adapter, false, VELVIVEX.CLI.Foundation.PutType.Client);
            runtime.Component.Apply(VELVIVEX.CLI.Foundation.ApplyType.Restorable);
        }

        [Fact]
        public void The_resolution_picked_in_the_display_settings_list_reaches_the_card_and_reads_back()
        {
            ModeInfo current = Adapter.DisplaysManagerInfo.Mode.Control.Current;
            string text = (string)ModesGeneration("BuildResolutionStrings").Invoke(null, new object[] { 1024, 768, 4, 4, false });
            Apply(mode =>
            {
                object[] args = { text, mode.XRes, mode.YRes, false };
                ModesGeneration("ResolutionFromString").Invoke(null, args);
                mode.XRes = (int)args[1];
                mode.YRes = (int)args[2];
                return mode;
            });

            lock (Device.Sync) { Assert.Equal("1024x768", Device.FindDisplay(0).Current.Width + "x" + Device.FindDisplay(0).Current.Height); }
            Assert.True(Host.WaitFor(() => Adapter.DisplaysManagerInfo.Mode.Control.Current.XRes == 1024));
            Assert.Equal(768, Adapter.DisplaysManagerInfo.Mode.Control.Current.YRes);
            Assert.NotEqual(1024, current.XRes);
        }

        [Fact]
        public void A_portrait_desktop_lists_its_resolutions_turned_and_reads_them_back_the_right_way_round()
        {
            string text = (string)ModesGeneration("BuildResolutionStrings").Invoke(null, new object[] { 1024, 768, 4, 4, true });
            object[] args = { text, 0, 0, true };
            ModesGeneration("ResolutionFromString").Invoke(null, args);
            Assert.Equal(new object[] { 1024, 768 }, new[] { args[1], args[2] });
            Assert.NotEqual((string)ModesGeneration("BuildResolutionStrings").Invoke(null, new object[] { 1024, 768, 4, 4, false }), text);

            // a text that is no resolution changes neither
            args = new object[] { "", 800, 600, false };
            ModesGeneration("ResolutionFromString").Invoke(null, args);
            Assert.Equal(new object[] { 800, 600 }, new[] { args[1], args[2] });
        }

        [Fact]
        public void Portrait_chosen_in_the_rotation_step_turns_the_desktop_on_the_card()
        {
            Apply(mode => { mode.Orientation = Angle.Degrees90; return mode; });

            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Device.FindDisplay(0).Orientation == 90; } }));
            Assert.True(Host.WaitFor(() => Adapter.DisplaysManagerInfo.Mode.Control.Current.Orientation == Angle.RotateRight));
        }

        [Fact]
        public void The_easy_setup_counts_the_connected_displays_whether_they_show_a_desktop_or_not()
        {
            DisplaysManagerInfo info = Adapter.DisplaysManagerInfo;
            // the flat panel shows the desktop; the CRT monitor and the TV are plugged in but off
            Assert.Equal(new[] { 0, 1, 2 }, info.GetAllMappedAndOffConnectedDisplays());
            Assert.Empty(info.GetMappedAndUnconnectedDisplays());

            lock (Device.Sync) { Device.FindDisplay(2).Connected = false; }
            try
            {
                runtime.Component.Detect();
                Assert.True(Host.WaitFor(() => Adapter.DisplaysManagerInfo.GetAllMappedAndOffConnectedDisplays().Length == 2));
            }
            finally
            {
                lock (Device.Sync) { Device.FindDisplay(2).Connected = true; }
            }
        }
    }
}
