/*
 * Plain data for one dialog button. It raises no change notifications, so its values must be set
 * before the view binds them.
 */
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.CCCMessageBox.ViewModels
{
    public class DlgButtonViewModel
    {
        public string Label { get; set; }

        public long ButtonID { get; set; }

        public ICommand ButtonCommand { get; set; }

        public bool IsCancel { get; set; }

        public bool IsDefault { get; set; }
    }
}
