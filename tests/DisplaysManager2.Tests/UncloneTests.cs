/*
 * Drives the display manager context through unclone, clone, replace, manner-change, disable and
 * swap jobs against the simulated card, then checks which desktop each display shows. Each test
 * opens a Desktops scope with a setup action, takes a context with its adapter list, makes one or
 * two calls, and compares Shown() with the expected row: one entry per display (flat panel, CRT,
 * TV), holding the desktop it shows or -1 for none. Desktops.Revert is then expected to bring back
 * the row from before the last applied change. Where a test reads the manner or the active
 * adapters back, it takes a fresh context so the read sees the applied state.
 */
using System.Collections.Generic;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.UserJobs.Tests;
using Xunit;
using static VELVIVEX.DisplaysManager2.Tests.DesktopMappingTests;

namespace VELVIVEX.DisplaysManager2.Tests
{
    /// <summary>
    /// The Displays Manager pages' jobs on one display through the display manager context (DMContext), as their
    /// activities call it, over the Runtime in this process and the card with an adapter per desktop: the flat panel
    /// shows the first desktop; the CRT clones it or shows the second.
    /// </summary>
    public class UncloneTests
    {
        /// <summary>
        /// Copies GetAllDisplays into a list and finds the display by DisplayIndex; List.Find gives
        /// null when no display has that index. In these tests 0 is the flat panel, 1 the CRT and 2
        /// the TV.
        /// </summary>
        private static DisplayInfo Display(IDisplayManagerCCAAContext context, int index)
        {
            return new List<DisplayInfo>(context.GetAllDisplays()).Find(d => d.DisplayIndex == index);
        }

        [Fact]
        public void Uncloning_the_CRT_leaves_the_desktop_on_the_panel_and_the_revert_clones_again()
        {
            using (Desktops desktops = new Desktops(Clone))
            {
                List<SGraphicsAdapter> adapters;
                IDisplayManagerCCAAContext context = desktops.Context(out adapters);
                // The CRT (index 1) leaves the first adapter's desktop; AutoApply follows, as the
                // activities call it.
                context.Unclone(Display(context, 1), adapters[0]);
                context.AutoApply();

                // Row {0, -1, -1}: the panel keeps desktop 0, the CRT shows nothing and the TV
                // stays off.
                Assert.Equal(new[] { 0, -1, -1 }, Shown());
                // Context is called again on every poll, so the manner comes from a context built
                // after the apply and must become Single.
                Assert.True(Host.WaitFor(() => desktops.Context(out adapters).GetManner(adapters[0]) == Mannerism.Single));
                desktops.Revert();
                // The revert puts the CRT back on desktop 0 beside the panel, which is the cloned
                // starting row.
                Assert.Equal(new[] { 0, 0, -1 }, Shown());
            }
        }

        [Fact]
        public void A_single_display_chosen_in_the_wizard_for_a_cloned_desktop_turns_the_CRT_off()
        {
            using (Desktops desktops = new Desktops(Clone))
            {
                // Runs the wizard through the DesktopMappingTests helper with the "DisableDevices"
                // job; the numbers are handed on as they stand.
                Wizard(desktops, "DisableDevices", 0, 1, 1, -1);

                Assert.Equal(new[] { 0, -1, -1 }, Shown());
                desktops.Revert();
                Assert.Equal(new[] { 0, 0, -1 }, Shown());
            }
        }

        [Fact]
        public void Cloning_the_free_CRT_onto_the_desktop_shows_the_desktop_on_both_displays()
        {
            // Clone, then unmapping the CRT, starts from {0, -1, -1} with the CRT's controller
            // free, which is also the row the revert must restore.
            using (Desktops desktops = new Desktops(() => { Clone(); Device.FindDisplay(1).Mapped = false; }))
            {
                List<SGraphicsAdapter> adapters;
                IDisplayManagerCCAAContext context = desktops.Context(out adapters);
                // A free controller is available here, unlike the TV test below, where the other
                // controller is taken and this returns false.
                Assert.True(context.IsAdapterForCloneAvailable(Display(context, 1), adapters[0]));
                context.AvailableAdapterClone(adapters[0], Display(context, 1));
                context.AutoApply();

                Assert.Equal(new[] { 0, 0, -1 }, Shown());
                desktops.Revert();
                Assert.Equal(new[] { 0, -1, -1 }, Shown());
            }
        }

        [Fact]
        public void Cloning_the_free_CRT_where_the_TV_holds_the_other_controller_takes_the_TVs_desktop_and_shows_the_first_on_both()
        {
            // the TV shows the second desktop (SIMULATED_TV=on), the flat panel's desktop at a size the CRT has
            using (Desktops desktops = new Desktops(() => { Clone(); Device.FindDisplay(1).Mapped = false; Device.FindDisplay(2).Mapped = true; Device.FindDisplay(2).Target = 1; Device.FindDisplay(2).X = 1024; }))
            {
                List<SGraphicsAdapter> adapters;
                IDisplayManagerCCAAContext context = desktops.Context(out adapters);
                // as ActivityCloneDisplay: no free controller, the one display to replace, on a desktop the clone takes away
                Assert.False(context.IsAdapterForCloneAvailable(Display(context, 1), adapters[0]));
                // Assert.Single both requires the TV to be the only candidate and returns it for
                // the calls below.
                DisplayInfo tv = Assert.Single(context.GetCloneDisplayCandidates(Display(context, 1)));
                Assert.Equal(Mannerism.DELL, context.GetManner(context.GetAdapter(tv)));
                // Takes the first adapter, the display to replace (the TV) and the display to
                // clone (the CRT); the TV then loses desktop 1 and the CRT shows desktop 0.
                context.NoAvailableAdapterClone(adapters[0], tv, Display(context, 1));
                context.AutoApply();

                Assert.Equal(new[] { 0, 0, -1 }, Shown());
                desktops.Revert();
                // the panel shows its desktop again, the TV the second one
                Assert.Equal(new[] { 0, -1, 1 }, Shown());
            }
        }

