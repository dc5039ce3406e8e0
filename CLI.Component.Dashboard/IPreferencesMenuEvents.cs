using System;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// Service contract for preference choices. Each event is paired with the method that raises
    /// it.
    /// </summary>
    public interface IPreferencesMenuEvents : IEventBroker
    {
        /// <summary>
        /// Clicked Preferences Menu Event handler.
        /// </summary>
        event EventHandler PreferenceMenuClicked;
        /// <summary>
        /// Raises PreferenceMenuClicked with no payload.
        /// </summary>
        void PreferencesMenuClickedHandler();

        /// <summary>
        /// User Type Changed Event handler.
        /// </summary>
        event EventHandler<UserTypeChangedEventArgs> UserTypeChanged;
        /// <summary>
        /// Raises UserTypeChanged with the given type.
        /// </summary>
        void ChangeUserType(Shared.UserType userType);

        /// <summary>
        /// Hotkeys Event handler.
        /// </summary>
        event EventHandler<MenuEventArgs> HotkeysLaunched;
        /// <summary>
        /// Raises HotkeysLaunched with the clicked item.
        /// </summary>
        void LaunchHotkeys( DBMenuItem menuItem );

        /// <summary>
        /// Profiles Event handler.
        /// </summary>
        event EventHandler<MenuEventArgs> ProfilesLaunched;
        /// <summary>
        /// Raises ProfilesLaunched with the clicked item.
        /// </summary>
        void LaunchProfiles(DBMenuItem menuItem);

        /// <summary>
        /// Topmost Window Event handler.
        /// </summary>
        event EventHandler<MenuEventArgs> TopmostSet;
        /// <summary>
        /// Raises TopmostSet with the clicked item.
        /// </summary>
        void SetTopmost(DBMenuItem menuItem);

        /// <summary>
        /// Systemtray Event handler.
        /// </summary>
        event EventHandler<MenuEventArgs> SystemtrayEnabled;
        /// <summary>
        /// Raises SystemtrayEnabled with the clicked item.
        /// </summary>
        void EnableSystemtray(DBMenuItem menuItem);

        /// <summary>
        /// Language Event handler.
        /// </summary>
        event EventHandler<MenuEventArgs> LanguageChanged;
        /// <summary>
        /// Raises LanguageChanged with the clicked item.
        /// </summary>
        void ChangeLanguage(DBMenuItem menuItem);

        /// <summary>
        /// Restore Factory Event handler.
        /// </summary>
        event EventHandler<MenuEventArgs> FactoryRestored;
        /// <summary>
        /// Raises FactoryRestored with the clicked item.
        /// </summary>
        void RestoreFactory(DBMenuItem menuItem);

        /// <summary>
        /// Problem Report Wizard Event handler.
        /// </summary>
        event EventHandler<MenuEventArgs> PRWLaunched;
        /// <summary>
        /// Raises PRWLaunched with the clicked item.
        /// </summary>
        void LaunchPRW(DBMenuItem menuItem);

        /// <summary>
        /// Color Themes Event handler.
        /// </summary>
        event EventHandler<MenuEventArgs> ColorThemesToggled;
        /// <summary>
        /// Raises ColorThemesToggled with the clicked item.
        /// </summary>
        void ToggleColorThemes(DBMenuItem menuItem);

        /// <summary>
        /// Windows Scheme Event handler.
        /// </summary>
        event EventHandler<MenuEventArgs> WindowsSchemeFollowed;
        /// <summary>
        /// Raises WindowsSchemeFollowed with the clicked item.
        /// </summary>
        void FollowWindowsScheme(DBMenuItem menuItem);

        /// <summary>
        /// CCC About Event handler.
        /// </summary>
        event EventHandler<MenuEventArgs> CCCAboutLaunched;
        /// <summary>
        /// Raises CCCAboutLaunched with the clicked item.
        /// </summary>
        void LaunchCCCAbout(DBMenuItem menuItem);

        /// <summary>
        /// Product URL Event handler.
        /// </summary>
        event EventHandler<MenuEventArgs> ProductURLOpened;
        /// <summary>
        /// Raises ProductURLOpened with the clicked item.
        /// </summary>
        void OpenProductURL(DBMenuItem menuItem);
    }
}
