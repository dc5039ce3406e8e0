/*
 * Drives the showing and hiding of the video quality settings page by handing each request to one
 * page controller kept in a static field, which every instance of this class shares. DoShow asks
 * the video component to load, creates that page controller on first use and shows the page.
 * DoHide asks the component to unload and hides the page if the controller exists. SetAnchor and
 * Create forward to the same controller, so they need a DoShow to have run first. Cleanup destroys
 * the controller, so the next show builds a fresh one.
 */
using System.Collections.Generic;
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public class DB_VideoQualitySettingsVMController : DB_GraphicsAspectVMController
    {
        #region Private Fields: Resource        

        /// <summary>
        /// Both resource dictionaries are passed to the base constructor as a list.
        /// </summary>
        private static readonly string DB_VS2_Page_Dictionary = @"pack://application:,,,/CLI.Aspect.MMVideo.Graphics.Dashboard;component/Dictionaries/DB_VideoSettingsDictionary.xaml";
        private static readonly string DB_GraphicsSelector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        #endregion Private Fields: Resource

        #region Private Fields: CONTROLLERS

        private IDBAspect IDBAspect_;

        #endregion Private Fields: CONTROLLERS

        #region Private Fields: COMPONENTS

        /// <summary>
        /// Static, so one page controller serves all instances; DoShow creates it lazily, and only
        /// Cleanup discards it, not DoDestroy.
        /// </summary>
        private static DB_VideoQualitySettingsPageVMController DB_VideoQualitySettingsPageVMController_ = null;

        private IMMVideo IMMVideo_;

        // The page's view model comes from the page controller the first show creates (Create).
        internal DB_VideoQualitySettingsVMController(string name, IDBAspect iDBAspect)
            : base(null, new List<string> { DB_VS2_Page_Dictionary, DB_GraphicsSelector_Dictionary }, name, null)
        {
            IDBAspect_ = iDBAspect;
            // The as cast yields null when the aspect is not an IMMVideo, which is why DoShow and
            // DoHide check it; a null iDBAspect throws on this line.
            IMMVideo_ = iDBAspect.SAspect.IAspect as IMMVideo;
        }

        #endregion Private Fields: COMPONENTS

        #region Protected Methods: NavigationInvokers

        /// <param name="pageToShow"></param>        
        /// <param name="pageToHide"></param>
        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // Adds no behavior beyond the base invoker, and the hide invoker below does the same.
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        /// <param name="pageToShow"></param>        
        /// <param name="pageToHide"></param>
        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }

        #endregion Protected Methods: NavigationInvokers

        #region Protected Methods: Lifecycle

        /// <summary>
        /// Show the specified IDBTreePage.
        /// </summary>
        /// <param name="pageToShow">Represents the IDBTreePage.</param>        
        /// <exception cref="ArgumentNullException">When the pageToShow is set to null.</exception>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (IMMVideo_ != null)
            {
                // This runs before the argument check, so the load request is sent even when
                // pageToShow is null and the method then throws.
                IMMVideo_.RequestLoadMMDrvApp(true);
            }

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (DB_VideoQualitySettingsPageVMController_ == null)
            {
                // Built only once, with this instance's name; later instances reuse it and keep
                // the first creator's name.
                DB_VideoQualitySettingsPageVMController_ = new DB_VideoQualitySettingsPageVMController(InstanceName, IDBAspect_);
            }

            DB_VideoQualitySettingsPageVMController_.Show(pageToShow);
        }

        /// <summary>
        /// Hide the specified IDBTreePage.
        /// </summary>
        /// <param name="pageToHide">Represents the IDBTreePage.</param>        
        /// <exception cref="ArgumentNullException">When the pageToHide is set to null.</exception>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (IMMVideo_ != null)
            {
                // The unload request is also sent before the null check.
                IMMVideo_.RequestLoadMMDrvApp(false);
            }

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Hiding before any show, or after Cleanup, only sends the unload request.
            if (DB_VideoQualitySettingsPageVMController_ != null)
            {
                DB_VideoQualitySettingsPageVMController_.Hide(pageToHide);
            }
        }

        #endregion Protected Methods: Lifecycle

        #region Public Methods

        /// <summary>
        /// Set the passed anchor as part of view model
        /// </summary>        
        /// <param name="anchor"></param>
        public override void SetAnchor(IDBTreePageAnchor anchor)
        {
            // Uses the shared controller without a null check, so calling this before the first
            // DoShow or after Cleanup throws NullReferenceException.
            DB_VideoQualitySettingsPageVMController_.SetAnchor(anchor);
        }

        /// <summary>
        /// create will create a video quality setting page view model
        /// </summary>
        /// <returns>The view model that was created.</returns>
        public override DBPageViewModel Create()
        {
            // Same precondition as SetAnchor: the shared page controller must already exist.
            return DB_VideoQualitySettingsPageVMController_.Create();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Leaves the shared page controller alive; only Cleanup destroys it.
        /// </summary>
        protected override void DoDestroy()
        {
        }

        #endregion Protected Methods

        #region Internal Static Methods

        internal static void Cleanup()
        {
            if (DB_VideoQualitySettingsPageVMController_ != null)
            {
                DB_VideoQualitySettingsPageVMController_.Destroy();
                // Set to null so the next DoShow creates a new page controller instead of reusing
                // the destroyed one.
                DB_VideoQualitySettingsPageVMController_ = null;
            }
        }

        #endregion
    }
}
