/*
 * Container controller for the DP page at adapter scope. It passes two resource dictionaries to
 * its base and forwards show, hide and create to a single DB_DPPageVMController held in a static
 * field. The first DoShow creates that page controller, and every instance then shares it. The
 * static Cleanup destroys it and clears the field, so a later DoShow creates a new one.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// Container view model controller for DB_DP
    /// </summary>
    public class DB_DPVMController : DB_GraphicsAspectVMController
    {
        protected SAdapter SAdapter;

        private static readonly string DB_DP_Page_Dictionary = "pack://application:,,,/CLI.Aspect.DeviceDFP.Graphics.Dashboard;component/Dictionaries/DB_DPDictionary.xaml";
        private static readonly string DB_GraphicsSelector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// The dictionaries are passed page first, then selector, with adapter page scope.
        /// </summary>
        public DB_DPVMController(string name) : base(null, new System.Collections.Generic.List<string> { DB_DP_Page_Dictionary, DB_GraphicsSelector_Dictionary }, name, null
            ,PageScopeLevel.Adapter)
        {
           
        }
        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoHideSelectorInvoker(pageToHide, pageToShow);
        }


        static DB_DPPageVMController DB_DP12PageVMController_ = null;

        /// <summary>
        /// Show DB_DPPage
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Built only once; the instance name of whichever controller shows first becomes the
            // page controller's name.
            if (DB_DP12PageVMController_ == null)
            {
                DB_DP12PageVMController_ = new DB_DPPageVMController(InstanceName);
            }

            DB_DP12PageVMController_.Show(pageToShow);
        }

        /// <summary>
        /// Hide DB_DPPage
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (DB_DP12PageVMController_ != null)
            {
                // Before any show the field is null and hiding does nothing beyond the null check.
                DB_DP12PageVMController_.Hide(pageToHide);
            }
        }

        /// <summary>
        /// Create the page view model
        /// </summary>
        public override DBPageViewModel Create()
        {
            // Needs DoShow to have run first; the static field is null before then and after
            // Cleanup.
            return DB_DP12PageVMController_.Create();
        }

        protected override void DoDestroy()
        {
        }

        /// <summary>
        /// Clean up
        /// </summary>
        internal static void Cleanup()
        {
            if (DB_DP12PageVMController_ != null)
            {
                DB_DP12PageVMController_.Destroy();

                // Setting the field to null makes the next DoShow construct a new page controller.
                DB_DP12PageVMController_ = null;
            }
        }
    }
}
