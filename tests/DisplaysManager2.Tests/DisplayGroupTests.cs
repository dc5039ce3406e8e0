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
        public void A_display_group_re_arranged_so_that_it_can_be_reverted_is_put_back_by_the_revert()
        {
            using (Group group = new Group())
            {
                IDisplayManagerCCAAContext context;
                SGraphicsAdapter desktop = group.Create(out context);
                List<SLSDisplayIDInfo> cells = desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested.SLSDisplayIDList;
                cells.Reverse();
                for (int i = 0; i < cells.Count; i++)
                {
                    SLSDisplayIDInfo cell = cells[i];
                    cell.PositionInGrid = new XY { X = i, Y = 0 };
                    cells[i] = cell;
                }
                // (as ArrangeActions' Rearrange applies the cells picked: the keep-or-revert question follows)
                desktop.IAdapter.Put(desktop);
                context.AutoApply();
                Assert.Equal(new[] { 1280, 1280, 0, 1280 }, Shown());

                // No (or the countdown): the group's displays go back to their cells
                group.Desktops.Revert();
                Assert.True(Host.WaitFor(() => new[] { 0, 1280, 1280, 1280 }.SequenceEqual(Shown())));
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
        /// <summary>The Runtime's desktops in a new client's context, the first desktop's adapter.</summary>
        private SGraphicsAdapter FirstDesktop(out IDisplayManagerCCAAContext context)
        {
            SCaste caste = fixture.Runtime.GetSCaste(SGraphicsCaste.CasteName);
            IRuntimeConnector connector;
            context = new DisplayManagerCCAANContext(out connector);
            List<SGraphicsAdapter> adapters = caste.ICaste.GetSAdapters().Select(a => a as SGraphicsAdapter).ToList();
            connector.Update(caste, adapters, caste.ICaste as IGraphicsCaste);
            return adapters.Single(a => 0 == Device.ControllerOfAdapter(a.Index));
        }

        /// <summary>
        /// Clicks the desktop's display group entry on the canvas (in its submenu where it has one), a timer on the page's
        /// thread answering the dialog the activity shows with what the user would do; the page (in the window given, shown
        /// as the Dashboard's window shows it: the zoomed desktop of the arrange step grows only on the screen).
        /// </summary>
        private Control ClickOnTheCanvas(int adapterIndex, string entry, string dialog, Action<Form> answer, Form window = null)
        {
            Control page = fixture.OpenCanvasPage();
            if (null != window)
            {
                fixture.OnUI(() => { page.Dock = DockStyle.Fill; window.Controls.Add(page); window.Show(); });
            }
            SurfacesArranger canvas = fixture.Find<SurfacesArranger>(page);
            ToolStripItem item = null;
            Timer timer = null;
            fixture.OnUI(() =>
            {
                Surface surface = canvas.Controls.OfType<Surface>().Single(s => s.Adapter.Index == adapterIndex);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(surface, new object[] { click });
                ToolStripDropDown menu = ((IUIContext)page).GetMenuProvider().GetMenu(surface);
                item = menu.Items.OfType<ToolStripItem>().Concat(menu.Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripItem>()))
                    .First(i => entry.Equals(i.Tag));
                timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => dialog == f.GetType().Name);
                    if (null != shown)
                    {
                        timer.Stop();
                        answer(shown);
                    }
                };
                timer.Start();
            });
            fixture.OnUI(() => item.PerformClick());
            fixture.OnUI(timer.Stop);
            return page;
        }

        /// <summary>Clicks the canvas instruction area's button once it reads so (the arrange and bezel steps' Yes, No, Done).</summary>
        private void Press(Control page, string text)
        {
            Button button = null;
            Assert.True(PagesFixture.WaitFor(() =>
            {
                fixture.OnUI(() => button = CousinPagesFixture.All(page).OfType<Button>().FirstOrDefault(b => b.Visible && b.Enabled && text == b.Text));
                return null != button;
            }));
            fixture.OnUI(() => button.PerformClick());
        }

        /// <summary>The card as the page tests have it: the CRT on the second desktop, both displays in their modes, no group.</summary>
        private static void Restore(IDisplayManagerCCAAContext context, Mode[] modes)
        {
            lock (Device.Sync)
            {
                Device.DisplayGroups.Clear();
                Device.FindDisplay(0).Current = modes[0];
                Device.FindDisplay(1).Current = modes[1];
                Device.FindDisplay(1).Mapped = true;
                Device.FindDisplay(1).Target = 1;
                Device.FindDisplay(0).X = 0;
                Device.FindDisplay(1).X = Device.FindDisplay(0).Current.Width;
                Device.FindDisplay(0).Y = 0;
                Device.FindDisplay(1).Y = 0;
            }
            context.DetectDisplays();
        }

        private static Mode[] Modes()
        {
            lock (Device.Sync) { return new[] { Device.FindDisplay(0).Current.Copy(), Device.FindDisplay(1).Current.Copy() }; }
        }

        /// <summary>
        /// The CRT clones the first desktop in a size both displays have; "Create Display Group" on its menu, "2 x 1" picked in
        /// the grid dialog: the page, once the desktop spans both displays side by side (the arrange step follows).
        /// </summary>
        private Control CreateOnTheCanvas(out IDisplayManagerCCAAContext context)
        {
            // (the first desktop the primary one, at the origin)
            lock (Device.Sync)
            {
                Device.Settings.Remove("PrimaryController");
                Device.FindDisplay(0).X = 0;
                Device.FindDisplay(0).Current = Device.FindDisplay(0).Modes[1].Copy();
                Device.FindDisplay(1).Target = 0;
                Device.FindDisplay(1).X = 0;
            }
            FirstDesktop(out context);
            context.DetectDisplays();
            Control page = ClickOnTheCanvas(FirstDesktop(out context).Index, "Create Display Group", "PickGridDialog", dialog =>
            {
                ComboBox grids = dialog.Controls.OfType<ComboBox>().Single();
                grids.SelectedItem = grids.Items.Cast<string>().First(grid => grid.Contains("2 x 1"));
                dialog.Controls.OfType<Button>().First(button => "btnOK" == button.Name).PerformClick();
            });
            Assert.True(PagesFixture.WaitFor(() => { lock (Device.Sync) { DisplayGroup group = Device.GroupOfController(0); return null != group && group.Active && 2 == group.Columns; } }));
            return page;
        }

        [Fact]
        public void Creating_a_display_group_from_the_cloned_desktops_menu_picks_a_grid_and_spans_the_desktop()
        {
            IDisplayManagerCCAAContext context = null;
            Mode[] modes = Modes();
            try
            {
                Control page = CreateOnTheCanvas(out context);

                // the desktop spans both displays side by side in the size they share, and reads back so
                lock (Device.Sync) { Assert.Equal(new[] { 1280, 1280, 1280 }, new[] { Device.FindDisplay(1).X - Device.FindDisplay(0).X, Device.FindDisplay(0).Current.Width, Device.FindDisplay(1).Current.Width }); }
                Assert.True(PagesFixture.WaitFor(() => context.IsSLSDesktop(FirstDesktop(out context))));
                SGraphicsAdapter spanned = FirstDesktop(out context);
                Assert.Equal(Mannerism.SLS, context.GetManner(spanned));
                Assert.Equal(2560, spanned.DisplaysManagerInfo.Mode.Control.Current.XRes);

                // Yes to the arrangement the arrange step proposes, No to the bezel compensation it offers next
                Press(page, "lblCIAYes.Text");
                Press(page, "lblCIANo.Text");
            }
            finally
            {
                Restore(context, modes);
            }
        }

        [Fact]
        public void After_create_the_arrange_steps_No_lets_the_user_pick_each_displays_cell_and_the_group_reads_back_so()
        {
            IDisplayManagerCCAAContext context = null;
            Mode[] modes = Modes();
            try
            {
                Control page = CreateOnTheCanvas(out context);
                // No to the automatic arrangement
                Press(page, "lblCIANo.Text");
                ArrangeByHand(page, ref context);
            }
            finally
            {
                Restore(context, modes);
            }
        }

        /// <summary>
        /// The arrange step (after No to its proposal, or started by hand) once the zoomed desktop shows the display to pick:
        /// its cells picked, the right one first: the displays swap cells on the card; Done, then No to the bezel
        /// compensation: the canvas offers its menu again and the group reads back arranged.
        /// </summary>
        private void ArrangeByHand(Control page, ref IDisplayManagerCCAAContext context)
        {
            Assert.True(PagesFixture.WaitFor(() =>
            {
                bool picking = false;
                fixture.OnUI(() => picking = Application.OpenForms.Cast<Form>().Any(form => form.Visible && System.Drawing.Color.Black == form.BackColor));
                return picking;
            }));
            SurfaceGrow zoomed = fixture.Find<SurfaceGrow>(page);
            fixture.OnUI(() =>
            {
                foreach (int x in new[] { zoomed.Width * 3 / 4, zoomed.Width / 4 })
                {
                    typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(zoomed, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, zoomed.Height / 2, 0) });
                }
            });
            // (kept: the test accepts, as Yes to the keep question does)
            Assert.True(PagesFixture.WaitFor(() => { lock (Device.Sync) { return 1280 == Device.FindDisplay(0).X - Device.FindDisplay(1).X; } }));
            fixture.Runtime.Accept();
            Press(page, "lblCIAbtnDone.Text");
            Press(page, "lblCIANo.Text");
            IDisplayManagerCCAAContext read = context;
            Assert.True(PagesFixture.WaitFor(() => 1 == FirstDesktop(out read).DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.SLSDisplayIDList
                .Single(id => 0 == id.DisplayID.DisplayIndex).PositionInGrid.X));
            context = read;
            Surface desktop = fixture.Find<SurfacesArranger>(page).SelectedSurface;
            fixture.OnUI(() => Assert.NotNull(((IUIContext)page).GetMenuProvider().GetMenu(desktop)));
        }

        [Fact]
        public void Arrange_Display_Group_on_the_groups_menu_lets_the_user_pick_each_displays_cell_and_the_group_reads_back_so()
        {
            Mode[] modes = Modes();
            IDisplayManagerCCAAContext context;
            SGraphicsAdapter desktop = Group(out context);
            Form window = null;
            fixture.OnUI(() => window = new Form { Size = new System.Drawing.Size(800, 600) });
            try
            {
                ArrangeByHand(ClickOnTheCanvas(desktop.Index, "Arrange Display Group", "(none)", dialog => { }, window), ref context);
            }
            finally
            {
                fixture.OnUI(window.Dispose);
                Restore(context, modes);
            }
        }

        /// <summary>A group of the panel and the CRT on the first desktop, as the create activity requests it.</summary>
        private SGraphicsAdapter Group(out IDisplayManagerCCAAContext context)
        {
            SGraphicsAdapter desktop = FirstDesktop(out context);
            SLSMapGridInfo grid = new SLSMapGridInfo(desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested);
            grid.SLSDisplayIDList.Clear();
            grid.Grid = new XY { X = 2, Y = 1 };
            grid.SLSDisplayIDList.AddRange(context.GetPossibleSLSMapLists(desktop.BDF).First(m => 2 == m.Grid.X && 0 == m.DisplayIDList[0].DisplayIndex).DisplayIDList
                .Select((id, cell) => new SLSDisplayIDInfo { DisplayID = id, PositionInGrid = new XY { X = cell, Y = 0 } }));
            desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested = grid;
            desktop.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = true;
            desktop.IAdapter.Put(desktop);
            context.AutoApplyNoRevert();
            return desktop;
        }

        [Fact]
        public void Disabling_the_display_group_from_its_desktops_menu_leaves_the_desktop_on_its_first_display_and_enabling_spans_it_again()
        {
            Mode[] modes = Modes();
            IDisplayManagerCCAAContext context;
            SGraphicsAdapter desktop = Group(out context);
            try
            {
                // Yes in the warning the activity asks first
                ClickOnTheCanvas(desktop.Index, "Disable Display Group", "SLSEnableDisableWarningDlg", warning => warning.DialogResult = DialogResult.Yes);

                Assert.True(PagesFixture.WaitFor(() => { lock (Device.Sync) { return !Device.GroupOfController(0).Active && Device.FindDisplay(0).Mapped && !Device.FindDisplay(1).Mapped; } }));

                // and enabled again from the same menu, it spans both displays once more
                ClickOnTheCanvas(desktop.Index, "Enable Display Group", "SLSEnableDisableWarningDlg", warning => warning.DialogResult = DialogResult.Yes);
                Assert.True(PagesFixture.WaitFor(() => { lock (Device.Sync) { return Device.GroupOfController(0).Active && Device.FindDisplay(0).Mapped && Device.FindDisplay(1).Mapped; } }));
            }
            finally
            {
                Restore(context, modes);
            }
        }

        [Fact]
        public void Configuring_bezel_compensation_from_the_display_groups_menu_turns_it_on()
        {
            Mode[] modes = Modes();
            IDisplayManagerCCAAContext context;
            SGraphicsAdapter desktop = Group(out context);
            try
            {
                ClickOnTheCanvas(desktop.Index, "Configure Bezel Compensation", "BezelCalibrationControl", calibration => { });

                Assert.True(PagesFixture.WaitFor(() => { lock (Device.Sync) { return Device.GroupOfController(0).Bezel; } }));
                Assert.True(PagesFixture.WaitFor(() => context.GetBezelReady(FirstDesktop(out context))));
            }
            finally
            {
                Restore(context, modes);
            }
        }
    }
}
