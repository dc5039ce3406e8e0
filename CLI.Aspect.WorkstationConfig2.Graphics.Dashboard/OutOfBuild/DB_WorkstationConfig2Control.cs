/*
 * Hosts a WinForms workstation configuration form inside a dashboard page through a WinForm-host
 * view model. The constructor checks the arguments object and its aspect reference. DoShow builds
 * the form on first use, attaches it to the view model and shows the page. DoHide only hides the
 * page. Destroy_Client tears down the view model and then the form.
 */
using System.Collections.Generic;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig2.Graphics.Dashboard
{
    /// <summary>
    /// Internal Control Arguments for the WorkstationConfig2 Control.
    /// </summary>
    internal sealed class DB_WorkstationConfig2ControlArgs
    {
        /// <summary>
        /// Aspect reference; the control's constructor throws while this is null.
        /// </summary>
        internal IDBAspect IDBAspt;

        internal DB_WorkstationConfig2ControlArgs()
        {
            this.IDBAspt = null;
        }

        /// <summary>
        /// Returns true when the aspect reference is unset; the constructor treats this the same as
        /// a null arguments object.
        /// </summary>
        internal bool AreVariablesNull()
        {
            return (null == this.IDBAspt);
        }
    }

    /// <summary>
    /// Control that Manages the Workstation GUI Host and if visible/activated display it's contents.
    /// </summary>
    internal sealed class DB_WorkstationConfig2Control : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// Pack URI of the XAML resource dictionary, passed to the base class as the only entry in
        /// its dictionary list.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        private DB_WorkstationConfig2ControlArgs WSConfigControlArgs_;

        private GUI_WorkstationConfig2 WSForm_;

        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        internal DB_WorkstationConfig2Control(DB_WorkstationConfig2ControlArgs args, string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
                   new List<string>() { DB_Controller_Selector_Dictionary }, name, null, PageScopeLevel.Aspect)
        {
            // The view model is read back from the base class, and the "as" cast yields null if it
            // is another type, which every later method checks.
            this.DBPageWinformHostViewModel_ = this.ViewModel as DBPageWinformHostViewModel;

            if ((null == args) || args.AreVariablesNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw new System.ArgumentNullException("Null Parameters: ");
            }

            this.WSConfigControlArgs_ = args;
            this.WSForm_ = null;
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (null == pageToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // The form is created only on the first show and reused after that, so its state lasts
            // across hide and show cycles.
            if (null == this.WSForm_)
                this.WSForm_ = new GUI_WorkstationConfig2(this.WSConfigControlArgs_, this.DBPageWinformHostViewModel_);

            if (null != this.DBPageWinformHostViewModel_)
            {
                // The form is assigned before Show so the view model hosts this form when the page
                // appears.
                this.DBPageWinformHostViewModel_.IDBPageForm = this.WSForm_;

                this.DBPageWinformHostViewModel_.Show(pageToShow);
            }
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (null == pageToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (null != this.DBPageWinformHostViewModel_)
            {
                this.DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }

        /// <summary>
        /// Clears both fields after releasing them, so a second call does nothing; a later DoShow
        /// would build a new form but, with the view model gone, not display it.
        /// </summary>
        internal void Destroy_Client()
        {
            if (null != this.DBPageWinformHostViewModel_)
            {
                this.DBPageWinformHostViewModel_.Destroy();
                this.DBPageWinformHostViewModel_ = null;
            }

            if (null != this.WSForm_)
            {
                this.WSForm_.Dispose();
                this.WSForm_ = null;
            }
        }

        internal static void Cleanup_Client()
        {
            // Nothing here...
        }
    }
}
