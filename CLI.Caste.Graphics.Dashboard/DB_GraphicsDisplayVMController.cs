/*
 * Builds the view model for one display from its DisplayInfo, the tree page and the selection
 * callback, and registers it under the parent through the selector base.
 * DB_GraphicsDSPVMController creates one of these for each display in its list.
 */
using System;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using System.Windows;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public class DB_GraphicsDisplayVMController : DBSelectorViewModelController<DB_GraphicsDisplayViewModel>
    {
        public DB_GraphicsDisplayVMController(BaseViewModelController parent, Action<Object> displaySelectedAction, IDBTreePage iDBTreePage, DisplayInfo displayInfo)
            : base(new DB_GraphicsDisplayViewModel("DB_GraphicsDisplayViewModel", displaySelectedAction, iDBTreePage, displayInfo), "DB_GraphicsDisplayVMController", parent)
        {

        }
    }
}
