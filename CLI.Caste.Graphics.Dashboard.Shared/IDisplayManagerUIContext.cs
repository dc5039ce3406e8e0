namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    /// <summary>
    /// The services the Displays Manager's page gives its canvas, palette and activities: the same as every
    /// dashboard control's (IUIContext), under the name the Displays Manager's parts use.
    /// </summary>
    public interface IDisplayManagerUIContext : IUIContext
    {
    }
}
