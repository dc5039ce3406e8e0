/*
 * Page view model holding one revert message. The constructor stores it without a notification,
 * and later changes through RevertMessage notify bindings. The default button is left as
 * inherited, and Destroy releases nothing.
 */
using System.Windows;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public class DBGenericRevertPageViewModel : DBPageViewModel
    {
        private string RevertMessage_ = "";

        public DBGenericRevertPageViewModel(string RevertMsg)
            : base("DBGenericRevertPageViewModel")
        {
            RevertMessage_ = RevertMsg;
        }
        public string RevertMessage
        {
            get
            {
                return RevertMessage_;
            }
            set
            {
                RevertMessage_ = value;
                OnPropertyChanged("RevertMessage");
            }
        }

        public override void Destroy()
        {
        }
    }

}
