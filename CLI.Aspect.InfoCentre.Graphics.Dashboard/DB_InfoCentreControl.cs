/*
 * Shows an information-centre page inside a shared WinForms host. The constructor builds the host
 * view model that DoShow and DoHide use. DoShow creates the static InformationCentreForm on first
 * use, stamps it with the InfoType set by Initialize_Client and passes it to the view model to
 * show the page. Destroy_Client tears down this instance's view model. The static Cleanup_Client
 * disposes the shared form.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
	internal sealed class DB_InfoCentreControl : DB_GraphicsAspectVMController
	{
		//constructor

		DBPageWinformHostViewModel DBPageWinformHostViewModel_;

		internal DB_InfoCentreControl(string name_) : base
			(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
				   null, name_, null, PageScopeLevel.Global)
		{

			DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
		}

		// DBTreePageFactoryController override

		protected override sealed void DoShow(IDBTreePage pageToShow_)
		{
			if (pageToShow_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("pageToShow_");
			}

			if (MainForm == null)
			{
				// Created on first use only, so the constructor gets the InfoType of whichever
				// controller shows a page first.
				MainForm = new InformationCentreForm(InfoType);
			}
			// Set on every show because the form is shared, so the controller that last showed a
			// page decides what it displays.
			MainForm.InfoType = InfoType;
			

			DBPageWinformHostViewModel_.IDBPageForm = MainForm;
			DBPageWinformHostViewModel_.Show(pageToShow_);
		}

		protected override sealed void DoHide(IDBTreePage pageToHide)
		{
			if (pageToHide == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("pageToHide");
			}

			if (DBPageWinformHostViewModel_ != null)
			{
				DBPageWinformHostViewModel_.Hide(pageToHide);
			}
		}

		// General	
		private InformationType InfoType;

		/// <summary>
		/// Static, so one form serves every DB_InfoCentreControl instance until Cleanup_Client
		/// disposes it.
		/// </summary>
		private static InformationCentreForm MainForm;

		// Public methods		
		internal void Initialize_Client(InformationType _infoType)
		{
			InfoType = _infoType;


		}

		// Public methods
		internal void Destroy_Client()
		{
			if (DBPageWinformHostViewModel_ != null)
			{
				DBPageWinformHostViewModel_.Destroy();
				// Nulled so DoHide and a second Destroy_Client skip the destroyed view model.
				DBPageWinformHostViewModel_ = null;
			}

		}

		internal static void Cleanup_Client()
		{
			if (MainForm != null)
			{
				MainForm.Dispose();
				MainForm = null;
			}
		}

		internal static void Cleanup()
		{
		}
	}
}
