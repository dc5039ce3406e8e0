using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.VideoPages.Tests;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DisplaysManager2.Tests
{
    /// <summary>
    /// The Displays Manager 2 dashboard's display group (SLS) jobs as its activities request them through the display manager
    /// context (create: ActivityCreateDisplayGroup's Next; enable and disable: ActivityEnableDisableDisplayGroup;
    /// re-arrange: ArrangeActions; bezel compensation: BezelCompensateActions), over the Runtime in this process and the card
    /// with the flat panel and the CRT cloning the first desktop.
    /// </summary>
    public class DisplayGroupTests
    {
        private sealed class Group : IDisposable
        {
            internal readonly DesktopMappingTests.Desktops Desktops = new DesktopMappingTests.Desktops(() =>
            {
                Device.FindDisplay(1).Target = 0;
                Device.FindDisplay(1).X = 0;
                Device.FindDisplay(0).Current = Device.FindDisplay(0).Modes[1].Copy();
            });

            /// <summary>The first desktop as a new client's context reads it.</summary>
            internal SGraphicsAdapter Desktop(out IDisplayManagerCCAAContext context)
            {
                List<SGraphicsAdapter> adapters;
                context = Desktops.Context(out adapters);
                return adapters[0];
            }

            /// <summary>Puts the requests and applies them, as the activities do.</summary>
            internal static void Apply(IDisplayManagerCCAAContext context, SGraphicsAdapter desktop)
            {
                desktop.IAdapter.Put(desktop);
                context.AutoApplyNoRevert();
            }

            /// <summary>The grid the user picked over the displays the desktop clones, requested as the create activity's Next does.</summary>
            internal SGraphicsAdapter Create(out IDisplayManagerCCAAContext context)
            {
                SGraphicsAdapter desktop = Desktop(out context);
                SLSMapGridInfo grid = new SLSMapGridInfo(desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested);
                grid.SLSDisplayIDList.Clear();
                grid.Grid = new XY { X = 2, Y = 1 };
                foreach (DisplayIDInfo id in context.GetDisplayIDInfoList(desktop))
                {
                    grid.SLSDisplayIDList.Add(new SLSDisplayIDInfo { DisplayID = id, PositionInGrid = new XY { X = grid.SLSDisplayIDList.Count, Y = 0 } });
                }
                grid.PreferredDisplayID = grid.SLSDisplayIDList[0].DisplayID;
                desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested = grid;
                desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = true;
                Apply(context, desktop);
                IDisplayManagerCCAAContext read;
                Assert.True(Host.WaitFor(() => Desktop(out read).DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current));
                return Desktop(out context);
            }

            public void Dispose()
            {
                lock (Device.Sync) { Device.DisplayGroups.Clear(); }
                Desktops.Dispose();
            }
        }

        /// <summary>Where each display shows (x, width), flat panel then CRT; -1 for one showing nothing.</summary>
        private static int[] Shown()
        {
            lock (Device.Sync)
            {
                return new[] { 0, 1 }.SelectMany(i => Device.FindDisplay(i).Mapped ? new[] { Device.FindDisplay(i).X, Device.FindDisplay(i).Current.Width } : new[] { -1, -1 }).ToArray();
            }
        }

        [Fact]
        public void A_display_group_of_the_cloned_displays_spans_the_desktop_across_them_side_by_side()
        {
            using (Group group = new Group())
            {
                IDisplayManagerCCAAContext context;
                SGraphicsAdapter desktop = group.Desktop(out context);
                // the grids offered: the panel and the CRT share 1280x1024, the TV neither's size
                Assert.Equal(new[] { "1x2", "2x1" }, context.GetCapableGridList(desktop.BDF).Select(xy => xy.X + "x" + xy.Y).OrderBy(s => s));

                desktop = group.Create(out context);

                Assert.Equal(new[] { 0, 1280, 1280, 1280 }, Shown());
                Assert.True(context.IsSLSDesktop(desktop));
                Assert.Equal(Mannerism.SLS, context.GetManner(desktop));
                Assert.Equal(2560, desktop.DisplaysManagerInfo.Mode.Control.Current.XRes);
                Assert.Equal(new[] { 0, 1 }, desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.SLSDisplayIDList.Select(id => id.DisplayID.DisplayIndex));
            }
        }

        [Fact]
        public void A_display_group_switched_off_leaves_the_desktop_on_its_first_display_and_switched_on_spans_it_again()
        {
            using (Group group = new Group())
            {
                IDisplayManagerCCAAContext context;
                SGraphicsAdapter desktop = group.Create(out context);

                desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = false;
                Group.Apply(context, desktop);

                Assert.Equal(new[] { 0, 1280, -1, -1 }, Shown());
                Assert.True(Host.WaitFor(() => !context.IsSLSDesktop(group.Desktop(out context))));
                desktop = group.Desktop(out context);
                Assert.True(0 <= desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex.Current);

                desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = true;
                Group.Apply(context, desktop);

                Assert.Equal(new[] { 0, 1280, 1280, 1280 }, Shown());
                Assert.True(Host.WaitFor(() => context.IsSLSDesktop(group.Desktop(out context))));
            }
        }

        [Fact]
        public void Re_arranging_a_display_group_swaps_the_displays_cells()
        {
            using (Group group = new Group())
            {
                IDisplayManagerCCAAContext context;
                SGraphicsAdapter desktop = group.Create(out context);
                List<SLSDisplayIDInfo> cells = desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList;
                for (int i = 0; i < cells.Count; i++)
                {
                    SLSDisplayIDInfo cell = cells[i];
                    cell.PositionInGrid = new XY { X = 1 - cell.PositionInGrid.X, Y = 0 };
                    cells[i] = cell;
                }
                Group.Apply(context, desktop);

                Assert.Equal(new[] { 1280, 1280, 0, 1280 }, Shown());
                Assert.True(Host.WaitFor(() => 1 == group.Desktop(out context).DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.SLSDisplayIDList
                    .Single(id => 0 == id.DisplayID.DisplayIndex).PositionInGrid.X));
            }
        }

        [Fact]
        public void Bezel_compensation_moves_the_second_display_by_its_offset_and_widens_the_desktop()
        {
            using (Group group = new Group())
            {
                IDisplayManagerCCAAContext context;
                SGraphicsAdapter desktop = group.Create(out context);
                Assert.Empty(desktop.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current);

                desktop.DisplaysManagerInfo.SLSMapInfo.BezelEnable.Requested = true;
                List<SLSDisplayIDInfo> cells = desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList;
                SLSDisplayIDInfo second = cells[1];
                second.BezelOffset = new XY_float { X = 1.0625f, Y = 0 };
                cells[1] = second;
                Group.Apply(context, desktop);

                Assert.Equal(new[] { 0, 1280, 1360, 1280 }, Shown());
                Assert.True(Host.WaitFor(() => context.GetBezelReady(group.Desktop(out context))));
                desktop = group.Desktop(out context);
                Assert.Equal(2640, desktop.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Single().XRes);
                Assert.Equal(2640, desktop.DisplaysManagerInfo.Mode.Control.Current.XRes);
            }
        }
    }

    /// <summary>The display group's menu on the Displays Manager 2 canvas (with the page tests: one Dashboard a process).</summary>
    public partial class PageTests
    {
        [Fact]
        public void Disabling_the_display_group_from_its_desktops_menu_leaves_the_desktop_on_its_first_display()
        {
            // a group of the panel and the CRT on the first desktop, as the create activity requests it
            SCaste caste = fixture.Runtime.GetSCaste(SGraphicsCaste.CasteName);
            IRuntimeConnector connector;
            IDisplayManagerCCAAContext context = new DisplayManagerCCAANContext(out connector);
            List<SGraphicsAdapter> adapters = caste.ICaste.GetSAdapters().Select(a => a as SGraphicsAdapter).ToList();
            connector.Update(caste, adapters, caste.ICaste as IGraphicsCaste);
            SGraphicsAdapter desktop = adapters.Single(a => 0 == Device.ControllerOfAdapter(a.Index));
            SLSMapGridInfo grid = new SLSMapGridInfo(desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested);
            grid.SLSDisplayIDList.Clear();
            grid.Grid = new XY { X = 2, Y = 1 };
            grid.SLSDisplayIDList.AddRange(context.GetPossibleSLSMapLists(desktop.BDF).First(m => 2 == m.Grid.X && 0 == m.DisplayIDList[0].DisplayIndex).DisplayIDList
                .Select((id, cell) => new SLSDisplayIDInfo { DisplayID = id, PositionInGrid = new XY { X = cell, Y = 0 } }));
            desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested = grid;
            desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = true;
            Mode[] modes;
            lock (Device.Sync) { modes = new[] { Device.FindDisplay(0).Current.Copy(), Device.FindDisplay(1).Current.Copy() }; }
            desktop.IAdapter.Put(desktop);
            context.AutoApplyNoRevert();
            try
            {
                Control page = fixture.OpenCanvasPage();
                SurfacesArranger canvas = fixture.Find<SurfacesArranger>(page);
                ToolStripItem disable = null;
                fixture.OnUI(() =>
                {
                    Surface surface = canvas.Controls.OfType<Surface>().Single(s => s.Adapter.Index == desktop.Index);
                    MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(surface, new object[] { click });
                    ToolStripDropDown menu = ((IUIContext)page).GetMenuProvider().GetMenu(surface);
                    disable = menu.Items.OfType<ToolStripMenuItem>().SelectMany(item => item.DropDownItems.OfType<ToolStripItem>())
                        .First(item => "Disable Display Group".Equals(item.Tag));
                    // Yes in the warning the activity asks first
                    Timer yes = new Timer { Interval = 100 };
                    yes.Tick += (sender, e) =>
                    {
                        Form warning = Application.OpenForms.Cast<Form>().FirstOrDefault(f => "SLSEnableDisableWarningDlg" == f.GetType().Name);
                        if (null != warning)
                        {
                            yes.Stop();
                            warning.DialogResult = DialogResult.Yes;
                        }
                    };
                    yes.Start();
                });
                fixture.OnUI(() => disable.PerformClick());

                Assert.True(PagesFixture.WaitFor(() => { lock (Device.Sync) { return !Device.GroupOfController(0).Active && Device.FindDisplay(0).Mapped && !Device.FindDisplay(1).Mapped; } }));
            }
            finally
            {
                // the CRT back on the second desktop, both in their modes
                lock (Device.Sync)
                {
                    Device.DisplayGroups.Clear();
                    Device.FindDisplay(0).Current = modes[0];
                    Device.FindDisplay(1).Current = modes[1];
                    Device.FindDisplay(1).Mapped = true;
                    Device.FindDisplay(1).Target = 1;
                    Device.FindDisplay(1).X = Device.FindDisplay(0).Current.Width;
                }
                context.DetectDisplays();
            }
        }
    }
}
