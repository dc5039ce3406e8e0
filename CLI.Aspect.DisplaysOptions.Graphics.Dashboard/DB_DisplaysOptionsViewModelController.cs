/*
 * Serves the display options page through one page controller that is kept in a static field and
 * shared by every instance. DoShow creates that controller on first use and shows pages through
 * it. DoHide forwards only once the controller exists, and Create returns the page view model from
 * it. The instance DoDestroy does nothing; only the static Cleanup destroys and clears the shared
 * controller.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
	public class DB_DisplaysOptionsViewModelController : DB_GraphicsAspectVMController
	{
		private static readonly string DB_DisplayOptions_Page_Dictionary = "pack://application:,,,/CLI.Aspect.DisplaysOptions.Graphics.Dashboard;component/Dictionaries/DB_DisplaysOptionsPageDictionary.xaml";
		private static readonly string DB_DisplayOptions_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

		// Page
		private static DB_DisplaysOptionsPageViewModelController DB_DisplaysOptionsPageViewModelController = null;

		protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
		{
			base.DoShowSelectorInvoker(pageToShow, pageToHide);
		}

		protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
		{
			// The page arguments are passed to the base in the same order as the show invoker.
			base.DoHideSelectorInvoker(pageToShow, pageToHide);
		}

		protected override void DoShow(IDBTreePage pageToShow)
		{
			if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException(nameof(pageToShow)); }

			if (DB_DisplaysOptionsPageViewModelController == null)
			{
				// The controller is created with this instance's name, and later instances reuse
				// it, so it keeps the name of the first instance that showed a page.
				DB_DisplaysOptionsPageViewModelController = new DB_DisplaysOptionsPageViewModelController(InstanceName);
			}
			DB_DisplaysOptionsPageViewModelController.Show(pageToShow);
		}

		protected override void DoHide(IDBTreePage pageToHide)
		{
			if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException(nameof(pageToHide)); }

			// A hide request that arrives before any show does nothing.
			if (DB_DisplaysOptionsPageViewModelController != null)
			{
				DB_DisplaysOptionsPageViewModelController.Hide(pageToHide);
			}
		}

		protected override void DoDestroy() { }

		internal static void Cleanup()
		{
			if (DB_DisplaysOptionsPageViewModelController != null)
			{
				DB_DisplaysOptionsPageViewModelController.Destroy();
				DB_DisplaysOptionsPageViewModelController = null;
			}
		}

		public override DBPageViewModel Create()
		{
			// Relies on DoShow having already run, because only DoShow creates the shared page
			// controller.
			return DB_DisplaysOptionsPageViewModelController.Create();
		}
	}
}
