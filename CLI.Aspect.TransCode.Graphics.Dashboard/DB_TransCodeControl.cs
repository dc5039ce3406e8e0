/*
 * Links a dashboard tree page to a view model that hosts the WinForms TransCodeForm. The
 * constructor builds a new view model with the graphics selector dictionary at global page scope
 * and keeps a typed reference to it. DoShow creates, on first use, one static form that all
 * instances share, binds it to this instance's view model and shows the node. DoHide hides the
 * node through the same view model. Destroy_Client releases the per-instance view model, after
 * which show and hide no longer reach any view model, and the static Cleanup_Client disposes the
 * shared form.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Dashboard
{
    internal sealed class DB_TransCodeControl : DB_GraphicsAspectVMController
    {
        #region Fields

        /// <summary>Paths to existing .xaml resource files.</summary>
        private static readonly string DB_AdjustmentsAdvController_Selector_Dictionary =
        @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml" ;


        /// <summary>The DashboardMain Form.  Must be static because all DataBoardMain GUI's
        /// sharing the same GUI!  The Show() method passes the current DBPageWinformHostViewModel
        /// to ShowForm() to accomplish this.
        /// Can be null!  Must check!</summary>
        private static TransCodeForm mainForm;
        /// <summary>
        /// A typed copy of the base ViewModel. Destroy_Client sets it to null, so every use checks
        /// it first.
        /// </summary>
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;
        #endregion Fields


        #region Construction

        internal DB_TransCodeControl(string name) :
            base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string>(new[] { DB_AdjustmentsAdvController_Selector_Dictionary }), name, null, PageScopeLevel.Global)
        {
            // If the base ViewModel is not this type, the cast leaves the field null and every
            // view-model call below is skipped.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }

        #endregion Construction


        #region Cleanup

        internal void Destroy_Client()
        {
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        }

        internal static void Cleanup_Client()
        {
            if (mainForm != null)
            {
                // Setting the field to null after disposal makes the next DoShow build a new form
                // instead of reusing the disposed one.
                mainForm.Dispose();
                mainForm = null;
            }
        }

        #endregion Cleanup

        #region DB_GraphicsAspectVMController Implementation
        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            else
            {
                // The form is built with the view model of whichever instance shows first; later
                // instances reuse it and only rebind it below.
                if (mainForm == null)
                {
                    mainForm = new TransCodeForm(DBPageWinformHostViewModel_);
                }

                if (DBPageWinformHostViewModel_ != null)
                {
                    // Rebinding before Show points the shared form at this instance's view model,
                    // so it serves the page now being shown.
                    DBPageWinformHostViewModel_.IDBPageForm = mainForm;
                    DBPageWinformHostViewModel_.Show(nodeToShow);
                }
            }
        }

        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            else
            {
                if (DBPageWinformHostViewModel_ != null)
                {
                    DBPageWinformHostViewModel_.Hide(nodeToHide);
                }
            }
        }
        #endregion DB_GraphicsAspectVMController Implementation
    }
}
