/*
 * Serves every instance of this aspect controller through one static page controller. The first
 * DoShow creates that page controller. Show, hide and Create are forwarded to it. Cleanup removes
 * the static data template and destroys the page controller, so the next DoShow builds a fresh
 * one. Create relies on an earlier DoShow having made the page controller.
 */
using System.Windows;


using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Aspect.DPPE.Fuel.Shared;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DPPE.Fuel.Dashboard
{
	public class DB_FuelDPPEViewModelController : DBAspectViewModelController
	{
	    /// <summary>The page controller is made on the first show (DoShow); this one has no view model of its own.</summary>
	    public DB_FuelDPPEViewModelController(string name)
	        : base(null, name, null)
	    {
	    }

		//Dictionaries
		private static readonly string DB_FuelDPPE_Dictionary = "pack://application:,,,/CLI.Aspect.DPPE.Fuel.Dashboard;component/Dictionaries/DB_FuelDPPEDictionary.xaml";

		//IMPORTANT- To be statically used
		private static DB_FuelDPPEPageViewModelController DB_FuelDPPEPageViewModelController_ = null;

		/// <summary>
		/// Cleanup removes this template from DBUI and clears it.
		/// </summary>
		private static DataTemplate DB_FuelDPPEDataTemplate = null;

		/// <summary>
		/// Left empty because the static page controller outlives each instance and is destroyed in
		/// Cleanup instead.
		/// </summary>
		protected override void DoDestroy()
		{
		}

		/// <summary>
		/// Each field is released only if set, so repeated calls are harmless.
		/// </summary>
		internal static void Cleanup()
		{
			if (null != DB_FuelDPPEDataTemplate)
			{
				DBUI.RemoveDataTemplate(DB_FuelDPPEDataTemplate);
				DB_FuelDPPEDataTemplate = null;
			}

			if (null != DB_FuelDPPEPageViewModelController_)
			{
				DB_FuelDPPEPageViewModelController_.Destroy();
				DB_FuelDPPEPageViewModelController_ = null;
			}
		}

		protected override void DoShow(IDBTreePage pageToShow)
		{
			// Later instances reuse the existing controller, which keeps the first instance's
			// name.
			if (null == DB_FuelDPPEPageViewModelController_)
			{
				DB_FuelDPPEPageViewModelController_ = new DB_FuelDPPEPageViewModelController(InstanceName);
			}

			DB_FuelDPPEPageViewModelController_.Show(pageToShow);
		}

		protected override void DoHide(IDBTreePage pageToHide)
		{
			// A hide before any show does nothing.
			if (null != DB_FuelDPPEPageViewModelController_)
			{
				DB_FuelDPPEPageViewModelController_.Hide(pageToHide);
			}
		}

		public override DBPageViewModel Create()
		{
			return DB_FuelDPPEPageViewModelController_.Create();
		}
	}
}
