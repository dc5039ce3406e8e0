/*
 * Gives a dashboard aspect its show, hide and create behaviour by handing each one to a single
 * custom-resolution page controller held in a static field, so every instance of this class uses
 * the same one. DoShow creates that controller on first use, and later calls from any instance
 * reuse it. DoHide calls Cancel and then Hide on it. Create and RestoreFactorySettings pass
 * straight through. Cleanup destroys the controller and clears the field, so the next DoShow
 * builds a fresh one.
 */
using System;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    public class DB_LCDCustomResViewModelController : VELVIVEX.CLI.Caste.Graphics.Dashboard.DB_GraphicsAspectVMController
    {
        private static readonly string DB_CustomRes_Page_Dictionary = "pack://application:,,,/CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;component/Dictionaries/DB_CustomResPageDictionary.xaml";
        private static readonly string DB_CustomRes_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
        /// <summary>
        /// Because this is static, the name, aspect and null-driver flag it was built with come
        /// from whichever instance showed first, and they stay in place until Cleanup runs.
        /// </summary>
        private static DB_CustomResPageViewModelController DB_CustomResPageViewModelController = null;

        private VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect IDBAspect_;
        private Boolean IsNullDriver_;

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
            if (pageToShow == null) VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("pageToShow");

            // This is created lazily from this instance's InstanceName, IDBAspect_ and
            // IsNullDriver_.
            if (DB_CustomResPageViewModelController == null)
            {
                DB_CustomResPageViewModelController = new DB_CustomResPageViewModelController(this.InstanceName, IDBAspect_, IsNullDriver_);
            }

            DB_CustomResPageViewModelController.Show(pageToShow);      
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null) VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("pageToHide");

            // If nothing has been shown yet there is no controller, so hiding does nothing.
            // Otherwise Cancel always runs before Hide.
            if (DB_CustomResPageViewModelController != null)
            {
                DB_CustomResPageViewModelController.Cancel();
                DB_CustomResPageViewModelController.Hide(pageToHide);
            }      
        }

        /// <summary>
        /// The base class is told that this page is not to be shown while dirty.
        /// </summary>
        public override Boolean AllowShowWhenDirty { get { return false; } }

        protected override void DoDestroy()
        {
           
        }

        /// <summary>
        /// Calling this again after the field is cleared does nothing.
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
        /// The shared controller is dereferenced without a check, so DoShow must have created it
        /// before this is called.
        /// </summary>
        public override VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBPageViewModel Create()
        {
            return DB_CustomResPageViewModelController.Create();
        }

        /// <summary>
        /// Restore factory settings for the custom resolution form.
        /// </summary>
        public void RestoreFactorySettings()
        {
            // If no page has been shown since the last Cleanup, this does nothing.
            if (DB_CustomResPageViewModelController != null)
            {
                DB_CustomResPageViewModelController.RestoreFactorySettings();
            }
        }
    }
}
