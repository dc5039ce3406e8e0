using System;
using System.Diagnostics;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The controller of the Preferences menu: MenuBuilder puts its entries in, and it carries out the
    /// choices that are the dashboard's own (Always On Top, the problem report wizard, the profile and
    /// hotkey manager windows of the Profiles and Hotkeys menus). Restore Factory Defaults is carried out
    /// by the pages that listen to IPreferencesMenuEvents.FactoryRestored.
    /// </summary>
    public sealed class DBPreferencesMenuVMController : DBVMController<DBPreferencesMenuViewModel>
    {
        public DBPreferencesMenuVMController(BaseViewModelController parent)
            : base(new DBPreferencesMenuViewModel("DBPreferencesMenuViewModel"), "DBPreferencesMenuVMController", parent)
        {
            IPreferencesMenuEvents preferencesMenuEvents = ServiceLocator.Instance.GetService<IPreferencesMenuEvents>();
            preferencesMenuEvents.TopmostSet += TopmostSet;
            preferencesMenuEvents.PRWLaunched += PRWLaunched;
            preferencesMenuEvents.HotkeysLaunched += HotkeysLaunched;
            preferencesMenuEvents.ProfilesLaunched += ProfilesLaunched;
        }

        protected override void DoDestroy()
        {
            IPreferencesMenuEvents preferencesMenuEvents = ServiceLocator.Instance.GetService<IPreferencesMenuEvents>();
            preferencesMenuEvents.TopmostSet -= TopmostSet;
            preferencesMenuEvents.PRWLaunched -= PRWLaunched;
            preferencesMenuEvents.HotkeysLaunched -= HotkeysLaunched;
            preferencesMenuEvents.ProfilesLaunched -= ProfilesLaunched;
        }

        private void ProfilesLaunched(object sender, MenuEventArgs e)
        {
            using (ProfileManager.DB_ProfileManager window = new ProfileManager.DB_ProfileManager())
            {
                window.ShowWindow();
            }
        }

        private void HotkeysLaunched(object sender, MenuEventArgs e)
        {
            using (HotKeyManager.DB_HotKeyManager window = new HotKeyManager.DB_HotKeyManager())
            {
                window.ShowDialog();
            }
        }

        /// <summary>
        /// Always On Top turns on and off at each click, and its entry is checked while it is on.
        /// </summary>
        private void TopmostSet(object sender, MenuEventArgs e)
        {
            ViewModel.IsTopmost = !ViewModel.IsTopmost;
            if (null != ViewModel.DBMenuItemsVM)
            {
                CheckEntry(e.MenuItemClicked, ViewModel.IsTopmost);
            }
        }

        private void CheckEntry(DBMenuItem menuItem, bool isChecked)
        {
            foreach (DBMenuItemViewModel entry in ViewModel.DBMenuItemsVM)
            {
                if (entry.DBMenuitem == menuItem)
                {
                    entry.DBMenuitemIsChecked = isChecked;
                }
            }
        }

        /// <summary>
        /// Starts the problem report wizard, whose path the entry carries.
        /// </summary>
        private void PRWLaunched(object sender, MenuEventArgs e)
        {
            try
            {
                Process.Start(e.MenuItemClicked.Tag as string);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception, "Problem report wizard");
            }
        }
    }
}
