/*
 * Provides the button captions and on/off words that every dialog uses. Each property re-reads its
 * text through the shared lookup with the Common type and its own name.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of every dialog (buttons, on/off); each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// key is supplied by CallerMemberName. For example, Alt_OK resolves with key "Alt_OK" and
        /// typeof(Common), so a property rename must be matched by renaming its resource entry.
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(Common), key);

        public static string Alt_Abort => S();
        public static string Alt_Cancel => S();
        public static string Alt_Continue => S();
        public static string Alt_Dismissable => S();
        public static string Alt_Done => S();
        public static string Alt_Help => S();
        public static string Alt_Ignore => S();
        public static string Alt_No => S();
        public static string Alt_OK => S();
        public static string Alt_Resume => S();
        public static string Alt_Retry => S();
        public static string Alt_TryAgain => S();
        public static string Alt_Yes => S();
        public static string Closing_Timered => S();
        public static string Goto => S();
        /// <summary>
        /// lblstrOff and lblstrOn are two separate keys; the caller chooses which one to show from
        /// the state it displays.
        /// </summary>
        public static string lblstrOff => S();
        public static string lblstrOn => S();
        public static string Reverting_Timered => S();
    }
}
