using System.ComponentModel;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Client.Shared.Private
{
    /// <summary>
    /// Base of the view models of the client windows: a named object that tells its WPF bindings
    /// when one of its properties changes, and releases what it holds in Destroy.
    /// </summary>
    public abstract class BaseViewModel : IViewModel, INotifyPropertyChanged
    {
        protected readonly string _name;

        protected BaseViewModel(string name)
        {
            _name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The controller that hands this model to its view (BaseViewModelController&lt;TViewModel&gt;); the
        /// model's commands go to it.
        /// </summary>
        public BaseViewModelController ViewModelController { get; set; }

        /// <summary>
        /// Raises PropertyChanged for the named property (by default the calling one); without subscribers it does nothing.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public abstract void Destroy();
    }
}
