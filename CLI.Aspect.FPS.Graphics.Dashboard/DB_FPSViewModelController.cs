/*
 * Routes show and hide requests for the FPS page to one page controller held in a static field, so
 * all instances share it. The page controller is created lazily on the first DoShow from this
 * instance's name and the page's aspect, then reused. Cleanup destroys it and clears the field, so
 * the next show builds a fresh one.
 */
using VELVIVEX.Localization.Foundation.Private;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;

namespace VELVIVEX.CLI.Aspect.FPS.Graphics.Dashboard
{
    public class DB_FPSViewModelController : DB_GraphicsAspectVMController
    {
        #region Setup (Create & Destroy) 

        /// <summary>
        /// Pack URI of the page's resource dictionary inside this assembly.
        /// </summary>
        private static readonly string DB_FPS_Page_Dictionary = @"pack://application:,,,/CLI.Aspect.FPS.Graphics.Dashboard;component/Dictionaries/DB_FPSPageDictionary.xaml";

        private static DB_FPSPageViewModelController DB_FPSPageViewModelController = null;

        internal DB_FPSViewModelController(string name)
            : base(name)
        {
        }

        protected override void DoDestroy()
        {       
        }
        #endregion

        #region Cleanup (Added)

        internal static void Cleanup()
        {
            if (DB_FPSPageViewModelController != null)
            {
                DB_FPSPageViewModelController.Destroy();
                DB_FPSPageViewModelController = null;
            }
        }

        #endregion

        #region Show /Hide (Added)

        /// <summary>
        /// A null page is reported through the logging helper before anything else is touched.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            // This Aspect only has one page
            if (pageToShow == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (DB_FPSPageViewModelController == null)
            {
                DB_FPSPageViewModelController = new DB_FPSPageViewModelController(InstanceName, pageToShow.IDBAspect);
            }

           DB_FPSPageViewModelController.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // A hide before any show does nothing, because no page controller exists yet.
            if (DB_FPSPageViewModelController != null)
            {
                DB_FPSPageViewModelController.Hide(pageToHide);
            }
        }

        #endregion

        public override DBPageViewModel Create()
        {
            // Delegates to the shared page controller created in DoShow.
            return DB_FPSPageViewModelController.Create();
        }
    }
}
