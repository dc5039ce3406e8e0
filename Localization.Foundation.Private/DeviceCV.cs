using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the component video pages; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class DeviceCV
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(DeviceCV), key);

        public static string DeviceCVAdvancedKeyWord => S();
        public static string DeviceCVFormatsKeyWord => S();
    }
}
