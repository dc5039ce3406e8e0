using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    /// <summary>
    /// Base of the Graphics caste's page controllers: the page model it shows, of a scope (global, a display,
    /// an adapter or a GPU), with the caste's selector shown and hidden with the page (Show/HideSelectorInvoker,
    /// nothing to do unless a page has a selector). A controller made without a model hands out the one its
    /// Create makes.
    /// </summary>
    public abstract class DB_GraphicsAspectVMController : DBAspectViewModelController, IDBGraphicsAspectVMController
    {
        private readonly PageScopeLevel PageScopeLevel_;

        protected DB_GraphicsAspectVMController()
            : base(null, "DB_GraphicsAspectVMController", null)
        {
        }

        protected DB_GraphicsAspectVMController(DBPageViewModel viewModel, List<string> aspectDictionaries, string name, BaseViewModelController parent, PageScopeLevel pageScopeLevel)
            : base(viewModel, aspectDictionaries, name, parent)
        {
            PageScopeLevel_ = pageScopeLevel;
        }

        public PageScopeLevel PageScopeLevel
        {
            get { return PageScopeLevel_; }
        }

        public void ShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        public void HideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            DoHideSelectorInvoker(pageToShow, pageToHide);
        }

        protected virtual void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
        }

        protected virtual void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
        }
    }
}
