using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    /// <summary>
    /// Base of the page controllers that the Graphics caste's aspects add to the dashboard tree: a page of one adapter,
    /// beside which the caste's selector may be shown or hidden (ShowSelectorInvoker, HideSelectorInvoker). An aspect
    /// that keeps its page in a page controller of its own makes this one without a view model and hands out the page
    /// controller's from Create.
    /// </summary>
    public abstract class DB_GraphicsAspectVMController : DBAspectViewModelController, IDBGraphicsAspectVMController
    {
        protected DB_GraphicsAspectVMController()
            : base(null, "Graphics Aspect Page", null)
        {
        }

        protected DB_GraphicsAspectVMController(DBPageViewModel dbPageViewModel, List<string> aspectDictionaries, string name, BaseViewModelController parent)
            : base(dbPageViewModel, aspectDictionaries, name, parent)
        {
        }

        /// <summary>
        /// A page that names its level (display, adapter ...) shows with that level's selector.
        /// </summary>
        protected DB_GraphicsAspectVMController(DBPageViewModel dbPageViewModel, List<string> aspectDictionaries, string name, BaseViewModelController parent, PageScopeLevel pageScopeLevel)
            : this(dbPageViewModel, aspectDictionaries, name, parent)
        {
            PageScopeLevel_ = pageScopeLevel;
        }

        private readonly PageScopeLevel PageScopeLevel_ = PageScopeLevel.Adapter;

        public virtual PageScopeLevel PageScopeLevel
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

        /// <summary>
        /// A page shows no selector of its own unless it overrides this.
        /// </summary>
        protected virtual void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
        }

        protected virtual void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
        }
    }
}
