/*
 * Routes dashboard show and hide requests for this aspect to one page controller held in a static
 * field, which every instance of the class shares. The first DoShow builds that page controller
 * from the instance name, the page (used as its tree location) and the page's aspect, and later
 * calls reuse it. The two-page overloads ignore the second page and forward to the single-page
 * forms. Cleanup destroys the shared controller and clears the field, so the next DoShow builds a
 * fresh one.
 */
namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Dashboard
{
    #region Using Directives

    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.LOG.Foundation;

    #endregion

    public class DB_HVDeskManViewModelController : DBAspectViewModelController
    {
        #region Methods

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException(nameof(pageToShow));
            }


            if (DB_HVDeskManPageViewModelController_ == null)
            {
                // The page itself serves as the tree location, since an IDBTreePage is assignable
                // to IDBTreeLocation.
                IDBTreeLocation treeLocationSuits = pageToShow;
                DB_HVDeskManPageViewModelController_ = new DB_HVDeskManPageViewModelController(InstanceName, treeLocationSuits, pageToShow.IDBAspect);
            }

            DB_HVDeskManPageViewModelController_.Show(pageToShow);
        }

        protected override void DoShow(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            DoShow(nodeToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException(nameof(pageToHide));
            }

            // A hide that comes before any show, or after Cleanup, does nothing because no page
            // controller exists yet.
            if (DB_HVDeskManPageViewModelController_ != null)
            {
                DB_HVDeskManPageViewModelController_.Hide(pageToHide);
            }
        }

        protected override void DoHide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            DoHide(nodeToHide);
        }

        /// <summary>
        /// Nothing is released per instance here; the shared page controller is released only
        /// through Cleanup.
        /// </summary>
        protected override void DoDestroy()
        {
        }

        #endregion

        #region Internal Methods

        internal static void Cleanup()
        {
            if (DB_HVDeskManPageViewModelController_ != null)
            {
                DB_HVDeskManPageViewModelController_.Destroy();
                DB_HVDeskManPageViewModelController_ = null;
            }
        }
        #endregion

        #region Attributes & Private Definitions

        private static readonly string DB_HVDeskMan_Page_Dictionary = "pack://application:,,,/CLI.Aspect.DeskMan.HydraVision.Dashboard;component/Dictionaries/DB_DeskManDictionary.xaml";
        private static readonly string DB_HVDeskMan_Graphics_Dictionary = "pack://application:,,,/CLI.Aspect.DeskMan.HydraVision.Dashboard;component/Dictionaries/DB_DeskManGraphicsDictionary.xaml";
        private static DB_HVDeskManPageViewModelController DB_HVDeskManPageViewModelController_ = null;

        #endregion

        #region Overrides

        public override DBPageViewModel Create()
        {
            // This delegates to the shared page controller, so it depends on DoShow having created
            // that controller first.
            return DB_HVDeskManPageViewModelController_.Create();
        }

        #endregion
    }
}
