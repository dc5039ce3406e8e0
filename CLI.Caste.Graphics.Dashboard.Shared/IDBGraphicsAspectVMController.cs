using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    /// <summary>
    /// Defines the scope with which a page applies to
    /// </summary>
    public enum PageScopeLevel : int
    {
        /// <summary>
        /// No context
        /// </summary>
        Global = 0,
        /// <summary>
        /// Display Level
        /// </summary>
        Display = 1,
        /// <summary>
        /// Adapater/ASIC level page
        /// </summary>
        Adapter = 2,
        /// <summary>
        /// VNG level page
        /// </summary>
        GPU = 3,
        // The Displays Manager 2 pages' names.
        DisplayLevel = Display, SystemLevel = Global
    }

    /// <summary>
    /// Aspect model controller interface for Graphics Caste
    /// </summary>
    public interface IDBGraphicsAspectVMController : IDBAspectViewModelController
    {
        /// <summary>
        /// Gets the <see cref="PageScopeLevel"/> assigned to pages hosted by this view model
        /// </summary>
        PageScopeLevel PageScopeLevel { get; }

        /// <summary>
        /// Invoker for showing a page selector
        /// </summary>
        /// <param name="pageToShow">The tree page to show</param>
        /// <param name="pageToHide">The tree page to hide</param>
        void ShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide);

        /// <summary>
        /// Invoker for hiding a page selector
        /// </summary>
        /// <param name="pageToShow">The tree page to show</param>
        /// <param name="pageToHide">The tree page to hide</param>
        void HideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide);
    }
}
