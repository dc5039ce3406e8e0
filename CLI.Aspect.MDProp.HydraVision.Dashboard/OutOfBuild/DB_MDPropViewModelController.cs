/*
 * Dashboard aspect controller that forwards show, hide and create requests to one page view-model
 * controller, held in a static field shared by every instance of this class. That page controller
 * is built lazily on the first DoShow from this instance's InstanceName and the shown page, used
 * as both tree location and aspect source. Until then hides do nothing, and Create needs an
 * earlier show because it calls the shared controller directly. The two-page overloads check only
 * the first page and pass it to the inherited Show or Hide. Cleanup destroys and clears the shared
 * controller so a later show builds a fresh one.
 */
using System.Windows;

using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Messaging;
using VELVIVEX.CLI.Foundation.Process;
using VELVIVEX.CLI.Foundation.Environment;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Dashboard           
{
    /// <summary> 
    /// This display item represents the compositor Multi Desktop Properties
    /// </summary>   
    public class DB_MDPropViewModelController : DBAspectViewModelController
    {
        private static readonly string DB_MDProp_Page_Dictionary =
            "pack://application:,,,/" +
            "CLI.Aspect.MDProp.Hydravision.Dashboard;component/" +
            "Dictionaries/DB_MDPropPageDictionary.xaml";

        private static readonly string DB_MDProp_Graphics_Dictionary =
            "pack://application:,,,/" +
            "CLI.Aspect.MDProp.HydraVision.Dashboard;component/" +
            "Dictionaries/DB_MDPropGraphicsDictionary.xaml";

        #region Private Fields
        /// <summary>
        /// Static, so it outlives any single instance; DoDestroy leaves it alone and only Cleanup
        /// releases it.
        /// </summary>
        private static DB_MDPropPageViewModelController DB_MDPropPageViewModelController_ = null;
        #endregion

        #region Protected Functions
        protected override void DoDestroy()
        {

        }

        internal static void Cleanup()
        {
            if (DB_MDPropPageViewModelController_ != null)
            {
                // Destroyed before being nulled, and guarded by the null check, so calling Cleanup
                // twice is harmless.
                DB_MDPropPageViewModelController_.Destroy();
                DB_MDPropPageViewModelController_ = null;
            }
        }

        protected override void DoShow( IDBTreePage pageToShow )
        {
            if( pageToShow == null )
            {
                LogMessages.ReportNullArgumentAndThrowException( "pageToShow" );
            }
            if( DB_MDPropPageViewModelController_ == null )
            {
                // The as cast gives null when the page does not also implement IDBTreeLocation,
                // and that null is passed on as the location.
                IDBTreeLocation location = pageToShow as IDBTreeLocation;
                // Only the first shown page supplies the location and aspect; later pages reuse
                // the controller built from it.
                DB_MDPropPageViewModelController_ = new DB_MDPropPageViewModelController( InstanceName, location, pageToShow.IDBAspect );
            }
            DB_MDPropPageViewModelController_.Show( pageToShow );
        }

        protected override void DoShow( IDBTreePage pageToShow, IDBTreePage pageToHide )
        {
            if( pageToShow == null )
            {
                LogMessages.ReportNullArgumentAndThrowException( "pageToShow" );
            }
            // pageToHide is dropped; only the page to show goes on to the inherited Show.
            Show( pageToShow );
        }

        protected override void DoHide( IDBTreePage pageToHide )
        {
            if( pageToHide == null )
            {
                LogMessages.ReportNullArgumentAndThrowException( "pageToHide" );
            }

            if( DB_MDPropPageViewModelController_ != null )
            {
                // With no page controller created yet, hiding is skipped.
                DB_MDPropPageViewModelController_.Hide( pageToHide );
            }
        }

        protected override void DoHide( IDBTreePage pageToHide, IDBTreePage pageToShow )
        {
            if( pageToHide == null )
            {
                LogMessages.ReportNullArgumentAndThrowException( "nodeToHide" );
            }
            // pageToShow is dropped; only the page to hide goes on to the inherited Hide.
            Hide( pageToHide );
        }

        public override VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBPageViewModel Create()
        {
            return DB_MDPropPageViewModelController_.Create();
        }
        #endregion
    }
}