        [Fact]
        public void Replacing_the_display_of_the_first_controller_puts_the_new_one_on_its_desktop()
        {
            // the CRT shows the first desktop at a size the TV has, the flat panel the second
            using (Desktops desktops = new Desktops(() =>
            {
                // Setup swaps the controllers: the CRT takes target 0 at X 0 in its first mode,
                // and the panel takes target 1 with its desktop at X 640.
                Device.FindDisplay(1).Target = 0;
                Device.FindDisplay(1).X = 0;
                Device.FindDisplay(1).Current = Device.FindDisplay(1).Modes[0].Copy();
                Device.FindDisplay(0).Target = 1;
                Device.FindDisplay(0).X = 640;
            }))
            {
                List<SGraphicsAdapter> adapters;
                IDisplayManagerCCAAContext context = desktops.Context(out adapters);
                // The TV replaces the CRT, so the TV takes desktop 0, the CRT goes dark and the
                // panel keeps desktop 1: {1, -1, 0}.
                context.Replace(Display(context, 2), Display(context, 1));

                Assert.Equal(new[] { 1, -1, 0 }, Shown());
                desktops.Revert();
                Assert.Equal(new[] { 1, 0, -1 }, Shown());
            }
        }

        [Fact]
        public void A_cloned_display_changed_to_extended_shows_a_desktop_of_its_own_and_back_to_cloned()
        {
            using (Desktops desktops = new Desktops(Clone))
            {
                List<SGraphicsAdapter> adapters;
                IDisplayManagerCCAAContext context = desktops.Context(out adapters);
                Assert.True(context.CanChangeMannerFromClonedToExtended(Display(context, 1)));
                // The CRT leaves the clone for a desktop of its own, so the row becomes {0, 1,
                // -1}.
                context.MannerChangeFromClonedToExtended(Display(context, 1));
                context.AutoApply();
                Assert.Equal(new[] { 0, 1, -1 }, Shown());

                Assert.True(Host.WaitFor(() => desktops.Context(out adapters).GetManner(adapters[0]) == Mannerism.Extended));
                // A new context is taken after the wait so the candidate lookup sees the extended
                // state, not the context made before the change.
                context = desktops.Context(out adapters);
                bool becauseOfSLS;
                // Exactly one adapter must be offered to clone onto; the becauseOfSLS out value is
                // not checked.
                SGraphicsAdapter candidate = Assert.Single(context.GetCandidatesForMannerChangeToCloned(Display(context, 1), out becauseOfSLS));
                context.ChangeMannerToCloned(Display(context, 1), candidate);
                context.AutoApply();
                Assert.Equal(new[] { 0, 0, -1 }, Shown());
                desktops.Revert();
                // Revert undoes only the latest applied change, so it returns to the extended row,
                // not to the original clone.
                Assert.Equal(new[] { 0, 1, -1 }, Shown());
            }
        }

        [Fact]
        public void Disabling_the_CRT_takes_the_second_desktop_off_and_the_revert_brings_it_back()
        {
            // No setup: the default mapping, with the panel on desktop 0 and the CRT on desktop 1.
            using (Desktops desktops = new Desktops(() => { }))
            {
                List<SGraphicsAdapter> adapters;
                IDisplayManagerCCAAContext context = desktops.Context(out adapters);
                context.DisableDisplay(Display(context, 1));
                context.AutoApply();

                Assert.Equal(new[] { 0, -1, -1 }, Shown());
                // The Context call reassigns adapters before adapters[1] is read, so each poll
                // checks the fresh list's second adapter.
                Assert.True(Host.WaitFor(() => !desktops.Context(out adapters).GetActiveAdapters().Contains(adapters[1])));
                desktops.Revert();
                Assert.Equal(new[] { 0, 1, -1 }, Shown());
            }
        }

        [Fact]
        public void Swapping_the_desktops_exchanges_their_displays_each_display_keeping_its_mode_and_the_revert_swaps_back()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                List<SGraphicsAdapter> adapters;
                // The swap is started from the first adapter; it acts on its own, with no
                // AutoApply call.
                desktops.Context(out adapters).SwapTwoDesktopsWithSettings(adapters[0]);

                Assert.Equal(new[] { 1, 0, -1 }, Shown());
                // each slot names its display whole (the wizard finds a desktop's displays by it)
                IDisplayManagerCCAAContext context = desktops.Context(out adapters);
                // Slots whose DisplayIndex is -1 are skipped; every other slot must equal the
                // whole DisplayID the context reports for that display.
                Assert.All(adapters[0].DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.FindAll(id => id.DisplayIndex != -1),
                    id => Assert.Equal(Display(context, id.DisplayIndex).DisplayID, id));
                // Under Device.Sync the panel must still be 1680 wide and the CRT 1024, so each
                // display kept its own mode through the swap.
                lock (Device.Sync) { Assert.Equal(new[] { 1680, 1024 }, new[] { Device.FindDisplay(0).Current.Width, Device.FindDisplay(1).Current.Width }); }
                desktops.Revert();
                Assert.Equal(new[] { 0, 1, -1 }, Shown());
            }
        }
    }
}
