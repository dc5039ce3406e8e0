/*
 * Drives the EDID dashboard page by handing one XAML resource dictionary to its base controller
 * and forwarding show, hide and create requests to a single page controller held in a static
 * field. That page controller is built on the first DoShow, from this instance's name and the
 * shown page's aspect. It is then shared by every instance until Cleanup destroys it and clears
 * the field.
 */
using System.Collections.Generic;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.EDID.Graphics.Dashboard
{
    /// <summary>
    /// Contains DB_EDIDViewModelController logic.
    /// </summary>
    public class DB_EDIDViewModelController : DB_GraphicsAspectVMController
    {
        #region Constructor
        /// <summary>
        /// Passes null as the first base argument, plus a one-item list holding the pack URI of the
        /// page dictionary.
        /// </summary>
        public DB_EDIDViewModelController(string name) :
            base(null, new List<string> {
              DB_EDID_Page_Dictionary
            }, name)
        { }
        #endregion

        #region Destructor
        protected override void DoDestroy()
        {
        }
        #endregion

        #region Private
        private static readonly string DB_EDID_Page_Dictionary = "pack://application:,,,/CLI.Aspect.EDID.Graphics.Dashboard;component/Dictionaries/DB_EDIDPageDictionary.xaml";
        /// <summary>
        /// Shared by all instances; it is null until the first DoShow and null again after Cleanup.
        /// </summary>
        private static DB_EDIDPageViewModelController DB_EDIDPageViewModelController = null;
        internal static void Cleanup()
        {
            if (DB_EDIDPageViewModelController != null)
            {
                DB_EDIDPageViewModelController.Destroy();
                // Clearing the field makes the next DoShow build a new page controller instead of
                // reusing the destroyed one.
                DB_EDIDPageViewModelController = null;
            }
        }
        #endregion

        #region Protected
        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }
        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The arguments are passed to the base in the order they are received, so the base
            // receives pageToShow as its first argument.
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null) LogMessages.ReportNullArgumentAndThrowException("pageToShow");

            if (DB_EDIDPageViewModelController == null)
            {
                // Only the first show creates it, so later instances reuse the name and aspect
                // captured here.
                DB_EDIDPageViewModelController = new DB_EDIDPageViewModelController(InstanceName, pageToShow.IDBAspect);
            }
            DB_EDIDPageViewModelController.Show(pageToShow);
        }
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null) LogMessages.ReportNullArgumentAndThrowException("pageToHide");

            // A hide that comes before any show, or after Cleanup, does nothing beyond the null
            // check.
            if (DB_EDIDPageViewModelController != null)
            {
                DB_EDIDPageViewModelController.Hide(pageToHide);
            }
        }
        #endregion Protected

        #region IViewModelController
        public override Component.Dashboard.Shared.Private.DBPageViewModel Create()
        {
            // Expects DoShow to have created the shared page controller since the last Cleanup.
            return DB_EDIDPageViewModelController.Create();
        }
        #endregion
    }
}
