namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    using System.Collections.Generic;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using System.Windows.Forms;

    /// <summary>
    /// DB Controller for the OverDrive5 page
    /// </summary>
    internal class DB_OverDrive5Control : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// The default XML resources for a page controller.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
        /// <summary>
        /// The index of the adapter shown by this page.
        /// </summary>
        protected int myAdapterIndex;

        /// <summary>
        /// The main form instance that will be cached/reused after the child form is created.
        /// </summary>
        private static DB_OverDrive5Form mainForm;

        /// <summary>
        /// The DBPage winform host view model
        /// </summary>
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        /// <summary>
        /// Initializes a new instance of the <see cref="DB_OverDrive5Control"/> class.
        /// </summary>
        /// <param name="name_">The name_.</param>
        internal DB_OverDrive5Control(string name_, int myAdapterIndex_)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string> { DB_Controller_Selector_Dictionary }, name_, null, PageScopeLevel.Adapter)
        {
            myAdapterIndex = myAdapterIndex_;

            // Stays null if the base class exposes a view model of another type; every later use
            // checks for that instead of throwing.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }

        /// <summary>
        /// Destroy Client
        /// </summary>
        internal void Destroy_Client()
        {
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                // Clearing the field makes a second Destroy_Client call do nothing, and later
                // DoShow and DoHide calls skip the host.
                DBPageWinformHostViewModel_ = null;
            }
        }

        /// <summary>
        /// Cleanup Client
        /// </summary>
        internal static void Cleanup_Client()
        {
            // Releases the form shared by all controllers; after this the next DoShow builds a new
            // one.
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }

        /// <summary>
        /// Method called by base class to display target GUI.
        /// </summary>
        /// <param name="nodeToShow_">IDBTreeNode to be shown.</param>
        protected override void DoShow(IDBTreePage nodeToShow_)
        {
            #region Log Args
            if (nodeToShow_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            #endregion

            // mainForm is static, so one form serves every instance of this controller; only the
            // first DoShow constructs it, binding it to that first controller's view model and
            // adapter index.
            if (mainForm == null)
            {
                mainForm = new DB_OverDrive5Form(myAdapterIndex, DBPageWinformHostViewModel_);
            }
            else
            {
                // A reused form keeps showing the adapter it last had unless it is re-targeted
                // here to this controller's adapter before being shown.
                mainForm.UpdateAdpaterIndex(myAdapterIndex);
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                // The host is handed the shared form on every show, since another controller may
                // have shown the same form through its own view model since this one last did.
                DBPageWinformHostViewModel_.IDBPageForm = mainForm;

                DBPageWinformHostViewModel_.Show(nodeToShow_);
            }
        }

        /// <summary>
        /// Method called by base class to hide target GUI.
        /// </summary>
        /// <param name="nodeToHide_">IDBTreeNode to be hidden.</param>
        protected override void DoHide(IDBTreePage nodeToHide_)
        {
            #region Log Args
            if (nodeToHide_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            #endregion

            if (DBPageWinformHostViewModel_ != null)
            {
                // With no view model, hiding does nothing and raises no error.
                DBPageWinformHostViewModel_.Hide(nodeToHide_);
            }
        }
    }
}
