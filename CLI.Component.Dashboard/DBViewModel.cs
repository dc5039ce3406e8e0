/*
 * Base view model for dashboard items. It adds a bindable IsEnabled flag that starts true and
 * notifies on every set, and a Destroy that does nothing.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Component.Dashboard
{
    public abstract class DBViewModel : BaseViewModel
    {
        private bool IsEnabled_;

        public DBViewModel(string name) : base(name)
        {
            IsEnabled_ = true;
        }

        public bool IsEnabled
        {
            get
            {
                return IsEnabled_;
            }
            set
            {
                IsEnabled_ = value;
                OnPropertyChanged("IsEnabled");
            }
        }
        public override void Destroy()
        {
        }
    }
}
