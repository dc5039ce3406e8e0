/*
 * Shows the advanced adjustments dashboard page through a WinForms-host view model. All instances
 * of this controller share one NoPreviewForm. DoShow creates that form on first use, attaches it
 * to the view model and shows the page, and DoHide passes the hide through. Destroy_Client
 * releases the per-instance references, while the static Cleanup_Client disposes the shared form.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;



namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    internal class DB_AdjustmentsAdvController : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// Pack URI of the resource dictionary, passed to the base controller as its only entry.
        /// </summary>
        private static readonly string DB_AdjustmentsAdvController_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        private IDBAspect iDBAspect;

       
       
        /// <summary>
        /// Static, so the same form serves every instance until Cleanup_Client disposes it.
        /// </summary>
        private static NoPreviewForm adFormAdv;
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;
        /// <summary>
        /// Constructor
        /// </summary>
        internal DB_AdjustmentsAdvController(string name, IDBAspect iDBAspect) :
            base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
            new List<string>() { DB_AdjustmentsAdvController_Selector_Dictionary }, name, null, PageScopeLevel.Adapter)
        {
            this.iDBAspect = iDBAspect;
            // Typed reference to the view model built in the base call, recovered from ViewModel
            // with an as-cast.
            DBPageWinformHostViewModel_ = this.ViewModel as DBPageWinformHostViewModel;
        }
        /// <summary>
        /// After disposal the field is nulled, so the next DoShow builds a fresh form and a second
        /// call does nothing.
        /// </summary>
        internal static void Cleanup_Client()
        {
            if (adFormAdv != null)
            {
                adFormAdv.Dispose();
                adFormAdv = null;
            }
        }
        public void Destroy_Client() 
        {
            iDBAspect = null;
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // The form is built with the aspect and view model of whichever instance shows first,
            // and later instances reuse it.
            if (adFormAdv == null)
            {
                adFormAdv = new NoPreviewForm(iDBAspect, DBPageWinformHostViewModel_);
            }

            DBPageWinformHostViewModel_.IDBPageForm = adFormAdv;
            DBPageWinformHostViewModel_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // The view model may already have been released by Destroy_Client.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }
    }
}
