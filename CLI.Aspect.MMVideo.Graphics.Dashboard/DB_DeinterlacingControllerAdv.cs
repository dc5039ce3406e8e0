/*
 * Shows the advanced deinterlacing dashboard page inside a WinForms-host view model. A single
 * static NoPreviewForm is shared across every instance of this controller. DoShow creates the form
 * the first time it is needed, assigns it to the view model and shows the requested page, and
 * DoHide forwards hides. Destroy_Client drops this instance's references, and Cleanup_Client
 * disposes the shared form.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    internal class DB_DeinterlacingControllerAdv : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// URI of the graphics selector dictionary, passed to the base constructor as the sole list
        /// entry.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
        private IDBAspect iDBAspect;

        /// <summary>
        /// Static: one form for all instances, living until Cleanup_Client runs.
        /// </summary>
        private static NoPreviewForm diFormAdv;
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;
        /// <summary>
        /// Constructor
        /// </summary>
        internal DB_DeinterlacingControllerAdv(string name, IDBAspect iDBAspect) :
            base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
            new List<string>() { DB_Controller_Selector_Dictionary }, name, null)
        {
            this.iDBAspect = iDBAspect;
            // The as-cast recovers the DBPageWinformHostViewModel created in the base call,
            // keeping its Show, Hide and Destroy members reachable.
            DBPageWinformHostViewModel_ = this.ViewModel as DBPageWinformHostViewModel;
        }
        /// <summary>
        /// The shared form is disposed and cleared so that a later DoShow recreates it; repeated
        /// calls are harmless.
        /// </summary>
        internal static void Cleanup_Client()
        {
            if (diFormAdv != null)
            {
                diFormAdv.Dispose();
                diFormAdv = null;
            }
        }
        /// <summary>
        /// The view model is destroyed and the aspect reference dropped, but the shared form
        /// survives for other instances.
        /// </summary>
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

            // The form takes the aspect and view model of the first instance to show it;
            // afterwards it is only reused.
            if (diFormAdv == null)
            {
                diFormAdv = new NoPreviewForm(iDBAspect, DBPageWinformHostViewModel_);
            }

            DBPageWinformHostViewModel_.IDBPageForm = diFormAdv;
            DBPageWinformHostViewModel_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // This check covers a view model already destroyed by Destroy_Client.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }
    }
}
