namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    /// <summary>
    /// The menus of the Displays Manager's displays and desktops (its activities give them): a dashboard menu provider under
    /// the name the Displays Manager's parts use.
    /// </summary>
    public interface IDisplayManagerMenuProvider : IMenuProvider
    {
    }
}
