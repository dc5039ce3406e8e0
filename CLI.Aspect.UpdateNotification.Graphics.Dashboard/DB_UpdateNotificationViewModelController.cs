/*
 * Connects the update notification tree page to a single page controller kept in a static field,
 * so all instances share it. DoShow creates that controller on first use with this instance's name
 * and forwards show calls to it, while DoHide forwards only if it already exists. Create returns
 * the page view model through it and so needs a prior DoShow. Cleanup, called from
 * DB_UpdateNotification.Cleanup_Client, destroys the controller and clears the field, so the next
 * DoShow builds a new one.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Dashboard
{
    public class DB_UpdateNotificationViewModelController : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// Pack URI of the page's resource dictionary inside this assembly; the selector dictionary
        /// below comes from the graphics caste assembly instead.
        /// </summary>
        private static readonly string DB_UpdateNotification_Page_Dictionary =
           "pack://application:,,,/CLI.Aspect.UpdateNotification.Graphics.Dashboard;component/Dictionaries/DB_UpdateNotificationPageDictionary.xaml";

        private static readonly string DB_UpdateNotification_Selector_Dictionary =
            "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        private static DB_UpdateNotificationPageViewModelController DB_UpdateNotificationPageViewModelController = null;

        internal DB_UpdateNotificationViewModelController(string name)
            : base(name)
        {
        }

        #region Overrides Assumptions

        /// <summary>
        /// Left empty because the shared page controller outlives each instance and is released
        /// only by Cleanup.
        /// </summary>
        protected override void DoDestroy()
        {

        }

        internal static void Cleanup()
        {
            if (DB_UpdateNotificationPageViewModelController != null)
            {
                DB_UpdateNotificationPageViewModelController.Destroy();
                DB_UpdateNotificationPageViewModelController = null;
            }
        }

        #region OnShowSelector
        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }
        #endregion

        #region OnHideSelector
        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The arguments go to the base in the same order as they arrive.
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }
        #endregion

        #region Page Specific
        protected override void DoShow(IDBTreePage pageToShow)
        {
            // The null check runs before the controller is created, so a null page never causes
            // creation.
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (DB_UpdateNotificationPageViewModelController == null)
            {
                DB_UpdateNotificationPageViewModelController = new DB_UpdateNotificationPageViewModelController(InstanceName);
            }

            DB_UpdateNotificationPageViewModelController.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (DB_UpdateNotificationPageViewModelController != null)
            {
                DB_UpdateNotificationPageViewModelController.Hide(pageToHide);
            }
        }


        public override DBPageViewModel Create()
        {
            // The static controller is used without a check, so calling Create before any DoShow,
            // or after Cleanup, throws NullReferenceException.
            return DB_UpdateNotificationPageViewModelController.Create();
        }

        #endregion
        #endregion

    }
}
