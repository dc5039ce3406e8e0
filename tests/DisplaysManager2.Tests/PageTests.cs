using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.VideoPages.Tests;
using Xunit;
using Display = VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Display;

namespace VELVIVEX.DisplaysManager2.Tests
{
    /// <summary>
    /// The Runtime (the Graphics caste keeps the desktops) over the card with an adapter per desktop (the flat panel's and
    /// the CRT's, extended), and the Dashboard with the Displays Manager 2 pages (DB_SurfacesManager) and the flat panel's
    /// and the CRT's (DB_DeviceDFP, DB_DeviceCRT, which the canvas opens; RT_DeviceCRT offers itself only beside RT_DeviceCRT2). (One Dashboard a process: the page and canvas tests share it.)
    /// </summary>
    public sealed class CousinPagesFixture : PagesFixture, IDisposable
    {
        private readonly bool cousins = Cousins(true);
        // (the user's setting that shows the Displays Manager's pages; without it DB_SurfacesManager makes no page)
        private readonly string shown = Show("True");
        // (the CRT monitor's desktop at a size the TV shows too, which the TV needs to take its place)
        private readonly Mode crtMode = CrtMode(Device.FindDisplay(1).Modes[0]);

        public CousinPagesFixture()
            : base(new[] { "DeviceDFP|DeviceDFP2", "DeviceCRT", "DeviceCRT2" }, "SurfacesManager/DisplaysManager2", "DeviceDFP", "DeviceCRT")
        {
        }

        private static bool Cousins(bool on)
        {
            lock (Device.Sync) { Device.Cousins = on; }
            return on;
        }

        private static Mode CrtMode(Mode mode)
        {
            lock (Device.Sync)
            {
                Mode before = Device.FindDisplay(1).Current;
                Device.FindDisplay(1).Current = mode.Copy();
                return before;
            }
        }

        void IDisposable.Dispose()
        {
            Dispose();
            CrtMode(crtMode);
            lock (Device.Sync)
            {
                Device.Settings.Remove("PrimaryController");
                Device.FindDisplay(0).X = 0;
                Device.FindDisplay(1).X = Device.FindDisplay(0).Current.Width;
            }
            Cousins(false);
            Show(shown);
        }

        /// <summary>
        /// The desktops and displays page (SurfacesManagerGui) over the Graphics caste's aspect, as its controller shows it
        /// (the Dashboard's tree, which holds only the advanced view, has no entry for it: the page of the aspect's desktop
        /// properties leaf hands it the aspect).
        /// </summary>
        private static string Show(string value)
        {
            string before = Settings.ReadSetting(new[] { string.Empty }, "ShowDisplayPropsPage");
            Settings.WriteSetting(new[] { string.Empty }, "ShowDisplayPropsPage", value);
            return before ?? "False";
        }

        /// <summary>The first control of that type on the page.</summary>
        internal T Find<T>(Control page) where T : Control
        {
            T found = null;
            OnUI(() => found = All(page).OfType<T>().First());
            return found;
        }

        internal static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        internal Control OpenCanvasPage()
        {
            IDBTreePage page = Tree.FindLeaf("Leaf_Mode", true).IDBTreePages[0];
            Control gui = null;
            OnUI(() =>
            {
                gui = (Control)Activator.CreateInstance(Type.GetType("VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard.SurfacesManagerGui, CLI.Aspect.DisplaysManager2.Graphics.Dashboard"), true);
                ((IDBPageForm)gui).Show(page);
            });
            Settle();
            // (the Dashboard hears of a change after the card has it, e.g. of the last test's revert: the page shows it once
            // the Dashboard's adapters, which it reads, have the Runtime's notices, as a user sees it a moment later)
            Assert.True(WaitFor(() => ShowsTheCard(gui)));
            return gui;
        }

        /// <summary>Whether the canvas page shows each display on a desktop or free, and the primary desktop, as the card has them.</summary>
        private bool ShowsTheCard(Control page)
        {
            Dictionary<int, bool> mapped;
            int primary;
            lock (Device.Sync)
            {
                mapped = Device.Displays.ToDictionary(display => display.Index, display => display.Mapped);
                primary = Device.PrimaryController;
            }
            bool shows = false;
            OnUI(() => shows = All(page).OfType<Display>().All(tile => tile.IsGhostDisplay || tile.Available != mapped[tile.DisplayInfo.DisplayIndex])
                && All(page).OfType<Surface>().Any(surface => surface.Primary && primary == Device.ControllerOfAdapter(surface.Adapter.Index)));
            return shows;
        }
    }

    /// <summary>
    /// The Displays Manager 2 page as a user works it: the desktop on the canvas, its menu, an entry of the menu.
    /// </summary>
    [CollectionDefinition("Displays Manager 2 pages")]
    public class CousinPagesCollection : ICollectionFixture<CousinPagesFixture>
    {
    }

    [Collection("Displays Manager 2 pages")]
    public partial class PageTests
    {
        private readonly CousinPagesFixture fixture;

