/*
 * Page controller that owns a single Wi-Fi page view model and subscribes to caste and aspect
 * changes. On each aspect change it passes the current SAspect, cast to SFuelWiFi, to the view
 * model.
 */
using VELVIVEX.Localization.Foundation.Private.Fuel;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.WiFi.Fuel.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.WiFi.Fuel.Dashboard
{
    internal sealed class DB_FuelWiFiPageViewModelController : DBPageViewModelController
    {
        internal readonly DB_FuelWiFiPageViewModel DB_FuelWiFiPageViewModel_;
        /// <summary>
        /// The as-cast yields null when SAspect holds another aspect type, and the view model then
        /// keeps its defaults.
        /// </summary>
        private SFuelWiFi SFuelWiFi { get { return SAspect != null ? SAspect as SFuelWiFi : null; } }		

        internal DB_FuelWiFiPageViewModelController(string name)
            : base(new DB_FuelWiFiPageViewModel("DB_FuelWiFiPageViewModel"),
                    name,
                    null,
                    DBPageViewModelController_Notification_Type.DBCaste_Changes |
                    DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            // ViewModel is the instance handed to the base constructor; the cast recovers its
            // concrete type.
            DB_FuelWiFiPageViewModel_ = this.ViewModel as DB_FuelWiFiPageViewModel;
        }
		
        protected override sealed void DoDestroy()
        {
            DB_FuelWiFiPageViewModel_.Destroy();
        }

        protected override sealed bool ShowDefault()
        {
            return (false);
        }

        /// <summary>
        /// Ignores newSCCAA and uses SAspect instead.
        /// </summary>
        protected override sealed void DoAspectValueChanges(SCCAA newSCCAA)
        {
            DB_FuelWiFiPageViewModel_.PopulateAspect(SFuelWiFi);
        }
    }
}
