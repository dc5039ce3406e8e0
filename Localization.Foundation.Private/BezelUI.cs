/*
 * Serves the bezel compensation window's labels as static string properties that are resolved on
 * every read. The lookup is always scoped to the BezelUI type and keyed by the property's name.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the bezel compensation window; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class BezelUI
    {
        /// <summary>
        /// The compiler passes the calling getter's name as key. Reading lblWarnNoBezels therefore
        /// asks for "lblWarnNoBezels" under typeof(BezelUI); an explicit argument would override
        /// that name.
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(BezelUI), key);

        public static string lblAskCorrectBezelPatterns => S();
        public static string lblAskSaveOnBezelExit => S();
        public static string lblBezelCompensation => S();
        public static string lblBezelWidgetDone => S();
        public static string lblBezelWidgetDown => S();
        public static string lblBezelWidgetHelp => S();
        /// <summary>
        /// The numbered help keys 1 to 4 are independent entries. Nothing builds their names from a
        /// number, so a fifth help text needs its own property.
        /// </summary>
        public static string lblBezelWidgetHelp1 => S();
        public static string lblBezelWidgetHelp2 => S();
        public static string lblBezelWidgetHelp3 => S();
        public static string lblBezelWidgetHelp4 => S();
        public static string lblBezelWidgetHelpTitle => S();
        public static string lblBezelWidgetLeft => S();
        public static string lblBezelWidgetNext => S();
        public static string lblBezelWidgetPrev => S();
        public static string lblBezelWidgetRight => S();
        public static string lblBezelWidgetUp => S();
        public static string lblBezelWidgetX => S();
        public static string lblWarnNoBezels => S();
    }
}
