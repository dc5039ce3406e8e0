using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The controller of a section of menu entries (DBBasicSectionViewModel): its header, its persistent
    /// name and whether the user may hide it.
    /// </summary>
    public abstract class DBSectionVMController : DBVMController<DBBasicSectionViewModel>
    {
        protected DBSectionVMController(BaseViewModelController parent, string headerText, string persistentName, bool isHideable, DBBasicSectionViewModel viewModel)
            : base(viewModel, persistentName, parent)
        {
            viewModel.HeaderText = headerText;
            viewModel.PersistentName = persistentName;
            viewModel.IsHideable = isHideable;
        }
    }
}
