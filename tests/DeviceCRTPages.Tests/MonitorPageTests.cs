/*
 * Drives the monitor pages of the Dashboard against the simulated CRT through one shared fixture.
 * Each test opens a page, changes a control on the UI thread, lets the page settle, applies, and
 * reads the CRT's stored settings back from the simulated device. Several controls react only to
 * input events, so the tests raise the protected handlers OnClick, OnMouseUp or OnMouseDown
 * through reflection, as a user's input would. xUnit builds one MonitorPagesFixture for the class,
 * so its Runtime, Dashboard and opened pages are shared by every test here.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.VideoPages.Tests;
using Xunit;

namespace VELVIVEX.DeviceCRTPages.Tests
{
    /// <summary>
    /// The Runtime with the monitor aspects (RT_DeviceCRT offers itself only beside RT_DeviceCRT2) and the Dashboard with the
    /// pages of the first (DB_DeviceCRT).
    /// </summary>
    public sealed class MonitorPagesFixture : PagesFixture
    {
        /// <summary>
        /// Both aspect names go to the base fixture; as the summary notes, the first is only
        /// offered when the second is loaded beside it.
        /// </summary>
        public MonitorPagesFixture()
            : base("DeviceCRT", "DeviceCRT2")
        {
        }
    }

    /// <summary>
    /// The monitor pages of the Dashboard (DB_DeviceCRT) as a user works them: open the page from its navigation
    /// entry, change a control, Apply; the CRT gets the value and the page shows it again.
    /// </summary>
    public class MonitorPageTests : IClassFixture<MonitorPagesFixture>
    {
        /// <summary>
        /// The class-wide fixture; every test receives the same instance, so a page opened by one
        /// test is the one the next test finds.
        /// </summary>
        private readonly MonitorPagesFixture fixture;

        public MonitorPageTests(MonitorPagesFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Looked up on each read rather than stored, so a test always sees the display of kind Crt
        /// that the simulated device holds at that moment.
        /// </summary>
        private static Display Crt
        {
            get { return Device.Displays.Find(d => d.Kind == DisplayKind.Crt); }
        }

        [Fact]
        public void The_attributes_page_without_EDID_gives_the_CRT_the_largest_resolution_chosen_and_shows_it_again()
        {
            Control page = fixture.Open("Leaf_CRT_Attributes");
            CheckBox edid = fixture.Find<CheckBox>(page, "checkBoxEDID");
            // The test starts from EDID in use; the click below clears the box so the page takes
            // the chosen resolution limit instead.
            Assert.True(edid.Checked);
            // (the page takes the box's clicks)
            fixture.OnUI(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edid, new object[] { EventArgs.Empty }));
            // Settle lets the page finish its reaction to the click before the resolution box is
            // read and changed.
            fixture.Settle();
            ComboBox resolution = fixture.Find<ComboBox>(page, "comboBoxMaxRes");
            int chosen = -1;
            fixture.OnUI(() =>
            {
                // Picks the first entry whose text starts with 1024; for a list of 800x600,
                // 1024x768 and 1280x1024 this gives index 1, and FindIndex gives -1 when nothing
                // matches.
                chosen = resolution.Items.Cast<object>().Select(i => i.ToString()).ToList().FindIndex(i => i.StartsWith("1024"));
                resolution.SelectedIndex = chosen;
            });
            fixture.Settle();
            fixture.Apply();

            // The new struct is only the fallback passed to Device.Get; the asserts check what
            // Apply stored under DEM.CRTLimits.
            CRTDisplayLimitsInfoStruct limits = Device.Get(Crt.Settings, "DEM.CRTLimits", new CRTDisplayLimitsInfoStruct());
            Assert.Equal(1024, limits.MaxResolutionX);
            Assert.Equal(1, limits.UsePRIRETIAOverride);

            // Opening another page and then the attributes page again makes the page fill its
            // controls anew, so the box text shows the stored value round-trips.
            fixture.Open("Leaf_CRT_Adjustments");
            page = fixture.Open("Leaf_CRT_Attributes");
            string shown = null;
            fixture.OnUI(() => shown = fixture.Find<ComboBox>(page, "comboBoxMaxRes").Text);
            Assert.StartsWith("1024", shown);
        }

        [Fact]
        public void The_adjustments_page_sets_the_CRT_s_horizontal_size_that_Apply_gives_it()
        {
            Control page = fixture.Open("Leaf_CRT_Adjustments");
            TrackBar width = fixture.Find<TrackBar>(page, "trackBarHorizontalSize");
            int value = 0;
            fixture.OnUI(() =>
            {
                // Seven steps below the slider's maximum, for example 93 when Maximum is 100; the
                // same number is expected on the CRT after Apply.
                value = width.Maximum - 7;
                width.Value = value;
                // Setting Value alone is not a user's release of the slider; the protected
                // OnMouseUp is raised so the page treats the new value as a user change.
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(width, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            });
            fixture.Settle();
            fixture.Apply();

            Assert.Equal(value, Device.Get(Crt.Settings, "DEM.CRTInfo", new CRTInfoStruct()).ScreenSizeHorizontal.CurrentValue);
        }

        [Fact]
        public void A_one_pixel_drag_of_the_picture_at_position_2_of_a_monitor_offering_minus_5_to_5_keeps_position_2()
        {
            Control page = fixture.Open("Leaf_CRT_Adjustments");
            Control screen = fixture.Find<Control>(page, "ScreenAdjustmentsControl");
            // disAdjustObj is the control's model of the picture; holding it lets the test set the
            // position directly and read the index afterwards.
            DisplayAdjustmentObject picture = (DisplayAdjustmentObject)screen.GetType().GetField("disAdjustObj").GetValue(screen);
            fixture.OnUI(() =>
            {
                // Reinitialises the control with horizontal position 2 and vertical 0 inside
                // ranges of -5 to 5 both ways, keeping the size limits and size indices the model
                // already has.
                screen.GetType().GetMethod("UpdateScreenAdjustmentsControl").Invoke(screen, new object[] { picture.GetminObjWidth(), picture.GetmaxObjWidth(),
                    picture.GetminObjHeight(), picture.GetmaxObjHeight(), 2, 0, picture.GetIndexW(), picture.GetIndexH(), -5, 5, -5, 5,
                    picture.GetIndexMinW(), picture.GetIndexMaxW(), picture.GetIndexMinH(), picture.GetIndexMaxH() });
                // Recomputes where the picture lies inside the control from those indices, so the
                // press below lands on the picture.
                screen.GetType().GetMethod("UpdateObjectPosition").Invoke(screen, null);
                // The press point is the control's private origin plus the picture's offset.
                int x = (int)screen.GetType().GetField("nOriginX", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen) + picture.GetObjX();
                int y = (int)screen.GetType().GetField("nOriginY", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen) + picture.GetObjY();
                // Press, a one-pixel move to the right and release arrive in the order of a real
                // drag, sent through PagesFixture.Call because the handlers are protected.
                PagesFixture.Call(screen, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                PagesFixture.Call(screen, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x + 1, y, 0));
                PagesFixture.Call(screen, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x + 1, y, 0));
            });

            Assert.Equal(2, picture.GetIndexX());
        }

        [Fact]
        public void The_troubleshooting_page_shows_again_after_it_was_hidden()
        {
            // The attributes leaf supplies the IDBAspect the troubleshooting page is built with,
            // since that page's own leaf is not shown (see the last test).
            IDBTreePage leaf = fixture.Tree.FindLeaf("Leaf_CRT_Attributes", true).IDBTreePages[0];
            Assembly dashboard = typeof(DisplayAdjustmentObject).Assembly;
            // The arguments type is non-public, so it is made with nonPublic true and its
            // iDBAspect field is set by reflection.
            object args = Activator.CreateInstance(dashboard.GetType("VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard.DB_DeviceCRTControlArgs"), true);
            args.GetType().GetField("iDBAspect", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(args, leaf.IDBAspect);
            fixture.OnUI(() =>
            {
                // Built from its non-public constructor with the arguments and null as the second
                // parameter.
                IDBPageForm page = (IDBPageForm)Activator.CreateInstance(dashboard.GetType("VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard.DeviceCRTFormTroubleShoot"),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args, null }, null);
                // Two Show and Hide rounds: the test passes when showing again after a Hide raises
                // nothing.
                page.Show(leaf);
                page.Hide(leaf);
                page.Show(leaf);
                page.Hide(leaf);
                ((Control)page).Dispose();
            });
        }

        [Fact]
        public void The_image_scaling_page_turns_GPU_scaling_on_at_full_size_on_the_CRT()
        {
            Control page = fixture.Open("Leaf_CRT_ImageScaling");
            fixture.Check(fixture.Find<CheckBox>(page, "cbEnableGPUScaling"), true);
            RadioButton fullSize = fixture.Find<RadioButton>(page, "rbFullPanelSize");
            fixture.OnUI(() => fullSize.PerformClick());
            fixture.Settle();
            fixture.Apply();

            // EXECUTE under DEM.GPUScaling, image expansion on and aspect ratio off together are
            // what full-size GPU scaling leaves in the CRT's settings.
            Assert.Equal(DEM_HelperClasses.EXECUTE, Device.Get(Crt.Settings, "DEM.GPUScaling", -1));
            Assert.Equal(ADL.ADL.ADL_TRUE, Device.Get(Crt.Settings, "ImageExpansion", -1));
            Assert.Equal(ADL.ADL.ADL_FALSE, Device.Get(Crt.Settings, "PreservedAspectRatio", -1));
        }

        [Fact]
        public void No_troubleshooting_entry_is_offered_for_forced_HDTV_modes_on_a_current_operating_system()
        {
            // FindLeaf may return null; a missing leaf counts as not visible through ?? false.
            Assert.False(fixture.Tree.FindLeaf("Leaf_CRT_TroubleShoot", true)?.Visible ?? false);
        }
    }
}
