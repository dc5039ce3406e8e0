using System;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    /// <summary>
    /// Plain data holder for one menu entry; it is handed to MenuItemClicked subscribers inside
    /// MenuEventArgs.
    /// </summary>
    public class DBMenuItem
    {
        /// <summary>
        /// Header text - i.e. what is shown in the Menu
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Description - text that appears under the header explaining the Menu Item
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Tag object - not used by the dashboard, simply passed to the plugin
        /// </summary>
        public Object Tag { get; set; }
    }
}
