/*
 * Dashboard tree controller for the static PowerXpress page. It keeps one page controller in a
 * static field shared by every instance, creates it lazily on the first DoShow, and releases it in
 * Cleanup. Create delegates to that static controller, so DoShow must have run first.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    public class DB_StaticPXViewModelController : DB_GraphicsAspectVMController
    {
        private static readonly string DB_StaticPX_Page_Dictionary = "pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Dictionaries/DB_StaticPXDictionary.xaml";
        private static DB_StaticPXPageViewModelController DB_StaticPXPageViewModelController = null;

        private readonly bool IsPXHybrid_;
        protected override void DoDestroy()
        {
        }

        /// <summary>
        /// Hides the base Cleanup; it destroys the shared page controller and clears the field, so
        /// the next DoShow builds a fresh one.
        /// </summary>
        internal static new void Cleanup()
        {
            if (DB_StaticPXPageViewModelController != null)
            {
                DB_StaticPXPageViewModelController.Destroy();
                DB_StaticPXPageViewModelController = null;
            }
        }

        /// <summary>
        /// This page uses the default policy for adapter state changes.
        /// </summary>
        public override AdapterStateChangeOption AdapterStateChangePolicy
        {
            get
            {
                return AdapterStateChangeOption.Default;
            }
        }

        /// <summary>
        /// Custom Show method to create DB_StaticPXPageViewModelController singleton
        /// </summary>
        /// <param name="pageToShow"></param>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            // A null page is passed to the logging helper before the page controller is touched.
            if (pageToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");

            // Created once and reused across shows, with this instance's name and hybrid flag;
            // later instances reuse the first controller and its settings.
            if (DB_StaticPXPageViewModelController == null)
                DB_StaticPXPageViewModelController = new DB_StaticPXPageViewModelController(InstanceName, IsPXHybrid_);

            DB_StaticPXPageViewModelController.Show(pageToShow);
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
            if (DB_StaticPXPageViewModelController != null)
                DB_StaticPXPageViewModelController.Hide(pageToHide);
        }
        /// <summary>
        /// Creates DB_StaticPXPageViewModel object.
        /// DB_StaticPXPageViewModelController set to handle the action of the DB_StaticPXPageViewModel object.
        /// </summary>
        /// <returns>DB_StaticPXPageViewModel</returns>
        public override DBPageViewModel Create()
        {
            // No null check: if no DoShow has created the shared controller yet, this call fails.
            return (DB_StaticPXPageViewModelController.Create());
        }
    }



}
