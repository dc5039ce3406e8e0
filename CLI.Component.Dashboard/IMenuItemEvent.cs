/*
 * Menu click broker contract; MenuEventsBroker's MenuItemClick raises MenuItemClicked with the
 * item.
 */
using System;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public interface IMenuItemEvent : IEventBroker
    {
        event EventHandler<MenuEventArgs> MenuItemClicked;

        void MenuItemClick(DBMenuItem menuTitle);
    }
}
