/*
 * Container controller for the custom resolution page at display scope. It hands two resource
 * dictionaries to its base, then forwards show, hide, create and factory-reset calls to one page
 * controller kept in a static field. That page controller is built lazily on the first DoShow and
 * is then shared by every instance of this class. It stays until the static Cleanup destroys it
 * and clears the field. DoHide cancels on the page controller before hiding it.
 */
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    public class DB_DFPCustomResViewModelController : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// Pack URIs of the page and selector resource dictionaries; the constructor passes both to
        /// the base class in this order.
        /// </summary>
        private static readonly string DB_CustomRes_Page_Dictionary = "pack://application:,,,/CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;component/Dictionaries/DB_CustomResPageDictionary.xaml";
        private static readonly string DB_CustomRes_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// Read only when the shared page controller is first created, so the flag of the instance
        /// whose DoShow runs first applies to every later instance as well.
        /// </summary>
        private bool IsNullDriver_;

        public DB_DFPCustomResViewModelController(string name, bool isNullDriver) : base(null, new System.Collections.Generic.List<string> { DB_CustomRes_Page_Dictionary, DB_CustomRes_Selector_Dictionary }, name, null, PageScopeLevel.Display)
        {
            IsNullDriver_ = isNullDriver;
        }

        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The two page arguments are passed to the base in their original order: pageToShow
            // comes first and pageToHide second.
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }

        static DB_CustomResPageViewModelController DB_DFPCustomResPageViewModelController = null;

        /// <summary>
        /// Show DB_CustomRes_PageViewModelController
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Created once and then reused; the instance name and the aspect taken from this first
            // page stay with the page controller for later shows.
            if (DB_DFPCustomResPageViewModelController == null)
            {
                DB_DFPCustomResPageViewModelController = new DB_CustomResPageViewModelController(InstanceName, pageToShow.IDBAspect, IsNullDriver_);
            }
            
            DB_DFPCustomResPageViewModelController.Show(pageToShow);
        }

        /// <summary>
        /// Hide DB_CustomRes_PageViewModelController
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (DB_DFPCustomResPageViewModelController != null)
            {
                // Cancel is called before Hide, and both only when a page controller exists;
                // hiding before any show does nothing past the null check.
                DB_DFPCustomResPageViewModelController.Cancel();

                DB_DFPCustomResPageViewModelController.Hide(pageToHide);
            }
        }

        protected override void DoDestroy()
        {
        }

        /// <summary>
        /// Clean up
        /// </summary>
        internal static void Cleanup()
        {
            if (DB_DFPCustomResPageViewModelController != null)
            {
                DB_DFPCustomResPageViewModelController.Destroy();

                // Clearing the field lets the next DoShow build a fresh page controller.
                DB_DFPCustomResPageViewModelController = null;
            }
        }

        /// <summary>
        /// Indicates whether this instance is allowed to show the page if Dirty flag is set
        /// </summary>
        public override bool AllowShowWhenDirty
        {
            get
            {
                // Always false, so the base is told this page may not be shown while the dirty
                // flag is set.
                return false;
            }
        }

        public override DBPageViewModel Create()
        {
            // Relies on DoShow having created the shared page controller; the field is null before
            // that and after Cleanup.
            return DB_DFPCustomResPageViewModelController.Create();
        }

        /// <summary>
        /// Restore factory settings of the page
        /// </summary>
        public void RestoreFactorySettings()
        {
            // Does nothing if no page controller has been created yet.
            if (DB_DFPCustomResPageViewModelController != null)
            {
                DB_DFPCustomResPageViewModelController.RestoreFactorySettings();
            }
        }
    }
}
