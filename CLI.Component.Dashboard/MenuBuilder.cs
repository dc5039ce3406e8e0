using System;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;
using DashboardLocalizer = VELVIVEX.Localization.Foundation.Private.Dashboard;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class MenuBuilder
    {
        // named top-left menu item to be relevant/valid for lookup/"owner" needs ...
        private static readonly string Dashboard_Name = "Dashboard";

        // common instantiation of allowed dashboard menu names
        private static readonly string[]Db_Prefixes     = new string[] { Dashboard_Name };

        // the path actually specified within the installation folders to the executable '...\CLI.Component.Dashboard.dll:PRWExecutable.exe' file
        private static string prwPath = string.Empty;


        /// <summary>
        /// Builds the items in order: Always On Top, then Restore Factory Defaults, then, if the
        /// problem report wizard is found, a separator followed by its item.
        /// </summary>
        public static void BuildPreferencesMenu(DBPreferencesMenuVMController preferencesMenuController)
        {
        #region Preferences sub-menu tree

            ObservableCollection<DBMenuItemViewModel> subPreferencesMenuItems = new ObservableCollection<DBMenuItemViewModel>();
            DBPreferencesMenuViewModel preferencesVM = preferencesMenuController.Create();
            preferencesVM.DBMenuHeaderText = DashboardLocalizer.Preferences;

            // SetTopmostWindow menu item
            string menuItemPersistName = "SetTopmostMenuItem";
            DBMenuItemViewModel alwaysOnTopVM = SetupPreferenceMenuItem_SetTopmost(preferencesMenuController, menuItemPersistName);
            subPreferencesMenuItems.Add( alwaysOnTopVM );

            // Restore Factory Defaults menu item
            menuItemPersistName = "RestoreFactoryMenuItem";
            DBMenuItemViewModel factorySettingsVM = SetupPreferenceMenuItem_RestoreFactory(preferencesMenuController, menuItemPersistName);
            subPreferencesMenuItems.Add( factorySettingsVM );
            
            menuItemPersistName = "ProblemReportWizardMenuItem";

            // Set the menu text for the PRW menu item
            prwPath = Utilities.IsPRWInstalled();
            DBMenuItemViewModel problemReportWizardVM = SetupPreferenceMenuItem_LaunchPRW(preferencesMenuController, menuItemPersistName);
            if (!String.IsNullOrEmpty(prwPath))
            {
                // Set the menu text for the menu item(s)...
                // the separator is used to split the front-end set text portion from the back-end set text portion
                subPreferencesMenuItems.Add( new DBMenuLineSeperatorViewModel() );
                problemReportWizardVM.DBMenuitemIsVisible = true;
            }
            else
            {
                // The item is still added, only hidden, so its controller exists whether or not
                // the wizard is installed.
                problemReportWizardVM.DBMenuitemIsVisible = false;
            }
            subPreferencesMenuItems.Add( problemReportWizardVM );

            // Place the preference sub-menu into it's placeholder...
            preferencesVM.DBMenuItemsVM = subPreferencesMenuItems;

        #endregion
        }

        /// <summary>
        /// Builds the Profiles menu (the profile manager window, to save, load and activate profiles, and the event
        /// manager, where actions and profiles get their hotkeys) and the Hotkeys menu (the hotkey manager window).
        /// </summary>
        public static void BuildProfilesAndHotkeysMenus(DBPreferencesMenuVMController preferencesMenuController, DBDashboardDialogViewModel dialog)
        {
            StringHolder strings = new StringHolder();
            dialog.Profiles = new DBPreferencesMenuViewModel("DBProfilesMenuViewModel") { DBMenuHeaderText = strings.ButtonProfiles.Text };
            dialog.Profiles.DBMenuItemsVM = new ObservableCollection<DBMenuItemViewModel>
            {
                SetupMenuItem(preferencesMenuController, strings.menuManagerProfiles.Text, "ProfileManagerMenuItem", (events, item) => events.LaunchProfiles(item)),
                SetupMenuItem(preferencesMenuController, strings.menuLoadProfiles.Text, "LoadProfilesMenuItem", (events, item) => events.LaunchProfiles(item)),
                SetupMenuItem(preferencesMenuController, strings.menuEventManager.Text, "EventManagerMenuItem", (events, item) => events.LaunchHotkeys(item))
            };
            dialog.Hotkeys = new DBPreferencesMenuViewModel("DBHotkeysMenuViewModel") { DBMenuHeaderText = strings.ButtonHotkeys.Text };
            dialog.Hotkeys.DBMenuItemsVM = new ObservableCollection<DBMenuItemViewModel>
            {
                SetupMenuItem(preferencesMenuController, strings.menuManagerHotkeys.Text, "HotkeyManagerMenuItem", (events, item) => events.LaunchHotkeys(item))
            };
        }

        /// <summary>
        /// An item whose click tells the preferences service (IPreferencesMenuEvents) through launch.
        /// </summary>
        private static DBMenuItemViewModel SetupMenuItem(BaseViewModelController parent, string header, string persistentName,
            System.Action<IPreferencesMenuEvents, DBMenuItem> launch)
        {
            DBMenuItem menuItem = new DBMenuItem { Header = header };
            return new DBMenuItemVMController(parent, menuItem, persistentName, (o) =>
            {
                launch(ServiceLocator.Instance.GetService<IPreferencesMenuEvents>(), menuItem);
            }).Create();
        }

        /// <summary>
        /// Builds the Always On Top item; its click looks up IPreferencesMenuEvents at click time
        /// rather than when the menu is built.
        /// </summary>
        private static DBMenuItemViewModel SetupPreferenceMenuItem_SetTopmost(BaseViewModelController parent, string persistentName)
        {
            // Pristine view-agnostic dashboard menu item...
            DBMenuItem alwaysOnTop = new DBMenuItem
            {
                Header          = DashboardLocalizer.AlwaysOnTop
            };
            // Click event for 'Always On Top'...
            DBMenuItemVMController alwaysOnTopController = new DBMenuItemVMController( parent, alwaysOnTop, persistentName, (o) =>
            {
                // The service is looked up again on every click, so it only has to be registered
                // by the time the user clicks.
                ServiceLocator.Instance.GetService<IPreferencesMenuEvents>().SetTopmost(alwaysOnTop);
            } );
            // View-model is returned so it can be incorporated into the view-based menu items ...
            DBMenuItemViewModel alwaysOnTopVM = alwaysOnTopController.Create();

            return alwaysOnTopVM;
        }

        /// <summary>
        /// Builds the Restore Factory Defaults item; its click passes the menu item to the
        /// preferences service.
        /// </summary>
        private static DBMenuItemViewModel SetupPreferenceMenuItem_RestoreFactory(BaseViewModelController parent, string persistentName)
        {
            // Pristine view-agnostic dashboard menu item...
            DBMenuItem restoreFactory = new DBMenuItem
            {
                Header          = DashboardLocalizer.RestoreFactoryDefaults
            };
            // Click event for 'Restore Factory Defaults'...
            DBMenuItemVMController restoreFactoryController = new DBMenuItemVMController( parent, restoreFactory, persistentName, (o) =>
            {
                ServiceLocator.Instance.GetService<IPreferencesMenuEvents>().RestoreFactory(restoreFactory);
            } );
            // View-model is returned so it can be incorporated into the view-based menu items ...
            DBMenuItemViewModel restoreFactoryVM = restoreFactoryController.Create();

            return restoreFactoryVM;
        }

        /// <summary>
        /// Reads the static prwPath, so it must be called after that path has been set.
        /// </summary>
        private static DBMenuItemViewModel SetupPreferenceMenuItem_LaunchPRW(BaseViewModelController parent, string persistentName)
        {
            // Pristine view-agnostic dashboard menu item...
            DBMenuItem problemReportWizard = new DBMenuItem
            {
                Header          = DashboardLocalizer.PRWText,
                Tag             = prwPath
            };
            // Click event for 'Problem Report Wizard'...
            DBMenuItemVMController problemReportController = new DBMenuItemVMController( parent, problemReportWizard, persistentName, (o) =>
            {
                ServiceLocator.Instance.GetService<IPreferencesMenuEvents>().LaunchPRW(problemReportWizard);
            } );
            // View-model is returned so it can be incorporated into the view-based menu items ...
            DBMenuItemViewModel dbVMPRWAccessMenuItem = problemReportController.Create();

            return dbVMPRWAccessMenuItem;
        }
    }
}
