/*
 * Broker contract for menu items: MenuItemClick takes a DBMenuItem, and MenuItemClicked delivers
 * MenuEventArgs to its subscribers.
 */
using System;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public interface IMenuItemEvent : IEventBroker
    {
        void MenuItemClick(VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBMenuItem menuTitle);
        event EventHandler<VELVIVEX.CLI.Component.Dashboard.Shared.Private.MenuEventArgs> MenuItemClicked;
    }
}
