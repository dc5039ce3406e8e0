/*
 * Shows dashboard pages through one static GUI_Std control that every instance of this controller
 * shares, hosted inside a DBPageWinformHostViewModel. The first DoShow creates the control and
 * passes it to the view model before each page is shown, and DoHide only forwards to the view
 * model. Destroy_Client releases this instance's view model. Cleanup_Client disposes the shared
 * control, and the next DoShow then builds a new one.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using System.Collections.Generic;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
{
    sealed class DB_TutorialInfoCentreStdControl : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// Pack URI of the resource dictionary that is passed to the base controller as the only
        /// entry of its dictionary list.
        /// </summary>
        static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";       
        /// <summary>
        /// Static, so every controller instance hands the same control to its own view model.
        /// </summary>
        private static GUI_Std mainForm;
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        internal DB_TutorialInfoCentreStdControl(string name)
            :base (
            new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), 
            new List<string>() { DB_Controller_Selector_Dictionary}, 
            name, 
            null, 
            PageScopeLevel.CLIENT_SIDE
            )
        {     
            // Keeps a typed reference to the view model given to the base constructor, so the show
            // and hide calls below need no cast.
            DBPageWinformHostViewModel_ = base.ViewModel as DBPageWinformHostViewModel;
        }

        public void Destroy_Client()
        {
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                // Cleared so that a repeated Destroy_Client does nothing and DoHide skips the hide
                // call.
                DBPageWinformHostViewModel_ = null;
            }
        }

        internal static void Cleanup_Client()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                // Cleared so that the next DoShow builds a fresh control instead of reusing a
                // disposed one.
                mainForm = null;
            }
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }

            if (mainForm == null)
            {
                // Created lazily on the first show, not at construction.
                mainForm = new GUI_Std();
            }

            DBPageWinformHostViewModel_.IDBPageForm = mainForm;
            DBPageWinformHostViewModel_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }
    }

}
