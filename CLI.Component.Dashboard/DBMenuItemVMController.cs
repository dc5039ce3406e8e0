using System;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The controller of one menu entry (DBMenuItemViewModel): the entry shows the menu item and runs the
    /// handler when it is clicked, with the entry's model as the argument.
    /// </summary>
    public class DBMenuItemVMController : DBVMController<DBMenuItemViewModel>
    {
        public DBMenuItemVMController(BaseViewModelController parent, DBMenuItem menuItem, string persistentName, Action<object> commandHandler)
            : base(new DBMenuItemViewModel(persistentName, menuItem, commandHandler) { PersistentName = persistentName }, persistentName, parent)
        {
        }
    }
}
