using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.VideoPages.Tests;
using Xunit;

namespace VELVIVEX.DisplaysManager2.Tests
{
    /// <summary>
    /// The Runtime (the Graphics caste keeps the desktops) and the Dashboard with the Displays Manager 2 pages
    /// (DB_SurfacesManager), one desktop on the flat panel.
    /// </summary>
    public sealed class SurfacesPagesFixture : PagesFixture, IDisposable
    {
        // (runs before the Runtime starts: the CRT as a second desktop needs a cousin adapter that the card lacks)
        private readonly bool crtOff = Map(false);
        // (the user's setting that shows the Displays Manager's pages; without it DB_SurfacesManager makes no page)
        private readonly string shown = Show("True");

        public SurfacesPagesFixture()
            : base(new string[0], "SurfacesManager/DisplaysManager2")
        {
        }

        private static bool Map(bool on)
        {
            lock (Device.Sync) { Device.FindDisplay(1).Mapped = on; }
            return !on;
        }

        private static string Show(string value)
        {
            string before = Settings.ReadSetting(new[] { string.Empty }, "ShowDisplayPropsPage");
            Settings.WriteSetting(new[] { string.Empty }, "ShowDisplayPropsPage", value);
            return before ?? "False";
        }

        void IDisposable.Dispose()
        {
            Dispose();
            Map(crtOff);
            Show(shown);
        }

        /// <summary>The first control of that type on the page.</summary>
        internal T Find<T>(Control page) where T : Control
        {
            T found = null;
            OnUI(() => found = All(page).OfType<T>().First());
            return found;
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }
    }

    /// <summary>
    /// The Displays Manager 2 page as a user works it: the desktop on the canvas, its menu, an entry of the menu.
    /// </summary>
    public class PageTests : IClassFixture<SurfacesPagesFixture>
    {
        private readonly SurfacesPagesFixture fixture;

        public PageTests(SurfacesPagesFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void A_desktop_area_chosen_on_the_desktop_properties_page_reaches_the_panel_with_Apply()
        {
            Control page = fixture.Open("Leaf_Mode");
            ComboBox area = fixture.Find<ComboBox>(page, "cbDeskArea");
            string chosen = null;
            fixture.OnUI(() =>
            {
                chosen = area.Items.Cast<string>().First(item => item.Replace(" ", "").StartsWith("1024x768"));
                area.SelectedItem = chosen;
                // (the page takes a choice the user commits)
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(area, new object[] { EventArgs.Empty });
            });
            fixture.Settle();
            try
            {
                fixture.Apply();
                Assert.True(PagesFixture.WaitFor(() => { lock (Device.Sync) { return 1024 == Device.FindDisplay(0).Current.Width; } }));
                // the page shows the desktop's area again
                page = fixture.Open("Leaf_Mode");
                string shown = null;
                fixture.OnUI(() => shown = fixture.Find<ComboBox>(page, "cbDeskArea").Text);
                Assert.Equal(chosen, shown);
            }
            finally
            {
                fixture.Runtime.Revert("Graphics", "DisplaysManager", null);
            }
        }
    }
}
