/*
 * Shows dashboard pages in a NoPreviewForm hosted by a DBPageWinformHostViewModel. Each controller
 * builds its own view model in the constructor and hands the base class a selector resource
 * dictionary, while the form is a single static instance created lazily on the first DoShow.
 * Destroy_Client tears down one instance's view model, and Cleanup_Client separately disposes the
 * shared form, after which the next DoShow builds a new one.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard {
    public class DB_StandardController : DB_GraphicsAspectVMController {

        /// <summary>
        /// Shared by every instance of this class, so it is built with the iDBAspect and view model
        /// of whichever instance shows first, and it survives Destroy_Client.
        /// </summary>
        private static NoPreviewForm stForm;

        private IDBAspect iDBAspect;

        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        internal DB_StandardController(string name, IDBAspect iDBAspect) : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string> { DB_Controller_Selector_Dictionary }, name, null) {
            this.iDBAspect = iDBAspect;
            DBPageWinformHostViewModel_ = base.ViewModel as DBPageWinformHostViewModel;
        }

        protected override void DoShow(IDBTreePage pageToShow) {
            if (pageToShow == null) {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (null == stForm) {
                stForm = new NoPreviewForm(iDBAspect, DBPageWinformHostViewModel_);
            }

            DBPageWinformHostViewModel_.IDBPageForm = stForm as IDBPageForm;
            DBPageWinformHostViewModel_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide) {
            if (pageToHide == null) {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Skips the hide once Destroy_Client has cleared the view model.
            if (null != DBPageWinformHostViewModel_) {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }

        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        public void Destroy_Client() {
            iDBAspect = null;

            if (null != DBPageWinformHostViewModel_) {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        }

        internal static void Cleanup_Client() {
            if (null != stForm) {
                // Only the static form is disposed here; each instance's view model is released
                // through Destroy_Client instead.
                stForm.Dispose();
                stForm = null;
            }
        }
    }
}
