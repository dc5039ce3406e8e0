/*
 * Hosts a WinForms dashboard page by pairing a host view model with a lazily built GUI_DeskMan
 * form. Each DoShow makes sure both exist, attaches the form to the view model and forwards the
 * show, while DoHide only forwards. Destroy_Client releases both, and the next DoShow takes up the
 * base ViewModel again and builds a new form.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Dashboard {
    internal class DB_DeskManControl : DBAspectViewModelController {
        private GUI_DeskMan MainForm;
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;


        /// <summary>
        /// The base gets a fresh host view model and a one-entry dictionary list; the typed field
        /// comes from the base ViewModel through as, so it is null if that is another type.
        /// </summary>
        public DB_DeskManControl(string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string>() { DB_Controller_Selector_Dictionary }, name, null)
        {
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }


        internal void Initialize_Client(StringHolder stringHolder, Panel drawArea) {

        }


        /// <summary>
        /// The view model is destroyed before the form is disposed, and both fields are nulled so a
        /// second call does nothing and DoShow rebuilds.
        /// </summary>
        public void Destroy_Client() {
            if (DBPageWinformHostViewModel_ != null) {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
            if (MainForm != null) {
                MainForm.Dispose();
                MainForm = null;
            }
        }


        internal static void Cleanup_Client() {

        }


        protected override void DoShow(IDBTreePage nodeToShow) {
            if (nodeToShow == null) {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            if (DBPageWinformHostViewModel_ == null) {
                // After Destroy_Client the page's own view model, which Create hands out, is taken up again.
                DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
            }
            if (MainForm == null) {
                MainForm = new GUI_DeskMan(DBPageWinformHostViewModel_);
            }
            // Reassigned on every show so a form rebuilt after Destroy_Client replaces the
            // disposed one.
            DBPageWinformHostViewModel_.IDBPageForm = MainForm;
            DBPageWinformHostViewModel_.Show(nodeToShow);
        }


        /// <summary>
        /// Same setup as the single-node overload, with both nodes checked and passed on together.
        /// </summary>
        protected override void DoShow(IDBTreePage nodeToShow, IDBTreePage nodeToHide) {
            if (nodeToShow == null) {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            if (nodeToHide == null) {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            if (DBPageWinformHostViewModel_ == null) {
                // After Destroy_Client the page's own view model, which Create hands out, is taken up again.
                DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
            }
            if (MainForm == null) {
                MainForm = new GUI_DeskMan(DBPageWinformHostViewModel_);
            }
            DBPageWinformHostViewModel_.IDBPageForm = MainForm;
            DBPageWinformHostViewModel_.Show(nodeToShow, nodeToHide);
        }


        /// <summary>
        /// After Destroy_Client this does nothing, and nodeToHide goes to Hide without a null
        /// check.
        /// </summary>
        protected override void DoHide(IDBTreePage nodeToHide) {
            if (DBPageWinformHostViewModel_ != null) {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }


        /// <summary>
        /// A pack URI naming a XAML resource dictionary in another assembly, handed to the base
        /// constructor.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";      

    }
}
