/*
 * Drives the display options page. It mirrors the graphics caste's display detection setting into
 * the page view model and writes the user's choices back. DoCasteValueChanges stores each incoming
 * SGraphicsCaste and calls PopulateUI, which copies Active, VisibleToPRIRETIA and
 * Control.Requested into the view model's enabled, visibility and checked properties. The command
 * handlers set Control.Requested on that stored caste and send it with Put. While PopulateUI
 * writes the view model, PopulatingAspect is set, and any command handler run during that time
 * returns without acting.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;
using System.Windows;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
	internal sealed class DB_DisplaysOptionsPageViewModelController : DBPageViewModelController
	{
		/// <summary>
		/// Typed handle on the base's ViewModel, taken with an as-cast in the constructor, so it is
		/// null if ViewModel is not this page view model type.
		/// </summary>
		internal readonly DB_DisplaysOptionsPageViewModel DB_DisplaysOptionsPageViewModel;
		private bool PopulatingAspect;
		/// <summary>
		/// Last graphics caste received in DoCasteValueChanges, null until the first one arrives.
		/// The Auto and Manual handlers use it only when DisplayDetection_IsEnabled is true, and
		/// only PopulateUI sets that, after this field is assigned.
		/// </summary>
		private SGraphicsCaste SGraphicsCaste;
		internal DB_DisplaysOptionsPageViewModelController(string name) : base(new DB_DisplaysOptionsPageViewModel("DB_DisplaysOptionsPageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBCaste_Changes)
		{
			// set up here to be here as ViewModel will be created by here as its base class passes ViewModelType up, so it is valid now
			// set UI flags
			DB_DisplaysOptionsPageViewModel = ViewModel as DB_DisplaysOptionsPageViewModel;
			// set initial view model parameters through the funcions called by events
			DB_DisplaysOptionsPageViewModel.Default_Command = new RelayCommand(Default_Command_Execute);
			DB_DisplaysOptionsPageViewModel.AutoDetect_Command = new RelayCommand(AutoDetect_Command_Execute);
			DB_DisplaysOptionsPageViewModel.ManualDetect_Command = new RelayCommand(ManualDetect_Command_Execute);
			PopulatingAspect = false;
		}

		protected sealed override void DoDestroy()
		{
			DB_DisplaysOptionsPageViewModel.Destroy();
			base.DoDestroy();
		}

		/// <summary>
		/// True when no caste has arrived yet or when the display detection setting is at its
		/// default.
		/// </summary>
		protected sealed override bool AtDefault()
		{
			var retval = true;
			if (SGraphicsCaste != null)
			{
				if (!SGraphicsCaste.DisplaysOptionsInfo.DisplayDetection.AtDefault())
					retval = false;
			}
			return retval;
		}

		protected sealed override bool ShowDefault()
		{
			return true;
		}
		public void Default_Command_Execute(object param)
		{
			if (PopulatingAspect)
				return;

			// Default the Display Detection Radio Button Option
			bool changes = false;
			try
			{
				if (SGraphicsCaste != null)
				{
					// Default the Display Detection Radio Button Option
					var dd = SGraphicsCaste.DisplaysOptionsInfo.DisplayDetection;
					// Resets only a visible option that is not already at its default, so Put is
					// sent only when a value actually changed.
					if ((dd.VisibleToPRIRETIA) && !dd.AtDefault())
					{
						// Set the radio button to the default
						dd.Control.Requested = dd.Control.Default;
						changes = true;
					}
				}
				if (changes)
				{
					Put(SGraphicsCaste);
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		public void AutoDetect_Command_Execute(object param)
		{
			if (PopulatingAspect)
				return;

			try
			{
				// The radio flags are updated first and unconditionally, so the page shows the
				// choice even when detection is disabled and nothing is sent.
				DB_DisplaysOptionsPageViewModel.AutoDetect_IsChecked = true;
				DB_DisplaysOptionsPageViewModel.ManualDetect_IsChecked = false;

				if (DB_DisplaysOptionsPageViewModel.DisplayDetection_IsEnabled)
				{
					SGraphicsCaste.DisplaysOptionsInfo.DisplayDetection.Control.Requested = DisplayDetection.Automatic;
					Put(SGraphicsCaste);
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		public void ManualDetect_Command_Execute(object param)
		{
			if (PopulatingAspect)
				return;

			try
			{
				// Mirror of the automatic handler: the flags always change, but Requested is
				// written and sent with Put only when detection is enabled.
				DB_DisplaysOptionsPageViewModel.ManualDetect_IsChecked = true;
				DB_DisplaysOptionsPageViewModel.AutoDetect_IsChecked = false;

				if (DB_DisplaysOptionsPageViewModel.DisplayDetection_IsEnabled)
				{
					SGraphicsCaste.DisplaysOptionsInfo.DisplayDetection.Control.Requested = DisplayDetection.Manual;
					Put(SGraphicsCaste);
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
		{
			// to avoid irregular updates to hardware controlled checkboxes in DoCasteValueChanges, PopulateUI is only done for Aspect only
			if (newSCCAA is SAspect)
				PopulateUI();
		}

		protected sealed override void DoCasteValueChanges(SCCAA newSCCAA)
		{
			// Only graphics castes are kept; any other caste leaves the stored caste and the page
			// unchanged.
			if (newSCCAA is SCaste sc)
			{
				if (sc is SGraphicsCaste sgc)
				{
					SGraphicsCaste = sgc;
					PopulateUI();
				}
			}
		}

		private void PopulateUI()
		{
			if (SGraphicsCaste == null)
			{ LogMessages.ReportNullArgumentAndThrowException("SDisplaysOptions, SGraphicsCaste"); }
			else
			{
				// The flag is cleared after the try/catch, so an exception while copying values
				// still leaves it false and does not block later commands.
				PopulatingAspect = true;
				try
				{
					// enable the Display Detection
					DB_DisplaysOptionsPageViewModel.DisplayDetection_IsEnabled = SGraphicsCaste.DisplaysOptionsInfo.DisplayDetection.Active;
					DB_DisplaysOptionsPageViewModel.DisplayDetection_Visibility = (SGraphicsCaste.DisplaysOptionsInfo.DisplayDetection.VisibleToPRIRETIA) ? Visibility.Visible : Visibility.Collapsed;

					// Both checks are computed separately, so a Requested value that is neither
					// Automatic nor Manual leaves both options unchecked.
					DB_DisplaysOptionsPageViewModel.AutoDetect_IsChecked = (SGraphicsCaste.DisplaysOptionsInfo.DisplayDetection.Control.Requested == DisplayDetection.Automatic) ? true : false;
					DB_DisplaysOptionsPageViewModel.ManualDetect_IsChecked = (DisplayDetection.Manual == SGraphicsCaste.DisplaysOptionsInfo.DisplayDetection.Control.Requested) ? true : false;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
				PopulatingAspect = false;
			}

			// Set the Default Button state
			AtDefault();
		}
	}
}
