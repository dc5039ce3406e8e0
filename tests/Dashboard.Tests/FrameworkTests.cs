/*
 * Tests the Dashboard's shared framework: the order in which controllers are destroyed and how
 * they unlink from their parent, the one-service-per-interface ServiceLocator, the
 * MenuEventsBroker that forwards menu clicks, and the lookup of section icons. ProbeViewModel and
 * ProbeController are minimal subclasses. The controller exposes its child count and records the
 * order of destruction in a list that the test owns.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using Xunit;

namespace VELVIVEX.Dashboard.Tests
{
    internal sealed class ProbeViewModel : BaseViewModel
    {
        public ProbeViewModel() : base("ProbeViewModel") { }
        /// <summary>
        /// Nothing to release here; only the controller's bookkeeping is under test.
        /// </summary>
        public override void Destroy() { }
    }

    /// <summary>
    /// A controller that notes in a shared list when it is destroyed.
    /// </summary>
    internal sealed class ProbeController : BaseViewModelController<ProbeViewModel>
    {
        /// <summary>
        /// The list is shared by every probe in one test, so the order of its entries is the order
        /// of the DoDestroy calls.
        /// </summary>
        private readonly List<string> Destroyed_;

        public ProbeController(string name, BaseViewModelController parent, List<string> destroyed)
            : base(new ProbeViewModel(), name, parent)
        {
            Destroyed_ = destroyed;
        }

        /// <summary>
        /// Counts under a lock on the base class's child list.
        /// </summary>
        public int Children { get { lock (childMVControllers_) { return childMVControllers_.Count; } } }

        /// <summary>
        /// Records InstanceName, the name given to the constructor.
        /// </summary>
        protected override void DoDestroy() { Destroyed_.Add(InstanceName); }
    }

    public class FrameworkTests
    {
        [Fact]
        public void A_controller_takes_its_children_down_before_itself_and_leaves_its_parent()
        {
            List<string> destroyed = new List<string>();
            ProbeController page = new ProbeController("page", null, destroyed);
            ProbeController selector = new ProbeController("selector", page, destroyed);
            ProbeController display = new ProbeController("display", selector, destroyed);
            // display is a child of selector, not of page, so page counts only selector.
            Assert.Equal(1, page.Children);

            selector.Destroy();

            // Destroying selector destroys display first and then itself. It also removes selector
            // from page's children, while page itself stays alive.
            Assert.Equal(new[] { "display", "selector" }, destroyed);
            Assert.Equal(0, page.Children);
            // Create on the surviving parent still returns the view model it was built with.
            Assert.Same(page.ViewModel, ((IViewModelController)page).Create());
        }

        [Fact]
        public void The_service_locator_holds_one_service_per_interface()
        {
            // Constructing a broker registers it as the IMenuItemEvent service; a second broker
            // throws ArgumentException while the first is registered.
            MenuEventsBroker broker = new MenuEventsBroker();
            try
            {
                Assert.Same(broker, ServiceLocator.Instance.GetService<IMenuItemEvent>());
                Assert.Throws<ArgumentException>(() => new MenuEventsBroker());
            }
            finally
            {
                // Destroy unregisters the broker: GetService then throws KeyNotFoundException, and
                // UnregisterService returns null.
                broker.Destroy();
            }
            Assert.Throws<KeyNotFoundException>(() => ServiceLocator.Instance.GetService<IMenuItemEvent>());
            Assert.Null(ServiceLocator.Instance.UnregisterService<IMenuItemEvent>());
        }

        [Fact]
        public void A_menu_click_reaches_the_listener_with_the_item_clicked()
        {
            MenuEventsBroker broker = new MenuEventsBroker();
            try
            {
                DBMenuItem item = new DBMenuItem { Header = "Preferences" };
                DBMenuItem clicked = null;
                // The handler records e.MenuItemClicked, which must be the very item passed to
                // MenuItemClick.
                ServiceLocator.Instance.GetService<IMenuItemEvent>().MenuItemClicked += (sender, e) => clicked = e.MenuItemClicked;

                broker.MenuItemClick(item);

                Assert.Same(item, clicked);
            }
            finally
            {
                broker.Destroy();
            }
        }

        [Fact]
        public void A_section_shows_its_own_icon_and_an_unknown_one_the_blank_icon()
        {
            Assert.Equal("IconGaming", SectionIconLookup.Instance().GetIconTemplateName(DBTreeNodes.SUB_3D));
            Assert.Equal("IconClockControls", SectionIconLookup.Instance().GetIconTemplateName(DBTreeNodes.SUB_CLOCKCONTROLS));
            // Any section name without an entry falls back to IconBlank.
            Assert.Equal("IconBlank", SectionIconLookup.Instance().GetIconTemplateName("Sub_Unknown"));
        }
    }
}
