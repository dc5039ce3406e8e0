/*
 * Supplies the dashboard with a controller for the CrossFireX page. It builds a WinForms-host view
 * model, registers the graphics selector resource dictionary with the base controller, and routes
 * show and hide requests to that view model. One DB_CrossFireXForm is held in a static field and
 * shared by every instance; it is created on the first DoShow, attached to the view model as its
 * page form on each show, and released only by Cleanup_Client.
 */
using System.Collections.Generic;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.CrossFireX.Graphics.Dashboard
{
    /// <summary>
    /// This class exposes this project's DBPageViewModel.
    /// </summary>
    internal sealed class DB_CrossFireXControl : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// Pack URI of a resource dictionary in the graphics dashboard assembly; it is the only
        /// entry in the dictionary list passed to the base constructor.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /*---------------------------------------------------------------------------------------------------
         * States...
         *-------------------------------------------------------------------------------------------------*/

        private static DB_CrossFireXForm MainForm_ = null;
        /// <summary>
        /// Typed view of the base class's ViewModel, cast once in the constructor so DoShow and
        /// DoHide can call the host-specific Show and Hide on it.
        /// </summary>
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        /*---------------------------------------------------------------------------------------------------
         * Construction is provided by the client
         *-------------------------------------------------------------------------------------------------*/
        internal DB_CrossFireXControl(string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
                   new List<string> { DB_Controller_Selector_Dictionary },
                   name)
        {
            // Widow Host does not need scopelevel

            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }

        /*---------------------------------------------------------------------------------------------------
         * Functions that shouldn't be have to be overridden, but may do no harm....
         *-------------------------------------------------------------------------------------------------*/
        internal void Destroy_Client() { }
        /// <summary>
        /// Disposes the shared form and clears the field so that the next DoShow builds a fresh
        /// one; a second call with nothing held does nothing.
        /// </summary>
        internal static void Cleanup_Client()
        {
            if (MainForm_ != null)
            {
                MainForm_.Dispose();
                MainForm_ = null;
            }
        }

        /*---------------------------------------------------------------------------------------------------
         * Implementation of base's required interface...
         *-------------------------------------------------------------------------------------------------*/
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // The form is built once and then reused across shows and across controller instances,
            // because the field is static.
            if (MainForm_ == null)
            {
                MainForm_ = new DB_CrossFireXForm(DBPageWinformHostViewModel_);
            }

            // Reassigned on every show so that this instance's view model points at the shared
            // form, even when another instance created it.
            DBPageWinformHostViewModel_.IDBPageForm = MainForm_;
            DBPageWinformHostViewModel_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // A null view model skips the call, so hiding never fails on that field.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }
    }
}
