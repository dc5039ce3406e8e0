/*
 * Two controllers host a single WinForms page inside a DBPageWinformHostViewModel that is passed
 * to the DB_GraphicsAspectVMController base. DB_ModeControl hosts a SelDisplaySettings built over
 * ModeControlModes, and DB_SurfacesManagerAdvControl hosts a SurfacesManagerGui. Each form sits in
 * a static field, so it is created lazily on the first show and shared by every instance of its
 * controller until the static Cleanup_Client disposes it. Destroy_Client, by contrast, tears down
 * only one instance's view model. Show calls set the shared form as the view model's IDBPageForm
 * and then forward; hide calls only forward.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal sealed class DB_ModeControl : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// Single resource dictionary, given as a WPF pack URI, that the mode controller passes to
        /// its base constructor; the surfaces manager controllers pass null instead.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// Static, so one form serves all DB_ModeControl instances and outlives any single
        /// controller until Cleanup_Client runs.
        /// </summary>
        static SelDisplaySettings MainForm_;
        DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        public DB_ModeControl(String name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<String> { DB_Controller_Selector_Dictionary }, name, null, PageScopeLevel.DisplayLevel)
        {
            // The `as` cast leaves this field null if the base ViewModel is not a
            // DBPageWinformHostViewModel; every Do* method then forwards nothing, though the
            // single-page DoHide still checks its argument.
            this.DBPageWinformHostViewModel_ = this.ViewModel as DBPageWinformHostViewModel;
        }

        static internal void Cleanup_Client()
        {
            if (MainForm_ != null)
            {
                MainForm_.Dispose();
                // Nulling the field makes the next DoShow build a fresh form instead of reusing
                // the disposed one.
                MainForm_ = null;
            }
        }

        internal void Destroy_Client()
        {
            if (this.DBPageWinformHostViewModel_ != null)
            {
                this.DBPageWinformHostViewModel_.Destroy();
                // After this, repeated calls do nothing and the Do* methods stop forwarding for
                // this instance.
                this.DBPageWinformHostViewModel_ = null;
            }
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (MainForm_ == null)
            {
                MainForm_ = new SelDisplaySettings(new ModeControlModes());
            }

            if (this.DBPageWinformHostViewModel_ != null)
            {
                // The form is assigned on every show, so the view model picks up a form recreated
                // after Cleanup_Client.
                this.DBPageWinformHostViewModel_.IDBPageForm = MainForm_;
                this.DBPageWinformHostViewModel_.Show(pageToShow);
            }
        }

        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            if (this.DBPageWinformHostViewModel_ != null)
            {
                // Unlike the single-page overload, this one creates the form only when a view
                // model is present.
                if (MainForm_ == null)
                {
                    MainForm_ = new SelDisplaySettings(new ModeControlModes());
                }

                this.DBPageWinformHostViewModel_.IDBPageForm = MainForm_;
                this.DBPageWinformHostViewModel_.Show(pageToShow, pageToHide);
            }
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            // Only the single-page DoHide checks its argument; the two-page overload forwards both
            // pages as given.
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (this.DBPageWinformHostViewModel_ != null)
            {
                this.DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }

        protected override void DoHide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            if (this.DBPageWinformHostViewModel_ != null)
            {
                this.DBPageWinformHostViewModel_.Hide(pageToHide, pageToShow);
            }
        }
    }

    internal abstract class DB_SurfacesManagerControl : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// Internal rather than private, so the derived controller's Do* overrides can forward
        /// through it.
        /// </summary>
        internal DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        /// <summary>
        /// Runs at PageScopeLevel.SystemLevel with no selector dictionary, unlike DB_ModeControl.
        /// </summary>
        public DB_SurfacesManagerControl(String name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), null, name, null, PageScopeLevel.SystemLevel)
        {
            this.DBPageWinformHostViewModel_ = this.ViewModel as DBPageWinformHostViewModel;
        }

        internal void Destroy_Client()
        {
            if (this.DBPageWinformHostViewModel_ != null)
            {
                this.DBPageWinformHostViewModel_.Destroy();
                this.DBPageWinformHostViewModel_ = null;
            }
        }
    }

    internal sealed class DB_SurfacesManagerAdvControl : DB_SurfacesManagerControl
    {
        /// <summary>
        /// Shared by all DB_SurfacesManagerAdvControl instances; Cleanup_Client disposes it and
        /// clears the field.
        /// </summary>
        private static SurfacesManagerGui MainForm;

        public DB_SurfacesManagerAdvControl(String name)
            : base(name)
        {

        }

        internal static void Cleanup_Client()
        {
            if (MainForm != null)
            {
                MainForm.Dispose();
                MainForm = null;
            }
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (MainForm == null)
            {
                MainForm = new SurfacesManagerGui();
            }

            if (this.DBPageWinformHostViewModel_ != null)
            {
                this.DBPageWinformHostViewModel_.IDBPageForm = MainForm;
                this.DBPageWinformHostViewModel_.Show(pageToShow);
            }
        }

        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            if (this.DBPageWinformHostViewModel_ != null)
            {
                if (MainForm == null)
                {
                    MainForm = new SurfacesManagerGui();
                    // Reaching this branch is logged as an error, while the single-page DoShow
                    // creates the form without logging.
                    LogMessages.LogError("MainForm object is null!");
                }

                this.DBPageWinformHostViewModel_.IDBPageForm = MainForm;
                this.DBPageWinformHostViewModel_.Show(pageToShow, pageToHide);
            }
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (this.DBPageWinformHostViewModel_ != null)
            {
                this.DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }

        protected override void DoHide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            if (this.DBPageWinformHostViewModel_ != null)
            {
                this.DBPageWinformHostViewModel_.Hide(pageToHide, pageToShow);
            }
        }
    }
}
