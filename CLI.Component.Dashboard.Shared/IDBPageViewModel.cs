using VELVIVEX.CLI.Component.Client.Shared;
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    /// <summary>
    /// Interface that shall be implemented by any ViewModel that represents a Dashboard Page, since there would be a need to invoke certain events on it.
    /// </summary>
    public interface IDBPageViewModel : IViewModel
    {
        /// <summary>
        /// Clients shall configure this command to be invoked when, Dashboard is changed (Leaving the Dashboard Page) or whenever otherwise required.
        /// </summary>
        ICommand Default_Command { get; }
    }
}
