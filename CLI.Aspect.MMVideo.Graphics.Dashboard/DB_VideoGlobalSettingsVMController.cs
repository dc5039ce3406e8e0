/*
 * Aspect-level controller for the global video settings page. It registers the page's two resource
 * dictionaries and asks the MMVideo aspect to load or release its driver app on show and hide.
 * Showing, hiding, anchors and view-model creation are all delegated to one page controller held
 * in a static field. That page controller is built on the first DoShow and lives until Cleanup
 * destroys it.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public class DB_VideoGlobalSettingsVMController : DB_GraphicsAspectVMController
    {
        private static readonly string DB_VS2_Page_Dictionary = "pack://application:,,,/CLI.Aspect.MMVideo.Graphics.Dashboard;component/Dictionaries/DB_VideoSettingsDictionary.xaml";
        private static readonly string DB_GraphicsSelector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// Shared by all instances and created with the name and aspect of whichever instance shows
        /// first. SetAnchor and Create dereference it, so they rely on an earlier DoShow.
        /// </summary>
        private static DB_VideoGlobalSettingsPageVMController DB_VideoGlobalSettingsPageVMController_ = null;

        private IDBAspect IDBAspect_;
        private IMMVideo IMMVideo_;

        // The page's view model comes from the page controller the first show creates (Create).
        internal DB_VideoGlobalSettingsVMController(string name, IDBAspect iDBAspect)
            : base(null, new List<string> { DB_VS2_Page_Dictionary, DB_GraphicsSelector_Dictionary }, name, null)
        {
            IDBAspect_ = iDBAspect;
            // Null when the aspect's interface is not IMMVideo; show and hide then skip the
            // driver-app request.
            IMMVideo_ = iDBAspect.SAspect.IAspect as IMMVideo;
        }

        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The arguments are passed to the base in the same order as in the show invoker.
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }

        #region DoShow/Hide

        /// <summary>
        /// The driver-app request is made before the null check, so it is sent even when the page
        /// is null.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (IMMVideo_ != null)
            {
                IMMVideo_.RequestLoadMMDrvApp(true);
            }

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (DB_VideoGlobalSettingsPageVMController_ == null)
            {
                DB_VideoGlobalSettingsPageVMController_ = new DB_VideoGlobalSettingsPageVMController(InstanceName, IDBAspect_);
            }

            DB_VideoGlobalSettingsPageVMController_.Show(pageToShow);
        }

        /// <summary>
        /// Hide is forwarded only when the shared page controller exists.
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (IMMVideo_ != null)
            {
                IMMVideo_.RequestLoadMMDrvApp(false);
            }

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (DB_VideoGlobalSettingsPageVMController_ != null)
            {
                DB_VideoGlobalSettingsPageVMController_.Hide(pageToHide);
            }
        }
        #endregion

        public override void SetAnchor(IDBTreePageAnchor anchor)
        {
            DB_VideoGlobalSettingsPageVMController_.SetAnchor(anchor);
        }

        public override DBPageViewModel Create()
        {
            return DB_VideoGlobalSettingsPageVMController_.Create();
        }

        /// <summary>
        /// Left empty because the shared page controller is destroyed only by Cleanup, not per
        /// instance.
        /// </summary>
        protected override void DoDestroy()
        {
        }

        #region Support Cleanup

        internal static void Cleanup()
        {
            if (DB_VideoGlobalSettingsPageVMController_ != null)
            {
                DB_VideoGlobalSettingsPageVMController_.Destroy();
                DB_VideoGlobalSettingsPageVMController_ = null;
            }
        }

        #endregion
    }
}
