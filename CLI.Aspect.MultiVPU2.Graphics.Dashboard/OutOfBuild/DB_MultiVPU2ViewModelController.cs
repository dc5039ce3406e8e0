/*
 * Routes dashboard show and hide calls for the multi-VPU page to a single page controller held in
 * a static field, so every instance of this class shares it. DoShow builds it on first use and
 * forwards each show. DoHide forwards only once it exists. Only Cleanup destroys it, since
 * DoDestroy does nothing.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System;
using System.Windows;
using System.Windows.Controls;
using VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Dashboard
{
    public class DB_MultiVPU2ViewModelController : DB_GraphicsAspectVMController
    {
        #region Static Data Members

        /// <summary>
        /// Resource dictionary locations used for the aspect's model/view wiring
        /// </summary>
        private static readonly String DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
        private static readonly String DB_MultiVPU2_Page_Dictionary = "pack://application:,,,/CLI.Aspect.MultiVPU2.Graphics.Dashboard;component/Dictionaries/DB_MultiVPU2PageDictionary.xaml";
        /// <summary>
        /// Static, so the instance name and aspect given at construction come from whichever
        /// instance shows a page first; the page controller then reads the aspect from each page it
        /// is shown.
        /// </summary>
        private static DB_MultiVPU2PageViewModelController DB_MultiVPU2PageViewModelController = null;

        #endregion

        #region Public Methods

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Built only once; later shows reuse it rather than passing in a new aspect.
            if (DB_MultiVPU2PageViewModelController == null)
            {
                DB_MultiVPU2PageViewModelController = new DB_MultiVPU2PageViewModelController(InstanceName, pageToShow.IDBAspect);
            }

            DB_MultiVPU2PageViewModelController.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (DB_MultiVPU2PageViewModelController != null)
            {
                DB_MultiVPU2PageViewModelController.Hide(pageToHide);
            }
        }

        protected override void DoDestroy()
        {
            // none of our controller knowledge affects other controllers so don't delegate this call to the "down stream" DB_PageControllers
        }

        internal static void Cleanup()
        {
            if (DB_MultiVPU2PageViewModelController != null)
            {
                DB_MultiVPU2PageViewModelController.Destroy();
                // Clearing the field lets the next DoShow build a fresh controller instead of
                // reusing a destroyed one.
                DB_MultiVPU2PageViewModelController = null;
            }
        }

        /// <summary>
        /// Needs DoShow to have run at least once, because that is the only place the shared
        /// controller is built.
        /// </summary>
        public override DBPageViewModel Create()
        {
            // Return the viewmodel for the DB_MultiVPU2ViewModelController
            return DB_MultiVPU2PageViewModelController.Create();
        }

        #endregion
    }
}
