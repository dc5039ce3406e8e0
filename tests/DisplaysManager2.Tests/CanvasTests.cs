using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.VideoPages.Tests;
using Xunit;
using Display = VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Display;

namespace VELVIVEX.DisplaysManager2.Tests
{
    /// <summary>
    /// The displays palette beneath the Displays Manager 2 canvas as a user works it: a press on a display selects it, its
    /// menu, an entry of the menu.
    /// </summary>
    [Collection("Displays Manager 2 pages")]
    public class CanvasTests
    {
        private readonly CousinPagesFixture fixture;

        public CanvasTests(CousinPagesFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>The palette's tile of the display (on the UI thread).</summary>
        private static Display Tile(Control page, int displayIndex)
        {
            return CousinPagesFixture.All(page).OfType<Display>().First(display => display.DisplayInfo.DisplayIndex == displayIndex);
        }

        /// <summary>A press of the mouse on the tile, which selects it (on the UI thread).</summary>
        private static void Press(Display display)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(display, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 30, 0) });
        }

        /// <summary>The entry of the display's menu, the display selected first as a right click does.</summary>
        private ToolStripItem MenuEntry(Control page, int displayIndex, string entry)
        {
            ToolStripItem item = null;
            fixture.OnUI(() =>
            {
                Display display = Tile(page, displayIndex);
                Press(display);
                item = ((IUIContext)page).GetMenuProvider().GetMenu(display).Items.OfType<ToolStripItem>().First(i => entry.Equals(i.Tag));
            });
            return item;
        }

        [Fact]
        public void Replacing_the_CRT_monitor_by_the_free_TV_from_the_TVs_menu_shows_its_desktop_on_the_TV_until_the_revert()
        {
            Control page = fixture.OpenCanvasPage();
            ToolStripItem replace = MenuEntry(page, 2, "Replace Display");
            int crtController;
            lock (Device.Sync) { crtController = Device.FindDisplay(1).Target; }
            Func<bool> onTv = () => { lock (Device.Sync) { return Device.FindDisplay(2).Mapped && Device.FindDisplay(2).Target == crtController && !Device.FindDisplay(1).Mapped; } };

            fixture.OnUI(() => replace.PerformClick());
            // the palette offers the displays the TV can take the place of: the user picks the CRT monitor
            fixture.OnUI(() => Press(Tile(page, 1)));
            try
            {
                Assert.True(PagesFixture.WaitFor(onTv));
            }
            finally
            {
                fixture.Runtime.Revert("Graphics", "DisplaysManager", null);
            }
            Assert.True(PagesFixture.WaitFor(() => { lock (Device.Sync) { return Device.FindDisplay(1).Mapped && !Device.FindDisplay(2).Mapped; } }));
        }

        [Fact]
        public void A_page_told_of_other_desktops_over_the_same_displays_shows_them_on_its_palette()
        {
            Control page = fixture.OpenCanvasPage();
            ToolStripItem replace = MenuEntry(page, 2, "Replace Display");
            fixture.OnUI(() => replace.PerformClick());
            fixture.OnUI(() => Press(Tile(page, 1)));
            SCaste caste;
            SAdapter[] onTv;
            try
            {
                Assert.True(PagesFixture.WaitFor(() => { lock (Device.Sync) { return Device.FindDisplay(2).Mapped; } }));
                caste = fixture.Runtime.GetSCaste("Graphics");
                onTv = caste.ICaste.GetSAdapters();
            }
            finally
            {
                fixture.Runtime.Revert("Graphics", "DisplaysManager", null);
            }
            // (a page opened while the Dashboard's adapters have not yet heard of a change is told of it later, over the
            // same displays: here a page opened after the revert is told of the TV's desktop)
            page = fixture.OpenCanvasPage();
            NotifyGraphicsCaste tell = (NotifyGraphicsCaste)page.GetType().GetProperty("GraphicsCasteValueChangesHandler").GetValue(page, null);
            bool shown = false;
            fixture.OnUI(() => { tell(caste, onTv); shown = !Tile(page, 2).Available && Tile(page, 1).Available; });
            Assert.True(shown);
        }

        [Fact]
        public void The_flat_panels_properties_from_its_menu_open_its_page_on_the_Dashboard()
        {
            Control page = fixture.OpenCanvasPage();
            ToolStripItem properties = MenuEntry(page, 0, "Configure Display");

            fixture.OnUI(() => properties.PerformClick());
            Assert.Equal("DeviceDFP.0", fixture.Controller.AspectName);
            Assert.Equal("0", fixture.Controller.AdapterName);
        }

        [Fact]
        public void The_CRTs_properties_from_its_menu_open_its_page_on_its_desktops_adapter()
        {
            Control page = fixture.OpenCanvasPage();
            ToolStripItem properties = MenuEntry(page, 1, "Configure Display");

            fixture.OnUI(() => properties.PerformClick());
            Assert.Equal("DeviceCRT.1", fixture.Controller.AspectName);
            Assert.Equal("1", fixture.Controller.AdapterName);
        }
    }
}
