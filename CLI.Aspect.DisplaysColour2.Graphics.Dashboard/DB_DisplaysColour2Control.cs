/*
 * Controller behind the colour page. It owns a Winforms-host view model and shows or hides pages
 * in it through DoShow and DoHide. The form shown is one static instance shared by all
 * controllers, created on first show and reused until Cleanup_Client disposes it. Destroy_Client
 * releases only the per-instance view model.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Dashboard
{
    internal sealed class DB_DisplaysColour2Control : DB_GraphicsAspectVMController
    {

        private static DB_DisplaysColour2Form mainForm;
         private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        private static readonly string DB_Controller_Selector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        internal DB_DisplaysColour2Control(string name) : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string> {DB_Controller_Selector_Dictionary}, 
                                                                            name, null)
        {
            // The base receives a new view model and the graphics selector dictionary. This field
            // holds the base's ViewModel cast back, and stays null if it isn't a
            // DBPageWinformHostViewModel, which makes show and hide do nothing.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }

        internal void Destroy_Client()
        {
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                // After this, DoShow and DoHide skip the view model.
                DBPageWinformHostViewModel_ = null;
            }
         }

        internal static void Cleanup_Client()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (mainForm == null)
            {
                // The form is built with the view model of whichever controller shows first; later
                // controllers reuse it.
                mainForm = new DB_DisplaysColour2Form(DBPageWinformHostViewModel_);
            } //end if

            if (DBPageWinformHostViewModel_ != null)
            {
                // The shared form is assigned on every show, so each controller's view model
                // points at it before showing the page.
                DBPageWinformHostViewModel_.IDBPageForm  = mainForm;
                DBPageWinformHostViewModel_.Show(pageToShow);
            }
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }
    }
}
