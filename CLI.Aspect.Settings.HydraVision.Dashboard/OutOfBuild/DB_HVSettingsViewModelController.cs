/*
 * Shows and hides the settings page by delegating to one DB_HVSettingsPageViewModelController kept
 * in a static field, so every instance of this class shares it. DoShow creates that controller on
 * first use and forwards the page to it. DoHide hides and destroys it and clears the field, so the
 * next show builds a new one. Create asks the current page controller for the view model, which
 * needs a show since the last hide or Cleanup.
 */
namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Dashboard
{
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.LOG.Foundation;
    using System;
    using System.Windows;

    /// <summary>
    /// The creator of an HydraVision Settings view model.
    /// </summary>
    public class DB_HVSettingsViewModelController : DBAspectViewModelController
    {
        protected override void DoShow( IDBTreePage pageToShow )
        {
            if ( pageToShow == null )
            {
                LogMessages.ReportNullArgumentAndThrowException( "pageToShow" );
            }

            if ( DB_HVSettingsPageViewModelController_ == null )
            {
                // A page that does not implement IDBTreeLocation raises InvalidCastException at
                // this cast.
                IDBTreeLocation dbTreeLocation = (IDBTreeLocation)pageToShow;

                DB_HVSettingsPageViewModelController_ = new DB_HVSettingsPageViewModelController( InstanceName, dbTreeLocation, pageToShow.IDBAspect );
            }

            DB_HVSettingsPageViewModelController_.Show( pageToShow );
        }

        /// <summary>
        /// The node to hide is ignored, and only the shown node is passed on.
        /// </summary>
        protected override void DoShow( IDBTreePage nodeToShow, IDBTreePage nodeToHide )
        {
            DoShow( nodeToShow );
        }


        protected override void DoHide( IDBTreePage pageToHide )
        {
            if ( pageToHide == null )
            {
                LogMessages.ReportNullArgumentAndThrowException( "pageToHide" );
            }

            if ( DB_HVSettingsPageViewModelController_ != null )
            {
                DB_HVSettingsPageViewModelController_.Hide( pageToHide );

                // Destroying and clearing after the hide makes a later DoShow build a new
                // controller from the page it is given then.
                DB_HVSettingsPageViewModelController_.Destroy();

                DB_HVSettingsPageViewModelController_ = null;
            }
        }


        protected override void DoHide( IDBTreePage nodeToHide, IDBTreePage nodeToShow )
        {
            DoHide( nodeToHide );
        }


        /// <summary>
        /// Leaves the shared page controller alone; only DoHide or Cleanup release it.
        /// </summary>
        protected override void DoDestroy()
        {
        }


        /// <summary>
        /// Static, so it can release the shared controller without an instance. Unlike DoHide, it
        /// does not call Hide first.
        /// </summary>
        internal static void Cleanup()
        {
            if ( DB_HVSettingsPageViewModelController_ != null )
            {
                DB_HVSettingsPageViewModelController_.Destroy();

                DB_HVSettingsPageViewModelController_ = null;
            }
        }


        public override DBPageViewModel Create()
        {
            // Throws NullReferenceException when no page controller exists, that is before the
            // first DoShow or after DoHide or Cleanup.
            return DB_HVSettingsPageViewModelController_.Create();
        }

        private static readonly String DB_HVSettings_Page_Dictionary = @"pack://application:,,,/CLI.Aspect.Settings.HydraVision.Dashboard;component/Dictionaries/DB_HVSettingsDictionary.xaml";
        private static readonly String DB_HVSettings_Graphics_Dictionary = @"pack://application:,,,/CLI.Aspect.Settings.HydraVision.Dashboard;component/Dictionaries/DB_HVSettingsGraphicsDictionary.xaml";
        /// <summary>
        /// Shared by all instances; null means no page controller is currently set up.
        /// </summary>
        private static DB_HVSettingsPageViewModelController DB_HVSettingsPageViewModelController_ = null;
    }
}
