using VELVIVEX.CLI.Component.CCCMessageBox.Base;

namespace VELVIVEX.CLI.Component.CCCMessageBox.ViewModels
{
    /// <summary>
    /// Default dialog body showing only the caption text and image from BaseViewModel.
    /// </summary>
    public partial class DefaultDialogViewModel : BaseViewModel
    {
    }
}
