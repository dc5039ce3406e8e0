/*
 * Page controller that owns one DP page view model and feeds it adapter data. The base gets the
 * view model and a request for adapter-update notifications. Each update is cast to
 * SGraphicsAdapter and handed to PopulateAspect, which ignores a null result. Destroy tears down
 * the view model before the base.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// Page view model controller for DB_DP
    /// </summary>
    internal sealed class DB_DPPageVMController : DBPageViewModelController
    {
        internal readonly DB_DPPageViewModel DB_DP12PageViewModel_;

        internal DB_DPPageVMController(string name)
            : base(new DB_DPPageViewModel("DB_DPPageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAdapter_Updated)
        {
            // The view model created in the base call is read back through ViewModel and kept
            // typed for later updates.
            DB_DP12PageViewModel_ = ViewModel as DB_DPPageViewModel;
        }

        /// <summary>
        /// Destroy
        /// </summary>
        protected sealed override void DoDestroy()
        {
            DB_DP12PageViewModel_.Destroy();

            base.DoDestroy();
        }

        protected sealed override bool AtDefault()
        {
            return true;
        }
       
        /// <summary>
        /// Variant controller can verride the default methods
        /// </summary>
        protected sealed override bool ShowDefault()
        {
            return false;
        }

       
        #region Data 
        protected sealed override void DoAdapterValueUpdated(SCCAA newSCCAA)
        {
                DB_DP12PageViewModel_.PopulateAspect(newSCCAA as SGraphicsAdapter);            
        }
       
        #endregion
    }
}
