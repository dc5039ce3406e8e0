/*
 * Drives the Dashboard through its controllers, view models and the service locator, with one
 * DashboardFixture shared across the "Dashboard" collection. Every step that touches the UI goes
 * through fixture.OnUI. Each test's constructor clears modal state and clicks the tree root, so
 * every test starts on the root page. Navigation is done by clicks sent to the IMenuItemEvent
 * service, and the ScreenSaver leaf serves as the one Demo page. Tests that change the Demo aspect
 * or the Language setting restore them in finally blocks, because that state persists between
 * tests.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Component.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using Xunit;

namespace VELVIVEX.Dashboard.Component.Tests
{
    /// <summary>
    /// The Dashboard over the Runtime and the Demo aspect of the manifest, without its window (WPF is
    /// missing here): its navigation, search, preferences and Apply through its controllers and models.
    /// </summary>
    [Collection("Dashboard")]
    public class DashboardTests
    {
        private const string Leaf = "ScreenSaver";
        private readonly DashboardFixture fixture;

        public DashboardTests(DashboardFixture fixture)
        {
            this.fixture = fixture;
            fixture.OnUI(() =>
            {
                // Modal state is cleared before the click, because a page left modal by an earlier
                // test would block the return to the root.
                Controller.ModalState = false;
                Click(Tree);
            });
        }

        private DBDashboardDialogController Controller { get { return fixture.Dashboard.Controller; } }
        private IDBTreeNodeRoot Tree { get { return fixture.Dashboard.Tree; } }
        /// <summary>
        /// Looked up afresh on each read, so it always follows the tree the fixture currently
        /// holds.
        /// </summary>
        private IDBTreePage DemoPage { get { return Tree.FindLeaf(Leaf, true).IDBTreePages[0]; } }

        /// <summary>
        /// A click on a navigation entry, a menu entry or a related link.
        /// </summary>
        private static void Click(IDBTreeLocation location)
        {
            // The target rides in a DBMenuItem's Tag, the one path that menu entries, navigation
            // entries and related links all take to the controller.
            ServiceLocator.Instance.GetService<IMenuItemEvent>().MenuItemClick(new DBMenuItem { Tag = location });
        }

        [Fact]
        public void CLI_EXE_Dashboard_builds_its_pages_from_the_manifest_and_logs_that_no_window_can_be_made()
        {
            // Only log text written after this point is searched, so entries left by earlier runs
            // cannot satisfy the asserts.
            long before = Host.LogLength;

            // The exit code is 0 even though no window can be made: the missing window is logged,
            // and it is not treated as a failure.
            Assert.Equal(0, Host.RunProgram("Dashboard"));

            string log = Host.LogSince(before);
            Assert.Contains("Dashboard: the tree holds 4 pages: ScreenSaver(DemoAspect) ADV:Welcome(root)(Welcome) STD:TutorialInfoCentre(root)(InfoCentre) ADV:DisplaysManager(root)(DisplaysManager)", log);
            Assert.Contains("The Dashboard window cannot be made", log);
            Assert.Contains("The Dashboard has no window to show", log);
        }

        [Fact]
        public void A_clicked_leaf_shows_its_page_and_the_navigation_and_the_form_follow()
        {
            IDBTreeNodeLeaf leaf = Tree.FindLeaf(Leaf, true);

            fixture.OnUI(() => Click(leaf));

            Assert.Same(DemoPage, Controller.Location);
            Assert.Equal(Leaf, DBUI.IDBForm.LeafName);
            Assert.Equal(leaf.Title, Controller.Navigation.ViewModel.Title);
            // The breadcrumbs run from the root's title to the leaf's title, two entries for a
            // leaf directly under the root.
            Assert.Equal(new[] { Tree.Title, leaf.Title }, Controller.Navigation.ViewModel.BreadCrumbs.Select(crumb => crumb.Title));

            // Clicking the first crumb returns to the root, where the form reports no leaf name.
            fixture.OnUI(() => Click(Controller.Navigation.ViewModel.BreadCrumbs[0].Location));

            Assert.Same(Tree, Controller.Location);
            Assert.True(Controller.Navigation.ViewModel.IsRootNode);
            Assert.Null(DBUI.IDBForm.LeafName);
        }

        [Fact]
        public void The_window_takes_no_navigation_while_a_page_holds_it_modal()
        {
            fixture.OnUI(() =>
            {
                // The modal flag is set on the form itself, and the click inside the same OnUI
                // call is refused. The asserts then show that the location stays on the root and
                // that the controller's view model is disabled.
                DBUI.IDBForm.ModalState = true;
                Click(Tree.FindLeaf(Leaf, true));
            });

            Assert.Same(Tree, Controller.Location);
            Assert.False(Controller.ViewModel.IsEnabled);
        }

        [Fact]
        public void A_page_is_opened_by_its_leaf_name_as_the_LeafName_argument_does_and_an_unknown_one_opens_nothing()
        {
            // An unknown leaf name leaves the location on the root; it neither navigates nor
            // throws.
            fixture.OnUI(() => DBUI.IDBForm.SelectCurrentView(UserType.Advanced, null, null, null, "NoSuchLeaf"));
            Assert.Same(Tree, Controller.Location);

            fixture.OnUI(() => DBUI.IDBForm.SelectCurrentView(UserType.Advanced, DemoPage.PersistentData.CasteName, null, null, Leaf));
            Assert.Same(DemoPage, Controller.Location);
        }

        [Fact]
        public void The_search_lists_the_pages_its_text_matches_and_a_result_opens_its_page()
        {
            DBSearchViewModel search = Controller.Search.ViewModel;
            // The search term is the first word of the leaf's title, and exactly one result is
            // expected: the Demo page.
            string word = Tree.FindLeaf(Leaf, true).Title.Split(' ')[0];

            fixture.OnUI(() => Controller.Search.SearchString = word);

            KeywordDataObject result = Assert.Single(search.Results);
            Assert.Same(DemoPage, result.TreeLocation);
            Assert.False(search.NoResults);

            fixture.OnUI(() => search.NavigateCommand.Execute(result));
            Assert.Same(DemoPage, Controller.Location);

            // A term that matches nothing empties the results and sets NoResults. Clearing the
            // string then resets NoResults to false rather than reporting a failed search.
            fixture.OnUI(() => Controller.Search.SearchString = "Qwxz");
            Assert.Empty(search.Results);
            Assert.True(search.NoResults);

            fixture.OnUI(() => Controller.Search.SearchString = string.Empty);
            Assert.False(search.NoResults);
        }

        [Fact]
        public void The_search_finds_pages_in_a_language_with_a_region_the_rules_do_not_list()
        {
            string[] runtime = { "Runtime" };
            // The current value is kept so that finally can restore it, or delete the setting if
            // there was none before.
            string language = VELVIVEX.LOG.Foundation.Private.Settings.ReadSetting(runtime, "Language");
            // en-GB is a language with a region the search rules do not list; the page must still
            // be found.
            VELVIVEX.LOG.Foundation.Private.Settings.WriteSetting(runtime, "Language", "en-GB");
            try
            {
                string word = Tree.FindLeaf(Leaf, true).Title.Split(' ')[0];
                fixture.OnUI(() => Controller.Search.SearchString = word);

                Assert.Same(DemoPage, Assert.Single(Controller.Search.ViewModel.Results).TreeLocation);
            }
            finally
            {
                if (language == null) { VELVIVEX.LOG.Foundation.Private.Settings.DeleteSetting(runtime, "Language"); }
                else { VELVIVEX.LOG.Foundation.Private.Settings.WriteSetting(runtime, "Language", language); }
                // Clearing the search keeps later tests from starting with results left over.
                fixture.OnUI(() => Controller.Search.SearchString = string.Empty);
            }
        }

        [Fact]
        public void Restore_Factory_Defaults_of_the_Preferences_menu_with_no_page_that_restores_is_no_error()
        {
            IPreferencesMenuEvents preferences = ServiceLocator.Instance.GetService<IPreferencesMenuEvents>();

            // Passes as long as no exception escapes; there is nothing to assert.
            fixture.OnUI(() => preferences.RestoreFactory(new DBMenuItem()));
        }

        [Fact]
        public void Always_On_Top_of_the_Preferences_menu_turns_on_at_one_click_and_off_at_the_next()
        {
            IPreferencesMenuEvents preferences = ServiceLocator.Instance.GetService<IPreferencesMenuEvents>();

            // Each call toggles IsTopmost, so the second call returns it to false and leaves the
            // shared fixture as it found it.
            fixture.OnUI(() => preferences.SetTopmost(new DBMenuItem()));
            Assert.True(Controller.Preferences.ViewModel.IsTopmost);

            fixture.OnUI(() => preferences.SetTopmost(new DBMenuItem()));
            Assert.False(Controller.Preferences.ViewModel.IsTopmost);
        }

        [Fact]
        public void Apply_of_the_aspect_area_applies_what_a_page_changed_and_Discard_drops_it()
        {
            // The area's model is WPF's (DBAspectAreaViewModel), which cannot be made here.
            DBAspectAreaVMController area = new DBAspectAreaVMController(Controller, null);
            try
            {
                SDemoAspect demo = (SDemoAspect)DemoPage.IDBAspect.SAspect.IAspect.Get();
                // Keeps the Current value from before the test; the request below flips it.
                bool password = demo.passwordFeature.Control.Current;

                demo.passwordFeature.Control.Requested = !password;
                // Put hands the requested change to the aspect; only the area's Apply makes it
                // Current.
                demo.IAspect.Put(demo);
                fixture.OnUI(() => area.Apply());

                Assert.Equal(!password, ((SDemoAspect)demo.IAspect.Get()).passwordFeature.Control.Current);

                // A fresh Get is taken before the second change, so the new request starts from
                // the applied state.
                demo = (SDemoAspect)demo.IAspect.Get();
                demo.passwordFeature.Control.Requested = password;
                demo.IAspect.Put(demo);
                // Cancel drops the request back to the old value, so Current stays flipped and
                // nothing is left unapplied.
                fixture.OnUI(() => area.Cancel());

                SDemoAspect discarded = (SDemoAspect)demo.IAspect.Get();
                Assert.Equal(!password, discarded.passwordFeature.Control.Current);
                Assert.False(discarded.passwordFeature.Control.UnApplied());
            }
            finally
            {
                // Destroy runs whether or not an assert failed, so no area outlives the test.
                fixture.OnUI(() => area.Destroy());
            }
        }

        [Fact]
        public void The_aspect_area_draws_a_Windows_Forms_page_in_the_aspect_s_panel_while_it_shows()
        {
            DBAspectAreaVMController area = new DBAspectAreaVMController(Controller, null);
            try
            {
                fixture.OnUI(() => Click(Tree.FindLeaf(Leaf, true)));

                Assert.Same(DemoPage, area.Page);
                // The view model that Create returns for the Demo page is the Windows Forms kind,
                // and its panel must hold exactly one drawn control.
                System.Windows.Forms.Control.ControlCollection drawn = ((DBControlPageViewModel)DemoPage.IDBAspectViewModelController.Create()).Panel.Controls;
                Assert.Equal(1, drawn.Count);
                Assert.True(drawn[0].Visible);

                // Back at the root, the area drops its page and the drawn control is hidden
                // instead of shown.
                fixture.OnUI(() => Click(Tree));

                Assert.Null(area.Page);
                Assert.False(drawn[0].Visible);
            }
            finally
            {
                fixture.OnUI(() => area.Destroy());
            }
        }

        [Fact]
        public void Defaults_of_the_shown_screen_saver_page_request_the_default_screen_saver()
        {
            IDBTreeNodeLeaf leaf = Tree.FindLeaf(Leaf, true);
            // The area shows the clicked page (the Dashboard's window holds one); its model is WPF's, so none is made.
            DBAspectAreaVMController area = new DBAspectAreaVMController(Controller, null);
            fixture.OnUI(() => Click(leaf));
            // (the page fills from the aspect's first notice, which comes on another thread: the user sees its list before Defaults)
            Control page = (Control)leaf.IDBControl.GetType().GetField("mainForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            ComboBox list = (ComboBox)page.Controls.Find("cbScreenSaverList", true)[0];
            // Waits until the list has items before calling Defaults, keeping the order a user
            // sees; WaitFor's bool result is asserted.
            Assert.True(Host.WaitFor(() => list.Items.Count > 0));
            SDemoAspect demo = (SDemoAspect)leaf.IDBTreePages[0].IDBAspect.SAspect.IAspect.Get();
            try
            {
                // SetDefaults on the shown page must leave the screen saver's Requested value
                // equal to its Default.
                fixture.OnUI(() => leaf.IDBControl.SetDefaults(leaf));

                demo = (SDemoAspect)demo.IAspect.Get();
                Assert.Equal(demo.screenSaverFeature.Control.Default, demo.screenSaverFeature.Control.Requested);
            }
            finally
            {
                demo = (SDemoAspect)demo.IAspect.Get();
                // All three features' requests are set back to Current and put, so no pending
                // defaults request is left for later tests.
                demo.screenSaverFeature.Control.Requested = demo.screenSaverFeature.Control.Current;
                demo.waitTimeFeature.Control.Requested = demo.waitTimeFeature.Control.Current;
                demo.passwordFeature.Control.Requested = demo.passwordFeature.Control.Current;
                demo.IAspect.Put(demo);
                fixture.OnUI(() => Click(Tree));
                fixture.OnUI(() => area.Destroy());
            }
        }
    }
}
