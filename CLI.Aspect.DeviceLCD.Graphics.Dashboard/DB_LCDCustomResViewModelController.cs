/*
 * Shows the LCD custom-resolution page in the graphics dashboard by handing each request to one
 * page view-model controller kept in a static field. The constructor registers two resource
 * dictionaries and stores the aspect and null-driver flag. The first DoShow builds the page
 * controller from these values, and later show and hide calls reuse it. Since the field is static,
 * all instances share it until Cleanup destroys it.
 */
namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    using CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
    using CLI.Caste.Graphics.Dashboard;
    using CLI.Caste.Graphics.Dashboard.Shared;
    using CLI.Component.Dashboard.Shared;
    using CLI.Component.Dashboard.Shared.Private;

    using LOG.Foundation;

    using System.Collections.Generic;

    public class DB_LCDCustomResViewModelController : DB_GraphicsAspectVMController
    {
        private static readonly string DB_CustomRes_Page_Dictionary = "pack://application:,,,/CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;component/Dictionaries/DB_CustomResPageDictionary.xaml";
        private static readonly string DB_CustomRes_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// Shared by every instance and built lazily in DoShow from the name, aspect and flag of
        /// whichever instance shows first; only Cleanup resets it.
        /// </summary>
        private static DB_CustomResPageViewModelController DB_LCDCustomResPageViewModelController = null;

        /// <summary>
        /// The aspect and flag below are kept only to be passed to the page controller when DoShow
        /// first creates it.
        /// </summary>
        private IDBAspect IDBAspect_;
        private bool IsNullDriver_;

        public DB_LCDCustomResViewModelController(string name, IDBAspect iDBAspect, bool isNullDriver)
            : base(null, new List<string> { DB_CustomRes_Page_Dictionary, DB_CustomRes_Selector_Dictionary }, name, null, PageScopeLevel.Display)
        {
            IDBAspect_ = iDBAspect;
            IsNullDriver_ = isNullDriver;
        }

        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoHideSelectorInvoker(pageToHide, pageToShow);
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            // A null page is rejected before the shared controller is created or used.
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (DB_LCDCustomResPageViewModelController == null)
            {
                DB_LCDCustomResPageViewModelController = new DB_CustomResPageViewModelController(
                    this.InstanceName,
                    IDBAspect_,
                    IsNullDriver_);
            }

            DB_LCDCustomResPageViewModelController.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Hiding before any show does nothing, because no controller exists yet.
            if (DB_LCDCustomResPageViewModelController != null)
            {
                // Cancel is always called before Hide on the shared controller.
                DB_LCDCustomResPageViewModelController.Cancel();
                DB_LCDCustomResPageViewModelController.Hide(pageToHide);
            }
        }

        protected override void DoDestroy()
        {
        }

        internal static void Cleanup()
        {
            if (DB_LCDCustomResPageViewModelController != null)
            {
                DB_LCDCustomResPageViewModelController.Destroy();
                // Clearing the field makes the next DoShow build a new controller rather than
                // reuse the destroyed one.
                DB_LCDCustomResPageViewModelController = null;
            }
        }

        public override bool AllowShowWhenDirty
        {
            get
            {
                return false;
            }
        }

        public override DBPageViewModel Create()
        {
            return DB_LCDCustomResPageViewModelController.Create();
        }

        public void RestoreFactorySettings()
        {
            // Before the first show there is no controller, so the call is skipped.
            if (DB_LCDCustomResPageViewModelController != null)
            {
                DB_LCDCustomResPageViewModelController.RestoreFactorySettings();
            }
        }
    }
}
