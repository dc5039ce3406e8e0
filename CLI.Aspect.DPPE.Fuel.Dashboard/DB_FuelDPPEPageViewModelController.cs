/*
 * Connects the fuel page view model to the shared page controller base. The constructor builds the
 * view model, passes it to the base with caste and aspect change notification flags, and wires its
 * default command. Each aspect value change refills the view model from the current aspect.
 */
using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Component.Client.Shared.Private;

using VELVIVEX.CLI.Aspect.DPPE.Fuel.Shared;

namespace VELVIVEX.CLI.Aspect.DPPE.Fuel.Dashboard
{
	internal sealed class DB_FuelDPPEPageViewModelController : DBPageViewModelController
	{
		//Convenienc castes
		private SFuelDPPE SFuelDPPE
		{
			// Yields null when SAspect is null or is not an SFuelDPPE, since "as" gives null on a
			// failed cast.
			get { return (null != SAspect) ? (SAspect as SFuelDPPE) : null; }
		}

		//ViewModel
		internal readonly DB_FuelDPPEPageViewModel DB_FuelDPPEPageViewModel_ = null;

		internal DB_FuelDPPEPageViewModelController(string name)
			: base(new DB_FuelDPPEPageViewModel("DB_FuelDPPEPageViewModel"), name, null,
				   DBPageViewModelController_Notification_Type.DBCaste_Changes | DBPageViewModelController_Notification_Type.DBAspect_Changes)
		{
			DB_FuelDPPEPageViewModel_ = ViewModel as DB_FuelDPPEPageViewModel;
			DB_FuelDPPEPageViewModel_.Default_Command = new RelayCommand((param) => Default_Command_Execute(param)); 
		}

		protected sealed override void DoDestroy()
		{
			DB_FuelDPPEPageViewModel_.Destroy();
		}

		protected override sealed bool AtDefault()
		{
			// Always true, so the page is always reported as at its default.
			bool atDefault = true; 

			return atDefault;
		}

		protected override sealed bool ShowDefault()
		{
			return false; 
		}

		public void Default_Command_Execute(object param)
		{
		}

		protected override sealed void DoAspectValueChanges(SCCAA newSCCAA)
		{
			// The newSCCAA argument is not read; the view model is refilled from the cast aspect,
			// which may be null.
			DB_FuelDPPEPageViewModel_.PopulateAspect(SFuelDPPE);
		}
	}
}
