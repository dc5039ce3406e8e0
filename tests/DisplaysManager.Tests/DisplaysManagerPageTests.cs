/*
 * Tests the Displays Manager dashboard page against an in-process runtime over the simulated
 * device. OpenPage saves each simulated display's mapping, position and mode and sets the device
 * up, either with one adapter per desktop or with one desktop on the flat panel in its last mode.
 * It then starts the runtime, builds the page through the dashboard aspect from faked tree nodes
 * and a faked adapter, and shows it in a panel; Dispose restores the saved displays. The tests
 * drive the page's WinForms controls by calling their protected event methods through reflection,
 * then apply the component as the window's OK does and check the device under Device.Sync. Keep
 * and revert go either straight through the caste or through the Reverting component, with a timer
 * that answers its dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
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
    /// The page as the Dashboard opens it on the Runtime's graphics adapter (in this process): its dashboard aspect
    /// builds its leaf, the leaf's control shows the page.
    /// </summary>
    internal sealed class OpenPage : IDisposable
    {
        internal readonly InProcessRuntime Runtime;
        /// <summary>
        /// The page draws into this panel; Find searches the whole control tree under it.
        /// </summary>
        internal readonly Panel DrawArea = new Panel();
        internal readonly IDBTreeNodeLeaf Leaf;
        internal readonly IDBControl Control;
        /// <summary>
        /// Static because the fake form is registered once for the whole process; it holds the
        /// handler the page subscribes to RevertAfterComponentUpdated.
        /// </summary>
        internal static RequestRevertDialog KeepOrRevert;
        /// <summary>
        /// One entry per display in Device.Displays order: Mapped, Target, X, Y and a copy of the
        /// current mode. Dispose restores them by index.
        /// </summary>
        private readonly List<object[]> saved = new List<object[]>();

        /// <summary>
        /// Runs once, before the first OpenPage is built. The fake form's add accessor receives the
        /// page's handler as its only argument, which is kept in KeepOrRevert.
        /// </summary>
        static OpenPage()
        {
            new DBUI(null, "DBUI").SetIDBForm(new Fake<IDBForm>()
                .On("add_RevertAfterComponentUpdated", a => KeepOrRevert = (RequestRevertDialog)a[0]).Object);
        }

        /// <param name="cousins">each desktop on an adapter of its own; else one desktop, on the flat panel in its own mode</param>
        internal OpenPage(bool cousins)
        {
            // The device is changed under Device.Sync, as everywhere in these tests, so other
            // threads never see it half arranged.
            lock (Device.Sync)
            {
                // The mode is saved as a copy taken before display 0's mode is replaced below.
                Device.Displays.ForEach(d => saved.Add(new object[] { d.Mapped, d.Target, d.X, d.Y, d.Current.Copy() }));
                Device.Cousins = cousins;
                // Display 1 gets a desktop only when each desktop has an adapter of its own.
                Device.FindDisplay(1).Mapped = cousins;
                // The panel's last mode is its largest, and the tests below expect a width of 1680
                // as the starting point.
                Device.FindDisplay(0).Current = Device.FindDisplay(0).Modes.Last().Copy();
                // Landscape is set so that the rotation test can see any change away from 0.
                Device.FindDisplay(0).Orientation = 0;
            }
            // Created only after the device has been arranged, so the runtime detects that
            // arrangement.
            Runtime = new InProcessRuntime();
            try
            {
                SCaste caste = Runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
                // The fakes answer only what the aspect reads: the caste gives its SCaste and its
                // instance name, and the adapter gives its caste and the runtime's adapter 0.
                IDBGraphicsCaste dbCaste = new Fake<IDBGraphicsCaste>().On("get_SCaste", a => caste).On("get_InstanceName", a => SGraphicsCaste.CasteName).Object;
                HAdapter adapter = new Fake<IDBAdapter>().On("get_Caste", a => dbCaste).On("get_SAdapter", a => caste.ICaste.GetSAdapter(0)).Object;
                // The aspect's constructor is non-public, so it is created through Activator with
                // the NonPublic flag and the adapter as its only argument.
                DB_DisplaysManager aspect = (DB_DisplaysManager)Activator.CreateInstance(typeof(DB_DisplaysManager),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { adapter }, null);
                aspect.Initialize_Client(DrawArea);

                IDBControl shown = null;
                IDBTreeNodeRoot root = null;
                // root is declared before it is assigned so that the lambdas capture the variable,
                // and the leaves they return can give back the finished root. Add's eighth
                // argument, index 7, is the control the aspect hands over for the page.
                root = new Fake<IDBTreeNodeRoot>().On("get_IDBAspect", a => aspect)
                    .On("Add", a => { shown = (IDBControl)a[7]; return new Fake<IDBTreeNodeLeaf>().On("get_Root", b => root).Object; }).Object;
                Leaf = new Fake<IDBTreeNodeLeaf>().On("get_Root", a => root).Object;
                aspect.BuildTreeForAdvancedView(root);
                Control = shown;
                // Showing the control with the leaf fills DrawArea; the tests call this again to
                // stand for reopening the page.
                Control.Show(Leaf);
            }
            catch
            {
                // If setup fails, the device and the runtime are put back before the exception is
                // rethrown.
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            // The aspect's static cleanup runs before the runtime it talks to is disposed.
            DB_DisplaysManager.Cleanup_DB();
            Runtime.Dispose();
            lock (Device.Sync)
            {
                Device.Cousins = false;
                // Setting a primary desktop stores PrimaryController in the device settings, so it
                // is removed here.
                Device.Settings.Remove("PrimaryController");
                // The Detect test unplugs display 2, so it is plugged back in here.
                Device.FindDisplay(2).Connected = true;
                // Restores each display from its saved entry by index, in the same order in which
                // they were saved.
                for (int i = 0; i < saved.Count; i++)
                {
                    SimulatedDevice.Display display = Device.Displays[i];
                    display.Mapped = (bool)saved[i][0];
                    display.Target = (int)saved[i][1];
                    display.X = (int)saved[i][2];
                    display.Y = (int)saved[i][3];
                    display.Current = (Mode)saved[i][4];
                }
            }
        }

        internal T Find<T>(string name) where T : Control
        {
            // Searches all descendants; Single throws unless exactly one control has that name.
            return (T)DrawArea.Controls.Find(name, true).Single();
        }

        /// <summary>The keep dialog that OK starts (CLI.EXE Reverting -displaysmanager), answered Yes.</summary>
        internal static void KeepWithYes(string dialogType = "Revert_DisplaysManager", string aspect = "-displaysmanager")
        {
            // A WinForms timer raises Tick on the thread that started it, through that thread's
            // message loop. It is started before Run and looks every 200 ms for a visible form
            // whose type name is dialogType.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == dialogType && f.Visible);
                if (dialog != null)
                {
                    // Stopped before the click, so a later tick cannot click a second time.
                    timer.Stop();
                    ((Button)dialog.Controls.Find("btnYes", true)[0]).PerformClick();
                }
            };
            timer.Start();
            // The arguments stand for a command line: the component's name, then the aspect
            // switch.
            new VELVIVEX.CLI.Component.Reverting.Reverting(new Fake<IShell>().Object, new[] { "Reverting", aspect }).Run();
            timer.Dispose();
        }
    }

    /// <summary>
    /// The Displays Manager page (DM1) as the Dashboard joins it: the user's choices on the page are put to the
    /// Runtime in this process, which the page's OK applies.
    /// </summary>
    public class DisplaysManagerPageTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test opens its own page with one
        /// desktop, and Dispose restores the device afterwards.
        /// </summary>
        private readonly OpenPage page = new OpenPage(false);
        private InProcessRuntime runtime { get { return page.Runtime; } }

        public void Dispose()
        {
            page.Dispose();
        }

        /// <summary>
        /// Display 0 is the flat panel, which starts at a width of 1680.
        /// </summary>
        private static SimulatedDevice.Display Panel { get { return Device.FindDisplay(0); } }

        private SGraphicsAdapter Adapter
        {
            get { return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) as SGraphicsAdapter; }
        }

        private T Find<T>(string name) where T : Control
        {
            return page.Find<T>(name);
        }

        /// <summary>The user picks the first entry of a list of the page that the test accepts, then presses OK.</summary>
        private void Choose(string list, Func<string, bool> entry)
        {
            ComboBox box = Find<ComboBox>(list);
            // First throws if no entry matches, which fails the test.
            box.SelectedItem = box.Items.Cast<string>().First(entry);
            // Setting SelectedItem in code does not raise SelectionChangeCommitted, which WinForms
            // raises only for a user's choice, so the protected method that raises it is called
            // through reflection.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
            // OK of the page's window
            runtime.Component.Apply(ApplyType.Restorable);
        }

        [Fact]
        public void The_desktop_area_chosen_is_applied_and_the_keep_dialog_puts_the_earlier_one_back_unless_kept()
        {
            // The panel starts at 1680, so that size has to be among the areas offered.
            Assert.Contains(Find<ComboBox>("cbDeskArea").Items.Cast<string>(), s => s.Contains("1680"));
            Choose("cbDeskArea", s => s.StartsWith("1024"));
            lock (Device.Sync) { Assert.Equal(1024, Panel.Current.Width); }

            // after the apply the page offers to keep the change; the Reverting component's No puts the earlier one back
            Assert.NotNull(OpenPage.KeepOrRevert);
            // A restorable apply leaves something to restore until it is kept or reverted.
            Assert.True(runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.IsRestoreAvailable());
            runtime.Component.Revert(SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysManager_Name, null);
            // Host.WaitFor is used here instead of an immediate check, so the revert has time to
            // bring back the 1680 width.
            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Panel.Current.Width == 1680; } }));

            // Yes keeps it: nothing is left to put back
            page.Control.Show(page.Leaf);
            // This choice starts from the 1680 mode that the revert restored.
            Choose("cbDeskArea", s => s.StartsWith("1280 x 1024"));
            // Keep drops the earlier mode, so there is nothing left to restore and the width stays
            // 1280.
            runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.Keep();
            Assert.False(runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.IsRestoreAvailable());
            lock (Device.Sync) { Assert.Equal(1280, Panel.Current.Width); }
        }

        [Fact]
        public void A_desktop_area_kept_with_Yes_stays_kept_and_a_later_OK_without_a_change_asks_nothing()
        {
            Choose("cbDeskArea", s => s.StartsWith("1024"));
            // Here Yes comes through the Reverting component's dialog instead of a direct Keep on
            // the caste.
            OpenPage.KeepWithYes();

            // the page opened again, OK: the page asks to keep while the Graphics caste can restore
            page.Control.Show(page.Leaf);
            // This apply carries no change from the page, and the restore flag is still false
            // afterwards.
            runtime.Component.Apply(ApplyType.Restorable);
            Assert.False(runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.IsRestoreAvailable());
            lock (Device.Sync) { Assert.Equal(1024, Panel.Current.Width); }
        }

        [Fact]
        public void Yes_to_the_MultiVPU_keep_dialog_puts_nothing_back()
        {
            Choose("cbDeskArea", s => s.StartsWith("1024"));
            // The same Yes through the MultiVPU dialog, with its own dialog type and switch.
            OpenPage.KeepWithYes("Revert_MultiVPU", "-multivpu");
            lock (Device.Sync) { Assert.Equal(1024, Panel.Current.Width); }
        }

        [Fact]
        public void A_desktop_area_the_card_refuses_leaves_nothing_to_keep()
        {
            // The device's mode-set delegate is saved and replaced with one that always returns an
            // error; finally puts it back so later tests use the real one.
            ADL.ADL_Display_Modes_Set_Delegate set = ADL.ADL.ADL_Display_Modes_Set;
            ADL.ADL.ADL_Display_Modes_Set = (adapter, display, count, modes) => ADL.ADL.ADL_ERR;
            try
            {
                Choose("cbDeskArea", s => s.StartsWith("1024"));
            }
            finally
            {
                ADL.ADL.ADL_Display_Modes_Set = set;
            }
            // After the refusal the panel keeps its 1680 mode and the caste holds no restore.
            lock (Device.Sync) { Assert.Equal(1680, Panel.Current.Width); }
            Assert.False(runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.IsRestoreAvailable());
        }

        [Fact]
        public void The_colour_quality_chosen_reaches_the_card_and_the_page_shows_it_when_opened_again()
        {
            // The text at open is the current colour quality; the first other entry gives the
            // 16-bit depth checked below.
            string high = Find<ComboBox>("cbColQual").Text;
            Choose("cbColQual", s => s != high);
            lock (Device.Sync) { Assert.Equal(16, Panel.Current.ColourDepth); }

            page.Control.Show(page.Leaf);
            Assert.NotEqual(high, Find<ComboBox>("cbColQual").Text);
            // Adapter reads adapter 0 anew, so this is the Current value the runtime now
            // publishes.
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
            // Four rotations are offered; the current one is landscape, and the second entry is
            // chosen provided it differs from it.
            Assert.Equal(4, rotations.Items.Count);
            string landscape = rotations.Text;
            Choose("cbOrientation", s => s != landscape && s == rotations.Items[1] as string);
            // Waited for, because the rotation may reach the device only after the apply returns.
            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Panel.Orientation != 0; } }));
        }

        [Fact]
        public void Detect_finds_a_display_that_was_unplugged()
        {
            // Three displays start out mapped or connected; unplugging display 2 and pressing
            // Detect should leave two.
            Assert.Equal(3, Adapter.DisplaysManagerInfo.GetAllMappedAndOffConnectedDisplays().Length);
            lock (Device.Sync) { Device.FindDisplay(2).Connected = false; }
            // OnClick is protected, so it is called through reflection to stand for the button's
            // click.
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<Button>("btnDetect"), new object[] { EventArgs.Empty });
            Assert.True(Host.WaitFor(() => Adapter.DisplaysManagerInfo.GetAllMappedAndOffConnectedDisplays().Length == 2));
        }
    }

    /// <summary>
    /// The page's jobs between desktops, over a card that shows each desktop on an adapter of its own.
    /// </summary>
    public class DisplaysManagerPageDesktopTests : IDisposable
    {
        /// <summary>
        /// Each desktop has an adapter of its own, so display 1 shows a second desktop.
        /// </summary>
        private readonly OpenPage page = new OpenPage(true);

        public void Dispose()
        {
            page.Dispose();
        }

        /// <summary>A desktop's tile in the page's arrangement, by its adapter.</summary>
        private Control Tile(int adapterIndex)
        {
            // The arrangement control is a grandchild of DMGui and is found by its type name;
            // Single fails unless there is exactly one.
            Control arrangement = page.DrawArea.Controls.Find("DMGui", true).Single().Controls.Cast<Control>()
                .SelectMany(c => c.Controls.Cast<Control>()).Single(c => c.GetType().Name == "DeskArrCtrl");
            // Each tile's non-public id property holds the index of its adapter.
            return arrangement.Controls.Cast<Control>().Single(c => (int)c.GetType().GetProperty("id", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c, null) == adapterIndex);
        }

        /// <summary>An item of a desktop tile's menu, as the user's click on it.</summary>
        private static void Menu(Control tile, int item)
        {
            // The tests use item 0 to switch a desktop off, item 1 to make it primary and item 2
            // to identify it.
            MenuItem menuItem = tile.ContextMenu.MenuItems[item];
            // Asserted first, so an item offered but disabled fails here instead of the test
            // waiting on a click that had no effect.
            Assert.True(menuItem.Enabled);
            menuItem.PerformClick();
        }

        [Fact]
        public void Primary_chosen_on_the_second_desktop_makes_it_the_primary_one()
        {
            // The second desktop is the only active adapter that is not primary; Single fails if
            // there are none or several.
            int second = page.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapters()
                .Cast<SGraphicsAdapter>().Single(a => a.DisplaysManagerInfo.Active.Control.Current && !a.DisplaysManagerInfo.Primary.Control.Current).Index;
            Menu(Tile(second), 1);
            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Device.PrimaryController == 1; } }));
        }

        [Fact]
        public void Swap_on_the_display_map_moves_the_first_desktop_with_its_mode_onto_the_other_display()
        {
            Control map = page.DrawArea.Controls.Find("DMGui", true).Single().Controls.Cast<Control>()
                .SelectMany(c => c.Controls.Cast<Control>()).Single(c => c.GetType().Name == "DispMapCtrl");
            // the flat panel's picture in the map's first desktop box, right-clicked
            Control panelPicture = map.Controls.Find("pbDisp1", true).Single().Controls.Cast<Control>().Single();
            // The right mouse-down is what sets up the picture's menu, so the assertion below
            // checks that the menu exists before the swap item is clicked.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(panelPicture, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 2, 2, 0) });
            Assert.NotNull(panelPicture.ContextMenu);
            // The swap-with-settings item is read from a private field of the map control.
            MenuItem swapWithModes = (MenuItem)map.GetType().GetField("swapExtendedSettingsMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(map);
            swapWithModes.PerformClick();

            // Each display now shows the other's controller, and the panel keeps its 1680 width.
            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Device.FindDisplay(1).Target == 0 && Device.FindDisplay(0).Target == 1; } }));
            lock (Device.Sync) { Assert.Equal(1680, Device.FindDisplay(0).Current.Width); }
        }

        [Fact]
        public void A_free_display_dragged_onto_a_desktop_extended_on_the_same_page_can_take_its_place()
        {
            // the second desktop turned off from its tile's menu, then the desktop extended onto the CRT again from the map's free displays
            Menu(Tile(1), 0);
            // Menu item 0 on the second tile switches that desktop off.
            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return !Device.FindDisplay(1).Mapped; } }));
            // Shown again so the map lists display 1 among the free displays.
            page.Control.Show(page.Leaf);
            Control map = page.Find<Panel>("pnlAddDisp").Parent;
            Control crt = page.Find<Panel>("pnlAddDisp").Controls[0];
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(crt, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 2, 2, 0) });
            crt.ContextMenu.MenuItems[0].PerformClick();
            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Device.FindDisplay(1).Mapped; } }));

            // the TV, free, dragged over the second desktop's box: the drop is taken (its menu offers the TV in the CRT's place)
            page.Control.Show(page.Leaf);
            Panel second = page.Find<Panel>("pbDisp2");
            // After the CRT has been extended, the first free display left is the TV; its Tag is
            // used as the drag data.
            object tv = page.Find<Panel>("pnlAddDisp").Controls[0].Tag;
            // The private DragEnter handler is called directly with a copy drag; a true AllowDrop
            // on the box means the drop was accepted.
            map.GetType().GetMethod("pbDisp2_DragEnter", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(map, new object[] { second, new DragEventArgs(new DataObject(tv), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None) });
            Assert.True(second.AllowDrop);
        }

        [Fact]
        public void Identify_on_a_desktop_shows_its_number_over_the_screen_that_shows_it()
        {
            // the page's identify windows, as they show for the two seconds it waits (seen from another thread)
            List<string> shown = new List<string>();
            // done is read and written with Volatile because it is shared between this thread and
            // the watcher.
            bool done = false;
            Thread watch = new Thread(() =>
            {
                // Polls every 50 ms until the menu click has returned.
                while (!Volatile.Read(ref done))
                {
                    try
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "IdentifyForm" && f.Visible).ToList())
                        {
                            // Each entry is the form's shown text, a space, then its size, which
                            // is the form that the assertion below checks.
                            shown.Add(form.GetType().GetProperty("ShownText").GetValue(form, null) + " " + form.Size);
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    // Reading OpenForms from this thread can throw InvalidOperationException while
                    // forms open or close; the catch above skips that round and this sleep waits
                    // for the next.
                    Thread.Sleep(50);
                }
            });
            watch.Start();
            // Item 2, identify, returns only after its windows have been shown and have waited.
            Menu(Tile(0), 2);
            Volatile.Write(ref done, true);
            // After Join it is safe to read shown here, since only the watcher wrote to it.
            watch.Join();
            // the first desktop is on this X server's first screen
            Assert.Contains("1 " + Screen.AllScreens[0].Bounds.Size, shown);
        }

        [Fact]
        public void No_in_the_keep_dialog_puts_the_earlier_desktop_area_back_after_a_second_page_opened_meanwhile()
        {
            ComboBox areas = page.Find<ComboBox>("cbDeskArea");
            areas.SelectedItem = areas.Items.Cast<string>().First(s => s.StartsWith("1280 x 1024"));
            // This is the same as Choose in the other class; it is done inline because this class
            // has no runtime shortcut.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(areas, new object[] { EventArgs.Empty });
            // OK of the page's window, whose keep dialog (Reverting -displaysmanager) then opens
            page.Runtime.Component.Apply(ApplyType.Restorable);
            lock (Device.Sync) { Assert.Equal(1280, Device.FindDisplay(0).Current.Width); }

            // the page opened again in a second window: the client asks for the Runtime's detection as it starts
            page.Runtime.Component.AutoDetect();
            // No
            page.Runtime.Component.Revert(SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysManager_Name, null);
            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Device.FindDisplay(0).Current.Width == 1680; } }));
        }

        [Fact]
        public void Enable_unticked_on_the_second_desktop_switches_it_off_and_the_primary_one_stays()
        {
            SAdapter[] adapters = page.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapters();
            // The second desktop is the active adapter that is not primary.
            int second = adapters.Cast<SGraphicsAdapter>().Single(a => a.DisplaysManagerInfo.Active.Control.Current && !a.DisplaysManagerInfo.Primary.Control.Current).Index;
            Menu(Tile(second), 0);
            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return !Device.FindDisplay(1).Mapped; } }));
            lock (Device.Sync) { Assert.True(Device.FindDisplay(0).Mapped); }
            // The runtime's adapter object reports the switched-off desktop as inactive as well.
            Assert.False(page.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(second).Active);
        }

        [Fact]
        public void The_arrangement_shows_every_desktop_when_no_display_is_flagged_primary()
        {
            // the page's display list as it stands while no present display is flagged primary
            Control gui = page.DrawArea.Controls.Find("DMGui", true).Single();
            // dminfos and Populate are found without binding flags, so they are public instance
            // members of the page control.
            foreach (DMInfo info in (DMInfo[])gui.GetType().GetProperty("dminfos").GetValue(gui, null))
            {
                info.IsPrimary = false;
            }
            // Populate rebuilds the arrangement from the infos that were just changed.
            gui.GetType().GetMethod("Populate").Invoke(gui, null);

            foreach (SGraphicsAdapter adapter in page.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapters()
                .Cast<SGraphicsAdapter>().Where(a => a.DisplaysManagerInfo.Active.Control.Current))
            {
                // Tile throws unless exactly one tile has that adapter's id, so a missing desktop
                // fails the test.
                Assert.NotNull(Tile(adapter.Index));
            }
        }
    }
}
