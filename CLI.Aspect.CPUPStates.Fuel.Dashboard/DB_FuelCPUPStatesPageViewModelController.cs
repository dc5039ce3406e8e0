/*
 * Controls the CPUPStates dashboard page: it creates the page view model, binds that view model's
 * default command, and reloads it from the aspect state whenever the base class reports an aspect
 * value change. The constructor asks the base for both caste and aspect change notifications.
 * DoAspectValueChanges passes the current aspect to PopulateAspect, and DoDestroy destroys the
 * view model this controller owns. The page reports itself as always at default and never offers a
 * default action.
 */
using VELVIVEX.LOG.Foundation;

using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private.Fuel;

using VELVIVEX.CLI.Component.Client.Shared.Private;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Fuel.Shared;

using VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Shared;

namespace VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Dashboard
{
    sealed internal class DB_FuelCPUPStatesPageViewModelController : DBPageViewModelController
    {
        #region Data Members

        /// <summary>
        /// The same object as the base ViewModel, cast once in the constructor so the typed members
        /// can be used.
        /// </summary>
        internal readonly DB_FuelCPUPStatesPageViewModel DB_FuelCPUPStatesPageViewModel_;

        #endregion
        #region Properties

        /// <summary>
        /// Null when SAspect is null or is not an SFuelCPUPStates, so PopulateAspect can be given
        /// null.
        /// </summary>
        private SFuelCPUPStates SFuelCPUPStates
        {
            get
            {
                if (SAspect != null)
                {
                    return SAspect as SFuelCPUPStates;
                }
                return null;
            }
        }
        #endregion
        #region Constructors/Destructors/Cleanup
        /// <summary>
        /// The view model is built inside the base call and null is passed as the model, so the
        /// typed field is read back from ViewModel afterwards.
        /// </summary>
        internal DB_FuelCPUPStatesPageViewModelController(string name)
            : base(new DB_FuelCPUPStatesPageViewModel("DB_FuelCPUPStatesPageViewModel"), name, null,
                        (DBPageViewModelController_Notification_Type.DBCaste_Changes |
                        DBPageViewModelController_Notification_Type.DBAspect_Changes))
        {
            //Create a view model. A Controller is a view model wrapped around a model
            //note: DB_FuelCPUPStatesPageViewModelController is not wrapped around a model
            DB_FuelCPUPStatesPageViewModel_ = ViewModel as DB_FuelCPUPStatesPageViewModel;
            DB_FuelCPUPStatesPageViewModel_.Default_Command = new RelayCommand(Default_Command_Execute);
        }
        #endregion
        #region Implementation of BaseViewModelController

        sealed protected override void DoDestroy()
        {
            DB_FuelCPUPStatesPageViewModel_.Destroy();
        }

        #endregion Implementation of BaseViewModelController
        #region Implementation of DBPageViewModelController

        /// <summary>
        /// Always true, so the base treats the page as already at its default settings whatever the
        /// aspect holds.
        /// </summary>
        sealed protected override bool AtDefault()
        {
            bool b = true;
            return b;
        }
        sealed protected override bool ShowDefault()
        {
            return false;
        }
        public void Default_Command_Execute(object param)
        {

        }

        //Do not call in creator - This is called in initialize call
        sealed protected override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            // Reads the aspect through the typed property on each change rather than caching it,
            // so the view model always reflects the current SAspect.
            DB_FuelCPUPStatesPageViewModel_.PopulateAspect(SFuelCPUPStates);
        }

        #endregion Implementation of DBPageViewModelController

    }
}
