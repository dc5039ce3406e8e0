/*
 * Routes the dashboard's show, hide and create requests for the hardware info page to one page
 * view-model controller held in a static field, so every instance of this class shares it. DoShow
 * builds that controller lazily on its first call and passes the page on. DoHide passes the page
 * on only once the controller exists. Create uses the shared controller directly, so a DoShow must
 * have run first. Cleanup destroys the controller and clears the field, so the next DoShow builds
 * a new one.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation.Client.Subscribers;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Private;


namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
    ///*****************************************************************************
    /// <summary>
    /// Defines Presenter and Controller functions for Dashboard Graphic Adapter
    /// </summary>
    ///*****************************************************************************
    public class DB_HardwareInfoViewModelController : DB_GraphicsAspectVMController
    {
        #region Public Functions

        ///*****************************************************************************
        protected override void DoDestroy()
        {
        }
        ///*****************************************************************************
        internal static void Cleanup()
        {
            // A null check keeps repeated Cleanup calls, or a Cleanup before any Show, from doing
            // anything.
            if (myPageVMController != null)
            {
                // The controller is destroyed before the reference is dropped, and the null
                // assignment lets DoShow tell that it must build a fresh controller.
                myPageVMController.Destroy();
                myPageVMController = null;
            }
        }
        ///*****************************************************************************
        protected override void DoShow(IDBTreePage pageToShow)
        {
            // The argument is checked before the controller is built, so a null page never causes
            // that build.
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (myPageVMController == null)
            {
                // Because the field is static, the InstanceName passed here comes from whichever
                // instance shows a page first, and later instances reuse that same controller.
                myPageVMController = new DB_HardwareInfoPageViewModelController(InstanceName);
            }

            myPageVMController.Show(pageToShow);
        }
        ///*****************************************************************************
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // A hide that arrives before any show, or after Cleanup, is silently ignored rather
            // than building a controller just to hide a page.
            if (myPageVMController != null)
            {
                myPageVMController.Hide(pageToHide);
            }
        }
        ///*****************************************************************************
        public override DBPageViewModel Create()
        {
            // There is no null guard here, so calling this before the first DoShow or after
            // Cleanup dereferences a null field.
            return myPageVMController.Create();
        }
        #endregion
        ///*****************************************************************************
        #region Private Members
        private static readonly string DB_InfoCentre_Page_Dictionary = "pack://application:,,,/CLI.Aspect.InfoCentre.Graphics.Dashboard;component/Dictionaries/DB_InfoCentrePageDictionary.xaml";
        ///*****************************************************************************
        private static DB_HardwareInfoPageViewModelController myPageVMController        = null;
        #endregion
    }
}
