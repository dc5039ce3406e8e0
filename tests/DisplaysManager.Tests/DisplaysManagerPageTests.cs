using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Tests;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DisplaysManager.Tests
{
    /// <summary>
    /// The Displays Manager page (DM1) as the Dashboard joins it: its dashboard aspect builds its leaf, the leaf's
    /// control shows the page for the Runtime's graphics adapter, and the user's choices on the page are put to
    /// the Runtime in this process, which the page's OK applies.
    /// </summary>
    public class DisplaysManagerPageTests : IDisposable
    {
        private readonly InProcessRuntime runtime;
        private readonly Panel drawArea = new Panel();
        private readonly IDBTreeNodeLeaf leaf;
        private readonly IDBControl control;
        private static RequestRevertDialog keepOrRevert;

        static DisplaysManagerPageTests()
        {
            new DBUI(null, "DBUI").SetIDBForm(new Fake<IDBForm>()
                .On("add_RevertAfterComponentUpdated", a => keepOrRevert = (RequestRevertDialog)a[0]).Object);
        }

        public DisplaysManagerPageTests()
        {
            lock (Device.Sync)
            {
                // one desktop, on the flat panel in its own mode, as the page's rotation needs
                Device.FindDisplay(1).Mapped = false;
                Device.FindDisplay(0).Current = Device.FindDisplay(0).Modes.Last().Copy();
                Device.FindDisplay(0).Orientation = 0;
            }
            runtime = new InProcessRuntime();
            try
            {
                leaf = ShowPage(out control);
            }
            catch
            {
                runtime.Dispose();
                throw;
            }
        }

        /// <summary>The page as the Dashboard opens it on the Runtime's graphics adapter: its leaf, with the leaf's control shown.</summary>
        private IDBTreeNodeLeaf ShowPage(out IDBControl control)
        {

            SCaste caste = runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
            IDBGraphicsCaste dbCaste = new Fake<IDBGraphicsCaste>().On("get_SCaste", a => caste).On("get_InstanceName", a => SGraphicsCaste.CasteName).Object;
            HAdapter adapter = new Fake<IDBAdapter>().On("get_Caste", a => dbCaste).On("get_SAdapter", a => caste.ICaste.GetSAdapter(0)).Object;
            DB_DisplaysManager aspect = (DB_DisplaysManager)Activator.CreateInstance(typeof(DB_DisplaysManager),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { adapter }, null);
            aspect.Initialize_Client(drawArea);

            IDBControl shown = null;
            IDBTreeNodeRoot root = null;
            root = new Fake<IDBTreeNodeRoot>().On("get_IDBAspect", a => aspect)
                .On("Add", a => { shown = (IDBControl)a[7]; return new Fake<IDBTreeNodeLeaf>().On("get_Root", b => root).Object; }).Object;
            IDBTreeNodeLeaf leaf = new Fake<IDBTreeNodeLeaf>().On("get_Root", a => root).Object;
            aspect.BuildTreeForAdvancedView(root);
            control = shown;
            control.Show(leaf);
            return leaf;
        }

        public void Dispose()
        {
            DB_DisplaysManager.Cleanup_DB();
            runtime.Dispose();
            lock (Device.Sync)
            {
                Device.FindDisplay(1).Mapped = true;
                Device.FindDisplay(2).Connected = true;
            }
        }

        private static SimulatedDevice.Display Panel { get { return Device.FindDisplay(0); } }

        private SGraphicsAdapter Adapter
        {
            get { return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) as SGraphicsAdapter; }
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)drawArea.Controls.Find(name, true).Single();
        }

        /// <summary>The user picks the first entry of a list of the page that the test accepts, then presses OK.</summary>
        private void Choose(string list, Func<string, bool> entry)
        {
            ComboBox box = Find<ComboBox>(list);
            box.SelectedItem = box.Items.Cast<string>().First(entry);
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
            // OK of the page's window
            runtime.Component.Apply(ApplyType.Restorable);
        }

        [Fact]
        public void The_desktop_area_chosen_is_applied_and_the_keep_dialog_puts_the_earlier_one_back_unless_kept()
        {
            Assert.Contains(Find<ComboBox>("cbDeskArea").Items.Cast<string>(), s => s.Contains("1680"));
            Choose("cbDeskArea", s => s.StartsWith("1024"));
            lock (Device.Sync) { Assert.Equal(1024, Panel.Current.Width); }

            // after the apply the page offers to keep the change; the Reverting component's No puts the earlier one back
            Assert.NotNull(keepOrRevert);
            Assert.True(runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.IsRestoreAvailable());
            runtime.Component.Revert(SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysManager_Name, null);
            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Panel.Current.Width == 1680; } }));

            // Yes keeps it: nothing is left to put back
            control.Show(leaf);
            Choose("cbDeskArea", s => s.StartsWith("1280 x 1024"));
            runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.Keep();
            Assert.False(runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.IsRestoreAvailable());
            lock (Device.Sync) { Assert.Equal(1280, Panel.Current.Width); }
        }

        [Fact]
        public void The_colour_quality_chosen_reaches_the_card_and_the_page_shows_it_when_opened_again()
        {
            string high = Find<ComboBox>("cbColQual").Text;
            Choose("cbColQual", s => s != high);
            lock (Device.Sync) { Assert.Equal(16, Panel.Current.ColourDepth); }

            control.Show(leaf);
            Assert.NotEqual(high, Find<ComboBox>("cbColQual").Text);
            Assert.Equal(16, (int)Adapter.DisplaysManagerInfo.Mode.Control.Current.ColourDepth);
        }

        [Fact]
        public void The_refresh_rate_chosen_reaches_the_card()
        {
            Choose("cbRefreshRate", s => s.StartsWith("59"));
            lock (Device.Sync) { Assert.Equal(59, Panel.Current.RefreshRate); }
            // only one setting differs from the mode shown: the other lists keep their entry
            Assert.StartsWith("1680", Find<ComboBox>("cbDeskArea").Text);
        }

        [Fact]
        public void A_rotation_chosen_turns_the_desktop_on_the_card()
        {
            ComboBox rotations = Find<ComboBox>("cbOrientation");
            Assert.Equal(4, rotations.Items.Count);
            string landscape = rotations.Text;
            Choose("cbOrientation", s => s != landscape && s == rotations.Items[1] as string);
            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Panel.Orientation != 0; } }));
        }

        [Fact]
        public void Detect_finds_a_display_that_was_unplugged()
        {
            Assert.Equal(3, Adapter.DisplaysManagerInfo.GetAllMappedAndOffConnectedDisplays().Length);
            lock (Device.Sync) { Device.FindDisplay(2).Connected = false; }
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<Button>("btnDetect"), new object[] { EventArgs.Empty });
            Assert.True(Host.WaitFor(() => Adapter.DisplaysManagerInfo.GetAllMappedAndOffConnectedDisplays().Length == 2));
        }
    }
}
