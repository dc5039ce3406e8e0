/*
 * A dashboard page controller for custom display resolutions, working on a shared SDeviceLCD
 * aspect. Aspect updates come in through DoAspectValueChanges, which rebuilds the view model's
 * mode list from the requested custom mode list and rebinds the page commands. The add, remove and
 * verify commands each set ActionType.Requested on that aspect and Put it; remove and verify then
 * call Apply on the adapter's component. Warnings are shown as message boxes, and some of them can
 * be dismissed through flags kept in settings. A single static revert handler is shared by all
 * live instances; the instance that subscribed it passes the subscription on to another live
 * controller when it is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.CCCMessageBox;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
	#region
	public sealed class DB_LCDCustomResPageViewModelController : DBPageViewModelController
	{
		/// <summary>
		/// Cast from the base ViewModel, which the base constructor call receives as a new
		/// DB_CustomResPageViewModel.
		/// </summary>
		internal readonly DB_CustomResPageViewModel DB_CustomResPageViewModel_;
		/// <summary>
		/// Set from the latest aspect in PopulateUI and null until then; commands, Cancel and the
		/// revert handler all dereference it.
		/// </summary>
		private SDeviceLCD S_;
		private SGraphicsAdapter SGA_;
		private IDBAspect IDBAspect_;
		/// <summary>
		/// Held per instance, so Apply goes to the component of this controller's adapter.
		/// </summary>
		private IComponent IComponent_;
		/// <summary>
		/// Runtime path holding the disclaimer flag and the hide-warning flag.
		/// </summary>
		private string[] RegRuntimeLocation ={ "Runtime", "Graphics", "CustomResolutions" };
		/// <summary>
		/// Dashboard path holding the dismissable delete and SLS delete warning flags.
		/// </summary>
		private string[] RegDashboardLocation ={ "Dashboard", "Graphics", "CustomResolutions" };
		private static readonly string RegUserKey = "UserDisclaimer_Accepted";
		private static readonly string HideDeleteWarnKey = "HideDeleteWarning";
		private static readonly string HideSLSDeleteWarnKey = "HideSLSDeleteWarning";
		private static readonly string HideWarnKey = "HideWarning";
		/// <summary>
		/// Static, so at most one delegate is subscribed to RevertAfterComponentUpdated across all
		/// instances; its Target identifies the controller that owns the subscription.
		/// </summary>
		private static RequestRevertDialog RequestRevertDialog = null;
		/// <summary>
		/// Added to in the constructor and removed from in DoDestroy, so DoDestroy can hand the
		/// revert subscription to a controller that is still alive.
		/// </summary>
		private static readonly List<DB_LCDCustomResPageViewModelController> LiveControllers = new List<DB_LCDCustomResPageViewModelController>();
		/// <summary>
		/// Passed to the revert message box as its countdown in seconds.
		/// </summary>
		private const int REVERT_TIMER_SECONDS = 15;

		public DB_LCDCustomResPageViewModelController(string name, IDBAspect idbAspect, bool isNullDriver)
		   : base(new DB_CustomResPageViewModel("DB_CustomResPageViewModel", isNullDriver), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
		{
			DB_CustomResPageViewModel_ = ViewModel as DB_CustomResPageViewModel;
			SGA_ = idbAspect.Adapter.SAdapter as SGraphicsAdapter;
			IDBAspect_ = idbAspect;
			IComponent_ = (idbAspect.Adapter.Caste.SCaste as SGraphicsCaste).IComponent;
			// Registration comes before DM_RevertInitialize; the first instance subscribes, and
			// later ones return early because the static field is already set.
			LiveControllers.Add(this);
			DM_RevertInitialize();
		}

		protected sealed override void DoDestroy()
		{
			DB_CustomResPageViewModel_.Destroy();
			LiveControllers.Remove(this);
			// Only the owning controller unsubscribes; if another controller owns the handler, it
			// stays in place.
			if (null != RequestRevertDialog && RequestRevertDialog.Target == this)
			{
				// Unsubscribe and clear the shared field so a remaining controller can
				// subscribe again in DM_RevertInitialize.
				DBUI.IDBForm.RevertAfterComponentUpdated -= RequestRevertDialog;
				RequestRevertDialog = null;
				if (LiveControllers.Count > 0)
				{
					// The last controller in the list takes over; because the field was just
					// cleared, its DM_RevertInitialize creates and subscribes a new delegate.
					LiveControllers[LiveControllers.Count - 1].DM_RevertInitialize();
				}
			}
			base.DoDestroy();
		}

		protected sealed override bool AtDefault()
		{
			return true;
		}

		protected sealed override bool ShowDefault()
		{
			return false;
		}

		public void RestoreFactorySettings()
		{
			// The accepted flag is deleted only when it reads true, so nothing is written if it is
			// absent or false.
			if (Services.TRUE(Settings.ReadSetting(RegRuntimeLocation, RegUserKey)))
			{
				Settings.DeleteSetting(RegRuntimeLocation, RegUserKey);
			}
		}

		public void CreateNewCustomRes_Command_Execute(object param)
		{
			// The parameter is checked only for null; its value plays no further part.
			if (null == param)
				return;
			GetCurrentAppliedMode();
		}

		public void RemoveCustomRes_Command_Execute(object param)
		{
			if (null == param)
				return;
			RemoveCustomResolution();
		}
		/// <summary>
		/// Unlike the other two commands, this one runs without a null check on the parameter.
		/// </summary>
		public void VerifyCustomRes_Command_Execute(object param)
		{
			VerifyCustomResolution();
		}

		protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
		{
			// Values that are not an SAspect are ignored.
			SAspect sAspect = newSCCAA as SAspect;
			if (null != sAspect)
			{
				try
				{
					PopulateUI(sAspect);
				}
				catch (Exception exception)
				{
					LogMessages.Exception(exception);
				}
			}
		}

		private void PopulateUI(SAspect newSAspect)
		{
			try
			{
				if (null != newSAspect && null != DB_CustomResPageViewModel_)
				{
					S_ = newSAspect as SDeviceLCD;
					DBCustomResPageViewModel customMode;
					// The list is built from the Requested values, so the page shows pending
					// changes that have not yet been applied.
					CustomResolutionList customResModeList = S_.CustomResolutionsControls.CustomModeList.Requested;
					List<DisplayCustomMode> displayCustomModes = customResModeList.DisplayCustomModes;
					List<DBCustomResPageViewModel> displayModes = new List<DBCustomResPageViewModel>();
					foreach (DisplayCustomMode mode in displayCustomModes)
					{
						customMode = PrepareUIStructure(mode);
						// Duplicates, as judged by the view model's equality, are dropped, so the
						// UI list can be shorter than the source list.
						if (!displayModes.Contains(customMode))
						{
							displayModes.Add(customMode);
						}
					}
					DB_CustomResPageViewModel_.CustomModes = displayModes;
					DB_CustomResPageViewModel_.CustomRes_IsEnabled = S_.CustomResolutionsControls.Active;
					// The commands are recreated on every aspect change.
					DB_CustomResPageViewModel_.CreateNewCustomRes_Command = new RelayCommand(CreateNewCustomRes_Command_Execute);
					DB_CustomResPageViewModel_.RemoveCustomRes_Command = new RelayCommand(RemoveCustomRes_Command_Execute);
					DB_CustomResPageViewModel_.Custom_Button_1_Command = new RelayCommand(VerifyCustomRes_Command_Execute);
					DB_CustomResPageViewModel_.SAspect = SAspect;

					DB_CustomResPageViewModel_.HideWarningMessage = Services.TRUE(Settings.ReadSetting(RegRuntimeLocation, HideWarnKey)) ? Visibility.Collapsed : Visibility.Visible;

					// A value of -1 means no selection; the index is checked against the
					// deduplicated UI list. Example: with SelectedIndex 2 and three modes, the
					// third is selected, but with two modes SelectedMode is left unchanged.
					if (-1 != S_.CustomResolutionsControls.SelectedIndex.Requested && 
						DB_CustomResPageViewModel_.CustomModes.Count > S_.CustomResolutionsControls.SelectedIndex.Requested)
					{
						DB_CustomResPageViewModel_.SelectedMode = DB_CustomResPageViewModel_.CustomModes[S_.CustomResolutionsControls.SelectedIndex.Requested];
					}
					UpdateVerifyButtonStatus();
				}
			}
			catch (Exception Ex)
			{
				LogMessages.LogError(Ex.Message);
			}
		}

		private DBCustomResPageViewModel PrepareUIStructure(DisplayCustomMode customMode)
		{
			DBCustomResPageViewModel uiData = null;
			try
			{
				// Every timing field is copied one to one; the trailing comments mark the
				// horizontal and vertical groups.
				uiData = new DBCustomResPageViewModel(
					customMode.Width, customMode.Height,
					customMode.MinResolution, customMode.MaxResolution,
					customMode.RefreshRate, customMode.MinRefreshRate, customMode.MaxRefreshRate,
					customMode.HTotal, customMode.HDisplay, customMode.HFrontPorch, customMode.HPolarity, customMode.HSyncWidth, //HSync
					customMode.VTotal, customMode.VDisplay, customMode.VFrontPorch, customMode.VPolarity, customMode.VSyncWidth, //VSync
					customMode.PixelClock, customMode.MinPixelClock, customMode.MaxPixelClock, customMode.ScanType, customMode.TimingStandard, customMode.ModeState, customMode.Recalculate); ;
				uiData.SAspect = SAspect;
			}
			catch (Exception Ex)
			{
				LogMessages.LogError("PrepareUIStructure" + Ex.Message);
			}
			// Null is returned if construction threw, and that null is still passed to the
			// caller's list.
			return uiData;
		}

		private void GetCurrentAppliedMode()
		{
			try
			{
				// An ADD request carries no mode data of its own; it is only Put, with no Apply,
				// unlike remove and verify.
				S_.CustomResolutionsControls.ActionType.Requested = ACTIONTYPE.ADD;
				Put(S_);
			}
			catch (Exception ex)
			{
				LogMessages.LogError("CustomResolutions:GetCurrentAppliedMode" + ex.Message);
			}
		}

		private void UpdateVerifyButtonStatus()
		{
			if (-1 != S_.CustomResolutionsControls.SelectedIndex.Requested)
			{
				if (S_.CustomResolutionsControls.CustomModeList.Requested.DisplayCustomModes.Count > S_.CustomResolutionsControls.SelectedIndex.Requested)
				{
					DisplayCustomMode mode = S_.CustomResolutionsControls.CustomModeList.Requested.DisplayCustomModes[S_.CustomResolutionsControls.SelectedIndex.Requested];
					// The verify button is enabled only while the pending action is ADD or
					// REPLACE; with no valid selection, its state is left as it was.
					DB_CustomResPageViewModel_.Custom_Button_1_IsEnabled = (ACTIONTYPE.ADD == S_.CustomResolutionsControls.ActionType.Requested || ACTIONTYPE.REPLACE == S_.CustomResolutionsControls.ActionType.Requested);
				}
			}
		}

		public void Cancel()
		{
			if (null != S_.CustomResolutionsControls)
			{
				// Requested list, selection and action are rolled back to Current only when there
				// are unapplied changes, and only then is the aspect Put.
				if (S_.CustomResolutionsControls.UnApplied())
				{
					S_.CustomResolutionsControls.CustomModeList.Requested = S_.CustomResolutionsControls.CustomModeList.Current;
					S_.CustomResolutionsControls.SelectedIndex.Requested = S_.CustomResolutionsControls.SelectedIndex.Current;
					S_.CustomResolutionsControls.ActionType.Requested = S_.CustomResolutionsControls.ActionType.Current;
					Put(S_);
				}
			}
		}

		private bool ShowDeleteModeWarning()
		{
			bool isModeDeleted = false;
			try
			{
				// If the warning was dismissed earlier, deletion goes ahead with no prompt.
				if (!Settings.ReadDismissable(RegDashboardLocation, HideDeleteWarnKey))
				{
					CCCMessageBox MsgBox = new CCCMessageBox(Localization.Foundation.Private.DeviceProperty.DeleteModeWarningText, Localization.Foundation.Private.DeviceProperty.CustomResHeaderText, CCCMessageBox.IMAGEID.WARNING);
					MsgBox.AddButton(CCCMessageBox.BUTTONID.YES);
					MsgBox.AddButton(CCCMessageBox.BUTTONID.NO);
					// Starts false; if the box reports true after ShowDialog, the flag is saved so
					// later deletes skip the prompt.
					MsgBox.isDismissable = false;
					switch (MsgBox.ShowDialog(DBUI.WPFWindow))
					{
						// Any result other than YES, including NO, leaves the method returning
						// false.
						case (long)CCCMessageBox.BUTTONID.YES:
							isModeDeleted = true;
							break;
					}
					if (MsgBox.isDismissable)
					{
						Settings.WriteDismissable(RegDashboardLocation, HideDeleteWarnKey, true);
					}
				}
				else
				{
					isModeDeleted = true;
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return isModeDeleted;
		}

		private bool IsThisCurrentAppliedMode()
		{
			bool isAppliedMode = false;
			// The adapter is re-read so the comparison uses the latest current mode.
			SGA_ = IDBAspect_.Adapter.SAdapter as SGraphicsAdapter;//Refresh before comparing.
			if (-1 != S_.CustomResolutionsControls.SelectedIndex.Requested)
			{
				if (S_.CustomResolutionsControls.CustomModeList.Requested.DisplayCustomModes.Count > S_.CustomResolutionsControls.SelectedIndex.Requested)
				{
					DisplayCustomMode selCustomMode = S_.CustomResolutionsControls.CustomModeList.Requested.DisplayCustomModes[S_.CustomResolutionsControls.SelectedIndex.Requested];
					// All four values must match: width, height and refresh rate, plus the scan
					// type cast to int against ModeFlag. For example, a 1920x1080 mode at 60
					// matches only when the flag also agrees.
					if (selCustomMode.Width == SGA_.DisplaysManagerInfo.Mode.Control.Current.XRes &&
						 selCustomMode.Height == SGA_.DisplaysManagerInfo.Mode.Control.Current.YRes &&
						 selCustomMode.RefreshRate == SGA_.DisplaysManagerInfo.Mode.Control.Current.RefreshRate &&
						 (int)selCustomMode.ScanType == SGA_.DisplaysManagerInfo.Mode.Control.Current.ModeFlag)
					{
						isAppliedMode = true;
					}
				}
			}
			return isAppliedMode;
		}

		private bool UpdateExistingMode()
		{
			bool isExisting = false;
			if (null != S_.CustomResolutionsControls)
			{
				if (null != S_.CustomResolutionsControls.CustomModeList.Current.DisplayCustomModes)
				{
					// The requested selection is compared with the Current list, using the same
					// four fields; other timing fields play no part.
					DisplayCustomMode selectedMode = S_.CustomResolutionsControls.CustomModeList.Requested.DisplayCustomModes[S_.CustomResolutionsControls.SelectedIndex.Requested];
					foreach (DisplayCustomMode dMode in S_.CustomResolutionsControls.CustomModeList.Current.DisplayCustomModes)
					{
						if (MODESTATE.EXISTING == dMode.ModeState && dMode.Width == selectedMode.Width && dMode.Height == selectedMode.Height && dMode.RefreshRate == selectedMode.RefreshRate && dMode.ScanType == selectedMode.ScanType)
						{
							isExisting = true;
							break;
						}
					}
				}
			}
			return isExisting;
		}

		private void RemoveCustomResolution()
		{
			try
			{
				bool isModeRemoved = false;
				// An existing mode that is currently applied cannot be deleted and only gets an OK
				// notice; other existing modes need confirmation. New modes are removed with no
				// prompt, and modes in any other state are left alone.
				if (MODESTATE.EXISTING == S_.CustomResolutionsControls.CustomModeList.Requested.DisplayCustomModes[S_.CustomResolutionsControls.SelectedIndex.Requested].ModeState)
				{
					if (IsThisCurrentAppliedMode())
					{
						CCCMessageBox MsgBox = new CCCMessageBox(Localization.Foundation.Private.DeviceProperty.NotDeletableModeWarningText, Localization.Foundation.Private.DeviceProperty.CustomResHeaderText, CCCMessageBox.IMAGEID.WARNING);
						MsgBox.AddButton(CCCMessageBox.BUTTONID.OK);
						MsgBox.ShowDialog(DBUI.WPFWindow);
					}
					else if (ShowDeleteModeWarning())
					{
						S_.CustomResolutionsControls.ActionType.Requested = ACTIONTYPE.DELETE;
						isModeRemoved = true;
					}
				}
				else if (MODESTATE.NEW == S_.CustomResolutionsControls.CustomModeList.Requested.DisplayCustomModes[S_.CustomResolutionsControls.SelectedIndex.Requested].ModeState)
				{
					S_.CustomResolutionsControls.ActionType.Requested = ACTIONTYPE.DELETE;
					isModeRemoved = true;
				}
				if (isModeRemoved)
				{
					// Put comes before Apply so the component applies the updated DELETE request.
					Put(S_);
					IComponent_.Apply();
				}
			}
			catch (Exception ex)
			{
				LogMessages.LogError("CustomResolutions::RemoveCustomRes_Command_Execute::" + ex.Message);
			}
		}

		private void VerifyCustomResolution()
		{
			try
			{
				bool isVerified = true;
				// The replace prompt appears only when an existing mode matches the selection;
				// only NO stops the verify.
				if (UpdateExistingMode())
				{
					CCCMessageBox MsgBox = new CCCMessageBox(Localization.Foundation.Private.DeviceProperty.ReplaceModeWarningText, Localization.Foundation.Private.DeviceProperty.CustomResHeaderText, CCCMessageBox.IMAGEID.WARNING);
					MsgBox.AddButton(CCCMessageBox.BUTTONID.YES);
					MsgBox.AddButton(CCCMessageBox.BUTTONID.NO);
					switch (MsgBox.ShowDialog(DBUI.WPFWindow))
					{
						case (long)CCCMessageBox.BUTTONID.NO:
							isVerified = false;
							break;
					}
				}
				if (isVerified)
				{
					// Despite its name, this is the go-ahead flag: it stays true unless the SLS
					// warning is shown and not answered YES. Example: with an empty SLS map list,
					// there is no prompt and the verify proceeds.
					bool showSLSModeDeleteWarning = true;
					if (S_.CustomResolutionsControls.SLSMapIndexList.Current.Count > 0 && !Settings.ReadDismissable(this.RegDashboardLocation, HideSLSDeleteWarnKey))
					{
						CCCMessageBox MsgBox = new CCCMessageBox(Localization.Foundation.Private.DeviceProperty.DeleteSLSModesWarningText, Localization.Foundation.Private.DeviceProperty.CustomResHeaderText, CCCMessageBox.IMAGEID.WARNING);
						MsgBox.AddButton(CCCMessageBox.BUTTONID.YES);
						MsgBox.AddButton(CCCMessageBox.BUTTONID.NO);
						MsgBox.isDismissable = false;
						showSLSModeDeleteWarning = ((long)CCCMessageBox.BUTTONID.YES == MsgBox.ShowDialog(DBUI.WPFWindow));
						if (MsgBox.isDismissable)
						{
							Settings.WriteDismissable(this.RegDashboardLocation, HideSLSDeleteWarnKey, true);
						}
					}
					if (showSLSModeDeleteWarning)
					{
						S_.CustomResolutionsControls.ActionType.Requested = ACTIONTYPE.VERIFY;
						Put(S_);
						IComponent_.Apply();
					}
				}
			}
			catch (Exception ex)
			{
				LogMessages.LogError("CustomResolutions::VerifyCustomRes_Command_Execute:" + ex.Message);
			}
		}

		private void DM_RevertInitialize()
		{
			// This guard keeps the subscription single across all instances.
			if (null != RequestRevertDialog)
			{
				//Already subscribed
				return;
			}

			try
			{
				// The delegate is bound to this instance; DoDestroy relies on its Target.
				RequestRevertDialog = new RequestRevertDialog(DmContext__OnAfterComponentUpdated);
				DBUI.IDBForm.RevertAfterComponentUpdated += RequestRevertDialog;
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		private bool DmContext__OnAfterComponentUpdated()
		{
			bool handled = false;
			if (null != S_.CustomResolutionsControls)
			{
				// The dialog is shown only when the aspect reports that a restore resolution is
				// available; otherwise the method returns false.
				if ((SAspect.IAspect as IDeviceCustomResolution).IsRestoreResolutionAvailable())
				{
					CCCMessageBox MsgBox = new CCCMessageBox(Localization.Foundation.Private.DeviceProperty.TimerMsgText,
																				Localization.Foundation.Private.DeviceProperty.CustomResHeaderText,
																				CCCMessageBox.IMAGEID.WARNING, null, REVERT_TIMER_SECONDS);

					// Each button maps to a request: REVERT sends REVERT, KEEP sends KEEP, and
					// CANCEL, which is also the default button, sends REVERT_NOW.
					MsgBox.AddCustomButton((long)CCCMessageBox.BUTTONID.REVERT, Localization.Foundation.Private.Dashboard.Alt_ApplyChanges);
					MsgBox.AddCustomButton((long)CCCMessageBox.BUTTONID.KEEP, Localization.Foundation.Private.DeviceProperty.SaveButton);
					MsgBox.AddButton((long)CCCMessageBox.BUTTONID.CANCEL);
					MsgBox.SetDefaultButton((long)CCCMessageBox.BUTTONID.CANCEL);
					MsgBox.AutoCloseTextTemplate = Localization.Foundation.Private.DeviceProperty.TimerWarningText;

					bool bPut = false;
					switch (MsgBox.ShowDialog(DBUI.WPFWindow))
					{
						case (long)CCCMessageBox.BUTTONID.REVERT:
							S_.CustomResolutionsControls.ActionType.Requested = ACTIONTYPE.REVERT;
							bPut = true;
							break;
						case (long)CCCMessageBox.BUTTONID.KEEP:
							S_.CustomResolutionsControls.ActionType.Requested = ACTIONTYPE.KEEP;
							bPut = true;
							break;
						case (long)CCCMessageBox.BUTTONID.CANCEL:
							S_.CustomResolutionsControls.ActionType.Requested = ACTIONTYPE.REVERT_NOW;
							bPut = true;
							break;
					}

					// Any other dialog result leaves the requested action unchanged and sends
					// nothing, but the method still returns true.
					if (bPut)
					{
						Put(S_);
						IComponent_.Apply();
					}
					handled = true;
				}
			}
			return handled;
		}
	}
	#endregion
}
