/*
 * Drives the fuel-fets page. The constructor creates the page view model and passes it to the base
 * controller, asking for aspect-change notifications. On each aspect change, DoAspectValueChanges
 * pushes the current aspect into the view model through PopulateAspect. DoDestroy tears the view
 * model down, and ShowDefault returning false keeps the page from being shown by default.
 */
using VELVIVEX.CLI.Aspect.Fets.Fuel.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Fets.Fuel.Dashboard
{
    internal sealed class DB_FuelFetsPageViewModelController : DBPageViewModelController
    {
        #region private Data Members

        internal readonly DB_FuelFetsPageViewModel DB_FuelFetsPageViewModel_;

        #endregion

        #region private Methods

        /// <summary>
        /// Yields null both when no aspect is attached and when the attached aspect is not an
        /// SFuelFets, because the as-cast returns null in that case.
        /// </summary>
        private SFuelFets SFuelFets
        {
            get
            {
                if (SAspect != null)
                    return SAspect as SFuelFets;
                return null;
            }
        }

        #endregion

        #region private Constructors & Cleanup

        internal DB_FuelFetsPageViewModelController(string name)
            : base((DBPageViewModel)(new DB_FuelFetsPageViewModel("DB_FuelFetsPageViewModel")), name, (BaseViewModelController)null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            // Typed reference to the base ViewModel, so DoDestroy and DoAspectValueChanges can
            // call Destroy and PopulateAspect without casting each time.
            DB_FuelFetsPageViewModel_ = ViewModel as DB_FuelFetsPageViewModel;
        }
        #endregion

        #region protected Methods

        /// <summary>
        /// <see cref="BaseViewModelController.DoDestroy"/>.
        /// </summary>
        protected override sealed void DoDestroy()
        {
            DB_FuelFetsPageViewModel_.Destroy();
        }

        /// <summary>
        /// Overrides <see cref="DBPageViewModelController.ShowDefault"/> and sets it to false.  
        /// That way each time the user switches <see cref="DBTreePage"/>s the current <see cref="DBPageViewModel"/>
        /// won't be shown.
        /// </summary>
        /// <returns></returns>
        protected override sealed bool ShowDefault()
        {
            return false;
        }

        /// <summary>
        /// <see cref="DBPageViewModelController.DoAspectValueChanges"/>.
        /// </summary>
        /// <param name="newSCCAA"></param>
        protected override sealed void DoAspectValueChanges(SCCAA newSCCAA)
        {
            // The newSCCAA argument is not used. The aspect is read through the SFuelFets property
            // instead, so a missing or wrong-type aspect reaches PopulateAspect as null, and
            // PopulateAspect then does nothing.
            DB_FuelFetsPageViewModel_.PopulateAspect(this.SFuelFets);
        }
    }
    #endregion
}
