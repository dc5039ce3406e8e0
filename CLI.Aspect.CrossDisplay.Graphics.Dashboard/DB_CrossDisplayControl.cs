/*
 * Backs the form-hosted cross-display pages by wrapping a DBPageWinformHostViewModel. On each show
 * it hands that view model a CrossDisplayForm, then asks it to show the tree page. The form is
 * static, so all instances share one; it is created on the first show after being disposed, and
 * Cleanup_Client releases it. Destroy_Client releases only this instance's host view model, after
 * which show and hide requests reach no page. Null node arguments are reported through
 * LogMessages.
 */
namespace VELVIVEX.CLI.Aspect.CrossDisplay.Graphics.Dashboard
{
    using System;
    using CLI.Caste.Graphics.Dashboard;
    using CLI.Caste.Graphics.Dashboard.Shared;
    using CLI.Component.Dashboard.Shared;
    using CLI.Component.Dashboard.Shared.Private;
    using LOG.Foundation;
    using System.Collections.Generic;

    internal sealed class DB_CrossDisplayControl : DB_GraphicsAspectVMController
    {
        #region DB_Controller_Selector_Dictionary

        /// <summary>
        /// Resource dictionary URI, passed to the base class as its only dictionary entry.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary =
            "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        #endregion

        /// <summary>
        /// The same object as the base ViewModel, kept as its concrete type. It is null after
        /// Destroy_Client.
        /// </summary>
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;
        static CrossDisplayForm MainForm;

        internal DB_CrossDisplayControl(string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<String>{DB_Controller_Selector_Dictionary},
                   name, null)
        {
            // Casts the view model that the base constructor received. DoShow and DoHide check
            // this field for null before using it.
            this.DBPageWinformHostViewModel_ = this.ViewModel as DBPageWinformHostViewModel;
        }
        
        internal static void Cleanup_Client()
        {
            // No base part needed

            if (MainForm != null)
            {
                // Disposing and clearing the shared form makes the next DoShow build a new one.
                MainForm.Dispose();
                MainForm = null;
            }
        }

        internal void Destroy_Client()
        {
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        }

        #region Methods

        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            //MainForm might be null as the "Main Form Control Parent" could create MainForm Winform and dispose it
            if (MainForm == null)
            {
                MainForm = new CrossDisplayForm();
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                // The form is assigned before every show, so the host view model uses the current
                // shared form even after it has been recreated.
                DBPageWinformHostViewModel_.IDBPageForm = MainForm;
                DBPageWinformHostViewModel_.Show(nodeToShow);
            }
        }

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

            //MainForm might be null as the "Main Form Control Parent" could create MainForm Winform and dispose it
            if (MainForm == null)
            {
                MainForm = new CrossDisplayForm();
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.IDBPageForm = MainForm;
                DBPageWinformHostViewModel_.Show(nodeToShow, nodeToHide);
            }
        }

        /// <summary>
        /// Hiding neither creates nor assigns the form; it only forwards the node to the host view
        /// model.
        /// </summary>
        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        /// <summary>
        /// Applies the same null checks as the two-node DoShow, with the arguments in reverse
        /// order.
        /// </summary>
        protected override void DoHide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide, nodeToShow);
            }
        }

        #endregion
    }
}
