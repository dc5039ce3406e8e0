/*
 * Routes the dashboard's show and hide requests for an application-profile page to one page view
 * model controller held in a static field, which every instance of this class shares. DoShow
 * creates it on first use, DoHide forwards only once it exists, and Cleanup destroys it and clears
 * the field so the next DoShow builds a fresh one.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    using VELVIVEX.CLI.Caste.Graphics.Dashboard;
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.LOG.Foundation;

    public class DB_AppProfileViewModelController : DB_GraphicsAspectVMController
    {
        private static readonly string DB_AppProfile_Page_Dictionary = "pack://application:,,,/CLI.Aspect.Radeon3D.Graphics.Dashboard;component/Dictionaries/DB_AppProfilePageDictionary.xaml";
        private static readonly string DB_AppProfile_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
        /// <summary>
        /// Null until the first DoShow and again after Cleanup.
        /// </summary>
        private static DB_AppProfilePageViewModelController DB_AppProfilePageViewModelController = null;

        /// <summary>
        /// The shared page controller is left alive here and is released only by Cleanup.
        /// </summary>
        protected override void DoDestroy()
        {
        }

        /// <summary>
        /// Cleanups up viewmodel controllers for the views.
        /// </summary>
        internal static new void Cleanup()
        {
            if (DB_AppProfilePageViewModelController != null)
            {
                DB_AppProfilePageViewModelController.Destroy();
                // Clearing the field makes a later DoShow build a new controller instead of
                // reusing a destroyed one.
                DB_AppProfilePageViewModelController = null;
            }
        }

        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow is null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }
            // Built with the instance name of whichever instance shows first, and later instances
            // reuse it whatever their own name is.
            if (DB_AppProfilePageViewModelController == null)
            {
                DB_AppProfilePageViewModelController = new DB_AppProfilePageViewModelController(base.InstanceName);
            }
            DB_AppProfilePageViewModelController.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {

            if (pageToHide is null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // A hide before any show does nothing and does not create the controller.
            if (DB_AppProfilePageViewModelController != null)
            {
                DB_AppProfilePageViewModelController.Hide(pageToHide);
            }
        }

        public override DBPageViewModel Create()
        {
            // Returns the view model from the shared page controller that DoShow creates.
            return DB_AppProfilePageViewModelController.Create();
        }
    }
}
