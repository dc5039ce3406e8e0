/*
 * Displays the overlay dashboard page by hosting a NoPreviewForm in a DBPageWinformHostViewModel.
 * One form, held in a static field, serves every instance and is created on the first DoShow. Each
 * show reattaches the form to the view model, and hides go straight to the view model.
 * Destroy_Client releases this instance's view model and aspect, while Cleanup_Client disposes the
 * shared form.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public class DB_OverlayController : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// Pack URI of the selector dictionary, supplied to the base controller as a one-element
        /// list.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
        /// <summary>
        /// Shared across instances; it lives from the first DoShow until Cleanup_Client.
        /// </summary>
        private static NoPreviewForm ovForm;
        private IDBAspect iDBAspect;
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;
        /// <summary>
        /// Constructor
        /// </summary>
        internal DB_OverlayController(string name, IDBAspect iDBAspect) :
            base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
            new List<string>() { DB_Controller_Selector_Dictionary }, name, null)
        {
            this.iDBAspect = iDBAspect;
            // The view model given to the base constructor, kept in its concrete type through an
            // as-cast.
            DBPageWinformHostViewModel_ = this.ViewModel as DBPageWinformHostViewModel;
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Created once, from whichever instance shows first; every later show reuses it.
            if (ovForm == null)
            {
                ovForm = new NoPreviewForm(iDBAspect, DBPageWinformHostViewModel_);
            }

            DBPageWinformHostViewModel_.IDBPageForm = ovForm;
            DBPageWinformHostViewModel_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // This guard skips hiding after Destroy_Client has released the view model.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }

        internal void Destroy_Client()
        {
            iDBAspect = null;
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        }

        internal static void Cleanup_Client()
        {
            if (ovForm != null)
            {
                ovForm.Dispose();
            }

            // The field is cleared whether or not a form existed, so the next DoShow builds a new
            // one.
            ovForm = null;
        }
    }
}
