using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    /// <summary>
    /// Base of the page controllers of the Graphics caste's aspects: a page controller that knows the scope of
    /// the pages it hosts (a page of the same scope can take the place of another) and shows or hides the
    /// page selector around them.
    /// </summary>
    public abstract class DB_GraphicsAspectVMController : DBAspectViewModelController, IDBGraphicsAspectVMController
    {
        private readonly PageScopeLevel PageScopeLevel_;

        protected DB_GraphicsAspectVMController(DBPageViewModel dbPageViewModel, List<string> aspectDictionaries, string name)
            : this(dbPageViewModel, aspectDictionaries, name, null, PageScopeLevel.Global)
        {
        }

        protected DB_GraphicsAspectVMController(DBPageViewModel dbPageViewModel, List<string> aspectDictionaries, string name,
            BaseViewModelController parent, PageScopeLevel pageScopeLevel)
            : base(dbPageViewModel, aspectDictionaries, name, parent)
        {
            PageScopeLevel_ = pageScopeLevel;
        }

        public PageScopeLevel PageScopeLevel
        {
            get { return PageScopeLevel_; }
        }

        public override bool PageScopeLevelCompare(IDBAspectViewModelController pageIDBAspectViewModelController)
        {
            IDBGraphicsAspectVMController other = pageIDBAspectViewModelController as IDBGraphicsAspectVMController;
            return other != null && other.PageScopeLevel == PageScopeLevel_;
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
        /// The selector follows the page that is shown.
        /// </summary>
        protected virtual void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            RefreshSelectorViewModel();
        }

        protected virtual void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
        }
    }
}
