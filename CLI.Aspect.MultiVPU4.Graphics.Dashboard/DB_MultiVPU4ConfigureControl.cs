/*
 * Hosts a lazily created WinForms configuration form inside a per-instance
 * DBPageWinformHostViewModel so the dashboard can show and hide this page. The form sits in a
 * static field shared by every instance, while each instance builds its own view model in the
 * constructor. Each DoShow overload validates its pages, creates the form on first use, assigns it
 * to the view model and then asks the view model to show. Destroy_Client ends one instance's view
 * model, while the static Cleanup_Client releases the shared form.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard
{
    internal sealed class DB_MultiVPU4ConfigureControl : DB_GraphicsAspectVMController
    {
        #region Public Constructors

        /// <summary>
        /// The base receives a fresh view model and the selector dictionary; the as-cast keeps a
        /// typed reference and yields null if the base exposes another type.
        /// </summary>
        public DB_MultiVPU4ConfigureControl(string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
                         new List<string>() { DB_Controller_Selector_Dictionary }, name)
        {
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }

        /// <summary>
        /// Nulls the field after destroying, so repeated calls do nothing.
        /// </summary>
        public void Destroy_Client()
        {
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        }

        #endregion Public Constructors

        #region Internal Methods

        /// <summary>
        /// Cleanup runs before Dispose while the form is still alive; clearing the field lets the
        /// next DoShow build a new form.
        /// </summary>
        internal static void Cleanup_Client()
        {
            if (_ConfigureForm != null)
            {
                _ConfigureForm.Cleanup();
                _ConfigureForm.Dispose();
                _ConfigureForm = null;
            }
        }

        #endregion Internal Methods

        #region Protected Methods

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Built once, then reused by every instance of this controller.
            if (_ConfigureForm == null)
            {
                _ConfigureForm = new GUIConfigure_MultiVPU();
            }

            // Assigned before each Show call, so the view model holds the form when it displays
            // the page.
            DBPageWinformHostViewModel_.IDBPageForm = (IDBPageForm)_ConfigureForm;
            DBPageWinformHostViewModel_.Show(pageToShow);
        }

        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (_ConfigureForm == null)
            {
                _ConfigureForm = new GUIConfigure_MultiVPU();
            }

            DBPageWinformHostViewModel_.IDBPageForm = (IDBPageForm)_ConfigureForm;
            DBPageWinformHostViewModel_.Show(pageToShow, pageToHide);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Skips hiding once Destroy_Client has cleared the view model.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }

        #endregion Protected Methods

        #region Private Fields

        /// <summary>
        /// WPF pack URI to a resource dictionary in another assembly, given to the base as the only
        /// list entry.
        /// </summary>
        private const string DB_Controller_Selector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// Static: one form for all instances, released only by Cleanup_Client.
        /// </summary>
        private static GUIConfigure_MultiVPU _ConfigureForm;
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        #endregion Private Fields
    }
}
