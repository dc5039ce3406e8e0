/*
 * Event argument types carrying, respectively, the clicked DBMenuItem and a UserType value.
 */
using System;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public class MenuEventArgs : EventArgs
    {
        public DBMenuItem MenuItemClicked { get; set; }
    }

    public class UserTypeChangedEventArgs : EventArgs
    {
        public UserType UserType { get; set; }
    }
}
