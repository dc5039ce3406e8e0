/*
 * Resolves the Dashboard window's captions, tooltips and wizard texts on demand, without storing
 * them. Every property goes through S, which pairs the Dashboard type with the property's own
 * name.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the Dashboard window, its menus and wizards; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class Dashboard
    {
        /// <summary>
        /// When S is called with no argument, the compiler substitutes the caller's member name.
        /// For example, Preferences looks up "Preferences" under typeof(Dashboard).
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(Dashboard), key);

        /// <summary>
        /// The apply/discard labels and their tooltips are distinct keys, so changing a button's
        /// text does not change its tooltip.
        /// </summary>
        public static string Alt_ApplyChanges => S();
        public static string Alt_DiscardChanges => S();
        public static string AlwaysOnTop => S();
        public static string ApplyChangesToolTip => S();
        public static string CCCTitle => S();
        public static string DiscardChangesToolTip => S();
        public static string DisplayLanguage => S();
        public static string PinPageToolTip => S();
        public static string Preferences => S();
        public static string PRWText => S();
        public static string RestoreFactoryDefaults => S();
        public static string SingleTaskWizardExitBtnTT => S();
        public static string UnpinPageToolTip => S();
        public static string VersionText => S();
        public static string WaitProgressFormMessageText => S();
        public static string WaitProgressFormTitleText => S();
    }
}
