/*
 * Hosts theater-mode dashboard pages in a lazily created static NoPreviewForm through the
 * controller's own DBPageWinformHostViewModel, and also drives the IMMVideo aspect. Each DoShow
 * calls RequestLoadMMDrvApp(true) before showing the page, and each DoHide calls
 * RequestLoadMMDrvApp(false) before hiding it, but only when the aspect implements IMMVideo.
 * Destroy_Client drops the instance's references and view model, and Cleanup_Client disposes the
 * shared form.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard {
    public class DB_TheaterModeController : DB_GraphicsAspectVMController {

        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        /// <summary>
        /// Static, so one form serves every instance of this class and is kept until Cleanup_Client
        /// runs, not Destroy_Client.
        /// </summary>
        private static NoPreviewForm otmForm;

        private IDBAspect iDBAspect;
        /// <summary>
        /// Null when iDBAspect.SAspect.IAspect is not an IMMVideo, and DoShow and DoHide then skip
        /// the load requests.
        /// </summary>
        private IMMVideo iMMVideo;


        internal DB_TheaterModeController(string name, IDBAspect iDBAspect) : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string> { DB_Controller_Selector_Dictionary }, name, null) {
            this.iDBAspect = iDBAspect;
            iMMVideo = iDBAspect.SAspect.IAspect as IMMVideo;
            DBPageWinformHostViewModel_ = base.ViewModel as DBPageWinformHostViewModel;
        }

        protected override void DoShow(IDBTreePage pageToShow) {
            if (pageToShow == null) {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }    

            if (null != iMMVideo) {
                iMMVideo.RequestLoadMMDrvApp(true);
            }
            
            if (null == otmForm) {
                otmForm = new NoPreviewForm(iDBAspect, DBPageWinformHostViewModel_);
            }

            DBPageWinformHostViewModel_.IDBPageForm = otmForm as IDBPageForm;
            DBPageWinformHostViewModel_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide) {
            // The unload request comes before the null check on pageToHide, so it is issued even
            // when the page is null.
            if (null != iMMVideo) {
                iMMVideo.RequestLoadMMDrvApp(false);
            }

            if (pageToHide == null) {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (null != DBPageWinformHostViewModel_) {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }

        internal void Destroy_Client() {
            iDBAspect = null;
            iMMVideo = null;

            if (null != DBPageWinformHostViewModel_) {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        }

        internal static void Cleanup_Client() {
            if (null != otmForm) {
                otmForm.Dispose();
            }

            // Cleared even when it was already null, so the next DoShow always creates a fresh
            // form.
            otmForm = null;
        }

        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
    }
}
