/*
 * Event payload carrying the DBMenuItem passed to the raising method.
 */
using System;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class MenuEventArgs : EventArgs
    {
        public DBMenuItem MenuItemClicked { get; set; }
    }
}
