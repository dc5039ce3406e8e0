/*
 * Creates a DB_GraphicsDesktopImageViewModel and passes it to the selector base class with this
 * controller's own name and its parent. It adds no state or behaviour of its own.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public class DB_GraphicsDesktopImageVMController : DBSelectorViewModelController<DB_GraphicsDesktopImageViewModel>
    {
        public DB_GraphicsDesktopImageVMController(BaseViewModelController parent)
            : base(new DB_GraphicsDesktopImageViewModel("DB_GraphicsDesktopImageViewModel"), "DB_GraphicsDesktopImageVMController", parent)
        {

        }
    }
}
