/*
 * Backs a dashboard page that lists a graphics adapter's custom display modes and lets the user
 * create, delete and verify them. PopulateAspect rebuilds the page's view model from the aspect's
 * requested mode list and binds its commands to the create, remove and verify handlers. Each
 * handler sets the requested action type and pushes the aspect with Put, and delete and verify
 * then also call Apply on the adapter's component. One static handler, shared by all live
 * instances, listens for component updates and shows a timed dialog whose choice becomes the next
 * action. Settings keys store a user-disclaimer flag and which warnings are hidden.
 */
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.CCCMessageBox;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using LF = VELVIVEX.LOG.Foundation;
using Loc = VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
  /// <summary>
  /// Sealed page controller whose instances are tracked in the static LiveControllers list for as
  /// long as they are alive.
  /// </summary>
  public sealed class DB_CustomResPageViewModelController : DBPageViewModelController
  {
    /// <summary>
    /// Countdown passed to the revert dialog's constructor, together with the auto-close text
    /// template set in DmContext__OnAfterComponentUpdated.
    /// </summary>
    private const int REVERT_TIMER_SECONDS = 15;

    /// <summary>
    /// Button ids given to CCCMessageBox and compared against the value returned by ShowDialog to
    /// tell which button closed a dialog.
    /// </summary>
    private const long BUTTON_OK = 1L;
    private const long BUTTON_REVERT = 5L;
    private const long BUTTON_YES = 6L;
    private const long BUTTON_NO = 7L;
    private const long BUTTON_APPLY_CHANGES = 20L;
    private const long BUTTON_SAVE = 21L;

    #region member

    [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields", Justification = "")]
    internal readonly DB_CustomResPageViewModel DB_CustomResPageViewModel_ = null;

    /// <summary>
    /// Setting names. RegUserKey and HideWarnKey are read under RegRuntimeLocation, and the two
    /// delete-warning keys are dismissable flags under RegDashboardLocation.
    /// </summary>
    private static readonly string RegUserKey = "UserDisclaimer_Accepted";
    private static readonly string HideDeleteWarnKey = "HideDeleteWarning";
    private static readonly string HideSLSDeleteWarnKey = "HideSLSDeleteWarning";
    private static readonly string HideWarnKey = "HideWarning";

    /// <summary>
    /// Path segments for the settings store. Runtime values and dashboard warning flags are kept
    /// under separate paths.
    /// </summary>
    private string[] RegRuntimeLocation = { "Runtime", "Graphics", "CustomResolutions" };
    private string[] RegDashboardLocation = { "Dashboard", "Graphics", "CustomResolutions" };
    /// <summary>
    /// Static, so each new controller's constructor overwrites it, and all instances, including the
    /// shared revert handler, read the most recently assigned aspect.
    /// </summary>
    private static IDBAspect IDBAspect_ = null;
    /// <summary>
    /// Set once per instance in the constructor. Delete, verify and revert apply through it.
    /// </summary>
    private IComponent IComponent_;


    /// <summary>
    /// Evaluated on every access from the current SAspect, so it follows whichever aspect
    /// PopulateAspect or the revert handler last stored. It yields null only while SAspect is null.
    /// </summary>
    private CustomResolutionsFeature CustomResFeature { get { return SAspect != null ? (SAspect as ISCustomResolutions).GetCustomResolutions : null; } }

    #endregion

    #region Constructor(s) / Destructor
    /// <summary>
    /// The base class gets a fresh view model, which is then read back from ViewModel. The instance
    /// joins LiveControllers before DM_RevertInitialize, so the list is already current when the
    /// shared handler is created.
    /// </summary>
    public DB_CustomResPageViewModelController(string name, IDBAspect idbAspect, bool isNullDriver)
      : base(new DB_CustomResPageViewModel("DB_CustomResPageViewModel", isNullDriver), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
    {
      DB_CustomResPageViewModel_ = ViewModel as DB_CustomResPageViewModel;
      IDBAspect_ = idbAspect;

      // Throws when the adapter's caste is not an SGraphicsCaste. The component is held per
      // instance, so Apply goes to the component of this controller's adapter.
      IComponent_ = (IDBAspect_.Adapter.Caste.SCaste as SGraphicsCaste).IComponent;

      // Registration must come before DM_RevertInitialize. DoDestroy relies on this list to pick
      // the next owner of the shared handler.
      LiveControllers.Add(this);
      DM_RevertInitialize();
    }

    /// <summary>
    /// Tears down the view model and leaves LiveControllers. If this instance owns the shared
    /// revert handler, it unsubscribes and hands ownership to the most recently added remaining
    /// controller. For example, with A, B and C alive and A subscribed, destroying A makes C
    /// subscribe.
    /// </summary>
    protected sealed override void DoDestroy()
    {
      DB_CustomResPageViewModel_.Destroy();

      LiveControllers.Remove(this);
      // Only the owning instance may unsubscribe. Otherwise destroying a non-owner would detach
      // the handler that another controller still relies on.
      if (RequestRevertDialog != null && RequestRevertDialog.Target == this)
      {
        VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.RevertAfterComponentUpdated -= RequestRevertDialog;
        RequestRevertDialog = null;
        if (LiveControllers.Count > 0)
        {
          LiveControllers[LiveControllers.Count - 1].DM_RevertInitialize();
        }
      }

      base.DoDestroy();
    }
    #endregion Constructor(s) / Destructor
    /// <summary>
    /// The page always reports itself as at its default state.
    /// </summary>
    protected sealed override bool AtDefault() { return true; }

    protected sealed override bool ShowDefault() { return false; }

    /// <summary>
    /// The accepted-disclaimer key is deleted only when it currently reads as true. A missing or
    /// false value is left alone.
    /// </summary>
    public void RestoreFactorySettings()
    {
      if (Services.TRUE(Settings.ReadSetting(RegRuntimeLocation, RegUserKey)))
      {
        Settings.DeleteSetting(RegRuntimeLocation, RegUserKey);
      }
    }

    /// <summary>
    /// A null parameter is ignored. Otherwise the call requests a NEW action and pushes it with
    /// Put, without calling Apply.
    /// </summary>
    public void CreateNewCustomRes_Command_Execute(object param)
    {
      if (param == null)
        return;
      GetCurrentAppliedMode();
    }

    /// <summary>
    /// A null parameter is ignored, so no dialog or deletion happens.
    /// </summary>
    public void RemoveCustomRes_Command_Execute(object param)
    {
      if (param == null)
        return;
      RemoveCustomResolution();
    }

    /// <summary>
    /// Unlike the create and remove commands, this one does not check the parameter.
    /// </summary>
    public void VerifyCustomRes_Command_Execute(object param)
    {
      VerifyCustomResolution();
    }
    #region Private Helper Methods

    /// <summary>
    /// The base class's aspect-change hook. It forwards to PopulateAspect, which rebuilds the whole
    /// page.
    /// </summary>
    protected sealed override void DoAspectValueChanges(SCCAA newSCCAA) { PopulateAspect(newSCCAA); }

    /// <summary>
    /// Stores the new aspect both in the shared IDBAspect_ and in this instance, then replaces the
    /// view model's mode list, enabled flag, commands and selection. A null aspect or view model
    /// leaves everything unchanged. Any exception is logged by message only, which can leave the
    /// view model partly updated.
    /// </summary>
    private void PopulateAspect(SCCAA newSCCAA)
    {
      try
      {
        if (newSCCAA != null && DB_CustomResPageViewModel_ != null)
        {
          IDBAspect_.SAspect = newSCCAA as SAspect;
          SAspect = newSCCAA as SAspect;
          DBCustomResPageViewModel dbCustomResPageViewModel = null;
          var customResFeature = (newSCCAA as ISCustomResolutions).GetCustomResolutions;
          var customModes = customResFeature.CustomModeList.Requested.DisplayCustomModes;
          List<DBCustomResPageViewModel> customModesViewModel = new List<DBCustomResPageViewModel>();
          foreach (DisplayCustomMode customMode in customModes)
          {
            dbCustomResPageViewModel = PrepareUIStructure(customMode);
            // This drops entries that Contains reports as already present. When PrepareUIStructure
            // returns null after a failure, only the first null is kept, because List.Contains
            // also matches null.
            if (!customModesViewModel.Contains(dbCustomResPageViewModel))
            {
              customModesViewModel.Add(dbCustomResPageViewModel);
            }
          }
          DB_CustomResPageViewModel_.CustomModes = customModesViewModel;
          DB_CustomResPageViewModel_.CustomRes_IsEnabled = customResFeature.Active;
          // The commands are recreated on every population, so each rebuild binds the view model
          // to this instance's handlers.
          DB_CustomResPageViewModel_.CreateNewCustomRes_Command = new RelayCommand(CreateNewCustomRes_Command_Execute);
          DB_CustomResPageViewModel_.RemoveCustomRes_Command = new RelayCommand(RemoveCustomRes_Command_Execute);
          DB_CustomResPageViewModel_.Custom_Button_1_Command = new RelayCommand(VerifyCustomRes_Command_Execute);
          DB_CustomResPageViewModel_.SAspect = SAspect;

          // The warning shows unless the runtime HideWarning setting reads as true.
          DB_CustomResPageViewModel_.HideWarningMessage = (Services.TRUE(Settings.ReadSetting(RegRuntimeLocation, HideWarnKey))) ? Visibility.Collapsed : Visibility.Visible;


          // The requested index is bounds-checked against the rebuilt view-model list. For
          // example, index 2 with two modes selects nothing, and -1 leaves the selection
          // unchanged.
          if (CustomResFeature.SelectedIndex.Requested != -1 && DB_CustomResPageViewModel_.CustomModes.Count > CustomResFeature.SelectedIndex.Requested)
          {
            DB_CustomResPageViewModel_.SelectedMode = DB_CustomResPageViewModel_.CustomModes[CustomResFeature.SelectedIndex.Requested];
          }

          UpdateVerifyButtonStatus();
        }
      }
      catch (Exception ex)
      {
        VELVIVEX.LOG.Foundation.LogMessages.LogError(ex.Message);
      }
    }

    /// <summary>
    /// Copies every timing field of the mode into a row view model that shares this controller's
    /// SAspect. If the constructor throws, the error is logged and null is returned.
    /// </summary>
    private DBCustomResPageViewModel PrepareUIStructure(DisplayCustomMode customMode)
    {
      DBCustomResPageViewModel dbCustomResPageViewModel = null;
      try
      {
        dbCustomResPageViewModel = new DBCustomResPageViewModel(customMode.Width,
          customMode.Height, customMode.MinResolution, customMode.MaxResolution, customMode.RefreshRate,
          customMode.MinRefreshRate, customMode.MaxRefreshRate, customMode.HTotal, customMode.HDisplay, customMode.HFrontPorch,
          customMode.HPolarity, customMode.HSyncWidth, customMode.VTotal, customMode.VDisplay, customMode.VFrontPorch, customMode.VPolarity,
          customMode.VSyncWidth, customMode.PixelClock, customMode.MinPixelClock, customMode.MaxPixelClock, customMode.ScanType,
          customMode.TimingStandard, customMode.ModeState, customMode.Recalculate);
        dbCustomResPageViewModel.SAspect = SAspect;
      }
      catch (Exception ex)
      {
        LogMessages.LogError("PrepareUIStructure" + ex.Message);
      }
      return dbCustomResPageViewModel;
    }

    /// <summary>
    /// Only records a NEW request and pushes it with Put. The component is not applied here.
    /// </summary>
    private void GetCurrentAppliedMode()
    {
      try
      {
        CustomResFeature.ActionType.Requested = ACTIONTYPE.NEW;
        Put(SAspect);
      }
      catch (Exception ex)
      {
        LogMessages.LogError("CustomResolutions:GetCurrentAppliedMode" + ex.Message);
      }
    }

    /// <summary>
    /// Enables verify only when the requested index points inside the requested mode list. The
    /// exact rule is given in the comment below.
    /// </summary>
    private void UpdateVerifyButtonStatus()
    {
      if (CustomResFeature.SelectedIndex.Requested != -1)
      {
        var customModesList = CustomResFeature.CustomModeList.Requested;
        if (customModesList.DisplayCustomModes.Count > CustomResFeature.SelectedIndex.Requested)
        {
          var selectedMode = CustomResFeature.CustomModeList.Requested.DisplayCustomModes[CustomResFeature.SelectedIndex.Requested];
          // Verify is enabled only when the pending action is NEW or EDIT.
          // When the index is -1 or out of range, the button state is left as it was.
          DB_CustomResPageViewModel_.Custom_Button_1_IsEnabled = (CustomResFeature.ActionType.Requested == ACTIONTYPE.NEW) || (CustomResFeature.ActionType.Requested == ACTIONTYPE.EDIT);
        }
      }
    }

    /// <summary>
    /// Reset model to the current cached settings.
    /// </summary>
    public void Cancel()
    {
      // Runs only when the feature reports unapplied changes. It copies Current back into
      // Requested for the mode list, selected index and action type, then pushes the result with
      // Put.
      if (CustomResFeature != null && CustomResFeature.UnApplied())
      {
        CustomResFeature.CustomModeList.Requested = CustomResFeature.CustomModeList.Current;
        CustomResFeature.SelectedIndex.Requested = CustomResFeature.SelectedIndex.Current;
        CustomResFeature.ActionType.Requested = CustomResFeature.ActionType.Current;
        Put(SAspect);
      }
    }

    /// <summary>
    /// Returns true immediately when the delete warning was dismissed earlier. Otherwise it asks
    /// Yes/No and returns true only for Yes. An exception returns false, so the deletion does not
    /// go ahead.
    /// </summary>
    private bool ShowDeleteModeWarning()
    {
      bool res = false;
      try
      {
        if (!Settings.ReadDismissable(RegDashboardLocation, HideDeleteWarnKey))
        {
          CCCMessageBox warningBox = new CCCMessageBox(Loc.DeviceProperty.DeleteModeWarningText, Loc.DeviceProperty.CustomResHeaderText, CCCMessageBox.IMAGEID.ERROR, null);
          warningBox.AddButton(BUTTON_YES);
          warningBox.AddButton(BUTTON_NO);
          // Reset before showing. If the box reports dismissable afterwards, the flag is saved so
          // later deletes skip this dialog.
          warningBox.isDismissable = false;
          if (BUTTON_YES == warningBox.ShowDialog(DBUI.WPFWindow))
          {
            res = true;
          }
          if (warningBox.isDismissable)
          {
            Settings.WriteDismissable(RegDashboardLocation, HideDeleteWarnKey, true);
          }
        }
        else
        {
          res = true;
        }
      }
      catch (Exception ex)
      {
        LF.LogMessages.Exception(ex);
      }
      return res;
    }

    /// <summary>
    /// Checks if selected mode is the current applied mode.
    /// </summary>
    private bool IsThisCurrentAppliedMode()
    {
      // Returns false for index -1 or an out-of-range index. It compares width, height, refresh
      // rate and the scan type, cast to int, with the adapter's current display mode and its
      // ModeFlag.
      bool res = false;
      if (CustomResFeature.SelectedIndex.Requested != -1)
      {
        var customModesList = CustomResFeature.CustomModeList.Requested;

        if (customModesList.DisplayCustomModes.Count > CustomResFeature.SelectedIndex.Requested)
        {
          var selectedMode = CustomResFeature.CustomModeList.Requested.DisplayCustomModes[CustomResFeature.SelectedIndex.Requested];
          SGraphicsAdapter sGraphicsAdapter = IDBAspect_.Adapter.SAdapter as SGraphicsAdapter;
          if (selectedMode.Width == sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.XRes &&  //current mode
            selectedMode.Height == sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.YRes &&
            selectedMode.RefreshRate == sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.RefreshRate &&
            (int)selectedMode.ScanType == sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.ModeFlag)
          {
            res = true;
          }
        }
      }
      return res;
    }

    /// <summary>
    /// In case a user tries to add a new mode which modifies an existing user mode
    /// </summary>
    private bool UpdateExistingMode()
    {
      bool res = false;
      if (CustomResFeature != null)
      {
        var customModesCurrent = CustomResFeature.CustomModeList.Current;
        if (customModesCurrent.DisplayCustomModes != null)
        {
          var customModesReq = CustomResFeature.CustomModeList.Requested;
          DisplayCustomMode requestedMode = customModesReq.DisplayCustomModes[CustomResFeature.SelectedIndex.Requested];
          var customModes = CustomResFeature.CustomModeList.Current;
          foreach (DisplayCustomMode customMode in customModes.DisplayCustomModes)
          {
            if (customMode.ModeState == MODESTATE.SAVED &&
              customMode.Width == requestedMode.Width &&
              customMode.Height == requestedMode.Height &&
              customMode.RefreshRate == requestedMode.RefreshRate &&
              customMode.ScanType == requestedMode.ScanType)
            {
              res = true;
              break;
            }
          }
        }
      }
      return res;
    }

    /// <summary>
    /// A SAVED mode that is currently applied only gets an OK-only notice and is kept. Any other
    /// SAVED mode needs confirmation from ShowDeleteModeWarning. A NEW mode is deleted without a
    /// prompt, and other states do nothing. A confirmed delete is pushed with Put and then applied.
    /// </summary>
    private void RemoveCustomResolution()
    {
      try
      {
        bool apply = false;
        var customModesList = CustomResFeature.CustomModeList.Requested;
        if (MODESTATE.SAVED == customModesList.DisplayCustomModes[CustomResFeature.SelectedIndex.Requested].ModeState)
        {
          if (IsThisCurrentAppliedMode())
          {
            CCCMessageBox warningBox = new CCCMessageBox(Loc.DeviceProperty.NotDeletableModeWarningText, Loc.DeviceProperty.CustomResHeaderText, CCCMessageBox.IMAGEID.ERROR, null);
            warningBox.AddButton(BUTTON_OK);
            warningBox.ShowDialog(DBUI.WPFWindow);
          }
          else
          if (ShowDeleteModeWarning())
          {
            CustomResFeature.ActionType.Requested = ACTIONTYPE.DELETE;
            apply = true;
          }
        }
        else
        if (MODESTATE.NEW == customModesList.DisplayCustomModes[CustomResFeature.SelectedIndex.Requested].ModeState)
        {
          CustomResFeature.ActionType.Requested = ACTIONTYPE.DELETE;
          apply = true;
        }
        if (apply)
        {
          Put(SAspect);
          IComponent_.Apply();
        }
      }
      catch (Exception ex)
      {
        LF.LogMessages.LogError("CustomResolutions::RemoveCustomRes_Command_Execute::" + ex.Message);
      }
    }

    /// <summary>
    /// Only an explicit No on the replace prompt stops verification. Any other result from that
    /// dialog continues. By contrast, the SLS prompt continues only on an explicit Yes.
    /// </summary>
    private void VerifyCustomResolution()
    {
      try
      {
        bool okToApply = true;
        if (UpdateExistingMode())
        {
          var warningBox = new CCCMessageBox(Loc.DeviceProperty.ReplaceModeWarningText, Loc.DeviceProperty.CustomResHeaderText, CCCMessageBox.IMAGEID.ERROR, null);
          warningBox.AddButton(BUTTON_YES);
          warningBox.AddButton(BUTTON_NO);

          if (BUTTON_NO == warningBox.ShowDialog(DBUI.WPFWindow))
          {
            okToApply = false;
          }
        }
        if (okToApply)
        {
          bool proceed = true;
          // The SLS prompt appears only when the Current SLS map list is non-empty and the warning
          // has not been dismissed.
          if (CustomResFeature.SLSMapIndexList.Current.Count > 0 && !Settings.ReadDismissable(RegDashboardLocation, HideSLSDeleteWarnKey))
          {
            CCCMessageBox deleteSLSwarningBox = new CCCMessageBox(Loc.DeviceProperty.DeleteSLSModesWarningText, Loc.DeviceProperty.CustomResHeaderText, CCCMessageBox.IMAGEID.ERROR);
            deleteSLSwarningBox.AddButton(BUTTON_YES);
            deleteSLSwarningBox.AddButton(BUTTON_NO);
            deleteSLSwarningBox.isDismissable = false;
            proceed = BUTTON_YES == deleteSLSwarningBox.ShowDialog(DBUI.WPFWindow);
            if (deleteSLSwarningBox.isDismissable)
            {
              Settings.WriteDismissable(RegDashboardLocation, HideSLSDeleteWarnKey, true);
            }
          }
          if (proceed)
          {
            // Same Put-then-Apply order as RemoveCustomResolution, so the VERIFY request is pushed
            // before the component applies.
            CustomResFeature.ActionType.Requested = ACTIONTYPE.VERIFY;
            Put(SAspect);
            IComponent_.Apply();
          }
        }
      }
      catch (Exception ex)
      {
        LF.LogMessages.LogError("CustomResolutions::VerifyCustomRes_Command_Execute:" + ex.Message);
      }
    }


    /*************************************
             Revert Logic
    ************************************ */
    private static RequestRevertDialog RequestRevertDialog = null;
    /// <summary>
    /// Static registry in construction order. DoDestroy takes the last entry as the next owner of
    /// the revert subscription.
    /// </summary>
    private static readonly List<DB_CustomResPageViewModelController> LiveControllers = new List<DB_CustomResPageViewModelController>();
    /// <summary>
    /// Creates the shared delegate bound to this instance and subscribes it. Exceptions are logged,
    /// which leaves the handler unset so a later call can retry.
    /// </summary>
    private void DM_RevertInitialize()
    {
      try
      {
        if (RequestRevertDialog != null)
          return;

        // The handler is static and shared by every instance, so only the first controller
        // subscribes and later ones return above. DoDestroy of that controller unsubscribes and
        // clears it, and a remaining controller subscribes in its place.
        RequestRevertDialog = new RequestRevertDialog(DmContext__OnAfterComponentUpdated);
        DBUI.IDBForm.RevertAfterComponentUpdated += RequestRevertDialog;
      }
      catch (Exception ex)
      {
        LogMessages.Exception(ex);
      }
    }

    /// <summary>
    /// Runs on the owning instance but first takes the aspect from the static IDBAspect_. It
    /// returns true exactly when the timed dialog was shown, and false when the feature is null or
    /// restore is not available.
    /// </summary>
    private bool DmContext__OnAfterComponentUpdated()
    {
      bool apply = false;

      SAspect = IDBAspect_.SAspect;

      if (CustomResFeature != null && (SAspect.IAspect as IDeviceCustomResolution).IsRestoreResolutionAvailable())
      {
        CCCMessageBox customWarningBox = new CCCMessageBox(Loc.DeviceProperty.TimerMsgText, Loc.DeviceProperty.CustomResHeaderText, CCCMessageBox.IMAGEID.ERROR, null, REVERT_TIMER_SECONDS);
        customWarningBox.AddCustomButton(BUTTON_APPLY_CHANGES, Loc.Dashboard.Alt_ApplyChanges);
        customWarningBox.AddCustomButton(BUTTON_SAVE, Loc.DeviceProperty.SaveButton);
        customWarningBox.AddButton(BUTTON_REVERT);

        // REVERT is the default button, which the dialog uses as its preset choice.
        customWarningBox.SetDefaultButton(BUTTON_REVERT);
        customWarningBox.AutoCloseTextTemplate = Loc.DeviceProperty.TimerWarningText;
        bool applySelectedConfig = false;

        long res = customWarningBox.ShowDialog(DBUI.WPFWindow);

        // REVERT maps to IGNORE, APPLY_CHANGES to APPLY and SAVE to SAVE. Any other result sends nothing to the driver but still
        // returns true.
        if (res == BUTTON_REVERT)
        {
          CustomResFeature.ActionType.Requested = ACTIONTYPE.IGNORE;
          applySelectedConfig = true;
        }
        else
        {
          switch (res)
          {
            case BUTTON_APPLY_CHANGES:
              CustomResFeature.ActionType.Requested = ACTIONTYPE.APPLY;
              applySelectedConfig = true;
              break;

            case BUTTON_SAVE:
              CustomResFeature.ActionType.Requested = ACTIONTYPE.SAVE;
              applySelectedConfig = true;
              break;

            default:
              break;
          }
        }

        // Same Put-then-Apply order as the delete and verify paths.
        if (applySelectedConfig)
        {
          Put(SAspect);
          IComponent_.Apply();
        }
        apply = true;
      }
      return apply;
    }
    #endregion
  }
}
