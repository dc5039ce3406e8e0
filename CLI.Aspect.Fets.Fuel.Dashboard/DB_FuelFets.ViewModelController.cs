using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Fets.Fuel.Dashboard
{
    #region public class : DB_FuelFetsViewModelController
    public class DB_FuelFetsViewModelController : DBAspectViewModelController
    {
        /// <summary>The page controller is made on the first show (DoShow); this one has no view model of its own.</summary>
        public DB_FuelFetsViewModelController(string name)
            : base(null, name, null)
        {
        }

        #region private Data Members

        /// <summary>
        /// Static, so every DB_FuelFetsViewModelController shares one page controller, and it
        /// outlives Destroy until Cleanup runs.
        /// </summary>
        private static DB_FuelFetsPageViewModelController DB_FuelFetsPageViewModelController_ = null;
        /// <summary>
        /// Pack URI for the resource dictionary inside this assembly; the URI is declared here but
        /// not read in this file.
        /// </summary>
        private static readonly string DB_FuelFets_Dictionary = "pack://application:,,,/CLI.Aspect.Fets.Fuel.Dashboard;component/Dictionaries/DB_FuelFetsDictionary.xaml";

        #endregion

        #region protected Methods

        /// <summary>
        /// The inverse of <see cref="DB_FuelFetsViewModelController.Initialize"/>
        /// </summary>
        protected override void DoDestroy()
        {
            // The shared page controller is left alone here; only Cleanup destroys it.
            base.DoDestroy();
        }

        #endregion

        #region internal Static Methods

        /// <summary>
        /// Equivalent to a static destructor.  It should clean up any Static Data  before the process
        /// hosting Dialogs exits.  Typically "main" will call this.
        /// </summary>
        internal static void Cleanup()
        {
            if (DB_FuelFetsPageViewModelController_ != null)
            {
                DB_FuelFetsPageViewModelController_.Destroy();
                DB_FuelFetsPageViewModelController_ = null;
            }
        }
        #endregion

        #region protected Methods

        /// <summary>
        /// If you have any of your <see cref="DBPageViewModelController"/>s and set 
        ///  <see cref="DBPageViewModelController.IsActive"/> to true then anyone listening to
        /// the <see cref="DBPageViewModelController.Active_Changed"/> notifications will be notified
        /// that this controller is the active one.
        /// </summary>
        /// <param name="pageToShow">
        /// The current <see cref="DBTreePage"/> that wants to use <see cref="DBPageViewModelController"/>.
        /// </param>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            // Created on the first show and then reused; the instance name of whichever controller
            // shows first becomes its name.
            if (DB_FuelFetsPageViewModelController_ == null)
            {
                DB_FuelFetsPageViewModelController_ = new DB_FuelFetsPageViewModelController(InstanceName);
            }
            DB_FuelFetsPageViewModelController_.Show(pageToShow);
        }

        /// <summary>
        /// Called when the <see cref="IDBTreePage"/> sends notification
        /// that it is losing focus.
        /// </summary>
        /// <param name="pageToHide"></param>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            // A hide that comes before any show is ignored.
            if (DB_FuelFetsPageViewModelController_ != null)
            {
                DB_FuelFetsPageViewModelController_.Hide(pageToHide);
            }
        }
        #endregion

        #region public Static Methods

        /// <summary>
        /// Simple method to get the DB_FuelFetsPageViewModel.  It simply gives you access to the singleton of 
        /// DB_FuelFetsPageViewModelController.
        /// </summary>
        /// <returns>DB_FuelFetsPageViewModel object with the values of DB_FuelFetsPageViewModel</returns>
        public override DBPageViewModel Create()
        {
            // Before the first DoShow the field is still null, so calling this first throws
            // NullReferenceException.
            return DB_FuelFetsPageViewModelController_.Create();
        }
        #endregion
    }
    #endregion
}
