/*
 * Hosts a WinForms GUI_MultiDesk form as a dashboard page by routing it through a
 * DBPageWinformHostViewModel, which is handed to the base controller together with the graphics
 * selector dictionary resource. Both show overloads build the form lazily the first time, attach
 * it to the view model, and then forward the tree pages to the view model. Hide requests go
 * straight to the view model. Destroy_Client releases the view model and disposes the form,
 * clearing both fields.
 */
namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Dashboard
{
    ///////////////////////////////////////////////////////////////////////////////////////////////////

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.LOG.Foundation;

    ///////////////////////////////////////////////////////////////////////////////////////////////////
    
    internal class DB_MultiDeskControl : DBAspectViewModelController
    {
        /////////////////////////////////////////////////////////////////////////

        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
        
        /////////////////////////////////////////////////////////////////////////

        private GUI_MultiDesk MainForm;

        /////////////////////////////////////////////////////////////////////////

        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        /////////////////////////////////////////////////////////////////////////
        
        public DB_MultiDeskControl(String name) : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string>() { DB_Controller_Selector_Dictionary }, name, null)
        {
            // Keeps a typed reference to the view model created in the base call, so the show and
            // hide methods can reach its page-form members without casting each time; the field
            // stays null if ViewModel is of another type.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }

        /////////////////////////////////////////////////////////////////////////

        internal void Initialize_Client(StringHolder stringHolder, Panel drawArea)
        {

        }

        /////////////////////////////////////////////////////////////////////////

        public void Destroy_Client()
        {
            // The null checks and the clearing of each field afterwards make a second
            // Destroy_Client call do nothing.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }

            if (MainForm != null)
            {
                MainForm.Dispose();
                // Clearing the field means a later show would build a new form instead of reusing
                // the disposed one.
                MainForm = null;
            }
        }
        
        /////////////////////////////////////////////////////////////////////////

        internal static void Cleanup_Client()
        {

        }

        /////////////////////////////////////////////////////////////////////////

        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (this.MainForm == null)
            {
                // The form is built once and reused for every later show until Destroy_Client
                // disposes it.
                this.MainForm = new GUI_MultiDesk(this.DBPageWinformHostViewModel_);
            }

            // The form is assigned before Show so the view model already holds it when the page is
            // displayed.
            this.DBPageWinformHostViewModel_.IDBPageForm = this.MainForm;
            this.DBPageWinformHostViewModel_.Show(nodeToShow);
        }

        /////////////////////////////////////////////////////////////////////////

        protected override void DoShow(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            // Uses the same lazy creation as the single-page overload, so whichever overload runs
            // first builds the one shared form.
            if (MainForm == null)
            {
                MainForm = new GUI_MultiDesk(DBPageWinformHostViewModel_);
            }

            DBPageWinformHostViewModel_.IDBPageForm = MainForm;
            // Both pages are forwarded in a single call, so the view model does the swap itself.
            DBPageWinformHostViewModel_.Show(nodeToShow, nodeToHide);
        }

        /////////////////////////////////////////////////////////////////////////

        protected override void DoHide(IDBTreePage nodeToHide)
        {
            // The field is null after Destroy_Client, so a late hide does nothing instead of
            // failing.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        /////////////////////////////////////////////////////////////////////////
    }
}
