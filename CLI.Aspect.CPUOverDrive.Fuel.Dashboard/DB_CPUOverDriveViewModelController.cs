/*
 * Navigation-level controller for the CPU overdrive aspect. It has no view model of its own and
 * delegates showing, hiding and view model creation to one page controller. The page controller is
 * kept in a static field and created on the first DoShow. Because the field is static, every
 * instance shares it, and only Cleanup destroys it.
 */
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard;
using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared;
using VELVIVEX.Localization.Foundation.Private.Fuel;
using VELVIVEX.CLI.Caste.Fuel.Shared;

namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard
{
    public class DB_CPUOverDriveViewModelController : DBAspectViewModelController
    {
        /// <summary>The page controller is made on the first show (DoShow); this one has no view model of its own.</summary>
        public DB_CPUOverDriveViewModelController(string name)
            : base(null, name, null)
        {
        }


        private static readonly string DB_CPUOverDrive_Page_Dictionary = "pack://application:,,,/CLI.Aspect.CPUOverDrive.Fuel.Dashboard;component/Dictionaries/DB_CPUOverDrivePageDictionary.xaml";
        private static readonly string DB_CPUOverDrive_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Fuel.Dashboard;component/Dictionaries/DB_FuelSelectorDictionary.xaml";

        /// <summary>
        /// This is one static instance for all controllers, and it outlives any single controller
        /// because DoDestroy here does nothing.
        /// </summary>
        private static DB_CPUOverDrivePageViewModelController DB_CPUOverDrivePageViewModelController = null;


        override protected void DoDestroy()
        {

        }
        internal static void Cleanup()
        {
            if (null != DB_CPUOverDrivePageViewModelController)
            {
                DB_CPUOverDrivePageViewModelController.Destroy();
                DB_CPUOverDrivePageViewModelController = null;
            }
        }
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (null == pageToShow)
            {
                // A missing page is reported as a null argument.
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }
            if (null == DB_CPUOverDrivePageViewModelController)
            {
                // Created only on the first show, using this controller's instance name; later
                // shows reuse it.
                DB_CPUOverDrivePageViewModelController = new DB_CPUOverDrivePageViewModelController(InstanceName);
            }
             DB_CPUOverDrivePageViewModelController.Show(pageToShow);

        }

        protected override void DoHide(IDBTreePage pageToHide)
        {

            if (null == pageToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }
            // Hiding before any show does nothing.
            if ((null != DB_CPUOverDrivePageViewModelController) )
            {
                DB_CPUOverDrivePageViewModelController.Hide(pageToHide);

            }
        }

        public override DBPageViewModel Create()
        {
            // A DoShow must have run first; until then the static field is null.
            return DB_CPUOverDrivePageViewModelController.Create();

        }
    }
}
