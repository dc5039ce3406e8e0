using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Dashboard
    {
    /// <summary>
    /// Controller class for the HydraVision Grid Aspect
    /// </summary>
    public class DB_HydraGridViewModelController : DBAspectViewModelController
        {
        /// <summary>
        /// Left empty; the page controller is released through Cleanup.
        /// </summary>
        protected override void DoDestroy()
            {
            }

        private static readonly string DB_HydraGridDictionary   = "pack://application:,,,/CLI.Aspect.Grid.HydraVision.Dashboard;component/Dictionaries/DB_GridPageDictionary.xaml";
        private static readonly string DB_GridGraphicsDictionary = @"pack://application:,,,/CLI.Aspect.Grid.HydraVision.Dashboard;component/Dictionaries/DB_GridGraphicsDictionary.xaml";
        /// <summary>
        /// Static, so one page controller is shared by every instance of this class and lives until
        /// Cleanup.
        /// </summary>
        private static DB_HydraGridPageViewModelController myPageViewModelController = null;

        /// <summary>
        /// Safe to call more than once; after the first call the field is null.
        /// </summary>
        internal static void Cleanup()
            {
            if (myPageViewModelController != null)
                {
                myPageViewModelController.Destroy();
                myPageViewModelController = null;
                }
            }

        /// <summary>
        /// Show the specific section of the HydraVision Advanced Dashboard
        /// </summary>
        /// <param name="pageToShow">the Page that should be shown in the Dashboard</param>
        protected override void DoShow(IDBTreePage pageToShow)
            {
            if (pageToShow == null)
                {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
                }

            // The page controller is created lazily on the first show and reused on later shows,
            // using the InstanceName of the first caller.
            if (myPageViewModelController == null)
                {
                myPageViewModelController = new DB_HydraGridPageViewModelController(InstanceName);
                }

            myPageViewModelController.Show(pageToShow);
            }

        /// <summary>
        /// Hide the specific section of the HydraVision Advanced Dashboard
        /// </summary>
        /// <param name="pageToHide">the Page that is be hidden</param>
        protected override void DoHide(IDBTreePage pageToHide)
            {
            if (pageToHide == null)
                {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
                }

            // A hide that comes before any show does nothing.
            if (myPageViewModelController != null)
                {
                myPageViewModelController.Hide(pageToHide);
                }
            }

        /// <summary>
        /// Get an instance of the appropriate PageViewModel for this section of the HydraVision Advanced Dashboard
        /// </summary>
        /// <returns>The DBPageViewModel Instance</returns>
        public override DBPageViewModel Create()
            {
            // Throws NullReferenceException if it is called before DoShow has created the page
            // controller.
            return myPageViewModelController.Create();
            }
        }
    }
