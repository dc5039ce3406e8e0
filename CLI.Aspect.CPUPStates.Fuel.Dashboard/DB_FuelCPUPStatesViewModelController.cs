/*
 * Shows and hides the CPUPStates dashboard page by delegating to one page view model controller
 * held in a static field. That page controller is created lazily on the first DoShow, and every
 * instance of this class then reuses it. Hide and Create forward to it. The static Cleanup
 * destroys it and removes any registered data template, after which the next show builds a fresh
 * page controller.
 */
using System.IO;

using System.Windows;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private.Fuel;


using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Dashboard
{
    public class DB_FuelCPUPStatesViewModelController : DBAspectViewModelController
    {
        /// <summary>The page controller is made on the first show (DoShow); this one has no view model of its own.</summary>
        public DB_FuelCPUPStatesViewModelController(string name)
            : base(null, name, null)
        {
        }

        #region Data Members
        static readonly string DB_FuelCPUPStates_Dictionary =
                    "pack://application:,,,/CLI.Aspect.CPUPStates.Fuel.Dashboard;component/Dictionaries/DB_FuelCPUPStatesDictionary.xaml";


        #endregion
        #region Properties

        /// <summary>
        /// Static, so it outlives any single instance: DoDestroy leaves it untouched, and only
        /// Cleanup destroys it and sets it to null.
        /// </summary>
        static DB_FuelCPUPStatesPageViewModelController DB_FuelCPUPStatesPageViewModelController_ = null;

        static DataTemplate DB_FuelCPUPStatesDataTemplate = null;

        #endregion
        #region Constructors/Destructors/Cleanup

        #endregion
        #region Implementation of BaseViewModelController

        protected override void DoDestroy()
        {
        }

        /// <summary>
        /// Hides the base Cleanup with new, so this version runs when called through this type;
        /// each part is null-checked and cleared, so a second call does nothing.
        /// </summary>
        static new internal void Cleanup()
        {
            //Remove from Dictionary
            if (DB_FuelCPUPStatesDataTemplate != null)
            {
                DBUI.RemoveDataTemplate(DB_FuelCPUPStatesDataTemplate);
                DB_FuelCPUPStatesDataTemplate = null;
            }

            if (DB_FuelCPUPStatesPageViewModelController_ != null)
            {
                DB_FuelCPUPStatesPageViewModelController_.Destroy();
                DB_FuelCPUPStatesPageViewModelController_ = null;
            }
        }
        #endregion Implementation of BaseViewModelController
        #region Implementation of DBAspectViewModelController
        protected override void DoShow(IDBTreePage pageToShow)
        {
            //Note : page view model controller created on first show
            if (DB_FuelCPUPStatesPageViewModelController_ == null)
            {
                // Uses this instance's name; a later instance reuses the controller named after
                // whichever instance showed the page first.
                DB_FuelCPUPStatesPageViewModelController_ = new DB_FuelCPUPStatesPageViewModelController(InstanceName);
            }
            DB_FuelCPUPStatesPageViewModelController_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            // Hiding before any show does nothing, since no page controller exists yet.
            if (DB_FuelCPUPStatesPageViewModelController_ != null)
            {
                DB_FuelCPUPStatesPageViewModelController_.Hide(pageToHide);
            }
        }

        //Create a new DBPageViewModel
        public override DBPageViewModel Create()
        {
            // Expects DoShow to have run already, since the page controller is only created there.
            return DB_FuelCPUPStatesPageViewModelController_.Create();
        }

        #endregion Implementation of DBAspectViewModelController
    }
}
