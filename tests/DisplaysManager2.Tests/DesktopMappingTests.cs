/*
 * Tests the Displays Manager's context and the wizard's mapping rules against the in-process
 * runtime over the simulated card with one adapter per desktop. Desktops saves each display's
 * state, lets a test arrange the device under Device.Sync before the runtime starts, and restores
 * everything on Dispose, so each test wraps its work in a using block. Context builds a new client
 * context and feeds it the caste and adapters the runtime publishes. Wizard builds DMInfo from
 * each adapter's requested values, calls a non-public static rule of MappingsGeneration by name
 * and applies the result as restorable. The outcome is read from the device through Shown, and
 * Revert checks that the component puts the earlier state back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DisplaysManager2.Tests
{
    /// <summary>
    /// The Displays Manager's jobs between desktops through its context, as the Displays Manager pages' activities call
    /// it, over the Runtime in this process and the simulated card showing each desktop on a logical adapter of its own
    /// (SIMULATED_COUSINS): the flat panel shows the first desktop, the CRT the second, to its right.
    /// </summary>
    public class DesktopMappingTests
    {
        /// <summary>The card with an adapter per desktop, arranged as given, and a Runtime over it; puts the card back when done.</summary>
        internal sealed class Desktops : IDisposable
        {
            /// <summary>
            /// One entry per display in Device.Displays order: Mapped, Target, X, Y and a copy of
            /// the current mode. Dispose restores them by index.
            /// </summary>
            private readonly List<object[]> saved = new List<object[]>();
            internal readonly InProcessRuntime Runtime;

            internal Desktops(Action arrange)
            {
                lock (Device.Sync)
                {
                    Device.Displays.ForEach(d => saved.Add(new object[] { d.Mapped, d.Target, d.X, d.Y, d.Current.Copy() }));
                    Device.Cousins = true;
                    // Runs under the lock after Cousins is set and before the runtime exists, so
                    // the runtime detects the arranged device.
                    arrange();
                }
                Runtime = new InProcessRuntime();
            }

            public void Dispose()
            {
                Runtime.Dispose();
                lock (Device.Sync)
                {
                    Device.Cousins = false;
                    Device.Settings.Remove("PrimaryController");
                    for (int i = 0; i < saved.Count; i++)
                    {
                        Display display = Device.Displays[i];
                        display.Mapped = (bool)saved[i][0];
                        display.Target = (int)saved[i][1];
                        display.X = (int)saved[i][2];
                        display.Y = (int)saved[i][3];
                        display.Current = (Mode)saved[i][4];
                    }
                }
            }

            /// <summary>A new client's context, updated with the caste and adapters the Runtime publishes, as DB_SurfacesManager does.</summary>
            internal IDisplayManagerCCAAContext Context(out List<SGraphicsAdapter> adapters)
            {
                SCaste caste = Runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
                IRuntimeConnector connector;
                // The constructor hands out the connector that updates this context; each call
                // makes a new context, so the tests call Context again inside WaitFor to see later
                // runtime state.
                IDisplayManagerCCAAContext context = new DisplayManagerCCAANContext(out connector);
                adapters = new List<SGraphicsAdapter>();
                // The adapters keep the runtime's order, so adapters[0] is the first desktop and
                // adapters[1] the second.
                foreach (SAdapter sAdapter in caste.ICaste.GetSAdapters())
                {
                    adapters.Add(sAdapter as SGraphicsAdapter);
                }
                connector.Update(caste, adapters, caste.ICaste as IGraphicsCaste);
                return context;
            }

            internal void Revert()
            {
                // Restores what the last restorable apply changed through the Displays Manager.
                Runtime.Component.Revert(SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysManager_Name, null);
            }
        }

        /// <summary>Which desktop (controller) each display shows, -1 for none: flat panel, CRT, TV.</summary>
        internal static int[] Shown()
        {
            lock (Device.Sync)
            {
                // One entry per display in flat panel, CRT, TV order; for example {0, 1, -1} means
                // the panel shows desktop 0, the CRT desktop 1, and the TV nothing.
                return Device.Displays.ConvertAll(d => d.Mapped ? d.Target : -1).ToArray();
            }
        }

        /// <summary>The Displays Manager wizard's mapping rule of that name (MappingsGeneration), as its desktop mode step calls it, then the step's apply.</summary>
        internal static void Wizard(Desktops desktops, string rule, params object[] arguments)
        {
            SCaste caste = desktops.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
            SAdapter[] sAdapters = caste.ICaste.GetSAdapters();
            DMInfo[] dmInfos = new DMInfo[sAdapters.Length];
            for (int i = 0; i < sAdapters.Length; i++)
            {
                // as the wizard's task holds them (DisplaysManagerTask)
                SGraphicsAdapter s = sAdapters[i] as SGraphicsAdapter;
                // Built from Requested values, so the rule works on what the next apply will use.
                dmInfos[i] = new DMInfo(s.Index, s.OSAdapterIndex, s.Present, s.DisplaysManagerInfo.Active.Control.Requested, s.DisplaysManagerInfo.Primary.Control.Requested,
                    s.DisplaysManagerInfo.Mode.Control.Requested, s.DisplaysManagerInfo.Mapping.Control.Requested, s.DisplaysManagerInfo.Primary.Control.Requested);
            }
            // The rule receives the adapters, their infos and the caste, followed by its own
            // arguments. The list must match the rule's parameters, or Invoke throws.
            List<object> all = new List<object> { sAdapters, dmInfos, caste.ICaste as IGraphicsCaste };
            all.AddRange(arguments);
            // The rule returns whether it could build the mapping, and the test requires true.
            Assert.True((bool)Assembly.Load("CLI.Aspect.DisplaysManager.Graphics.Wizard").GetType("VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.MappingsGeneration")
                .GetMethod(rule, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, all.ToArray()));
            // Applied as restorable, so that Revert has an earlier state to put back.
            desktops.Runtime.Component.Apply(ApplyType.Restorable);
        }

        /// <summary>
        /// Runs under the lock in the Desktops constructor. The CRT shows controller 0 at X 0, and
        /// the panel switches to its second mode, which the tests read as 1024 wide.
        /// </summary>
        internal static void Clone()
        {
            Device.FindDisplay(1).Target = 0;
            Device.FindDisplay(1).X = 0;
            Device.FindDisplay(0).Current = Device.FindDisplay(0).Modes[1].Copy();
        }

        [Fact]
        public void Making_the_second_desktop_primary_moves_the_primary_adapter_and_every_desktop_with_it()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                List<SGraphicsAdapter> adapters;
                IDisplayManagerCCAAContext context = desktops.Context(out adapters);
                // The second adapter is active and not primary, so the context allows it to become
                // primary.
                Assert.True(context.CanBePrimary(adapters[1]));

                context.SetPrimary(adapters[1]);

                lock (Device.Sync)
                {
                    Assert.Equal(1, Device.PrimaryController);
                    // The new primary desktop sits at the origin, so the panel moves its own
                    // width, 1680, to the left.
                    Assert.Equal(new[] { -1680, 0 }, new[] { Device.FindDisplay(0).X, Device.FindDisplay(1).X });
                }
                // Each poll builds a new context, so it sees the primary flags that the runtime
                // publishes after the change.
                Assert.True(Host.WaitFor(() => desktops.Context(out adapters).IsAdapterPrimary(adapters[1]) && !desktops.Context(out adapters).IsAdapterPrimary(adapters[0])));
            }
        }

        [Fact]
        public void Disabling_the_second_desktop_takes_its_display_off_and_the_revert_brings_it_back()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                List<SGraphicsAdapter> adapters;
                desktops.Context(out adapters).DisableSurface(adapters[1]);

                // Only the CRT is switched off; the TV had no desktop to begin with.
                Assert.Equal(new[] { 0, -1, -1 }, Shown());
                Assert.True(Host.WaitFor(() => !desktops.Context(out adapters).GetActiveAdapters().Contains(adapters[1])));

                desktops.Revert();
                Assert.Equal(new[] { 0, 1, -1 }, Shown());
            }
        }

        [Fact]
        public void The_primary_desktop_is_not_disabled()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                List<SGraphicsAdapter> adapters;
                desktops.Context(out adapters).DisableSurface(adapters[0]);

                // A request to disable the primary desktop changes nothing on the device.
                Assert.Equal(new[] { 0, 1, -1 }, Shown());
            }
        }

        [Fact]
        public void Extending_a_cloned_desktop_in_the_wizard_puts_the_second_display_on_the_second_adapter_and_the_revert_clones_again()
        {
            using (Desktops desktops = new Desktops(Clone))
            {
                Wizard(desktops, "ChangeMannerFromCloneStretchToExtended", 0);

                Assert.Equal(new[] { 0, 1, -1 }, Shown());
                // After extending, the CRT sits to the right of the panel's 1024-wide desktop.
                lock (Device.Sync) { Assert.Equal(1024, Device.FindDisplay(1).X); }
                List<SGraphicsAdapter> adapters;
                Assert.True(Host.WaitFor(() => desktops.Context(out adapters).GetManner(adapters[0]) == Mannerism.Extended && adapters[1].DisplaysManagerInfo.Active.Control.Current));

                desktops.Revert();
                Assert.Equal(new[] { 0, 0, -1 }, Shown());
            }
        }

        [Fact]
        public void Cloning_the_extended_desktop_in_the_wizard_shows_it_on_both_displays_each_at_its_own_rate_and_the_revert_extends_again()
        {
            // The panel is switched to its second mode first, so both displays can show a clone of
            // the same size.
            using (Desktops desktops = new Desktops(() => Device.FindDisplay(0).Current = Device.FindDisplay(0).Modes[1].Copy()))
            {
                Wizard(desktops, "ChangeMannerFromExtendedToClone", 1, 1, -1);

                Assert.Equal(new[] { 0, 0, -1 }, Shown());
                // Both displays show 1024 wide, the panel at 60 Hz and the CRT at 85 Hz.
                lock (Device.Sync) { Assert.Equal(new[] { 1024, 60, 1024, 85 }, new[] { Device.FindDisplay(0).Current.Width, Device.FindDisplay(0).Current.RefreshRate, Device.FindDisplay(1).Current.Width, Device.FindDisplay(1).Current.RefreshRate }); }
                List<SGraphicsAdapter> adapters;
                Assert.True(Host.WaitFor(() => desktops.Context(out adapters).GetManner(adapters[0]) == Mannerism.Clone && !adapters[1].DisplaysManagerInfo.Active.Control.Current));

                desktops.Revert();
                Assert.Equal(new[] { 0, 1, -1 }, Shown());
            }
        }

        [Fact]
        public void A_clone_in_a_size_the_second_display_lacks_is_refused_by_the_card()
        {
            // the flat panel's desktop is 1680x1050, which the CRT cannot show
            using (Desktops desktops = new Desktops(() => { }))
            {
                Wizard(desktops, "ChangeMannerFromExtendedToClone", 1, 1, -1);

                // The card refuses the clone, and the CRT ends up with no desktop instead of the
                // second desktop it had.
                Assert.Equal(new[] { 0, -1, -1 }, Shown());
                List<SGraphicsAdapter> adapters;
                Assert.True(Host.WaitFor(() => desktops.Context(out adapters).GetManner(adapters[0]) == Mannerism.Single));

                desktops.Revert();
                // The revert brings back the extended desktop that existed before the refused
                // clone.
                Assert.Equal(new[] { 0, 1, -1 }, Shown());
            }
        }

        [Fact]
        public void A_single_desktop_chosen_in_the_wizard_turns_the_second_display_off_and_stays_once_kept()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                Wizard(desktops, "DisableDevices", 1, 1, 1, -1);

                Assert.Equal(new[] { 0, -1, -1 }, Shown());
                List<SGraphicsAdapter> adapters;
                Assert.True(Host.WaitFor(() => desktops.Context(out adapters).GetManner(adapters[0]) == Mannerism.Single));

                // the keep dialog's Yes
                (desktops.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste as IGraphicsCaste).Keep();
                desktops.Revert();
                // After Keep there is nothing to restore, so the revert leaves the single desktop
                // in place.
                Assert.Equal(new[] { 0, -1, -1 }, Shown());
            }
        }

        [Fact]
        public void Swapping_the_desktops_in_the_wizard_moves_each_display_with_its_settings_to_the_other_and_the_revert_swaps_back()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                Wizard(desktops, "SwapDevicesMappingAndSettings", 0);

                Assert.Equal(new[] { 1, 0, -1 }, Shown());
                // The panel shows desktop 1 and keeps its 1680 width; the CRT shows desktop 0 at
                // 1024, at X 0.
                lock (Device.Sync) { Assert.Equal(new[] { 1680, 1024, 0 }, new[] { Device.FindDisplay(0).Current.Width, Device.FindDisplay(1).Current.Width, Device.FindDisplay(1).X }); }

                desktops.Revert();
                Assert.Equal(new[] { 0, 1, -1 }, Shown());
            }
        }
    }
}
