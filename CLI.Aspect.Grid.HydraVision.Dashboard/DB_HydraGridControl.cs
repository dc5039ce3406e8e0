namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Dashboard
{
    #region Using clauses

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

    #endregion Using clauses

    /// <summary>
    /// DB_HydraGridControl
    /// </summary>
    internal class DB_HydraGridControl : DBAspectViewModelController
    {
        #region Private members

        /// <summary>
        /// The dictionary
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        #endregion Private members

        #region Private Member variables

        /// <summary>
        /// The main form
        /// </summary>
        private GUI_HydraGrid MainForm;

        /// <summary>
        /// The db page winform host view model
        /// </summary>
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        #endregion Private member variables

        /// <summary>
        /// Initializes a new instance of the <see cref="DB_HydraGridControl"/> class.
        /// </summary>
        /// <param name="name">string for the name inside the tree</param>
        public DB_HydraGridControl(string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string> { DB_Controller_Selector_Dictionary }, name, null)
        {
            // Keeps a typed reference to the view model created in the base call. It is null if
            // the base exposes something of another type.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }

        /// <summary>
        /// Initialize after construction is completed.
        /// Example: Initializing all the 'Client Specific' widget hooks.
        /// </summary>
        internal void Initialize_Client(StringHolder stringHolder, Panel drawArea)
        {
        } // end Initialize

        /// <summary>
        /// Destroy, must be called during termination of the app to free resources
        /// </summary>
        public void Destroy_Client()
        {
            // The view model is destroyed before the form. Both fields are nulled so a repeated
            // Destroy_Client does nothing.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }

            if(MainForm != null)
            {
                MainForm.Dispose();
                MainForm = null;
            }
        } // end Destroy

        /// <summary>
        /// Cleanup, must be called before termination so that finalization works correctly
        /// </summary>
        internal static void Cleanup_Client()
        {
        } // end Cleanup

        /// <summary>
        /// Clients to override so IDBAspect can tell the UI to display a node (widget)
        /// </summary>
        /// <param name="nodeToShow">IDBTreePage : The node to display</param>
        /// <exception cref="ArgumentNullException">If nodeToShow is NULL</exception>
        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                // The helper is expected to throw, so a null node never reaches Show.
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            // The form is created on first show and reused afterwards. It is recreated only after
            // Destroy_Client disposes it.
            if (MainForm == null)
            {
                MainForm = new GUI_HydraGrid(DBPageWinformHostViewModel_);
            }
            // The hosted form is reassigned before every Show, so the view model always points at
            // the current instance. This throws if the view model was destroyed or the cast in the
            // constructor failed.
            DBPageWinformHostViewModel_.IDBPageForm = MainForm;
            DBPageWinformHostViewModel_.Show(nodeToShow);
        } // end DoShow

        /// <summary>
        /// Clients to override so IDBAspect can tell the UI to display a node (widget)
        /// </summary>
        /// <param name="nodeToShow">IDBTreePage : The node to display</param>
        /// <param name="nodeToHide">IDBTreePage : The node to be hidden.</param>
        /// <exception cref="ArgumentNullException">If nodeToShow or nodeToHide are NULL</exception>
        protected override void DoShow(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // Both nodes are required for the swap form of Show; either one being null raises.
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            if (MainForm == null)
            {
                MainForm = new GUI_HydraGrid(DBPageWinformHostViewModel_);
            }
            DBPageWinformHostViewModel_.IDBPageForm = MainForm;
            // One call both shows the new page and hides the old one.
            DBPageWinformHostViewModel_.Show(nodeToShow, nodeToHide);
        } // end DoShow

        /// <summary>
        /// Clients to override so IDBAspect can tell the UI to hide a node (widget)
        /// </summary>
        /// <param name="nodeToHide">IDBTreePage : The node to be hidden.</param>
        protected override void DoHide(IDBTreePage nodeToHide)
        {
            // Unlike DoShow, hiding after Destroy_Client is silently ignored, and a null node is
            // not checked here.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        } // end DoHide
    }
}
