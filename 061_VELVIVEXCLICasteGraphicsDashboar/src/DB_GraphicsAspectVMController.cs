using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    /// <summary>
    /// The controller of a graphics aspect's pages: an adapter-level page by default, whose selector (the
    /// adapter or display it applies to) is shown and hidden with it through the two invokers.
    /// </summary>
    public abstract class DB_GraphicsAspectVMController : DBAspectViewModelController, IDBGraphicsAspectVMController
    {
        protected DB_GraphicsAspectVMController(DBPageViewModel dbPageViewModel, List<string> aspectDictionaries, string name)
            : base(dbPageViewModel, aspectDictionaries, name, null)
        {
        }

        /// <summary>A controller whose pages' view models come from page controllers of its own (Create).</summary>
        protected DB_GraphicsAspectVMController(string name)
            : base(null, name, null)
        {
        }

        public virtual PageScopeLevel PageScopeLevel
        {
            get { return PageScopeLevel.Adapter; }
        }

        public void ShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        public void HideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            DoHideSelectorInvoker(pageToShow, pageToHide);
        }

        /// <summary>The caste's selector serves every page; a controller with a selector of its own shows it here.</summary>
        protected virtual void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
        }

        protected virtual void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
        }
    }
}
