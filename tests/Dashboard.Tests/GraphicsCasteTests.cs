/*
 * Builds the Dashboard's Graphics caste against a Runtime running in this process, and checks how
 * it mirrors the Runtime's graphics adapters and passes value changes to listeners.
 * MakeGraphicsCaste registers a Dashboard component with DB_GraphicsCaste, initializes a
 * DashboardProbe over it, and unpublishes the component object again. Apply sets a mode on the
 * first adapter and applies it, returning the old mode so each test can put it back. Tests share
 * the "Runtime" collection, and each works inside its own InProcessRuntime, disposed at the end.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;
using IDBGraphicsCaste = VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.IDBGraphicsCaste;

namespace VELVIVEX.Dashboard.Tests
{
    /// <summary>
    /// The Dashboard's Graphics caste over a Runtime in this process and its simulated adapter.
    /// </summary>
    [Collection("Runtime")]
    public class GraphicsCasteTests
    {
        private static HCaste MakeGraphicsCaste(out XCastesBase castes)
        {
            DashboardProbe dashboard = new DashboardProbe("Dashboard");
            castes = Host.Component("Dashboard", "CLI.Component.Dashboard", "DB_GraphicsCaste", "CLI.Caste.Graphics.Dashboard").Castes;
            // Initialize must succeed, or the caste's RefCaste stays unset, as the PlainProbe test
            // shows for a component that is no dashboard.
            Assert.True(dashboard.Initialize(castes));
            // The published component object is removed right after initialization; the caste
            // stays reachable through castes.
            Services.UnPublishObject("Component.Dashboard");
            return castes.Find("DB_GraphicsCaste").RefCaste;
        }

        private static ModeInfo Mode(int width, int height)
        {
            ModeInfo mode = new ModeInfo();
            // Initialize runs first, then resolution, High colour depth and 60 Hz are overridden;
            // every other field keeps the value Initialize gave it.
            mode.Initialize();
            mode.XRes = width;
            mode.YRes = height;
            mode.ColourDepth = Bpp.High;
            mode.RefreshRate = 60;
            return mode;
        }

        /// <summary>
        /// Puts a mode on the runtime's first adapter and applies it; returns the mode it had.
        /// </summary>
        private static ModeInfo Apply(InProcessRuntime runtime, ModeInfo mode)
        {
            SGraphicsAdapter adapter = (SGraphicsAdapter)runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0);
            // The Current mode is read before the request so the caller can restore it afterwards.
            ModeInfo old = adapter.DisplaysManagerInfo.Mode.Control.Current;
            adapter.DisplaysManagerInfo.Mode.Control.Requested = mode;
            // Put with PutType.Client hands the request to the Runtime component, and the Apply
            // that follows makes it take effect.
            adapter.IAdapter.Put(adapter, false, PutType.Client);
            runtime.Component.Apply();
            return old;
        }

        [Fact]
        public void The_dashboard_makes_its_Graphics_caste_as_the_shell_makes_castes_with_an_adapter_for_each_runtime_adapter()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                XCastesBase castes;
                HCaste caste = MakeGraphicsCaste(out castes);

                Assert.Equal("VELVIVEX.CLI.Caste.Graphics.Dashboard.DB_GraphicsCaste", caste.GetType().FullName);
                Assert.Equal(SGraphicsCaste.CasteName, caste.InstanceName);
                Assert.IsType<SGraphicsCaste>(caste.SCaste);
                int count = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetNumberOfAdapters();
                Assert.True(count > 0);
                // One HAdapter per Runtime adapter, each carrying an SGraphicsAdapter and pointing
                // back to this same caste.
                Assert.Equal(count, caste.AdapterList.Count);
                foreach (HAdapter adapter in caste.AdapterList)
                {
                    Assert.IsType<SGraphicsAdapter>(adapter.SAdapter);
                    Assert.Same(caste, ((IDBAdapter)adapter).Caste as IDBGraphicsCaste);
                }
            }
        }

        [Fact]
        public void A_component_that_is_no_dashboard_gets_no_dashboard_caste()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                PlainProbe plain = new PlainProbe();
                XCastesBase castes = Host.Component("PlainProbe", "CLI.Component.PlainProbe", "DB_GraphicsCaste", "CLI.Caste.Graphics.Dashboard").Castes;

                // Initialize returns false for a component that is no dashboard, and RefCaste is
                // left null.
                Assert.False(plain.Initialize(castes));
                Services.UnPublishObject("Component.PlainProbe");
                Assert.Null(castes.Find("DB_GraphicsCaste").RefCaste);
            }
        }

        [Fact]
        public void A_graphics_change_reaches_the_pages_that_listen_a_late_one_is_told_at_once_and_none_after_they_leave()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                XCastesBase castes;
                IDBGraphicsCaste graphics = (IDBGraphicsCaste)MakeGraphicsCaste(out castes);
                List<SAdapter[]> first = new List<SAdapter[]>();
                List<SAdapter[]> second = new List<SAdapter[]>();
                NotifyGraphicsCaste toFirst = (sCaste, sAdapters) => { lock (first) { first.Add(sAdapters); } };
                NotifyGraphicsCaste toSecond = (sCaste, sAdapters) => { lock (second) { second.Add(sAdapters); } };

                graphics.GraphicsCasteValueChanges += toFirst;
                // Subscribing before any change has happened delivers nothing; only the applied
                // mode brings the first notice.
                Assert.Empty(first);
                ModeInfo old = Apply(runtime, Mode(1024, 768));
                Assert.True(Host.WaitFor(() => { lock (first) { return first.Count > 0; } }));

                graphics.GraphicsCasteValueChanges += toSecond;
                // A late subscriber is told straight away, exactly once, with one SAdapter for
                // each adapter of the caste.
                Assert.Single(second);
                Assert.Equal(graphics.AdapterList.Count, second[0].Length);

                graphics.GraphicsCasteValueChanges -= toFirst;
                graphics.GraphicsCasteValueChanges -= toSecond;
                // The count is taken after both listeners have left, and restoring the old mode
                // must add nothing to it.
                int heard = first.Count + second.Count;
                Apply(runtime, old);
                // A fixed one-second wait, because the absence of a notice cannot be waited for.
                System.Threading.Thread.Sleep(1000);
                Assert.Equal(heard, first.Count + second.Count);
            }
        }

        [Fact]
        public void An_adapter_change_reaches_every_page_on_the_adapter_even_when_one_of_them_fails()
        {
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                XCastesBase castes;
                IDBAdapter adapter = (IDBAdapter)MakeGraphicsCaste(out castes).AdapterList[0];
                List<SCCAA> heard = new List<SCCAA>();
                // The failing listener comes first in the chain, so the second one being told
                // shows that one page's exception does not stop the others.
                NotifyCCAA failing = (sender, sCCAA) => { throw new InvalidOperationException("page failed"); };
                NotifyCCAA listening = (sender, sCCAA) => { lock (heard) { heard.Add(sCCAA); } };

                adapter.ValueChanges += failing;
                adapter.ValueChanges += listening;
                ModeInfo old = Apply(runtime, Mode(1024, 768));
                Assert.True(Host.WaitFor(() => { lock (heard) { return heard.Count > 0; } }));
                // The notice carries the changed adapter as an SGraphicsAdapter.
                Assert.IsType<SGraphicsAdapter>(heard[0]);

                adapter.ValueChanges -= failing;
                adapter.ValueChanges -= listening;
                // The old mode is restored only after both listeners have left.
                Apply(runtime, old);
            }
        }
    }
}
