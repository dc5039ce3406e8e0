/*
 * Shows the deinterlacing dashboard page by placing a NoPreviewForm into a
 * DBPageWinformHostViewModel. All instances of this controller share that form through a static
 * field. It is created lazily in DoShow and handed to the view model before each show.
 * Destroy_Client tears down this instance's view model and aspect reference, and the static
 * Cleanup_Client disposes the shared form.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public class DB_DeinterlacingController : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// Selector dictionary URI, given to the base controller as a one-item list.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;
        /// <summary>
        /// Shared by all instances; it is created on the first DoShow and released only by
        /// Cleanup_Client.
        /// </summary>
        private static NoPreviewForm diForm;
        private IDBAspect iDBAspect;

        /// <summary>
        /// Constructor
        /// </summary>
        internal DB_DeinterlacingController(string name, IDBAspect iDBAspect) :
            base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
            new List<string>() { DB_Controller_Selector_Dictionary }, name, null)
        {
            this.iDBAspect = iDBAspect;
            // Keeps the view model passed to the base constructor in its concrete type so Show,
            // Hide and Destroy can be called directly.
            DBPageWinformHostViewModel_ = this.ViewModel as DBPageWinformHostViewModel;
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Built once, from the aspect and view model of the instance whose DoShow runs first.
            if (diForm == null)
            {
                diForm = new NoPreviewForm(iDBAspect, DBPageWinformHostViewModel_);
            }

            // The form is reassigned on every show, before the page is displayed.
            DBPageWinformHostViewModel_.IDBPageForm = diForm;
            DBPageWinformHostViewModel_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // The check skips hiding once Destroy_Client has nulled the view model.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }

        public void Destroy_Client()
        {
            // The shared static form is left untouched here.
            iDBAspect = null;

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        }

        internal static void Cleanup_Client()
        {
            if (diForm != null)
            {
                diForm.Dispose();
            }

            // The field is nulled even when it was already null, so the next DoShow always starts
            // from a new form.
            diForm = null;
        }
    }
}
