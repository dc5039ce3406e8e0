using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// Tree-page controller that keeps the driver's video app loaded while the page is shown and
    /// passes show and hide to one static page controller.
    /// </summary>
    public class DB_VideoSteadyVideoSettingsVMController : DB_GraphicsAspectVMController
    {
        //Resourse Dictionary Addresses
        private static readonly string DB_VS2_Page_Dictionary = "pack://application:,,,/CLI.Aspect.MMVideo.Graphics.Dashboard;component/Dictionaries/DB_VideoSettingsDictionary.xaml";
        private static readonly string DB_GraphicsSelector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        #region *** Static Members ***

        //Class specific/singleton ViewModelController
        private static DB_VideoSteadyVideoSettingsPageVMController DB_VideoSteadyVideoSettingsPageVMController_ = null;

        #endregion

        private IDBAspect IDBAspect_;
        private IMMVideo IMMVideo_;

        // The page's view model comes from the page controller the first show creates (Create).
        internal DB_VideoSteadyVideoSettingsVMController(string name, IDBAspect iDBAspect)
            : base(null, new List<string> { DB_VS2_Page_Dictionary, DB_GraphicsSelector_Dictionary }, name, null)
        {
            IDBAspect_ = iDBAspect;
            IMMVideo_ = iDBAspect.SAspect.IAspect as IMMVideo;
        }
        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide){
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }
        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide){
            // Passes the two pages to the base in swapped order.
            base.DoHideSelectorInvoker(pageToHide, pageToShow);
        }

        #region ** DBViewController Overrides **

        /// <summary>
        /// The load request counts as a reference in the driver, so each show must be matched by a
        /// hide.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            // Request MMDrv application to load for Video feature support, will be 
            // treated as a reference count in driver, and decremented upon Video settings 
            // page hide.
            if (IMMVideo_ != null)
            {
                IMMVideo_.RequestLoadMMDrvApp(true);
            }

            // Validate arguments
            if (null == pageToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // If needed, create ViewModelController for this page
            if (null == DB_VideoSteadyVideoSettingsPageVMController_)
            {
                // Created on first show and reused after that, so one controller serves every
                // instance.
                DB_VideoSteadyVideoSettingsPageVMController_ =
                    new DB_VideoSteadyVideoSettingsPageVMController(InstanceName,
                                                                    IDBAspect_);
            }

            // Let ViewModelController handle showing the page
            DB_VideoSteadyVideoSettingsPageVMController_.Show(pageToShow);

        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            // release the Aspect reference when leaving the VideoSetting page
            if (IMMVideo_ != null)
            {
                // Releases the reference taken in DoShow, and does so even when the page
                // controller was never created.
                IMMVideo_.RequestLoadMMDrvApp(false);
            }

            // Validate arguments
            if (null == pageToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Hide the page only if there's a ViewModelController for this already
            if (null != DB_VideoSteadyVideoSettingsPageVMController_)
            {
                // Let ViewModelController handle hiding the page
                DB_VideoSteadyVideoSettingsPageVMController_.Hide(pageToHide);
            }
        }

        ///
        /// Called to obtain the primary ViewModel used when declaring pages.
        ///
        /// <returns>a DBPageViewModel</returns>
        /// 
        public override VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBPageViewModel Create()
        {
            // If needed, create ViewModelController for this page
            if (null == DB_VideoSteadyVideoSettingsPageVMController_)
            {
                DB_VideoSteadyVideoSettingsPageVMController_ =
                    new DB_VideoSteadyVideoSettingsPageVMController(InstanceName,
                                                                    IDBAspect_);
            }

            // Return the DBPageViewModel from our ViewModelController 
            VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBPageViewModel pageViewModel =
                DB_VideoSteadyVideoSettingsPageVMController_.Create();

            return pageViewModel;
        }

        #endregion

        protected override void DoDestroy()
        {
        }

        /// This function is usually called when Gfx aspect is dismounted/destoryed. It will 
        /// clean all resource used by Dashboard.
        internal static void Cleanup()
        {
            // Destroy any applicable member(s)
            // NOTE: Destroy only member(s) which are both created-to-order as well
            //       as belong(s) to _this_ instance.
            if (null != DB_VideoSteadyVideoSettingsPageVMController_)
            {
                DB_VideoSteadyVideoSettingsPageVMController_.Destroy();
                DB_VideoSteadyVideoSettingsPageVMController_ = null;
            }
        }
    }
}
