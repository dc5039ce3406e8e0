/*
 * Page view model that shows one error message; later changes through ErrorMessage notify
 * bindings, and Destroy releases nothing.
 */
using System.Windows;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public class DBGenericErrorPageViewModel : DBPageViewModel
    {
        private string ErrorMessage_ = "";

        public DBGenericErrorPageViewModel(string ErrorMsg)
            : base("DBGenericErrorPageViewModel")
        {
            ErrorMessage_ = ErrorMsg;
            // Hidden rather than Collapsed, so the default button disappears but keeps its layout
            // space.
            Default_Button_Visiblity = System.Windows.Visibility.Hidden;
        }
        public string ErrorMessage
        {
            get
            {
                return ErrorMessage_;
            }
            set
            {
                ErrorMessage_ = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        public override void Destroy()
        {
        }
    }
}
