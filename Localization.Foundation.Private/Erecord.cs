/*
 * Exposes the Erecord texts as read-only properties, each doing a fresh lookup on every read;
 * Localization caches only the string table per type, and a key it cannot find comes back as the
 * key itself.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the Erecord component; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class Erecord
    {
        /// <summary>
        /// The compiler fills key with the calling property's name, so renaming a property also
        /// changes the key it reads.
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(Erecord), key);

        public static string Alt_SystemMessage => S();
        public static string DisplayProps => S();
        public static string Erecord_Title => S();
        public static string EvntViewerErrText => S();
        public static string EvntViewerErrTitle => S();
        public static string Message_1 => S();
        public static string Message_2 => S();
        public static string Message_3 => S();
        public static string Message_4 => S();
        public static string Message_5 => S();
        public static string Message_6 => S();
        public static string Message_7 => S();
        public static string Message_8 => S();
        public static string Message_9 => S();
    }
}
