/*
 * Drives the multi-desktop options page: the base controller receives a DBPageWinformHostViewModel
 * and one resource dictionary, and this class keeps a typed reference to that view model. Both
 * DoShow overloads create the GUI_MDProp form on first use, attach it to the host view model as
 * its page form, then let the host show the page. DoHide forwards to the host, and Destroy_Client
 * destroys the host view model and disposes the form.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private.Hydravision;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
#endregion

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Dashboard
{
    #region DB_MDPropControl
    class DB_MDPropControl : DBAspectViewModelController
    {
        #region Constants

        /// <summary>
        /// WPF pack URI of a resource dictionary, handed to the base controller as the only entry
        /// of its dictionary list.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";       

        #endregion

        private  GUI_MDProp                          MainForm;
        private  DBPageWinformHostViewModel          DBPageWinformHostViewModel_;


        #region Main Constructor
        public DB_MDPropControl(string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel") ,
                   new List<string>() { DB_Controller_Selector_Dictionary }, name, null)
        {
            // Typed reference taken from the base ViewModel property; the as-cast gives null if
            // that property holds another type.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }//constructor
        #endregion



        #region Shared Functions

        #region Initialize_Client
        internal void Initialize_Client(StringHolder stringHolder, Panel drawArea)
        {
        }//Initialize_Client
        #endregion

        public void Destroy_Client()
        {
            // The host view model is destroyed before the form is disposed, and both fields are
            // nulled so a repeated call does nothing.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }

            if (MainForm != null)
            {
                MainForm.Dispose();
                MainForm = null;
            }
        }

        internal static void Cleanup_Client()
        {
        }
        #endregion

        #region Show / Hide overrides
        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            // The form is built once around the host view model and reused for every later show.
            if (MainForm == null)
            {
                MainForm = new GUI_MDProp(DBPageWinformHostViewModel_);
            }

            // We must hook up to the Back Fill Controller Info for DataBinding in the GUI class
            DBPageWinformHostViewModel_.IDBPageForm = MainForm;

            DBPageWinformHostViewModel_.Show(nodeToShow);

        }//DoShow
        #endregion



        #region Caption
        protected override void DoShow(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (nodeToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            // This overload also requires a page to hide, whereas DoHide passes on whatever it is
            // given.
            if (nodeToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            // Step 1: Lazy construct MainForm
            if (MainForm == null)
            {
                MainForm = new GUI_MDProp(DBPageWinformHostViewModel_);
            }

            // We must hook up to the Back Fill Controller Info for DataBinding in the GUI class
            DBPageWinformHostViewModel_.IDBPageForm = MainForm;

            DBPageWinformHostViewModel_.Show(nodeToShow, nodeToHide);

        }//DoShow
        #endregion


        protected override void DoHide(IDBTreePage nodeToHide)
        {
            // After Destroy_Client the host view model is null, so hiding does nothing.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }

        }//DoHide


    }//class
    #endregion
}//namespace
