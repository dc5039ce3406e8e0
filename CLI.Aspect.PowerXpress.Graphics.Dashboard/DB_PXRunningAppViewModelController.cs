/*
 * Routes a dashboard page's show, hide and create requests to one page controller held in a static
 * field, which every instance shares. The first show builds that controller with the calling
 * instance's name, and later instances reuse it. The controller outlives any single instance until
 * the static Cleanup destroys it.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    public class DB_PXRunningAppViewModelController : DB_GraphicsAspectVMController
    {
        private static readonly string DB_FixedPX_Page_Dictionary = "pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Dictionaries/DB_DynamicPXDictionary.xaml";
        /// <summary>
        /// Stays null until the first DoShow, and again after Cleanup.
        /// </summary>
        private static DB_PXRunningAppPageViewModelController DB_PXRunningAppPageViewModelController_ = null;

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (null == pageToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException(nameof(pageToShow));
            }
            if (DB_PXRunningAppPageViewModelController_ == null)
            {
                DB_PXRunningAppPageViewModelController_ = new DB_PXRunningAppPageViewModelController(InstanceName);
            }
            DB_PXRunningAppPageViewModelController_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (null == pageToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException(nameof(pageToHide));
            }
            // A hide before any show, or after Cleanup, is silently ignored.
            if (DB_PXRunningAppPageViewModelController_ != null)
            {
                DB_PXRunningAppPageViewModelController_.Hide(pageToHide);
            }
        }

        public override DBPageViewModel Create()
        {
            return DB_PXRunningAppPageViewModelController_.Create();
        }

        protected override void DoDestroy()
        {
            // Left empty so the shared page controller survives this instance; only Cleanup
            // destroys it.
            return;
        }

        internal static void Cleanup()
        {
            if (DB_PXRunningAppPageViewModelController_ != null)
            {
                DB_PXRunningAppPageViewModelController_.Destroy();
                // Clearing the field makes the next DoShow build a fresh controller.
                DB_PXRunningAppPageViewModelController_ = null;
            }
        }
    }
};
