/*
 * Routes showing and hiding of the CRT custom resolution page to one
 * DB_CustomResPageViewModelController held in a static field. That inner controller is created on
 * the first DoShow from this instance's name, aspect and null-driver flag. Later instances reuse
 * it, so their constructor arguments take effect only after Cleanup destroys it and clears the
 * field. Create and RestoreFactorySettings also act on the shared controller, so Create needs
 * DoShow to have run first.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    /// <summary>
    /// Controller class responsible for the CRT Custom Res panel view model.
    /// </summary>
    public class DB_CRTCustomResViewModelController : DB_GraphicsAspectVMController
    {
        #region Members

        /// <summary>
        /// WPF pack URI of a resource dictionary in another assembly; it and the selector
        /// dictionary below are handed to the base constructor as a two-item list.
        /// </summary>
        private static readonly string DB_CustomRes_Page_Dictionary =
            @"pack://application:,,,/CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;component/Dictionaries/DB_CustomResPageDictionary.xaml";

        private static readonly string DB_CustomRes_Selector_Dictionary =
            @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// Static, so every instance of this class shares one page controller; only DoShow sets it
        /// and only Cleanup clears it.
        /// </summary>
        private static DB_CustomResPageViewModelController DB_CRTCustomResPageViewModelController = null;


        /// <summary>
        /// Kept only to pass to the shared page controller when DoShow first creates it.
        /// </summary>
        private IDBAspect IDBAspect_;
        private bool IsNullDriver_;
        #endregion Members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DB_CRTCustomResViewModelController"/> class.
        /// </summary>
        /// <param name="name">The instance name.</param>
        public DB_CRTCustomResViewModelController(string name, IDBAspect iDBAspect, bool isNullDriver)
            : base(null, new List<string>() { DB_CustomRes_Page_Dictionary, DB_CustomRes_Selector_Dictionary }, name, null,
            PageScopeLevel.Display)
        {
            IDBAspect_ = iDBAspect;
            IsNullDriver_ = isNullDriver;
        }

        #endregion

        #region Implementation of DBTreeSelectorViewModelController

        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // Arguments are passed to the base in the same order (pageToShow, pageToHide) as
            // DoShowSelectorInvoker.
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }

        #endregion

        #region Overriding Members

        protected override void DoShow(IDBTreePage pageToShow)
        {
            // A null page is reported through the log helper, which throws, before the shared
            // controller is touched.
            if (pageToShow == null) LogMessages.ReportNullArgumentAndThrowException(@"pageToShow");
                // Lazy creation: whichever instance shows first supplies the name, aspect and
                // flag, and later instances reuse that controller as is.
                if (DB_CRTCustomResPageViewModelController == null)
            {
                DB_CRTCustomResPageViewModelController = new DB_CustomResPageViewModelController(this.InstanceName,  IDBAspect_, IsNullDriver_);
            }

            DB_CRTCustomResPageViewModelController.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
                LogMessages.ReportNullArgumentAndThrowException(@"pageToHide");

            // If nothing was ever shown there is no controller, and hiding does nothing beyond the
            // null check.
            if (DB_CRTCustomResPageViewModelController != null)
            {
                // Cancel is called before Hide on each hide of the page.
                DB_CRTCustomResPageViewModelController.Cancel();
                DB_CRTCustomResPageViewModelController.Hide(pageToHide);
            }
        }

        protected override void DoDestroy()
        {

        }

        /// <summary>
        /// Clean up the code just after root element closing
        /// it is important to make CRT UI re-usable
        /// </summary>
        internal static void Cleanup()
        {
            // Destroying and nulling the shared controller makes the next DoShow build a new one
            // from the current instance's values.
            if (DB_CRTCustomResPageViewModelController != null)
            {
                DB_CRTCustomResPageViewModelController.Destroy();
                DB_CRTCustomResPageViewModelController = null;
            }
        }


        #endregion Overriding Members

        #region Implimenting Tree Page Level Members

        public override bool AllowShowWhenDirty
        {
            get { return false; }
        }
        #endregion

        #region IPageViewModelBuilder<DBPageViewModel> Members

        public override DBPageViewModel Create()
        {
            // No null check here, unlike RestoreFactorySettings, so this relies on the shared
            // controller already existing.
            return DB_CRTCustomResPageViewModelController.Create();
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Restores the factory settings of the custom resolution page.
        /// </summary>
        public void RestoreFactorySettings()
        {
            // Does nothing when no page controller exists yet or after Cleanup.
            if (DB_CRTCustomResPageViewModelController != null)
            {
                DB_CRTCustomResPageViewModelController.RestoreFactorySettings();
            }
        }
        #endregion
    }
}
