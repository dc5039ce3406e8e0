/*
 * Connects a dashboard graphics controller to a WinForms page host view model. The constructor
 * creates the view model with a selector dictionary and keeps a typed reference to it. DoShow
 * lazily creates one form, held in a static field and shared by every instance, attaches it to the
 * view model and forwards the page. DoHide only forwards the page. Destroy_Client releases this
 * instance's view model, and Cleanup_Client disposes the shared form.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Dashboard
{
    sealed internal class DB_DisplaysColour2Control : DB_GraphicsAspectVMController
    {
        #region Constructors
        internal DB_DisplaysColour2Control(string name) : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
                                                                new List<string> { DB_Controller_Selector_Dictionary }, name)
        {
            // The as cast yields null when ViewModel is not a DBPageWinformHostViewModel, and the
            // null checks in the other methods allow for that.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }

        #endregion //Constructors

        #region Methods

        internal void Destroy_Client()
        {
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                // Clearing the field makes repeated calls harmless, and afterwards DoShow and
                // DoHide stop forwarding pages.
                DBPageWinformHostViewModel_ = null;
            }
        }

        internal static void Cleanup_Client()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                // After cleanup, the next DoShow builds a new form.
                mainForm = null;
            }
        }
        #endregion Methods

        #region private virtual methods

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");

            if (mainForm == null)
                mainForm = new DB_DisplaysColour2Form(DBPageWinformHostViewModel_);

            if (DBPageWinformHostViewModel_ != null)
            {
                // The form is attached again on every show because the static form may have been
                // created by another instance.
                DBPageWinformHostViewModel_.IDBPageForm = mainForm as IDBPageForm;
                DBPageWinformHostViewModel_.Show(pageToShow);
            }
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }
        #endregion private virtual methods

        #region Data Members

        /// <summary>
        /// This WPF pack URI is passed to the base class as its only selector dictionary.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;
        static private DB_DisplaysColour2Form mainForm = null;

        #endregion //Data Members
    }
}