        public PageTests(CousinPagesFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Chooses the area of the desktop properties page that starts with that one, as the user commits it; what was chosen.</summary>
        private string ChooseArea(Control page, string start)
        {
            ComboBox area = fixture.Find<ComboBox>(page, "cbDeskArea");
            string chosen = null;
            fixture.OnUI(() =>
            {
                chosen = area.Items.Cast<string>().First(item => item.Replace(" ", "").StartsWith(start.Replace(" ", "")));
                area.SelectedItem = chosen;
                // (the page takes a choice the user commits)
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(area, new object[] { EventArgs.Empty });
            });
            fixture.Settle();
            return chosen;
        }

        private static int Width()
        {
            lock (Device.Sync) { return Device.FindDisplay(0).Current.Width; }
        }

        [Fact]
        public void A_desktop_area_chosen_on_the_desktop_properties_page_reaches_the_panel_with_Apply_and_stays_once_kept()
        {
            Control page = fixture.Open("Leaf_Mode");
            string before = null;
            fixture.OnUI(() => before = fixture.Find<ComboBox>(page, "cbDeskArea").Text);
            string chosen = ChooseArea(page, "1024x768");
            try
            {
                // Yes to the keep question
                fixture.Apply();
                Assert.True(PagesFixture.WaitFor(() => 1024 == Width()));
                Assert.False(fixture.Runtime.GetSCaste("Graphics").ICaste.IsRestoreAvailable());
                // the page shows the desktop's area again
                page = fixture.Open("Leaf_Mode");
                string shown = null;
                fixture.OnUI(() => shown = fixture.Find<ComboBox>(page, "cbDeskArea").Text);
                Assert.Equal(chosen, shown);
            }
            finally
            {
                ChooseArea(fixture.Open("Leaf_Mode"), before);
                fixture.Apply();
                // (the panel, grown back over the CRT's desktop, pushed that out above it: the CRT back right of the panel)
                IDisplayManagerCCAAContext context;
                FirstDesktop(out context);
                Restore(context, Modes());
            }
        }

        [Fact]
        public void No_to_the_keep_question_after_the_Dashboards_Apply_puts_the_earlier_desktop_area_back()
        {
            int width = Width();
            Assert.NotEqual(1024, width);
            ChooseArea(fixture.Open("Leaf_Mode"), "1024x768");
            fixture.Apply("btnNo");
            Assert.True(PagesFixture.WaitFor(() => 1024 != Width()));
            Assert.Equal(width, Width());
        }

        [Fact]
        public void Making_the_second_desktop_primary_from_its_menu_on_the_canvas_moves_the_primary_desktop()
        {
            Control page = fixture.OpenCanvasPage();
            SurfacesArranger canvas = fixture.Find<SurfacesArranger>(page);
            ToolStripItem primary = null;
            fixture.OnUI(() =>
            {
                Assert.Equal(2, canvas.Controls.Count);
                Surface second = canvas.Controls.OfType<Surface>().Single(surface => !surface.Primary);
                // a click on the desktop selects it
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(second, new object[] { click });
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(second, new object[] { click });
                Assert.Same(second, canvas.SelectedSurface);
                ToolStripDropDown menu = ((IUIContext)page).GetMenuProvider().GetMenu(second);
                primary = menu.Items.OfType<ToolStripItem>().First(item => "Switch Primary".Equals(item.Tag));
            });
            fixture.OnUI(() => primary.PerformClick());
            Assert.True(PagesFixture.WaitFor(() => { lock (Device.Sync) { return 1 == Device.PrimaryController; } }));
        }

        [Fact]
        public void Disabling_the_other_desktop_from_its_menu_on_the_canvas_takes_its_display_off_until_the_revert()
        {
            Control page = fixture.OpenCanvasPage();
            SurfacesArranger canvas = fixture.Find<SurfacesArranger>(page);
            ToolStripItem disable = null;
            int controller = -1;
            fixture.OnUI(() =>
            {
                Surface other = canvas.Controls.OfType<Surface>().Single(surface => !surface.Primary);
                controller = Device.ControllerOfAdapter(other.Adapter.Index);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(other, new object[] { click });
                ToolStripDropDown menu = ((IUIContext)page).GetMenuProvider().GetMenu(other);
                disable = menu.Items.OfType<ToolStripItem>().First(item => "Disable Surface".Equals(item.Tag));
            });
            Func<bool> shown = () => { lock (Device.Sync) { return Device.Displays.Exists(d => d.Mapped && d.Target == controller); } };
            Assert.True(shown());

            fixture.OnUI(() => disable.PerformClick());
            Assert.True(PagesFixture.WaitFor(() => !shown()));

            fixture.Runtime.Revert("Graphics", "DisplaysManager", null);
            Assert.True(PagesFixture.WaitFor(shown));
        }

        [Fact]
        public void Rotating_a_desktop_from_its_menu_on_the_canvas_turns_its_display_until_the_revert()
        {
            Control page = fixture.OpenCanvasPage();
            SurfacesArranger canvas = fixture.Find<SurfacesArranger>(page);
            ToolStripItem portrait = null;
            int controller = -1;
            fixture.OnUI(() =>
            {
                Surface desktop = canvas.SelectedSurface;
                controller = Device.ControllerOfAdapter(desktop.Adapter.Index);
                ToolStripDropDown menu = ((IUIContext)page).GetMenuProvider().GetMenu(desktop);
                portrait = menu.Items.OfType<ToolStripMenuItem>().SelectMany(item => item.DropDownItems.OfType<ToolStripItem>())
                    .First(item => "Rotate Surface 90".Equals(item.Tag));
            });
            Func<int> orientation = () => { lock (Device.Sync) { return Device.Displays.Find(d => d.Mapped && d.Target == controller).Orientation; } };

            fixture.OnUI(() => portrait.PerformClick());
            Assert.True(PagesFixture.WaitFor(() => 90 == orientation()));

            fixture.Runtime.Revert("Graphics", "DisplaysManager", null);
            Assert.True(PagesFixture.WaitFor(() => 0 == orientation()));
        }
    }
}
