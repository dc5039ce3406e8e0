/*
 * Runs the flat panel (DFP) and notebook panel (LCD) aspects in an in-process Runtime over the one
 * simulated display and checks what their requests do to it. Start sets Device.NotebookPanel
 * before the Runtime is built, so the same simulated panel is found as an LCD or as a DFP. A test
 * reads an aspect's state with Aspect, changes Requested values, puts the state back and calls
 * Apply, then checks the panel's stored settings or the ADL queries and the Current values of a
 * state read again. The constructor resets the shared panel and deletes the kept logon profile
 * before each test, and Dispose clears the notebook flag. ShowPage and Click stand in for the
 * Dashboard, building a page from an aspect's dashboard assembly around fakes so its controls can
 * be clicked and applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.ADL;
using AEM.Plugin.HotKeys.Shared;
using HotKeySource;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using IMAGESCALE = VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.IMAGESCALE;
using LCDSCALE = VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared.IMAGESCALE;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.Tests;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DevicePanels.Tests
{
    /// <summary>
    /// The flat panel (DFP) and notebook panel (LCD) jobs through the Runtime in this process over the simulated panel,
    /// which is the notebook's LCD panel when Device.NotebookPanel is set.
    /// </summary>
    public class PanelTests : IDisposable
    {
        /// <summary>
        /// Display 0 of the simulated device, read once for the class; every test works on this one
        /// object, which is why the constructor resets it.
        /// </summary>
        private static readonly Display Panel = Device.FindDisplay(0);

        /// <summary>
        /// Runs once before the first test of the class, giving a DBUI a fake IDBForm so pages
        /// built here need no real Dashboard form.
        /// </summary>
        static PanelTests()
        {
            new DBUI(null, "DBUI").SetIDBForm(new Fake<IDBForm>().Object);
        }

        public PanelTests()
        {
            // Changes to the shared panel are made under Device.Sync, the device's lock.
            lock (Device.Sync)
            {
                // Clears the panel's settings and drops any 1440-wide mode a custom resolution
                // test added, then sets Current from Copy() of the last listed mode rather than
                // from the entry itself.
                Panel.Settings.Clear();
                Panel.Modes.RemoveAll(m => m.Width == 1440);
                Panel.Current = Panel.Modes.Last().Copy();
            }
            // The logon profile an earlier test's Runtime kept would be applied as the next one starts.
            System.IO.File.Delete(System.IO.Path.Combine(Host.DataHome, "PRIRETIA", "ACE", "Profiles.xml"));
        }

        public void Dispose()
        {
            // Device is static and shared with the next test, so the flag goes back to the flat
            // panel view whatever Start set.
            Device.NotebookPanel = false;
        }

        /// <summary>
        /// The flag is set before the Runtime is made, so the Runtime finds the panel as the chosen
        /// kind and loads the LCD or the DFP aspects to match; the caller disposes the returned
        /// Runtime.
        /// </summary>
        private static InProcessRuntime Start(bool notebook)
        {
            Device.NotebookPanel = notebook;
            return notebook ? new InProcessRuntime("RT_DeviceLCD/DeviceLCD2", "CLI.Aspect.DeviceLCD.Graphics.Runtime")
                : new InProcessRuntime("RT_DeviceDFP/DeviceDFP2", "CLI.Aspect.DeviceDFP.Graphics.Runtime");
        }

        private static T Aspect<T>(InProcessRuntime runtime, string name) where T : SAspect
        {
            // Walks the graphics caste to adapter 0 and asks it for the aspect by instance name,
            // such as DeviceDFP.0; the as cast gives null for an aspect of another type. Tests
            // call it again after Apply instead of reusing an earlier state.
            return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(name) as T;
        }


        /// <summary>
        /// Queries image expansion of display 0 on adapter 0 and returns only the current value;
        /// supported and default are discarded.
        /// </summary>
        private static int Expansion()
        {
            int supported = 0, current = 0, defaultValue = 0;
            ADL.ADL.ADL_Display_ImageExpansion_Get(0, 0, ref supported, ref current, ref defaultValue);
            return current;
        }

        /// <summary>
        /// Same query for the kept aspect ratio, again returning only the current value.
        /// </summary>
        private static int KeptAspectRatio()
        {
            int supported = 0, current = 0, defaultValue = 0;
            ADL.ADL.ADL_Display_PreservedAspectRatio_Get(0, 0, ref supported, ref current, ref defaultValue);
            return current;
        }

        /// <summary>A page of a device aspect's dashboard, built and shown as its page controller does.</summary>
        internal static Control ShowPage(InProcessRuntime runtime, string assembly, string form, string args, SAspect state, params object[] more)
        {
            // The assembly is loaded by file name, for example
            // CLI.Aspect.DeviceDFP.Graphics.Dashboard.dll from the working directory.
            Assembly dashboard = Assembly.LoadFrom(assembly + ".dll");
            // Each fake getter reaches into the live Runtime, and the aspect's setter replaces the
            // local state, so a page that stores a new state is handed that state on its next
            // read.
            HCaste caste = new Fake<HCaste>().On("get_SCaste", a => runtime.Component.GetSCaste(SGraphicsCaste.CasteName)).Object;
            HAdapter adapter = new Fake<IDBAdapter>().On("get_SAdapter", a => runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0))
                .On("get_Caste", a => caste).Object;
            IDBAspect aspect = new Fake<IDBAspect>().On("get_SAspect", a => state).On("set_SAspect", a => state = (SAspect)a[0])
                .On("get_Adapter", a => adapter).Object;
            // The DFP arguments type is built with an empty string array, every other with no
            // arguments; public and non-public constructors are both searched.
            object arguments = Activator.CreateInstance(dashboard.GetType(args), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null, args.EndsWith("DFPControlArgs") ? new object[] { new string[0] } : new object[0], null);
            arguments.GetType().GetField("iDBAspect", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(arguments, aspect);
            // the page's strings, where its arguments carry them
            FieldInfo strings = arguments.GetType().GetField("stringHolder", BindingFlags.Instance | BindingFlags.NonPublic);
            // Only arguments that carry a stringHolder field get one, made through its
            // non-public-allowed default constructor.
            if (strings != null) { strings.SetValue(arguments, Activator.CreateInstance(strings.FieldType, true)); }
            FieldInfo area = arguments.GetType().GetField("DrawArea", BindingFlags.Instance | BindingFlags.NonPublic);
            // A fresh Panel is given as the drawing area only when the arguments left it null.
            if (area != null && area.GetValue(arguments) == null) { area.SetValue(arguments, new Panel()); }
            // The extra values follow the arguments in the constructor call, so pages with a
            // second parameter get it from more.
            Control page = (Control)Activator.CreateInstance(dashboard.GetType(form), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null, new[] { arguments }.Concat(more).ToArray(), null);
            // Pages implementing IDBPageForm are shown for a tree page; any other is shown through
            // its Show(IDBTreeNodeLeaf) found by reflection, with the aspect reached through the
            // leaf's Root.
            if (page is IDBPageForm)
            {
                ((IDBPageForm)page).Show(new Fake<IDBTreePage>().On("get_IDBAspect", a => aspect).Object);
            }
            else
            {
                // an older page is shown for its tree leaf
                page.GetType().GetMethod("Show", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(IDBTreeNodeLeaf) }, null)
                    .Invoke(page, new object[] { new Fake<IDBTreeNodeLeaf>().On("get_Root", a => new Fake<IDBTreeNodeRoot>().On("get_IDBAspect", b => aspect).Object).Object });
            }
            return page;
        }

        internal static void Click(Control page, string name)
        {
            // Single fails the test when the name is missing or repeated among the nested
            // controls; OnClick is protected, so it is invoked by reflection as a click would
            // raise it.
            Control control = page.Controls.Find(name, true).Single();
            control.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void The_flat_panel_attributes_page_sets_the_panel_scaling_and_the_reduced_DVI_frequency_of_the_panel()
        {
            using (InProcessRuntime runtime = Start(false))
            {
                SDeviceDFP dfp = Aspect<SDeviceDFP>(runtime, "DeviceDFP.0");
                Control page = ShowPage(runtime, "CLI.Aspect.DeviceDFP.Graphics.Dashboard", "VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.DeviceDFPAttributes",
                    "VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.DB_DeviceDFPControlArgs", dfp);
                // Center timing asks for native scaling and the box for reduced DVI blanking;
                // nothing reaches the panel until Apply.
                Click(page, "rbUseCenterTiming");
                Click(page, "cbReduceDVI");
                runtime.Component.Apply();
                // Native scaling leaves image expansion off, so the query reads 0.
                Assert.Equal(0, Expansion());
                Assert.True(Device.Get(Panel.Settings, "DEM.DVIReduceBlanking", false));
                // Read again after Apply, so the asserts below see what the aspect read back and
                // not the values changed here.
                dfp = Aspect<SDeviceDFP>(runtime, "DeviceDFP.0");
                Assert.Equal(IMAGESCALE.NATIVE_SCALING, dfp.DFPImageScaleControls.Control.Current.CurrentImageScale);
                Assert.True(dfp.ReduceDVISettingControls.Control.Current);

                // full panel: expansion without the kept aspect ratio, which reads back as such
                dfp.DFPImageScaleControls.Control.Requested = new DFPImageScale(dfp.DFPImageScaleControls.Control.Current) { CurrentImageScale = IMAGESCALE.STRECHED };
                // Put hands the changed state to the aspect, and only the following Apply sends it
                // to the panel.
                dfp.IAspect.Put(dfp);
                runtime.Component.Apply();
                Assert.Equal(1, Expansion());
                Assert.Equal(0, KeptAspectRatio());
                Assert.Equal(IMAGESCALE.STRECHED, Aspect<SDeviceDFP>(runtime, "DeviceDFP.0").DFPImageScaleControls.Control.Current.CurrentImageScale);
            }
        }

        [Fact]
        public void A_forced_HDTV_mode_of_the_flat_panel_and_the_pixel_format_of_an_HDMI_panel_reach_its_driver_settings_and_read_back()
        {
            // The simulated panel reports an HDMI connector for this Runtime; the finally block
            // restores it even when an assert fails.
            Device.HdmiPanel = true;
            try
            {
                using (InProcessRuntime runtime = Start(false))
                {
                    SDeviceDFP dfp = Aspect<SDeviceDFP>(runtime, "DeviceDFP.0");
                    Assert.Equal(Connector.HDMI, dfp.DFPInfoText.Control.Current.ConnectorType);
                    // The troubleshooting request is read, changed and written back to Requested
                    // before Put.
                    TroubleShoot forced = dfp.TroubleShootControls.Control.Requested;
                    forced.Force720p60TroubleShoot = true;
                    dfp.TroubleShootControls.Control.Requested = forced;
                    dfp.PixelFormat.Control.Requested = PixelFormat.PIXEL_YPBPR422;
                    dfp.IAspect.Put(dfp);
                    runtime.Component.Apply();

                    Assert.True(Device.Get(Panel.Settings, "DEM.ForceHDTV.720p60", false));
                    Assert.Equal(4, Device.Get(Panel.Settings, "DEM.BitVector.36", 0));
                    dfp = Aspect<SDeviceDFP>(runtime, "DeviceDFP.0");
                    Assert.True(dfp.TroubleShootControls.Control.Current.Force720p60TroubleShoot);
                    Assert.Equal(PixelFormat.PIXEL_YPBPR422, dfp.PixelFormat.Control.Current);
                }
            }
            finally { Device.HdmiPanel = false; }
        }

        [Fact]
        public void The_pixel_format_page_shown_for_an_aspect_without_flat_panel_state_connects_to_it()
        {
            // Installs the WPF support the pixel format page needs before it is built.
            VELVIVEX.Tests.Wpf.Install();
            const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
            bool connected = false;
            // The fake records only a subscription to ValueChanges, which sets connected.
            IDBAspect aspect = new Fake<IDBAspect>().On("add_ValueChanges", a => connected = true).Object;
            Assembly dashboard = typeof(DeviceDFPPixelFormat).Assembly;
            object args = Activator.CreateInstance(dashboard.GetType("VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.DB_DeviceDFPControlArgs"), Inner, null, new object[] { new string[0] }, null);
            args.GetType().GetField("iDBAspect", Inner).SetValue(args, aspect);
            // The controller reaches the page through the tree page's IDBAspectViewModelController
            // while the aspect itself carries no DFP state.
            object controller = Activator.CreateInstance(dashboard.GetType("VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.DB_DeviceDFPPixelFormatControl"), Inner, null, new object[] { "PixelFormatControl" }, null);
            IDBPageForm page = (IDBPageForm)Activator.CreateInstance(typeof(DeviceDFPPixelFormat), Inner, null, new[] { args, null }, null);
            page.Show(new Fake<IDBTreePage>().On("get_IDBAspect", a => aspect).On("get_IDBAspectViewModelController", a => controller).Object);
            Assert.True(connected);
        }

        [Fact]
        public void The_DisplayPort_MST_branch_of_the_flat_panel_shows_as_its_daisy_chain_support_and_on_the_DisplayPort_page()
        {
            // One MST branch is plugged into the simulated panel's port; the finally block unplugs
            // it so the next test's Runtime sees a plain panel.
            Device.PlugMstBranch(1);
            try
            {
                using (InProcessRuntime runtime = Start(false))
                {
                    SGraphicsAdapter adapter = (SGraphicsAdapter)runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0);
                    // Single fails unless the adapter lists exactly one MST display.
                    DisplayDPMSTInfo info = adapter.DisplayDPMSTInfoList.DPMSTInfoList.Current.DisplayDPMSTInfosList.Single();
                    Assert.True(adapter.DisplayDPMSTInfoList.VisibleToPRIRETIA);
                    Assert.Equal(0, info.DisplayID.DisplayIndex);
                    Assert.Equal("1.1", info.RAD);
                    // what the panel's mode (1680x1050 at 60 Hz, 24 bits) takes of the link's 17.28 Gbit/s
                    Assert.Equal(2540, info.AllocatedBandwidthInMbps);

                    SDeviceDFP dfp = Aspect<SDeviceDFP>(runtime, "DeviceDFP.0");
                    Control page = ShowPage(runtime, "CLI.Aspect.DeviceDFP.Graphics.Dashboard", "VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.DeviceDFPAttributes",
                        "VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.DB_DeviceDFPControlArgs", dfp);
                    // The label is compared with the localized resource rather than a literal.
                    Assert.Equal(VELVIVEX.Localization.Foundation.Private.DeviceDFP.lblYes, page.Controls.Find("lblDaisyChainSupportValue", true).Single().Text);

                    // the DisplayPort page: the port, its one display and the share of the bandwidth it takes
                    VELVIVEX.Tests.Wpf.Install();
                    // The view model is internal and PopulateAspect non-public, so both are
                    // reached by reflection and fed the adapter state of this Runtime.
                    Type model = typeof(DisplayDPMST).Assembly.GetType("VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.DB_DPPageViewModel");
                    object view = Activator.CreateInstance(model, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { "DP" }, null);
                    model.GetMethod("PopulateAspect", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { adapter });
                    Assert.Single((IEnumerable<string>)model.GetProperty("PortItemsList").GetValue(view));
                    Assert.Equal(15, model.GetProperty("BandwidthUtilization").GetValue(view));
                }
            }
            finally { Device.PlugMstBranch(0); }
        }

        [Fact]
        public void The_attributes_page_of_a_flat_panel_on_DisplayPort_shows_its_daisy_chain_support()
        {
            Device.PlugMstBranch(1);
            try
            {
                using (InProcessRuntime runtime = Start(false))
                {
                    Control page = ShowPage(runtime, "CLI.Aspect.DeviceDFP.Graphics.Dashboard", "VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.DeviceDFPAttributes",
                        "VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.DB_DeviceDFPControlArgs", Aspect<SDeviceDFP>(runtime, "DeviceDFP.0"));
                    // Only the label's visibility is checked here; its text is checked by the test
                    // above.
                    Assert.True(page.Controls.Find("lblDaisyChainSupportValue", true).Single().Visible);
                }
            }
            finally { Device.PlugMstBranch(0); }
        }

        [Fact]
        public void The_DisplayPort_page_shown_again_after_the_MST_branch_is_unplugged_shows_no_port_and_no_bandwidth()
        {
            VELVIVEX.Tests.Wpf.Install();
            // One view model and its PopulateAspect are kept across two Runtimes, so the second
            // call has to clear what the first left.
            Type model = typeof(DisplayDPMST).Assembly.GetType("VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.DB_DPPageViewModel");
            object view = Activator.CreateInstance(model, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { "DP" }, null);
            MethodInfo populate = model.GetMethod("PopulateAspect", BindingFlags.Instance | BindingFlags.NonPublic);
            Device.PlugMstBranch(1);
            try
            {
                using (InProcessRuntime runtime = Start(false))
                {
                    populate.Invoke(view, new object[] { runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) });
                    Assert.Equal(15, model.GetProperty("BandwidthUtilization").GetValue(view));
                }
            }
            finally { Device.PlugMstBranch(0); }

            // A second Runtime after the branch is unplugged: populating the same view again must
            // empty the port list, zero the bandwidth and drop Root.
            using (InProcessRuntime runtime = Start(false))
            {
                populate.Invoke(view, new object[] { runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) });
                Assert.Empty((IEnumerable<string>)model.GetProperty("PortItemsList").GetValue(view));
                Assert.Equal(0, model.GetProperty("BandwidthUtilization").GetValue(view));
                Assert.Null(model.GetProperty("Root").GetValue(view));
            }
        }

        [Fact]
        public void A_pixel_clock_typed_for_a_new_custom_resolution_without_totals_is_kept()
        {
            VELVIVEX.Tests.Wpf.Install();
            // Loaded by assembly-qualified name with throwOnError true, so a missing type fails
            // the test at this line.
            Type model = Type.GetType("VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared.DBCustomResPageViewModel, CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared", true);
            // A NEW 1440x900 mode at 60 Hz whose timing fields are zero, the case without totals
            // the test name describes; the last flag is false.
            object mode = Activator.CreateInstance(model, new object[] { 1440, 900, 640, 2560, 60, 24, 120,
                (short)0, (short)1440, (short)0, POLARITY.POSITIVE, (short)0, (short)0, (short)900, (short)0, POLARITY.POSITIVE, (short)0,
                0, 25000, 400000, MODESCANTYPE.PROGRESSIVE, TIMINGSTANDARD.CUSTOM, MODESTATE.NEW, false });
            model.GetProperty("PixelClock").SetValue(mode, 106500.0);
            Assert.Equal(106500.0, model.GetProperty("PixelClock").GetValue(mode));
            // GlobalRefreshRate still reading 0.0 shows the typed clock was kept without a rate
            // being derived from the zero totals.
            Assert.Equal(0.0, model.GetProperty("GlobalRefreshRate").GetValue(mode));
        }

        /// <summary>
        /// One request to an aspect's custom resolutions: it reads the state, lets change edit the
        /// feature, sets the action, puts the state back and applies only when apply is true. It
        /// returns the feature of a state read again, so callers see Current after the action; NEW
        /// is sent with apply false, leaving the new mode only in Requested.
        /// </summary>
        private static CustomResolutionsFeature Act(InProcessRuntime runtime, string name, ACTIONTYPE action, bool apply, Action<CustomResolutionsFeature> change = null)
        {
            SAspect state = Aspect<SAspect>(runtime, name);
            CustomResolutionsFeature custom = ((ISCustomResolutions)state).GetCustomResolutions;
            if (change != null) { change(custom); }
            custom.ActionType.Requested = action;
            state.IAspect.Put(state);
            if (apply) { runtime.Component.Apply(); }
            return ((ISCustomResolutions)Aspect<SAspect>(runtime, name)).GetCustomResolutions;
        }

        [Fact]
        public void A_custom_resolution_of_the_notebook_panel_is_made_from_the_mode_shown_verified_saved_kept_and_deleted()
        {
            using (InProcessRuntime runtime = Start(true))
            {
                // a new one starts as the mode shown, with timings the driver gives it
                CustomResolutionsFeature custom = Act(runtime, "DeviceLCD.0", ACTIONTYPE.NEW, false);
                // Single: the NEW request leaves exactly one mode in the requested list.
                DisplayCustomMode created = custom.CustomModeList.Requested.DisplayCustomModes.Single();
                Assert.Equal(new[] { 1680, 1050, 60 }, new[] { created.Width, created.Height, created.RefreshRate });
                // HTotal above Width and a positive clock show the driver filled in timings for
                // the new mode.
                Assert.True(created.HTotal > created.Width && created.PixelClock > 0);
                Assert.Equal(MODESTATE.NEW, created.ModeState);

                // the user's size: verifying shows it on the panel, saving keeps it and shows the mode shown before
                custom = Act(runtime, "DeviceLCD.0", ACTIONTYPE.VERIFY, true, c =>
                {
                    // The mode is edited and written back at index 0; Recalculate asks for timings
                    // for the new size, and SelectedIndex picks this mode for VERIFY.
                    DisplayCustomMode mode = c.CustomModeList.Requested.DisplayCustomModes[0];
                    mode.Width = 1440;
                    mode.Height = 900;
                    mode.Recalculate = true;
                    c.CustomModeList.Requested.DisplayCustomModes[0] = mode;
                    c.SelectedIndex.Requested = 0;
                });
                // VERIFY with Apply puts 1440 on the panel and leaves a restore resolution
                // available.
                Assert.Equal(1440, Panel.Current.Width);
                Assert.True(((IDeviceCustomResolution)Aspect<SAspect>(runtime, "DeviceLCD.0").IAspect).IsRestoreResolutionAvailable());
                // SAVE brings back the earlier 1680 mode, marks the 1440 mode SAVED and adds
                // 1440x900 to the panel's modes.
                custom = Act(runtime, "DeviceLCD.0", ACTIONTYPE.SAVE, true);
                Assert.Equal(1680, Panel.Current.Width);
                Assert.Equal(MODESTATE.SAVED, custom.CustomModeList.Current.DisplayCustomModes.Single(m => m.Width == 1440).ModeState);
                Assert.Contains(Panel.Modes, m => m.Width == 1440 && m.Height == 900);

                // deleting the kept one removes it from the panel
                custom = Act(runtime, "DeviceLCD.0", ACTIONTYPE.DELETE, true, c => c.SelectedIndex.Requested = 0);
                // After DELETE of index 0 neither the custom list nor the panel keeps the mode.
                Assert.Empty(custom.CustomModeList.Current.DisplayCustomModes);
                Assert.DoesNotContain(Panel.Modes, m => m.Width == 1440);
            }
        }

        [Fact]
        public void A_custom_resolution_the_panel_does_not_take_is_not_shown_and_one_let_go_is_dropped()
        {
            using (InProcessRuntime runtime = Start(false))
            {
                Act(runtime, "DeviceDFP.0", ACTIONTYPE.NEW, false);
                CustomResolutionsFeature custom = Act(runtime, "DeviceDFP.0", ACTIONTYPE.VERIFY, true, c =>
                {
                    DisplayCustomMode mode = c.CustomModeList.Requested.DisplayCustomModes[0];
                    // 2560 wide is more than the panel takes: after VERIFY the panel stays at 1680
                    // and the list is empty.
                    mode.Width = 2560;
                    mode.Recalculate = true;
                    c.CustomModeList.Requested.DisplayCustomModes[0] = mode;
                    c.SelectedIndex.Requested = 0;
                });
                Assert.Equal(1680, Panel.Current.Width);
                Assert.Empty(custom.CustomModeList.Current.DisplayCustomModes);

                Act(runtime, "DeviceDFP.0", ACTIONTYPE.NEW, false);
                Act(runtime, "DeviceDFP.0", ACTIONTYPE.VERIFY, true, c =>
                {
                    DisplayCustomMode mode = c.CustomModeList.Requested.DisplayCustomModes[0];
                    mode.Width = 1440;
                    mode.Height = 900;
                    mode.Recalculate = true;
                    c.CustomModeList.Requested.DisplayCustomModes[0] = mode;
                    c.SelectedIndex.Requested = 0;
                });
                Assert.Equal(1440, Panel.Current.Width);
                // IGNORE lets the verified 1440 mode go: the panel returns to 1680 and neither the
                // list nor the panel keeps it.
                custom = Act(runtime, "DeviceDFP.0", ACTIONTYPE.IGNORE, true);
                Assert.Equal(1680, Panel.Current.Width);
                Assert.Empty(custom.CustomModeList.Current.DisplayCustomModes);
                Assert.DoesNotContain(Panel.Modes, m => m.Width == 1440);
            }
        }

        [Fact]
        public void The_notebook_panel_scaling_reaches_the_panel_and_the_scaling_toggle_goes_back_to_the_panel_expansion()
        {
            using (InProcessRuntime runtime = Start(true))
            {
                SDeviceLCD lcd = Aspect<SDeviceLCD>(runtime, "DeviceLCD.0");
                // GPU scaling is requested by reading LCDImageScale, changing it and writing it
                // back, then sent with Put and Apply; expansion then reads 0.
                LCDImageScale scale = lcd.LCDImageScaleControls.Control.Requested;
                scale.CurrentImageScale = LCDSCALE.GPU_SCALING;
                lcd.LCDImageScaleControls.Control.Requested = scale;
                lcd.IAspect.Put(lcd);
                runtime.Component.Apply();
                Assert.Equal(0, Expansion());
                Assert.Equal(LCDSCALE.GPU_SCALING, Aspect<SDeviceLCD>(runtime, "DeviceLCD.0").LCDImageScaleControls.Control.Current.CurrentImageScale);

                // the notebook panel scaling toggle (a hotkey of the displays' hotkey handling)
                ((IDeviceLCD)lcd.IAspect).TogglePanelSettings();
                // TogglePanelSettings acts at once without Apply and switches to image expansion,
                // so the query reads 1.
                Assert.Equal(1, Expansion());
                Assert.Equal(LCDSCALE.IMAGE_EXPANSION, Aspect<SDeviceLCD>(runtime, "DeviceLCD.0").LCDImageScaleControls.Control.Current.CurrentImageScale);
            }
        }

        [Fact]
        public void A_driver_without_the_kept_aspect_ratio_query_still_reads_the_notebook_and_flat_panel_scaling()
        {
            // The static delegate is saved and set to null so both Runtimes start as if the driver
            // lacked the query; the finally block puts it back for other tests.
            ADL_Display_PreservedAspectRatio_Get_Delegate keptAspectRatioGet = ADL.ADL.ADL_Display_PreservedAspectRatio_Get;
            ADL.ADL.ADL_Display_PreservedAspectRatio_Get = null;
            try
            {
                // each panel expands the image (its default), and the kept aspect ratio reads as on without the query
                using (InProcessRuntime runtime = Start(true))
                {
                    // The LCD aspect reads its scaling as aspect ratio scaling without the query.
                    Assert.Equal(LCDSCALE.ASPECT_RATIO_SCALING, Aspect<SDeviceLCD>(runtime, "DeviceLCD.0").LCDImageScaleControls.Control.Current.CurrentImageScale);
                }
                using (InProcessRuntime runtime = Start(false))
                {
                    // The DFP aspect likewise reads its scaling as maintaining the aspect ratio.
                    Assert.Equal(IMAGESCALE.MAINTAIN_ASPECT_RATIO, Aspect<SDeviceDFP>(runtime, "DeviceDFP.0").DFPImageScaleControls.Control.Current.CurrentImageScale);
                }
            }
            finally { ADL.ADL.ADL_Display_PreservedAspectRatio_Get = keptAspectRatioGet; }
        }

        [Fact]
        public void The_split_view_hotkey_splits_the_notebook_panel()
        {
            using (InProcessRuntime runtime = Start(true))
            {
                // The event manager is reached through the services registry under the name AEM;
                // the as cast gives null for an object of another type.
                IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
                // Ctrl+Alt+F8 is registered as a firing event, then bound to the single Toggle
                // SplitView action of DeviceLCD.0; Single fails if none or several match.
                HotKeyEventDescriptor key = new HotKeyEventDescriptor(Keys.F8, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
                events.StartFiringEvent(key, VisibilityLevel.Basic);
                AspectActionDescriptor toggle = events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>()
                    .Single(a => a.DisplayName == "Toggle SplitView" && a.AspectName == "DeviceLCD.0");
                events.Bind(toggle, key);
                try
                {

                // WaitFor waits for the setting instead of reading it once, since the bound action
                // need not have run when Press returns.
                Assert.True(KeySource.Press(Keys.F8 | Keys.Control | Keys.Alt));
                Assert.True(Host.WaitFor(() => Device.Get(Panel.Settings, "SplitDisplay.State", 0) == 1));
                Assert.Equal(1, Device.Get(Panel.Settings, "SplitDisplay.Mode", 0));
                // The panel split changes the desktop; the system then reports a display change
                // (WM_DISPLAYCHANGE, which Mono never delivers), on which the caste detects again.
                runtime.Component.AutoDetect();
                // After AutoDetect the aspect reports the split on, in the Left_4_3 mode.
                Assert.True(Host.WaitFor(() => Aspect<SDeviceLCD>(runtime, "DeviceLCD.0").SplitDisplay.SplitDisplayState.Current));
                Assert.Equal(SplitDisplayMode.Left_4_3, Aspect<SDeviceLCD>(runtime, "DeviceLCD.0").SplitDisplay.SplitDisplayMode.Current);

                // Split stretched (the type the driver reports for it), the panel's own settings are
                // not supported until it is joined again.
                Assert.False(Aspect<SDeviceLCD>(runtime, "DeviceLCD.0").VisibleToPRIRETIA);
                }
                finally
                {
                    // the key is the process's own, which the next Runtime's event manager would find taken
                    events.Unbind(toggle, key);
                    // Stopped after the unbinding, the reverse of the order in which the key was
                    // set up.
                    events.StopFiringEvent(key);
                }
            }
        }
    }
}
