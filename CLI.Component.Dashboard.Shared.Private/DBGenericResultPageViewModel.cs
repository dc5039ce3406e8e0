/*
 * Page view model holding one result message. The constructor sets the field directly, and later
 * changes through ResultMessage notify bindings. The default button keeps its inherited state, and
 * Destroy releases nothing.
 */
using System.Windows;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public class DBGenericResultPageViewModel : DBPageViewModel
    {
        private string ResultMessage_ = "";

        public DBGenericResultPageViewModel(string ResultMsg)
            : base("DBGenericResultPageViewModel")
        {
            ResultMessage_ = ResultMsg;
        }
        public string ResultMessage
        {
            get
            {
                return ResultMessage_;
            }
            set
            {
                ResultMessage_ = value;
                OnPropertyChanged("ResultMessage");
            }
        }

        public override void Destroy()
        {
        }
    }

}
