using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Dashboard
{
    /// <summary>
    /// This class will take care of the MultiMVPU2 Graphics Dashboard
    /// </summary>
    public class DB_MultiVPU2ViewModelController : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// The STYLE Template dictionary for the Dashboard Graphics Page
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// The STYLE Template dictionary for the UserControl content
        /// </summary>
        private static readonly string DB_MultiVPU2_Page_Dictionary = @"pack://application:,,,/CLI.Aspect.MultiVPU2.Graphics.Dashboard;component/Dictionaries/DB_MultiVPU2PageDictionary.xaml";

        /// <summary>
        /// MultiVPU2 MultiVPU2/MVPUCrossFire2 Mode page view model
        /// </summary>
        private static DB_MultiVPU2PageViewModelController DB_MultiVPU2PageViewModelController = null;

        internal DB_MultiVPU2ViewModelController(string name)
            : base(name)
        {
        }

        /// <summary>
        /// The page view model controller is static, so one instance is shared by every controller
        /// instance and is built on the first Show only. Later pages reuse it, even if they belong
        /// to a different aspect.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            #region Sanity Check
            //Make sure we are receiving a DB_GraphicsPage
            if (null == pageToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }
            #endregion

            //The MultiVPU2 Page view model doesn't exist...create it
            if (null == DB_MultiVPU2PageViewModelController)
            {
                // InstanceName and the aspect of the first page shown are fixed into the shared
                // controller here. A later Show with another aspect does not replace them.
                DB_MultiVPU2PageViewModelController = new DB_MultiVPU2PageViewModelController(InstanceName, pageToShow.IDBAspect);
            }  

            //Activate the MultiVPU2 page view
            DB_MultiVPU2PageViewModelController.Show(pageToShow);
        }

        /// <summary>
        /// Hiding before any Show does nothing, because the shared page controller is created only
        /// by DoShow.
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            #region Sanity Check
            //Make sure we are receiving a DB_GraphicsPage
            if (null == pageToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }
            #endregion

            //The MultiVPU2 page view model exists...hide it
            if (null != DB_MultiVPU2PageViewModelController)
            {
                DB_MultiVPU2PageViewModelController.Hide(pageToHide);
            }
        }

        /// <summary>
        /// Destroying one controller instance must not release the shared page view model, since
        /// other instances may still use it. Only Cleanup releases it.
        /// </summary>
        protected override void DoDestroy()
        {
            // Nothing to do, the MultiVPU2 page view model is released by Cleanup
        }

        /// <summary>
        /// This destroys the shared page view model and clears the field, so the next DoShow builds
        /// a fresh one.
        /// </summary>
        internal static void Cleanup()
        {
            if (DB_MultiVPU2PageViewModelController != null)
            {
                DB_MultiVPU2PageViewModelController.Destroy();
                DB_MultiVPU2PageViewModelController = null;
            }
        }

        /// <summary>
        /// This depends on DoShow having run first. Before that, or after Cleanup, the shared field
        /// is null.
        /// </summary>
        public override DBPageViewModel Create()
        {
            return DB_MultiVPU2PageViewModelController.Create();
        }
    }
}
