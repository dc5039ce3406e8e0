/*
 * Creates a DB_GraphicsDisplayImageViewModel and passes it to the selector base with this
 * controller's name and parent. It holds no further state.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public class DB_GraphicsDisplayImageVMController : DBSelectorViewModelController<DB_GraphicsDisplayImageViewModel>
    {
        public DB_GraphicsDisplayImageVMController(BaseViewModelController parent)
            : base(new DB_GraphicsDisplayImageViewModel("DB_GraphicsDisplayImageViewModel"), "DB_GraphicsDisplayImageVMController", parent)
        {

        }
    }
}
