/*
 * Drives the dashboard page that edits 3D feature settings, both global and per application, for
 * one device. The page is identified by the bdf value captured in DoShow. DoAspectValueChanges
 * rebuilds the global entry and the application list from the aspect, restores the previous
 * selection, then refreshes the feature and CrossFire view models and the buttons. Command
 * handlers run from the bound view model and share the Populating_ flag so that commands fired
 * during a rebuild are ignored. Profile create, update, delete and load requests go through the
 * aspect's IRadeon3DApplicationProfilesAspect interface, and each one is confirmed through a
 * CCCMessageBox first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using VELVIVEX.CLI.Component.CCCMessageBox;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    using Radeon3D = VELVIVEX.Localization.Foundation.Private.Radeon3D;

    internal sealed class DB_Radeon3DPageViewModelController : DBPageViewModelController
    {
        /// <summary>
        /// Name of the flag that ShowProfileUpdatedDialog reads and writes under RegistryLocation.
        /// Once it is stored as true, the profile-updated notice is no longer shown.
        /// </summary>
        private static readonly string ProfileUpdatedDismissible = "HideProfileUpdated";
        /// <summary>
        /// Key path segments passed to Settings.ReadDismissable and Settings.WriteDismissable: the
        /// fixed "Dashboard" segment, then the caste name, then the aspect name.
        /// </summary>
        private static string[] RegistryLocation = new string[] {
                                                                        "Dashboard",
                                                                        SGraphicsCaste.CasteName,
                                                                        SRadeon3D.AspectName
                                                                };

        /// <summary>
        /// Set while DoAspectValueChanges or a command handler is rebuilding view model state.
        /// AppListSelectionChanged_Command and AppSettingChanged_Command return at once while it is
        /// set, and CrossFireFilterChanged_Command then skips writing the CrossFire mode back into
        /// the settings.
        /// </summary>
        private Boolean Populating_ = false;

        /// <summary>
        /// Captured in DoShow from the page being shown. CreateAppSettingsViewModel packs its bus,
        /// device and function numbers into the key that selects each application's data, so it has
        /// to be set before the app list is built.
        /// </summary>
        private BDF bdf;

        /// <summary>
        /// The base SAspect viewed as SRadeon3D. It is null when the aspect is of another type.
        /// </summary>
        private SRadeon3D SRadeon3D
        {
            get
            {
                return SAspect as SRadeon3D;
            }
        }

        internal readonly DB_Radeon3DPageViewModel
            DB_Radeon3DPageViewModel_;

        /// <summary>
        /// Hands a new DB_Radeon3DPageViewModel to the base controller and asks for
        /// DBAspect_Changes notifications. It then wires the view model's commands to the handlers
        /// below.
        /// </summary>
        internal DB_Radeon3DPageViewModelController(string name)
            : base(new DB_Radeon3DPageViewModel(),
                name, null,
                DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            // Cast back to the concrete type so the command, collection and button properties used
            // throughout this class can be reached.
            DB_Radeon3DPageViewModel_ = base.ViewModel as DB_Radeon3DPageViewModel;

            DB_Radeon3DPageViewModel_.AppListSelectionChangedCommand = new RelayCommand(AppListSelectionChanged_Command);
            DB_Radeon3DPageViewModel_.SaveButtonCommand = new RelayCommand(SaveButton_Command);
            DB_Radeon3DPageViewModel_.CreateAppButtonCommand = new RelayCommand(CreateAppButton_Command);
            DB_Radeon3DPageViewModel_.AppSettingChangedCommand = new RelayCommand(AppSettingChanged_Command);
            DB_Radeon3DPageViewModel_.Default_Command = new RelayCommand(DefaultButton_Command);
        }

        /// <summary>
        /// Destroys the view model before the base controller tears itself down.
        /// </summary>
        protected sealed override void DoDestroy()
        {
            DB_Radeon3DPageViewModel_.Destroy();

            base.DoDestroy();
        }

		/// <summary>
		/// Sets all the features to defaults
		/// </summary>
		public void SetDefaults()
		{
            // Only features that are visible and are not the logo feature are reset. Within each
            // one, only writeables whose value differs from the default get the default as their
            // requested value.
            foreach (Feature f in SRadeon3D.Features)
            {
                // we don't want to default the logo, since it might be write-once
                if (!(f is MultiVPULogo_Feature) && f.VisibleToPRIRETIA)
                {
                    foreach (IWriteable w in f.Writeables)
                    {
                        if (!w.AtDefault())
                        {
                            w.SetRequestedValue(w.GetDefaultValue());
                        }
                    }
                }
            }
            // All requested values are committed in one Put of the whole aspect after the loop,
            // not one Put per feature.
            SRadeon3D.IAspect.Put(SRadeon3D);
		}

        /// <summary>
        /// A page will be at Default when the current values match the backing data values.
        /// 
        /// A page will be considered Default when it is at defaults.
        /// 
        /// This is primarily for the Default button on the page.
        /// 
        /// If there are no Features, return true.
        /// </summary>
        protected sealed override Boolean AtDefault()
        {
            // Starts as true, so a page with no counted features reports default. SMain3D and
            // MultiVPULogo_Feature are excluded from the check, as are features not visible.
            Boolean isDefault = true;

            foreach (Feature SRadeon3DFeature in SRadeon3D.Features)
            {
                if (!(SRadeon3DFeature is SMain3D) &&
                    !(SRadeon3DFeature is MultiVPULogo_Feature))
                {
                    if (SRadeon3DFeature.VisibleToPRIRETIA && !SRadeon3DFeature.AtDefault())
                    {
                        isDefault = false;
                        if (DB_Radeon3DPageViewModel_ != null)
                        {
                            DB_Radeon3DPageViewModel_.Default_Button_IsEnabled = true;
                        }
                        break;
                    }

                    // The Default button state is written inside the loop only for counted
                    // features. It is enabled just before the loop breaks on the first counted
                    // feature found that is not at default.
                    if (DB_Radeon3DPageViewModel_ != null)
                    {
                        DB_Radeon3DPageViewModel_.Default_Button_IsEnabled = !isDefault;
                    }
                }
            }

            return isDefault;
        }

        protected sealed override Boolean ShowDefault()
        {
            // Uses the same condition as UpdateViewModelButtons: default handling applies when the
            // global entry is selected or no application is selected.
            return (DB_Radeon3DPageViewModel_.SelectedGlobal != null ||
                    DB_Radeon3DPageViewModel_.SelectedApp == null);
        }

		protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
		{
			// Held true for the whole rebuild and cleared only at the end, so selection commands
			// raised while collections are replaced do no work.
			Populating_ = true;
			// It's only valid to update when the SCCAA has been initialized
            SRadeon3D sRadeon3D = newSCCAA as SRadeon3D;
			// When the new aspect is not an SRadeon3D, the collections are left as they are. The
			// features and buttons below are still refreshed from the current selection.
			if (sRadeon3D != null)
			{
                // The global list always holds exactly one entry.
                DB_Radeon3DPageViewModel_.GlobalSettings = CreateGlobalSettingsViewModel(sRadeon3D);

                // The previous selection is read before AppCollection is replaced, because the old
                // item is not part of the new collection and has to be found again by its name.
                Radeon3DAppViewModel Radeon3DAppVM = DB_Radeon3DPageViewModel_.SelectedApp;

                DB_Radeon3DPageViewModel_.AppCollection = CreateAppSettingsViewModel(sRadeon3D);

                Boolean selectedAppFound = false;

                if (Radeon3DAppVM != null)
                {
                    foreach (Radeon3DAppViewModel a in DB_Radeon3DPageViewModel_.AppCollection)
                    {
                        // The match on file name and path ignores case. For example, "Game.EXE" in
                        // "C:\Games\" matches a new entry "game.exe" in "c:\games\", and that new
                        // entry becomes the selection.
                        if (a.AppFileName.Equals(Radeon3DAppVM.AppFileName, StringComparison.OrdinalIgnoreCase) &&
                            a.AppPath.Equals(Radeon3DAppVM.AppPath, StringComparison.OrdinalIgnoreCase))
                        {
                            DB_Radeon3DPageViewModel_.SelectedApp = a;
                            selectedAppFound = true;
                            break;
                        }
                    }
                }

                if (!selectedAppFound)
                {
                    // GlobalSettings always holds one entry, so index 0 exists. This is also the
                    // fallback when nothing was selected before.
                    DB_Radeon3DPageViewModel_.SelectedGlobal = DB_Radeon3DPageViewModel_.GlobalSettings[0];
                }
			}

            if (DB_Radeon3DPageViewModel_.SelectedSettings != null)
            {
                // The feature list is rebuilt from whichever settings the view model reports as
                // selected, global or application.
                UpdateViewModelFeatures(DB_Radeon3DPageViewModel_.SelectedSettings.AppSettings);
            }

            UpdateViewModelButtons();
            Populating_ = false;
        }

        private ObservableCollection<Radeon3DAppViewModel> CreateGlobalSettingsViewModel(SRadeon3D sRadeon3D)
        {
            ObservableCollection<Radeon3DAppViewModel> GlobalSettings = new ObservableCollection<Radeon3DAppViewModel>();

            // The global entry wraps the aspect's global settings in a Global3DSettings object
            // that is built fresh on every rebuild.
            Global3DSettings GlobalSettingsData = new Global3DSettings(sRadeon3D);

            Radeon3DAppViewModel GlobalSettingsVM = new Radeon3DAppViewModel();

            // File name and path both hold the same localized label. Application entries are
            // matched only against AppCollection, so this entry never takes part in that lookup.
            GlobalSettingsVM.AppFileName = Radeon3D.Global3DSettings;
            GlobalSettingsVM.AppPath = Radeon3D.Global3DSettings;
            GlobalSettingsVM.AppSettings = GlobalSettingsData;

            GlobalSettings.Add(GlobalSettingsVM);

            return GlobalSettings;
        }

        private ObservableCollection<Radeon3DAppViewModel> CreateAppSettingsViewModel(SRadeon3D sRadeon3D)
        {
            ObservableCollection<Radeon3DAppViewModel> AppSettings = new ObservableCollection<Radeon3DAppViewModel>();

            // The profiles are copied into a new list before the loop runs.
            List<Application3D> appProfiles = new List<Application3D>(sRadeon3D.Application3DList.AppList.Current.Application3DProfiles);
            foreach (Application3D app in appProfiles)
            {
                SortedDictionary<string, SortedDictionary<string, string>> profileList =
                    app.GetProfileDataTableByGPU();

                // Packs bus (8 bits), device (5 bits) and function (3 bits) into one value. For
                // example, bus 1, device 0, function 0 gives 0x100, formatted as "0x0100"; bus 3,
                // device 2, function 1 gives 0x311, formatted as "0x0311".
                Int32 interfaceInt = ((Int32)bdf.BusNo & 0xff) << 8 | ((Int32)bdf.DeviceNo & 0x1f) << 3 | ((Int32)bdf.FunctionNo & 0x07);
                String interfaceStr = "0x" + interfaceInt.ToString("x4");

                // Only applications whose profile table has an entry for this device are listed.
                // Others are skipped entirely.
                if (profileList.ContainsKey(interfaceStr))
                {
                    AppProfileSettings appData = new AppProfileSettings(
                                                                           sRadeon3D,
                                                                           app.GetProfileDataTableByGPU(),
                                                                           bdf
                                                                       );
                    // File name and path are copied onto the settings so that CanNavigate can list
                    // unsaved profiles by file name.
                    appData.AppFileName = app.FileName;
                    appData.AppPath = app.Path;

                    Radeon3DAppViewModel appVM = new Radeon3DAppViewModel();
                    appVM.AppFileName = app.FileName;
                    appVM.AppPath = app.Path;
                    appVM.AppDisplayPath = app.Path;
                    appVM.AppProfileName = app.ProfileName;
                    appVM.AppSettings = appData;
                    // Each entry gets its own Delete and UseAsCurrent commands. Both handlers act
                    // on the page's current selection, not on the parameter they receive.
                    appVM.DeleteButtonCommand = new RelayCommand(DeleteButton_Command);
                    appVM.UseAsCurrentButtonCommand = new RelayCommand(UseAsCurrentButton_Command);

                    try
                    {
                        BitmapImage appIcon = null;

                        // The icon is looked up at the display path followed directly by the file
                        // name. It is rendered to PNG in memory and decoded into a WPF image at
                        // the icon's own size.
                        using (Icon icon = Icon.ExtractAssociatedIcon(appVM.AppDisplayPath + appVM.AppFileName))
                        {
                            using (Bitmap bitmap = icon.ToBitmap())
                            {
                                using (MemoryStream mStream = new MemoryStream())
                                {
                                    bitmap.Save(mStream, System.Drawing.Imaging.ImageFormat.Png);
                                    appIcon = new BitmapImage(); // creates bitmap image
                                    appIcon.BeginInit();
                                    // OnLoad decodes the whole stream during EndInit, so the image
                                    // stays usable after the using block disposes the stream.
                                    appIcon.CacheOption = BitmapCacheOption.OnLoad;
                                    appIcon.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                                    appIcon.DecodePixelWidth = icon.Width;
                                    appIcon.DecodePixelHeight = icon.Height;
                                    appIcon.StreamSource = mStream;
                                    appIcon.EndInit();
                                    // A frozen image is read-only and can be used from threads
                                    // other than the one that created it.
                                    appIcon.Freeze();
                                }
                            }
                        }
                        appVM.AppIcon = appIcon;
                    }
                    catch (Exception ex)
                    {
                        LogMessages.LogError(
                            String.Format("Error getting file icon {0}{1} {2}",
                            appVM.AppDisplayPath, appVM.AppFileName, ex.ToString())
                        );
                    }

                    AppSettings.Add(appVM);
                }
            }

            return AppSettings;
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            // bdf is updated only when the page is a DB_Radeon3D. Otherwise the previously
            // captured value is kept.
            DB_Radeon3D realPage = pageToShow.IDBAspect as DB_Radeon3D;
            if (realPage != null)
            {
                bdf = realPage.GetBDF();
            }

            IRadeon3DApplicationProfilesAspect iA = pageToShow.IDBAspect.SAspect.IAspect as IRadeon3DApplicationProfilesAspect;

            try
            {
                // Profiles are initialized before base.DoShow runs. A failure is logged and the
                // page is still shown.
                iA.Init3DApplicationProfiles();
            }
            catch (Exception ex)
            {
                LogMessages.LogError("Error Init App Profile " + ex.ToString());
            }

            base.DoShow(pageToShow);
        }

        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // pageToHide is ignored; both overloads follow the same path.
            DoShow(pageToShow);
        }

        /// <summary>
        /// Collects every application entry whose AppProfileSettings report Changed. When there are
        /// none, navigation is allowed without a prompt.
        /// </summary>
        public CanNavigateResult CanNavigate
        {
            get
            {
                CanNavigateResult canNavigate = CanNavigateResult.Yes;

                List<AppProfileSettings> settingsToSave = new List<AppProfileSettings>();

                if (DB_Radeon3DPageViewModel_ != null && DB_Radeon3DPageViewModel_.AppCollection != null)
                {
                    foreach (Radeon3DAppViewModel appSettingsVM in  DB_Radeon3DPageViewModel_.AppCollection )
                    {
                        AppProfileSettings appSettings = appSettingsVM.AppSettings as AppProfileSettings;
                        if (appSettings != null && appSettings.Changed)
                        {
                             settingsToSave.Add(appSettings);
                        }
                    }
                }

                if (0 < settingsToSave.Count)
                {
                    StringBuilder appProfiles = new StringBuilder();
                    foreach (AppProfileSettings item in settingsToSave)
                    {
                        // Each unsaved profile's file name goes on its own line below the warning
                        // text.
                        appProfiles.Append(item.AppFileName + Environment.NewLine);
                    }

                    // Custom result codes: 21 saves and continues, 22 discards and continues, and
                    // 23 stays on the page. Each code is registered with a label below.
                    CCCMessageBox messageBox = new CCCMessageBox(
                               Radeon3D.ProfileUnsaved +
                               Environment.NewLine +
                               appProfiles.ToString(),
                               Radeon3D.ApplicationProfileGroupTitle, 
                                CCCMessageBox.IMAGEID.WARNING,
									new long[] {
									   21L,
                                       22L,
                                       23L,
									});

                    messageBox.AddCustomButton(21L, Radeon3D.SaveAndContinue);
                    messageBox.AddCustomButton(22L, Radeon3D.DiscardAndContinue);
                    messageBox.AddCustomButton(23L, Radeon3D.StayOnThisPage);

                    long result = messageBox.ShowDialog(DBUI.WPFWindow);

                    // Any result other than 23, including a code not listed here, leaves
                    // canNavigate at Yes. Only answer 21 saves, and it saves every changed profile
                    // in list order.
                    if (21L == result)
                    {
                        foreach (AppProfileSettings item in settingsToSave)
                        {
                            item.Save();
                        }

                        canNavigate = CanNavigateResult.Yes;
                    }
                    else if (22L == result)
                    {
                        canNavigate = CanNavigateResult.Yes;
                    }
                    else if (23L == result)
                    {
                        canNavigate = CanNavigateResult.No;
                    }
                }

                return canNavigate;
            }
        }

         #region 3DAppProfile Commands

          private void AppListSelectionChanged_Command(Object param)
          {
             // Ignored while a rebuild is running, so that replacing AppCollection or the
             // selection cannot start a nested update.
             if (Populating_)
             {
                 return;
             }

             Populating_ = true;
 
             // Buttons are updated first, because their state depends only on which entry is
             // selected. The feature list is rebuilt afterwards.
             UpdateViewModelButtons();

             if ( DB_Radeon3DPageViewModel_.SelectedSettings != null)
             {
                 UpdateViewModelFeatures(DB_Radeon3DPageViewModel_.SelectedSettings.AppSettings);
             }

             Populating_ = false;
         }

          private void AppSettingChanged_Command(Object param)
          {
              if (Populating_)
              {
                  return;
              }

              Populating_ = true;

              // Skip initial selection changed event
              SelectionChangedEventArgs selection = param as SelectionChangedEventArgs;
              // The flag is cleared before this early return. Leaving it set would make every
              // later selection command return at once.
              if (selection == null || selection.AddedItems == null || selection.AddedItems.Count == 0)
              {
                  Populating_ = false;
                  return;
              }

              // update crossFireX mode after gpu selection changed.
              CrossFireSettingChanged_Command(param);

              // Current feature view model values are written into the selected settings. The
              // feature list is then rebuilt from those settings, which also refreshes Changed and
              // the Save button.
              IRadeon3DSettings settings = DB_Radeon3DPageViewModel_.SelectedSettings.AppSettings;

              settings.Update(DB_Radeon3DPageViewModel_.Features);
              UpdateViewModelFeatures(settings);

              Populating_ = false;
          }

          private void SaveButton_Command(Object param)
          {
              // Shows the already-exists warning with the selected file name. Only a Yes answer
              // saves the selected settings and shows the updated notice.
              if (DB_Radeon3DPageViewModel_.SelectedSettings != null)
              {
                  CCCMessageBox messageBox = new CCCMessageBox(
                              Radeon3D.ProfileAlreadyExistsWarning + Environment.NewLine +
                              DB_Radeon3DPageViewModel_.SelectedSettings.AppFileName,
                              Radeon3D.ApplicationProfileGroupTitle,
                              CCCMessageBox.IMAGEID.WARNING,
                                  new long[] {
                                   CCCMessageBox.IDYES,
                                   CCCMessageBox.IDNO,
                                  
                                  }
                              );

                  long result = messageBox.ShowDialog(DBUI.WPFWindow);

                  if (CCCMessageBox.IDYES == result)
                  {
                      DB_Radeon3DPageViewModel_.SelectedSettings.AppSettings.Save();
                      ShowProfileUpdatedDialog();
                  }
              }
          }

          private void DeleteButton_Command(Object param)
          {
              // After Yes, deletes the profile for the current selection, not for the entry whose
              // button raised the command. Errors are logged only.
              CCCMessageBox messageBox = new CCCMessageBox(
                              Radeon3D.ProfileManageConfirmDeleteDialog,
                              Radeon3D.ProfileManageConfirmDeleteTitle,
                              CCCMessageBox.IMAGEID.WARNING,
                                  new long[] {
                                   CCCMessageBox.IDYES,
                                   CCCMessageBox.IDNO,
                                  
                                  }
                              );

              long result = messageBox.ShowDialog(DBUI.WPFWindow);

              if (CCCMessageBox.IDYES == result)
              {
                  IRadeon3DApplicationProfilesAspect iA = SRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;

                  try
                  {
                      if (DB_Radeon3DPageViewModel_.SelectedSettings != null)
                      {
                          // The path and file name are joined as they are, with no separator
                          // added.
                          String path = DB_Radeon3DPageViewModel_.SelectedSettings.AppPath +
                              DB_Radeon3DPageViewModel_.SelectedSettings.AppFileName;
                          iA.Delete3DApplicationProfile(path);
                      }
                  }
                  catch (Exception ex)
                  {
                      LogMessages.LogError("Error Remove App Profile " + ex.ToString());
                  }
              }
          }

          private void CreateAppButton_Command(Object param)
          {
              // Lets the user pick an executable. If a profile for that file exists, it offers to
              // update it; otherwise it may create a new one.
              IRadeon3DApplicationProfilesAspect iA = SRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;
              System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
              dialog.Title = Radeon3D.BrowseApplication;
              // The first filter lists .exe files and the second lists all files.
              dialog.Filter = Radeon3D.Programs + " (*.exe)|*.exe|" + ProfileManager.AllFiles + " (*.*)|*.*";
              dialog.ShowReadOnly = false;
              dialog.CheckFileExists = true;
              dialog.CheckPathExists = true;

              if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
              {
                  Boolean createNew = true;
                  FileInfo fileInfo = new FileInfo(dialog.FileName);

                  // Check existing profile
                  Application3DList appList = SRadeon3D.Application3DList.AppList.Current;

                  foreach (Application3D existApp in appList.Application3DProfiles)
                  {

                      // Name and path are compared with case sensitivity. The stored path counts
                      // as a match when it equals the chosen file's directory, or that directory
                      // followed by "*".
                      if (existApp.FileName.Equals(fileInfo.Name))
                      {
                          if (existApp.Path.Equals(fileInfo.DirectoryName) || existApp.Path.Equals(fileInfo.DirectoryName + "*"))
                          {
                              createNew = false;
                              // The first matching profile is handed to ConfirmUpdateProfile, and
                              // no new profile is created whatever the user answers there.
                              ConfirmUpdateProfile(existApp, iA);
                              break;
                          }
                      }
                  }

                  if (createNew)
                  {
                      // check built in profile
                      if (iA.BuiltInProfileExists(fileInfo.Name, fileInfo.DirectoryName, String.Empty))
                      {
                          CCCMessageBox messageBox = new CCCMessageBox(
                              Radeon3D.PredefinedProfileExistsWarning,
                              Radeon3D.ApplicationProfileGroupTitle,
                               CCCMessageBox.IMAGEID.WARNING,
                                  new long[] {
                                       CCCMessageBox.IDYES,
                                       CCCMessageBox.IDNO,
                                  
                                  });

                          // Only an explicit No cancels creation. Yes, or any other result, goes
                          // on to create a user profile alongside the built-in one.
                          if (CCCMessageBox.IDNO == messageBox.ShowDialog(DBUI.WPFWindow))
                          {
                              createNew = false;
                          }
                      }

                      if (createNew)
                      {
                          iA.Create3DApplicationProfile(fileInfo.FullName);
                          ShowProfileUpdatedDialog();
                      }
                  }
              }
          }

         #endregion  End 3DAppProfile Commands

         #region CrossFire Commands

          /// <summary>
          /// Ignores events that add no items, such as the initial selection. Otherwise it pushes
          /// CrossFireMode into the selected settings and rebuilds the CrossFire view model from
          /// them.
          /// </summary>
          private void CrossFireSettingChanged_Command(Object param)
          {
              // Skip initial selection changed event
              SelectionChangedEventArgs selection = param as SelectionChangedEventArgs;
              if (selection == null || selection.AddedItems == null || selection.AddedItems.Count == 0)
              {
                  return;
              }
              DB_Radeon3DPageViewModel_.SelectedSettings.AppSettings.UpdateCrossFire(
                  DB_Radeon3DPageViewModel_.CrossFireMode);
              UpdateCrossFireViewModel();
          }

          private void CrossFireProfileChanged_Command(Object param)
          {
              // Skip initial selection changed event
              SelectionChangedEventArgs selection = param as SelectionChangedEventArgs;
              if (selection == null || selection.AddedItems == null || selection.AddedItems.Count == 0)
              {
                  return;
              }
              // Unlike a mode change, a profile change only updates the settings and the Save
              // button state, without rebuilding the CrossFire view model.
              DB_Radeon3DPageViewModel_.SelectedSettings.AppSettings.UpdateCrossFire(
                   DB_Radeon3DPageViewModel_.CrossFireMode);
              DB_Radeon3DPageViewModel_.Custom_Button_1_IsEnabled =
                  DB_Radeon3DPageViewModel_.SelectedSettings.AppSettings.Changed;
          }

          private void CrossFireFilterChanged_Command(Object param)
          {
              // Runs when search text or the DirectX/OpenGL toggles change, and from
              // UpdateCrossFireViewModel with a null parameter. It rebuilds the visible built-in
              // application list and keeps the selected profile when possible.
              if (DB_Radeon3DPageViewModel_.CrossFireMode != null)
              {
                  IRadeon3DApplicationProfilesAspect iA =
                         SRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;

                  // The built-in list is fetched again on every call and not cached.
                  List<BuiltIn3DApplication> radeon3DList = iA.GetBuiltIn3DApplications();

                  ObservableCollection<BuiltIn3DApplication> appList = FilterBuiltInApplications(radeon3DList);

                  BuiltIn3DApplication selectedProfile =
                      DB_Radeon3DPageViewModel_.CrossFireMode.SelectedProfile;

                  // The list is replaced first. The selection is then looked up in the new list,
                  // because the old selected object may not be part of it.
                  DB_Radeon3DPageViewModel_.CrossFireMode.BuiltInApps = appList;

                  Boolean selectedItemFound = false;

                  if (selectedProfile != null)
                  {
                      foreach (BuiltIn3DApplication profile in
                          DB_Radeon3DPageViewModel_.CrossFireMode.BuiltInApps)
                      {
                          // Path and file name are compared with ==, which is case-sensitive. When
                          // nothing matches, the selection is cleared.
                          if (selectedProfile.Path == profile.Path
                              && selectedProfile.FileName == profile.FileName)
                          {
                              selectedItemFound = true;
                              DB_Radeon3DPageViewModel_.CrossFireMode.SelectedProfile = profile;
                              break;
                          }
                      }
                  }

                  if (!selectedItemFound)
                  {
                      DB_Radeon3DPageViewModel_.CrossFireMode.SelectedProfile = null;
                  }

                  // During a rebuild the refreshed mode is not written back into the settings.
                  // Outside a rebuild it is.
                  if (!Populating_)
                  {
                      DB_Radeon3DPageViewModel_.SelectedSettings.AppSettings.UpdateCrossFire(
                          DB_Radeon3DPageViewModel_.CrossFireMode);
                  }
              }
          }

          /// <summary>
          /// Keeps built-in applications whose type matches a checked toggle, and labels each kept
          /// item's Area by its type flags.
          /// </summary>
          private ObservableCollection<BuiltIn3DApplication> FilterBuiltInApplications(List<BuiltIn3DApplication>  appList)
          {
              ObservableCollection<BuiltIn3DApplication> result = new ObservableCollection<BuiltIn3DApplication>();

              // The keyword is trimmed and lower-cased. With an empty keyword, every type-matching
              // application is kept in its original order.
              String filterKeyword = DB_Radeon3DPageViewModel_.CrossFireMode.SearchText.Trim().ToLower();

              if (filterKeyword == String.Empty)
              {
                  foreach (BuiltIn3DApplication app in appList)
                  {
                      if (
                            (
                                 (app.Type & BuiltIn3DApplicationTypes.DirectX) != 0 &&
                                 DB_Radeon3DPageViewModel_.CrossFireMode.DirectXChecked
                            )
                            ||
                            (
                                 (app.Type & BuiltIn3DApplicationTypes.OpenGL) != 0 &&
                                 DB_Radeon3DPageViewModel_.CrossFireMode.OpenGLChecked
                            )
                         )
                      {
                          // Only the three listed flag combinations set Area. Any other
                          // combination keeps the Area it already had.
                          switch (app.Type)
                          {
                              case BuiltIn3DApplicationTypes.DirectX | BuiltIn3DApplicationTypes.OpenGL:
                                  app.Area = Radeon3D.DirectX + " " + Radeon3D.OpenGL;
                                  break;
                              case BuiltIn3DApplicationTypes.DirectX:
                                  app.Area = Radeon3D.DirectX;
                                  break;
                              case BuiltIn3DApplicationTypes.OpenGL:
                                  app.Area = Radeon3D.OpenGL;
                                  break;

                          }

                          result.Add(app);
                      }
                  }
              }
              else
              {
                  // With a keyword, items are split into two buckets so that prefix matches come
                  // first. Within each bucket the original order is kept.
                  List<BuiltIn3DApplication> startWithAppList = new List<BuiltIn3DApplication>();
                  List<BuiltIn3DApplication> containAppList = new List<BuiltIn3DApplication>();

                  foreach (BuiltIn3DApplication app in appList)
                  {
                      if (
                            (
                                    (app.Type & BuiltIn3DApplicationTypes.DirectX) != 0 &&
                                    DB_Radeon3DPageViewModel_.CrossFireMode.DirectXChecked
                            )
                            ||
                            (
                                    (app.Type & BuiltIn3DApplicationTypes.OpenGL) != 0 &&
                                     DB_Radeon3DPageViewModel_.CrossFireMode.OpenGLChecked
                            )
                         )
                      {
                          switch (app.Type)
                          {
                              case BuiltIn3DApplicationTypes.DirectX | BuiltIn3DApplicationTypes.OpenGL:
                                  app.Area = Radeon3D.DirectX + " " + Radeon3D.OpenGL;
                                  break;
                              case BuiltIn3DApplicationTypes.DirectX:
                                  app.Area = Radeon3D.DirectX;
                                  break;
                              case BuiltIn3DApplicationTypes.OpenGL:
                                  app.Area = Radeon3D.OpenGL;
                                  break;

                          }

                          // Both file name and friendly name are checked. For the keyword "ga",
                          // "game.exe" goes to the prefix bucket, "mega.exe" goes to the contains
                          // bucket, and "test.exe" is dropped.
                          if (app.FileName.ToLower().StartsWith(filterKeyword) ||
                              app.FriendlyName.ToLower().StartsWith(filterKeyword))
                          {
                              startWithAppList.Add(app);
                          }
                          else if (app.FileName.ToLower().Contains(filterKeyword) ||
                              app.FriendlyName.ToLower().Contains(filterKeyword))
                          {
                              containAppList.Add(app);
                          }
                      }
                  }

                  foreach (BuiltIn3DApplication app in startWithAppList)
                  {
                      result.Add(app);
                  }

                  foreach (BuiltIn3DApplication app in containAppList)
                  {
                      result.Add(app);
                  }
              }

              return result;
          }

          /// <summary>
          /// After confirmation, loads the selected application's profile through the aspect, then
          /// selects the global entry again. Errors are logged only.
          /// </summary>
          private void UseAsCurrentButton_Command(Object param)
          {
              CCCMessageBox messageBox = new CCCMessageBox(
                              DB_Radeon3D.GetCrossFireText(
                              Radeon3D.ProfileManageConfirmUseAsCurrentDialog),
                              DB_Radeon3D.GetCrossFireText(
                              Radeon3D.ProfileManageConfirmUseAsCurrentTitle),
                               CCCMessageBox.IMAGEID.WARNING,
                                   new long[] {
                                   CCCMessageBox.IDYES,
                                   CCCMessageBox.IDNO,
                                  
                                  }
                              );

              long result = messageBox.ShowDialog(DBUI.WPFWindow);

              if (CCCMessageBox.IDYES == result)
              {
                  IRadeon3DApplicationProfilesAspect iA = SRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;

                  try
                  {
                      Radeon3DAppViewModel selectedApp = DB_Radeon3DPageViewModel_.SelectedApp;

                      if (selectedApp != null)
                      {
                          String path = selectedApp.AppPath + selectedApp.AppFileName;
                          // The global entry is selected only after the load call returns. If the
                          // load throws, the application stays selected.
                          iA.Load3DApplicationProfile(path);

                          // Reselect Global Setting
                          if (DB_Radeon3DPageViewModel_.GlobalSettings != null && DB_Radeon3DPageViewModel_.GlobalSettings.Count > 0)
                          {
                              DB_Radeon3DPageViewModel_.SelectedGlobal = DB_Radeon3DPageViewModel_.GlobalSettings[0];
                          }
                      }
                  }
                  catch (Exception ex)
                  {
                      LogMessages.LogError("Error Load App Profile " + ex.ToString());
                  }
              }
          }

         #endregion  End CrossFire Commands

          /// <summary>
          /// Resets all counted features through SetDefaults, which commits the result to the
          /// aspect.
          /// </summary>
          private void DefaultButton_Command(Object param)
          {
              SetDefaults();
          }

         #region Helper methods

          /// <summary>
          /// Does nothing when the profile interface is null. Otherwise a Yes answer updates the
          /// existing profile and shows the updated notice.
          /// </summary>
          private void ConfirmUpdateProfile(Application3D app, IRadeon3DApplicationProfilesAspect rt3DAppProfile)
          {
              if (rt3DAppProfile != null)
              {
                  CCCMessageBox messageBox = new CCCMessageBox(
                               Radeon3D.ProfileAlreadyExistsWarning + Environment.NewLine +
                               app.FileName,
                               Radeon3D.ApplicationProfileGroupTitle,
                               CCCMessageBox.IMAGEID.WARNING,
									new long[] {
                                       CCCMessageBox.IDYES,
                                       CCCMessageBox.IDNO,
									});

                  if (CCCMessageBox.IDYES == messageBox.ShowDialog(DBUI.WPFWindow))
                  {
                      // Unlike the delete and load paths, this path inserts a backslash between
                      // the path and the file name.
                      rt3DAppProfile.Update3DApplicationProfile(app.Path + @"\" + app.FileName);
                      ShowProfileUpdatedDialog();
                  }
              }
          }

          /// <summary>
          /// Shows the profile-updated notice unless its flag is stored as true. Any exception from
          /// reading, showing or writing is logged and not rethrown.
          /// </summary>
          private void ShowProfileUpdatedDialog()
          {
              try
              {
                  if (!Settings.ReadDismissable(RegistryLocation, ProfileUpdatedDismissible))
                  {
                      CCCMessageBox messageBox = new CCCMessageBox(
                                  Radeon3D.ApplicationProfileUpdated,
                                  Radeon3D.ApplicationProfileGroupTitle,
                                  CCCMessageBox.IMAGEID.INFO,
                                      new long[] {
                                                    CCCMessageBox.IDOK
                                      }
                                  );

                      // Cleared before the box is shown, so that only a true value reported after
                      // closing writes the flag.
                      messageBox.isDismissable = false;

                      messageBox.ShowDialog(DBUI.WPFWindow);

                      if (messageBox.isDismissable)
                      {
                          Settings.WriteDismissable(RegistryLocation, ProfileUpdatedDismissible, true);
                      }
                  }
              }
              catch (Exception ex)
              {
                  LogMessages.Exception(ex);
              }
           }

          /// <summary>
          /// Replaces the feature list with view models built from the given settings. Expanded
          /// state carries over by feature name, and the Save button follows settings.Changed.
          /// </summary>
          private void UpdateViewModelFeatures(IRadeon3DSettings settings)
          {
              if (DB_Radeon3DPageViewModel_ != null && settings != null)
              {
                  ObservableCollection<Radeon3DFeatureViewModel> viewModels = settings.CreateViewModels();

                  // handle IsExpanded states
                  if (DB_Radeon3DPageViewModel_.Features != null && viewModels != null)
                  {
                      // Each old feature is matched by name to at most one new view model. New
                      // features without an old match keep their default expanded state.
                      foreach (Radeon3DFeatureViewModel featureViewModel in DB_Radeon3DPageViewModel_.Features)
                      {
                          foreach (Radeon3DFeatureViewModel vm in viewModels)
                          {
                              if (featureViewModel.FeatureName.Equals(vm.FeatureName))
                              {
                                  vm.IsExpanded = featureViewModel.IsExpanded;
                                  break;
                              }
                          }
                      }
                  }

                  DB_Radeon3DPageViewModel_.Features = viewModels;

                  DB_Radeon3DPageViewModel_.Custom_Button_1_IsEnabled = settings.Changed;

                  // The CrossFire view model is rebuilt only when the aspect is an SRadeon3D.
                  if (SRadeon3D != null)
                  {
                      UpdateCrossFireViewModel();
                  }
              }
          }

          /// <summary>
          /// Builds a fresh CrossFire view model from the selected settings and wires its commands
          /// back to this controller. Its expanded state is kept, and its filtered list is filled
          /// through CrossFireFilterChanged_Command.
          /// </summary>
          private void UpdateCrossFireViewModel()
          {
              if (DB_Radeon3DPageViewModel_ != null &&
                  DB_Radeon3DPageViewModel_.SelectedSettings != null)
              {
                  IRadeon3DSettings settings = DB_Radeon3DPageViewModel_.SelectedSettings.AppSettings;

                  if (settings != null)
                  {
                      Radeon3DCrossFireViewModel crossFireVM = settings.CreateCrossFireViewModel();

                      // The label text is obtained by passing "%s" through GetCrossFireText.
                      crossFireVM.CrossFireText = DB_Radeon3D.GetCrossFireText(@"%s");
                      crossFireVM.CrossFireModeText = DB_Radeon3D.GetCrossFireText(Radeon3D.CrossFireXMode);
                      crossFireVM.CrossFireSettingChangedCommand = new RelayCommand(CrossFireSettingChanged_Command);
                      crossFireVM.CrossFireProfileChangedCommand = new RelayCommand(CrossFireProfileChanged_Command);
                      crossFireVM.CrossFireTextChangedCommand = new RelayCommand(CrossFireFilterChanged_Command);
                      crossFireVM.DirectXCommand = new RelayCommand(CrossFireFilterChanged_Command);
                      crossFireVM.OpenGLCommand = new RelayCommand(CrossFireFilterChanged_Command);
                      crossFireVM.ScrollSelectedIntoView = true;
                      crossFireVM.OpenGLVisibility = Visibility.Visible;

                      // Carries the previous expanded state over before the old view model is
                      // replaced.
                      if (DB_Radeon3DPageViewModel_.CrossFireMode != null)
                      {
                          crossFireVM.IsExpanded = DB_Radeon3DPageViewModel_.CrossFireMode.IsExpanded;
                      }

                      DB_Radeon3DPageViewModel_.CrossFireMode = crossFireVM;
                      DB_Radeon3DPageViewModel_.Custom_Button_1_IsEnabled = settings.Changed;

                      // Called with null because the filter handler does not use its parameter.
                      // This fills BuiltInApps and restores the new view model's selected profile
                      // from that list.
                      CrossFireFilterChanged_Command(null);
                  }
              }
          }

          /// <summary>
          /// With the global entry selected, or no application selected, only the Default button is
          /// shown. With an application selected, Save, Delete and UseAsCurrent are shown and
          /// Default is collapsed.
          /// </summary>
          private void UpdateViewModelButtons()
          {
              if (DB_Radeon3DPageViewModel_.SelectedGlobal != null ||
                  DB_Radeon3DPageViewModel_.SelectedApp == null)
              {
                  DB_Radeon3DPageViewModel_.SaveButtonVisibility = Visibility.Hidden;
                  DB_Radeon3DPageViewModel_.Custom_Button_1_Visibility = Visibility.Collapsed;

                  DB_Radeon3DPageViewModel_.DeleteButtonVisibility = Visibility.Hidden;
                  DB_Radeon3DPageViewModel_.UseAsCurrentButtonVisibility = Visibility.Hidden;
                  DB_Radeon3DPageViewModel_.Default_Button_Visiblity = Visibility.Visible;
              }
              else
              {
                  DB_Radeon3DPageViewModel_.SaveButtonVisibility = Visibility.Visible;
                  // The custom button is set up as the Save action, with the "ActionGreenButton"
                  // template and the SaveButton_Command handler.
                  DB_Radeon3DPageViewModel_.Custom_Button_1_ControlTemplate =
                      DBUI.FindResource("ActionGreenButton") as System.Windows.Controls.ControlTemplate;
                  DB_Radeon3DPageViewModel_.Custom_Button_1_Visibility = Visibility.Visible;
                  DB_Radeon3DPageViewModel_.Custom_Button_1_IsEnabled = true;
                  DB_Radeon3DPageViewModel_.Custom_Button_1_Text = Radeon3D.Save;
                  DB_Radeon3DPageViewModel_.Custom_Button_1_Tooltip = DB_Radeon3D.GetCrossFireText(Radeon3D.SaveTooltip);
                  DB_Radeon3DPageViewModel_.Custom_Button_1_Command = new RelayCommand(SaveButton_Command);
                  // This overwrites the true set just above with the application's Changed state.
                  // It expects the selected application's settings to be AppProfileSettings.
                  DB_Radeon3DPageViewModel_.Custom_Button_1_IsEnabled =
                      (DB_Radeon3DPageViewModel_.SelectedApp.AppSettings as AppProfileSettings).Changed;

                  DB_Radeon3DPageViewModel_.DeleteButtonVisibility = Visibility.Visible;
                  DB_Radeon3DPageViewModel_.UseAsCurrentButtonVisibility = Visibility.Visible;
                  DB_Radeon3DPageViewModel_.Default_Button_Visiblity = Visibility.Collapsed;
              }
          }
        #endregion
    }
}
