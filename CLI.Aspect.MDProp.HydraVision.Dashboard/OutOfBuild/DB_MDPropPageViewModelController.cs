/*
 * Backs the multi-desktop settings page: the constructor builds the page view model and binds each
 * of its commands to a handler here. When the aspect changes, DoAspectValueChanges calls
 * PopulateUI, which caches the aspect if it is newer. PopulateUI then reads the last used desktop
 * count from the current user's registry to build the desktop count choices, and sets the
 * checkboxes, images and visibilities. The command handlers copy one view model value back into
 * the cached aspect's Requested field and push it with IAspect.Put. AtDefault compares the
 * features with their defaults and enables the Default button only when something differs.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.Win32;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private.Hydravision;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Dashboard
{
	internal sealed class
	DB_MDPropPageViewModelController : DBPageViewModelController
	{

		/// <summary>
		/// Taken from the base class's ViewModel in the constructor; every handler reads and writes
		/// the page through it.
		/// </summary>
		internal readonly DB_MDPropPageViewModel DB_MDPropPageViewModel_;

		private VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect IDBAspect_;
		private VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeLocation IDBTreeLocation_;


		/// <summary>
		/// Overwritten on each populate; it is both the first desktop count offered and the offset
		/// used to turn a count into a list index.
		/// </summary>
		private int
		LastUsed						= 2;
		/// <summary>
		/// True while PopulateUI fills the page, so selection changes it causes are not written
		/// back as user requests.
		/// </summary>
		private	bool
		PopulatingAspect_				= false;
		
		/// <summary>
		/// Upper bound of the desktop count list and of counts accepted from the combo box.
		/// </summary>
		private	static	readonly
		int
		MaxDeskCount = 9;

		private	static	readonly	string HKCUMultiDeskCurrent
			= @"Software\PRIRETIA\HydraVision2k\MultiDesk\Current";

		/// <summary>
		/// Null until PopulateUI receives a newer aspect; SetDefaults and the command handlers
		/// dereference it without a check.
		/// </summary>
		private	SMDProp	SMDProp_;

// ------------------------------- Self control -----------------------------------

		internal
		DB_MDPropPageViewModelController
		(
				string					name,
				VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeLocation	treeLocation,
				VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect iDBAspect
		)
		:
		base(
				new DB_MDPropPageViewModel("DB_MDPropPageViewModel"),
				name,
				null,
				DBPageViewModelController_Notification_Type.DBAspect_Changes
				)
		{
			IDBTreeLocation_ = treeLocation;
			IDBAspect_ = iDBAspect;
			// The constructor passes a new DB_MDPropPageViewModel to the base, so this cast yields
			// that instance.
			DB_MDPropPageViewModel_		=	ViewModel as DB_MDPropPageViewModel;
			DB_MDPropPageViewModel_.EnableMDCheckBoxCommand	=	new RelayCommand(EnableMDCheckBoxCommand);
			DB_MDPropPageViewModel_.SwitchDesktopsWithMousewheelCommand	= new	RelayCommand(SwitchDesktopsWithMousewheelCommand);
			DB_MDPropPageViewModel_.PreservedDisplaySettingsCommand=	new	RelayCommand(PreservedDisplaySettingsCommand);
			DB_MDPropPageViewModel_.ShowIconOnSystemTrayCommand	= new	RelayCommand(ShowIconOnSystemTrayCommand);
			DB_MDPropPageViewModel_.DesktopsCountComboBoxSelectionChangedCommand	= new	RelayCommand(DesktopsCountComboBoxSelectionChangedCommand);

			DB_MDPropPageViewModel_.Default_Command							= new RelayCommand(Default_Command_Execute);

// ------------------------------------------------------------------------------------------
// static member of SMDProp. It describes a window message.
			SMDProp.WM_BRALATIA_MULTIVIEW =
				User32APIs.RegisterWindowMessage(SMDProp.APPIANMESSAGESTRING);
		}

		protected	sealed
		override
		void
		DoDestroy()
		{
			if(DB_MDPropPageViewModel_	!= null)
				DB_MDPropPageViewModel_.Destroy();

			base.DoDestroy();
		}



		public void SetDefaults()
		{
			// Each feature's Requested value is reset to its Default, and then the whole aspect is
			// pushed with one Put.
			SMDProp_.EnableMDFeature.Control.Requested		= SMDProp_.EnableMDFeature.Control.Default;
			SMDProp_.DeskCountFeature.Control.Requested		= SMDProp_.DeskCountFeature.Control.Default;
			SMDProp_.MousewheelFeature.Control.Requested		= SMDProp_.MousewheelFeature.Control.Default;
			SMDProp_.PreserveSettingsFeature.Control.Requested		= SMDProp_.PreserveSettingsFeature.Control.Default;
			SMDProp_.ShowIconFeature.Control.Requested		= SMDProp_.ShowIconFeature.Control.Default;
			SMDProp_.IAspect.Put(SMDProp_);
		}



		protected	sealed
		override
		bool
		AtDefault()
		{
			// With no cached aspect, the page counts as at default and the Default button is
			// disabled.
			bool retVal = true;

			if (SMDProp_ != null)
			{
				if (SMDProp_.EnableMDFeature.VisibleToPRIRETIA)
				{
					// Features whose access level is SuperUser are skipped; the retVal checks
					// below skip every later test once one feature is found off its default.
					if (SMDProp_.EnableMDFeature.Usability.Accessible != Privilege.SuperUser)
						retVal = SMDProp_.EnableMDFeature.Control.AtDefault();
				}

				if (retVal && SMDProp_.DeskCountFeature.VisibleToPRIRETIA)
					{
						if (SMDProp_.DeskCountFeature.Usability.Accessible != Privilege.SuperUser)
							retVal = SMDProp_.DeskCountFeature.Control.AtDefault();
					}

				if (retVal && SMDProp_.MousewheelFeature.VisibleToPRIRETIA)
				{
					if (SMDProp_.MousewheelFeature.Usability.Accessible != Privilege.SuperUser)
						retVal = SMDProp_.MousewheelFeature.Control.AtDefault();
				}

				if (retVal && SMDProp_.PreserveSettingsFeature.VisibleToPRIRETIA)
				{
					if (SMDProp_.PreserveSettingsFeature.Usability.Accessible != Privilege.SuperUser)
						retVal = SMDProp_.PreserveSettingsFeature.Control.AtDefault();
				}

				if (retVal && SMDProp_.ShowIconFeature.VisibleToPRIRETIA)
				{
					if (SMDProp_.ShowIconFeature.Usability.Accessible != Privilege.SuperUser)
						retVal = SMDProp_.ShowIconFeature.Control.AtDefault();
				}
			}

			if (DB_MDPropPageViewModel_ != null)
			{
				// The button is enabled exactly when some checked feature differs from its
				// default.
				DB_MDPropPageViewModel_.Default_Button_IsEnabled = (retVal)? false:true;
			}

			return	retVal;
		}


		protected	sealed
		override
		bool
		ShowDefault()
		{
			return	true;
		}

		public
		void
		Default_Command_Execute(object param)
		{
			SetDefaults();
		}


		protected	sealed
		override
		void
		DoAspectValueChanges(SCCAA newSCCAA)
		{
			// A value that is not an SAspect is ignored; exceptions from populating are logged,
			// not rethrown.
			SAspect	newSAspect	= newSCCAA as SAspect;
			if(newSAspect != null)
			{

				try
				{
					PopulateUI(newSAspect);
				}
				catch(Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

// ------------------------------- End Self control -----------------------------------

		private	void
		PopulateUI
		(
				SAspect				newSAspect
		)
		{
			if(newSAspect == null)
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");

			SMDProp SMDProp	=newSAspect	as SMDProp;
			if(SMDProp == null)
			{
				LogMessages.LogError("Invalid SMDProp Aspect");
			}
			else
			{
			// Set before the newer-version test, so it is raised for stale aspects too; it is
			// cleared again after the block.
			PopulatingAspect_ = true;

			// Older or equal aspects leave the cached aspect and the page unchanged, and only
			// AtDefault runs.
			if(SMDProp.IsNewerThan(SMDProp_))
			{
				SMDProp_ = SMDProp;

				RegistryKey	readKey	=	null;
				try
				{
					readKey	=	Registry.CurrentUser.OpenSubKey(HKCUMultiDeskCurrent);
					LastUsed	= -1;
					if (readKey	!=	null)
					{
						// A stored value that is not an int fails this cast; the catch below logs
						// it and skips the rest of the page update.
						LastUsed	= (int)readKey.GetValue("LastUsed",	-1);
					}
					// The increment makes the stored value exclusive. For example, a stored 3
					// gives choices 4 to 9, and no key gives choices 2 to 9, as a missing value does.
					if ((++LastUsed) == 0)
					{
						LastUsed	= 2;
					}
					ObservableCollection<int> tempDesktopsCount = new ObservableCollection<int>();
					// Builds the choices from LastUsed up to MaxDeskCount inclusive, so a LastUsed
					// above 9 gives an empty list.
					for (int i = LastUsed;  i <= MaxDeskCount; i++ )
					{
						tempDesktopsCount.Add(i);
	}
					DB_MDPropPageViewModel_.DesktopsCount = tempDesktopsCount;

					// The index is the requested count minus the first choice: with choices 4 to 9
					// and Requested 6, index 2 selects 6. A requested count below the first choice
					// gives an out-of-range index, and the catch below leaves the later properties
					// unset.
					DB_MDPropPageViewModel_.DesktopsCountComboBoxSelectedItem =
						tempDesktopsCount[SMDProp_.DeskCountFeature.Control.Requested - LastUsed];

					DB_MDPropPageViewModel_.EnableMDCheckBoxIsChecked =
							SMDProp_.EnableMDFeature.Control.Requested;
					DB_MDPropPageViewModel_.SwitchDesktopsWithMousewheelIsChecked =
							SMDProp_.MousewheelFeature.Control.Requested;
					DB_MDPropPageViewModel_.PreservedDisplaySettingsIsChecked =
							SMDProp_.PreserveSettingsFeature.Control.Requested;
					DB_MDPropPageViewModel_.ShowIconOnSystemTrayIsChecked =
							SMDProp_.ShowIconFeature.Control.Requested;
					DB_MDPropPageViewModel_.EnableDisableMDImage =
							(DB_MDPropPageViewModel_.EnableMDCheckBoxIsChecked) ?
							DBUI.FindResource("DB_MDPropGraphics_Multidesk_enabled_new3") as DataTemplate:
							DBUI.FindResource("DB_MDPropGraphics_Multidesk_disabled_new3") as DataTemplate;
					// The options count as available only when a window of class
					// SMDProp.MDClassName exists and multi-desktop is checked.
					bool legacyMDinstalled =
							(IntPtr.Zero != User32APIs.FindWindow(SMDProp.MDClassName, null) &&
							DB_MDPropPageViewModel_.EnableMDCheckBoxIsChecked	);
					DB_MDPropPageViewModel_.StartDesktopNumberImageVisibility =
							(legacyMDinstalled) ?
							Visibility.Visible :	Visibility.Hidden;
					DB_MDPropPageViewModel_.EndDesktopNumberImageVisibility =
							(legacyMDinstalled) ?
							Visibility.Visible :	Visibility.Hidden;
					DB_MDPropPageViewModel_.FromToVisibility =
							(legacyMDinstalled) ?
							Visibility.Visible :	Visibility.Hidden;
					DB_MDPropPageViewModel_.SwitchDesktopsWithMousewheelIsEnabled = legacyMDinstalled;
					DB_MDPropPageViewModel_.PreservedDisplaySettingsIsEnabled = legacyMDinstalled;
					DB_MDPropPageViewModel_.ShowIconOnSystemTrayIsEnabled = legacyMDinstalled;
					DB_MDPropPageViewModel_.DesktopsCountComboBoxIsEnabled = legacyMDinstalled;
				// The following also limits availability and visibility
					DB_MDPropPageViewModel_.SwitchDesktopWithMousewheelImageVisibility =
							(legacyMDinstalled &&
							DB_MDPropPageViewModel_.SwitchDesktopsWithMousewheelIsChecked)?
							Visibility.Visible : Visibility.Hidden;
					DB_MDPropPageViewModel_.PreserveDisplaySettingsImageVisibility =
							(legacyMDinstalled &&
							DB_MDPropPageViewModel_.PreservedDisplaySettingsIsChecked)?
							Visibility.Visible : Visibility.Hidden;
					DB_MDPropPageViewModel_.ShowIconOnSystemTrayImageVisibility =
							(legacyMDinstalled &&
							DB_MDPropPageViewModel_.ShowIconOnSystemTrayIsChecked)?
							Visibility.Visible : Visibility.Hidden;
					// On Windows 8 or later, the mousewheel option and its image are collapsed,
					// which overrides the image visibility set just above.
					DB_MDPropPageViewModel_.SwitchDesktopsWithMousewheelVisibility =
							DB_MDPropPageViewModel_.SwitchDesktopWithMousewheelImageVisibility  =
										(Utilities.OSVersion >= OSVersions.Windows8) ?
										Visibility.Collapsed : Visibility.Visible;
				}
				catch	(Exception	ex)
				{
					LogMessages.Exception(ex);
				}
				finally
				{
					if (readKey	!=	null)
					{
						readKey.Close();
					}
				}
			}
			}
		PopulatingAspect_ = false;
		// Run after every populate, so the Default button tracks the newly shown values.
		AtDefault();
		}

		private void EnableMDCheckBoxCommand(object param)
		{
			if(DB_MDPropPageViewModel_ != null)
			{
				// The checkbox binding has already updated the view model, so its state is copied
				// as the request and pushed at once.
				SMDProp_.EnableMDFeature.Control.Requested	= DB_MDPropPageViewModel_.EnableMDCheckBoxIsChecked;
				SMDProp_.IAspect.Put(SMDProp_);
			}
		}

		private void SwitchDesktopsWithMousewheelCommand(object param)
		{
			if(DB_MDPropPageViewModel_ != null)
			{
				SMDProp_.MousewheelFeature.Control.Requested	= DB_MDPropPageViewModel_.SwitchDesktopsWithMousewheelIsChecked;
				SMDProp_.IAspect.Put(SMDProp_);
			}
		}

		private void PreservedDisplaySettingsCommand(object param)
		{
			if(DB_MDPropPageViewModel_ != null)
			{
				SMDProp_.PreserveSettingsFeature.Control.Requested	= DB_MDPropPageViewModel_.PreservedDisplaySettingsIsChecked;
				SMDProp_.IAspect.Put(SMDProp_);
			}
		}

		private void ShowIconOnSystemTrayCommand(object param)
		{
			if(DB_MDPropPageViewModel_ != null)
			{
				SMDProp_.ShowIconFeature.Control.Requested	= DB_MDPropPageViewModel_.ShowIconOnSystemTrayIsChecked;
				SMDProp_.IAspect.Put(SMDProp_);
			}
		}
		private void DesktopsCountComboBoxSelectionChangedCommand(object param)
		{
			// Ignores selection events raised while PopulateUI replaces the list and its selected
			// item.
			if (PopulatingAspect_)
				return;
			if (DB_MDPropPageViewModel_	!= null)
			{
				int selectedValue	= DB_MDPropPageViewModel_.DesktopsCountComboBoxSelectedItem;
				// Accepts only counts from 2 to MaxDeskCount that differ from the current request,
				// so reselecting the same count causes no Put.
				if (selectedValue >= 2 &&	selectedValue <= MaxDeskCount &&	selectedValue != SMDProp_.DeskCountFeature.Control.Requested)
				{
					SMDProp_.DeskCountFeature.Control.Requested		=	selectedValue;
					SMDProp_.IAspect.Put(SMDProp_);
				}
			}
		}
	}
}
