/*
 * Creates a DB_GraphicsDSPPopupViewModel and passes it to the selector base with the parent. Both
 * names given to the base are the WPF wrapper names, not this class's name.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public class DB_GraphicsDSPPopupVMController : DBSelectorViewModelController<DB_GraphicsDSPPopupViewModel>
    {
        public DB_GraphicsDSPPopupVMController(BaseViewModelController parent)
            : base(new DB_GraphicsDSPPopupViewModel("DB_GraphicsDSPWPFWrapperViewModel"), "DB_GraphicsDSPWPFWrapperVMController", parent)
        {

        }
    }
}
