using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the LCD pages; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class DeviceLCD
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(DeviceLCD), key);

        public static string DeviceLCDAttributesKeyWord => S();
    }
}
