using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Fuel
{
    /// <summary>
    /// Strings of the WiFi page and its hotkeys; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class WiFi
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(WiFi), key);

        public static string FuelWiFiKeyWord => S();
        public static string HotkeyWiFiOff => S();
        public static string HotkeyWiFiOn => S();
        public static string HotkeyWiFiToggle => S();
    }
}
