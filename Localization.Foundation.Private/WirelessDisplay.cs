/*
 * Provides the wireless display page's connection states, button captions and warning messages.
 * Each property fetches its text through S, keyed by the property's name within the
 * WirelessDisplay type, with no caching.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the wireless display page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class WirelessDisplay
    {
        /// <summary>
        /// The compiler supplies the calling property's name as key. For example, Rescan asks for
        /// "Rescan" under typeof(WirelessDisplay).
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(WirelessDisplay), key);

        /// <summary>
        /// Each warning has its own content key, and all of them share the single WarningMsgTitle
        /// entry.
        /// </summary>
        public static string AdapterWarningMsgContent => S();
        public static string Available => S();
        public static string Connect => S();
        /// <summary>
        /// Connected, ConnectedAndDisabled and ConnectedAndEnabled are three independent keys. Code
        /// showing a state has to name the matching property.
        /// </summary>
        public static string Connected => S();
        public static string ConnectedAndDisabled => S();
        public static string ConnectedAndEnabled => S();
        public static string Connecting => S();
        public static string ConnectingWarningMsgContent => S();
        public static string ConnectionFailureWarningMsgContent => S();
        public static string Disconnect => S();
        public static string DisconnectionFailureWarningMsgContent => S();
        public static string Icon => S();
        public static string List => S();
        public static string NotAvailable => S();
        public static string PageDescription => S();
        public static string RadioStateWarningMsgContent => S();
        public static string Rescan => S();
        public static string StopScanning => S();
        public static string Undefined => S();
        public static string WarningMsgTitle => S();
    }
}
