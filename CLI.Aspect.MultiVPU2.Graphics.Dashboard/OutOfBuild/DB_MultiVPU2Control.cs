/*
 * Drives the multi-VPU2 dashboard page by hosting a WinForms form inside a view model. The form is
 * static, created lazily by either DoShow overload and shared by all controllers; each show
 * assigns it to the view model before showing the page. Destroy_Client destroys only this
 * instance's view model, while the static Cleanup_Client cleans up and disposes the shared form.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Dashboard
{
    internal sealed class DB_MultiVPU2Control : DB_GraphicsAspectVMController
    {
        #region fields.

        /// <summary>
        /// Resource dictionary URI passed to the base as the only selector dictionary.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
        /// <summary>
        /// Shared across instances; outlives Destroy_Client and is released only by Cleanup_Client.
        /// </summary>
        private static GUI_MultiVPU _MainForm;
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        #endregion

        #region methods

        public DB_MultiVPU2Control(string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
                    new List<string> { DB_Controller_Selector_Dictionary }, name, null, PageScopeLevel.Level3)
        {
            // Typed reference to the view model handed to the base; null if the base exposes a
            // different type.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;

        }


        //DB_REFRESH
        public void Destroy_Client()
        {

            // Clearing the field turns later DoHide calls into no-ops.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        }


        static internal void Cleanup_Client()
        {
            if (_MainForm != null)
            {
                // Cleanup runs before Dispose, and the field is cleared so the next DoShow creates
                // a new form.
                _MainForm.Cleanup();
                _MainForm.Dispose();
                _MainForm = null;
            }
        }


        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (_MainForm == null)
            {
                _MainForm = new GUI_MultiVPU();
            }
            // Re-assigned on every show, so a form recreated after Cleanup_Client is picked up.
            DBPageWinformHostViewModel_.IDBPageForm = _MainForm;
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

            if (_MainForm == null)
            {
                _MainForm = new GUI_MultiVPU();
            }

            DBPageWinformHostViewModel_.IDBPageForm = _MainForm;
            DBPageWinformHostViewModel_.Show(pageToShow, pageToHide);

        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            // Skipped once Destroy_Client has released the view model; unlike DoShow, a null page
            // is passed on unchecked.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }
        #endregion
    }
}
