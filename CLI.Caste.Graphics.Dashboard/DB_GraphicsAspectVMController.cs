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
    /// controller's from Create. A page of another scope (global, a display) names it when it is made.
    /// </summary>
    public abstract class DB_GraphicsAspectVMController : DBAspectViewModelController, IDBGraphicsAspectVMController
    {
        private readonly PageScopeLevel PageScopeLevel_ = PageScopeLevel.Adapter;

        protected DB_GraphicsAspectVMController()
            : base(null, "Graphics Aspect Page", null)
        {
        }

        protected DB_GraphicsAspectVMController(DBPageViewModel dbPageViewModel, List<string> aspectDictionaries, string name, BaseViewModelController parent)
            : base(dbPageViewModel, aspectDictionaries, name, parent)
        {
        }

        protected DB_GraphicsAspectVMController(DBPageViewModel dbPageViewModel, List<string> aspectDictionaries, string name, BaseViewModelController parent, PageScopeLevel pageScopeLevel)
            : base(dbPageViewModel, aspectDictionaries, name, parent)
        {
            PageScopeLevel_ = pageScopeLevel;
        }

        /// <summary>
        /// An aspect's controller of its own name (the 3D and frame-rate aspects), and a page hosted with its
        /// dictionaries and no parent.
        /// </summary>
        protected DB_GraphicsAspectVMController(string name)
            : base(null, name, null)
        {
        }

        protected DB_GraphicsAspectVMController(DBPageViewModel dbPageViewModel, List<string> aspectDictionaries, string name)
            : this(dbPageViewModel, aspectDictionaries, name, null)
        {
        }

        public virtual PageScopeLevel PageScopeLevel
        {
            get { return PageScopeLevel_; }
        }

        /// <summary>
        /// A leaf takes the pages of one scope: the pages of an aspect on each adapter, between which the selector chooses.
        /// </summary>
        public override bool PageScopeLevelCompare(IDBAspectViewModelController pageIDBAspectViewModelController)
        {
            IDBGraphicsAspectVMController other = pageIDBAspectViewModelController as IDBGraphicsAspectVMController;
            return null != other && other.PageScopeLevel == PageScopeLevel;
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
