namespace VELVIVEX.CLI.Aspect.A4.A4.Dashboard
{
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.LOG.Foundation;

    /// <summary>
    /// The <b>DB_A4ViewModelController</b> manages all pages of the Dashboard concerning the <see cref="DB_A4"/>
    /// </summary>
    public class DB_A4ViewModelController : DBAspectViewModelController
    {
        /// <summary>The page controller is made on the first show (DoShow); this one has no view model of its own.</summary>
        public DB_A4ViewModelController(string name)
            : base(null, name, null)
        {
        }

        /// <summary>
        /// Each page is identified by a key that refers to a dictionary.
        /// </summary>
        private static readonly string DB_A4_Page_Dictionary
            = @"pack://application:,,,/CLI.Aspect.A4.A4.Dashboard;component/Dictionaries/DB_A4PageDictionary.xaml";

        /// <summary>
        /// Held statically, so every instance of this controller shares one page controller until
        /// Cleanup destroys it.
        /// </summary>
        private static DB_A4PageViewModelController DB_A4PageViewModelController = null;

        protected override void DoDestroy()
        {
            // do nothing
        }

        /// <summary>
        /// Destroys the shared page controller and clears the field so the next show builds a fresh
        /// one.
        /// </summary>
        internal static void Cleanup()
        {
            if (null != DB_A4PageViewModelController)
            {
                DB_A4PageViewModelController.Destroy();
                DB_A4PageViewModelController = null;
            }
        }

        /// <summary>
        /// The page controller is created lazily on first show and reused for later pages; a null
        /// page throws before anything is created.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (null == pageToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }
            if (null == DB_A4PageViewModelController)
            {
                DB_A4PageViewModelController = new DB_A4PageViewModelController(InstanceName);
            }
            DB_A4PageViewModelController.Show(pageToShow);
        }

        /// <summary>
        /// Hiding before any show does nothing, since no page controller exists yet.
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (null == pageToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }
            if (null != DB_A4PageViewModelController)
            {
                DB_A4PageViewModelController.Hide(pageToHide);
            }
        }

        /// <summary>
        /// Relies on an earlier DoShow having created the page controller; called before that, the
        /// field is still null.
        /// </summary>
        public override DBPageViewModel Create()
        {
            return DB_A4PageViewModelController.Create();
        }
    }
}
