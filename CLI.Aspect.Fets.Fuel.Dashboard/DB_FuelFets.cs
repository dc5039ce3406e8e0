using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.Fets.Fuel.Shared;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.Fets.Fuel.Dashboard
{
    #region Master Class : DB_FuelFets
    public sealed partial class DB_FuelFets : DBAspect
    {
        #region private Data Members

        private SCaste SCaste_;
        /// <summary>
        /// Help topic key handed to the navigation leaf; it is passed through as is and not read
        /// here.
        /// </summary>
        private static readonly string FuelFets_HELP = "cot1279219275484";
        private static readonly string FuelFets_ModelController = "FuelFetsModelController";

        #endregion



        #region Private Static Helpers

        /// <summary>
        /// Name given to every DB_FuelFets built by Check, used as the aspect's name in the base
        /// class.
        /// </summary>
        private static readonly string myName = "FuelFets";


        #endregion

        #region Public Static Methods

        /// <summary>
        /// If This Tests and Passes then DB_FuelFets is added to the collection of DBAspects from which
        /// all possible <see cref="IDBAspect"/>s are retrieved.  <paramref name="adapter"/> is the
        /// <see cref="HAdapter"/> that contains the <see cref="SFuelFets"/> to be tested.
        /// </summary>
        /// <param name="adapter">
        /// The <see cref="HAdapter"/> containing the <see cref="SFuelFets"/> to be tested.  Drilling down
        /// through <paramref name="adapter"/>..SAdapter..IAdapter to get
        /// to the <see cref="SFuelFets"/>.
        /// </param>
        public static void Check(HAdapter adapter)
        {
            try
            {
                // The aspect is looked up twice; the cast below still needs its own null test
                // because the stored aspect may not be an SFuelFets.
                if (adapter.SAdapter.IAdapter.GetSAspect(SFuelFets.AspectName) != null)
                {
                    DB_FuelFets dBFuelFets;

                    SFuelFets sFuelFets = adapter.SAdapter.IAdapter.GetSAspect(SFuelFets.AspectName) as SFuelFets;

                    // An aspect that exists but is not VisibleToPRIRETIA adds no page at all, so
                    // the dashboard shows nothing for it.
                    if (sFuelFets != null && sFuelFets.VisibleToPRIRETIA)
                    {
                        dBFuelFets = new DB_FuelFets(myName, adapter, sFuelFets);
                        // A constructor never returns null, so this test always passes; failures
                        // arrive as exceptions instead.
                        if (dBFuelFets != null)
                        {
                            adapter.AspectList.Add(dBFuelFets);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while checking is logged and swallowed, so one bad adapter leaves
                // its aspect list without this page rather than stopping the other checks.
                LogMessages.Exception(ex);
            }
        }
        #endregion

        #region Master Class Overrides/Hides/New

        #region From DBAspect/IDBAspect : Server Methods

        /// <summary>
        /// Called when we intentionally disconnect from the ACEAdapter.
        /// </summary>
        public override void Destroy()
        {
            return;
        }
        #endregion


        /// <summary>
        /// Equivalent to a static destructor.  It should clean up any Static Data  before the process
        /// hosting Dialogs exits.  Typically "main" will call this.
        /// </summary>
        public static void Cleanup()
        {
            return;
        }
        
        #endregion

        #region master Constructors & Destructor

        public DB_FuelFets(string name, HAdapter adapter, SFuelFets sFuelFets) :
                    base(name, adapter, SFuelCaste.CasteName)
        {
            // Every argument is required; the base constructor has already run with them before
            // this test.
            if (name == null || adapter == null || sFuelFets == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            base.SAspect = sFuelFets;
            // The caste is read from the adapter at build time and kept for the life of this
            // aspect.
            SCaste_ = adapter.Caste.SCaste;
        }
        #endregion
    }
    #endregion
}
