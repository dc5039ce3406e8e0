/*
 * Aspect-level controller with no view model of its own; it forwards show, hide and create to one
 * static page controller. That page controller is made lazily on the first DoShow and shared by
 * every instance. Only the static Cleanup destroys it, not DoDestroy. Create depends on a prior
 * DoShow, since the field is null before it.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.WiFi.Fuel.Dashboard
{
    public class DB_FuelWiFiViewModelController : DBAspectViewModelController
    {
        /// <summary>The page controller is made on the first show (DoShow); this one has no view model of its own.</summary>
        public DB_FuelWiFiViewModelController(string name)
            : base(null, name, null)
        {
        }

        protected override void DoDestroy()
        {
            base.DoDestroy();
        }
        static readonly string DB_FuelWiFi_Dictionary = "pack://application:,,,/CLI.Aspect.WiFi.Fuel.Dashboard;component/Dictionaries/DB_FuelWiFiDictionary.xaml";

        /// <summary>
        /// Destroys and clears the shared page controller; a second call does nothing.
        /// </summary>
        internal static void Cleanup() 
        { 
            if (DB_FuelWiFiPageViewModelController_ != null)
            {
                DB_FuelWiFiPageViewModelController_.Destroy();
                DB_FuelWiFiPageViewModelController_ = null;
            }
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (DB_FuelWiFiPageViewModelController_ == null)
            {
                // Built with the first caller's InstanceName; later instances reuse it whatever
                // their own name.
                DB_FuelWiFiPageViewModelController_ = new DB_FuelWiFiPageViewModelController(InstanceName);
            }

            DB_FuelWiFiPageViewModelController_.Show(pageToShow);
        }

        /// <summary>
        /// Hiding before any show does nothing.
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (DB_FuelWiFiPageViewModelController_ != null)
            {
                DB_FuelWiFiPageViewModelController_.Hide(pageToHide);
            }
        }

        public override DBPageViewModel Create()
        {
            return DB_FuelWiFiPageViewModelController_.Create();
        }

        /// <summary>
        /// Static, so one page controller serves all instances and survives DoDestroy.
        /// </summary>
        static DB_FuelWiFiPageViewModelController DB_FuelWiFiPageViewModelController_ = null;
    }
}
