/*
 * Drives the video picture settings page by managing one page controller held in a static field,
 * which every instance shares. DoShow asks the video aspect to load its driver app and creates the
 * page controller on first show, or otherwise rebinds its view model to this instance's aspect. It
 * then shows the page. SetAnchor and Create forward to that controller, so a DoShow must come
 * first. The one-argument DoHide destroys the controller after hiding, while the two-argument
 * DoHide only hides it so the next show can reuse it.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// Controls the transactions between the backend and the 
    /// video picture settings page.
    /// </summary>
    public class DB_VideoPictureSettingsVMController : DB_GraphicsAspectVMController
    {
        #region Fields
        private IDBAspect IDBAspect_;
        private IMMVideo IMMVideo_;

        // The page's view model comes from the page controller the first show creates (Create).
        internal DB_VideoPictureSettingsVMController(string name, IDBAspect iDBAspect)
            : base(null, new List<string> { DB_VS2_Page_Dictionary, DB_GraphicsSelector_Dictionary }, name, null)
        {
            IDBAspect_ = iDBAspect;
            // IMMVideo_ is null when the aspect does not implement IMMVideo, and the show and hide
            // paths then skip their driver app requests.
            IMMVideo_ = iDBAspect.SAspect.IAspect as IMMVideo;
        }
        #endregion Fields


        #region Protected Methods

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
            if (IMMVideo_ != null)
                IMMVideo_.RequestLoadMMDrvApp(true);

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (DB_VideoPictureSettingsPageVMController_ == null)
            {
                DB_VideoPictureSettingsPageVMController_ = new DB_VideoPictureSettingsPageVMController(this.InstanceName, IDBAspect_);
            }
            else if (DB_VideoPictureSettingsPageVMController_.DB_VideoPictureSettingsPageViewModel_ != null)
            {
                DB_VideoPictureSettingsPageVMController_.DB_VideoPictureSettingsPageViewModel_.DBAspect = IDBAspect_ as DB_MMVideo;
            }

            DB_VideoPictureSettingsPageVMController_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            // The two DoHide overloads both run the preview stop and the driver app release before
            // their null check on pageToHide.
            DB_MMVideo.KillPreview();

            if (IMMVideo_ != null)
                IMMVideo_.RequestLoadMMDrvApp(false);

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }
            if (DB_VideoPictureSettingsPageVMController_ != null)
            {
                DB_VideoPictureSettingsPageVMController_.Hide(pageToHide);
                DB_VideoPictureSettingsPageVMController_.Destroy();
                // Clearing the field makes the next DoShow build a fresh page controller.
                DB_VideoPictureSettingsPageVMController_ = null;
            }
        }

        protected override void DoHide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            DB_MMVideo.KillPreview();

            if (IMMVideo_ != null)
                IMMVideo_.RequestLoadMMDrvApp(false);

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }
            if (DB_VideoPictureSettingsPageVMController_ != null)
            {
                // The controller is kept, so a following DoShow takes the rebind branch instead of
                // creating a new one.
                DB_VideoPictureSettingsPageVMController_.Hide(pageToHide);
            }
        }

        #endregion Protected Methods

        #region Public Methods

        public override void SetAnchor(IDBTreePageAnchor anchor)
        {
            // Needs a prior DoShow; before that, or after the one-argument DoHide or Cleanup, the
            // field is null and this call throws.
            DB_VideoPictureSettingsPageVMController_.SetAnchor(anchor);
        }

        public override DBPageViewModel Create()
        {
            return DB_VideoPictureSettingsPageVMController_.Create();
        }

        protected override void DoDestroy()
        {
        }
        #endregion Public Methods

        static readonly string DB_VS2_Page_Dictionary = "pack://application:,,,/CLI.Aspect.MMVideo.Graphics.Dashboard;component/Dictionaries/DB_VideoSettingsDictionary.xaml";
        static readonly string DB_GraphicsSelector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// Static, so one page controller is shared by every instance of this class.
        /// </summary>
        static DB_VideoPictureSettingsPageVMController DB_VideoPictureSettingsPageVMController_ = null;

        /// <summary>
        /// Destroys the shared controller from outside the show and hide cycle; a second call does
        /// nothing because the field is cleared.
        /// </summary>
        internal static void Cleanup()
        {
            if (DB_VideoPictureSettingsPageVMController_ != null)
            {
                DB_VideoPictureSettingsPageVMController_.Destroy();
                DB_VideoPictureSettingsPageVMController_ = null;
            }
        }
    }
}
