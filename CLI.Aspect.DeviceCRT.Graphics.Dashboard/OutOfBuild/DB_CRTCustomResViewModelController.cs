using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    /// <summary>
    /// This is CRT CustomResViewModelController User control.
    /// Serves as gateway for all the events between the Pages and the driver 
    /// </summary>
    public class DB_CRTCustomResViewModelController : DB_GraphicsAspectVMController
    {
        private static readonly string DB_CustomRes_Page_Dictionary = @"pack://application:,,,/CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;component/Dictionaries/DB_CustomResPageDictionary.xaml";
        private static readonly string DB_CustomRes_Selector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// Static, so one page controller is shared by every instance of this class and survives
        /// until Cleanup.
        /// </summary>
        private static DB_CustomResPageViewModelController DB_CustomResPageViewModelController = null;
        private IDBAspect IDBAspect_;
        private bool IsNullDriver_;

        /// <summary>
        /// Is overriden to pass the selector show request on to the base controller
        /// </summary>
        /// <param name="pageToShow">The Page to Show</param>
        /// <param name="pageToHide">The Page to Hide</param>
        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {

            base.DoShowSelectorInvoker(pageToShow, pageToHide); ;

        }

        /// <summary>
        /// Is Overridden to pass the selector hide request on to the base controller
        /// </summary>
        /// <param name="pageToShow">Page to Show</param>
        /// <param name="pageToHide">Page to Hide</param>
        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The pages are passed to the base class in the order received.
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }

        /// <summary>
        /// Used to Show the Selector and Primary ALl the pages in the CRT Aspect
        /// Creats the Dem CRT Page for all the event Handling and property handling
        /// </summary>
        /// <param name="pageToShow">The Page to Show</param>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException(@"pageToShow");
            }

            // Created lazily on the first show using this instance's name, aspect and flag; later
            // instances reuse it as it is.
            if (DB_CustomResPageViewModelController == null)
                DB_CustomResPageViewModelController = new DB_CustomResPageViewModelController(InstanceName, IDBAspect_, IsNullDriver_);

            DB_CustomResPageViewModelController.Show(pageToShow);
        }

        /// <summary>
        /// Used to Hide the selector and Hide the CRT Aspect and Destroys all the VIews
        /// Calls the Cancel Method in Aspect Side also to Reset all the values 
        /// </summary>
        /// <param name="pageToHide">Page to hide </param>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException(@"pageToHide");
            }

            if (DB_CustomResPageViewModelController != null)
            {
                // Pending changes are cancelled before hiding, so leaving the page discards
                // unsaved edits.
                DB_CustomResPageViewModelController.Cancel();
                DB_CustomResPageViewModelController.Hide(pageToHide);
            }
        }

        /// <summary>
        /// Nothing to destroy here; the shared page controller is released in Cleanup
        /// </summary>
        protected override void DoDestroy()
        {
           
        }


        /// <summary>
        /// Destroyed the Instance Created and Sets to null
        /// </summary>
        internal static void Cleanup()
        {
            if (DB_CustomResPageViewModelController != null)
            {
                DB_CustomResPageViewModelController.Destroy();
                DB_CustomResPageViewModelController = null;
            }
        }


        /// <summary>
        /// Gets the Value of Hide when Dirty FLag is Set
        /// </summary>
        public override bool AllowShowWhenDirty
        {
            get
            {
                // Returning false means this page is not shown while other changes are marked
                // dirty.
                return false;
            }
        }


        /// <summary>
        /// Creates the page view model through the custom resolution page controller
        /// </summary>
        /// <returns>The page view model</returns>
        public override DBPageViewModel Create()
        {
            // Depends on DoShow having created the shared controller first; before that, or after
            // Cleanup, the field is null.
            return DB_CustomResPageViewModelController.Create();
        }

        /// <summary>
        /// Legacy method: Reset all properties to factory settings
        /// </summary>
        public void RestoreFactorySettings()
        {
            // Does nothing when the page was never shown or has been cleaned up.
            if (DB_CustomResPageViewModelController != null)
            {
                DB_CustomResPageViewModelController.RestoreFactorySettings();
            }
        }
    }
}
