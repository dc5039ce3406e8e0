/*
 * Keeps the PowerPlay page view model in step with the aspect. The base class is set up to report
 * aspect changes and calls DoAspectValueChanges, which hands the current SPowerPlayDPPE to
 * PopulateAspect. The Default command is wired in the constructor and asks the runtime, through
 * IPowerPlayDPPEAspect, to request its defaults. AtDefault lets the base class tell whether there
 * is anything left to restore.
 */
using System;
using VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Dashboard
{
    /// <summary>
    /// Links the PowerPlay page's view model with the aspect's SPowerPlayDPPE while the page shows; Default asks the
    /// runtime aspect for its default values.
    /// </summary>
    internal sealed class DB_PowerPlayDPPEPageViewModelController : DBPageViewModelController
    {
        internal readonly DB_PowerPlayDPPEPageViewModel DB_PowerPlayDPPEPageViewModel_;

        private SPowerPlayDPPE SPowerPlayDPPE
        {
            // This is null until the base class holds a state of this type, so every use in this
            // class checks for null first.
            get { return SAspect as SPowerPlayDPPE; }
        }

        internal DB_PowerPlayDPPEPageViewModelController(string name, IDBTreeLocation location, IDBAspect iDBAspect)
            : base(new DB_PowerPlayDPPEPageViewModel("DB_PowerPlayDPPEPageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            DB_PowerPlayDPPEPageViewModel_ = ViewModel as DB_PowerPlayDPPEPageViewModel;
            DB_PowerPlayDPPEPageViewModel_.Default_Command = new RelayCommand(Default_Command_Execute);
        }

        protected sealed override void DoDestroy()
        {
            DB_PowerPlayDPPEPageViewModel_.Destroy();
            base.DoDestroy();
        }

        protected sealed override bool AtDefault()
        {
            // With no state the page counts as at default. Otherwise every feature must be at its
            // default, and an empty Features array also counts as at default.
            return SPowerPlayDPPE == null || Array.TrueForAll(SPowerPlayDPPE.Features, feature => feature.AtDefault());
        }

        protected sealed override bool ShowDefault()
        {
            return true;
        }

        public void Default_Command_Execute(object param)
        {
            IPowerPlayDPPEAspect aspect = SPowerPlayDPPE == null ? null : SPowerPlayDPPE.IAspect as IPowerPlayDPPEAspect;
            if (aspect != null)
            {
                // The default request goes to the runtime aspect through its interface rather than
                // through Put; the page then gets the new values like any other aspect change,
                // through DoAspectValueChanges.
                aspect.SetDefaults();
            }
        }

        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            DB_PowerPlayDPPEPageViewModel_.PopulateAspect(SPowerPlayDPPE);
        }
    }
}
