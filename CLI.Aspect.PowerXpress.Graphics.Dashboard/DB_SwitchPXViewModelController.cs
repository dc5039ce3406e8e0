/*
 * Dashboard tree controller for the switchable PowerXpress page. Like the static controller, it
 * keeps one page controller in a static field, creates it on the first DoShow, and releases it in
 * Cleanup. Show and hide calls are forwarded to that controller, and Create depends on it already
 * existing.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    public class DB_SwitchPXViewModelController : DB_GraphicsAspectVMController
    {
        private static readonly string DB_FixedPX_Page_Dictionary = "pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Dictionaries/DB_SwitchPXDictionary.xaml";
        private static DB_SwitchPXPageViewModelController DB_SwitchPXPageViewModelController_ = null;

        /// <summary>
        /// Forwards the show request unchanged to the base class.
        /// </summary>
        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The two pages are passed to the base call in the same order.
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }

        /// <summary>
        /// Custom Show method to create DB_SwitchPXPageViewModelController singleton
        /// </summary>
        /// <param name="pageToShow"></param>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            // A null page is passed to the logging helper before the page controller is touched.
            if (pageToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");

            // Created once and shared by all instances of this class, named after the first
            // instance that shows it.
            if (DB_SwitchPXPageViewModelController_ == null)
                DB_SwitchPXPageViewModelController_ = new DB_SwitchPXPageViewModelController(InstanceName);

            DB_SwitchPXPageViewModelController_.Show(pageToShow);
        }

        /// <summary>
        /// Custom Hide method
        /// </summary>
        /// <param name="pageToHide"></param>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");

            // Hiding before any show does nothing, because there is no controller yet.
            if (DB_SwitchPXPageViewModelController_ != null)
                DB_SwitchPXPageViewModelController_.Hide(pageToHide);
        }
        /// <summary>
        /// Creates DB_SwitchPXPageViewModel object.
        /// DB_SwitchPXPageViewModelController set to handle the action of the DB_SwitchPXPageViewModel object.
        /// </summary>
        /// <returns>DB_SwitchPXPageViewModel</returns>
        public override DBPageViewModel Create()
        {
            // Depends on DoShow having created the shared controller; before that the field is
            // null.
            return (DB_SwitchPXPageViewModelController_.Create());
        }

        /// <summary>
        /// Nothing per instance to release; the shared page controller is released only by Cleanup.
        /// </summary>
        protected override void DoDestroy()
        {
        }

        /// <summary>
        /// Hides the base Cleanup; destroys the shared controller and clears the field so a later
        /// DoShow creates a new one.
        /// </summary>
        internal static new void Cleanup()
        {
            if (DB_SwitchPXPageViewModelController_ != null)
            {
                DB_SwitchPXPageViewModelController_.Destroy();
                DB_SwitchPXPageViewModelController_ = null;
            }
        }
    }

}
