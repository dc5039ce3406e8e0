/*
 * Hosts a WinForms PowerXpress page inside the dashboard through a WinForms-host view model that
 * the controller builds and hands to its base class. One form is kept in a static field and shared
 * by every instance; it is built on the first DoShow, then given to the view model before each
 * show. Hiding is forwarded straight to the view model. Teardown has two steps: Destroy_Client
 * releases an instance's view model, and the static Cleanup_Client disposes the shared form.
 */
using System.Windows.Forms;
using VELVIVEX.Common.CLI.Caste.Graphics.Dashboard.Private;
using VELVIVEX.Common.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.Common.CLI.Aspect.PowerXpress.Graphics.Dashboard.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.Common.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.Common.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.Common.CLI.Aspect.PowerXpress.Graphics.Shared;
using VELVIVEX.Shared.ResourceManagement.Foundation.Private;
using VELVIVEX.GC.Shared.Foundation.Native.Private;
using VELVIVEX.LOG.Foundation;
using System.Collections.Generic;
using System.Windows;
using VELVIVEX.Common.CLI.Caste.Graphics.Dashboard.Shared.WinformHost;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.WinformHost;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
	/// <summary>
	/// Forms controller class
	/// </summary>
	internal class DB_PowerXpressControl : DB_GraphicsAspectVMController
    {
        #region Private Member Variables

        /// <summary>
        /// Main form for this graphics adapter
        /// </summary>
        private static GUI_PowerXpress MainForm_;

        /// <summary>
        /// Given to the base constructor as its only dictionary entry.
        /// </summary>
        private const string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// Set in the constructor and read only when DoShow builds the shared form.
        /// </summary>
        private bool IsPXHybrid_;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Typed alias of the base ViewModel, so every use is null-checked.
        /// </summary>
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        /// <summary>
        /// Creates the Forms controller object
        /// </summary>
        public DB_PowerXpressControl(string name, bool isPXHybrid)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), 
            new List<string>() { DB_Controller_Selector_Dictionary }, name, null)
        {
            IsPXHybrid_ = isPXHybrid;
            // The "as" cast yields null if the base exposes another type, which makes DoShow and
            // DoHide forward nothing.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }

        /// <summary>
        /// destroys the Forms controller object
        /// </summary>
        public void Destroy_Client()
        {
            // Clearing the field makes repeat calls harmless; afterwards show and hide forward
            // nothing.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }    
        }

        /// <summary>
        /// Cleans up the member variables
        /// </summary>
        static internal void Cleanup_Client()
        {
            // Disposes the form shared by all instances, so the next DoShow on any instance builds
            // a new one.
            if (MainForm_ != null)
            {
                MainForm_.Dispose();
                MainForm_ = null;
            }
        }

        #endregion

        #region DB_Controller_Base_Implementation

        override public AdapterStateChangeOption AdapterStateChangePolicy
        {
            get
            {
                // Returns the same option whatever the adapter state.
                return AdapterStateChangeOption.Elevated_Static;
            }
        }

        override protected void DoShow(IDBTreePage nodeToShow)
        {
            if (MainForm_ == null)
            {
                // Built with the hybrid flag and view model of whichever instance shows first;
                // later instances reuse it unchanged.
                MainForm_ = new GUI_PowerXpress(IsPXHybrid_, DBPageWinformHostViewModel_);
            }
          
            if (DBPageWinformHostViewModel_ != null)
            {
                // Assigned before Show on every call, so the view model always targets the current
                // shared form.
                DBPageWinformHostViewModel_.IDBPageForm = MainForm_;
                DBPageWinformHostViewModel_.Show(nodeToShow);
            }
        }

        override protected void DoHide(IDBTreePage nodeToHide)
        {
            // Throws through the logger before the view model is touched; DoShow has no matching
            // check.
            if (nodeToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
            
        }
        #endregion

    }
}
