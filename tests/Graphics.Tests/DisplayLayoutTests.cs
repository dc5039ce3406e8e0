/*
 * Tests the DisplaysManagerInfo controls of a RuntimeAdapter with no running Runtime. Each test
 * plays the Runtime's part by setting current values through the _Current fields and filling the
 * adapter's lists, then checks UnApplied and what clients can read. Applying a change is imitated
 * by copying Requested into the current value.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using Xunit;

namespace Graphics.Tests
{
    /// <summary>
    /// A display-layout change as the program makes it: a client writes the requested layout on
    /// the adapter's DisplaysManagerInfo, the runtime applies it (its current value follows), and
    /// the adapter reports the change as unapplied until then.
    /// </summary>
    public class DisplayLayoutTests
    {
        /// <summary>
        /// Initialize gives every field its default first. The test then sets the resolution, the
        /// refresh rate, high colour depth and the x position, and the other fields keep their
        /// defaults.
        /// </summary>
        private static ModeInfo Mode(int x, int y, int hz, int xPos)
        {
            var mode = new ModeInfo();
            mode.Initialize();
            mode.XRes = x;
            mode.YRes = y;
            mode.RefreshRate = hz;
            mode.ColourDepth = Bpp.High;
            mode.XPos = xPos;
            return mode;
        }

        [Fact]
        public void RequestedModeIsUnappliedUntilTheRuntimeAppliesIt()
        {
            var runtime = new RuntimeAdapter();
            runtime.Active_Current.SetValue(true);
            runtime.Mode_Current.SetValue(Mode(1024, 768, 60, 0));
            var dm = runtime.S.DisplaysManagerInfo;
            // Requested starts out equal to Current, which gives a baseline with nothing
            // unapplied.
            dm.Mode.Control.Requested = dm.Mode.Control.Current;
            Assert.False(dm.Mode.Control.UnApplied());

            dm.Mode.Control.Requested = Mode(1280, 1024, 60, 0);
            Assert.True(dm.Mode.Control.UnApplied());

            // Applying: the runtime sets the mode and reads it back as current.
            runtime.Mode_Current.SetValue(dm.Mode.Control.Requested);
            Assert.False(dm.Mode.Control.UnApplied());
            Assert.Equal(1280, dm.Mode.Control.Current.XRes);
        }

        [Fact]
        public void PositionCountsOnlyWhileTheAdapterIsActive()
        {
            var runtime = new RuntimeAdapter();
            runtime.Mode_Current.SetValue(Mode(1024, 768, 60, 0));
            var control = runtime.S.DisplaysManagerInfo.Mode.Control;
            // The request differs from the current mode only in XPos, 1024 against 0.
            control.Requested = Mode(1024, 768, 60, 1024);

            // While the adapter is inactive the differing position does not make the mode
            // unapplied; once it is active, the same request does.
            runtime.Active_Current.SetValue(false);
            Assert.False(control.UnApplied());
            runtime.Active_Current.SetValue(true);
            Assert.True(control.UnApplied());
        }

        [Fact]
        public void RequestedMappingIsUnappliedUntilApplied()
        {
            var runtime = new RuntimeAdapter();
            runtime.Active_Current.SetValue(true);
            var current = new MapInfo();
            current.Initialize();
            current.DisplayIDList.Add(new DisplayIDInfo { DisplayIndex = 0 });
            current.Manner = Mannerism.Single;
            runtime.Mapping_Current.SetValue(current);

            var control = runtime.S.DisplaysManagerInfo.Mapping.Control;
            // The copy constructor starts the request from the current map; display 1 and
            // DualClone then make it differ.
            var requested = new MapInfo(current);
            requested.DisplayIDList.Add(new DisplayIDInfo { DisplayIndex = 1 });
            requested.Manner = Mannerism.DualClone;
            control.Requested = requested;
            Assert.True(control.UnApplied());

            runtime.Mapping_Current.SetValue(control.Requested);
            Assert.False(control.UnApplied());
        }

        [Fact]
        public void ClientsSeeTheRuntimeListsOnlyAfterAnUpdate()
        {
            var runtime = new RuntimeAdapter();
            var dm = runtime.S.DisplaysManagerInfo;
            runtime.AvailableDisplays.Add(new DisplayInfo { DisplayIndex = 0, DisplayStatus = true });
            runtime.AvailableDisplays.Add(new DisplayInfo { DisplayIndex = 3, DisplayStatus = false });
            // Displays added on the runtime side stay hidden from clients until
            // UpdateAvailableDisplays runs.
            Assert.Empty(dm.GetAvailableDisplays());

            dm.UpdateAvailableDisplays();
            // Clearing the runtime list after the update leaves the client's two entries, so the
            // update copied them. GetUnconnectedDisplays gives the index of the one whose status
            // is false, 3.
            runtime.AvailableDisplays.Clear();

            Assert.Equal(2, dm.GetAvailableDisplays().Count);
            Assert.Equal(new[] { 3 }, dm.GetUnconnectedDisplays());
        }

        [Fact]
        public void TheCopyForClientsKeepsTheValuesButNotTheRuntimeLists()
        {
            var runtime = new RuntimeAdapter();
            runtime.ModeList.Add(Mode(800, 600, 60, 0));
            runtime.S.DisplaysManagerInfo.UpdateModeList();
            runtime.ControllerDEMAdapterIndexList.SetValue(new List<int> { 0, 1 });

            // The copy is taken after one mode was published. The mode added afterwards does not
            // reach the copy even after its UpdateModeList. The index list {0, 1} gives 1 as the
            // second controller's adapter index.
            var copy = new SGraphicsAdapter(runtime.S);
            runtime.ModeList.Add(Mode(1024, 768, 60, 0));
            copy.DisplaysManagerInfo.UpdateModeList();

            Assert.Single(copy.DisplaysManagerInfo.GetModeList());
            Assert.Equal(1, copy.DisplaysManagerInfo.SecondControllerDEMAdapterIndex);
        }

        [Fact]
        public void ControllerWithoutEntriesHasNoAdapterAndNoMappings()
        {
            var runtime = new RuntimeAdapter();
            var dm = runtime.S.DisplaysManagerInfo;
            // Only a mapping list is added and no controller index list, so the first controller's
            // adapter index is expected to be -1. The primary controller gets {0, 2}, and the
            // secondary, which has no entry, gets an empty list.
            runtime.ControllerPossibleMappingList.Add(new List<int> { 0, 2 });
            dm.UpdatePossibleControllerMappingList();

            Assert.Equal(-1, dm.FirstControllerDEMAdapterIndex);
            Assert.Equal(new[] { 0, 2 }, dm.GetOneControllerPossibleMappingList((int)DisplaysManagerInfo.ControllerIndex.ControllerPrimary));
            Assert.Empty(dm.GetOneControllerPossibleMappingList((int)DisplaysManagerInfo.ControllerIndex.ControllerSecondary));
        }
    }
}
