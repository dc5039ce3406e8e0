/*
 * Event hub for menu clicks. It registers itself as the IMenuItemEvent service when built and
 * removes that entry on Destroy. MenuItemClick raises MenuItemClicked with the item, or does
 * nothing if no handler is attached.
 */
using System;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public class MenuEventsBroker : IMenuItemEvent, IEventBroker
    {
        public MenuEventsBroker()
        {
            // Throws ArgumentException if an IMenuItemEvent is already registered.
            ServiceLocator.Instance.RegisterService<IMenuItemEvent>(this);

        }

        public void Destroy()
        {
            ServiceLocator.Instance.UnregisterService<IMenuItemEvent>();
        }

        public void MenuItemClick(DBMenuItem menuItem)
        {
            if (MenuItemClicked != null)
            {
                MenuItemClicked(this, new MenuEventArgs() { MenuItemClicked = menuItem });
            }
        }

        /// <summary>
        /// Event that is fired when a menu item is clicked
        /// </summary>
        public event EventHandler<MenuEventArgs> MenuItemClicked;
    }
}
