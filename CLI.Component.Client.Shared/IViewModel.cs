namespace VELVIVEX.CLI.Component.Client.Shared
{
    /// <summary>
    /// A view model of a client window (BaseViewModel and the page and selector models).
    /// </summary>
    public interface IViewModel
    {
    }

    /// <summary>
    /// A controller that owns a view model and hands it to the window that shows it.
    /// </summary>
    public interface IViewModelController
    {
        IViewModel Create();
    }
}
