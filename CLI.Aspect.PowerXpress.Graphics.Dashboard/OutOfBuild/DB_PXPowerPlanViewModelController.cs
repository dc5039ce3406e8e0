/*
 * Routes show and hide requests for a power plan dashboard page to one page controller held in a
 * static field, so all instances of this class share it. DoShow creates the controller lazily with
 * this instance's InstanceName and forwards the page. DoHide forwards only if the controller
 * exists, and Create takes its view model from it. The static Cleanup destroys the controller and
 * sets the field back to null, so a later DoShow starts with a fresh one.
 */
using System.Runtime.CompilerServices;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    public class DB_PXPowerPlanViewModelController : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// The PXPowerPlan page dictionary path
        /// </summary>
        private static readonly string DB_PXPowerPlan_Page_Dictionary = "pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Dictionaries/DB_PXPowerPlanDictionary.xaml";

        /// <summary>
        /// The common PXGraphics dictionary path
        /// </summary>
        private static readonly string DB_PXGraphics_Dictionary = "pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Dictionaries/DB_PXGraphicsDictionary.xaml";

        /// <summary>
        /// One controller for the whole class, created by the first DoShow and cleared by Cleanup.
        /// </summary>
        private static DB_PXPowerPlanPageViewModelController DB_PXPowerPlanPageViewModelController_ = null;

        /// <summary>
        /// Shows the specified page to show.
        /// </summary>
        /// <param name="pageToShow">The page to show.</param>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                // A null page is reported through the logging helper before the shared controller
                // is touched.
                LogMessages.ReportNullArgumentAndThrowException(nameof(pageToShow));
            }

            if (DB_PXPowerPlanPageViewModelController_ == null)
            {
                // Later calls reuse this object even if they come from an instance with a
                // different InstanceName.
                DB_PXPowerPlanPageViewModelController_ = new DB_PXPowerPlanPageViewModelController(InstanceName);
            }

            DB_PXPowerPlanPageViewModelController_.Show(pageToShow);
        }

        /// <summary>
        /// Hides the specified page to hide.
        /// </summary>
        /// <param name="pageToHide">The page to hide.</param>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException(nameof(pageToHide));
            }

            // When no controller has been created yet, or Cleanup has run, a hide request is
            // simply dropped.
            if (DB_PXPowerPlanPageViewModelController_ != null)
            {
                DB_PXPowerPlanPageViewModelController_.Hide(pageToHide);
            }
        }

        public override DBPageViewModel Create()
        {
            // Depends on a prior DoShow having created the shared page controller that builds the
            // view model.
            return DB_PXPowerPlanPageViewModelController_.Create();
        }

        /// <summary>
        /// Per-instance teardown is empty; the shared controller's lifetime is governed by Cleanup
        /// alone.
        /// </summary>
        protected override void DoDestroy()
        {
        }

        internal static void Cleanup()
        {
            if (DB_PXPowerPlanPageViewModelController_ != null)
            {
                // The controller is destroyed before the reference is dropped, so the next DoShow
                // constructs a replacement.
                DB_PXPowerPlanPageViewModelController_.Destroy();
                DB_PXPowerPlanPageViewModelController_ = null;
            }
        }
    }
}
