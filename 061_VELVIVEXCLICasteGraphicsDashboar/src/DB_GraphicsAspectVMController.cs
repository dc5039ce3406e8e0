using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    /// <summary>
    /// Base of the page controllers of the Graphics caste's aspects: a page applies to a scope (a display, an
    /// adapter, a GPU or the whole system), and showing a page also shows the selector of that scope before the
    /// page (ShowSelectorInvoker), hiding it the other way round.
    /// </summary>
    public abstract class DB_GraphicsAspectVMController : DBAspectViewModelController, IDBGraphicsAspectVMController
    {
        private readonly PageScopeLevel PageScopeLevel_;

        protected DB_GraphicsAspectVMController()
            : this(null, null, null, null, PageScopeLevel.Global)
        {
        }

        protected DB_GraphicsAspectVMController(string name)
            : this(null, null, name, null, PageScopeLevel.Global)
        {
        }

        protected DB_GraphicsAspectVMController(DBPageViewModel dbPageViewModel, List<string> aspectDictionaries, string name)
            : this(dbPageViewModel, aspectDictionaries, name, null, PageScopeLevel.Global)
        {
        }

        protected DB_GraphicsAspectVMController(DBPageViewModel dbPageViewModel, List<string> aspectDictionaries, string name, BaseViewModelController parent, PageScopeLevel pageScopeLevel)
            : base(dbPageViewModel, aspectDictionaries ?? new List<string>(), name, parent)
        {
            PageScopeLevel_ = pageScopeLevel;
        }

        public PageScopeLevel PageScopeLevel
        {
            get { return PageScopeLevel_; }
        }

        /// <summary>
        /// Two pages share their scope when both are Graphics pages of the same scope level.
        /// </summary>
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
        /// Brings the scope selector up to date for the page about to show.
        /// </summary>
        protected virtual void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            RefreshSelectorViewModel();
        }

        protected virtual void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
        }

        /// <summary>
        /// Showing one page in place of another shows the selector first.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            ShowSelectorInvoker(pageToShow, pageToHide);
            DoShow(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            DoHide(pageToHide);
            HideSelectorInvoker(pageToShow, pageToHide);
        }
    }
}
